/*
 * Runs the LRFD 2012 calculations, marks the section as CSA S6, and replaces its internal
 * EarthPressure.
 */
using System.Windows.Forms;

namespace CydaZo
{
	public class ReinDesignCSA2012LRFD: ReinDesignAASHTOLRFD2012
	{
		public ReinDesignCSA2012LRFD(Section section): base(section)
		{
			section.DesignMethod = TDesignMethod.CAN_CSA_S6;
			WallStructureRef.InternalEP = new EarthPressure(section, section.WallStructure, false);
		}
	}
}
