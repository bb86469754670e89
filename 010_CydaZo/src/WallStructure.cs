using System;
using System.Collections.Generic;

namespace CydaZo
{
    /// <summary>
    /// One wall model of a section: its geometry, soils, block rows, reinforcement, factors and
    /// the results of the last design run. The copy constructors make new sub-objects, so a copy
    /// can be changed (for example its design height) without changing the source.
    /// </summary>
    public class WallStructure
    {
        public int SectionIdx;
        public TCalcMode CalcMode;
        public string BlkVendor = "";
        public string GrdVendor = "";

        public Geometry Geometry;
        public GeometryPoints GeoPts;
        public LevelingPdTypes LevelingPad;
        public bool SelectFill;
        public bool CrushStoneOverBlock;
        public bool TopDesignCheck;
        public double HingeHeight;

        public Soils InternalSoil;
        public Soils ExternalSoil;
        public Soils FoundationSoil;
        public Soils LevelingPadSoil;
        public Soils InFillSoil;
        public Soils DrainZoneSoil;
        public Soils SurchargeSoil;
        public Soils ZeroSoil;

        public EarthPressure InternalEP;
        public EarthPressure ExternalEP;
        public EarthPressure ExternalEP_lvlpad;
        public EarthPressure SurchargeEP;

        public Factors Factors;
        public FactorsOfSafety OFoS;
        public FactorsOfSafety IFoS;
        public FactorsOfSafety seisOFoS;
        public FactorsOfSafety seisIFoS;
        public Seismic Seismic;

        public List<Row> WallRows;
        public List<Reinforcing> Reinforcing;
        public List<SoilBlock> SoilBlocks;
        public List<SoilBlock> SoilBlocksLvlpad;

        public Results ResultData;
        public Results ResultData_LvlPd;
        public PointD CenterOfMass;
        public PointD CenterOfMassBlocks;
        public PointD CenterOfMassSoil;
        public PointD CenterOfMassSoilWedge;

        // Bearing results
        public double Bearing;
        public double sBearing;
        public double BearingService;
        public double BearingLRFD_Service;
        public double BearingLRFD_S1b;
        public double sBearingLRFD_Service;
        public double sBearingLRFD_S1b;
        public double sBearingLRFD_Pae_S1b;
        public double sBearingLRFD_Pir_S1b;
        public double AppliedBearingS1b;
        public double Qult;
        public double Qults;
        public double QnService;
        public double QnS1b;
        public double QnsS1b;
        public double QrService;
        public double QrS1b;
        public double QrsService;
        public double QrsS1b;
        public double Qrs_Pae_S1b;
        public double Qrs_Pir_S1b;
        // Pullout results
        public double TotalPullout;
        public double TotalPulloutS;

        public WallStructure()
        {
            Geometry = new Geometry();
            GeoPts = new GeometryPoints();
            LevelingPad = LevelingPdTypes.lpGravel;
            InternalSoil = new Soils();
            ExternalSoil = new Soils();
            FoundationSoil = new Soils();
            LevelingPadSoil = new Soils();
            InFillSoil = new Soils();
            DrainZoneSoil = new Soils();
            SurchargeSoil = new Soils();
            ZeroSoil = new Soils(0.0, 0.0, 0.0, "ZeroSoil", 0.4, 2.68);
            Factors = new Factors();
            OFoS = new FactorsOfSafety();
            IFoS = new FactorsOfSafety(false);
            seisOFoS = new FactorsOfSafety();
            seisIFoS = new FactorsOfSafety(true);
            Seismic = new Seismic();
            WallRows = new List<Row>();
            Reinforcing = new List<Reinforcing>();
            SoilBlocks = new List<SoilBlock>();
            SoilBlocksLvlpad = new List<SoilBlock>();
            NewResults();
            NewEarthPressures(TDesignMethod.None);
        }

        public WallStructure(WallStructure wallStructure) : this(wallStructure, TDesignMethod.None) { }

        /// <summary>
        /// Copies the source wall with copies of its rows, reinforcement and soil blocks; the
        /// earth-pressure objects are made new for this wall, of the AASHTO kind when
        /// designMethod is one of the AASHTO methods.
        /// </summary>
        public WallStructure(WallStructure wallStructure, TDesignMethod designMethod) : this()
        {
            Copy(wallStructure);
            foreach (Row row in wallStructure.WallRows) WallRows.Add(new Row(row));
            foreach (Reinforcing rein in wallStructure.Reinforcing) Reinforcing.Add(new Reinforcing(rein));
            foreach (SoilBlock block in wallStructure.SoilBlocks) SoilBlocks.Add(new SoilBlock(block));
            foreach (SoilBlock block in wallStructure.SoilBlocksLvlpad) SoilBlocksLvlpad.Add(new SoilBlock(block));
            NewEarthPressures(designMethod);
        }

