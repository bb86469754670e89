/*
 * Abstract base for wall design methods: subclasses supply the geometry, earth-force, calculation
 * and layout steps, and the base links a Section with its WallStructure. The parameterless
 * constructor creates its own Section marked with DesignMethod None. The other constructor adopts
 * the given Section.
 */
using System.Collections.Generic;

namespace CydaZo
{
	public abstract class Design
	{	
		public WallStructure WallStructureRef;
		public Section Section;
		
		public abstract void CalcGeometry(double vht);
		public abstract bool Calculate(TCalcMode calcMode);
		public abstract void CalcEarthForces(WallStructure wallStructure);
		public abstract bool Calculate(TCalcMode calcMode, List<Reinforcing> reinforcing);
		public abstract void Layout(TCalcMode calc);
		protected Design()
		{
			Section = new Section();
			Section.DesignMethod = TDesignMethod.None;
			// Read after the Section exists, so WallStructureRef starts as the same object as
			// Section.WallStructure.
			WallStructureRef = Section.WallStructure;
		}

		protected Design(Section section)
		{
			Section = section;
			WallStructureRef = section.WallStructure;
		}

		public virtual string DesignName { get; set; }
		
		public void RunTrialWedge(WallStructure wallStructure, double designHt)
		{
		}
	}
}
