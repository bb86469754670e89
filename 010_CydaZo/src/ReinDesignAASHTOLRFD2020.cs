/*
 * Adds nothing to the 2014 reinforcement design; it only tags the section as AASHTO LRFD 2020.
 */
namespace CydaZo
{
    public class ReinDesignAASHTOLRFD2020 :   ReinDesignAASHTOLRFD2014
    {
        public ReinDesignAASHTOLRFD2020(Section section)
            : base(section)
        { section.DesignMethod=TDesignMethod.AASHTO_LRFD_2020; }
    }
}
