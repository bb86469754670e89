using System.Collections.Generic;
using System.IO;
using CydaZo.Systems;

namespace CydaZo
{
    /// <summary>
    /// Program-wide state shared by the design, layout and slope code: the block and grid
    /// catalogue in use, the run switches, and the trial-wedge print records.
    /// </summary>
    public static class GlobalVar
    {
        // Folder of the catalogue and defaults INI files (Util.OpenMainIni, Util.OpenCADLayers).
        public static string DefaultPath = ".";
        public static string SoftwareVendor = "";
        public static Preferences Preferences;
        public static ProjectInfo Project;

        // Catalogue
        public static List<Vendor> AllVendors = new List<Vendor>();
        public static Vendor BlockVendor;
        public static TBlockID VendorBlockID;
        public static string GridVendor = "";
        public static List<WallBlocks> AllBlocksAvailable = new List<WallBlocks>();
        public static List<WallBlocks> BlocksAvailable = new List<WallBlocks>();
        public static List<WallBlocks> FaceBlocks = new List<WallBlocks>();
        public static List<WallBlocks> CapBlocks = new List<WallBlocks>();
        public static List<WallBlocks> TrunkBlocks = new List<WallBlocks>();
        public static List<WallBlocks> AnchorBlocks = new List<WallBlocks>();
        public static List<Reinforcing> GridsAvailable = new List<Reinforcing>();
        public static double FaceBlockHeight;
        public static double FaceBlockWidth;
        public static string FirstFace = "";
        public static double SpacingGap;
        public static bool TripleBlock;
        public static string StackCode = "";
        public static bool UserStackCode;
        public static bool ShowAllBlockChecks;
        public static bool LayoutMode;

        // Run switches
        public static bool Gravity;
        public static bool BaseFriction;
        public static bool Calc_Levelpd;
        public static bool CheckTopOfWall;
        public static bool ConnectionNotSaved;

        /// <summary>Unit weight of water, 62.4 pcf or its kN/m3 value in SI.</summary>
        public static double GammaWater { get { return Util.pcf_kNm3(62.4); } }

        // Slope stability
        public static SlopeDesign SlopeDesign;
        public static bool Global;
        public static FailurePointData arc;
        public static List<Slices> globalslicedata = new List<Slices>();
        public static List<Slices> compoundslicedata = new List<Slices>();
        public static List<DSNLayerData> LayerData = new List<DSNLayerData>();
        public static double global_lf_p;
        public static double global_local_Ka;
        public static double global_rho;

        // Trial wedge
        public static bool TrialWedge;
        public static bool PrintTrialWedge;
        public static StreamWriter sw;
        public static TrialWedgeRows trialWedge = new TrialWedgeRows();
        public static TrialWedgeRows trialWedgeExt = new TrialWedgeRows();
        public static List<TrialWedgePrint> TrialWedgeInternal = new List<TrialWedgePrint>();
        public static List<TrialWedgePrint> TrialWedgeExternal = new List<TrialWedgePrint>();
        public static List<TrialWedgePrintSeismic> TrialWedgeInternalSeismic = new List<TrialWedgePrintSeismic>();
        public static List<TrialWedgePrintSeismic> TrialWedgeExternalSeismic = new List<TrialWedgePrintSeismic>();

        /// <summary>
        /// Heights (as text) at which a trial-wedge search was asked for, one flag per height.
        /// </summary>
        public class TrialWedgeRows
        {
            public List<bool> trialWedge = new List<bool>();
            public List<string> TWRow = new List<string>();
        }

        /// <summary>
        /// One trial-wedge search: the load case and zone it was made for, the heel point it
        /// started from, and the wedges tried.
        /// </summary>
        public class TrialWedgePrint
        {
            public string LoadCase;
            public string Zone;
            public double XDistance;
            public double YDistance;
            public List<TrialWedgePrintDetails> TwDetails = new List<TrialWedgePrintDetails>();

            public TrialWedgePrint(string loadCase, string zone, double xDistance, double yDistance)
            {
                LoadCase = loadCase;
                Zone = zone;
                XDistance = xDistance;
                YDistance = yDistance;
            }
        }

        public class TrialWedgePrintSeismic
        {
            public string LoadCase;
            public string Zone;
            public double XDistance;
            public double YDistance;
            public List<TrialWedgePrintDetailsSeismic> TwDetailsSeismic = new List<TrialWedgePrintDetailsSeismic>();

            public TrialWedgePrintSeismic(string loadCase, string zone, double xDistance, double yDistance)
            {
                LoadCase = loadCase;
                Zone = zone;
                XDistance = xDistance;
                YDistance = yDistance;
            }
        }

        /// <summary>One wedge of a static search.</summary>
        public class TrialWedgePrintDetails
        {
            public int Wedge;
            public double YDistance;
            public double Rho;
            public double Length;
            public double W;
            public double Dl;
            public double Dl2;
            public double Qll;
            public double Qll2;
            public double FKa;
            public double Fpa;
            public double FpaS;
            public double FpaT;
            public double fpaC;
            public double fpaS2;
            public double fpaSd;
            public double fpaSd2;
            public double fpaSUniform;
        }

        /// <summary>One wedge of a seismic search.</summary>
        public class TrialWedgePrintDetailsSeismic : TrialWedgePrintDetails
        {
            public double Theta;
            public double FKae;
            public double Fpae;
        }
    }
}
