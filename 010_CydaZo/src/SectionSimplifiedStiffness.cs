using System.Collections.Generic;
using System.Windows.Forms;

namespace CydaZo
{
    /// <summary>
    /// Section data for the simplified stiffness analysis; unit-dependent values switch on
    /// Util.EngUnits each time they are read.
    /// </summary>
    public class SectionSimplifiedStiffness : Section
    {
        public List<double> Slocal;                 // stretch
        public List<double> JtensileStiffness;      // wall friction factor
        public List<double> PHIlocal;

        public WallStructureSStiffness WallStructureStiffness;
        public List<WallStructureSStiffness> WallStructuresStiffness;

        // global normalizations for active GR modes
        public double Sglobal { get; set; }         // separation
        public double Jave { get; set; }            // coefficient of friction
        /// <summary>
        /// Returns 2.076358 in imperial units and 101 in metric; the value is not stored, so it
        /// follows the current unit setting.
        /// </summary>
        public double Pa { get { return (Util.EngUnits ? 2.076358 : 101); } }   // atmospheric pressure
        public double Ff { get; set; }              // scaled friction
        public double Dmax { get; set; }            // for earth pressure scale
        public double Tmax { get; set; }            // for earth pressure scale
        public double Ka { get; set; }              // active earth pressure 
        public double Kavh { get; set; }            // active earth pressure most severe vertical
        public double Kabh { get; set; }            // active earth pressure most severe horizontal
        /// <summary>
        /// Reference height of 6 in metric and 19.685 in imperial, which is 6 metres expressed in
        /// feet.
        /// </summary>
        public double Href { get { return (Util.EngUnits ? 19.685 : 6); } }     // 20 feet
        public double PHIfb { get; set; }           // soil base failure angle
        public double PHIg { get; set; }            // soil-structure friction angle
        public double PHIfs { get; set; }           // soil wall shear failure angle
        public double PHIc { get; set; }
        public double zb { get; set; }

        /// <summary>
        /// Fixed model coefficients; they are plain fields and are not written by SaveObjectData.
        /// </summary>
        public double alphi = 0.16;
        public double beta = 0.26;
        public double a = 0.5;
        public double d = 0.4;
        public double eta = 0.57;
        public double kappa = 0.15;
        public double lamda = -16;
        public double y = 1.2;
        private double ch { get; set; }

        public double Dtmax0 = 0.12;
        public double Dtmax { get; set; }
        /// <summary>
        /// Returns 0.42 in imperial units and 0.4 in metric, read fresh on each call.
        /// </summary>
        public double Ch { get { return (Util.EngUnits ? 0.42 : 0.4); } }

        /// <summary>
        /// Leaves both wall-structure fields null; the other constructors create them.
        /// </summary>
        public SectionSimplifiedStiffness()
        {
        }
        public SectionSimplifiedStiffness(string name) :base(name)
        {
            WallStructureStiffness = new WallStructureSStiffness();
            WallStructuresStiffness = new List<WallStructureSStiffness>();
        }
        /// <summary>
        /// The list copy is shallow, so both sections share the same WallStructureSStiffness items.
        /// </summary>
        public SectionSimplifiedStiffness(string name, SectionSimplifiedStiffness sectionStiffness) : base(name, sectionStiffness)
        {
            WallStructureStiffness = new WallStructureSStiffness(sectionStiffness.WallStructureStiffness);
            WallStructuresStiffness = new List<WallStructureSStiffness>(sectionStiffness.WallStructuresStiffness);
        }
        /// <summary>
        /// Unlike the named copy constructor, this starts with an empty structure list.
        /// </summary>
        public SectionSimplifiedStiffness(SectionSimplifiedStiffness sectionStiffness) : base(sectionStiffness)
        {
            WallStructureStiffness = new WallStructureSStiffness(sectionStiffness.WallStructureStiffness);
            WallStructuresStiffness = new List<WallStructureSStiffness>();
        }
        /// <summary>
        /// WallStructureStiffness is copied into a new object here, so this section and the source
        /// do not share it afterwards.
        /// </summary>
        public void Copy(SectionSimplifiedStiffness sectionStiffness)
        {
            base.Copy(sectionStiffness);
            WallStructureStiffness = new WallStructureSStiffness(sectionStiffness.WallStructureStiffness);
            WallStructuresStiffness = new List<WallStructureSStiffness>(sectionStiffness.WallStructuresStiffness);
        }
        public override void SetDeleted()
        {
            Deleted = true;
        }
        public SectionSimplifiedStiffness(cSaveItems items)
        {
            WallStructuresStiffness = new List<WallStructureSStiffness>();
            LoadObjectData(items);
        }
        /// <summary>
        /// Null items leave the current wall structure untouched.
        /// </summary>
        public override sealed void LoadObjectData(cSaveItems items)
        {
            if(items == null)
                return;
            WallStructureStiffness = new WallStructureSStiffness(items.GetObjectItems("TheWall"));
        }
        /// <summary>
        /// Writes WallStructureStiffness under "TheWall", the key LoadObjectData reads back.
        /// </summary>
        public override void SaveObjectData(cSaveItems items)
        {
            WallStructureStiffness.SaveObjectData(items.AddObject("TheWall"));
        }
        public override void SaveDefaults(Section section)
        { 
            base.SaveDefaults(section);
        }
        public override void ReadDefaults(Section section)
        {         
            base.ReadDefaults(section);           
        }
        public override void ReadDefaults(Section newSection, Section oldSection)
        {
            base.ReadDefaults(newSection, oldSection);
        }

    }
}
