/*
 * Holds the same force, moment, per-elevation and bearing-capacity members as Results, but its
 * per-elevation arrays have 31 slots instead of 33. The two classes share no base class, so
 * neither can stand in for the other, and moving data between them means copying member by member.
 * Like Results, it does no calculation. Its cSaveItems constructor forwards to a virtual
 * LoadObjectData that reads nothing, and SaveObjectData writes nothing.
 */
namespace CydaZo
{
    /// <summary>
    /// A reference type with only public, unchecked members. Every holder of one instance sees the
    /// others' writes, and copying the reference does not copy the data.
    /// </summary>
    public class ResultsTW
    {
        /// <summary>
        /// elev is a single value per instance, separate from the 31-slot arrays.
        /// </summary>
        public double elev;
        /// <summary>
        /// Every double field starts at 0.0, and nothing here clears it again. Accumulating into a
        /// reused instance therefore adds onto whatever totals it already holds.
        /// </summary>
        public double SumV;
        public double SumVSliding;
        public double SumVConcrete;
        public double SumVInfill;
        public double SumVBrg;
        public double SumV1;
        public double SumH;
        public double SumHs;
        public double SumVs;
        public double SumVsBrg;
        public double SumVs1;
        public double SumForcesDr;
        public double SumForcesDr1;
        public double SumForcesRe;
        public double SumForcesReConcrete;
        public double SumForcesReInfill;
        public double SumForcesRe1;

        /// <summary>
        /// These sums are stored independently. Setting one, such as SumVLRFD_S1b, does not change
        /// a related field such as SumVFndnLRFD_S1b.
        /// </summary>
        public double SumVFndnLRFD_S1aSLDG;
        public double SumVFndnLRFD_S1AEcc;
        public double SumVFndnLRFD_S1A;
        public double SumVFndnLRFD_Service;
        
        public double SumVLRFD_S1aSldng;
        public double SumVLRFD_S1aSldngOnConcrete;
        public double SumVLRFD_S1aSldngOnInfill;
        public double SumVLRFD_S1aEcc;
        public double SumVLRFD_S1b;
        public double SumVFndnLRFD_S1b;
        public double SumVLRFD_Service;
        
        public double SumVsLRFD_S1a;
        public double SumVsLRFD_S1aSldng;
        public double SumVsLRFD_S1aEcc;
        public double SumVsLRFD_Pae_S1aSldg;
        public double SumVsLRFD_Pae_S1aEcc;
        public double SumVsLRFD_Pir_S1aSldg;
        public double SumVsLRFD_Pir_S1aEcc;
        public double SumVsLRFD_Pae_S1bSldg;
        public double SumVsLRFD_Pae_S1bEcc;
        public double SumVsLRFD_Pir_S1bSldg;
        public double SumVsLRFD_Pir_S1bEcc;
        public double SumVsLRFD_S1b;
        public double SumVsLRFD_Service;

        public double SumVsFndnLRFD_S1aSldg;
        public double SumVsFndnLRFD_S1aEcc;
        public double SumVsFndnLRFD_Pae_S1aSldg;
        public double SumVsFndnLRFD_Pae_S1aEcc;
        public double SumVsFndnLRFD_Pir_S1aSldg;
        public double SumVsFndnLRFD_Pir_S1aEcc;
        public double SumVsFndnLRFD_Pae_S1bSldg;
        public double SumVsFndnLRFD_Pae_S1bEcc;
        public double SumVsFndnLRFD_Pir_S1bSldg;
        public double SumVsFndnLRFD_Pir_S1bEcc;
        public double SumVsFndnLRFD_S1b;
        public double SumVsFndnLRFD_Service;
      
        public double SumForcesDrLRFD_S1a;
        public double SumForcesDrLRFD_S1aF;
        public double SumForcesReLRFD_S1a;
        public double SumForcesReLRFD_S1a_Concrete;
        public double SumForcesReLRFD_S1a_Infill;
        public double SumForcesReFndnLRFD_S1a;
        
        public double SumForcesDrLRFD_S1b;
        public double SumForcesDrLRFD_S1bF;
        public double SumForcesReLRFD_S1b;
        public double SumForcesReFndnLRFD_S1b;
        
        public double SumForcesDrLRFD_Service;
        public double SumForcesDrLRFD_ServiceF;
        public double SumForcesReLRFD_Service;
        public double SumForcesReFndnLRFD_Service;
        
