namespace CydaZo
{
    /// <summary>
    /// Gravity wall design by AASHTO LRFD 2012, the base of the 2014 and 2020 editions.
    /// </summary>
    public class GravityLRFD2012Design : GravityAASHTOLRFDDesign
    {
        public GravityLRFD2012Design(Section section) : base(section)
        {
            Section.DesignMethod = TDesignMethod.AASHTO_LRFD_2012;
        }
    }
}
