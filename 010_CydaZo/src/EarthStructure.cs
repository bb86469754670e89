/*
 * Acts as a shared record for one earth-structure analysis: soils, geometry, earth-pressure
 * objects, factors of safety, bearing and pullout results, wall rows, soil blocks and
 * reinforcement. It has no behaviour of its own. The empty constructor leaves every reference
 * field null and every number at 0, so callers must fill each part before reading it.
 */
using System.Collections.Generic;

namespace CydaZo
{
    public class EarthStructure
    {
        /// <summary>
        /// Starts as cmNone until a caller picks a calculation mode.
        /// </summary>
        public TCalcMode CalcMode = TCalcMode.cmNone; 
        public EarthPressure InternalEP;
        public EarthPressure ExternalEP;
        /// <summary>
        /// Leveling-pad counterpart to ExternalEP; it sits beside SoilBlocksLvlpad and
        /// ResultData_LvlPd so pad results stay apart from the main set.
        /// </summary>
        public EarthPressure ExternalEP_lvlpad;
        public EarthPressure SurchargeEP;
        public int DesignEqn;
        public Geometry Geometry;
        public GeometryPoints GeoPts;
        public Soils InternalSoil;
        public Soils ExternalSoil;
        public Soils FoundationSoil;
        public Soils LevelingPadSoil;
        public Soils SurchargeSoil;
        public Soils InFillSoil;
        public Soils DrainZoneSoil;
        public Soils ZeroSoil;
        public bool SelectFill;
        public bool CrushStoneOverBlock;
        public LevelingPdTypes LevelingPad;
        public double HingeHeight;
        public PointD CenterOfMass;
        public PointD CenterOfMassBlocks;
        public PointD CenterOfMassSoil;
        public PointD CenterOfMassSoilWedge;
        /// <summary>
        /// OFoS and IFoS hold static factors of safety. seisOFoS and seisIFoS hold the matching
        /// seismic ones.
        /// </summary>
        public FactorsOfSafety OFoS;
        public FactorsOfSafety IFoS;
        public FactorsOfSafety seisOFoS;
        public FactorsOfSafety seisIFoS;
        public Factors Factors;
        public Seismic Seismic;
        public double QrS1b { get; set; }
        public double Bearing { get; set; }
        public double AppliedBearingS1b { get; set; }
        public double BearingService { get; set; }
        public double BearingWSurcharge { get; set; }
        public double sBearing { get; set; }
        public double AppliedsBearing { get; set; }
        public double Qult { get; set; }
        public double QultWSurcharge { get; set; }
        public double Qults { get; set; }
        public double QrService { get; set; }
        public double QrsS1b { get; set; }
        public double QrsService { get; set; }
        public double BearingLRFD_S1b { get; set; }
        public double BearingLRFD_Service { get; set; }
        /// <summary>
        /// A plain field, not a property like its neighbours, so reflection or binding that reads
        /// only properties will not see it.
        /// </summary>
        public double sBearingLRFD_S1b;
        public double sBearingLRFD_Service { get; set; }
        /// <summary>
        /// These four start at 0 explicitly, which is the same as the default for a double.
        /// </summary>
        public double sBearingLRFD_Pae_S1b = 0;
        public double sBearingLRFD_Pir_S1b = 0;
        public double Qrs_Pae_S1b = 0;
        public double Qrs_Pir_S1b = 0;
        public double TotalPullout { get; set; }
        public double TotalPulloutS { get; set; }
        public double BaseShear { get; set; }

        public string BlkVendor;
        public string GrdVendor;
        /// <summary>
        /// The list fields are not created here; adding to them before assignment throws a
        /// NullReferenceException.
        /// </summary>
        public List<Row> WallRows;
        public List<SoilBlock> SoilBlocks;
        public List<SoilBlock> SoilBlocksLvlpad;
        public List<Reinforcing> Reinforcing;
        public Results ResultData;
        public Results ResultData_LvlPd;
        /// <summary>
        /// Stays false unless a caller sets it.
        /// </summary>
        public bool TopDesignCheck = false;
        public List<ClassLgSpiralPts> PrimaryPts;
        public List<ClassLgSpiralPts> SecondaryPts;

 
        public EarthStructure()  { }
    }
}