        public WallStructure(cSaveItems items) : this()
        {
            LoadObjectData(items);
        }

        private void NewResults()
        {
            ResultData = new Results();
            ResultData_LvlPd = new Results();
            CenterOfMass = new PointD();
            CenterOfMassBlocks = new PointD();
            CenterOfMassSoil = new PointD();
            CenterOfMassSoilWedge = new PointD();
        }

        private void NewEarthPressures(TDesignMethod designMethod)
        {
            if ((designMethod & TDesignMethod.AASHTO_AASHTO) != 0)
            {
                InternalEP = new EarthPressureAASHTO(this, false);
                ExternalEP = new EarthPressureAASHTO(this, true);
                ExternalEP_lvlpad = new EarthPressureAASHTO(this, true);
                SurchargeEP = new EarthPressureAASHTO(this, true);
            }
            else
            {
                InternalEP = new EarthPressure(this, false);
                ExternalEP = new EarthPressure(this, true);
                ExternalEP_lvlpad = new EarthPressure(this, true);
                SurchargeEP = new EarthPressure(this, true);
            }
        }

        /// <summary>
        /// Copies the inputs of the source (geometry, soils, factors, seismic, options) into this
        /// wall; its own rows, reinforcement and soil blocks stay, and the results start empty.
        /// </summary>
        public virtual void Copy(WallStructure source)
        {
            if (source == null) return;
            SectionIdx = source.SectionIdx;
            CalcMode = source.CalcMode;
            BlkVendor = source.BlkVendor;
            GrdVendor = source.GrdVendor;
            Geometry = new Geometry(source.Geometry);
            GeoPts = source.GeoPts;
            LevelingPad = source.LevelingPad;
            SelectFill = source.SelectFill;
            CrushStoneOverBlock = source.CrushStoneOverBlock;
            TopDesignCheck = source.TopDesignCheck;
            HingeHeight = source.HingeHeight;
            InternalSoil = new Soils(source.InternalSoil);
            ExternalSoil = new Soils(source.ExternalSoil);
            FoundationSoil = new Soils(source.FoundationSoil);
            LevelingPadSoil = new Soils(source.LevelingPadSoil);
            InFillSoil = new Soils(source.InFillSoil);
            DrainZoneSoil = new Soils(source.DrainZoneSoil);
            SurchargeSoil = new Soils(source.SurchargeSoil);
            ZeroSoil = new Soils(source.ZeroSoil);
            Factors = new Factors(source.Factors);
            OFoS = new FactorsOfSafety(source.OFoS);
            IFoS = new FactorsOfSafety(source.IFoS);
            seisOFoS = new FactorsOfSafety(source.seisOFoS);
            seisIFoS = new FactorsOfSafety(source.seisIFoS);
            Seismic = new Seismic(source.Seismic);
            NewResults();
        }

        /// <summary>
        /// Height of the block facing: the sum of the row heights, or the design height when the
        /// wall has no rows yet.
        /// </summary>
        public virtual double GetMechanicalHt()
        {
            if (WallRows.Count == 0) return Geometry.DesignHt;
            double height = 0.0;
            foreach (Row row in WallRows) height += row.Height_M;
            return height;
        }

        /// <summary>
        /// Shear the base course can take under the normal force: friction of the gravel pad
        /// (interaction coefficient times tan phi) plus the base unit's stone intercept, or 0.6
        /// times the normal on a concrete pad.
        /// </summary>
        public virtual double GetBaseShear(double normal)
        {
            if (LevelingPad == LevelingPdTypes.lpGravel)
            {
                double intercept = WallRows.Count > 0 ? WallRows[WallRows.Count - 1].StoneIntercept_M : 0.0;
                return normal * Routines.Routines.GetLevelingPadInteractionCoefficient(this).Item3 * Math.Tan(LevelingPadSoil.Phi) + intercept;
            }
            return normal * 0.6;
        }

