/*
 * Computes lateral earth pressures on a retaining wall for one zone, either the internal
 * (reinforced) zone or the external retained soil, and stores the coefficients, forces and
 * failure-plane angle in this object's properties. CalcEarthPressure is the entry point:
 * DoTrialWedge chooses between a closed-form path and a trial-wedge search. The closed-form path
 * is CalcPa, built on CalcKa, CalcFailurePlane, FindSlopeIntercept and the surcharge helpers. The
 * search is CalcMaxPa, optionally followed by CalcPaTrialWedge; it steps the failure angle one
 * degree at a time and keeps the largest total. Water adds GetWaterValues and
 * CalcHydrostaticPressure terms, seismic runs add KaeCalc and CalcSeismicPa, and CalcPp and
 * CalcPpWall give passive resistance in front of the wall. Results depend on shared mutable state
 * in GlobalVar, WallStructure.InternalEP and the external earth-pressure object, so the order of
 * calls matters.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using CydaZo.Routines;
using static System.Math;
using System.Linq;

namespace CydaZo
{
    /// <summary>
    /// Instances hold one zone's inputs and results. Most methods write into properties rather than
    /// returning values, and several also write into WallStructure.InternalEP,
    /// WallStructure.Geometry, GlobalVar, and the external object returned by
    /// Routines.Routines.GetEarthPressureExternal. Because of that shared state, running the
    /// internal and external instances for the same WallStructure in a different order can change
    /// what each one reads, for example GlobalVar.global_local_Ka and InternalEP.FRho.
    /// </summary>
    public class EarthPressure
    {
        //global Vars

        public struct Pressure
        {
            /// <summary>
            /// Pressure records one trial angle of the CalcMaxPa search. angle is the trial angle
            /// in radians, stored as 0 when the angle is 0.001 or less, while upper keeps the angle
            /// without that floor.
            /// </summary>
            public double angle;
            /// <summary>
            /// CalcMaxPa sets lngth to 0 for every entry it fills.
            /// </summary>
            public double lngth;
            public double upper;
            public double ka;
            public double kae;
            public double pa;
            public double paw1;
            public double paw2;
            public double paw3;
            public double pae;
            public double pas;
            public double pas2;
            public double pasUniform;
            public double pasd;
            public double pasd2;
            /// <summary>
            /// Cohesion force at this angle; a negative FPaC is stored as 0.
            /// </summary>
            public double pac;
            /// <summary>
            /// Static sum pa + pas + pas2 + pasUniform + pasd + pasd2, floored at 0. Cohesion is
            /// not subtracted here, and this is the value CalcMaxPa maximises when it picks the
            /// governing wedge.
            /// </summary>
            public double total;
            /// <summary>
            /// The same sum with pae in place of pa. It is filled only when seismic analysis is on,
            /// and kae is filled under the same condition.
            /// </summary>
            public double totalSeismic;
            public double Weight;
        }

        public struct seismicpress
        {
            public double kae;
            public double angle;
        }

        public double fpp;
        /// <summary>
        /// Backing store for FPaT. It may hold a negative total, which the getter reports as 0; for
        /// example, fpat = -120 reads back as 0.
        /// </summary>
        private double fpat = 0.0;
        private double fpat_rein = 0.0;
        private double fpatSeismic = 0.0;
        public static double FAlpha;
        /// <summary>
        /// Supplies VertInterface, DesignMethod and TrialWedge to the calculations. CalcMaxPa
        /// replaces it with its argument. CalcKae(), CalcSoilArea and DoTrialWedge read it, so it
        /// must be set before they run.
        /// </summary>
        public Section Section { get; set; }
        /// <summary>
        /// Geometry, soil, seismic and result data read throughout the class. Methods also write
        /// back into it, including InternalEP.FRho, InternalEP.InternalDepth, Geometry.DesignHtExt
        /// and GeoPts.FPLinesExt/FPLinesInt.
        /// </summary>
        public WallStructure WallStructure { get; set; }
        /*----------------------------EarthPressure Properties--------------------------------*/
        public double FBousq { get; set; }
        /// <summary>
        /// True for the internal zone. Constructors set it to the negation of their external
        /// argument, and DoTrialWedge overwrites it with its parameter once past its early returns.
        /// Many branches in the calculation methods switch on it.
        /// </summary>
        public bool FZoneInternal { get; set; }
        /// <summary>
        /// Set only for the external zone, by CalcEarthPressure, to Horizontal, Broken or Sloping.
        /// </summary>
        public string FCase { get; set; }
        /// <summary>
        /// Height used for internal-zone forces, for the water split in GetWaterValues and for
        /// gravity seismic Pae. Within this class only Copy assigns it.
        /// </summary>
        public double FLocalHeight { get; set; }
        /// <summary>
        /// Friction angle in radians, passed straight to Math.Sin/Cos. The CalcMaxPa search stops
        /// once the trial angle is no longer above it.
        /// </summary>
        public double FPhi { get; set; }
        public double FFactoredPhi { get; set; }
        public double FCoh { get; set; }
        public double FCoh_rein { get; set; }
        public double FGamma { get; set; }
        public double FGammaSub { get; set; }
        public double FGammaTW { get; set; }
        /// <summary>
        /// Wall face angle in radians. CalcKa adds it to a right angle to get the back-face angle,
        /// while CalcKae(double) uses its negative.
        /// </summary>
        public double FFaceAngle { get; set; }
        public double FSlopeAngle { get; set; }
        /// <summary>
        /// Interface friction angle in radians, used by the coefficient formulas and by
        /// CalcFailurePlane's uu1 term.
        /// </summary>
        public double FDelta { get; set; }
        /// <summary>
        /// Failure-plane angle in radians measured from horizontal; FindSlopeIntercept's run H /
        /// tan(rho) relies on that convention. CalcFailurePlane and CalcMaxPa set it.
        /// </summary>
        public double FRho { get; set; }
        public double FRho_rein { get; set; }
        public double InternalDepth { get; set; }
        /// <summary>
        /// A copy of FRho taken when seismic analysis is on, by CalcFailurePlane and by CalcMaxPa's
        /// wedge selection.
        /// </summary>
        public double FRho_S { get; set; }
        public double FndnFRho { get; set; }
        public double FKa { get; set; }
        public double FKa_rein { get; set; }
        /// <summary>
        /// False after CalcPa and true after CalcMaxPa, so it records which of the two produced the
        /// current forces. SetPaExternal copies it to the external object.
        /// </summary>
        public bool FKaTrialWedge { get; set; }
        /// <summary>
        /// Companion Ka for seismic work. CalcPa sets it from CalcKae(), CalcSeismicPa sets it from
        /// CalcKa(), and CalcEarthPressure copies FKa into it for the internal zone.
        /// </summary>
        public double FKa_seis { get; set; }
        public double FKa_seis_rein { get; set; }
        /// <summary>
        /// Active soil thrust; in the simple case it is 0.5 * FGamma * height^2 * FKa.
        /// </summary>
        public double FPa { get; set; }
        public double FPqSL { get; set; }
        /// <summary>
        /// FPqLL/FPqLL2 are the live-load surcharge thrusts and FPqDL/FPqDL2 the dead-load ones.
        /// All four are reset to 0 at the start of CalcPa and CalcMaxPa, so a branch that skips
        /// assignment leaves 0.
        /// </summary>
        public double FPqLL { get; set; }
        public double FPqLL2 { get; set; }
        /// <summary>
        /// Uniform-load thrust. In the UniformLoad &gt; 0 blocks it is set only when LiveLoad and
        /// LiveLoad2 are both 0, and is 0 otherwise.
        /// </summary>
        public double FPaSUniform { get; set; }
        public double FPqDL { get; set; }
        public double FPqDL2 { get; set; }
        /// <summary>
        /// Cohesion reduction FCoh * sqrt(FKa) * height, subtracted in the FPaT totals.
        /// </summary>
        public double FPaC { get; set; }
        /// <summary>
        /// The *_rein forces mirror the unsuffixed ones for the internal zone, but use FKa_rein or
        /// InternalEP.FKa and the local intercept fpX instead of the global values. Copy does not
        /// carry them over.
        /// </summary>
        public double FPa_rein { get; set; }
        public double FPqSL_rein { get; set; }
        public double FPqLL_rein { get; set; }
        public double FPqLL2_rein { get; set; }
        public double FPaSUniform_rein { get; set; }
        public double FPqDL_rein { get; set; }
        public double FPqDL2_rein { get; set; }
        public double FPaC_rein { get; set; }
        /// <summary>
        /// FPaw1, FPaw2 and FPaw3 split the soil thrust at the water line; GetWaterValues sets
        /// them.
        /// </summary>
        public double FPaw1 { get; set; }
        public double FPaw2 { get; set; }
        public double FPaw3 { get; set; }
        /// <summary>
        /// Hydrostatic thrust behind the wall, 0.5 * GammaWater * depth^2, set by
        /// CalcHydrostaticPressure.
        /// </summary>
        public double FPwd { get; set; }
        /// <summary>
        /// Hydrostatic term from the front water level. It is stored as a negative value, so adding
        /// it to a total reduces the total.
        /// </summary>
        public double FPwr { get; set; }
        public double FRu { get; set; }
        public double FPaw1_rein { get; set; }
        public double FPaw2_rein { get; set; }
        public double FPaw3_rein { get; set; }
        public double FPwd_rein { get; set; }
        public double FPwr_rein { get; set; }
        public double FRu_rein { get; set; }


        /// <summary>
        /// Totals are floored when read: a value set to -350 reads back as 0. Copy therefore copies
        /// the floored value.
        /// </summary>
        public double FPaT
        {
            get { return fpat < 0 ? 0 : fpat; }
            set { fpat = value; }
        }

        public double FPaT_rein
        {
            get { return fpat_rein < 0 ? 0 : fpat_rein; }
            set { fpat_rein = value; }
        }

        public double FPaTSeismic
        {
            get { return fpatSeismic < 0 ? 0 : fpatSeismic; }
            set { fpatSeismic = value; }
        }

        /// <summary>
        /// Seismic inertia forces. In CalcSeismicPa, FPif, FPir, FPis, FPidl and FPidl2 are
        /// GetSeismicMass(1..5) times the horizontal coefficient, except on gravity external runs,
        /// which use row weights instead.
        /// </summary>
        public double FPir { get; set; }
        public double FPif { get; set; }
        public double FPis { get; set; }
        public double FPib { get; set; }
        public double FPidl { get; set; }
        public double FPidl2 { get; set; }
        /// <summary>
        /// Sum of the five inertia components, rebuilt by CalcSeismicPa.
        /// </summary>
        public double FP_ir { get; set; }
        public double FKae { get; set; }
        /// <summary>
        /// FKae - FKa, or FKae - FKa_seis for the internal zone, floored at 0.
        /// </summary>
        public double FD_Kae { get; set; }
        /// <summary>
        /// Seismic increment thrust, 0.5 * unit weight * height^2 * FD_Kae.
        /// </summary>
        public double FPae { get; set; }
        /// <summary>
        /// Passive coefficient tan^2(45° + phi/2) of the foundation soil; phi = 30° gives 3.0.
        /// </summary>
        public double FKp { get; set; }
        public double FPp { get; set; }
        public double FPp1 { get; set; }
        public double FPp2 { get; set; }
        /// <summary>
        /// FPdepth1 and FPdepth2 are the top and bottom depths of the passive block, and FPpDepth
        /// is their difference. FPp1 and FPp2 are the pressures at those two depths.
        /// </summary>
        public double FPdepth1 { get; set; }
        public double FPdepth2 { get; set; }
        public double FPpDepth { get; set; }
        /// <summary>
        /// Passive force from CalcPpWall, floored at 0.
        /// </summary>
        public double FPpassiveWall { get; set; }
        public double ResultAngle { get; set; }
        public bool FaashtoFace { get; set; }
        public string FFillType { get; set; }
        /// <summary>
        /// Set from Geometry.HorizontalLoad by CalcPa and CalcPaTrialWedge for the external zone.
        /// It is not included in FPaT.
        /// </summary>
        public double FPhor { get; set; }
        public double FPhor_rein { get; set; }
        /// <summary>
        /// Height the forces were computed over: the back height from GetBackHeight in the external
        /// branches, and FLocalHeight in CalcMaxPa's selection.
        /// </summary>
        public double DepthExternal { get; set; }
        /// <summary>
        /// Wedge weight recorded for the governing trial angle in CalcMaxPa.
        /// </summary>
        public double Weight { get; set; }
        public double Lngth { get; set; }


        /// <summary>
        /// CalcMaxPa appends every wedge it constructs to Wedge, and Copy clears both lists.
        /// Nothing else here removes entries, so repeated CalcMaxPa calls keep adding to the list.
        /// </summary>
        protected List<TrialWedge> Wedge = new List<TrialWedge>();
        protected List<TrialWedge> SWedge = new List<TrialWedge>();

        /// <summary>
        /// Leaves Section and WallStructure null. They must be assigned before calling methods such
        /// as CalcKa that dereference WallStructure.
        /// </summary>
        public EarthPressure()
        {
        }

        /// <summary>
        /// Takes WallStructure from the section; the forces are left at their default of 0.
        /// </summary>
        public EarthPressure(Section section, bool external)
        {
            FZoneInternal = !external;
            this.Section = section;
            this.WallStructure = section.WallStructure;
        }

        /// <summary>
        /// Explicitly zeroes the static, water and *_rein forces. Section stays null, so it must be
        /// set before CalcPa, CalcSoilArea or DoTrialWedge read it; CalcMaxPa sets it itself.
        /// </summary>
        public EarthPressure(WallStructure wallStructure, bool external)
        {
            this.WallStructure = wallStructure;
            FPa = 0;
            FPqLL = 0;
            FPqLL2 = 0;
            FPqDL = 0;
            FPqDL2 = 0;
            FPaSUniform = 0;
            FPaC = 0;
            FPaT = 0;
            FPa_rein = 0;
            FPqLL_rein = 0;
            FPqLL2_rein = 0;
            FPqDL_rein = 0;
            FPqDL2_rein = 0;
            FPaSUniform_rein = 0;
            FPaC_rein = 0;
            FPaT_rein = 0;
            FPaw1 = 0;
            FPaw2 = 0;
            FPaw3 = 0;
            FPwr = 0;
            FPwd = 0;
            FRu = 0;
            FPhor = 0;
            FPaw1_rein = 0;
            FPaw2_rein = 0;
            FPaw3_rein = 0;
            FPwr_rein = 0;
            FPwd_rein = 0;
            FRu_rein = 0;
            FPhor_rein = 0;

            FZoneInternal = !external;
        }

        /// <summary>
        /// Same as the WallStructure-only constructor but also stores the section. The *_rein
        /// fields are not touched and stay at their default of 0.
        /// </summary>
        public EarthPressure(Section section, WallStructure wallStructure, bool external)
        {
            this.Section = section;
            this.WallStructure = wallStructure;
            FPa = 0;
            FPqLL = 0;
            FPqLL2 = 0;
            FPqDL = 0;
            FPqDL2 = 0;
            FPaSUniform = 0;
            FPaC = 0;
            FPaT = 0;
            FPaw1 = 0;
            FPaw2 = 0;
            FPaw3 = 0;
            FPwr = 0;
            FPwd = 0;
            FRu = 0;
            FPhor = 0;

            FZoneInternal = !external;
        }

        ~EarthPressure()
        {
        }

        /// <summary>
        /// Copies inputs and results from source. The fields not copied include WallStructure, the
        /// *_rein values, FPidl, FPidl2, FPpassiveWall, Weight and DepthExternal, so the target
        /// keeps its own values for those.
        /// </summary>
        public virtual void Copy(EarthPressure source)
        {
            Section = source.Section;
            FZoneInternal = source.FZoneInternal;
            FCase = source.FCase;
            FPhi = source.FPhi;
            FFactoredPhi = source.FFactoredPhi;
            FCoh = source.FCoh;
            FGamma = source.FGamma;
            FGammaSub = source.FGammaSub;
            FFaceAngle = source.FFaceAngle;
            FSlopeAngle = source.FSlopeAngle;
            FDelta = source.FDelta;
            FRho = source.FRho;
            FndnFRho = source.FndnFRho;
            FKa = source.FKa;
            FKaTrialWedge = source.FKaTrialWedge;
            FKae = source.FKae;
            FPa = source.FPa;
            FPae = source.FPae;
            FPqLL = source.FPqLL;
            FPqLL2 = source.FPqLL2;
            FPaw1 = source.FPaw1;
            FPaw2 = source.FPaw2;
            FPaw3 = source.FPaw3;
            FPwd = source.FPwd;
            FPwr = source.FPwr;
            FRu = source.FRu;
            FBousq = source.FBousq;
            FPaSUniform = source.FPaSUniform;
            FPqDL = source.FPqDL;
            FPqDL2 = source.FPqDL2;
            FPaC = source.FPaC;
            FPaT = source.FPaT;
            FPaTSeismic = source.FPaTSeismic;
            FPir = source.FPir;
            FPif = source.FPif;
            FPis = source.FPis;
            FPib = source.FPib;
            FP_ir = source.FP_ir;
            FKae = source.FKae;
            FKa_seis = source.FKa_seis;
            FD_Kae = source.FD_Kae;
            FPae = source.FPae;
            FKp = source.FKp;
            FPp = source.FPp;
            FPp1 = source.FPp1;
            FPp2 = source.FPp2;
            FPdepth1 = source.FPdepth1;
            FPdepth2 = source.FPdepth2;
            FPpDepth = source.FPpDepth;
            ResultAngle = source.ResultAngle;
            FaashtoFace = source.FaashtoFace;
            FLocalHeight = source.FLocalHeight;
            FPhor = source.FPhor;

            // The trial-wedge lists are emptied rather than copied, so a copy starts with no wedge
            // history. The null checks recreate a list if one was set to null.
            if (Wedge == null)
            {
                Wedge = new List<TrialWedge>();
            }
            else
            {
                Wedge.Clear();
            }

            if (SWedge == null)
            {
                SWedge = new List<TrialWedge>();
            }
            else
            {
                SWedge.Clear();
            }
        }

       
        /// <summary>
        /// Stores pa as this object's FPa and pushes the water, cohesion and static terms into the
        /// external object, then recomputes that object's FPaT from them. The surcharge terms come
        /// from WallStructure.ExternalEP_lvlpad or WallStructure.ExternalEP, not from this object,
        /// so those must already hold current values.
        /// </summary>
        public virtual void SetPaExternal(double pa)
        {
            FPa = pa;
            var earthPressureExternal = Routines.Routines.GetEarthPressureExternal(WallStructure);
            earthPressureExternal.FPaw1 = FPaw1;
            earthPressureExternal.FPaw2 = FPaw2;
            earthPressureExternal.FPaw3 = FPaw3;
            earthPressureExternal.FPwd = FPwd;
            earthPressureExternal.FPwr = FPwr;
            earthPressureExternal.FPa = FPa;
            earthPressureExternal.FPaC = FPaC;
            // Routines.Routines.GetCalcLevelingPad decides which of the two stored external
            // objects supplies the surcharge thrusts.
            if (Routines.Routines.GetCalcLevelingPad(WallStructure))
            {
                earthPressureExternal.FPqLL = WallStructure.ExternalEP_lvlpad.FPqLL;
                earthPressureExternal.FPqLL2 = WallStructure.ExternalEP_lvlpad.FPqLL2;
                earthPressureExternal.FPqDL = WallStructure.ExternalEP_lvlpad.FPqDL;
                earthPressureExternal.FPqDL2 = WallStructure.ExternalEP_lvlpad.FPqDL2;
                earthPressureExternal.FPaSUniform = WallStructure.ExternalEP_lvlpad.FPaSUniform;
            }
            else
            {
                earthPressureExternal.FPqLL = WallStructure.ExternalEP.FPqLL;
                earthPressureExternal.FPqLL2 = WallStructure.ExternalEP.FPqLL2;
                earthPressureExternal.FPqDL = WallStructure.ExternalEP.FPqDL;
                earthPressureExternal.FPqDL2 = WallStructure.ExternalEP.FPqDL2;
                earthPressureExternal.FPaSUniform = WallStructure.ExternalEP.FPaSUniform;
            }

            // With water present and a positive front elevation, the total uses the split
            // components FPaw1..3 in place of FPa; FPwd and FPwr are not added here. Example: Paw1
            // 288 + Paw2 864 + Paw3 311 + LL 500 - cohesion 0 gives FPaT 1963.
            if (WallStructure.Geometry.Water && WallStructure.Geometry.ElevFront > 0.0)
            {
                earthPressureExternal.FPaT = earthPressureExternal.FPaw1 + earthPressureExternal.FPaw2 +
                                             earthPressureExternal.FPaw3
                                             + earthPressureExternal.FPqLL + earthPressureExternal.FPqLL2 +
                                             earthPressureExternal.FPqDL +
                                             earthPressureExternal.FPqDL2 + earthPressureExternal.FPaSUniform -
                                             earthPressureExternal.FPaC;
            }
            else
            {
                earthPressureExternal.FPaT = earthPressureExternal.FPa + earthPressureExternal.FPqLL +
                                             earthPressureExternal.FPqLL2 +
                                             earthPressureExternal.FPqDL + earthPressureExternal.FPqDL2 +
                                             earthPressureExternal.FPaSUniform - earthPressureExternal.FPaC;
            }

            earthPressureExternal.FKaTrialWedge = FKaTrialWedge;
            // The seismic coefficient, thrust and inertia are passed on only when seismic analysis
            // is on, so a static run leaves the external object's earlier seismic values in place.
            if (WallStructure.Seismic.SeismicOn)
            {
                earthPressureExternal.FKae = FKae;
                earthPressureExternal.FPae = FPae;
                earthPressureExternal.FPir = FPir;
            }
        }

        /// <summary>
        /// Copies this object's FKa and FRho into WallStructure.InternalEP. In the full-height case
        /// it also publishes the angle, the slope-intercept x and Ka to GlobalVar.global_rho,
        /// global_lf_p and global_local_Ka. CalcPa and CalcPaTrialWedge later read those for the
        /// internal surcharge terms.
        /// </summary>
        public virtual void SetPaInternal(double pa)
        {
            var earthPressureInternal = Routines.Routines.GetEarthPressureInternal(WallStructure);
            // The full-height test compares DesignHt and Ht exactly as doubles, not through
            // Routines.Routines.GTE as CalcPa does.
            if ((GlobalVar.Preferences.FullDepthTMax) &&
                WallStructure.Geometry.DesignHt == WallStructure.Geometry.Ht)
            {
                WallStructure.InternalEP.FKa = FKa;
                WallStructure.InternalEP.FRho = FRho;
                GlobalVar.global_rho = WallStructure.InternalEP.FRho;
                GlobalVar.global_lf_p = FindSlopeIntercept(WallStructure, WallStructure.InternalEP.FRho, true).X;
                GlobalVar.global_local_Ka = WallStructure.InternalEP.FKa;
            }
            else
            {
                WallStructure.InternalEP.FKa = FKa;
                WallStructure.InternalEP.FRho = FRho;
                WallStructure.InternalEP.FKa_rein = FKa_rein;
                // FRho_rein receives FRho, so both internal angles match after this branch.
                WallStructure.InternalEP.FRho_rein = FRho;
            }
        }

        /// <summary>
        /// Coulomb active coefficient for a wall back at angle alpha from horizontal with backfill
        /// slope beta. The result is stored in FKa as well as returned.
        /// </summary>
        public virtual double CalcKa()
        {
            // A vertical face (FFaceAngle 0) gives alpha = 90°.
            var alpha = PI / 2 + FFaceAngle;
            double beta;
            // Gravity walls use the geometry slope. Other walls use the equivalent slope when that
            // preference is on. For the external zone beta drops to 0 once the reinforcement end,
            // or the leveling-pad or wall back, is at or beyond GeoPts.SlopeOff.X.
            if (GlobalVar.Gravity)
                beta = WallStructure.Geometry.SlopeAngle;
            else
            {
                if (GlobalVar.Preferences.UseEquivalentSlope)
                {
                    if (FZoneInternal)
                    {
                        beta = WallStructure.Geometry.InternalEquivalentSlopeAngle;
                    }
                    else
                    {
                        if (WallStructure.Reinforcing.Count > 0)
                            beta = WallStructure.GeoPts.ReinEndBottom.X >= WallStructure.GeoPts.SlopeOff.X
                                ? 0
                                : WallStructure.Geometry.ExternalEquivalentSlopeAngle;
                        else
                        {
                            beta = WallStructure.GeoPts.BottomBackLvlPd.X >= WallStructure.GeoPts.SlopeOff.X
                                ? 0
                                : WallStructure.Geometry.ExternalEquivalentSlopeAngle;
                        }
                    }
                }
                else if (WallStructure.Reinforcing.Count > 0)
                {
                    {
                        beta = !FZoneInternal
                               && (WallStructure.GeoPts.ReinEndBottom.X >= WallStructure.GeoPts.SlopeOff.X)
                            ? 0
                            : WallStructure.Geometry.SlopeAngle;
                    }
                }
                else
                {
                    beta = !FZoneInternal && (WallStructure.GeoPts.BottomBack.X >= WallStructure.GeoPts.SlopeOff.X)
                        ? 0
                        : WallStructure.Geometry.SlopeAngle;
                }
            }

            // Example: FPhi 30°, FDelta 0, face 0, beta 0 gives num = sin^2 120° = 0.75, d1 = 1
            // and d2 = (1 + sqrt(0.25))^2 = 2.25, so FKa = 0.333.
            var num = Util.Square(Sin(alpha + FPhi));
            var d1 = Util.Square(Sin(alpha)) * Sin(alpha - FDelta);
            var d2 = Util.Square(1 + Sqrt(Sin(FPhi + FDelta) * Sin(FPhi - beta) / (Sin(alpha - FDelta) * Sin(alpha + beta))));
            try
            {
                FKa = num / (d1 * d2);
            }
            catch
            {
                // ignored
            }

            // Non-positive results are replaced by 0.001, which keeps the later Sqrt(FKa) cohesion
            // terms defined.
            if (FKa <= 0)
            {
                FKa = 0.001f;
            }

            return FKa;
        }

        /// <summary>
        /// Seismic active coefficient in the Mononobe-Okabe form. It uses the external soil's phi
        /// and delta, this object's face and slope angles, and theta = atan(FKh_d / (1 - FKvext)).
        /// It reads Section.WallStructure, so Section must be set. Example with every angle and
        /// coefficient 0 and phi 30°: num 0.75, d 1, val (1 + 0.5)^2 = 2.25, result 0.333. Results
        /// of 0 or less become 0.001.
        /// </summary>
        public virtual double CalcKae()
        {
            var structure = Section.WallStructure;
            double kae, num, d;
            var phi = structure.ExternalEP.FPhi;
            var delta = structure.ExternalEP.FDelta;
            double local_Kae = 0;
            var beta = FSlopeAngle;
            var theta = Atan(structure.Seismic.FKh_d / (1 - structure.Seismic.FKvext));
            num = Util.Square(Cos(phi - theta - FFaceAngle));
            d = Cos(theta) * Util.Square(Cos(FFaceAngle)) * Cos(delta + FFaceAngle + theta);
            var val = Util.Square(1 + Sqrt(Sin(phi + delta) * Sin(phi - theta - beta) / (Cos(delta + beta + theta) * Cos(beta - FFaceAngle))));
            kae = num / (d * val);
            try
            {
                local_Kae = kae;
            }
            catch
            {
            }

            if (local_Kae <= 0)
            {
                local_Kae = 0.001f;
            }

            return local_Kae;
        }

        /// <summary>
        /// Returns the area of the soil wedge as a sum of triangle areas, each 0.5 * side * height,
        /// with sides from the law of sines applied to the face length. Psi_R is the angle of the
        /// line from BottomBack (gravity) or ReinEndBottom to SlopeOff. When the external failure
        /// angle exceeds Psi_R one triangle suffices; otherwise a second triangle reaching the
        /// slope crest is added. Negative areas are floored at 0, and the result feeds
        /// Routines.Routines.CalcRuRatio.
        /// </summary>
        public virtual double CalcSoilArea()
        {
            double psi, mu, delta, theta, num, pi, sigma, alpha_D, Psi_R, result;
            var earthPressureExternal = Routines.Routines.GetEarthPressureExternal(WallStructure);

            double rho;
            // Both zones use the same effective height; only the failure angle differs,
            // InternalEP.FRho versus the external object's FRho.
            if (FZoneInternal)
            {
                rho = WallStructure.InternalEP.FRho;
                alpha_D = Routines.Routines.GetEffectiveHeight(WallStructure, Section.VertInterface);
            }
            else
            {
                rho = earthPressureExternal.FRho;
                alpha_D = Routines.Routines.GetEffectiveHeight(WallStructure, Section.VertInterface);
            }

            // With a positive slope, Psi_R is the angle of the line from the wedge's base point up
            // to SlopeOff.
            if (WallStructure.Geometry.SlopeAngle > 0)
            {
                if (GlobalVar.Gravity)
                {
                    Psi_R = Atan(((WallStructure.GeoPts.SlopeOff.Y -
                                   (float)WallStructure.GeoPts.BottomBack.Y) /
                                  (WallStructure.GeoPts.SlopeOff.X - (float)WallStructure.GeoPts.BottomBack.X)));
                }
                else
                {
                    Psi_R = Atan(((WallStructure.GeoPts.SlopeOff.Y -
                                   (float)WallStructure.GeoPts.ReinEndBottom.Y) /
                                  (WallStructure.GeoPts.SlopeOff.X - (float)WallStructure.GeoPts.ReinEndBottom.X)));
                }
            }
            else
            {
                // With no slope, the crest angle is taken as the face angle.
                Psi_R = FFaceAngle;
            }

            // The comparison always uses the external object's angle, even for the internal zone,
            // while the triangles use the rho chosen above.
            var rholocal = earthPressureExternal.FRho;
            if (rholocal > Psi_R)
            {
                psi = PI / 2 - rho - FFaceAngle;
                mu = rho - WallStructure.Geometry.SlopeAngle;
                delta = PI / 2 + FFaceAngle + WallStructure.Geometry.SlopeAngle;
                // Here theta is a length: the slant length of the face for vertical height
                // alpha_D. num is the opposite side from the law of sines and pi the perpendicular
                // height. Example: alpha_D 10, face 0, slope 0, rho 60°: psi 30°, mu 60°, num = 10
                // / sin 60° = 11.55, pi = 5, area 28.9, which equals 0.5 * 10 * 10 / tan 60°.
                theta = alpha_D / Cos(FFaceAngle);
                num = theta * Sin(delta) / Sin(mu);
                pi = theta * Sin(psi);
                sigma = 0.5 * num * pi;
                if (sigma < 0) sigma = 0;
            }
            else
            {
                // Split case: result is the triangle up to the crest line at Psi_R. A second
                // triangle between Psi_R and rho is then added, using the height at the crest,
                // alpha_D plus the slope rise out to SlopeOff.X.
                psi = PI / 2 - Psi_R - FFaceAngle;
                mu = Psi_R - WallStructure.Geometry.SlopeAngle;
                delta = PI / 2 + FFaceAngle + WallStructure.Geometry.SlopeAngle;
                theta = alpha_D / Cos(FFaceAngle);
                num = theta * Sin(delta) / Sin(mu);
                pi = theta * Sin(psi);
                result = 0.5 * num * pi;
                if (result < 0) result = 0;
                psi = Psi_R - rho;
                num = (alpha_D + (WallStructure.GeoPts.SlopeOff.X -
                                  alpha_D * Tan(FFaceAngle)) * Tan(WallStructure.Geometry.SlopeAngle)) / Sin(rho);
                theta = (alpha_D + (WallStructure.GeoPts.SlopeOff.X -
                                    alpha_D * Tan(FFaceAngle)) * Tan(WallStructure.Geometry.SlopeAngle)) / Sin(Psi_R);
                pi = theta * Sin(psi);
                sigma = 0.5 * num * pi + result;
                if (sigma < 0) sigma = 0;
            }

            return sigma;
        }

        /// <summary>
        /// Closed-form active thrust and surcharges for this zone, without a trial-wedge search.
        /// The order is coefficients, surcharge reset, failure plane, ru ratio, slope intercept
        /// fpX, the internal or external force formulas, and finally the FPaT total. It writes to
        /// this object, to WallStructure.InternalEP (angle and depth) and to Geometry.DesignHtExt;
        /// the external water path also calls SetPaExternal.
        /// </summary>
        public virtual void CalcPa(WallStructure wallStructure)
        {
            // CalcKae() reads Section.WallStructure, so seismic runs need Section set. FKa_seis
            // receives the seismic coefficient, while FKa keeps the static one.
            if (wallStructure.Seismic.SeismicOn)
            {
                FKa = CalcKa();
                FKa_seis = CalcKae();
            }
            else
            {
                FKa = CalcKa();
            }

            // Marks these results as coming from the closed-form path; CalcMaxPa sets the flag
            // back to true.
            FKaTrialWedge = false;

            // Surcharge terms start at 0, so branches that do not apply leave nothing behind from
            // an earlier run.
            FPqLL = 0;
            FPqLL2 = 0;

            FPqDL = 0;
            FPqDL2 = 0;

            FPaSUniform = 0;
            FPhor = 0;
            var ruRatio = 1.0;
            // CalcFailurePlane also sets this object's FRho as a side effect. For non-gravity
            // walls it uses the internal equivalent slope, the return value also goes to
            // InternalEP.FRho, and the full design height is recorded as the internal depth.
            if (GlobalVar.Gravity)
            {
                FRho = CalcFailurePlane(wallStructure, wallStructure.Geometry, false);
            }
            else
            {
                wallStructure.InternalEP.FRho = CalcFailurePlane(wallStructure, wallStructure.Geometry, true);
                wallStructure.InternalEP.InternalDepth = wallStructure.Geometry.DesignHt;
            }

            // ruRatio scales FPa only where it is handed to SetPaExternal in the external water
            // path; without water it stays 1.0.
            if (wallStructure.Geometry.Water)
            {
                if (FZoneInternal)
                {
                    ruRatio = Routines.Routines.CalcRuRatio(wallStructure, CalcSoilArea(),
                        wallStructure.InternalEP.FRho,
                        wallStructure.InternalSoil.Gamma, wallStructure.InternalSoil.GammaSat,
                        Section.VertInterface);
                }
                else if (GlobalVar.Gravity)
                {
                    ruRatio = Routines.Routines.CalcRuRatio(wallStructure, CalcSoilArea(), FRho,
                        wallStructure.ExternalSoil.Gamma, wallStructure.ExternalSoil.GammaSat, Section.VertInterface);
                }
                else
                {
                    ruRatio = Routines.Routines.CalcRuRatio(wallStructure, CalcSoilArea(), FRho,
                        wallStructure.ExternalSoil.Gamma, wallStructure.ExternalSoil.GammaSat, Section.VertInterface);
                }
            }

            // Set to FLocalHeight first; the external branch replaces it with GetBackHeight before
            // its formulas use it.
            wallStructure.Geometry.DesignHtExt = FLocalHeight;

            // X coordinates of the load edges. The *Width values are treated as the far-edge x, as
            // the differences width - CalcReinEndTop.X below show.
            var offset = wallStructure.GeoPts.LLOffset.X;
            var offset2 = wallStructure.GeoPts.DLOffset.X;
            var offset3 = wallStructure.GeoPts.LL2Offset.X;
            var offset4 = wallStructure.GeoPts.DL2Offset.X;
            var offsetWidth = wallStructure.GeoPts.LLWidth.X;
            var offsetWidth2 = wallStructure.GeoPts.LL2Width.X;
            var offsetWidth3 = wallStructure.GeoPts.DLWidth.X;
            var offsetWidth4 = wallStructure.GeoPts.DL2Width.X;

            // fpX is the x where the failure plane meets the ground surface, from
            // FindSlopeIntercept; the surcharge fractions below compare load edges against it.
            double fpX;
            if (GlobalVar.Gravity)
            {
                fpX = FindSlopeIntercept(wallStructure, FRho, false).X;
            }
            else
            {
                fpX = FZoneInternal
                    ? FindSlopeIntercept(wallStructure, wallStructure.InternalEP.FRho, true).X
                    : FindSlopeIntercept(wallStructure, FRho, false).X;
            }

            if (FZoneInternal)
            {
                // At full height (DesignHt >= Ht through Routines.Routines.GTE), the slope
                // intercept is published to GlobalVar.global_lf_p so the global live-load terms
                // use the full-height failure line. Otherwise fpX is recomputed from
                // InternalEP.FRho, and global_lf_p keeps whatever an earlier call left.
                if (GlobalVar.Preferences.FullDepthTMax && Routines.Routines.GTE(wallStructure.Geometry.DesignHt,
                    wallStructure.Geometry.Ht))
                {
                    FKa = CalcKa();
                    GlobalVar.global_rho = wallStructure.InternalEP.FRho;
                    GlobalVar.global_lf_p = FindSlopeIntercept(wallStructure, wallStructure.InternalEP.FRho, true).X;
                    var tmp = wallStructure.InternalEP.FKa;
                    FKaTrialWedge = false;
                }
                else
                {
                    FKa = CalcKa();
                    fpX = FindSlopeIntercept(wallStructure, wallStructure.InternalEP.FRho, true).X;
                }

                DepthExternal = FLocalHeight;
                // Example: FGamma 120, FLocalHeight 10, FKa 0.3 gives FPa = 0.5 * 120 * 100 * 0.3
                // = 1800. With FCoh 50, FPaC = 50 * 0.548 * 10 = 274.
                FPa = 0.5 * FGamma * Pow(FLocalHeight, 2) * FKa;

                FPaC = FCoh * Sqrt(FKa) * FLocalHeight;

                // The uniform load counts only when neither live load is present. If a live load
                // exists, the uniform term is 0.
                if (wallStructure.Geometry.UniformLoad > 0)
                {
                    if (wallStructure.Geometry.LiveLoad == 0 && wallStructure.Geometry.LiveLoad2 == 0)
                    {
                        FPaSUniform = wallStructure.Geometry.UniformLoad * FKa * FLocalHeight;
                    }
                    else
                    {
                        FPaSUniform = 0;
                    }
                }

                // The unsuffixed live loads use GlobalVar.global_lf_p and FKa, while the *_rein
                // versions use this call's fpX; FPqLL2_rein uses FKa_rein.
                FPqLL = GetLiveLoad(wallStructure, GlobalVar.global_lf_p, FKa);

                FPqLL_rein = GetLiveLoad(wallStructure, fpX, FKa);

                FPqLL2 = GetLiveLoad2(wallStructure, GlobalVar.global_lf_p, FKa);

                FPqLL2_rein = GetLiveLoad2(wallStructure, fpX, FKa_rein);

                // The unsuffixed dead loads pass global = true and the *_rein ones pass false.
                // This makes FindFootingIntercept measure from the block depth or from the batter
                // offset respectively.
                FPqDL = GetDeadLoad(wallStructure, FKa, wallStructure.InternalEP.FRho, true);

                FPqDL_rein = GetDeadLoad(wallStructure, FKa_rein, wallStructure.InternalEP.FRho, false);

                FPqDL2 = GetDead2Load(wallStructure, FKa, wallStructure.InternalEP.FRho, true);

                FPqDL2_rein = GetDead2Load(wallStructure, FKa_rein, wallStructure.InternalEP.FRho, false);

                FPa_rein = 0.5 * FGamma * Pow(FLocalHeight, 2) * FKa_rein;

                FPaC_rein = FCoh * Sqrt(FKa_rein) * FLocalHeight;

                if (wallStructure.Geometry.UniformLoad > 0)
                {
                    if (wallStructure.Geometry.LiveLoad == 0 && wallStructure.Geometry.LiveLoad2 == 0)
                    {
                        FPaSUniform_rein = wallStructure.Geometry.UniformLoad * FKa_rein * FLocalHeight;
                    }
                    else
                    {
                        FPaSUniform_rein = 0;
                    }
                }
            }
            else
            {
                // External zone: the height grows by the slope rise that reaches the back of the
                // wedge (GetBackHeight), and most external formulas below use
                // Geometry.DesignHtExt.
                wallStructure.Geometry.DesignHtExt = GetBackHeight(wallStructure);
                DepthExternal = wallStructure.Geometry.DesignHtExt;
                // With water above the base, the thrust is split by GetWaterValues and the
                // hydrostatic terms are refreshed. The FPaT computed in this block is replaced by
                // the sum at the end of the external branch; the external object's values are set
                // through SetPaExternal here.
                if (Routines.Routines.CheckForWaterAboveBase(wallStructure))
                {
                    var mechHt = wallStructure.Geometry.DesignHtExt - wallStructure.GeoPts.W_ElevMSEBack.Y;
                    FPa = 0.5 * FGamma * Pow(wallStructure.Geometry.DesignHtExt, 2) * FKa;
                    GetWaterValues(wallStructure, FKa, FPa);
                    FPaC = FCoh * Sqrt(FKa) * FLocalHeight;
                    //Calculate Hydrostatic Pressure if needed.
                    //Check if top of wall is where design height is.
                    if (wallStructure.Geometry.Water && wallStructure.GeoPts.W_ElevMSEBack.Y >= 0)
                    {
                        CalcHydrostaticPressure();
                    }

                    if (wallStructure.Geometry.Water)
                    {
                        FPaT = FPaw1 + FPaw3 + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform + FBousq -
                               FPaC 
                               + FPwd + FPwr;
                    }

                    if (FPaT <= 0)
                        FPaT = 0;

                    if (FPqLL < 0)
                        FPqLL = 0;
                    if (FPqDL < 0)
                        FPqDL = 0;
                    if (FPqDL2 < 0)
                        FPqDL2 = 0;
                    if (FPaT < 0)
                        FPaT = 0;

                    // Passes ruRatio * FPa to the external object; ruRatio 0.9 with FPa 1800 hands
                    // over 1620.
                    SetPaExternal(ruRatio * FPa);
                }
                else
                {
                    // Dry case: both the thrust and the cohesion term use the back height.
                    FPa = 0.5 * FGamma * Pow(wallStructure.Geometry.DesignHtExt, 2) * FKa;
                    FPaC = FCoh * Sqrt(FKa) * wallStructure.Geometry.DesignHtExt;
                }

                if (wallStructure.Geometry.UniformLoad > 0)
                {
                    if (wallStructure.Geometry.LiveLoad == 0 && wallStructure.Geometry.LiveLoad2 == 0)
                    {
                        FPaSUniform = wallStructure.Geometry.UniformLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        FPaSUniform = 0;
                    }

                }
                // Gravity walls: each surcharge follows one of three rules. A Boussinesq flag
                // hands the term to the Boussinesq object built on this instance. An offset of 0,
                // or with a vertical interface an offset inside BottomBack.X, applies the full
                // load * FKa * height. Otherwise only the part beyond the offset counts, scaled by
                // (fpX - offset) / fpX.
                if (GlobalVar.Gravity)
                {
                    Boussinesq boussinesq = new Boussinesq(this, Section, FZoneInternal, GlobalVar.Gravity);

                    if (Section.VertInterface)
                    {
                        if (wallStructure.Geometry.LiveLoadBoussinesq)
                        {
                            boussinesq.CalcBoussinesqLL1();
                        }
                        else if ((wallStructure.Geometry.LiveOffset < wallStructure.GeoPts.BottomBack.X)
                                 && (fpX > wallStructure.Geometry.LiveOffset))
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if (wallStructure.Geometry.LiveLoadBoussinesq)
                    {
                        boussinesq.CalcBoussinesqLL1();
                    }
                    else if ((wallStructure.Geometry.LiveOffset == 0) && (fpX > wallStructure.Geometry.LiveOffset))
                    {
                        FPqLL = wallStructure.Geometry.LiveLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        // Example: LiveLoad 250, fpX 8, offset 2, FKa 0.3, height 10 gives 250 * 6
                        // / 8 * 0.3 * 10 = 562.5. An offset at or beyond fpX leaves FPqLL at 0.
                        if (fpX > offset)
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad * (fpX - offset) / fpX * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if (wallStructure.Geometry.LiveLoad2Boussinesq)
                        {
                            boussinesq.CalcBoussinesqLL2();
                        }
                        else if ((wallStructure.Geometry.LiveLoad2Offset < wallStructure.GeoPts.BottomBack.X)
                                 && (fpX > wallStructure.Geometry.LiveLoad2Offset))
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if (wallStructure.Geometry.LiveLoad2Boussinesq)
                    {
                        boussinesq.CalcBoussinesqLL2();
                    }
                    else if ((wallStructure.Geometry.LiveLoad2 > 0) && (wallStructure.Geometry.LiveLoad2Offset == 0)
                             && (fpX > wallStructure.Geometry.LiveLoad2Offset))
                    {
                        FPqLL2 = wallStructure.Geometry.LiveLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if ((wallStructure.Geometry.LiveLoad2 > 0) && (fpX > offset3))
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 * (fpX - offset3) / fpX * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.DeadOffset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.DeadOffset))
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if ((wallStructure.Geometry.DeadLoad > 0) && (wallStructure.Geometry.DeadOffset == 0) &&
                             (fpX > wallStructure.Geometry.DeadOffset))
                    {
                        FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if (fpX > offset2)
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * (fpX - offset2) / fpX * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.Dead2Offset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.Dead2Offset))
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if ((wallStructure.Geometry.Dead2Offset == 0) && (fpX > wallStructure.Geometry.Dead2Offset))
                    {
                        FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if (fpX > offset4)
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * (fpX - offset4) / fpX * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.UniformLoad < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.UniformLoad))
                        {
                            FPaSUniform = wallStructure.Geometry.UniformLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if ((wallStructure.Geometry.UniformLoad == 0) &&
                             (fpX > wallStructure.Geometry.UniformLoad))
                    {
                        FPaSUniform = wallStructure.Geometry.UniformLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if (fpX > offset2)
                        {
                            FPaSUniform = wallStructure.Geometry.UniformLoad * (fpX - offset2) / fpX * FKa *
                                          wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }
                else //Concrete
                {
                    // Non-gravity walls: a load starting at or beyond fpX adds nothing, and one
                    // starting inside CalcReinEndTop.X and ending beyond fpX adds the full load.
                    // Otherwise the width past CalcReinEndTop.X, w1, is compared with the span fpX
                    // - CalcReinEndTop.X, and the load is scaled by their ratio, capped at the
                    // full load.
                    if (fpX <= offset)
                    {
                        FPqLL = 0;
                    }
                    else if ((offset <= wallStructure.GeoPts.CalcReinEndTop.X)
                             && (offsetWidth > fpX))
                    {
                        FPqLL = wallStructure.Geometry.LiveLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        // Example: offset 2, CalcReinEndTop.X 5, LLWidth.X 9, fpX 12: w1 = 4
                        // against a span of 7, so FPqLL = LiveLoad * 4 / 7 * FKa * height, which
                        // is 428.6 for LiveLoad 250, FKa 0.3 and height 10.
                        var w1 = offsetWidth - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w1 <= 0)
                        {
                            FPqLL = 0;
                        }
                        else if (w1 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad * w1
                                    / (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (fpX <= offset3)
                    {
                        FPqLL2 = 0;
                    }
                    else if ((offset3 <= wallStructure.GeoPts.CalcReinEndTop.X)
                             && (offsetWidth2 > fpX))
                    {
                        FPqLL2 = wallStructure.Geometry.LiveLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        var w2 = offsetWidth2 - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w2 <= 0)
                        {
                            FPqLL2 = 0;
                        }
                        else if (w2 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 * w2
                                     / (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }

                // Gravity dead loads are evaluated again here with the full-load rules only. When
                // neither condition holds, the values from the block above are kept.
                if (GlobalVar.Gravity)
                {
                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.DeadOffset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.DeadOffset))
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }

                        if ((wallStructure.Geometry.Dead2Offset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.Dead2Offset))
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else
                    {
                        if ((wallStructure.Geometry.DeadOffset == 0)
                            && (fpX > wallStructure.Geometry.DeadOffset))
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }

                        if ((wallStructure.Geometry.Dead2Offset == 0)
                            && (fpX > wallStructure.Geometry.Dead2Offset))
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }
                else
                {
                    // Non-gravity dead loads follow the live-load width rule, except that a far
                    // edge at or inside CalcReinEndTop.X leaves the term at its reset value of 0.
                    if (fpX <= offset2)
                    {
                        FPqDL = 0;
                    }
                    else if (offset2 <= wallStructure.GeoPts.CalcReinEndTop.X && offsetWidth3 > fpX)
                    {
                        FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else if (offsetWidth3 > wallStructure.GeoPts.CalcReinEndTop.X)
                    {
                        var w3 = offsetWidth3 - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w3 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * w3
                                    / (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (fpX <= offset4)
                    {
                        FPqDL2 = 0;
                    }
                    else if (offset4 <= wallStructure.GeoPts.CalcReinEndTop.X &&
                             offsetWidth4 > fpX)
                    {
                        FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else if (offsetWidth4 > wallStructure.GeoPts.CalcReinEndTop.X)
                    {
                        var w4 = offsetWidth4 - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w4 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * w4
                                     / (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }


                //Calculate Hydrostatic Pressure if needed.
                if (wallStructure.Geometry.Water && wallStructure.GeoPts.W_ElevBack.Y >= 0)
                {
                    // Runs only with water on and W_ElevBack.Y non-negative. FPwd and FPwr are not
                    // part of the FPaT sum below.
                    CalcHydrostaticPressure();
                }

                FPhor = wallStructure.Geometry.HorizontalLoad;

                // Example: FPa 1800 + FPqLL 562.5 + FPqDL 300 + FBousq 0 - FPaC 274 = 2388.5, and
                // a negative sum is floored to 0. The floors on individual terms come after the
                // total, so they do not change it.
                FPaT = FPa + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform + FBousq - FPaC;

                if (FPaT <= 0)
                    FPaT = 0;

                if (FPa <= 0)
                    FPa = 0;
                if (FPqLL < 0)
                    FPqLL = 0;
                if (FPqDL < 0)
                    FPqDL = 0;
                if (FPqDL2 < 0)
                    FPqDL2 = 0;
                if (FPaT < 0)
                    FPaT = 0;
            }
        }

        /// <summary>
        /// Seismic coefficient in the Mononobe-Okabe form with the face angle's sign reversed,
        /// theta = atan(kh / (1 - kv)), and kv chosen by zone. Example: kh 0, kv 0, FPhi 30°,
        /// FDelta 0, face 0, FSlopeAngle 0: num 0.75, d1 1, ratio 0.25, val 2.25, FKae 0.333.
        /// </summary>
        public virtual double CalcKae(double kh)
        {
            double num, d1;
            var phi = FPhi;
            var delta = FDelta;
            var alpha = FFaceAngle;
            var beta = FSlopeAngle;
            var kv = WallStructure.Seismic.FKvext;
            if (FZoneInternal) kv = WallStructure.Seismic.FKvint;
            var theta = Atan(kh / (1 - kv));

            alpha = -alpha;
            num = Util.Square(Cos(phi - theta - alpha));
            d1 = Cos(theta) * Util.Square(Cos(alpha)) * Cos(delta + alpha + theta);
            var ratio = Sin(phi + delta) * Sin(phi - theta - beta) / (Cos(delta + alpha + theta) * Cos(beta - alpha));
            // A negative ratio, for example when FSlopeAngle exceeds FPhi - theta, sets val to 0,
            // and the branch below then sets FKae to 0 instead of dividing.
            var val = ratio >= 0 ? Util.Square(1 + Sqrt(ratio)) : 0;
            try
            {
                if (val == 0)
                {
                    FKae = 0;
                }
                else
                {
                    FKae = num / (d1 * val);
                }
            }
            catch
            {
                // ignored
            }

            // Unlike CalcKa and CalcKae(), non-positive results stay 0 here rather than becoming
            // 0.001.
            if (FKae <= 0)
            {
                FKae = 0;
            }

            return FKae;
        }

        /// <summary>
        /// Trial-wedge companion to CalcPa: it recomputes surcharges and totals without recomputing
        /// Ka or the failure angle. Internal-zone terms use GlobalVar.global_local_Ka and
        /// global_lf_p, so CalcMaxPa and SetPaInternal must run first, as CalcEarthPressure
        /// arranges. External terms use the FKa and FPa already on this object.
        /// </summary>
        public virtual void CalcPaTrialWedge(WallStructure wallStructure)
        {
            double ruRatio = 1;
            double fpX = 0;
            wallStructure.InternalEP.InternalDepth = wallStructure.Geometry.DesignHt;
            if (wallStructure.Geometry.Water)
            {
                if (FZoneInternal)
                {
                    ruRatio = Routines.Routines.CalcRuRatio(wallStructure, CalcSoilArea(),
                        wallStructure.InternalEP.FRho,
                        wallStructure.InternalSoil.Gamma, wallStructure.InternalSoil.GammaSat,
                        Section.VertInterface);
                }
                else if (GlobalVar.Gravity)
                {
                    ruRatio = Routines.Routines.CalcRuRatio(wallStructure, CalcSoilArea(), FRho,
                        wallStructure.ExternalSoil.Gamma, wallStructure.ExternalSoil.GammaSat, Section.VertInterface);
                }
                else
                {
                    ruRatio = Routines.Routines.CalcRuRatio(wallStructure, CalcSoilArea(), FRho,
                        wallStructure.ExternalSoil.Gamma, wallStructure.ExternalSoil.GammaSat, Section.VertInterface);
                }
            }

            var offset = wallStructure.GeoPts.LLOffset.X;
            var offset2 = wallStructure.GeoPts.DLOffset.X;
            var offset3 = wallStructure.GeoPts.LL2Offset.X;
            var offset4 = wallStructure.GeoPts.DL2Offset.X;
            var offsetWidth = wallStructure.GeoPts.LLWidth.X;
            var offsetWidth2 = wallStructure.GeoPts.LL2Width.X;
            var offsetWidth3 = wallStructure.GeoPts.DLWidth.X;
            var offsetWidth4 = wallStructure.GeoPts.DL2Width.X;

            if (FZoneInternal)
            {
                // At full height the globals are refreshed from InternalEP. Below it, only
                // global_rho and fpX change, and global_lf_p and global_local_Ka keep the values
                // from the full-height run.
                if (Routines.Routines.GTE(wallStructure.Geometry.DesignHt, wallStructure.Geometry.Ht))
                {
                    GlobalVar.global_rho = wallStructure.InternalEP.FRho;
                    fpX = FindSlopeIntercept(wallStructure, wallStructure.InternalEP.FRho, true).X;
                    var global_lf_p = FindSlopeIntercept(wallStructure, wallStructure.InternalEP.FRho, true);
                    GlobalVar.global_lf_p = global_lf_p.X;
                    GlobalVar.global_local_Ka = wallStructure.InternalEP.FKa;
                    var test = GlobalVar.global_local_Ka;
                }
                else
                {
                    GlobalVar.global_rho = wallStructure.InternalEP.FRho;
                    fpX = FindSlopeIntercept(wallStructure, wallStructure.InternalEP.FRho, true).X;
                }

                // Same formulas as CalcPa's internal branch but with the published
                // global_local_Ka, so FPa follows the full-height Ka rather than this object's
                // FKa.
                FPa = 0.5 * FGamma * Pow(FLocalHeight, 2) * GlobalVar.global_local_Ka;
                FPaC = FCoh * Sqrt(GlobalVar.global_local_Ka) * FLocalHeight;

                if (wallStructure.Geometry.UniformLoad > 0)
                {
                    if (wallStructure.Geometry.LiveLoad == 0 && wallStructure.Geometry.LiveLoad2 == 0)
                    {
                        FPaSUniform = wallStructure.Geometry.UniformLoad * GlobalVar.global_local_Ka *
                                      FLocalHeight;
                    }
                    else
                    {
                        FPaSUniform = 0;
                    }
                }

                // The unsuffixed terms use the global intercept and Ka. The *_rein terms use this
                // call's fpX and InternalEP.FKa, and both dead-load variants use global_rho.
                FPqLL = GetLiveLoad(wallStructure, GlobalVar.global_lf_p, GlobalVar.global_local_Ka);

                FPqLL_rein = GetLiveLoad(wallStructure, fpX, wallStructure.InternalEP.FKa);

                FPqLL2 = GetLiveLoad2(wallStructure, GlobalVar.global_lf_p, GlobalVar.global_local_Ka);

                FPqLL2_rein = GetLiveLoad2(wallStructure, fpX, wallStructure.InternalEP.FKa);

                FPqDL = GetDeadLoad(wallStructure, GlobalVar.global_local_Ka, GlobalVar.global_rho, true);

                FPqDL_rein = GetDeadLoad(wallStructure, wallStructure.InternalEP.FKa, GlobalVar.global_rho, false);

                FPqDL2 = GetDead2Load(wallStructure, GlobalVar.global_local_Ka, GlobalVar.global_rho, true);

                FPqDL2_rein = GetDead2Load(wallStructure, wallStructure.InternalEP.FKa, GlobalVar.global_rho, false);

                FPa_rein = 0.5 * FGamma * Pow(FLocalHeight, 2) * FKa_rein;

                FPaC_rein = FCoh * Sqrt(FKa_rein) * FLocalHeight;

                if (wallStructure.Geometry.UniformLoad > 0)
                {
                    if (wallStructure.Geometry.LiveLoad == 0 && wallStructure.Geometry.LiveLoad2 == 0)
                    {
                        FPaSUniform_rein = wallStructure.Geometry.UniformLoad * FKa_rein * FLocalHeight;
                    }
                    else
                    {
                        FPaSUniform_rein = 0;
                    }
                }
            }
            else
            {
                wallStructure.Geometry.DesignHtExt = GetBackHeight(wallStructure);
                DepthExternal = wallStructure.Geometry.DesignHtExt;
                if (Routines.Routines.CheckForWaterAboveBase(wallStructure))
                {
                    var mechHt = wallStructure.Geometry.DesignHtExt - wallStructure.GeoPts.W_ElevMSEBack.Y;
                    // FPa is not recomputed before this call, so the water split uses the FPa
                    // already on this object.
                    GetWaterValues(wallStructure, FKa, FPa);
                    FPaC = FCoh * Sqrt(FKa) * FLocalHeight;
                    //Calculate Hydrostatic Pressure if needed.
                    //Check if top of wall is where design height is.
                    if (wallStructure.Geometry.Water && wallStructure.GeoPts.W_ElevMSEBack.Y >= 0)
                    {
                        CalcHydrostaticPressure();
                    }

                    if (wallStructure.Geometry.Water)
                    {
                        FPaT = FPaw1 + FPaw3 + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform +
                               FBousq - FPaC
                               + FPwd + FPwr;
                    }

                    if (FPaT <= 0)
                        FPaT = 0;

                    if (FPqLL < 0)
                        FPqLL = 0;
                    if (FPqDL < 0)
                        FPqDL = 0;
                    if (FPqDL2 < 0)
                        FPqDL2 = 0;
                    if (FPaT < 0)
                        FPaT = 0;

                    SetPaExternal(ruRatio * FPa);
                }
                else
                {
                    FPa = 0.5 * FGamma * Pow(wallStructure.Geometry.DesignHtExt, 2) * FKa;
                    FPaC = FCoh * Sqrt(FKa) * wallStructure.Geometry.DesignHtExt;
                }

                if (wallStructure.Geometry.UniformLoad > 0)
                {
                    if (wallStructure.Geometry.LiveLoad == 0 && wallStructure.Geometry.LiveLoad2 == 0)
                    {
                        FPaSUniform = wallStructure.Geometry.UniformLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        FPaSUniform = 0;
                    }
                }

                // Gravity surcharge rules here match those in CalcPa's gravity branch.
                if (GlobalVar.Gravity)
                {
                    Boussinesq boussinesq;

                    boussinesq = new Boussinesq(this, Section, FZoneInternal, GlobalVar.Gravity);


                    if (Section.VertInterface)
                    {
                        if (wallStructure.Geometry.LiveLoadBoussinesq)
                        {
                            boussinesq.CalcBoussinesqLL1();
                        }
                        else if ((wallStructure.Geometry.LiveOffset < wallStructure.GeoPts.BottomBack.X)
                                 && (fpX > wallStructure.Geometry.LiveOffset))
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if (wallStructure.Geometry.LiveLoadBoussinesq)
                    {
                        boussinesq.CalcBoussinesqLL1();
                    }
                    else if ((wallStructure.Geometry.LiveOffset == 0) && (fpX > wallStructure.Geometry.LiveOffset))
                    {
                        FPqLL = wallStructure.Geometry.LiveLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if (fpX > offset)
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad * (fpX - offset) / fpX * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if (wallStructure.Geometry.LiveLoad2Boussinesq)
                        {
                            boussinesq.CalcBoussinesqLL2();
                        }
                        else if ((wallStructure.Geometry.LiveLoad2Offset < wallStructure.GeoPts.BottomBack.X)
                                 && (fpX > wallStructure.Geometry.LiveLoad2Offset))
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if (wallStructure.Geometry.LiveLoad2Boussinesq)
                    {
                        boussinesq.CalcBoussinesqLL2();
                    }
                    else if ((wallStructure.Geometry.LiveLoad2 > 0) && (wallStructure.Geometry.LiveLoad2Offset == 0)
                             && (fpX > wallStructure.Geometry.LiveLoad2Offset))
                    {
                        FPqLL2 = wallStructure.Geometry.LiveLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if ((wallStructure.Geometry.LiveLoad2 > 0) && (fpX > offset3))
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 * (fpX - offset3) / fpX * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.DeadOffset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.DeadOffset))
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if ((wallStructure.Geometry.DeadLoad > 0) && (wallStructure.Geometry.DeadOffset == 0) &&
                             (fpX > wallStructure.Geometry.DeadOffset))
                    {
                        FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if (fpX > offset2)
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * (fpX - offset2) / fpX * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.Dead2Offset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.Dead2Offset))
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if ((wallStructure.Geometry.Dead2Offset == 0) && (fpX > wallStructure.Geometry.Dead2Offset))
                    {
                        FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if (fpX > offset4)
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * (fpX - offset4) / fpX * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.UniformLoad < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.UniformLoad))
                        {
                            FPaSUniform = wallStructure.Geometry.UniformLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else if ((wallStructure.Geometry.UniformLoad == 0) &&
                             (fpX > wallStructure.Geometry.UniformLoad))
                    {
                        FPaSUniform = wallStructure.Geometry.UniformLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        if (fpX > offset2)
                        {
                            FPaSUniform = wallStructure.Geometry.UniformLoad * (fpX - offset2) / fpX * FKa *
                                          wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }
                else //Concrete
                {
                    // These non-gravity rules differ from CalcPa: partial loads scale by (fpX -
                    // offset) or (width - offset) over the span fpX - CalcReinEndTop.X. Example:
                    // offset 6, width 15, CalcReinEndTop.X 5, fpX 12: w1 = 10 > 7, so FPqLL =
                    // LiveLoad * 6 / 7 * FKa * height.
                    if (fpX <= offset)
                    {
                        FPqLL = 0;
                    }
                    else if ((offset <= wallStructure.GeoPts.CalcReinEndTop.X)
                             && (offsetWidth > fpX))
                    {
                        FPqLL = wallStructure.Geometry.LiveLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        var w1 = offsetWidth - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w1 <= 0)
                        {
                            FPqLL = 0;
                        }
                        else if (w1 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad * (fpX - offset) /
                                    (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqLL = wallStructure.Geometry.LiveLoad *
                                    (offsetWidth - offset) / (fpX -
                                                              wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (fpX <= offset3)
                    {
                        FPqLL2 = 0;
                    }
                    else if ((offset3 <= wallStructure.GeoPts.CalcReinEndTop.X) && (offsetWidth2 > fpX))
                    {
                        FPqLL2 = wallStructure.Geometry.LiveLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else
                    {
                        var w2 = offsetWidth2 - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w2 <= 0)
                        {
                            FPqLL2 = 0;
                        }
                        else if (w2 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 * (fpX - offset3) /
                                     (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqLL2 = wallStructure.Geometry.LiveLoad2 *
                                     (offsetWidth2 - offset3) / (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }

                if (GlobalVar.Gravity)
                {
                    if (Section.VertInterface)
                    {
                        if ((wallStructure.Geometry.DeadOffset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.DeadOffset))
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }

                        if ((wallStructure.Geometry.Dead2Offset < wallStructure.GeoPts.BottomBack.X)
                            && (fpX > wallStructure.Geometry.Dead2Offset))
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                    else
                    {
                        if ((wallStructure.Geometry.DeadOffset == 0)
                            && (fpX > wallStructure.Geometry.DeadOffset))
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                        }

                        if ((wallStructure.Geometry.Dead2Offset == 0)
                            && (fpX > wallStructure.Geometry.Dead2Offset))
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }
                else
                {
                    // Dead loads use the same scaling. A far edge at or inside CalcReinEndTop.X
                    // leaves FPqDL or FPqDL2 unchanged, since this method does not reset them
                    // first.
                    if (fpX <= offset2)
                    {
                        FPqDL = 0;
                    }
                    else if (offset2 <= wallStructure.GeoPts.CalcReinEndTop.X && offsetWidth3 > fpX)
                    {
                        FPqDL = wallStructure.Geometry.DeadLoad * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else if (offsetWidth3 > wallStructure.GeoPts.CalcReinEndTop.X)
                    {
                        var w3 = offsetWidth3 - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w3 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad *
                                    (fpX - offset2) / (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqDL = wallStructure.Geometry.DeadLoad * w3 /
                                    (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                    wallStructure.Geometry.DesignHtExt;
                        }
                    }

                    if (fpX <= offset4)
                    {
                        FPqDL2 = 0;
                    }
                    else if (offset4 <= wallStructure.GeoPts.CalcReinEndTop.X && offsetWidth4 > fpX)
                    {
                        FPqDL2 = wallStructure.Geometry.DeadLoad2 * FKa * wallStructure.Geometry.DesignHtExt;
                    }
                    else if (offsetWidth4 > wallStructure.GeoPts.CalcReinEndTop.X)
                    {
                        var w4 = offsetWidth4 - wallStructure.GeoPts.CalcReinEndTop.X;
                        if (w4 > fpX - wallStructure.GeoPts.CalcReinEndTop.X)
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * (fpX - offset4) /
                                     (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                        else
                        {
                            FPqDL2 = wallStructure.Geometry.DeadLoad2 * w4 /
                                     (fpX - wallStructure.GeoPts.CalcReinEndTop.X) * FKa *
                                     wallStructure.Geometry.DesignHtExt;
                        }
                    }
                }

                //Calculate Hydrostatic Pressure if needed.
                if (wallStructure.Geometry.Water && wallStructure.GeoPts.W_ElevBack.Y >= 0)
                {
                    CalcHydrostaticPressure();
                }

                FPhor = wallStructure.Geometry.HorizontalLoad;

                // The total excludes FPhor and the hydrostatic terms. The per-term floors below
                // come after it and do not change it.
                FPaT = FPa + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform + FBousq - FPaC;

                if (FPaT <= 0)
                    FPaT = 0;

                if (FPa <= 0)
                    FPa = 0;
                if (FPqLL < 0)
                    FPqLL = 0;

                if (FPqDL < 0)
                    FPqDL = 0;
                if (FPqDL2 < 0)
                    FPqDL2 = 0;
                if (FPaT < 0)
                    FPaT = 0;
            }
        }

        /// <summary>
        /// Trial-wedge search for the largest active thrust. It first logs the wedge origin in the
        /// GlobalVar trial-wedge print lists. It then steps a trial angle down one degree at a time
        /// from just below the back-face angle until it reaches FPhi, builds a TrialWedge for each
        /// angle and records this object's force fields after each construction. Finally it picks
        /// the entry with the largest static total, adds water terms, and hands the result to the
        /// external or internal object.
        /// </summary>
        public virtual void CalcMaxPa(Section section, WallStructure wallStructure)
        {
            // The arguments replace the stored Section and WallStructure, so helpers that read the
            // properties see the same objects.
            Section = section;
            WallStructure = wallStructure;
            double theta;
            double localHeight;
            double slosh;
            double delta = 0;
            double L2;
            if (!FZoneInternal)
            {
                var isEQ = false;
                // For each seismic call with a list present, exactly one row is added: either
                // inside the loop when an existing row has the same height, or after it otherwise.
                if (wallStructure.Seismic.SeismicOn && GlobalVar.TrialWedgeExternalSeismic != null)
                {
                    foreach (GlobalVar.TrialWedgePrintSeismic item in GlobalVar.TrialWedgeExternalSeismic)
                    {
                        if (Routines.Routines.EQ(item.YDistance,
                            wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y))
                        {
                            // The break right after Add is required, because a List enumerated by
                            // foreach throws InvalidOperationException on the next step after it
                            // is modified.
                            GlobalVar.TrialWedgeExternalSeismic.Add(new GlobalVar.TrialWedgePrintSeismic("Seismic: ",
                                "External ", wallStructure.GeoPts.BottomBack.X,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                            isEQ = true;
                            break;
                        }
                    }

                    if (!isEQ)
                    {
                        GlobalVar.TrialWedgeExternalSeismic.Add(new GlobalVar.TrialWedgePrintSeismic("Seismic: ",
                            "External ", wallStructure.GeoPts.BottomBack.X,
                            wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                    }
                }
                else if (GlobalVar.TrialWedgeExternal != null)
                {
                    // The static list likewise gets exactly one row per call. With CheckTopOfWall
                    // set, a matching height is logged at DesignHt rather than at Ht -
                    // BottomBack.Y.
                    foreach (GlobalVar.TrialWedgePrint item in GlobalVar.TrialWedgeExternal)
                    {
                        if (GlobalVar.Gravity)
                        {
                            if (GlobalVar.CheckTopOfWall)
                            {
                                if (Routines.Routines.EQ(item.YDistance,
                                    wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y))
                                {
                                    GlobalVar.TrialWedgeExternal.Add(new GlobalVar.TrialWedgePrint("Static: ",
                                        "External ", wallStructure.GeoPts.BottomBack.X,
                                        wallStructure.Geometry.DesignHt));
                                    isEQ = true;
                                    break;
                                }
                            }
                            else if (Routines.Routines.EQ(item.YDistance,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y))
                            {
                                GlobalVar.TrialWedgeExternal.Add(new GlobalVar.TrialWedgePrint("Static: ",
                                    "External ", wallStructure.GeoPts.BottomBack.X,
                                    wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                                isEQ = true;
                                break;
                            }
                        }
                        else
                        {
                            // For non-gravity walls the first item triggers the add and break
                            // whatever its height; the !isEQ fallback covers an empty list.
                            GlobalVar.TrialWedgeExternal.Add(new GlobalVar.TrialWedgePrint("Static: ", "External ",
                                wallStructure.GeoPts.CalcReinEndBottom.X,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                            isEQ = true;
                            break;
                        }
                    }

                    if (!isEQ)
                    {
                        if (GlobalVar.Gravity)
                        {
                            GlobalVar.TrialWedgeExternal.Add(new GlobalVar.TrialWedgePrint("Static: ", "External ",
                                wallStructure.GeoPts.BottomBack.X,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                        }
                        else
                        {
                            GlobalVar.TrialWedgeExternal.Add(new GlobalVar.TrialWedgePrint("Static: ", "External ",
                                wallStructure.GeoPts.CalcReinEndBottom.X,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                        }
                    }
                }
            }
            else
            {
                try
                {
                    var isEQ = false;
                    if (wallStructure.Seismic.SeismicOn && GlobalVar.TrialWedgeInternalSeismic != null)
                    {
                        foreach (GlobalVar.TrialWedgePrintSeismic item in GlobalVar.TrialWedgeInternalSeismic)
                        {
                            if (Routines.Routines.EQ(item.YDistance,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y))
                            {
                                GlobalVar.TrialWedgeInternalSeismic.Add(new GlobalVar.TrialWedgePrintSeismic(
                                    "Seismic: ", "Internal ", wallStructure.GeoPts.BottomBack.X,
                                    wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                                isEQ = true;
                                break;
                            }
                        }

                        if (!isEQ)
                        {
                            GlobalVar.TrialWedgeInternalSeismic.Add(new GlobalVar.TrialWedgePrintSeismic(
                                "Seismic: ", "Internal ", wallStructure.GeoPts.BottomBack.X,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                        }
                    }
                    else if (GlobalVar.TrialWedgeInternal != null)
                    {
                        if (!wallStructure.TopDesignCheck)
                        {
                            GlobalVar.TrialWedgeInternal.Add(new GlobalVar.TrialWedgePrint("Static: ", "Internal ",
                                wallStructure.GeoPts.BottomBack.X,
                                wallStructure.Geometry.Ht - wallStructure.GeoPts.BottomBack.Y));
                        }
                    }
                }
                catch (Exception e)
                {
                    // On failure the trial-wedge report writer is closed and cleared, and Trial
                    // Wedge.txt under GlobalVar.DefaultPath is deleted, before the message is
                    // shown and the exception rethrown.
                    GlobalVar.sw.Close();
                    GlobalVar.sw = null;
                    if (File.Exists(GlobalVar.DefaultPath + "\\Trial Wedge.txt"))
                    {
                        File.Delete(GlobalVar.DefaultPath + "\\Trial Wedge.txt");
                    }

                    MessageBox.Show("Error " + e.Message);
                    throw;
                }
            }

            // FPa and the surcharge terms are reset before the search; FPa starts at 0.001 rather
            // than 0.
            FPa = 0.001f;

            FPqLL = 0;
            FPqLL2 = 0;

            FPqDL = 0;
            FPqDL2 = 0;

            // Non-gravity walls start from Geometry.Alpha. Gravity walls use 90° + FFaceAngle and
            // throw when that angle is not greater than FDelta.
            if (!GlobalVar.Gravity)
            {
                theta = wallStructure.Geometry.Alpha;
            }
            else
            {
                theta = PI / 2 + FFaceAngle;
                if (checkConditions(theta, FDelta))
                {
                    throw new Exception("Wall face angle cannot exceed the delta angle" + Environment.NewLine +
                                        "Increase than angle or Reduce the friction angle of the soil.");
                }
            }

            // delta is reused as the one-degree step. The start angle is 180° - theta - 1°, so a
            // vertical gravity face (theta 90°) starts at 89°.
            delta = Util.Radians(1);
            theta = PI - theta - delta;
            // Wedge height: gravity walls with a vertical interface use GetBackHeight and other
            // gravity walls use DesignHt, while non-gravity walls use
            // Routines.Routines.GetBackHeight. The value is stored in Geometry.DesignHtExt.
            if (GlobalVar.Gravity)
            {
                if (section.VertInterface)
                    localHeight = GetBackHeight(wallStructure);
                else
                    localHeight = wallStructure.Geometry.DesignHt;
            }
            else
            {
                localHeight = Routines.Routines.GetBackHeight(wallStructure, Section.VertInterface);
            }

            wallStructure.Geometry.DesignHtExt = localHeight;
            L2 = theta;
            if (Section.VertInterface) L2 = Util.Radians(89);
            if (L2 > PI / 2)
            {
                L2 = Util.Radians(89);
            }

            var i = 0;
            var pressure = new Pressure[200];
            TrialWedge wedge = null;
            // The start angle is rounded to whole degrees, so every trial angle is a whole number
            // of degrees; 89.4° rounds to 89°.
            var rhoDegree = Round(Util.Degrees(theta));
            theta = Util.Radians(rhoDegree);
            // Example: FPhi 30° and a start of 89° visit 89°, 88° and so on down to the last angle
            // above 30°, roughly 59 entries. pressure has 200 slots, so the number of steps must
            // stay within that.
            while (theta > FPhi)
            {
                FindSlopeIntercept(wallStructure, theta, FZoneInternal);
                // Internal wedges start at the block-depth point at height Ht, gravity external
                // wedges at BottomBack, and other external wedges at CalcReinEndBottom. Each
                // TrialWedge receives this object and the index i.
                if (FZoneInternal)
                {
                    wedge = new TrialWedge(this, Section,
                        new PointF((float)Routines.Routines.GetBlockDepth(), (float)wallStructure.Geometry.Ht),
                        theta, i, false, GlobalVar.Gravity);
                }
                else if (GlobalVar.Gravity)
                {
                    wedge = new TrialWedge(this, Section, wallStructure.GeoPts.BottomBack, theta, i, true,
                        GlobalVar.Gravity);
                }
                else
                {
                    wedge = new TrialWedge(this, Section, wallStructure.GeoPts.CalcReinEndBottom, theta, i, true,
                        GlobalVar.Gravity);
                }

                if (wedge == null)
                {
                    theta -= delta;
                }
                else
                {
                    // The fields copied below are read from this object as they stand right after
                    // the TrialWedge for this angle is built.
                    Wedge.Add(wedge);
                    pressure[i].lngth = 0;
                    pressure[i].upper = theta;
                    pressure[i].ka = FKa;
                    pressure[i].pa = FPa;
                    pressure[i].pae = FPae;
                    pressure[i].pas = FPqLL;
                    pressure[i].pas2 = FPqLL2;
                    pressure[i].pasUniform = FPaSUniform;
                    pressure[i].pasd = FPqDL;
                    pressure[i].pasd2 = FPqDL2;
                    pressure[i].pac = FPaC;
                    pressure[i].Weight = Weight;

                    if (FPaC < 0) pressure[i].pac = 0;
                    // The selection total leaves cohesion out; FPaC is subtracted only in the
                    // final FPaT after the search.
                    pressure[i].total = FPa + FPqLL + FPqLL2 + FPaSUniform + FPqDL + FPqDL2;
                    if (pressure[i].total < 0) pressure[i].total = 0;
                    if (wallStructure.Seismic.SeismicOn)
                    {
                        pressure[i].kae = FKae;
                        pressure[i].totalSeismic = FPae + FPqLL + FPqLL2 + FPaSUniform + FPqDL + FPqDL2;
                        if (pressure[i].totalSeismic < 0) pressure[i].totalSeismic = 0;
                    }

                    // Angles at or below 0.001 rad are stored as exactly 0, and FRho takes that
                    // value if the entry is selected.
                    if (theta > 0.001)
                    {
                        pressure[i].angle = theta;
                    }
                    else
                    {
                        pressure[i].angle = 0;
                    }

                    theta -= delta;
                    i++;
                }
            }

            // n is the last filled index. The scan covers indexes 1 through n, and >= lets the
            // later, flatter angle win a tie; totals 900, 1200, 1200, 1100 at indexes 1 to 4
            // select index 3.
            var n = i - 1;
            slosh = 0;
            // If the scan selects nothing, which happens with fewer than two entries, FRho keeps
            // the angle where the loop stopped, the first angle not above FPhi.
            FRho = theta;
            for (i = 1; i <= n; i++)
            {
                if (pressure[i].total >= slosh)
                {
                    slosh = pressure[i].total;
                    FPa = pressure[i].pa;
                    Weight = pressure[i].Weight;
                    DepthExternal = FLocalHeight;

                    // For the selected entry, a Boussinesq flag sends the live-load term to the
                    // Boussinesq object instead of copying the stored value.
                    var bQ = new Boussinesq(this, Section, FZoneInternal, GlobalVar.Gravity);
                    if (!wallStructure.Geometry.LiveLoadBoussinesq)
                    {
                        FPqLL = pressure[i].pas;
                    }
                    else if (wallStructure.Geometry.LiveLoadBoussinesq)
                        bQ.CalcBoussinesqLL1();

                    if (!wallStructure.Geometry.LiveLoad2Boussinesq)
                    {
                        FPqLL2 = pressure[i].pas2;
                    }
                    else if (wallStructure.Geometry.LiveLoad2Boussinesq)
                        bQ.CalcBoussinesqLL2();

                    FPaSUniform = pressure[i].pasUniform;

                    FPqDL = pressure[i].pasd;

                    FPqDL2 = pressure[i].pasd2;

                    FPaC = pressure[i].pac;
                    FRho = pressure[i].angle;
                    // Seismic runs also take the selected angle as FRho_S and copy the seismic
                    // coefficient, thrust and total from the same entry.
                    if (wallStructure.Seismic.SeismicOn)
                    {
                        FRho_S = FRho;
                    }

                    FKa = pressure[i].ka;
                    FPaT = pressure[i].total;
                    if (wallStructure.Seismic.SeismicOn)
                    {
                        FKae = pressure[i].kae;
                        FPae = pressure[i].pae;
                        FPaTSeismic = pressure[i].totalSeismic;
                    }
                }
            }


            // Water terms are applied after the search. FPaw1..3 replace FPa in the total, and
            // FPwd and FPwr are included, unlike the static total used for selection.
            if (wallStructure.Geometry.Water && wallStructure.GeoPts.W_ElevBack.Y > 0)
            {
                CalcHydrostaticPressure();
            }

            if (wallStructure.Geometry.Water && wallStructure.GeoPts.W_ElevBack.Y > 0)
            {
                GetWaterValues(wallStructure, FKa, FPa);
                FPaT = FPaw1 + FPaw2 + FPaw3
                       + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform - FPaC
                                                            + FPwd + FPwr;
            }
            else
            {
                FPaT = FPa + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform - FPaC;
            }

            if (FPaT < 0)
                FPaT = 0;
            // The external zone, or an internal zone flagged TopDesignCheck, sends the result to
            // SetPaExternal. Other internal runs go through SetPaInternal, which publishes the
            // full-height globals that CalcPaTrialWedge reads.
            if (!FZoneInternal || wallStructure.TopDesignCheck)
            {
                SetPaExternal(FPa);
            }
            else
            {
                SetPaInternal(FPa);
            }

            //Calculate Hydrostatic Pressure if needed.
            if (wallStructure.Geometry.Water && wallStructure.GeoPts.W_ElevBack.Y > 0)
            {
                CalcHydrostaticPressure();
            }

            // Marks the forces as trial-wedge results.
            FKaTrialWedge = true;
        }

        /// <summary>
        /// Dead-load thrust for the second dead load. It finds the reinforcing index at DesignHt
        /// and delegates to GetDeadLoads with the DL2Offset point and "DL2", so
        /// FindFootingIntercept measures from that load's elevation.
        /// </summary>
        public double GetDead2Load(WallStructure wallStructure, double ka, double fp_angle, bool global)
        {
            var offset = wallStructure.GeoPts.DL2Offset;
            var offsetWidth = wallStructure.GeoPts.DL2Width.X;
            var load = wallStructure.Geometry.DeadLoad2;

            var idx = Routines.Routines.FindReinforcingIndex(wallStructure, wallStructure.Geometry.DesignHt, wallStructure.Reinforcing);
            return GetDeadLoads(wallStructure, idx, offset, offsetWidth, load, ka, fp_angle, global, "DL2");
        }


        /// <summary>
        /// Dead-load thrust for the first dead load, the same as GetDead2Load but using the
        /// DLOffset point, DLWidth and "DL".
        /// </summary>
        public double GetDeadLoad(WallStructure wallStructure, double ka, double fp_angle, bool global)
        {
            var offset = wallStructure.GeoPts.DLOffset;
            var offsetWidth = wallStructure.GeoPts.DLWidth.X;
            var load = wallStructure.Geometry.DeadLoad;

            var idx = Routines.Routines.FindReinforcingIndex(wallStructure, wallStructure.Geometry.DesignHt, wallStructure.Reinforcing);

            return GetDeadLoads(wallStructure, idx, offset,
                offsetWidth, load, ka, fp_angle, global, "DL");
        }

        /// <summary>
        /// Second live-load thrust through GetLiveLoads; unlike GetLiveLoad it has no early return
        /// for a negative index.
        /// </summary>
        public double GetLiveLoad2(WallStructure wallStructure, double lf_p, double ka)
        {
            var offset = wallStructure.GeoPts.LL2Offset.X;
            var offsetWidth = wallStructure.GeoPts.LL2Width.X;
            var load = wallStructure.Geometry.LiveLoad2;

            var idx = Routines.Routines.FindReinforcingIndex(wallStructure, wallStructure.Geometry.DesignHt, wallStructure.Reinforcing);
            return GetLiveLoads(wallStructure, idx, offset, offsetWidth, load, lf_p, ka);
        }

        /// <summary>
        /// Returns 0 when no reinforcing layer matches DesignHt (a negative index); otherwise
        /// GetLiveLoads computes the thrust.
        /// </summary>
        public double GetLiveLoad(WallStructure wallStructure, double lf_p, double ka)
        {
            var idx = 0;
            var offset = wallStructure.GeoPts.LLOffset.X;
            var offsetWidth = wallStructure.GeoPts.LLWidth.X;
            var load = wallStructure.Geometry.LiveLoad;


            idx = Routines.Routines.FindReinforcingIndex(wallStructure, wallStructure.Geometry.DesignHt, wallStructure.Reinforcing);
            if (idx < 0)
                return 0;

            return GetLiveLoads(wallStructure, idx, offset, offsetWidth, load
                , lf_p, ka);
        }

        /// <summary>
        /// Dead-load thrust for the internal zone only; the external zone, a structure without
        /// reinforcing, and a load below the layer origin return 0. The failure-line x is taken at
        /// the load's own elevation via FindFootingIntercept. A load starting at or inside
        /// BottomBack.X and ending beyond that line counts fully. Otherwise it is scaled by (fpX -
        /// start) or (width - start) over the span fpX - BottomBack.X.
        /// </summary>
        public double GetDeadLoads(WallStructure wallStructure, int idx, PointF offset1, double offsetWidth,
            double load, double ka, double fp_angle, bool global, string dlIndex)
        {
            double deadLoad = 0;
            if (wallStructure.Reinforcing.Count <= 0 || idx < 0)
                return 0;

            double fpX;
            var origin = wallStructure.Reinforcing[idx].ReinOrigin.Y;
            var result = FindFootingIntercept(wallStructure, idx, fp_angle, global, dlIndex);
            fpX = result.Item1;
            if (FZoneInternal)
            {
                //Reinforced
                if (offset1.Y < origin)
                    return 0;
                if (fpX <= offset1.X)
                {
                    deadLoad = 0;
                }
                else
                {
                    if ((offset1.X <= wallStructure.GeoPts.BottomBack.X) &&
                        (offsetWidth > fpX))
                    {
                        deadLoad = load * ka * FLocalHeight;
                    }
                    else if ((offsetWidth > fpX) && (offset1.X > wallStructure.GeoPts.BottomBack.X))
                    {
                        // Example: BottomBack.X 1, start 3, line at 9, far edge 12: (9 - 3) / (9 -
                        // 1) = 0.75, so the thrust is 0.75 * load * ka * FLocalHeight.
                        deadLoad = ((fpX - offset1.X) / (fpX - wallStructure.GeoPts.BottomBack.X)) * load * ka *
                                   FLocalHeight;
                    }
                    else
                    {
                        deadLoad = ((offsetWidth - offset1.X) / (fpX - wallStructure.GeoPts.BottomBack.X)) * load * ka *
                                   FLocalHeight;
                    }
                }
            }

            return deadLoad;
        }

        /// <summary>
        /// Returns the failure-line point at the dead load's elevation: x = elevation /
        /// tan(fp_angle) + offset, and y = elevation. dlIndex "DL" picks DLOffset.Y, and any other
        /// value picks DL2Offset.Y. Example: elevation 6 and angle 60° give 6 / 1.732 = 3.46 plus
        /// the offset.
        /// </summary>
        private Tuple<double, double> FindFootingIntercept(WallStructure wallStructure, int idx, double fp_angle,
            bool global, string dlIndex)
        {
            //Set Blocks needed.
            var tan = Tan(fp_angle); //left to right
            double A = 0.0;
            var blockDepth = 0.0;
            var elevation = 0.0;
            var origin = (float)wallStructure.Reinforcing[idx].ReinOrigin.Y;
            var belowWallHeight = wallStructure.Geometry.Ht - wallStructure.Geometry.DesignHt;
            var mseHeight = wallStructure.Geometry.Ht - origin;
            var offset = dlIndex == "DL" ? wallStructure.GeoPts.DLOffset.Y : wallStructure.GeoPts.DL2Offset.Y;
            // With global false, the elevation is measured above Ht - DesignHt and the offset is
            // that height times tan(Batter). With global true, the raw elevation and
            // Routines.Routines.GetBlockDepth are used.
            if (global == false)
            {
                blockDepth = belowWallHeight * Tan(wallStructure.Geometry.Batter);
                A = (offset - belowWallHeight) / tan;
                elevation = offset - belowWallHeight;
            }
            else
            {
                A = offset / tan;
                blockDepth = Routines.Routines.GetBlockDepth();
                elevation = offset;
            }

            var fp_x = A + blockDepth;
            var fp_y = elevation;
            return new Tuple<double, double>(fp_x, fp_y);
        }

        /// <summary>
        /// Live-load thrust for the internal zone only (0 otherwise), with GradeTop.X as the start
        /// of the span. Example: start 3, GradeTop.X 1, fpX 9, far edge 12: the load ends beyond
        /// fpX and starts past GradeTop.X, so the factor is (9 - 3) / (9 - 1) = 0.75.
        /// </summary>
        public double GetLiveLoads(WallStructure wallStructure, int idx, double offset1, double offsetWidth,
            double load, double fpX, double ka)
        {
            double liveLoad = 0;

            if (FZoneInternal)
            {
                if (fpX <= offset1)
                {
                    liveLoad = 0;
                }
                else if (offsetWidth > fpX)
                {
                    if (offset1 <= wallStructure.GeoPts.GradeTop.X)
                        liveLoad = load * ka * FLocalHeight;
                    else
                        liveLoad = (fpX - offset1) / (fpX - wallStructure.GeoPts.GradeTop.X)
                                   * load * ka * FLocalHeight;
                }
                else
                {
                    liveLoad = (offsetWidth - offset1) / (fpX - wallStructure.GeoPts.GradeTop.X)
                               * load * ka * FLocalHeight;
                }
            }

            return liveLoad;
        }

        /// <summary>
        /// Height of soil at the back of the wedge: DesignHt plus the slope rise between SlopeToe
        /// and the wedge's back point, or the full slope rise SlopeOff.Y - SlopeToe.Y when the
        /// crest lies inside that point. A flat top, or a slope starting beyond the point, gives
        /// DesignHt.
        /// </summary>
        public virtual double GetBackHeight(WallStructure wallStructure)
        {
            double phi;

            if (!FZoneInternal)
            {
                // For the external zone, CheckTopOfWall forces plain DesignHt.
                if (GlobalVar.CheckTopOfWall)
                    phi = wallStructure.Geometry.DesignHt;
                else if (Section.VertInterface)
                {
                    if ((wallStructure.Geometry.SlopeAngle == 0) ||
                        (wallStructure.GeoPts.SlopeToe.X > wallStructure.GeoPts.BottomBack.X))
                        phi = wallStructure.Geometry.DesignHt;
                    else if (wallStructure.GeoPts.SlopeOff.X <= wallStructure.GeoPts.BottomBack.X)
                        phi = wallStructure.Geometry.DesignHt + wallStructure.GeoPts.SlopeOff.Y -
                              wallStructure.GeoPts.SlopeToe.Y;
                    else
                    {
                        // Example: BottomBack.X 2, DesignHt 10, tan(Batter) 0.1, SlopeToe.X 0,
                        // tan(slope) 0.5: (2 + 1 - 0) * 0.5 = 1.5, so the height is 11.5.
                        double tmp1 = (wallStructure.GeoPts.BottomBack.X +
                                       wallStructure.Geometry.DesignHt * Tan(wallStructure.Geometry.Batter) -
                                       wallStructure.GeoPts.SlopeToe.X) * Tan(wallStructure.Geometry.SlopeAngle);
                        phi = wallStructure.Geometry.DesignHt + tmp1;
                    }
                }
                else if (wallStructure.Reinforcing.Count > 0)
                {
                    double l2;
                    // With the NCMA_09_3rd_Ed bit set in Section.DesignMethod, the batter term is
                    // left out of the run to the slope.
                    if (((int)Section.DesignMethod & (int)TDesignMethod.NCMA_09_3rd_Ed) > 0)
                        l2 = (wallStructure.GeoPts.CalcReinEndBottom.X - wallStructure.GeoPts.SlopeToe.X) *
                             Tan(wallStructure.Geometry.SlopeAngle);
                    else
                        l2 = (wallStructure.GeoPts.CalcReinEndBottom.X +
                              wallStructure.Geometry.DesignHtExt * Tan(wallStructure.Geometry.Batter) -
                              wallStructure.GeoPts.SlopeToe.X) * Tan(wallStructure.Geometry.SlopeAngle);
                    phi = wallStructure.Geometry.DesignHt + l2;
                }
                else
                {
                    phi = wallStructure.Geometry.DesignHt;
                }
            }
            else
            {
                // The internal zone measures to CalcReinEndBottom.X in the same way.
                if ((wallStructure.Geometry.SlopeAngle == 0) ||
                    (wallStructure.GeoPts.SlopeToe.X > wallStructure.GeoPts.CalcReinEndBottom.X))
                    phi = wallStructure.Geometry.DesignHt;
                else if (wallStructure.GeoPts.SlopeOff.X <= wallStructure.GeoPts.CalcReinEndBottom.X)
                    phi = wallStructure.Geometry.DesignHt + wallStructure.GeoPts.SlopeOff.Y -
                          wallStructure.GeoPts.SlopeToe.Y;
                else
                {
                    double tmp2;
                    if (((int)Section.DesignMethod & (int)TDesignMethod.NCMA_09_3rd_Ed) > 0)
                        tmp2 = (wallStructure.GeoPts.CalcReinEndBottom.X - wallStructure.GeoPts.SlopeToe.X) *
                               Tan(wallStructure.Geometry.SlopeAngle);
                    else
                        tmp2 = (wallStructure.GeoPts.CalcReinEndBottom.X +
                                wallStructure.Geometry.DesignHt * Tan(wallStructure.Geometry.Batter) -
                                wallStructure.GeoPts.SlopeToe.X) * Tan(wallStructure.Geometry.SlopeAngle);
                    phi = wallStructure.Geometry.DesignHt + tmp2;
                }
            }

            return phi;
        }

        /// <summary>
        /// Passive force in front of the wall over the embedment. It is 0 unless the PassiveDepth
        /// preference is on, and also 0 when passive resistance is off and levelingPad is false.
        /// Otherwise it computes Kp from the foundation phi and the pressures at the two depths
        /// with the density at FPdepth1, then takes the trapezoid (FPp1 + FPp2) / 2 * (FPdepth2 -
        /// FPdepth1), floored at 0.
        /// </summary>
        public virtual double CalcPpWall(WallStructure wallStructure, bool levelingPad)
        {
            if (!GlobalVar.Preferences.PassiveDepth)
            {
                FPpassiveWall = 0.0;
                return FPpassiveWall;
            }

            if (GlobalVar.Preferences.PassiveResistance)
            {
                if (GlobalVar.Preferences.PassiveDepth)
                {
                    // The top depth is the smaller of the DepthForPassive preference and the
                    // embedment.
                    FPdepth1 = GlobalVar.Preferences.DepthForPassive < wallStructure.Geometry.Embed
                        ? GlobalVar.Preferences.DepthForPassive
                        : wallStructure.Geometry.Embed;
                }
                else
                {
                    FPdepth1 = wallStructure.Geometry.Embed;
                }
            }
            else if (!levelingPad)
            {
                FPpassiveWall = 0.0;
                return FPpassiveWall;
            }


            FKp = Util.Square(Tan(PI / 4.0 + wallStructure.FoundationSoil.Phi / 2.0));
            FPp1 = Get_DensityOfFoundation(wallStructure, FPdepth1) * FPdepth1 * FKp;

            // tmp1 is the rise across the last wall row due to tilt, length * tan(Tilt); it
            // deepens the bottom of the passive block.
            double tmp1 = wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length *
                          Tan(wallStructure.Geometry.Tilt);
            var baseIdx = Routines.Routines.GetBaseIndex(wallStructure);

            // Example: Embed 2, base-row BlockOrigin.Y 0, tmp1 0.2 gives FPdepth2 2.2, and with
            // FPdepth1 0.5 the block is 1.7 deep. When passive resistance is off but levelingPad
            // is true, FPdepth1 keeps the value from an earlier call.
            FPdepth2 = wallStructure.Geometry.Embed - wallStructure.WallRows[baseIdx].BlockOrigin.Y + tmp1;
            FPp2 = Get_DensityOfFoundation(wallStructure, FPdepth1) * FPdepth2 * FKp;
            FPpDepth = FPdepth2 - FPdepth1;
            FPpassiveWall = (FPp1 + FPp2) / 2.0 * FPpDepth;
            if (FPpassiveWall >= 0)
            {
                return FPpassiveWall;
            }

            FPpassiveWall = 0.0;
            return FPpassiveWall;
        }

        /// <summary>
        /// Passive force at the toe. It is 0 unless the leveling pad is concrete or sliding on the
        /// foundation is checked. With passive resistance off it sets FKp to 0 and returns the FPp
        /// stored earlier.
        /// </summary>
        public virtual double CalcPp(WallStructure wallStructure)
        {
            if (wallStructure.LevelingPad != LevelingPdTypes.lpConcrete && !GlobalVar.Preferences.SlidingOnFoundation)
                return 0;

            if (!GlobalVar.Preferences.PassiveResistance)
            {
                FKp = 0;
                return FPp;
            }

            double d1;
            double d2;
            // Without PassiveAtLevelingPad the block runs from 0 to LpThickness. With it, the
            // block runs from min(DepthForPassive, Embed), or Embed, down to Embed + LpThickness;
            // the tilt rise is added to the bottom below.
            if (!GlobalVar.Preferences.PassiveAtLevelingPad)
            {
                d1 = 0;
                d2 = wallStructure.Geometry.LpThickness;
            }
            else
            {
                if (GlobalVar.Preferences.PassiveDepth && GlobalVar.Preferences.DepthForPassive >= 0)
                {
                    if (GlobalVar.Preferences.DepthForPassive < wallStructure.Geometry.Embed)
                    {
                        d1 = GlobalVar.Preferences.DepthForPassive;
                        d2 = wallStructure.Geometry.Embed + wallStructure.Geometry.LpThickness;
                    }
                    else
                    {
                        d1 = wallStructure.Geometry.Embed;
                        d2 = wallStructure.Geometry.Embed + wallStructure.Geometry.LpThickness;
                    }
                }
                else
                {
                    d1 = wallStructure.Geometry.Embed;
                    d2 = wallStructure.Geometry.Embed + wallStructure.Geometry.LpThickness;
                }
            }

            FKp = Util.Square(Tan(PI / 4.0 +
                                  wallStructure.FoundationSoil.Phi /
                                  2.0));
            FPdepth1 = d1;
            FPp1 = Get_DensityOfFoundation(wallStructure, FPdepth1) * FPdepth1 * FKp;
            double tmp =
                wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length *
                Tan(wallStructure.Geometry.Tilt);
            FPdepth2 = d2 + tmp;
            FPp2 = Get_DensityOfFoundation(wallStructure, FPdepth1) * FPdepth2 * FKp;
            FPpDepth = FPdepth2 - FPdepth1;
            // Example: density 120, Kp 3, depths 0 and 2: FPp1 0, FPp2 = 120 * 2 * 3 = 720, height
            // 2, FPp = (0 + 720) / 2 * 2 = 720. Both pressures use the density evaluated at
            // FPdepth1.
            FPp = (FPp1 + FPp2) / 2 * FPpDepth;
            return FPp;
        }

        /// <summary>
        /// Unit weight of the foundation soil for passive calculations. Without water at the back
        /// it is the dry Gamma. With water, it is the buoyant GammaSat - GammaWater when the front
        /// water elevation is non-negative, Gamma when depth exceeds ElevFront, and otherwise a
        /// depth-weighted average. A null wallStructure throws.
        /// </summary>
        public virtual double Get_DensityOfFoundation(WallStructure wallStructure, double depth)
        {
            if (wallStructure == null)
            {
                throw new Exception("Wall Structure is null");
            }

            if (wallStructure.Geometry.Water && (wallStructure.GeoPts.W_ElevBack.Y >= 0 || wallStructure.GeoPts.W_ElevBack.Y >= 0))
            {
                var depthWhereWaterIs = wallStructure.Geometry.ElevFront;
                if (depthWhereWaterIs >= 0)
                {
                    return wallStructure.FoundationSoil.GammaSat - GlobalVar.GammaWater;
                }

                if (depth > wallStructure.Geometry.ElevFront)
                {
                    return wallStructure.FoundationSoil.Gamma;
                }

                var Ws = (depth - depthWhereWaterIs) * wallStructure.FoundationSoil.Gamma;
                var Ws_sat = depthWhereWaterIs *
                             (wallStructure.FoundationSoil.GammaSat - GlobalVar.GammaWater);
                // A depth of 0 or less returns 0 instead of dividing.
                return depth <= 0 ? 0 : (Ws + Ws_sat) / depth;
            }

            return wallStructure.FoundationSoil.Gamma;
        }

        /// <summary>
        /// Closed-form failure-plane angle from horizontal for backfill slope theta, the internal
        /// equivalent slope or the geometry slope. tan(FPhi - theta) is floored at 0, so a slope
        /// steeper than phi gives FRho = FPhi. Example: FPhi 30°, FDelta 0, face 0, theta 0: uu
        /// 0.577, uu2 1.732, B2 1.333, C2 1, atan((-0.577 + 1.155) / 1) = 30°, so FRho = 60°.
        /// </summary>
        public virtual double CalcFailurePlane(WallStructure wallStructure, Geometry geom, bool zinternal)
        {
            double theta;
            if (zinternal)
            {
                theta = geom.InternalEquivalentSlopeAngle;
            }
            else
            {
                theta = geom.SlopeAngle;
            }

            double uu = Tan(FPhi - theta);
            if (uu < 0) uu = 0;
            var uu1 = Tan(FDelta - FFaceAngle);
            var uu2 = 1 / Tan(FPhi + FFaceAngle);
            // When -FFaceAngle is at least FPhi, the face angle is dropped from uu1 and uu2.
            if (-FFaceAngle >= FPhi)
            {
                uu1 = Tan(FDelta - 0);
                uu2 = 1 / Tan(FPhi + 0);
            }

            var A2 = -uu;
            var B2 = uu * (uu + uu2) * (1 + uu1 * uu2);
            var C2 = 1 + uu1 * (uu + uu2);
            FRho = Atan((A2 + Sqrt(B2)) / C2) + FPhi;
            // With seismic analysis on, FRho_S gets the same value; the returned angle is the same
            // either way.
            if (wallStructure.Seismic.SeismicOn)
            {
                FRho_S = FRho;
                return FRho_S;
            }

            return FRho;
        }

        public virtual double GetRho()
        {
            return FRho;
        }

        /// <summary>
        /// Splits the active thrust at the water table into a dry triangle above the water, a
        /// rectangle below it carrying that dry load, and a buoyant triangle using FGammaSub. It
        /// runs only with water on and the average of the front and MSE-back water elevations above
        /// 0; otherwise the FPaw values are left as they were.
        /// </summary>
        public void GetWaterValues(WallStructure wallStructure, double ka, double pa)
        {
            if (wallStructure.Geometry.Water &&
                (wallStructure.GeoPts.W_ElevFront.Y + wallStructure.GeoPts.W_ElevMSEBack.Y) / 2 > 0)
            {
                double belowWallHeight;

                // Internal depth to water is Ht - W_ElevBack.Y. The external depth is shifted by
                // how far DesignHtExt exceeds DesignHt. Negative depths, where W_ElevBack.Y is
                // above the reference, are clamped to 0.
                if (FZoneInternal)
                {
                    belowWallHeight = wallStructure.Geometry.Ht - wallStructure.GeoPts.W_ElevBack.Y;
                }
                else
                {
                    var diff = wallStructure.Geometry.DesignHtExt - wallStructure.Geometry.DesignHt;
                    belowWallHeight = wallStructure.Geometry.Ht + diff - wallStructure.GeoPts.W_ElevBack.Y;
                }

                if (belowWallHeight < 0.0)
                {
                    belowWallHeight = 0.0;
                }

                // When FLocalHeight is within the dry depth, the whole thrust is dry. Example:
                // depth to water 4, DesignHtExt 10, FGamma 120, FGammaSub 57.6, ka 0.3: FPaw1 =
                // 0.5 * 120 * 16 * 0.3 = 288, FPaw2 = 120 * 4 * 0.3 * 6 = 864, FPaw3 = 0.5 * 57.6
                // * 36 * 0.3 = 311.04.
                if (FLocalHeight <= belowWallHeight)
                {
                    FPaw1 = 0.5 * FGamma * Pow(FLocalHeight, 2) * ka;
                    FPaw2 = 0;
                    FPaw3 = 0;
                }
                else
                {
                    FPaw1 = 0.5 * FGamma * Pow(belowWallHeight, 2) * ka;
                    FPaw2 = FGamma * belowWallHeight * ka * (wallStructure.Geometry.DesignHtExt - belowWallHeight);
                    FPaw3 = 0.5 * FGammaSub * Pow(wallStructure.Geometry.DesignHtExt - belowWallHeight, 2) * ka;
                }
            }
        }

        /// <summary>
        /// Compares alpha against the FDelta field; CalcMaxPa throws when the result is true.
        /// </summary>
        public bool checkConditions(double alpha, double fDelta)
        {
            if (alpha <= FDelta)
                return true;
            return false;
        }


        /// <summary>
        /// Point where a failure line at angle rho from horizontal meets the ground surface. The
        /// line starts at the wedge's base: BottomBack.X for internal or gravity walls,
        /// CalcReinEndBottom.X otherwise. It reaches ground before SlopeToe, beyond SlopeOff after
        /// climbing H2, or on the slope, where line and slope are intersected. H is DesignHt
        /// internally and Geometry.DesignHtExt externally, so DesignHtExt must already be set for
        /// external calls.
        /// </summary>
        public virtual PointF FindSlopeIntercept(WallStructure structure, double rho, bool zoneInternal)
        {
            // invtan_rho holds Tan(rho); horizontal runs are H / invtan_rho.
            var invtan_rho = Tan(rho);
            double tanslope_angle;
            var H = structure.Geometry.Ht; //Do not change this

            if (zoneInternal)
            {
                H = structure.Geometry.DesignHt;
                tanslope_angle = Tan(structure.Geometry.SlopeAngle);
            }
            else
            {
                H = structure.Geometry.DesignHtExt;
                tanslope_angle = Tan(structure.Geometry.SlopeAngle);
            }

            var H2 = structure.GeoPts.SlopeOff.Y - structure.GeoPts.SlopeToe.Y;
            double OffSet;
            if (zoneInternal)
            {
                OffSet = structure.GeoPts.BottomBack.X;
            }
            else if (GlobalVar.Gravity)
            {
                OffSet = structure.GeoPts.BottomBack.X;
            }
            else
            {
                OffSet = structure.GeoPts.CalcReinEndBottom.X;
            }

            var fpX = H / invtan_rho;
            float fp_x, fp_y;
            if (tanslope_angle >= 0)
            {
                // Example: H 10, rho 60°, OffSet 5: the run is 10 / 1.732 = 5.77, so x = 10.77. If
                // SlopeToe.X is 12, the line reaches ground before the toe and y = SlopeToe.Y.
                if (H / invtan_rho + OffSet <= structure.GeoPts.SlopeToe.X)
                {
                    fpX = H / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = structure.GeoPts.SlopeToe.Y;
                }
                else if ((H2 + H) / invtan_rho + OffSet >= structure.GeoPts.SlopeOff.X)
                {
                    // Past the crest the line must also climb the slope rise H2, so the run is (H2
                    // + H) / tan(rho) and y is the crest level.
                    fpX = (H2 + H) / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = structure.GeoPts.SlopeOff.Y;
                }
                else
                {
                    // On the slope, x is the intersection of the failure line with the slope line.
                    // With the toe at or before the base point, the slope height gained between
                    // them is added to H; otherwise the toe's distance from GradeTop and the
                    // batter enter the numerator.
                    if (structure.GeoPts.SlopeToe.X <= OffSet)
                    {
                        fp_x = (float)((H + (OffSet - structure.GeoPts.SlopeToe.X) * tanslope_angle) /
                                       (invtan_rho - tanslope_angle) + OffSet);
                    }
                    else
                    {
                        fp_x =
                            (float)((H * (1 - Tan(structure.Geometry.Batter) * tanslope_angle) -
                                     (structure.GeoPts.SlopeToe.X - structure.GeoPts.GradeTop.X) * tanslope_angle) /
                                    (invtan_rho - tanslope_angle) + OffSet);
                    }

                    // y follows the slope up from the toe, or stays at toe level when the point
                    // falls at or before it.
                    if (fp_x <= structure.GeoPts.SlopeToe.X)
                    {
                        fp_y = structure.GeoPts.SlopeToe.Y;
                    }
                    else
                    {
                        fp_y = (float)((fp_x - structure.GeoPts.SlopeToe.X) * tanslope_angle +
                                       structure.GeoPts.SlopeToe.Y);
                    }
                }
            }
            else if (tanslope_angle < 0)
            {
                // Downward slopes use the same three cases. Past the crest, y is offset from
                // SlopeOff.Y by (fp_x - SlopeOff.X) * tan(slope).
                if (H / invtan_rho + OffSet <= structure.GeoPts.SlopeToe.X)
                {
                    fpX = H / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = structure.GeoPts.SlopeToe.Y;
                }
                else if ((H2 + H) / invtan_rho + OffSet >= structure.GeoPts.SlopeOff.X)
                {
                    fpX = (H2 + H) / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = (float)(structure.GeoPts.SlopeOff.Y - (fp_x - structure.GeoPts.SlopeOff.X) * tanslope_angle);
                }
                else
                {
                    if (structure.GeoPts.SlopeToe.X <= OffSet)
                    {
                        fp_x = (float)((H + (OffSet - structure.GeoPts.SlopeToe.X) * tanslope_angle) /
                                       (invtan_rho - tanslope_angle) + OffSet);
                    }
                    else
                    {
                        var offset2 = structure.GeoPts.SlopeToe.X - OffSet;
                        fp_x = (float)((H - offset2 * tanslope_angle) /
                                       (invtan_rho - tanslope_angle) + OffSet);
                    }

                    if (fp_x <= structure.GeoPts.SlopeToe.X)
                    {
                        fp_y = structure.GeoPts.SlopeToe.Y;
                    }
                    else
                    {
                        fp_y = (float)((fp_x - structure.GeoPts.SlopeToe.X) * tanslope_angle +
                                       structure.GeoPts.SlopeToe.Y);
                    }
                }
            }
            else
            {
                fp_x = (float)(fpX + OffSet);
                fp_y = structure.GeoPts.SlopeToe.Y;
            }


            return new PointF(fp_x, fp_y);
        }

        /// <summary>
        /// Variant of FindSlopeIntercept that always uses DesignHt and FZoneInternal, and for
        /// external gravity walls starts the line CrushedStoneOffset beyond BottomBack.X. A zero
        /// slope takes the final branch: the flat-ground run DesignHt / tan(rho) from the offset.
        /// </summary>
        public virtual PointF FindGravelSlopeIntercept(WallStructure structure, double rho)
        {
            var pt_fp = new PointF(0, 0);
            var invtan_rho = Tan(rho);
            var BottomBackReinEnd = structure.GeoPts.SlopeToe.X - structure.GeoPts.BottomBack.X;
            var tanslope_angle = Tan(structure.Geometry.SlopeAngle);
            var H2 = structure.GeoPts.SlopeOff.Y - structure.GeoPts.SlopeToe.Y;
            double OffSet = 0;
            if (FZoneInternal)
            {
                OffSet = structure.GeoPts.BottomBack.X;
            }
            else if (GlobalVar.Gravity)
            {
                OffSet = structure.GeoPts.BottomBack.X + structure.InternalSoil.CrushedStoneOffset;
            }
            else
            {
                OffSet = structure.GeoPts.CalcReinEndBottom.X;
            }

            var fpX = structure.Geometry.DesignHt / invtan_rho;
            float fp_x, fp_y;
            if (tanslope_angle > 0)
            {
                if (structure.Geometry.DesignHt / invtan_rho + OffSet <= structure.GeoPts.SlopeToe.X)
                {
                    fpX = structure.Geometry.DesignHt / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = structure.GeoPts.SlopeToe.Y;
                }
                else if ((H2 + structure.Geometry.DesignHt) / invtan_rho + OffSet >= structure.GeoPts.SlopeOff.X)
                {
                    fpX = (H2 + structure.Geometry.DesignHt) / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = structure.GeoPts.SlopeOff.Y;
                }
                else
                {
                    if (structure.GeoPts.SlopeToe.X <= OffSet)
                        fp_x = (float)((structure.Geometry.DesignHt + (OffSet - structure.GeoPts.SlopeToe.X) *
                                        tanslope_angle) /
                                       (invtan_rho - tanslope_angle) + OffSet);
                    else
                        fp_x =
                            (float)((structure.Geometry.DesignHt * (1 - Tan(structure.Geometry.Batter) * tanslope_angle) -
                                     (structure.GeoPts.SlopeToe.X - structure.GeoPts.GradeTop.X) * tanslope_angle) /
                                    (invtan_rho - tanslope_angle) + OffSet);
                    if (fp_x <= structure.GeoPts.SlopeToe.X)
                    {
                        fp_y = structure.GeoPts.SlopeToe.Y;
                    }
                    else
                        fp_y = (float)((fp_x - structure.GeoPts.SlopeToe.X) * tanslope_angle +
                                       structure.GeoPts.SlopeToe.Y);
                }
            }
            else if (tanslope_angle < 0)
            {
                if (structure.Geometry.DesignHt / invtan_rho + OffSet <= structure.GeoPts.SlopeToe.X)
                {
                    fpX = structure.Geometry.DesignHt / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = structure.GeoPts.SlopeToe.Y;
                }
                else if ((H2 + structure.Geometry.DesignHt) / invtan_rho + OffSet >= structure.GeoPts.SlopeOff.X)
                {
                    fpX = (H2 + structure.Geometry.DesignHt) / invtan_rho;
                    fp_x = (float)(fpX + OffSet);
                    fp_y = (float)(structure.GeoPts.SlopeOff.Y - (fp_x - structure.GeoPts.SlopeOff.X) * tanslope_angle);
                }
                else
                {
                    if (structure.GeoPts.SlopeToe.X <= OffSet)
                    {
                        fp_x = (float)((structure.Geometry.DesignHt + (OffSet - structure.GeoPts.SlopeToe.X) *
                                        tanslope_angle) /
                                       (invtan_rho - tanslope_angle) + OffSet);
                    }
                    else
                    {
                        // For a downward slope with the toe beyond the base point, this branch
                        // uses SlopeToeOffset and the batter in a different arrangement from
                        // FindSlopeIntercept.
                        fp_x = (float)(
                            (structure.Geometry.DesignHt *
                             (Tan(structure.Geometry.Batter) * invtan_rho - 1) +
                             structure.Geometry.SlopeToeOffset * invtan_rho) / (tanslope_angle - invtan_rho) + OffSet);
                    }

                    if (fp_x <= structure.GeoPts.SlopeToe.X)
                    {
                        fp_y = structure.GeoPts.SlopeToe.Y;
                    }
                    else
                        fp_y = (float)((fp_x - structure.GeoPts.SlopeToe.X) * tanslope_angle +
                                       structure.GeoPts.SlopeToe.Y);
                }
            }
            else
            {
                fp_x = (float)(fpX + OffSet);
                fp_y = structure.GeoPts.SlopeToe.Y;
            }

            pt_fp = new PointF(fp_x, fp_y);
            return pt_fp;
        }

        /// <summary>
        /// Decides whether a trial-wedge search is needed and records the heights it applies to. It
        /// returns false internally when the equivalent-slope preference is on, and false for a
        /// negative slope. It returns true when water is above the base or Section.TrialWedge is
        /// set. Otherwise geometry, seismic and surcharge tests set GlobalVar.TrialWedge, and when
        /// that is true the height label is added to GlobalVar.trialWedge or trialWedgeExt unless
        /// already present.
        /// </summary>
        public virtual bool DoTrialWedge(bool fZoneInternal)
        {
            if (fZoneInternal)
            {
                if (GlobalVar.Preferences.UseEquivalentSlope) return false;
            }
            // The shared flag is reset before the tests, so its value afterwards reflects this
            // call. The equivalent-slope return above happens before the reset and leaves the flag
            // unchanged.
            GlobalVar.TrialWedge = false;
            if (WallStructure.Geometry.SlopeAngle < 0) return false;
            if (Routines.Routines.CheckForWaterAboveBase(WallStructure))
            {
                GlobalVar.TrialWedge = true;
                return true;
            }

            // Section.TrialWedge forces the search; with reinforcement, the row at DesignHt is
            // recorded in trialWedgeExt. FZoneInternal is not updated on this path or on the
            // earlier returns.
            if ((Section.TrialWedge))
            {
                var useExternal = false;
                if (!(WallStructure.Reinforcing.Count > 0)) return true;
                // Labels are compared as text, so a height matches an existing row only when its
                // formatted string is identical. This first label is written with the invariant
                // culture and no "F2" format, while later ones use "F2" in the current culture.
                if (GlobalVar.trialWedgeExt.TWRow.Count == 0)
                {
                    GlobalVar.trialWedgeExt.trialWedge.Add(true);
                    GlobalVar.trialWedgeExt.TWRow.Add((WallStructure.Geometry.Ht -
                                                        WallStructure.Reinforcing[WallStructure.Reinforcing.Count - 1]
                                                            .ReinOrigin.Y)
                        .ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    // Only rows whose depth below Ht equals DesignHt within 0.001 are considered.
                    // Once useExternal turns true for one row, it stays true for the remaining
                    // rows.
                    for (var i = WallStructure.Reinforcing.Count - 1; i >= 0; i--)
                    {
                        if (!(Abs(Abs(WallStructure.Geometry.Ht - WallStructure.Reinforcing[i].ReinOrigin.Y) -
                                  WallStructure.Geometry.DesignHt) < 0.001)) continue;
                        foreach (var str in GlobalVar.trialWedgeExt.TWRow)
                        {
                            if ((WallStructure.Geometry.Ht - WallStructure.Reinforcing[i].ReinOrigin.Y)
                                .ToString("F2") == str)
                            {
                                useExternal = true;
                            }
                        }

                        if (useExternal)
                        {
                            continue;
                        }

                        GlobalVar.trialWedgeExt.trialWedge.Add(true);
                        GlobalVar.trialWedgeExt.TWRow.Add((WallStructure.Geometry.Ht -
                                                            WallStructure.Reinforcing[i].ReinOrigin.Y).ToString("F2"));
                    }
                }

                return true;
            }

            FZoneInternal = fZoneInternal;

            if (FZoneInternal)
            {
                // For the internal zone, sections for which Routines.Routines.IsAASHTOMethod is
                // true and the TrialWedge preference is off return false here.
                if (Routines.Routines.IsAASHTOMethod(Section) && !GlobalVar.Preferences.TrialWedge)
                {
                    if (!GlobalVar.Preferences.TrialWedge)
                    {
                        GlobalVar.TrialWedge = false;
                        return false;
                    }
                }

                // Internal slope tests trigger the search when the slope starts beyond GradeTop,
                // the crest is within 3 * Ht, the slope exceeds the external phi, or, under
                // seismic loading, phi - slope - theta is negative. Example: phi 30°, slope 26.6°,
                // theta 5° gives a negative value, so the search runs.
                if (WallStructure.Geometry.SlopeAngle > 0 && (!GlobalVar.TrialWedge))
                {
                    if ((WallStructure.GeoPts.SlopeToe.X > WallStructure.GeoPts.GradeTop.X) ||
                        (WallStructure.GeoPts.SlopeOff.X < 3 * WallStructure.Geometry.Ht))
                    {
                        GlobalVar.TrialWedge = true;
                    }

                    if ((WallStructure.Geometry.SlopeAngle > WallStructure.ExternalSoil.Phi ||
                         WallStructure.GeoPts.SlopeOff.X < 3 * WallStructure.Geometry.Ht) && (!GlobalVar.TrialWedge))
                    {
                        GlobalVar.TrialWedge = true;
                    }

                    if (WallStructure.Seismic.SeismicOn)
                    {
                        double theta = Atan(WallStructure.Seismic.FKhint / (1 - WallStructure.Seismic.FKvint));
                        if (WallStructure.ExternalSoil.Phi - WallStructure.Geometry.SlopeAngle - theta < 0 &&
                            !GlobalVar.TrialWedge)
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }
                }

                // Surcharge tests apply only when neither live load uses Boussinesq. A load
                // starting beyond GradeTop.X, or whose far edge (offset + width) is within 2 * Ht,
                // triggers the search.
                if (!WallStructure.Geometry.LiveLoadBoussinesq && !WallStructure.Geometry.LiveLoad2Boussinesq)
                {
                    if (WallStructure.Geometry.LiveLoad > 0 && (!GlobalVar.TrialWedge))
                    {
                        if ((WallStructure.GeoPts.LLOffset.X > WallStructure.GeoPts.GradeTop.X) ||
                            (WallStructure.GeoPts.LLOffset.X + WallStructure.GeoPts.LLWidth.X <
                             2 * WallStructure.Geometry.Ht))
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }

                    if (WallStructure.Geometry.LiveLoad2 > 0 && (!GlobalVar.TrialWedge))
                    {
                        if ((WallStructure.GeoPts.LL2Offset.X > WallStructure.GeoPts.GradeTop.X) ||
                            (WallStructure.GeoPts.LL2Offset.X + WallStructure.GeoPts.LL2Width.X <
                             2 * WallStructure.Geometry.Ht))
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }

                    if (WallStructure.Geometry.DeadLoad > 0 && (!GlobalVar.TrialWedge))
                    {
                        if ((WallStructure.GeoPts.DLOffset.X > WallStructure.GeoPts.GradeTop.X) ||
                            (WallStructure.GeoPts.DLOffset.X + WallStructure.GeoPts.DLWidth.X <
                             2 * WallStructure.Geometry.Ht))
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }
                }
            }
            else
            {
                // External slope tests: gravity walls compare the crest with GradeTop.X and 3 *
                // FLocalHeight, and other walls with ReinEndBottom.X and 3 * GradeTop.Y +
                // ReinEndBottom.X. A slope steeper than the external phi, or than phi - theta when
                // seismic, also triggers the search.
                if (Abs(WallStructure.Geometry.SlopeAngle) > 0)
                {
                    if (GlobalVar.Gravity)
                    {
                        if (((WallStructure.GeoPts.SlopeOff.X > WallStructure.GeoPts.GradeTop.X) &&
                             (WallStructure.GeoPts.SlopeOff.X < 3 * FLocalHeight)) ||
                            (WallStructure.GeoPts.SlopeToe.X > WallStructure.GeoPts.GradeTop.X))
                        {
                            GlobalVar.TrialWedge = true;
                        }

                        if (WallStructure.Geometry.SlopeAngle > WallStructure.ExternalSoil.Phi)
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }
                    else
                    {
                        if (((WallStructure.GeoPts.SlopeOff.X > WallStructure.GeoPts.ReinEndBottom.X) &&
                            (WallStructure.GeoPts.SlopeOff.X <
                             3 * (float) WallStructure.GeoPts.GradeTop.Y + (float) WallStructure.GeoPts.ReinEndBottom.X)) ||
                            (WallStructure.GeoPts.SlopeToe.X > WallStructure.GeoPts.ReinEndBottom.X))
                        {
                            GlobalVar.TrialWedge = true;
                        }

                        if (WallStructure.Geometry.SlopeAngle > WallStructure.ExternalSoil.Phi)
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }

                    if (WallStructure.Seismic.SeismicOn)
                    {
                        double theta = Atan(WallStructure.Seismic.FKhext /
                                             (1 - WallStructure.Seismic.FKvext));
                        if (WallStructure.ExternalSoil.Phi - WallStructure.Geometry.SlopeAngle - theta < 0)
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }
                    else
                    {
                        if (WallStructure.ExternalSoil.Phi - WallStructure.Geometry.SlopeAngle < 0)
                        {
                            GlobalVar.TrialWedge = true;
                        }
                    }
                }

                // External surcharge tests use 3 * DesignHt for the far edge and a Util.ft_mt(0.1)
                // margin past GradeTop.X (gravity) or ReinEndTop.X (others) for the start.
                if (GlobalVar.Gravity)
                {
                    if (!WallStructure.Geometry.LiveLoadBoussinesq && !WallStructure.Geometry.LiveLoad2Boussinesq)
                    {
                        if (WallStructure.Geometry.LiveLoad > 0)
                        {
                            if ((WallStructure.GeoPts.LLOffset.X >
                                 WallStructure.GeoPts.GradeTop.X + Util.ft_mt(0.1)) ||
                                (WallStructure.GeoPts.LLOffset.X + WallStructure.GeoPts.LLWidth.X <
                                 3 * WallStructure.Geometry.DesignHt))
                            {
                                GlobalVar.TrialWedge = true;
                            }
                        }

                        if ((WallStructure.Geometry.DeadLoad > 0) && (!GlobalVar.TrialWedge))
                        {
                            if ((!GlobalVar.Gravity &&
                                 (WallStructure.GeoPts.DLOffset.X > WallStructure.GeoPts.GradeTop.X + Util.ft_mt(0.1))) ||
                                (WallStructure.GeoPts.DLOffset.X + WallStructure.GeoPts.DLWidth.X <
                                 3 * WallStructure.Geometry.DesignHt))
                            {
                                GlobalVar.TrialWedge = true;
                            }
                        }

                        if ((WallStructure.Geometry.LiveLoad2 > 0) && (!GlobalVar.TrialWedge))
                        {
                            if ((!GlobalVar.Gravity && (WallStructure.GeoPts.LL2Offset.X >
                                                        WallStructure.GeoPts.GradeTop.X + Util.ft_mt(0.1))) ||
                                (WallStructure.GeoPts.LL2Offset.X + WallStructure.GeoPts.LL2Width.X <
                                 3 * WallStructure.Geometry.DesignHt))
                            {
                                GlobalVar.TrialWedge = true;
                            }
                        }
                    }
                }
                else
                {
                    if (!WallStructure.Geometry.LiveLoadBoussinesq && !WallStructure.Geometry.LiveLoad2Boussinesq)
                    {
                        if (WallStructure.Geometry.LiveLoad > 0)
                        {
                            if ((WallStructure.GeoPts.LLOffset.X >
                                 WallStructure.GeoPts.ReinEndTop.X + Util.ft_mt(0.1)) ||
                                (WallStructure.GeoPts.LLOffset.X + WallStructure.GeoPts.LLWidth.X <
                                 3 * WallStructure.Geometry.DesignHt))
                            {
                                GlobalVar.TrialWedge = true;
                            }
                        }

                        if ((WallStructure.Geometry.DeadLoad > 0) && (!GlobalVar.TrialWedge))
                        {
                            if ((!GlobalVar.Gravity &&
                                 (WallStructure.GeoPts.DLOffset.X > WallStructure.GeoPts.ReinEndTop.X + Util.ft_mt(0.1))) ||
                                (WallStructure.GeoPts.DLOffset.X + WallStructure.GeoPts.DLWidth.X <
                                 3 * WallStructure.Geometry.DesignHt))
                            {
                                GlobalVar.TrialWedge = true;
                            }
                        }

                        if ((WallStructure.Geometry.LiveLoad2 > 0) && (!GlobalVar.TrialWedge))
                        {
                            if ((!GlobalVar.Gravity && (WallStructure.GeoPts.LL2Offset.X >
                                                        WallStructure.GeoPts.ReinEndTop.X + Util.ft_mt(0.1))) ||
                                (WallStructure.GeoPts.LL2Offset.X + WallStructure.GeoPts.LL2Width.X <
                                 3 * WallStructure.Geometry.DesignHt))
                            {
                                GlobalVar.TrialWedge = true;
                            }
                        }
                    }
                }
            }

            // Without a trigger, nothing is recorded and the method returns false.
            if (!GlobalVar.TrialWedge)
            {
                return false;
            }

            var doIExist = false;

            var I = 0;
            if (FZoneInternal && !GlobalVar.Gravity)
            {
                if (Routines.Routines.EQ(WallStructure.Geometry.Ht, WallStructure.Geometry.DesignHt))
                {
                    foreach (string str in GlobalVar.trialWedge.TWRow)
                    {
                        if (WallStructure.Geometry.DesignHt.ToString("F2") == str)
                        {
                            doIExist = true;
                        }
                    }

                    if (doIExist == false)
                    {
                        //DesignHt 
                        GlobalVar.trialWedge.trialWedge.Add(true);
                        GlobalVar.trialWedge.TWRow.Add(WallStructure.Geometry.DesignHt.ToString("F2"));
                    }
                }
                else
                {
                    if (GlobalVar.trialWedge.TWRow.Count > 0)
                    {
                        for (var i = WallStructure.Reinforcing.Count - 1; i >= 0; i--)
                        {
                            if (!Routines.Routines.EQ(WallStructure.Geometry.Ht - WallStructure.Reinforcing[i].ReinOrigin.Y,
                                WallStructure.Geometry.DesignHt)) continue;
                            I = i;
                            foreach (string str in GlobalVar.trialWedge.TWRow)
                            {
                                if ((WallStructure.Geometry.Ht - WallStructure.Reinforcing[i].ReinOrigin.Y)
                                    .ToString("F2") == str)
                                {
                                    doIExist = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        for (var i = WallStructure.Reinforcing.Count - 1; i >= 0; i--)
                        {
                            if (Routines.Routines.EQ(WallStructure.Geometry.Ht - WallStructure.Reinforcing[i].ReinOrigin.Y,
                                WallStructure.Geometry.DesignHt))
                            {
                                I = i;
                            }
                        }
                    }

                    if (doIExist == false)
                    {
                        GlobalVar.trialWedge.trialWedge.Add(true);
                        GlobalVar.trialWedge.TWRow.Add((WallStructure.Geometry.Ht -
                                                         WallStructure.Reinforcing[I].ReinOrigin.Y).ToString("F2"));
                    }
                }
            }
            else
            {
                // External runs record in trialWedgeExt; at full height the DesignHt label is
                // added once.
                if (Routines.Routines.EQ(WallStructure.Geometry.Ht, WallStructure.Geometry.DesignHt) &&
                    GlobalVar.trialWedgeExt != null)
                {
                    foreach (string str in GlobalVar.trialWedgeExt.TWRow)
                    {
                        if (WallStructure.Geometry.DesignHt.ToString("F2") == str)
                        {
                            doIExist = true;
                        }
                    }

                    if (doIExist == false)
                    {
                        GlobalVar.trialWedgeExt.trialWedge.Add(true);
                        GlobalVar.trialWedgeExt.TWRow.Add(WallStructure.Geometry.DesignHt.ToString("F2"));
                    }
                }
                else
                {
                    if (!GlobalVar.Gravity)
                    {
                        for (var i = WallStructure.Reinforcing.Count - 1; i >= 0; i--)
                        {
                            if (Routines.Routines.EQ(WallStructure.Geometry.DesignHt,
                                WallStructure.Geometry.Ht - WallStructure.Reinforcing[i].ReinOrigin.Y))
                                continue;
                            I = i;
                            foreach (var str in GlobalVar.trialWedgeExt.TWRow)
                            {
                                if ((WallStructure.Geometry.Ht - WallStructure.Reinforcing[i].ReinOrigin.Y)
                                    .ToString("F2") == str)
                                {
                                    doIExist = true;
                                }
                            }

                            if (doIExist)
                            {
                                continue;
                            }

                            GlobalVar.trialWedgeExt.trialWedge.Add(true);
                            GlobalVar.trialWedgeExt.TWRow.Add((WallStructure.Geometry.Ht -
                                                                WallStructure.Reinforcing[I].ReinOrigin.Y)
                                .ToString("F2"));
                        }
                    }
                    else
                    {
                        // doIExist is reset for each wall row, so every row depth that is neither
                        // equal to DesignHt nor already listed is added.
                        for (var i = 0; i < WallStructure.WallRows.Count; i++)
                        {
                            doIExist = false;
                            if (Routines.Routines.EQ(WallStructure.Geometry.DesignHt,
                                WallStructure.Geometry.Ht -
                                WallStructure.WallRows[i].BlockOrigin.Y))
                                continue;
                            I = i;
                            foreach (var str in GlobalVar.trialWedgeExt.TWRow)
                            {
                                if ((WallStructure.Geometry.Ht -
                                     WallStructure.WallRows[i].BlockOrigin.Y).ToString("F2") == str)
                                {
                                    doIExist = true;
                                }
                            }

                            if (doIExist)
                            {
                                continue;
                            }

                            GlobalVar.trialWedgeExt.trialWedge.Add(true);
                            GlobalVar.trialWedgeExt.TWRow.Add((WallStructure.Geometry.Ht -
                                                                WallStructure.WallRows[i].BlockOrigin.Y)
                                .ToString("F2"));
                        }
                    }
                }
            }


            return GlobalVar.TrialWedge;
        }

        /// <summary>
        /// Entry point for one zone. Internal: FKa_seis takes the current FKa, then DoTrialWedge
        /// chooses CalcMaxPa or CalcPa, and CalcMaxPa is followed by CalcPaTrialWedge when
        /// FullDepthTMax or the NCMA_09_3rd_Ed method applies. External: the external object's
        /// failure angle is computed first, the trial-wedge choice follows, and FCase is set from
        /// the slope.
        /// </summary>
        public virtual void CalcEarthPressure(double localHt)
        {
            var ep = Routines.Routines.GetEarthPressureExternal(WallStructure);
            // The external object gets this WallStructure if it has none, because CalcFailurePlane
            // on it reads WallStructure.Seismic.
            if (ep.WallStructure == null) ep.WallStructure = WallStructure;
            var H2 = WallStructure.GeoPts.SlopeOff.Y - WallStructure.GeoPts.GradeTop.Y;
            if (FZoneInternal)
            {
                FKa_seis = FKa;
                if (GlobalVar.Preferences.FullDepthTMax ||
                    Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
                {
                    if (DoTrialWedge(FZoneInternal))
                    {
                        CalcMaxPa(Section, WallStructure);
                        CalcPaTrialWedge(WallStructure);
                    }
                    else
                    {
                        CalcPa(WallStructure);
                    }
                }
                else
                {
                    if (DoTrialWedge(FZoneInternal))
                    {
                        CalcMaxPa(Section, WallStructure);
                    }
                    else
                    {
                        CalcPa(WallStructure);
                    }
                }
            }
            else
            {
                if (!GlobalVar.Gravity)
                {
                    ep.FRho = ep.CalcFailurePlane(WallStructure, WallStructure.Geometry, false);
                }
                else
                {
                    ep.FRho = ep.CalcFailurePlane(WallStructure, WallStructure.Geometry, false);
                }

                // theta1 is the angle from horizontal of a line with run FLocalHeight * tan(face)
                // + SlopeLength and rise FLocalHeight + H2. Example: height 10, face 0,
                // SlopeLength 10, H2 5: atan(10 / 15) = 33.7°, so theta1 = 56.3°. An FRho of 60°
                // then gives Sloping, and 50° gives Broken.
                double temp =
                    Atan((FLocalHeight * Tan(FFaceAngle) + WallStructure.Geometry.SlopeLength) /
                         (FLocalHeight + H2));
                var theta1 = PI / 2 - temp;

                // Non-gravity walls below full height are calculated only when DesignHt exceeds
                // one block height; otherwise this call leaves the forces as they were.
                if (!GlobalVar.Gravity)
                {
                    if (Routines.Routines.GTE(WallStructure.Geometry.DesignHt, WallStructure.Geometry.Ht))
                    {
                        if (DoTrialWedge(FZoneInternal))
                        {
                            CalcMaxPa(Section, WallStructure);
                        }
                        else
                        {
                            // After CalcPa, the external object's angle is recomputed with
                            // zinternal true, so it ends up based on InternalEquivalentSlopeAngle.
                            CalcPa(WallStructure);
                            ep.FRho = ep.CalcFailurePlane(WallStructure, WallStructure.Geometry, true);
                        }
                    }
                    else
                    {
                        if (WallStructure.Geometry.DesignHt > Routines.Routines.GetBlockHeight())
                        {
                            if (DoTrialWedge(FZoneInternal))
                            {
                                CalcMaxPa(Section, WallStructure);
                            }
                            else
                            {
                                CalcPa(WallStructure);
                                ep.FRho = ep.CalcFailurePlane(WallStructure, WallStructure.Geometry, true);
                            }
                        }
                    }
                }
                else
                {
                    if (DoTrialWedge(FZoneInternal))
                    {
                        CalcMaxPa(Section, WallStructure);
                    }
                    else
                    {
                        CalcPa(WallStructure);
                        ep.FRho = ep.CalcFailurePlane(WallStructure, WallStructure.Geometry, true);
                        if (WallStructure.Seismic.SeismicOn)
                        {
                            // Only gravity walls on the closed-form path compute seismic forces
                            // here.
                            CalcSeismicPa();
                        }
                    }
                }

                // A slope angle equal to 0 within Routines.Routines.EQ gives Horizontal; otherwise
                // the theta1 comparison decides.
                if (!Routines.Routines.EQ(FSlopeAngle, 0))
                {
                    FCase = theta1 > FRho ? "Broken" : "Sloping";
                }
                else
                {
                    FCase = "Horizontal";
                }
            }
        }

        /// <summary>
        /// Seismic forces for the current zone. At full height, inertia forces come from
        /// GetSeismicMass. FKae then comes from KaeCalc, FD_Kae is its increment over the static
        /// Ka, and FPae is the increment thrust. Gravity external runs replace the inertia with row
        /// weights times FKhext. The method ends by storing the failure-line intercept in
        /// GeoPts.FPLinesExt or FPLinesInt.
        /// </summary>
        public virtual void CalcSeismicPa()
        {
            if (!WallStructure.Seismic.SeismicOn)
                return;

            // Inertia from masses is computed only when DesignHt equals Ht within
            // Routines.Routines.EQ; at other heights the earlier values remain.
            if (Routines.Routines.EQ(WallStructure.Geometry.DesignHt, WallStructure.Geometry.Ht))
            {
                FPif = GetSeismicMass(1) * WallStructure.Seismic.FKhint;
                FPir = GetSeismicMass(2) * WallStructure.Seismic.FKhint;
                FPis = GetSeismicMass(3) * WallStructure.Seismic.FKhint;

                FPidl = GetSeismicMass(4) * WallStructure.Seismic.FKhint;
                FPidl2 = GetSeismicMass(5) * WallStructure.Seismic.FKhint;
                FP_ir = FPif + FPir + FPis + FPidl + FPidl2;
            }

            if (FZoneInternal)
            {
                FKa = FKa_seis = CalcKa();
                FKae = KaeCalc(WallStructure.Seismic.FKhint, WallStructure.GeoPts.BottomBack.X, true);
                FD_Kae = FKae >= FKa_seis ? FKae - FKa_seis : 0;
                // Example: InternalSoil.Gamma 120, DesignHt 10, FKae 0.45, FKa_seis 0.33 gives
                // FD_Kae 0.12 and FPae = 0.5 * 120 * 100 * 0.12 = 720.
                FPae = 0.5 * WallStructure.InternalSoil.Gamma * Util.Square(WallStructure.Geometry.DesignHt) * FD_Kae;
            }
            else
            {
                if (GlobalVar.Gravity)
                {
                    FKa = FKa_seis = CalcKa();
                    FKae = KaeCalc(WallStructure.Seismic.FKhext, WallStructure.GeoPts.BottomBack.X, true);
                }
                else
                {
                    FKa = FKa_seis = CalcKa();
                    FKae = KaeCalc(WallStructure.Seismic.FKhext, WallStructure.GeoPts.CalcReinEndBottom.X,
                        true);
                }

                FD_Kae = FKae - FKa;

                if (FD_Kae < 0)
                    FD_Kae = 0;

                // Non-gravity walls use WallStructure.GetMechanicalHt() for the height; gravity
                // walls use FLocalHeight.
                if (!GlobalVar.Gravity)
                {
                    FPae = 0.5 * WallStructure.ExternalSoil.Gamma *
                           Util.Square(WallStructure.GetMechanicalHt()) *
                           FD_Kae;
                }
                else
                {
                    FPae = 0.5 * WallStructure.ExternalSoil.Gamma * Util.Square(FLocalHeight) * FD_Kae;
                }

                if (GlobalVar.Gravity)
                {
                    // PifGravity adds the third result weight to the wall inertia. The other
                    // inertia terms are zeroed for gravity walls.
                    if (GlobalVar.Preferences.PifGravity)
                    {
                        FPif = (WallStructure.ResultData.Weight[0] + WallStructure.ResultData.Weight[1] +
                                WallStructure.ResultData.Weight[2]) *
                               WallStructure.Seismic.FKhext;
                    }
                    else
                    {
                        FPif = (WallStructure.ResultData.Weight[0] + WallStructure.ResultData.Weight[1]) *
                               WallStructure.Seismic.FKhext;
                    }

                    FPir = 0;
                    FPis = 0;
                    FPidl = 0;
                    FPidl2 = 0;
                }

                FP_ir = FPif + FPir + FPis + FPidl + FPidl2;
                if (WallStructure.Geometry.Water && (WallStructure.GeoPts.W_ElevBack.Y > 0 ||
                                                     WallStructure.GeoPts.W_ElevBack.Y > 0))
                {
                    CalcHydrostaticPressure();
                }
            }

            // The intercept uses this object's FRho, so it reflects the angle from the most recent
            // CalcPa, CalcMaxPa or KaeCalc.
            if (!FZoneInternal)
                WallStructure.GeoPts.FPLinesExt = FindSlopeIntercept(WallStructure, FRho, FZoneInternal);
            else
                WallStructure.GeoPts.FPLinesInt = FindSlopeIntercept(WallStructure, FRho, FZoneInternal);
        }

        /// <summary>
        /// Mass or weight term for one seismic inertia component, with idx 1 to 5 as labelled in
        /// the switch. Any other idx returns 0, as does a wall with one row or none. Gravity walls
        /// sum the rows as density * height * length plus soil-block trapezoids; other walls use
        /// ResultData.Vert[0] + Vert[1].
        /// </summary>
        public virtual double GetSeismicMass(int idx)
        {
            if (!(WallStructure.WallRows.Count > 1))
            {
                return 0;
            }

            double mass = 0;
            if (GlobalVar.Gravity)
            {
                foreach (Row item in WallStructure.WallRows)
                {
                    mass += item.Density_M * item.Height_M * item.Length;
                }

                double invert_slope = WallStructure.ExternalEP.FFaceAngle;
                foreach (SoilBlock item in WallStructure.SoilBlocks)
                {
                    if (WallStructure.SoilBlocks.Count <= 0) continue;

                    double bot;
                    double top;
                    // Each soil block is a trapezoid with one parallel side reduced by Height *
                    // sin(|face angle| + Tilt); if that leaves nothing, it is taken as a triangle.
                    // Example: BottomWidth 4, Height 6, sin term 0.5: bot = 4 - 3 = 1, area 0.5 *
                    // (1 + 4) * 6 = 15, times Density.
                    if (item.BottomWidth - item.Height * Sin(Abs(invert_slope) + WallStructure.Geometry.Tilt) <= 0)
                    {
                        bot = 0;
                        top = item.BottomWidth;
                        var mass_tmp = 0.5 * item.BottomWidth * item.Height;
                        mass += mass_tmp * item.Density;
                    }
                    else
                    {
                        bot = (item.BottomWidth - item.Height *
                            Sin(Abs(invert_slope) + WallStructure.Geometry.Tilt));
                        top = item.BottomWidth;
                        var mass_tmp = 0.5 * (bot + top) * item.Height;
                        mass += mass_tmp * item.Density;
                    }
                }
            }
            else
            {
                mass = WallStructure.ResultData.Vert[0] + WallStructure.ResultData.Vert[1];
            }

            double V = 0;
            // The mass computed above is used only by case 1; the other cases build V from
            // geometry and loads.
            switch (idx)
            {
                case 1: //total
                    V = mass;
                    break;
                case 2: //The backfill
                    // Only non-gravity walls get a value here; gravity walls leave 0. Example:
                    // mechanical height 10, tan(Batter) 0.1: 0.5 * 10 * 0.1 * 10 = 5 and (5 - 1) *
                    // 10 = 40, so V = 45 * InternalSoil.Gamma.
                    if (!GlobalVar.Gravity)
                    {
                        V = (0.5 * WallStructure.GetMechanicalHt() *
                             Tan(WallStructure.Geometry.Batter) *
                             WallStructure.GetMechanicalHt()
                             + (0.5 * WallStructure.GetMechanicalHt() -
                                WallStructure.GetMechanicalHt() *
                                Tan(WallStructure.Geometry.Batter)) *
                             WallStructure.GetMechanicalHt()) *
                            WallStructure.InternalSoil.Gamma;
                    }

                    break;
                case 3: //Slope
                    // No slope gives 0. When SlopeLength exceeds half the mechanical height, the
                    // second wall row's length enters the formula; otherwise a triangle over
                    // SlopeLength plus a band out to half the height is used.
                    if (WallStructure.Geometry.SlopeAngle == 0)
                    {
                        V = 0;
                        break;
                    }

                    if (WallStructure.Geometry.SlopeLength > WallStructure.GetMechanicalHt() / 2)
                    {
                        V = 0.5 * WallStructure.InternalSoil.Gamma *
                                   Util.Square(WallStructure.GetMechanicalHt() / 2 -
                                               WallStructure.WallRows[1].Length) *
                                   Tan(WallStructure.Geometry.SlopeAngle);
                    }
                    else
                    {
                        V = 0.5 * WallStructure.ExternalSoil.Gamma *
                                   Util.Square(WallStructure.Geometry.SlopeLength) *
                                   Tan(WallStructure.Geometry.SlopeAngle)

                                   + (WallStructure.Geometry.SlopeLength *
                                      Tan(WallStructure.Geometry.SlopeAngle) *
                                      (WallStructure.GetMechanicalHt() / 2 -
                                       WallStructure.Geometry.SlopeLength) *
                                      WallStructure.ExternalSoil.Gamma);
                    }

                    break;
                case 4: //DL
                    // Dead load within half the mechanical height: 0 when it starts beyond that
                    // half or the load is 0, load * (half - offset) when it extends past the half,
                    // and load * (width - offset) when it ends inside. Example: mechanical height
                    // 10, DeadOffset 2, DeadWidth 8: 8 > 5, so V = DeadLoad * 3.
                    if (WallStructure.Geometry.DeadOffset > WallStructure.GetMechanicalHt() / 2 ||
                        WallStructure.Geometry.DeadLoad == 0)
                    {
                        V = 0;
                    }
                    else if (WallStructure.Geometry.DeadOffset < WallStructure.GetMechanicalHt() / 2 &&
                             WallStructure.Geometry.DeadWidth > WallStructure.GetMechanicalHt() / 2)
                    {
                        V = WallStructure.Geometry.DeadLoad *
                            (WallStructure.GetMechanicalHt() / 2 -
                             WallStructure.Geometry.DeadOffset);
                    }
                    else if (WallStructure.Geometry.DeadOffset < WallStructure.GetMechanicalHt() / 2 &&
                             WallStructure.Geometry.DeadWidth < WallStructure.GetMechanicalHt() / 2)
                    {
                        if (WallStructure.Geometry.DeadLoad * (WallStructure.Geometry.DeadWidth -
                                                               WallStructure.Geometry.DeadOffset) < 0)
                        {
                            V = 0;
                        }
                        else
                        {
                            V = WallStructure.Geometry.DeadLoad * (WallStructure.Geometry.DeadWidth -
                                                                    WallStructure.Geometry.DeadOffset);
                        }
                    }

                    break;
                case 5: //DL2
                    // The same rule for the second dead load.
                    if (WallStructure.Geometry.Dead2Offset > WallStructure.GetMechanicalHt() / 2 ||
                        WallStructure.Geometry.DeadLoad2 == 0)
                    {
                        V = 0;
                    }
                    else if (WallStructure.Geometry.Dead2Offset < WallStructure.GetMechanicalHt() / 2 &&
                             WallStructure.Geometry.Dead2Width > WallStructure.GetMechanicalHt() / 2)
                    {
                        V = WallStructure.Geometry.DeadLoad2 *
                            (WallStructure.GetMechanicalHt() / 2 -
                             WallStructure.Geometry.Dead2Offset);
                    }
                    else if (WallStructure.Geometry.Dead2Offset < WallStructure.GetMechanicalHt() / 2 &&
                             WallStructure.Geometry.Dead2Width < WallStructure.GetMechanicalHt() / 2)
                    {
                        if (WallStructure.Geometry.DeadLoad2 * (WallStructure.Geometry.Dead2Width -
                                                                 WallStructure.Geometry.Dead2Offset) < 0)
                        {
                            V = 0;
                        }
                        else
                        {
                            V = WallStructure.Geometry.DeadLoad2 * (WallStructure.Geometry.Dead2Width -
                                                                     WallStructure.Geometry.Dead2Offset);
                        }
                    }

                    break;
            }

            return V;
        }

        /// <summary>
        /// Seismic coefficient used by CalcSeismicPa. theta comes from the structure's horizontal
        /// and vertical coefficients for this zone, and the internal zone first refreshes
        /// InternalEP.FRho. When the slope is positive and its crest is nearer than 2 * DesignHt,
        /// or the toe is more than Util.ft_mt(0.5) past GradeTop.X, the method returns 0.
        /// </summary>
        public virtual double KaeCalc(double kh, double baselen, bool ext)
        {
            var local_Kae = 0.0;
            double theta;
            if (FZoneInternal)
            {
                theta = Atan(WallStructure.Seismic.FKhint / (1 - WallStructure.Seismic.FKvint));
            }
            else
            {
                theta = Atan(WallStructure.Seismic.FKhext / (1 - WallStructure.Seismic.FKvext));
            } 
            var slope_angle = WallStructure.Geometry.SlopeAngle;

            //The follwing function will calculate the fp angle
            if (FZoneInternal)
            {
                WallStructure.InternalEP.FRho = CalcFailurePlane(WallStructure, WallStructure.Geometry, true);
            }
            FindSlopeIntercept(WallStructure, GetRho(), FZoneInternal);
            var lessTolessCondition = WallStructure.GeoPts.SlopeToe.X > WallStructure.GeoPts.GradeTop.X + Util.ft_mt(0.5);
            var greaterCondition = false;
            if (slope_angle > 0)
            {
                greaterCondition = (WallStructure.GeoPts.SlopeOff.X < (2 * WallStructure.Geometry.DesignHt)) ||
                                   lessTolessCondition;
            }

            if (!greaterCondition)
            {
                //EP Wedge
                var num = Util.Square(Cos(FPhi - theta + FFaceAngle));
                var d1 = Cos(theta) * Util.Square(Cos(FFaceAngle)) *
                         Cos(FDelta - FFaceAngle + theta);
                var d2 = Cos(FDelta - FFaceAngle + theta) * Cos(slope_angle + FFaceAngle);
                var temp = 0.0;
                // A slope steeper than phi - theta sets temp to 0, so the square-root term
                // vanishes and the coefficient reduces to num / d1.
                if (FPhi - theta - slope_angle > 0)
                {
                    temp = Sin(FPhi + FDelta) * Sin(FPhi - theta - slope_angle);
                }
                else
                {
                    temp = 0;
                }

                // Example: theta 0, FPhi 30°, FDelta 0, face 0, slope 0: num 0.75, d1 1, d2 1,
                // temp 0.25, result 0.75 / (1 + 0.5)^2 = 0.333.
                var resulte = num / (d1 * Util.Square(1 + Sqrt(temp / d2)));
                return resulte;
            }

            return 0;
        }

        /// <summary>
        /// Hydrostatic forces from water depths measured above the level Ht - DesignHt: FPwd = 0.5
        /// * GammaWater * back depth^2 and FPwr = -0.5 * GammaWater * front depth^2, each depth
        /// floored at 0.
        /// </summary>
        public virtual void CalcHydrostaticPressure()
        {
            double lengthToWater = 0.0;
            double res = 0.0;
            // With both the front and MSE-back water elevations below 0, both forces are 0.
            if (WallStructure.GeoPts.W_ElevFront.Y < 0 && WallStructure.GeoPts.W_ElevMSEBack.Y < 0)
            {
                FPwd = 0;
                FPwr = 0;
            }
            else if (GlobalVar.Gravity)
            {
                // Example: W_ElevBack.Y 6, W_ElevFront.Y 2, Ht 10, DesignHt 10, GammaWater 10
                // gives FPwd = 0.5 * 10 * 36 = 180 and FPwr = -0.5 * 10 * 4 = -20.
                lengthToWater = WallStructure.GeoPts.W_ElevBack.Y -
                                (WallStructure.Geometry.Ht - WallStructure.Geometry.DesignHt);
                res = WallStructure.GeoPts.W_ElevFront.Y -
                      (WallStructure.Geometry.Ht - WallStructure.Geometry.DesignHt);
                if (lengthToWater < 0) lengthToWater = 0;
                if (res < 0) res = 0;
                FPwd = 0.5 * GlobalVar.GammaWater * Util.Square(lengthToWater);
                FPwr = -0.5 * GlobalVar.GammaWater * Util.Square(res);
            }
            else if (FZoneInternal == false)
            {
                // Non-gravity external runs measure the back water from W_ElevMSEBack.Y instead of
                // W_ElevBack.Y.
                lengthToWater = WallStructure.GeoPts.W_ElevMSEBack.Y -
                                (WallStructure.Geometry.Ht - WallStructure.Geometry.DesignHt);
                res = WallStructure.GeoPts.W_ElevFront.Y -
                      (WallStructure.Geometry.Ht - WallStructure.Geometry.DesignHt);
                if (lengthToWater < 0) lengthToWater = 0;
                if (res < 0) res = 0;
                FPwd = 0.5 * GlobalVar.GammaWater * Util.Square(lengthToWater);
                FPwr = -0.5 * GlobalVar.GammaWater * Util.Square(res);
            }
            else
            {
                lengthToWater = WallStructure.GeoPts.W_ElevBack.Y -
                                (WallStructure.Geometry.Ht - WallStructure.Geometry.DesignHt);
                res = WallStructure.GeoPts.W_ElevFront.Y -
                      (WallStructure.Geometry.Ht - WallStructure.Geometry.DesignHt);
                if (lengthToWater < 0) lengthToWater = 0;
                if (res < 0) res = 0;
                FPwd = 0.5 * GlobalVar.GammaWater * Util.Square(lengthToWater);
                FPwr = -0.5 * GlobalVar.GammaWater * Util.Square(res);
            }
        }
    }
}