        public double SumForcesDrSLRFD_S1a;
        public double SumForcesDrSLRFD_S1aF;
        public double SumForcesReSLRFD_S1a;
        public double SumForcesReFndnSLRFD_S1a;
        public double SumForcesReS_Pae_LRFD_S1a;
        public double SumForcesReS_Pae_LRFD_S1aF;
        public double SumForcesReSFndn_Pae_LRFD_S1a;
        public double SumForcesDrS_Pae_LRFD_S1a;
        public double SumForcesReS_Pae_LRFD_S1b;
        public double SumForcesReS_Pae_LRFD_S1bF;
        public double SumForcesReSFndn_Pae_LRFD_S1b;
        public double SumForcesDrS_Pae_LRFD_S1b;
        public double SumForcesReS_Pir_LRFD_S1a;
        public double SumForcesReS_Pir_LRFD_S1aF;
        public double SumForcesReSFndn_Pir_LRFD_S1a;
        public double SumForcesDrS_Pir_LRFD_S1a;
        public double SumForcesReS_Pir_LRFD_S1b;
        public double SumForcesReS_Pir_LRFD_S1bF;
        public double SumForcesReSFndn_Pir_LRFD_S1b;
        public double SumForcesDrS_Pir_LRFD_S1b;

        public double SumForcesDrSLRFD_S1b;
        public double SumForcesDrSLRFD_S1bF;
        public double SumForcesReSLRFD_S1b;
        public double SumForcesReFndnSLRFD_S1b;
        
        public double SumForcesDrSLRFD_Service;
        public double SumForcesDrSLRFD_ServiceF;
        public double SumForcesReSLRFD_Service;
        public double SumForcesReFndnSLRFD_Service;

        public double SumForcesDrS;
        public double SumForcesReS;
        public double SumForcesReSFndn;
        public double SumMo;
        public double SumMr;
        public double SumMoS;
        public double SumMrS;
        public double SumMomDr;
        public double SumMomRe;
        public double SumMomDrS;
        public double SumMomReS;
        public double SumMoC;
        public double SumMrC;
        public double SumMoSC;
        public double SumMrSC;
        public double SumMomDrC;
        public double SumMomReC;
        public double SumMomDrSC;
        public double SumMomReSC;

        public double SumMomDrLRFD_S1a;
        public double SumMomReLRFD_S1a;
        public double SumMomDrCLRFD_S1a;
        public double SumMomReCLRFD_S1a;
        
        public double SumMomDrLRFD_S1b;
        public double SumMomReLRFD_S1b;
        public double SumMomDrCLRFD_S1b;
        public double SumMomReCLRFD_S1b;
        
        public double SumMomDrLRFD_Service;
        public double SumMomReLRFD_Service;
        public double SumMomDrCLRFD_Service;
        public double SumMomReCLRFD_Service;
        
        public double SumMomDrSLRFD_S1a;
        public double SumMomDrSLRFD_Pae_S1a;
        public double SumMomDrSLRFD_Pir_S1a;
        public double SumMomDrCSLRFD_S1a;
        public double SumMomDrCSLRFD_Pae_S1a;
        public double SumMomDrCSLRFD_Pir_S1a;

        public double SumMomReSLRFD_S1a;
        public double SumMomReSLRFD_Pae_S1a;
        public double SumMomReSLRFD_Pir_S1a;
        public double SumMomReCSLRFD_S1a;
        public double SumMomReCSLRFD_Pae_S1a;
        public double SumMomReCSLRFD_Pir_S1a;
        
        public double SumMomDrSLRFD_S1b;
        public double SumMomDrCSLRFD_Pae_S1b;
        public double SumMomDrCSLRFD_Pir_S1b;
        public double SumMomReSLRFD_S1b;
        public double SumMomReCSLRFD_Pae_S1b;
        public double SumMomReCSLRFD_Pir_S1b;
        public double SumMomDrCSLRFD_S1b;
        public double SumMomReCSLRFD_S1b;
        public double SumMomDrSLRFD_Service;
        public double SumMomReSLRFD_Service;
        public double SumMomDrCSLRFD_Service;
        public double SumMomReCSLRFD_Service;
        
        /// <summary>
        /// These summary values are not computed from the sums above within this class; they read
        /// 0.0 until code assigns them.
        /// </summary>
        public double DrivingForce;
        public double ResistingForceS;
        public double ResistingForceS1;
        public double SumForceOnConcrete;
        public double SumForceOnInfill;
        public double DrivingForceS;
        public double ResistingMoment;
        public double DrivingMoment;
        public double ResistingMomentS;
        public double DrivingMomentS;
        public double ResistingMomentC;
        public double DrivingMomentC;
        public double ResistingMomentSC;
        public double DrivingMomentSC;
        public double FreinLength;
        public double BaseShear;
        public double BaseGridReduction;
        public double Bousinesq_Mom; // used for traffic mass earth evaluation

