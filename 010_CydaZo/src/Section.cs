using System;
using System.Collections.Generic;
using System.Globalization;
using CydaZo.Systems;

namespace CydaZo
{
    /// <summary>
    /// One design section of the project: its design method and options, the grids chosen for
    /// it, the wall being designed (WallStructure) and the partial walls of the layout
    /// (WallStructures, from the top row alone to the full wall).
    /// </summary>
    public class Section
    {
        public string Name = "";
        public bool Deleted;
        public TDesignMethod DesignMethod = TDesignMethod.NCMA_09_3rd_Ed;
        public TAnalysisMethod AnalysisMethod = TAnalysisMethod.taSimplified;
        public BlockSystem BlockSystem;
        public string BlockStackCode = "";
        public string PrimaryGrid = "";
        public string SecondaryGrid = "";
        public string ThirdGrid = "";
        public bool ForceReinforcing;
        public bool FrictionalConnection;
        public bool MultiDepth;
        public bool NCMAVerticalForceBeta;
        public bool NCMAVerticalForceZero;
        public bool TrialWedge;
        public bool VertInterface;
        public bool ZeroDelta;
        public WallStructure WallStructure;
        public List<WallStructure> WallStructures;

        /// <summary>The family of the design method.</summary>
        public TDesign DesignType
        {
            get
            {
                switch (DesignMethod)
                {
                    case TDesignMethod.NCMA_09_3rd_Ed: return TDesign.NCMA;
                    case TDesignMethod.AASHTO_2002: return TDesign.AASHTO;
                    case TDesignMethod.AS_4678: return TDesign.AS4678;
                }
                return (DesignMethod & TDesignMethod.AASHTO_LRFD) != 0 ? TDesign.LRFD : TDesign.None;
            }
        }

        public Section()
        {
            WallStructure = new WallStructure();
            WallStructures = new List<WallStructure>();
        }

        public Section(string name) : this()
        {
            Name = name;
        }

        public Section(string name, Section section) : this(section)
        {
            Name = name;
        }

        public Section(Section section) : this()
        {
            Copy(section);
        }

        public Section(cSaveItems items) : this()
        {
            LoadObjectData(items);
        }

        /// <summary>
        /// Copies the settings and the wall of the source; the partial walls are rebuilt by the
        /// next layout, so the list starts empty. The block system is shared.
        /// </summary>
        public virtual void Copy(Section section)
        {
            if (section == null) return;
            Name = section.Name;
            Deleted = section.Deleted;
            DesignMethod = section.DesignMethod;
            AnalysisMethod = section.AnalysisMethod;
            BlockSystem = section.BlockSystem;
            BlockStackCode = section.BlockStackCode;
            PrimaryGrid = section.PrimaryGrid;
            SecondaryGrid = section.SecondaryGrid;
            ThirdGrid = section.ThirdGrid;
            ForceReinforcing = section.ForceReinforcing;
            FrictionalConnection = section.FrictionalConnection;
            MultiDepth = section.MultiDepth;
            NCMAVerticalForceBeta = section.NCMAVerticalForceBeta;
            NCMAVerticalForceZero = section.NCMAVerticalForceZero;
            TrialWedge = section.TrialWedge;
            VertInterface = section.VertInterface;
            ZeroDelta = section.ZeroDelta;
            if (section.WallStructure != null) WallStructure = new WallStructure(section.WallStructure, section.DesignMethod);
            WallStructures = new List<WallStructure>();
        }

        /// <summary>A deleted section stays in the list but is not saved.</summary>
        public virtual void SetDeleted()
        {
            Deleted = true;
        }

