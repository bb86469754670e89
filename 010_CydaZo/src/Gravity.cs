/*
 * Computes gravity retaining-wall quantities: block counts that reach a target height, a
 * fixed-order earth-pressure and moment pass, an equivalent backslope angle from the wall's
 * geometry points, and sliding and overturning factors of safety for two wall subclasses. All the
 * stability methods read and write one shared Results object returned by Routines.GetResultsData
 * for WallStructureRef. They read sums such as SumV, SumVs, Weight, Horiz, SumForcesDr and
 * SumMomDr, so those must already be filled before any stability method runs. Computed factors go
 * into OFoS or seisOFoS, and each bool result compares them with the required values in IFoS or
 * seisIFoS.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CydaZo.Routines;

namespace CydaZo {
    public partial class GravityDesign:WallDesign {

        /// <summary>
        /// Calculate number of Blocks above specified height
        /// </summary>
        /// <param name="wallHeight">Height</param>
        /// <param name="blkHt">Block Unit Height</param>
        /// <param name="capOffset">Vertical Offset for Block commpared to cap</param>
        /// <returns>Number and Height of blocks</returns>
        private Tuple<int, double> GetBlockCount(double wallHeight, double blkHt, double capOffset) {
            // Finds the smallest block count whose stacked height plus capOffset rises strictly
            // above wallHeight; Item2 is the block height alone, without the offset. Example:
            // wallHeight 1.0, blkHt 0.2, capOffset 0.05 gives 1.05 / 0.2 = 5.25, so 5 blocks, and
            // 5 * 0.2 + 0.05 = 1.05 > 1.0 returns (5, 1.0).
            Tuple<int, double> blkUnits;
            // Math.Truncate rounds toward zero, so the quotient's fraction is dropped before the
            // height check decides whether one more block is needed.
            int numBlocks = (int)Math.Truncate((wallHeight+capOffset) / blkHt);
            // The comparison is strict, so a stack that lands exactly on wallHeight gets one extra
            // block. Example: wallHeight 0.9, blkHt 0.2, no offset gives 4 blocks; 0.8 is not
            // above 0.9, so the result is (5, 1.0).
            if (numBlocks * blkHt + capOffset > wallHeight) {
                blkUnits = new Tuple<int, double>(numBlocks, numBlocks * blkHt);
            } else {
                blkUnits = new Tuple<int, double>(numBlocks +1 , (numBlocks+1) * blkHt);
            }

            return blkUnits;
        }

        /// <summary>
        /// Overload for a single cap of known height. The block count is based on the height left
        /// after the cap and offset are taken off. Item1 is always 0 here, and Item3 is the block
        /// height plus the cap height, without capOffset.
        /// </summary>
        private Tuple<int, int, double>GetBlockCount(double wallHeight, double blkHt, double capHeight, double capOffset) {
            Tuple<int, int, double> capUnits;
            // A negative remainder, when the cap and offset exceed wallHeight, truncates toward
            // zero, so -0.5 becomes 0 blocks.
            int numBlocks= (int)Math.Truncate((wallHeight - capHeight - capOffset) / blkHt);
            // Unlike the first overload, this test uses >=, so an exact fit keeps the lower count.
            // Example: wallHeight 1.0, blkHt 0.2, cap 0.1, offset 0 gives 4.5 truncated to 4; 0.8
            // + 0.1 = 0.9 < 1.0, so the result is (0, 5, 1.1).
            if (numBlocks * blkHt + capHeight+capOffset >= wallHeight) {
                capUnits=new Tuple<int, int, double>(0, numBlocks, numBlocks * blkHt + capHeight);
            } else {
                capUnits=new Tuple<int, int, double>(0, numBlocks + 1, (numBlocks + 1) * blkHt + capHeight);
            }

            return capUnits;
        }

        /// <summary>
        /// Chooses between two caps, given as indexes into GlobalVar.CapBlocks, and returns the
        /// chosen cap index, the block count and the height of blocks plus cap. It tries the short
        /// cap first, then the tall cap on the same block count, and otherwise adds one block under
        /// the short cap.
        /// </summary>
        private Tuple<int, int, double> GetBlockCount(double wallHeight, double blkHt, int capShort, int capTall, double capOffset) {
            Tuple<int, int, double> capUnits;
            // The base count comes from the short cap's height only; capOffset is left out here
            // and used only in the fit tests below.
            int numBlocks = (int)Math.Truncate((wallHeight - GlobalVar.CapBlocks[capShort].Height_M ) / blkHt);
            // When the two caps have equal height (Routines.EQ), only the short cap is considered,
            // so the result never names capTall.
            if (Routines.Routines.EQ(GlobalVar.CapBlocks[capShort].Height_M , GlobalVar.CapBlocks[capTall].Height_M )) {
                if (numBlocks * blkHt + GlobalVar.CapBlocks[capShort].Height_M + capOffset >= wallHeight) {
                    capUnits = new Tuple<int, int, double>(capShort, numBlocks, numBlocks * blkHt + GlobalVar.CapBlocks[capShort].Height_M);
                } else {
                    capUnits = new Tuple<int, int, double>(capShort, numBlocks + 1, (numBlocks + 1) * blkHt + GlobalVar.CapBlocks[capShort].Height_M);
                }
            } else if (numBlocks * blkHt + GlobalVar.CapBlocks[capShort].Height_M + capOffset >=wallHeight) {
                capUnits= new Tuple<int, int, double>(capShort, numBlocks, numBlocks * blkHt + GlobalVar.CapBlocks[capShort].Height_M);
            } else if (numBlocks * blkHt + GlobalVar.CapBlocks[capTall].Height_M + capOffset >= wallHeight) {
                // Example: wallHeight 0.98, blkHt 0.2, short cap 0.1, tall cap 0.2, offset 0 gives
                // (0.98 - 0.1) / 0.2 = 4.4, so 4 blocks. The short cap gives 0.9 < 0.98, and the
                // tall cap gives 1.0 >= 0.98, so the result is (capTall, 4, 1.0).
                capUnits = new Tuple<int, int, double>(capTall, numBlocks, numBlocks * blkHt + GlobalVar.CapBlocks[capTall].Height_M);
            } else {
                // Neither cap reaches wallHeight on numBlocks, so one more block is added and the
                // short cap is kept.
                capUnits=new Tuple<int, int, double>(capShort, numBlocks + 1, (numBlocks + 1) * blkHt + GlobalVar.CapBlocks[capShort].Height_M);
            }
           
            return capUnits;
        }

        /// <summary>
        /// Stage one calcualtions to set external earth pressures for one wall structure
        /// </summary>
        public virtual void SetEarthPressures() {
            // The design height is reset to the full wall height before the geometry is built from
            // it. The sliding methods further down compare DesignHt with Ht to decide whether to
            // check sliding within the wall.
            WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht;
            CalcGeometry((WallStructureRef.Geometry.DesignHt));

            // Soil blocks are added to the section before the earth forces are calculated for the
            // wall structure.
            Routines.Routines.AddSoilBlocks(this.Section, this.WallStructureRef);
            CalcEarthForces(WallStructureRef);

            //Calc All Horizontal and Vertical Forces
            CalcWeights();
            // The force steps run first, then the centers of mass, then the lever lengths, then
            // the moments, and finally the sums. Each group follows the one its grouping comment
            // says it builds on, so keep that order when adding steps.
            CalcVerticals();
            CalcHorizontals();

            //Find Center of Mass of 3 Key areas of Concern
            CalcCenterOfMassBlock();
            // Centers of mass are found for the block, then for soil 2, then for soil 0, in that
            // fixed sequence.
            CalcCenterOfMassSoil2();
            CalcCenterOfMassSoil0();

            //Find Length of Moments of each Key area
            CalcLengths();
            // Both the standard lever lengths and the center-based lengths are computed, and each
            // has a matching moment step and sum step below.
            CalcLengthsCenter();

            //Calculat the Overturning Moment for each Force
            CalcMoments();
            CalcMomentsCenter();

            //Add all the forces together
            SumForces();
            // The sums of forces and moments come last. The sliding and overturning methods read
            // those sums (SumV, SumMomDr and the rest) from the shared results.
            SumMoments();
            SumMomentsCenter();
        }

        /// <summary>
        /// Find the slope face beyond the important breaks
        /// </summary>
        /// <param name="wallStructureRef">The Wall Object </param>
        /// <param name="intZone">Whether the calculation is internal stability</param>
        /// <returns> Angle of face of slope</returns>
        public virtual double CalcEquivalentSlopeAngle(WallStructure wallStructureRef, bool intZone)
        {
            // Works in the geometry's own X/Y coordinates and returns radians. It draws a line
            // from a start point (point2) to a point (point1, point3) that lies a horizontal
            // distance of twice point2's height beyond a reference X. point3 is the slope's height
            // at that X, and the angle is the arctangent of rise over run between the two points.
            GeometryPoints geometryPoints = wallStructureRef.GeoPts;
            double SlopeAngle;
            PointF point2;
            float point1;
            float point3;
            PointF equivalent2 = new PointF(0.0f, 0.0f);
           if (intZone) {
                    point2 = new PointF(geometryPoints.GradeTop.X, geometryPoints.GradeTop.Y);
                    // point1 is the X coordinate that lies twice GradeTop's height beyond
                    // GradeTop.X. Example: GradeTop (0.5, 2.0) gives point1 = 4.5.
                    point1 = 2 * point2.Y + geometryPoints.GradeTop.X;
                    // If the slope ends (SlopeOff) before point1, the ground is flat at SlopeOff.Y
                    // out there. Otherwise the height is projected along the slope from SlopeToe
                    // using the tangent of the slope angle.
                    if (geometryPoints.SlopeOff.X < point1){
                        point3 = geometryPoints.SlopeOff.Y;
                    }else{
                        point3 = (float)((point1 - geometryPoints.SlopeToe.X) * Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geometryPoints.SlopeToe.Y);
                    }
                    equivalent2 = new PointF(point1, point3);
                // A zero slope angle returns 0 before any division is attempted.
                if (wallStructureRef.Geometry.SlopeAngle == 0.0)
                        return 0.0;
                    // When the slope starts right at GradeTop and runs past point1, the full slope
                    // angle is returned unchanged.
                    if (Routines.Routines.EQ(geometryPoints.SlopeToe.X, geometryPoints.GradeTop.X) && geometryPoints.SlopeOff.X >= point1)
                        return wallStructureRef.Geometry.SlopeAngle;
                    // Example: GradeTop (0.5, 2.0), SlopeToe (1.0, 2.0), SlopeOff (3.0, 3.0) and a
                    // slope tangent of 0.5 give point1 = 4.5. SlopeOff.X < 4.5, so the height
                    // there is 3.0, and the angle is atan((3.0 - 2.0) / (4.5 - 0.5)) = atan(0.25),
                    // about 0.245 rad.
                    if (geometryPoints.SlopeOff.X >= equivalent2.X)
                        SlopeAngle = Math.Atan((equivalent2.Y - point2.Y) / (equivalent2.X - point2.X));
                    else
                        SlopeAngle = Math.Atan((geometryPoints.SlopeOff.Y - point2.Y) / (equivalent2.X - point2.X));
                    return SlopeAngle;
            } else {
                // For the external case the start point comes from the back of the mass, and the
                // horizontal reference is CalcReinEndBottom.X instead of GradeTop.X.
                point2 = this.GetPointAtBackOfMass(wallStructureRef);
                point1 = 2f * point2.Y + geometryPoints.CalcReinEndBottom.X;

                // The first two cases both take SlopeOff.Y: either the slope ends before the
                // reinforcement end or it ends before point1. Only a slope that runs past point1
                // is projected from SlopeToe.
                if (geometryPoints.SlopeOff.X <= geometryPoints.CalcReinEndBottom.X) {
                    point3 = geometryPoints.SlopeOff.Y;
                } else if (geometryPoints.SlopeOff.X < point1){
                    point3 = geometryPoints.SlopeOff.Y;
                }else{
                    point3 = (float)((point1 - geometryPoints.SlopeToe.X) * Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geometryPoints.SlopeToe.Y);
                }

                equivalent2 = new PointF(point1, point3);

                // A flat slope, or one that ends at or before CalcReinEndBottom.X, gives an
                // equivalent angle of 0.
                if (wallStructureRef.Geometry.SlopeAngle == 0.0 || geometryPoints.SlopeOff.X <= geometryPoints.CalcReinEndBottom.X)
                    return 0.0;
                // If the slope starts at or before the reference X and still runs past point1, the
                // whole zone lies on the slope, so the slope angle itself is returned.
                if (geometryPoints.SlopeToe.X <= geometryPoints.CalcReinEndBottom.X && geometryPoints.SlopeOff.X >= point1)
                    return wallStructureRef.Geometry.SlopeAngle;
                // In all the remaining cases the angle is the arctangent from point2 to
                // equivalent2. Note that equivalent2.Y already holds SlopeOff.Y whenever the slope
                // ends before point1.
                if (geometryPoints.SlopeToe.X <= geometryPoints.CalcReinEndBottom.X) {
                    if (geometryPoints.SlopeOff.X >= equivalent2.X)
                        SlopeAngle = Math.Atan((equivalent2.Y - point2.Y) / (equivalent2.X - point2.X));
                    else
                        SlopeAngle = Math.Atan((geometryPoints.SlopeOff.Y - point2.Y) / (equivalent2.X - point2.X));
                    return SlopeAngle;
                } else {
                    if (geometryPoints.SlopeOff.X > equivalent2.X) {
                        SlopeAngle = Math.Atan((equivalent2.Y - point2.Y) / (equivalent2.X - point2.X));
                        return SlopeAngle;
                    } else {
                        SlopeAngle = Math.Atan((equivalent2.Y - point2.Y) / (equivalent2.X - point2.X));
                        return SlopeAngle;
                    }
                }
            

            }
        }

        /// <summary>
        /// inteamediate stepf dor calculating SlopeAngle
        /// </summary>
        private PointF GetPointAtBackOfMass(WallStructure wallStructureRef) {
            // Returns the point on the ground directly above BottomBack.X. Starting from (0, 0),
            // it returns (0, 0) when the slope ends at or before BottomBack.X.
            PointF point1 = new PointF(0.0f, 0.0f);
            GeometryPoints geometryPoints = wallStructureRef.GeoPts;
            // When the slope crosses BottomBack.X, the height is GradeTop.Y plus the rise from
            // SlopeToe. Example: BottomBack.X 1.2, SlopeToe.X 0.5, GradeTop.Y 2.0 and tangent 0.5
            // give (1.2, 2.35).
            if (geometryPoints.SlopeToe.X <= geometryPoints.BottomBack.X && geometryPoints.SlopeOff.X > geometryPoints.BottomBack.X)
                point1 = new PointF(geometryPoints.BottomBack.X, (float)((geometryPoints.BottomBack.X - geometryPoints.SlopeToe.X) * Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geometryPoints.GradeTop.Y));
            else if (geometryPoints.SlopeToe.X > geometryPoints.BottomBack.X)
                point1 = new PointF(geometryPoints.BottomBack.X, geometryPoints.SlopeToe.Y);
            // When the slope starts beyond BottomBack.X, the point takes SlopeToe.Y, because the
            // ground above the back of the mass is still level.
            return point1;
        }
    }

    /// <summary>
    /// Variant of GravityNCMA97 that replaces the in-wall and base-block sliding checks with a
    /// split of vertical load between concrete and infill.
    /// </summary>
    public class GravityNCMA97Gravix : GravityNCMA97 {
        public GravityNCMA97Gravix(Section section)
            : base(section) {
            // The base constructor runs first, so this assignment overrides any design method the
            // base set on the section.
            section.DesignMethod = TDesignMethod.NCMA_09_3rd_Ed;
        }

        public override bool CalcSliding() {
            // Sliding dispatch is left entirely to GravityNCMA97; only the two methods below
            // differ.
            return base.CalcSliding();
        }

        public override bool CalcSlidingInWall() {
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            bool flag = true;
            // Reads the last entry of WallRows, so at least one row must exist, or the index
            // throws ArgumentOutOfRangeException.
            double num1 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            // With IgnoreInterUnitShear set, the last row's Intercept_M adds nothing to
            // resistance.
            if (GlobalVar.Preferences.IgnoreInterUnitShear)
                num1 = 0.0;
            double num2 = 0.8;
            // Weight[7] and Weight[26] are taken off the vertical load before friction is applied.
            // The same two indexes are deducted in every sliding method in this document.
            double num3 = resultsData.Weight[7] + resultsData.Weight[26];
            // A quarter of SumV is treated as bearing on concrete, with friction coefficient 0.8.
            // Three quarters bears on infill, with friction tan(InFillSoil.Phi). The deducted
            // weight is split in the same 25/75 ratio.
            resultsData.SumForceOnConcrete = 0.25 * resultsData.SumV;
            resultsData.SumForceOnInfill = 0.75 * resultsData.SumV;
            resultsData.SumForcesReConcrete = (resultsData.SumForceOnConcrete - 0.25 * num3) * num2;
            // Example: SumV 100, deduction 20 and infill Phi 30 degrees (tan 0.577) give a
            // concrete share of (25 - 5) * 0.8 = 16 and an infill share of (75 - 15) * 0.577 =
            // 34.6.
            resultsData.SumForcesReInfill = (resultsData.SumForceOnInfill - 0.75 * num3) * Math.Tan(WallStructureRef.InFillSoil.Phi);
            resultsData.SumForcesRe = resultsData.SumForcesReConcrete + resultsData.SumForcesReInfill + num1;
            // Horiz[23] is subtracted from resistance, not added to the driving force. Continuing
            // the example with intercept 5 and Horiz[23] 2 gives SumForcesRe = 53.6.
            resultsData.SumForcesRe -= resultsData.Horiz[23];
            // The factor is resistance over SumForcesDr, for example 53.6 / 30 = 1.79. A zero
            // SumForcesDr gives an infinite or NaN double, not an exception.
            WallStructureRef.OFoS.Sliding = resultsData.SumForcesRe / resultsData.SumForcesDr;
            // With seismic on, the seismic block-on-block result is folded into the returned flag.
            // The static check below can only turn it false.
            if (WallStructureRef.Seismic.SeismicOn)
                flag = CalcSlidingForSeismicBlockBlock();
            // Equality with the required factor passes, because only a strictly lower value fails.
            if (!flag || WallStructureRef.OFoS.Sliding < WallStructureRef.IFoS.Sliding)
                flag = false;
            return flag;
        }

        public override bool CalcSlidingAtBaseBlock() {
            bool flag = true;
            double num1 = 0.8;
            // The friction angle for the infill share is the lower of the infill and leveling-pad
            // angles. A pad thinner than Util.ft_mt(0.25) uses the foundation angle instead.
            double val1 = Math.Min(WallStructureRef.InFillSoil.Phi, WallStructureRef.LevelingPadSoil.Phi);
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.25))
                val1 = WallStructureRef.FoundationSoil.Phi;
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure earthPressureExternal = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            double num2 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            double num3 = resultsData.Weight[7] + resultsData.Weight[26];
            // A thick pad applies 0.8 * tan(pad Phi) to the 25 percent share and tan(min angle) to
            // the 75 percent share. Example: net load 80, pad 36 degrees (0.727) and infill 30
            // degrees (0.577) give 11.6 + 34.6 = 46.3.
            if (WallStructureRef.Geometry.LpThickness >= Util.ft_mt(0.25)) {
                double num4 = Math.Min(WallStructureRef.InFillSoil.Phi, WallStructureRef.LevelingPadSoil.Phi);
                resultsData.SumForcesRe = (resultsData.SumV - num3) * 0.25 * num1 * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) + (resultsData.SumV - num3) * 0.75 * Math.Tan(val1);
            } else {
                // A thin pad uses the foundation angle for both shares, because val1 was already
                // switched to the foundation Phi above.
                resultsData.SumForcesRe = (resultsData.SumV - num3) * 0.25 * num1 * Math.Tan(WallStructureRef.FoundationSoil.Phi) + (resultsData.SumV - num3) * 0.75 * Math.Tan(val1);
            }
            // The same Horiz[23] deduction as in the in-wall check. Passive wall resistance is
            // added only when the PassiveDepth preference is on.
            resultsData.SumForcesRe -= resultsData.Horiz[23];
            if (GlobalVar.Preferences.PassiveDepth)
                resultsData.SumForcesRe += earthPressureExternal.CalcPpWall(WallStructureRef, false);
            // The base result is written to both SlidingBase and Sliding, so it replaces any
            // in-wall value computed earlier. No seismic check runs in this method.
            WallStructureRef.OFoS.SlidingBase = resultsData.SumForcesRe / resultsData.SumForcesDr;
            WallStructureRef.OFoS.Sliding = WallStructureRef.OFoS.SlidingBase;
            if (WallStructureRef.OFoS.SlidingBase < WallStructureRef.IFoS.Sliding)
                flag = false;
            return flag;
        }
    }
    /// <summary>
    /// Variant of GravityNCMA97 with its own rules for sliding, seismic sliding and overturning.
    /// The seismic methods here share intermediate sums through the Results object.
    /// </summary>
    public class GravityNCMA97MagnumStone : GravityNCMA97 {
        public GravityNCMA97MagnumStone(Section section)
            : base(section) {
            section.DesignMethod = TDesignMethod.NCMA_09_3rd_Ed;
        }

        public override bool CalcSliding() {
            bool flag = true;
            // With foundation sliding turned off, SlidingFndn is given the value 100, the same
            // ceiling this class uses for overturning.
            if (!GlobalVar.Preferences.SlidingOnFoundation)
                WallStructureRef.OFoS.SlidingFndn = 100.0;
            // A design height below the full height (Routines.LT) means the wall is checked for
            // sliding between blocks. Otherwise it is checked at the base block. Both remaining
            // branches make the same calls.
            if (Routines.Routines.LT(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht)) {
                if (!CalcSlidingInWall())
                    flag = false;
                // CalcSlidingInWall already runs the seismic block-on-block check when seismic is
                // on, so with seismic on that check runs a second time here.
                if (WallStructureRef.Seismic.SeismicOn) {
                    if (!CalcSlidingForSeismicBlockBlock())
                        flag = false;
                }
            } else if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete || GlobalVar.Preferences.SlidingOnFoundation) {
                // Base-block sliding is paired with the seismic block-on-leveling-pad check. Any
                // failing step makes the overall result false, but every step still runs.
                if (!CalcSlidingAtBaseBlock())
                    flag = false;
                if (WallStructureRef.Seismic.SeismicOn) {
                    if (!CalcSlidingForSeismicBlockLevelingPad())
                        flag = false;
                }
            } else {

                if (!CalcSlidingAtBaseBlock())
                    flag = false;
                if (WallStructureRef.Seismic.SeismicOn) {
                    if (!CalcSlidingForSeismicBlockLevelingPad())
                        flag = false;
                }
            }
            return flag;
        }

        public override bool CalcSlidingInWall() {
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure earthPressureExternal = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool flag = true;
            double num1 = 0.8;
            double num2;
            // When the block vendor's company name passes Routines.CheckName, the last row's
            // Intercept_M is multiplied by the number of blocks in that row. Otherwise a single
            // intercept is used.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK")) {
                num2 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks.Count;
            } else {

                num2 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            }

            double num3 = resultsData.Weight[7] + resultsData.Weight[26];
            // Unlike the Gravix version, the intercept here is never zeroed by
            // IgnoreInterUnitShear, and all of the net vertical load uses the 0.8 coefficient.
            resultsData.SumVSliding = resultsData.SumV - num3;
            // The hollow test reads the first block of the last row. A hollow unit also loses 0.2
            // * Vert[0]. Example: SumV 100, deduction 20 and Vert[0] 30 give 74, and 74 * 0.8 =
            // 59.2 before the intercept is added.
            if (WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks[0].HollowUnit) {
                resultsData.SumVSliding = resultsData.SumV - num3 - (0.2) * resultsData.Vert[(0)];
                resultsData.SumForcesReConcrete = resultsData.SumVSliding * num1;
                resultsData.SumForcesRe = resultsData.SumForcesReConcrete + num2;
            } else {
                resultsData.SumForcesReConcrete = resultsData.SumVSliding * num1;
                resultsData.SumForcesRe = resultsData.SumForcesReConcrete + num2;
            }

            // Here passive resistance (under PassiveDepth) is added before Horiz[23] is
            // subtracted. Addition order does not change the sum.
            if (GlobalVar.Preferences.PassiveDepth)
                resultsData.SumForcesRe += earthPressureExternal.CalcPpWall(WallStructureRef, false);
            resultsData.SumForcesRe -= resultsData.Horiz[23];
            WallStructureRef.OFoS.Sliding = resultsData.SumForcesRe / resultsData.SumForcesDr;
            // Same combining rule as the Gravix in-wall check: the seismic flag is taken first,
            // and the static factor can only turn it false.
            if (WallStructureRef.Seismic.SeismicOn)
                flag = CalcSlidingForSeismicBlockBlock();
            if (!flag || WallStructureRef.OFoS.Sliding < WallStructureRef.IFoS.Sliding)
                flag = false;
            return flag;
        }

        public override bool CalcSlidingAtBaseBlock() {
            bool flag = true;
            // The Phi chosen here is replaced by Item1 of the leveling-pad interaction coefficient
            // two lines below. Item3 supplies the base friction multiplier.
            double val1 = WallStructureRef.LevelingPadSoil.Phi;
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.25))
                val1 = WallStructureRef.FoundationSoil.Phi;
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure earthPressureExternal = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            Tuple<double, double, double> lpInteractionCoefficient = CydaZo.Routines.Routines.GetLevelingPadInteractionCoefficient(WallStructureRef);
            val1 = lpInteractionCoefficient.Item1;
            double num1 = lpInteractionCoefficient.Item3;

            // Only a gravel pad on soil without friction factors multiplies the coefficient by
            // tan(Item1). Example: Item3 0.8 with Item1 36 degrees gives 0.8 * 0.727 = 0.58.
            if (!WallStructureRef.FoundationSoil.UseFrictionFactors) {
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
                    num1 *= Math.Tan(val1);
            }
            // A tilt of 2 degrees or more sets the multiplier to exactly 1.0, overriding every
            // earlier choice. The seismic leveling-pad check uses a strict > for its tilt test.
            if (WallStructureRef.Geometry.Tilt >= Util.Radians(2)) {
                num1 = 1.0;
            }
            // This hollow test reads the last row itself, not its first block. The split into num6
            // and num4 adds back up to SumV.
            if (WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].HollowUnit) {
                double num2 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks[0].Height_M;
                double num6 = resultsData.SumV - resultsData.Vert[0];
                double num4 = resultsData.Vert[0];
                double num3 = resultsData.Weight[7] + resultsData.Weight[26];
                // Example: net load 80 with multiplier 0.58 gives 46.5 before Horiz[23] is
                // subtracted; with tilt of 2 degrees or more it gives 80.
                resultsData.SumForcesRe = (num6 + num4 - num3) * num1;
                resultsData.SumForcesRe -= resultsData.Horiz[23];
            } else {
                double num2 = resultsData.Weight[7] + resultsData.Weight[26];
                resultsData.SumForcesRe = (resultsData.SumV - num2) * num1;
                resultsData.SumForcesRe -= resultsData.Horiz[23];
            }

            if (GlobalVar.Preferences.PassiveDepth)
                resultsData.SumForcesRe += earthPressureExternal.CalcPpWall(WallStructureRef, false);
            // As in the Gravix version, SlidingBase and Sliding both receive the base-block
            // factor.
            WallStructureRef.OFoS.SlidingBase = resultsData.SumForcesRe / resultsData.SumForcesDr;
            WallStructureRef.OFoS.Sliding = WallStructureRef.OFoS.SlidingBase;
            if (WallStructureRef.OFoS.SlidingBase < WallStructureRef.IFoS.Sliding)
                flag = false;
            return flag;
        }

        public override bool CalcSlidingAtBaseOfLevelingPad() {
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure earthPressureExternal = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            // Cohesion acts over BottomBack.X plus the pad widths. The NoCohesionOnSliding
            // preference removes it.
            double num1 = GlobalVar.Preferences.NoCohesionOnSliding ? 0.0 : WallStructureRef.FoundationSoil.Coh;
            // Computes foundation sliding below the leveling pad from SumV1, the foundation Phi
            // and cohesion. Unlike the base-block check, no Horiz[23] deduction is made here.
            double num2 = resultsData.Weight[7] + resultsData.Weight[26];
            resultsData.SumForcesRe1 = (resultsData.SumV1 - num2) * Math.Tan(WallStructureRef.FoundationSoil.Phi) + num1 * (WallStructureRef.GeoPts.BottomBack.X + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear);
            // Passive terms apply only under PassiveResistance. PassiveDepth takes precedence and
            // uses CalcPpWall; otherwise SlidingOnFoundation adds CalcPp. At most one of the two
            // is added.
            if (GlobalVar.Preferences.PassiveResistance) {
                if (GlobalVar.Preferences.PassiveDepth) {
                    resultsData.SumForcesRe1 += earthPressureExternal.CalcPpWall(WallStructureRef, false);
                } else if (GlobalVar.Preferences.SlidingOnFoundation) {
                    resultsData.SumForcesRe1 += earthPressureExternal.CalcPp(WallStructureRef);
                }
            }
            WallStructureRef.OFoS.SlidingFndn = resultsData.SumForcesRe1 / resultsData.SumForcesDr;
            // Strictly greater is required here, so equality fails, whereas the base-block checks
            // pass at equality.
            return WallStructureRef.OFoS.SlidingFndn > WallStructureRef.IFoS.Sliding;
        }

        public override bool CalcSlidingForSeismic() {
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            bool flag = false;
            // The returned flag comes from the block-on-block check alone. The foundation check
            // below runs for its side effects, and its bool is discarded.
            bool sliding = CalcSlidingForSeismicBlockBlock();
            CalcSlidingForSeismicFoundation();
            // SumForcesReSFndn is not set by either call above. It holds whatever an earlier
            // CalcSlidingForSeismicBlockLevelingPad left in the shared results. A pad of
            // Util.ft_mt(0.5) or thicker, unless it is concrete, gets the value 100.
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
                WallStructureRef.seisOFoS.SlidingFndn = resultsData.SumForcesReSFndn / resultsData.SumForcesDrS;
            else
                WallStructureRef.seisOFoS.SlidingFndn = 100.0;
            flag = sliding;
            return flag;
        }

        public override bool CalcSlidingForSeismicBlockLevelingPad() {
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure earthPressureExternal = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool flag = false;
            double a1 = 0.0;
            double c = 0.0;
            // Picks the interface angle: atan(tan(Phi)) equals the pad Phi for a gravel pad tilted
            // more than 2 degrees. An untilted gravel pad gets atan(0.8 tan Phi), and any other
            // pad gets atan(0.8). The cohesion c is 0 in every case.
            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel) {
                if (WallStructureRef.Geometry.Tilt > Util.Radians(2.0)) {
                    a1 = Math.Atan(Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                    c = 0.0;
                } else {
                    a1 = Math.Atan(0.8 * Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                    c = 0.0;
                }
            } else {
                a1 = Math.Atan(0.8);
                c = 0.0;
            }
            double num1 = resultsData.Weight[7] + resultsData.Weight[26];
            // Soil with friction factors multiplies the net seismic load by FrictionFactors
            // directly. Otherwise tan(a1) is used, for example 0.8 * tan(34 degrees) = 0.54 for an
            // untilted gravel pad. Both paths add Horiz[24] and subtract Horiz[23].
            if (WallStructureRef.FoundationSoil.UseFrictionFactors) {
                resultsData.SumForcesReS = (resultsData.SumVs - num1) * WallStructureRef.FoundationSoil.FrictionFactors;
                resultsData.SumForcesReS += resultsData.Horiz[24];
                resultsData.SumForcesReS -= resultsData.Horiz[23];
            } else {
                resultsData.SumForcesReS = (resultsData.SumVs - num1) * Math.Tan(a1) + c * WallStructureRef.GeoPts.BottomBack.X;
                resultsData.SumForcesReS += resultsData.Horiz[24];
                resultsData.SumForcesReS -= resultsData.Horiz[23];
            }

            // The foundation resistance uses SumVs1 with the foundation Phi and cohesion over
            // BottomBack.X, plus CalcPp in this first pass.
            resultsData.SumForcesReSFndn = (resultsData.SumVs1 - num1) * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X;
            resultsData.SumForcesReSFndn += resultsData.Horiz[24];
            resultsData.SumForcesReSFndn -= resultsData.Horiz[23];
            resultsData.SumForcesReSFndn += earthPressureExternal.CalcPp(WallStructureRef);
            // SlidingBase and Sliding both receive the seismic pad factor. The returned flag
            // depends only on Sliding.
            WallStructureRef.seisOFoS.SlidingBase = resultsData.SumForcesReS / resultsData.SumForcesDrS;
            WallStructureRef.seisOFoS.Sliding = WallStructureRef.seisOFoS.SlidingBase;
            // A thin or concrete pad takes the smaller of the pad and foundation resistances for
            // SlidingFndn. Thicker non-concrete pads get the value 100.
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
                WallStructureRef.seisOFoS.SlidingFndn = Math.Min(resultsData.SumForcesReS, resultsData.SumForcesReSFndn) / resultsData.SumForcesDrS;
            else
                WallStructureRef.seisOFoS.SlidingFndn = 100.0;
            // What this method leaves in SumForcesReSFndn and seisOFoS.SlidingFndn comes from this
            // second computation, which has no CalcPp term. CalcSlidingForSeismic later reads that
            // stored sum.
            resultsData.SumForcesReSFndn = (resultsData.SumVs1 - num1) * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X;
            resultsData.SumForcesReSFndn += resultsData.Horiz[24];
            resultsData.SumForcesReSFndn -= resultsData.Horiz[23];
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
                WallStructureRef.seisOFoS.SlidingFndn = Math.Min(resultsData.SumForcesReS, resultsData.SumForcesReSFndn) / resultsData.SumForcesDrS;
            else
                WallStructureRef.seisOFoS.SlidingFndn = 100.0;
            // Strict comparison: a seismic sliding factor equal to the required one fails.
            flag = WallStructureRef.seisOFoS.Sliding > WallStructureRef.seisIFoS.Sliding;
            return flag;
        }

        public override bool CalcSlidingForSeismicBlockBlock() {
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure earthPressureExternal = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool flag = false;
            // Math.Tan is applied to num1, whether it is the 0.6 default or, for SRW stacking, the
            // last row's Slope.
            double num1 = 0.6;
            if (GlobalVar.BlockVendor.BlockType.StackMethod == TStackMethod.SRW)
                num1 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Slope;
            double num2;
            // The intercept rule is the same as in CalcSlidingInWall, based on the vendor's
            // company name passing Routines.CheckName.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK")) {
                num2 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks.Count;
            } else {
                num2 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            }

            double num3 = resultsData.Weight[7] + resultsData.Weight[26];
            // Example: net seismic load 80 and tan(0.6) = 0.684 give 54.7 plus the intercept.
            // CalcPpWall is always added here, with no PassiveDepth check and no Horiz[23]
            // deduction.
            resultsData.SumForcesReS = (resultsData.SumVs - num3) * Math.Tan(num1) + num2;
            resultsData.SumForcesReS += earthPressureExternal.CalcPpWall(WallStructureRef, false);
            WallStructureRef.seisOFoS.Sliding = resultsData.SumForcesReS / resultsData.SumForcesDrS;
            // Only seisOFoS.Sliding is written. The result passes only when it strictly exceeds
            // seisIFoS.Sliding.
            flag = WallStructureRef.seisOFoS.Sliding > WallStructureRef.seisIFoS.Sliding;
            return flag;
        }

        public override bool CalcSlidingForSeismicFoundation() {
            bool flag = false;
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure earthPressureExternal = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            double a1;
            // The weight deduction comes from the main results even in the leveling-pad branch,
            // where the other terms come from ResultData_LvlPd.
            double num1 = resultsData.Weight[7] + resultsData.Weight[26];
            // Branches on Routines.GetCalcLevelingPad, which is called again inside with the same
            // argument.
            if (CydaZo.Routines.Routines.GetCalcLevelingPad(WallStructureRef)) {
                a1 = Math.Atan(0.8);
                if (CydaZo.Routines.Routines.GetCalcLevelingPad(WallStructureRef)) {
                    // Foundation resistance under the pad is built from ResultData_LvlPd's SumVs1
                    // and Horiz[23] plus CalcPp, then divided by that object's SumForcesDr.
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 = (WallStructureRef.ResultData_LvlPd.SumVs1 - num1) * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X;
                    resultsData.SumForcesRe += earthPressureExternal.CalcPpWall(WallStructureRef, false);
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 -= WallStructureRef.ResultData_LvlPd.Horiz[23];
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 += earthPressureExternal.CalcPp(WallStructureRef);
                    WallStructureRef.seisOFoS.SlidingFndn = WallStructureRef.ResultData_LvlPd.SumForcesRe1 / WallStructureRef.ResultData_LvlPd.SumForcesDr;
                } else {
                    a1 = WallStructureRef.LevelingPadSoil.Phi;
                    double num2 = 0.0;
                    resultsData.SumForcesReSLRFD_S1a = (resultsData.SumVs - num1) * Math.Tan(a1) + num2 * WallStructureRef.GeoPts.BottomBack.X;
                    resultsData.SumForcesRe -= resultsData.Horiz[23];
                    resultsData.SumForcesRe += earthPressureExternal.CalcPpWall(WallStructureRef, false);
                    resultsData.SumForcesRe -= resultsData.Horiz[23];
                    WallStructureRef.seisOFoS.SlidingBase = resultsData.SumForcesRe / resultsData.SumForcesDr;
                    WallStructureRef.seisOFoS.Sliding = WallStructureRef.seisOFoS.SlidingBase;
                }
            } else {
                // Writes resultsData.SumForcesRe1, the same field CalcSlidingAtBaseOfLevelingPad
                // fills, so whichever of the two runs last decides what stays there.
                if (WallStructureRef.FoundationSoil.UseFrictionFactors) {
                    a1 = Math.Atan(WallStructureRef.FoundationSoil.FrictionFactors);
                } else {
                    a1 = WallStructureRef.FoundationSoil.Phi;
                }
                // Cohesion acts over BottomBack.X plus both pad widths, with no
                // NoCohesionOnSliding check here.
                resultsData.SumForcesRe1 = (resultsData.SumVs1 - num1) * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh * (WallStructureRef.GeoPts.BottomBack.X + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear);
                resultsData.SumForcesRe1 -= resultsData.Horiz[23];
                resultsData.SumForcesRe1 += earthPressureExternal.CalcPp(WallStructureRef);
                // Divides by the seismic SumForcesDrS.
                WallStructureRef.seisOFoS.SlidingFndn = resultsData.SumForcesRe1 / resultsData.SumForcesDrS;
            }
            // Equality passes, and the requirement compared is seisIFoS.SlidingFndn rather than
            // Sliding.
            if (WallStructureRef.seisOFoS.SlidingFndn >= WallStructureRef.seisIFoS.SlidingFndn)
                flag = true;
            return flag;
        }

        public override bool CalcOverturning() {
            Results resultsData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            double num1 = 0.0;
            // The overturning factor is |SumMomRe / SumMomDr| capped at 100. A zero or negative
            // driving moment gives 100 outright. Example: 150 / 60 = 2.5.
            if (resultsData.SumMomDr > 0.0) {
                // Both Gravity branches compute the same ratio. The flag matters only for where
                // the result is stored below.
                if (GlobalVar.Gravity) {
                    num1 = Math.Abs(resultsData.SumMomRe / resultsData.SumMomDr);
                    if (num1 > 100.0)
                        num1 = 100.0;
                } else if (resultsData.SumMomDr > 0.0) {
                    num1 = Math.Abs(resultsData.SumMomRe / resultsData.SumMomDr);
                    if (num1 > 100.0)
                        num1 = 100.0;
                }
            } else {
                num1 = 100.0;
            }
            // Gravity walls record the factor in both Gr_Overturning and Overturning; other walls
            // record only Overturning.
            if (GlobalVar.Gravity) {
                WallStructureRef.OFoS.Gr_Overturning = num1;
                WallStructureRef.OFoS.Overturning = num1;
            } else {
                WallStructureRef.OFoS.Overturning = num1;
            }

            double num2 = 0.0;
            // With seismic on, the seismic ratio follows the same cap-at-100 rule, and the
            // resisting and driving seismic moments are copied to the results for reporting.
            if (WallStructureRef.Seismic.SeismicOn) {
                if (resultsData.SumMomDrS > 0.0) {
                    num2 = Math.Abs(resultsData.SumMomReS / resultsData.SumMomDrS);
                    if (num2 > 100.0)
                        num2 = 100.0;
                } else {
                    num2 = 100.0;
                }
                resultsData.ResistingMomentS = resultsData.SumMomReS;
                resultsData.DrivingMomentS = resultsData.SumMomDrS;
                if (GlobalVar.Gravity) {
                    WallStructureRef.seisOFoS.Gr_Overturning = num2;
                    // This class's constructor sets NCMA_09_3rd_Ed, so the Gr_Overturning
                    // thresholds apply unless DesignMethod is changed afterwards. Other methods
                    // switch to the _Internal thresholds when BottomBack.Y exceeds 0.1.
                    if (!(Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)) {
                        // In every seismic comparison the seismic factor is rounded to two places
                        // with Math.Round, which uses round-half-to-even by default, and passes at
                        // equality. The static factor must be strictly greater.
                        if (WallStructureRef.GeoPts.BottomBack.Y > 0.1) {
                            if (!(Math.Round(num2, 2) >= WallStructureRef.seisIFoS.Gr_Overturning_Internal) || !(num1 > WallStructureRef.IFoS.Gr_Overturning_Internal))
                                return false;
                            else
                                return true;
                        } else if (!(Math.Round(num2, 2) >= WallStructureRef.seisIFoS.Gr_Overturning) || !(num1 > WallStructureRef.IFoS.Gr_Overturning))
                            return false;
                        else
                            return true;
                    } else if (!(Math.Round(num2, 2) >= WallStructureRef.seisIFoS.Gr_Overturning) || !(num1 > WallStructureRef.IFoS.Gr_Overturning))
                        return false;
                    else
                        return true;
                } else {
                    // For non-gravity walls the stored seismic overturning value is already
                    // rounded, and the static factor is rounded before its strict comparison.
                    WallStructureRef.seisOFoS.Overturning = Math.Round(num2, 2);
                    if (!(Math.Round(num2, 2) >= WallStructureRef.seisIFoS.Overturning) || !(Math.Round(num1, 2) > WallStructureRef.IFoS.Overturning))
                        return false;
                    else
                        return true;
                }
            } else if (WallStructureRef.WallRows.Count > 1) {
                // Without seismic, only walls with more than one row are checked. A single-row or
                // empty wall returns true without any comparison, while the seismic path above
                // never checks the row count.
                if (GlobalVar.Gravity) {
                    // Static-only checks round the factor to two places and pass at equality.
                    // BottomBack.Y above 0.1 selects the Gr_Overturning_Internal requirement.
                    if (WallStructureRef.GeoPts.BottomBack.Y > 0.1) {
                        if (!(Math.Round(num1, 2) >= WallStructureRef.IFoS.Gr_Overturning_Internal))
                            return false;
                        else
                            return true;
                    } else if (!(Math.Round(num1, 2) >= WallStructureRef.IFoS.Gr_Overturning))
                        return false;
                    else
                        return true;
                } else
                    return Math.Round(num1, 2) >= WallStructureRef.IFoS.Overturning;
            } else
                return true;
        }

    }

}