        public virtual void LoadObjectData(cSaveItems items)
        {
            if (items == null) return;
            SectionIdx = items.GetValue("SectionIdx", 0);
            CalcMode = (TCalcMode)Enum.Parse(typeof(TCalcMode), items.GetEnumValue("CalcMode", CalcMode.ToString()));
            BlkVendor = items.GetValue("BlkVendor", "");
            GrdVendor = items.GetValue("GrdVendor", "");
            Geometry = new Geometry(items.GetObjectItems("Geometry"));
            LevelingPad = (LevelingPdTypes)Enum.Parse(typeof(LevelingPdTypes), items.GetEnumValue("LevelingPad", LevelingPdTypes.lpGravel.ToString()));
            SelectFill = items.GetValue("SelectFill", false);
            CrushStoneOverBlock = items.GetValue("CrushStoneOverBlock", false);
            TopDesignCheck = items.GetValue("TopDesignCheck", false);
            HingeHeight = items.GetValue("HingeHeight", 0.0);
            InternalSoil = new Soils(items.GetObjectItems("InternalSoil"));
            ExternalSoil = new Soils(items.GetObjectItems("ExternalSoil"));
            FoundationSoil = new Soils(items.GetObjectItems("FoundationSoil"));
            LevelingPadSoil = new Soils(items.GetObjectItems("LevelingPadSoil"));
            InFillSoil = new Soils(items.GetObjectItems("InFillSoil"));
            DrainZoneSoil = new Soils(items.GetObjectItems("DrainZoneSoil"));
            SurchargeSoil = new Soils(items.GetObjectItems("SurchargeSoil"));
            Factors = new Factors(items.GetObjectItems("Factors"));
            OFoS = new FactorsOfSafety(items.GetObjectItems("OFoS"));
            IFoS = new FactorsOfSafety(items.GetObjectItems("IFoS"));
            seisOFoS = new FactorsOfSafety(items.GetObjectItems("seisOFoS"));
            seisIFoS = new FactorsOfSafety(items.GetObjectItems("seisIFoS"));
            Seismic = new Seismic(items.GetObjectItems("Seismic"));

            WallRows = new List<Row>();
            int count = items.GetValue("NumOfRows", (short)0);
            for (int i = 0; i < count; i++) WallRows.Add(new Row(items.GetObjectItems("Row_" + i)));
            Reinforcing = new List<Reinforcing>();
            count = items.GetValue("NumOfReinforcing", (short)0);
            for (int i = 0; i < count; i++) Reinforcing.Add(new Reinforcing(items.GetObjectItems("Reinforcing_" + i)));
            SoilBlocks = new List<SoilBlock>();
            count = items.GetValue("NumOfSoilBlocks", (short)0);
            for (int i = 0; i < count; i++) SoilBlocks.Add(new SoilBlock(items.GetObjectItems("SoilBlock_" + i)));
            SoilBlocksLvlpad = new List<SoilBlock>();
            count = items.GetValue("NumOfSoilBlocksLvlpad", (short)0);
            for (int i = 0; i < count; i++) SoilBlocksLvlpad.Add(new SoilBlock(items.GetObjectItems("SoilBlockLvlpad_" + i)));

            CenterOfMass = items.GetValue("CenterOfMass", new PointD());
            CenterOfMassBlocks = items.GetValue("CenterOfMassBlocks", new PointD());
            CenterOfMassSoil = items.GetValue("CenterOfMassSoil", new PointD());
            CenterOfMassSoilWedge = items.GetValue("CenterOfMassSoilWedge", new PointD());
            Bearing = items.GetValue("Bearing", 0.0);
            sBearing = items.GetValue("sBearing", 0.0);
            BearingService = items.GetValue("BearingService", 0.0);
            BearingLRFD_Service = items.GetValue("BearingLRFD_Service", 0.0);
            BearingLRFD_S1b = items.GetValue("BearingLRFD_S1b", 0.0);
            sBearingLRFD_Service = items.GetValue("sBearingLRFD_Service", 0.0);
            sBearingLRFD_S1b = items.GetValue("sBearingLRFD_S1b", 0.0);
            sBearingLRFD_Pae_S1b = items.GetValue("sBearingLRFD_Pae_S1b", 0.0);
            sBearingLRFD_Pir_S1b = items.GetValue("sBearingLRFD_Pir_S1b", 0.0);
            AppliedBearingS1b = items.GetValue("AppliedBearingS1b", 0.0);
            Qult = items.GetValue("Qult", 0.0);
            Qults = items.GetValue("Qults", 0.0);
            QnService = items.GetValue("QnService", 0.0);
            QnS1b = items.GetValue("QnS1b", 0.0);
            QnsS1b = items.GetValue("QnsS1b", 0.0);
            QrService = items.GetValue("QrService", 0.0);
            QrS1b = items.GetValue("QrS1b", 0.0);
            QrsService = items.GetValue("QrsService", 0.0);
            QrsS1b = items.GetValue("QrsS1b", 0.0);
            Qrs_Pae_S1b = items.GetValue("Qrs_Pae_S1b", 0.0);
            Qrs_Pir_S1b = items.GetValue("Qrs_Pir_S1b", 0.0);
            TotalPullout = items.GetValue("TotalPullout", 0.0);
            TotalPulloutS = items.GetValue("TotalPulloutS", 0.0);
        }

