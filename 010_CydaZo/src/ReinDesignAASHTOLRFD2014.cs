/*
 * Runs the LRFD 2012 design unchanged and only marks the section as AASHTO LRFD 2014.
 */
using System.Windows.Forms;

namespace CydaZo
{
	public class ReinDesignAASHTOLRFD2014: ReinDesignAASHTOLRFD2012
	{
		public ReinDesignAASHTOLRFD2014(Section section): base(section)
		{
			section.DesignMethod = TDesignMethod.AASHTO_LRFD_2014;
		}
	}
}