        public virtual void LoadObjectData(cSaveItems items)
        {
            if (items == null) return;
            Name = items.GetValue("Name", "");
            DesignMethod = (TDesignMethod)Enum.Parse(typeof(TDesignMethod), items.GetEnumValue("DesignMethod", TDesignMethod.NCMA_09_3rd_Ed.ToString()));
            AnalysisMethod = (TAnalysisMethod)Enum.Parse(typeof(TAnalysisMethod), items.GetEnumValue("AnalysisMethod", TAnalysisMethod.taSimplified.ToString()));
            BlockStackCode = items.GetValue("BlockStackCode", "");
            PrimaryGrid = items.GetValue("PrimaryGrid", "");
            SecondaryGrid = items.GetValue("SecondaryGrid", "");
            ThirdGrid = items.GetValue("ThirdGrid", "");
            ForceReinforcing = items.GetValue("ForceReinforcing", false);
            FrictionalConnection = items.GetValue("FrictionalConnection", false);
            MultiDepth = items.GetValue("MultiDepth", false);
            NCMAVerticalForceBeta = items.GetValue("NCMAVerticalForceBeta", false);
            NCMAVerticalForceZero = items.GetValue("NCMAVerticalForceZero", false);
            TrialWedge = items.GetValue("TrialWedge", false);
            VertInterface = items.GetValue("VertInterface", false);
            ZeroDelta = items.GetValue("ZeroDelta", false);
            // The same key SectionSimplifiedStiffness reads its wall from.
            WallStructure = new WallStructure(items.GetObjectItems("TheWall"));
            WallStructures = new List<WallStructure>();
        }

        public virtual void SaveObjectData(cSaveItems items)
        {
            if (items == null) return;
            items.AddValue("Name", Name ?? "");
            items.AddEnumValue("DesignMethod", DesignMethod.ToString());
            items.AddEnumValue("AnalysisMethod", AnalysisMethod.ToString());
            items.AddValue("BlockStackCode", BlockStackCode ?? "");
            items.AddValue("PrimaryGrid", PrimaryGrid ?? "");
            items.AddValue("SecondaryGrid", SecondaryGrid ?? "");
            items.AddValue("ThirdGrid", ThirdGrid ?? "");
            items.AddValue("ForceReinforcing", ForceReinforcing);
            items.AddValue("FrictionalConnection", FrictionalConnection);
            items.AddValue("MultiDepth", MultiDepth);
            items.AddValue("NCMAVerticalForceBeta", NCMAVerticalForceBeta);
            items.AddValue("NCMAVerticalForceZero", NCMAVerticalForceZero);
            items.AddValue("TrialWedge", TrialWedge);
            items.AddValue("VertInterface", VertInterface);
            items.AddValue("ZeroDelta", ZeroDelta);
            WallStructure.SaveObjectData(items.AddObject("TheWall"));
        }

