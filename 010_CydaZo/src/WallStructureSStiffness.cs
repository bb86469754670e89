/*
 * Extends WallStructure with four simplified-stiffness earth-pressure objects and a
 * FactorsStiffness set. The copy constructor and the section-based constructor build new
 * earth-pressure objects and a new FactorsStiffness from the structure they are given. Copy
 * refreshes only the base data and the factors. Saving, loading and the two calculations are
 * handled entirely by WallStructure.
 */
using System.Collections.Generic;
using CydaZo;

namespace CydaZo
{
    public class WallStructureSStiffness : WallStructure
    {
        // Fields
        public EarthPressureSStiffness InternalSStiffnessEp;
        public EarthPressureSStiffness ExternalSStiffnessEp;
        public EarthPressureSStiffness ExternalSStiffnessEp_LvlPad;
        public EarthPressureSStiffness SurchargeStiffnessEP;
        /// <summary>
        /// Self-referencing field; the copy constructor reads FactorsStiffness directly from the source.
        /// </summary>
        public WallStructureSStiffness WallStructureStiffness;
        public FactorsStiffness FactorsStiffness;

        // Constructors
        public WallStructureSStiffness() : base() { }
        /// <summary>
        /// Resets SectionIdx to 0 after the base copy. The internal earth pressure is built with
        /// false and the other three with true.
        /// </summary>
        public WallStructureSStiffness(WallStructureSStiffness wallStructureStiffness) : base(wallStructureStiffness)
        {
            SectionIdx = 0;
            InternalSStiffnessEp = new EarthPressureSStiffness(wallStructureStiffness, false);
            ExternalSStiffnessEp = new EarthPressureSStiffness(wallStructureStiffness, true);
            ExternalSStiffnessEp_LvlPad = new EarthPressureSStiffness(wallStructureStiffness, true);
            SurchargeStiffnessEP = new EarthPressureSStiffness(wallStructureStiffness, true);
            this.FactorsStiffness = new FactorsStiffness(wallStructureStiffness.FactorsStiffness);
        }
        /// <summary>
        /// Uses the parameterless base constructor, so no WallStructure data is copied here.
        /// SurchargeStiffnessEP is built from this object rather than from wallStructureStiffness,
        /// before FactorsStiffness is assigned.
        /// </summary>
        public WallStructureSStiffness(SectionSimplifiedStiffness sectionStiffness, WallStructureSStiffness wallStructureStiffness, Geometry geom)
        {
            InternalSStiffnessEp = new EarthPressureSStiffness(sectionStiffness, wallStructureStiffness, false);
            ExternalSStiffnessEp = new EarthPressureSStiffness(sectionStiffness, wallStructureStiffness, true);
            ExternalSStiffnessEp_LvlPad = new EarthPressureSStiffness(sectionStiffness, wallStructureStiffness, true);
            SurchargeStiffnessEP = new EarthPressureSStiffness(sectionStiffness, this, true);
            this.FactorsStiffness = new FactorsStiffness(wallStructureStiffness.FactorsStiffness);
        }
        /// <summary>
        /// Adds the same object to both lists, so the two lists share that reference.
        /// </summary>
        public void AddWallSection(List<WallStructure> wallStructures, List<WallStructureSStiffness> wallStructuresStiffness, WallStructureSStiffness wallStructureStiffness)
        {
            wallStructuresStiffness.Add(wallStructureStiffness);
            wallStructures.Add(wallStructureStiffness);
        }
        public void Copy(WallStructureSStiffness wallStructureStiffness)
        {
            base.Copy(wallStructureStiffness);
            // The earth-pressure fields are not copied.
            this.FactorsStiffness = new FactorsStiffness(wallStructureStiffness.FactorsStiffness);
        }
        ~WallStructureSStiffness()
        {
        }
        /// <summary>
        /// Assigns none of the earth-pressure fields or FactorsStiffness itself; only
        /// base.LoadObjectData runs.
        /// </summary>
        public WallStructureSStiffness(cSaveItems items)
        {
            LoadObjectData(items);
        }
        public override sealed void LoadObjectData(cSaveItems items)
        {
            // If you add something to the structure, you must also add reference here, they are not automatically initialized
            base.LoadObjectData(items);
        }
        /// <summary>
        /// Only base data is written; none of this class's own fields is saved.
        /// </summary>
        public override void SaveObjectData(cSaveItems items)
        {
            // Base class first      
            base.SaveObjectData(items);
        }
        /// <summary>
        /// Returns the base result unchanged, as GetBaseShear does too.
        /// </summary>
        public override double GetMechanicalHt()
        {
            return base.GetMechanicalHt();
        }
        public override double GetBaseShear(double normal)
        {
            return base.GetBaseShear(normal);
        }
    }
}