        /// <summary>
        /// These are auto-properties, not fields, so they cannot be passed by ref or out, though
        /// compound assignment still works. Each starts at 0.0.
        /// </summary>
        public double TW_Height { get; set; }
        public double TW_Weight { get; set; }
        public double TW_CG { get; set; }
        public double TW_OverturningMoment_Pa { get; set; }
        public double TW_OverturningMoment_Pql { get; set; }
        public double TW_OverturningMoment_Pql2 { get; set; }
        public double TW_OverturningMoment_Pqd { get; set; }
        public double TW_OverturningMoment_Pqd2 { get; set; }
        public double TW_ResistingMoment { get; set; }
        public double TW_FS_Overturning { get; set; }

        /// <summary>
        /// Each array has 31 slots, indices 0 to 30, and index 31 throws IndexOutOfRangeException.
        /// Copying from a 33-slot Results array must stop at index 30; an Array.Copy of all 33
        /// entries into this array throws ArgumentException.
        /// </summary>
        public double[] Weight = new double[31];        //static weight at 31 different elevations
        public double[] WeightSeismic = new double[31]; //seismic weight at 31 different elevations

        public double Weight_LvlPd = 0.0;               //weight of LevelPad
        /// <summary>
        /// All per-elevation arrays share the length of Weight, so one index is valid across Vert,
        /// Horiz, the Len arrays and the Mom arrays.
        /// </summary>
        public double[] Vert = new double[31];          //vertical weight at each elevation along heel
        public double[] Horiz = new double[31];         //horizontal weight at each elevation along heel
        public double[] LenX = new double[31];          //X-position of resultant force at each elevation
        public double[] LenY = new double[31];          //Y-position of resultant force at each elevation
        public double[] MomX = new double[31];          //Moment about X due to resultant force at each elevation
        public double[] MomY = new double[31];          //Moment about Y due to resultant force at each elevation
        public double[] LenXC = new double[31];         //X-position of resultant force at each elevation due to composite concrete
        public double[] LenYC = new double[31];         //Y-position of resultant force at each elevation due to composite concrete
        public double[] MomXC = new double[31];         //Moment about X due to resultant force at each elevation due to composite concrete
        public double[] MomYC = new double[31];         //Moment about Y due to resultant force at each elevation due to composite concrete
        /// <summary>
        /// The UB arrays are allocated separately from MomX and MomY, so values written to one are
        /// not reflected in the other.
        /// </summary>
        public double[] MomXUB = new double[31];          //Moment about X due to resultant force at each elevation
        public double[] MomYUB = new double[31];          //Moment about Y due to resultant force at each elevation
        public double[] MomXCUB = new double[31];         //Moment about X due to resultant force at each elevation due to composite concrete
        public double[] MomYCUB = new double[31];         //Moment about Y due to resultant force at each elevation due to composite concrete
        
        /// <summary>
        /// These factors default to 0.0, so a product such as Nq * 3.0 is 0.0 until Nq is assigned.
        /// </summary>
        public double Nc = 0.0;                         //N Values for bearing capacity calculations
        public double Nq = 0.0;
        public double Ng = 0.0;

        public double Sc = 0.0;                         //S Values for bearing capacity calculations
        public double Sq = 0.0;
        public double Sg = 0.0;

        public double Ncm = 0.0;                        //N Values for bearing capacity calculations
        public double Nqm = 0.0;                        // considering groundwater
        public double Ngm = 0.0;

        /// <summary>
        /// Both water factors default to 0.0, not 1.0, so multiplying by either before it is set
        /// zeroes the whole term.
        /// </summary>
        public double Cwq = 0.0;                        //Water table factors
        public double Cwg = 0.0;

        /// <summary>
        /// Starts at 0.0, and any value assigned is kept as given, with no range check.
        /// </summary>
        public double DepthCorrectionFactor = 0.0;
        
        /// <summary>
        /// Field initializers run before this body even though they appear above it in the file, so
        /// all arrays exist with zeroed slots once construction ends.
        /// </summary>
        public ResultsTW()
        {
        }


        /// <summary>
        /// The arrays already exist when LoadObjectData runs. Since the method is virtual, a
        /// subclass override would run before that subclass's constructor body.
        /// </summary>
        public ResultsTW(cSaveItems items)
        {
            LoadObjectData(items);
        }

        /// <summary>
        /// Returns at once for null, and does nothing for non-null either, so every field keeps its
        /// default from construction.
        /// </summary>
        public virtual void LoadObjectData(cSaveItems items)
        {
            if (items == null)
                return;
        }

        /// <summary>
        /// Leaves items untouched; any saved content would have to come from an override.
        /// </summary>
        public virtual void SaveObjectData(cSaveItems items)
        {
        }
      
    }       //END OF RESULTSTW CLASS
}       //END OF NAMESPACE
