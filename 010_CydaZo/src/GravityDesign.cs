/*
 * Works out the face angle, interface friction angle and external earth-pressure inputs for a
 * gravity retaining wall, building on WallDesign. Constructing with a Section sets the global
 * GlobalVar.Gravity flag, which later decides how CalcEarthForces sets the result angle and the
 * failure-plane lines. CalcInitialize stores the wall structure in WallStructureRef and links the
 * three earth-pressure objects to it; SetFaceAngle, SetMultDepth, CalcDeltaExternal and parts of
 * CalcEarthForces read that field. CalcEarthForces picks internal or external soil by where a
 * trial failure plane surfaces relative to the gravel zone, then sets delta and computes pressure.
 */
using System;
using System.Collections.Generic;

namespace CydaZo
{
    /// <summary>
    /// Summary description for GravityDesign.
    /// </summary>
    public partial class GravityDesign : WallDesign
    {
        //********************************************************
        #region GravityDesign()
        /// <summary>
        /// Empty Constructor
        /// </summary>
        public GravityDesign()
        {
        }

        /// <summary>
        /// Constructor that also loads in values for the wall data.
        /// </summary>
        /// <param name="section">Used to setup the internal WallStructure.Section</param>
        public GravityDesign(Section section) : base(section)
        {
            // The flag is global, so it stays set for every later calculation; the parameterless
            // constructor leaves it unchanged.
            GlobalVar.Gravity = true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~GravityDesign()
        {
        }
        #endregion

        //********************************************************
        #region GetCapHt()
        /// <summary>
        /// Returns the heights of the available cap blocks, or a single fallback block height when no cap block is available.
        /// </summary>
        public List<double> GetCapHt()
        {
            // Blktype must have at least one character wherever it is read below, or Substring
            // throws.
            List<double> returnvalue = new List<double>(0);

            bool foundCap = false;
            // Every block whose type starts with "C" adds its height, so several cap blocks give
            // several entries in list order.
            foreach (WallBlocks block in GlobalVar.BlocksAvailable)
            {
                if (block.Blktype.Substring(0, 1) == "C")
                {
                    returnvalue.Add(block.Height_M);
                    foundCap = true;
                }
            }
            // Fallback: the first available block's height always goes in, then each later block
            // whose type starts with "F" overwrites entry 0, so the last such block wins. For
            // example, blocks S 0.20, F 0.15, F 0.18 give [0.18]. An empty BlocksAvailable gives
            // an empty list.
            if (!foundCap)
            {
                foreach (WallBlocks block in GlobalVar.BlocksAvailable)
                {
                    if (returnvalue.Count == 0)
                    {
                        returnvalue.Add(block.Height_M);
                    }
                    else if (block.Blktype.Substring(0, 1) == "F")
                    {
                        returnvalue[0] = block.Height_M;
                    }
                }
            }

            return returnvalue;
        }
        #endregion
        //********************************************************
        #region CalcInitialize
        public virtual void CalcInitialize(Section section, WallStructure wallStructure)
        {
            // ExternalEP, ExternalEP_lvlpad and InternalEP all point at the same section and
            // structure, and the internal static and seismic failure angles are reset to zero
            // before any calculation.
            WallStructureRef = wallStructure;
            WallStructureRef.ExternalEP.Section = section;
            WallStructureRef.ExternalEP.WallStructure = wallStructure;
            WallStructureRef.ExternalEP_lvlpad.Section = section;
            WallStructureRef.ExternalEP_lvlpad.WallStructure = wallStructure;
            WallStructureRef.InternalEP.Section = section;
            WallStructureRef.InternalEP.WallStructure = wallStructure;
            WallStructureRef.InternalEP.FRho = 0;
            WallStructureRef.InternalEP.FRho_S = 0;
        }
        #endregion
        //********************************************************
        #region SetupSeismic
        /// <summary>
        /// kmax, tmax, kh
        /// </summary>
        public virtual void SetupSeismic()
        {

        }

        /// <summary>
        /// kh = 0.74 · kmax · (kmax / Displacement)^0.25; for example kmax 0.2 and Displacement
        /// 0.0125 give a ratio of 16, a fourth root of 2, and kh = 0.296. A zero Displacement makes
        /// the ratio infinite.
        /// </summary>
        public double CalcKhd(WallStructure wallStructure)
        {
            double kh = 0.74 * wallStructure.Seismic.kmax * Math.Pow((wallStructure.Seismic.kmax / wallStructure.Seismic.Displacement), 0.25);
            return kh;
        }
        #endregion

        #region SetFaceAngle
        /// <summary>
        /// Returns an angle in radians, since it is built from Math.Atan and Tilt goes through
        /// Math.Sin. With no rows it returns the batter; with one row it returns the tilt, with
        /// negative tilt treated as zero.
        /// </summary>
        public virtual double SetFaceAngle(string method, bool levelingPad)
        {
            if (WallStructureRef.WallRows.Count == 0)
                return WallStructureRef.Geometry.Batter;
            if (WallStructureRef.WallRows.Count == 1)
                return WallStructureRef.Geometry.Tilt > 0.0 ? WallStructureRef.Geometry.Tilt : 0.0;
            int baseTierIndex = Routines.Routines.GetBaseIndex(WallStructureRef);
            // The back grade point is lowered by TopOffset before any rise is measured.
            double BackSlopeTop = WallStructureRef.GeoPts.GradeTop.X;
            double offset = Routines.Routines.TopOffset(WallStructureRef);
            double BackTopY = WallStructureRef.GeoPts.GradeTop.Y - offset;

            double ret;

            // This branch runs when the design height is at least the wall height.
            if (Routines.Routines.GTE(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
            {
                // Face angle = 0 for a overturning at base of one piece wall with leveling pad
                if (WallStructureRef.WallRows.Count > 1 && !Routines.Routines.GetCalcLevelingPad(WallStructureRef) && Routines.Routines.EQ(WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length, WallStructureRef.WallRows[1].Length))
                {
                    // Batter plus tilt is used when there is no leveling pad and the top row is as
                    // long as row 1, so the stack above the base keeps one depth.
                    ret = WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt;
                }
                //Levelpad - do not include any batter above pad
                else if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
                {
                    if (GlobalVar.Preferences.ForcesToBaseOfConcretePad && WallStructureRef.Geometry.DesignHt > WallStructureRef.Geometry.Ht)
                    {
                        // The angle is measured from vertical to the line from the back bottom of
                        // the leveling pad to the lowered grade top: atan(horizontal run /
                        // vertical rise).
                        ret = Math.Atan((WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBackLvlPd.X) / (BackTopY - WallStructureRef.GeoPts.BottomBackLvlPd.Y));
                    }
                    else
                    {
                        ret = Math.Atan((WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBackLvlPd.X) / (BackTopY - WallStructureRef.GeoPts.BottomBackLvlPd.Y));
                    }
                }
                else
                {
                    // Same construction from BottomBack, with GradeTop.X·sin(Tilt) also taken off
                    // the rise. For example, grade top (1.0, 3.0), no offset, BottomBack (0.6, 0)
                    // and zero tilt give atan(0.4/3) ≈ 0.133.
                    ret = Math.Atan((WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) / (BackTopY - BackSlopeTop * Math.Sin(WallStructureRef.Geometry.Tilt) - WallStructureRef.GeoPts.BottomBack.Y));
                }
            }
            else
            {
                // The design height is below the wall height here; a base tier at index 0 gives
                // the tilt alone.
                if (baseTierIndex == 0)
                {
                    ret = 0.0 + WallStructureRef.Geometry.Tilt;
                }
                else if (WallStructureRef.WallRows.Count > 1 && Routines.Routines.EQ(WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length, WallStructureRef.WallRows[1].Length))
                {
                    ret = WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt;
                }
                else
                {
                    // Front X of the base tier is its first block's origin plus the row length.
                    // The angle goes from that point to the grade top over the design height,
                    // which is reduced by the offset for GravixUnit walls. The comparison is an
                    // exact double match, and the angle turns negative when the base row reaches
                    // past GradeTop.X.
                    var BottomfrontRowX = WallStructureRef.WallRows[baseTierIndex].Blocks[0].BlockOrigin.X + WallStructureRef.WallRows[baseTierIndex].Length;
                    var wallheight = WallStructureRef.Geometry.DesignHt;
                    if (Routines.Routines.GravixUnit(WallStructureRef))
                    {
                        wallheight -= offset;
                    }
                    if (BackSlopeTop == BottomfrontRowX)
                    {
                        ret = WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt;
                    }
                    else
                    {
                        ret = Math.Atan((WallStructureRef.GeoPts.GradeTop.X - BottomfrontRowX) / wallheight);
                    }
                }
            }

            // in-ground walls only
            if (this.Section.VertInterface && ret < 0)
            {
                // Sections with a vertical interface never report a negative face angle.
                ret = 0;
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Returns a friction angle scaled by 0.75. With phi 30 and selectFill 34, select fill
        /// gives 25.5 both inside and outside the gravel zone (min(30, 25.5)), while plain backfill
        /// without crushed stone gives 22.5.
        /// </summary>
        internal double SetMultDepth(double phi, double selectFill, bool insideGravelZone)
        {
            double returnvalue = 0.0;
            var wsEPExt = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            // BlocksAvailable must be non-empty, and only its first block decides MultiDepth,
            // which this code sets but never clears.
            if (GlobalVar.BlocksAvailable[0].MultiDepth)
            {
                Section.MultiDepth = true;
            }

            if (WallStructureRef.SelectFill)
            {
                if (insideGravelZone)
                {
                    returnvalue = 0.75 * selectFill;
                }
                else
                {
                    returnvalue = Math.Min(phi, 0.75 * selectFill);
                }
            }
            else
            {
                if (WallStructureRef.CrushStoneOverBlock)
                {
                    returnvalue = Math.Min(phi, 0.75 * selectFill);
                }
                else
                    returnvalue = 0.75 * phi;

            }
            return returnvalue;
        }

        public virtual double CalcDeltaExternal(double phiRetained, double phiStone, bool insideGravelZone)
        {
            double returnValue = 0.0;
            var wsEPExt = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            // Only a negative face angle that differs from batter plus tilt falls through to
            // SetMultDepth; every other case uses about two thirds of a friction angle.
            if (wsEPExt.FFaceAngle == WallStructureRef.Geometry.Batter + Section.WallStructure.Geometry.Tilt || wsEPExt.FFaceAngle >= 0.0)
            {
                if (WallStructureRef.CrushStoneOverBlock || WallStructureRef.SelectFill)
                {
                    // The first argument is not used in this branch; FPhi is read from the
                    // external earth-pressure object instead. For example, FPhi 30 and phiStone 40
                    // give min(30, 26.67) = 26.67, and without stone or select fill the result is
                    // 20.
                    returnValue = Math.Min(wsEPExt.FPhi, 0.6666666865348816 * phiStone);

                }
                else
                    returnValue = 0.6666666865348816 * wsEPExt.FPhi;

                return returnValue;
            }
            else
            {
                return SetMultDepth(phiRetained, phiStone, insideGravelZone);
            }
        }


        #region CalcEarthForces
        /// <summary>
        /// This will calculation the Coh, Phi, & Gamma depending on the WallStructure values
        /// </summary>
        /// <param name="wallStructure">WallStructure used</param>
        public override void CalcEarthForces(WallStructure wallStructure)
        {
            // Select-fill or top-check walls start from the internal soil and may switch to the
            // external soil after a second trial; all other walls use the external soil
            // throughout.
            var wsEPExt = Routines.Routines.GetEarthPressureExternal(wallStructure);
            if (wallStructure.SelectFill || wallStructure.TopDesignCheck)
            {
                var failureAngle = 0.0;
                wsEPExt.FPhi = wallStructure.InternalSoil.Phi;
                wsEPExt.FCoh = wallStructure.InternalSoil.Coh;
                wsEPExt.FGamma = wallStructure.InternalSoil.Gamma;
                // The submerged unit weight is the saturated weight minus the unit weight of
                // water.
                wsEPExt.FGammaSub = wallStructure.InternalSoil.GammaSat - GlobalVar.GammaWater;
                // With a specified delta, failureAngle stays 0 for the first intercept below.
                if (GlobalVar.Preferences.SpecDelta)
                {
                    wsEPExt.FDelta = GlobalVar.Preferences.Delta * wsEPExt.FPhi;
                }
                else if (wsEPExt.DoTrialWedge(true))
                {
                    wsEPExt.CalcMaxPa(Section, wallStructure);

                    if (wallStructure.Seismic.SeismicOn)
                    {
                        failureAngle = wsEPExt.FRho_S;
                    }
                    else
                    {
                        failureAngle = wsEPExt.FRho;
                    }
                }
                else
                {
                    failureAngle = wsEPExt.CalcFailurePlane(wallStructure, wallStructure.Geometry, false);
                }
                var FPIntercept = Util.FindSlopeIntercept(wallStructure, wallStructure.Geometry.DesignHt, failureAngle);
                var GravelProj = Util.FindGravelSlopeIntercept(wallStructure, wallStructure.Geometry.Ht, wallStructure.InternalSoil.CrushedStoneAngle);
                // True when the gravel projection at wall height reaches at or beyond where the
                // failure plane meets the grade, so the plane surfaces inside the gravel zone.
                var calc_mult_depth = GravelProj.X >= FPIntercept.X;

                // Delta order in this path: Rankine equivalent slope, then two thirds of the
                // internal phi for top checks, then the preference value, then CalcDeltaExternal.
                if (GlobalVar.Preferences.RankineDesign)
                {
                    wsEPExt.FDelta = CalcEquivalentSlopeAngle(WallStructureRef, false);
                }
                else if (wallStructure.TopDesignCheck)
                {
                    wsEPExt.FDelta = 0.6666666865348816 * wallStructure.InternalSoil.Phi;
                }
                else if (GlobalVar.Preferences.SpecDelta)
                {
                    wsEPExt.FDelta = GlobalVar.Preferences.Delta * wsEPExt.FPhi;
                }
                else
                {
                    wsEPExt.FDelta = CalcDeltaExternal(wallStructure.ExternalSoil.Phi, wsEPExt.FPhi, calc_mult_depth);
                }

                // The failure plane is found again with the new delta, because the angle from the
                // first pass depended on the earlier delta.
                if (wsEPExt.DoTrialWedge(false))
                {
                    wsEPExt.CalcMaxPa(Section, wallStructure);

                    if (wallStructure.Seismic.SeismicOn)
                    {
                        failureAngle = wsEPExt.FRho_S;
                    }
                    else
                    {
                        failureAngle = wsEPExt.FRho;
                    }
                }
                else
                {
                    failureAngle = wsEPExt.CalcFailurePlane(wallStructure, wallStructure.Geometry, false);
                }
                FPIntercept = Util.FindSlopeIntercept(wallStructure, wallStructure.Geometry.DesignHt, failureAngle);
                GravelProj = Util.FindGravelSlopeIntercept(wallStructure, wallStructure.Geometry.Ht, wallStructure.InternalSoil.CrushedStoneAngle);
                // If the plane surfaces at or past the gravel projection (never for top checks),
                // the wedge is in native soil, so the external soil replaces the internal values
                // and delta is recomputed.
                if (FPIntercept.X >= GravelProj.X && wallStructure.TopDesignCheck == false)
                {
                    wsEPExt.FPhi = wallStructure.ExternalSoil.Phi;
                    wsEPExt.FCoh = wallStructure.ExternalSoil.Coh;
                    wsEPExt.FGamma = wallStructure.ExternalSoil.Gamma;
                    wsEPExt.FGammaSub = wallStructure.ExternalSoil.GammaSat - GlobalVar.GammaWater;

                    if (GlobalVar.Preferences.SpecDelta)
                    {
                        wsEPExt.FDelta = GlobalVar.Preferences.Delta * wsEPExt.FPhi;
                    }
                    else if (wallStructure.CrushStoneOverBlock || wallStructure.SelectFill)
                    {
                        wsEPExt.FDelta = CalcDeltaExternal(wsEPExt.FPhi, wallStructure.InternalSoil.Phi, false);
                    }
                    else
                    {
                        wsEPExt.FDelta = CalcDeltaExternal(wsEPExt.FPhi, wsEPExt.FPhi, false);
                    }
                }
            }
            else
            {
                wsEPExt.FPhi = wallStructure.ExternalSoil.Phi;
                wsEPExt.FCoh = wallStructure.ExternalSoil.Coh;
                wsEPExt.FGamma = wallStructure.ExternalSoil.Gamma;
                wsEPExt.FGammaSub = wallStructure.ExternalSoil.GammaSat - GlobalVar.GammaWater;
                // Delta order in this path: specified value, then Rankine, then crushed stone over
                // block using the internal phi as the stone angle, then the external phi.
                if (GlobalVar.Preferences.SpecDelta)
                {
                    wsEPExt.FDelta = GlobalVar.Preferences.Delta * wsEPExt.FPhi;
                }
                else if (GlobalVar.Preferences.RankineDesign)
                {
                    wsEPExt.FDelta = CalcEquivalentSlopeAngle(WallStructureRef, false);
                }
                else if (wallStructure.CrushStoneOverBlock)
                {
                    wsEPExt.FDelta = CalcDeltaExternal(wsEPExt.FPhi, wallStructure.InternalSoil.Phi, false);
                }
                else
                {
                    wsEPExt.FDelta = CalcDeltaExternal(wsEPExt.FPhi, wallStructure.ExternalSoil.Phi, false);
                }
            }

            // Any equivalent slope is applied before CalcEarthPressure, which uses the design
            // height.
            if (GlobalVar.Preferences.UseEquivalentSlope)
                Routines.Routines.GetEquivalentSlope(WallStructureRef, Routines.Routines.GetBackHeight(wallStructure, Section.VertInterface), false, Section.VertInterface);
            // Final calcs
            wsEPExt.CalcEarthPressure(wallStructure.Geometry.DesignHt);
            if (GlobalVar.Gravity)
            {
                // The result angle is delta less the face angle, floored at zero; delta 0.35 with
                // face 0.10 gives 0.25, and face 0.40 gives 0.
                if (wsEPExt.FDelta - wsEPExt.FFaceAngle > 0.0)
                {
                    wsEPExt.ResultAngle = wsEPExt.FDelta - wsEPExt.FFaceAngle;
                }
                else
                {
                    wsEPExt.ResultAngle = 0.0;
                }
            }
            if (wallStructure.Geometry.SlopeAngle != 0)
            {
                // The slope angle counts only when the slope starts at or beyond the grade top X.
                if (wallStructure.GeoPts.SlopeOff.X < wallStructure.GeoPts.GradeTop.X)
                    wsEPExt.FSlopeAngle = 0;
                else
                    wsEPExt.FSlopeAngle = wallStructure.Geometry.SlopeAngle;
            }
            else
                wsEPExt.FSlopeAngle = 0;

            if (GlobalVar.Gravity)
            {
                if (wallStructure.Seismic.SeismicOn)
                {
                    // Gravity walls use the seismic angle when seismic loading is on; in static
                    // cases FPLinesExt is replaced only when FRho is positive. Non-gravity designs
                    // always use FRho.
                    wallStructure.GeoPts.FPLinesExt = wsEPExt.FindSlopeIntercept(wallStructure, wsEPExt.FRho_S, false);
                }
                else if (wsEPExt.FRho > 0.0)
                {
                    wallStructure.GeoPts.FPLinesExt = wsEPExt.FindSlopeIntercept(wallStructure, wsEPExt.FRho, false);
                }
            }
            else
            {
                wallStructure.GeoPts.FPLinesExt = wsEPExt.FindSlopeIntercept(wallStructure, wsEPExt.FRho, false);
            }
        }
        #endregion

        //IN-GROUND
        public virtual double GetHeight(double vht)
        {
            // Height left above vht; for example, Ht 3.0 with vht 0.6 gives 2.4.
            return WallStructureRef.Geometry.Ht - vht;
        }
    }
}