        public virtual void SaveObjectData(cSaveItems items)
        {
            if (items == null) return;
            items.AddValue("SectionIdx", SectionIdx);
            items.AddEnumValue("CalcMode", CalcMode.ToString());
            items.AddValue("BlkVendor", BlkVendor ?? "");
            items.AddValue("GrdVendor", GrdVendor ?? "");
            Geometry.SaveObjectData(items.AddObject("Geometry"));
            items.AddEnumValue("LevelingPad", LevelingPad.ToString());
            items.AddValue("SelectFill", SelectFill);
            items.AddValue("CrushStoneOverBlock", CrushStoneOverBlock);
            items.AddValue("TopDesignCheck", TopDesignCheck);
            items.AddValue("HingeHeight", HingeHeight);
            InternalSoil.SaveObjectData(items.AddObject("InternalSoil"));
            ExternalSoil.SaveObjectData(items.AddObject("ExternalSoil"));
            FoundationSoil.SaveObjectData(items.AddObject("FoundationSoil"));
            LevelingPadSoil.SaveObjectData(items.AddObject("LevelingPadSoil"));
            InFillSoil.SaveObjectData(items.AddObject("InFillSoil"));
            DrainZoneSoil.SaveObjectData(items.AddObject("DrainZoneSoil"));
            SurchargeSoil.SaveObjectData(items.AddObject("SurchargeSoil"));
            Factors.SaveObjectData(items.AddObject("Factors"));
            OFoS.SaveObjectData(items.AddObject("OFoS"));
            IFoS.SaveObjectData(items.AddObject("IFoS"));
            seisOFoS.SaveObjectData(items.AddObject("seisOFoS"));
            seisIFoS.SaveObjectData(items.AddObject("seisIFoS"));
            Seismic.SaveObjectData(items.AddObject("Seismic"));

            // Counts are stored as short, like the section and block counts of the project file.
            items.AddValue("NumOfRows", (short)WallRows.Count);
            for (int i = 0; i < WallRows.Count; i++) WallRows[i].SaveObjectData(items.AddObject("Row_" + i));
            items.AddValue("NumOfReinforcing", (short)Reinforcing.Count);
            for (int i = 0; i < Reinforcing.Count; i++) Reinforcing[i].SaveObjectData(items.AddObject("Reinforcing_" + i));
            items.AddValue("NumOfSoilBlocks", (short)SoilBlocks.Count);
            for (int i = 0; i < SoilBlocks.Count; i++) SoilBlocks[i].SaveObjectData(items.AddObject("SoilBlock_" + i));
            items.AddValue("NumOfSoilBlocksLvlpad", (short)SoilBlocksLvlpad.Count);
            for (int i = 0; i < SoilBlocksLvlpad.Count; i++) SoilBlocksLvlpad[i].SaveObjectData(items.AddObject("SoilBlockLvlpad_" + i));

            items.AddValue("CenterOfMass", CenterOfMass);
            items.AddValue("CenterOfMassBlocks", CenterOfMassBlocks);
            items.AddValue("CenterOfMassSoil", CenterOfMassSoil);
            items.AddValue("CenterOfMassSoilWedge", CenterOfMassSoilWedge);
            items.AddValue("Bearing", Bearing);
            items.AddValue("sBearing", sBearing);
            items.AddValue("BearingService", BearingService);
            items.AddValue("BearingLRFD_Service", BearingLRFD_Service);
            items.AddValue("BearingLRFD_S1b", BearingLRFD_S1b);
            items.AddValue("sBearingLRFD_Service", sBearingLRFD_Service);
            items.AddValue("sBearingLRFD_S1b", sBearingLRFD_S1b);
            items.AddValue("sBearingLRFD_Pae_S1b", sBearingLRFD_Pae_S1b);
            items.AddValue("sBearingLRFD_Pir_S1b", sBearingLRFD_Pir_S1b);
            items.AddValue("AppliedBearingS1b", AppliedBearingS1b);
            items.AddValue("Qult", Qult);
            items.AddValue("Qults", Qults);
            items.AddValue("QnService", QnService);
            items.AddValue("QnS1b", QnS1b);
            items.AddValue("QnsS1b", QnsS1b);
            items.AddValue("QrService", QrService);
            items.AddValue("QrS1b", QrS1b);
            items.AddValue("QrsService", QrsService);
            items.AddValue("QrsS1b", QrsS1b);
            items.AddValue("Qrs_Pae_S1b", Qrs_Pae_S1b);
            items.AddValue("Qrs_Pir_S1b", Qrs_Pir_S1b);
            items.AddValue("TotalPullout", TotalPullout);
            items.AddValue("TotalPulloutS", TotalPulloutS);
        }
    }
}