        /// <summary>
        /// Writes the section options, the geometry and the soils of its wall as the defaults of
        /// the main INI file.
        /// </summary>
        public virtual void SaveDefaults(Section section)
        {
            IniFile iniFile = Util.OpenMainIni();
            iniFile.IniWriteValue("Section", "DesignMethod", section.DesignMethod.ToString());
            iniFile.IniWriteValue("Section", "AnalysisMethod", section.AnalysisMethod.ToString());
            iniFile.IniWriteValue("Section", "ForceReinforcing", section.ForceReinforcing.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "FrictionalConnection", section.FrictionalConnection.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "MultiDepth", section.MultiDepth.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "NCMAVerticalForceBeta", section.NCMAVerticalForceBeta.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "NCMAVerticalForceZero", section.NCMAVerticalForceZero.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "TrialWedge", section.TrialWedge.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "VertInterface", section.VertInterface.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "ZeroDelta", section.ZeroDelta.ToString(CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Section", "LevelingPad", section.WallStructure.LevelingPad.ToString());

            WallStructure wall = section.WallStructure;
            wall.Geometry.SaveDefaults(wall.Geometry);
            wall.InternalSoil.SaveDefaults(wall.InternalSoil, "internalSoil");
            wall.ExternalSoil.SaveDefaults(wall.ExternalSoil, "externalSoil");
            wall.FoundationSoil.SaveDefaults(wall.FoundationSoil, "foundationSoil");
            wall.LevelingPadSoil.SaveDefaults(wall.LevelingPadSoil, LevelingPadZone(wall));
            wall.InFillSoil.SaveDefaults(wall.InFillSoil, "inFillSoil");
            wall.DrainZoneSoil.SaveDefaults(wall.DrainZoneSoil, "drainZoneSoil");
            wall.SurchargeSoil.SaveDefaults(wall.SurchargeSoil, "surchargeSoil");
        }

        /// <summary>
        /// Reads the section options, the geometry and the soils of its wall from the defaults of
        /// the main INI file.
        /// </summary>
        public virtual void ReadDefaults(Section section)
        {
            IniFile iniFile = Util.OpenMainIni();
            section.DesignMethod = (TDesignMethod)Enum.Parse(typeof(TDesignMethod), iniFile.IniReadValue("Section", "DesignMethod", TDesignMethod.NCMA_09_3rd_Ed.ToString()));
            section.AnalysisMethod = (TAnalysisMethod)Enum.Parse(typeof(TAnalysisMethod), iniFile.IniReadValue("Section", "AnalysisMethod", TAnalysisMethod.taSimplified.ToString()));
            section.ForceReinforcing = bool.Parse(iniFile.IniReadValue("Section", "ForceReinforcing", "false"));
            section.FrictionalConnection = bool.Parse(iniFile.IniReadValue("Section", "FrictionalConnection", "false"));
            section.MultiDepth = bool.Parse(iniFile.IniReadValue("Section", "MultiDepth", "false"));
            section.NCMAVerticalForceBeta = bool.Parse(iniFile.IniReadValue("Section", "NCMAVerticalForceBeta", "false"));
            section.NCMAVerticalForceZero = bool.Parse(iniFile.IniReadValue("Section", "NCMAVerticalForceZero", "false"));
            section.TrialWedge = bool.Parse(iniFile.IniReadValue("Section", "TrialWedge", "false"));
            section.VertInterface = bool.Parse(iniFile.IniReadValue("Section", "VertInterface", "false"));
            section.ZeroDelta = bool.Parse(iniFile.IniReadValue("Section", "ZeroDelta", "false"));

            WallStructure wall = section.WallStructure;
            wall.LevelingPad = (LevelingPdTypes)Enum.Parse(typeof(LevelingPdTypes), iniFile.IniReadValue("Section", "LevelingPad", LevelingPdTypes.lpGravel.ToString()));
            wall.Geometry.ReadDefaults(wall.Geometry);
            wall.InternalSoil.ReadDefaults(wall.InternalSoil, "internalSoil");
            wall.ExternalSoil.ReadDefaults(wall.ExternalSoil, "externalSoil");
            wall.FoundationSoil.ReadDefaults(wall.FoundationSoil, "foundationSoil");
            wall.LevelingPadSoil.ReadDefaults(wall.LevelingPadSoil, LevelingPadZone(wall));
            wall.InFillSoil.ReadDefaults(wall.InFillSoil, "inFillSoil");
            wall.DrainZoneSoil.ReadDefaults(wall.DrainZoneSoil, "drainZoneSoil");
            wall.SurchargeSoil.ReadDefaults(wall.SurchargeSoil, "surchargeSoil");
        }

        /// <summary>
        /// A new section: the wall comes from the defaults, the design choices (method, grids,
        /// block system and options) from the section it is made beside.
        /// </summary>
        public virtual void ReadDefaults(Section newSection, Section oldSection)
        {
            ReadDefaults(newSection);
            if (oldSection == null) return;
            string name = newSection.Name;
            WallStructure wall = newSection.WallStructure;
            newSection.Copy(oldSection);
            newSection.Name = name;
            newSection.Deleted = false;
            newSection.WallStructure = wall;
        }

        private static string LevelingPadZone(WallStructure wall)
        {
            return wall.LevelingPad == LevelingPdTypes.lpConcrete ? "levelingPadConcrete" : "levelingPadGravel";
        }
    }
}
