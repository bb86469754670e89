/*
 * Lays out a stacked-block gravity wall one course at a time, from the top down, and checks each
 * partial wall for sliding and eccentricity. Layout works out the course count and the starting
 * height, builds the top row in CalcFirstRow, then builds each lower row in CalcNextRows. Every
 * row adds one wall-structure snapshot to SectionStiffness.WallStructuresStiffness, and snapshot i
 * gets a copy of the previous snapshot's row list plus the new row. When a snapshot fails
 * Calculate, NewCalcMethod swaps or adds units and retries. The WallStructureStiffness field is
 * shared by all these methods and is repointed as snapshots are created, so Calculate always
 * checks whichever snapshot was selected last. FinishLayout then copies the results of the last
 * wall structure onto the section's main structure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using CydaZo.Routines;

namespace CydaZo
{
    /// <summary>
    /// Gravity-wall design that runs the inherited LRFD calculation steps on stiffness-specific
    /// section and wall-structure objects, keeping its own typed references next to those held by
    /// the base class.
    /// </summary>
    public class GravitySimplifiedStiffness : GravityLrfd2020Design
    {
        /// <summary>
        /// Section whose WallStructuresStiffness list gets one snapshot per laid row; its
        /// WallStructureStiffness property is the main structure that FinishLayout fills with
        /// results.
        /// </summary>
        private SectionSimplifiedStiffness SectionStiffness;
        /// <summary>
        /// The wall structure that Calculate and its steps currently read and write. CalcFirstRow,
        /// CopyWallStructures and Layout repoint it, so its target changes as the layout proceeds.
        /// </summary>
        private WallStructureSStiffness WallStructureStiffness;

        public GravitySimplifiedStiffness(SectionSimplifiedStiffness sectionStiffness)
            : base(sectionStiffness)
        {
            // The design method is set on the incoming section before it is stored. The wall
            // structure is read from the section as it stands at construction, so it can still be
            // null; Layout tests for that case.
            sectionStiffness.DesignMethod       = TDesignMethod.AASHTO_2020_STIFFNESS;
            SectionStiffness                    = sectionStiffness;
            WallStructureStiffness              = SectionStiffness.WallStructureStiffness;
        }

        public void CalcInitialize(SectionSimplifiedStiffness sectionStiffness, WallStructureSStiffness wallStructureStiffness)
        {
            // The base class is initialised first, and then both fields are rebound. Calculate
            // passes in the current field values, so each calculation starts from the snapshot
            // that is selected at that moment.
            base.CalcInitialize(sectionStiffness, wallStructureStiffness);
            SectionStiffness                    = sectionStiffness;
            WallStructureStiffness              = wallStructureStiffness;
            // Calculate calls this method on every pass, so FRho and FRho_S start at zero on each
            // pass instead of keeping the values from the previous one.
            WallStructureStiffness.InternalSStiffnessEp.FRho = 0.0;
            WallStructureStiffness.InternalSStiffnessEp.FRho_S = 0.0;
            // Seismic setup runs only when seismic analysis is switched on for the current
            // structure.
            if (WallStructureStiffness.Seismic.SeismicOn)
                SetupSeismic();
        }

        /// <summary>
        /// Rebuilds the snapshot list from a template structure. It makes one copy of the template
        /// per template row, and each copy's design height is measured down to that row.
        /// </summary>
        public void ReBuildWall(WallStructureSStiffness wallStructureStiffness)
        {
            // The list is emptied first, so a recalculation replaces the snapshots instead of
            // appending a second set.
            SectionStiffness.WallStructuresStiffness.Clear();
            for (int i = 0; i < wallStructureStiffness.WallRows.Count; i++)
            {
                WallStructureSStiffness walStIt         = new WallStructureSStiffness(wallStructureStiffness);
                // Realigns the row's origin with its first block's origin when the two differ, so
                // the design height below is measured from the block that is actually placed.
                if (walStIt.WallRows[i].Blocks[0].BlockOrigin != walStIt.WallRows[i].BlockOrigin)
                    walStIt.WallRows[i].BlockOrigin   = walStIt.WallRows[i].Blocks[0].BlockOrigin;
                // The design height runs from the top of the wall down to row i. For example, Ht
                // 3.0 with the row origin at Y 1.2 gives DesignHt 1.8.
                walStIt.Geometry.DesignHt               = walStIt.Geometry.Ht - wallStructureStiffness.WallRows[i].Blocks[0].BlockOrigin.Y;
                // The pad type, fills, vendor, soils, factors of safety and seismic settings are
                // all taken from the template, so every rebuilt snapshot shares the template's
                // inputs.
                walStIt.LevelingPad               = wallStructureStiffness.LevelingPad;
                walStIt.SelectFill                      = wallStructureStiffness.SelectFill;
                walStIt.CrushStoneOverBlock             = wallStructureStiffness.CrushStoneOverBlock;
                walStIt.BlkVendor                       = wallStructureStiffness.BlkVendor;
                walStIt.InternalSoil                    = wallStructureStiffness.InternalSoil;
                walStIt.ExternalSoil                    = wallStructureStiffness.ExternalSoil;
                walStIt.FoundationSoil                  = wallStructureStiffness.FoundationSoil;
                walStIt.LevelingPadSoil           = wallStructureStiffness.LevelingPadSoil;
                walStIt.InFillSoil                      = wallStructureStiffness.InFillSoil;
                walStIt.DrainZoneSoil                   = wallStructureStiffness.DrainZoneSoil;
                walStIt.IFoS                            = wallStructureStiffness.IFoS;
                walStIt.seisIFoS                        = wallStructureStiffness.seisIFoS;
                walStIt.Factors                         = wallStructureStiffness.Factors;
                walStIt.Seismic                         = wallStructureStiffness.Seismic;

                SectionStiffness.WallStructuresStiffness.Add(walStIt);
            }
        }

        public override bool Calculate(TCalcMode calcMode)
        {
            // slidingAtBaseOfLevelingPadOk and eccentricityAtLevelingPadOk start as true, so they
            // fail the wall only when the leveling-pad branch actually runs and reports a failure.
            var result                              = true;
            bool slidingOk                          = false;
            bool slidingAtBaseOfLevelingPadOk       = true;
            bool eccentricityOk                     = false;
            bool eccentricityAtLevelingPadOk        = true;
            bool bearingOk                          = false;

            // Calc_Levelpd stays false for the main pass. It is set to true only inside the
            // leveling-pad block and is cleared again before that block ends.
            GlobalVar.Calc_Levelpd                  = false;
            // Fixed sequence: initialise, build geometry for the current design height, add soil
            // blocks, then earth forces and weights, then centres of mass, lever arms and moments,
            // and finally the force and moment sums. The sliding and eccentricity checks come only
            // after the sums.
            CalcInitialize(SectionStiffness, WallStructureStiffness);
            CalcGeometry(WallStructureStiffness.Geometry.DesignHt);
            Routines.Routines.AddSoilBlocks(WallStructureStiffness);
            CalcEarthForces(WallStructureStiffness);
            CalcWeights();
            if (WallStructureStiffness.Seismic.SeismicOn)
                WallStructureStiffness.ExternalEP.CalcSeismicPa();
            CalcVerticals();
            CalcHorizontals();
            CalcCenterOfMassBlock();
            CalcCenterOfMassSoil2();
            CalcCenterOfMassSoil0();
            CalcLengths();
            CalcLengthsCenter();
            CalcMoments();
            CalcMomentsCenter();
            SumForces();
            SumMoments();
            SumMomentsCenter();
            slidingOk                               = CalcSliding();
            eccentricityOk                          = CalcEccentricity();
            // The leveling-pad checks run only on a snapshot that has rows, whose design height
            // (rounded to two decimals) reaches the full wall height, and only when CheckTopOfWall
            // is off. In practice this is the bottom snapshot. For example, DesignHt 2.996 rounds
            // to 3.00 and meets Ht 3.0.
            if (WallStructureStiffness.WallRows.Count > 0 && Routines.Routines.GTE(Math.Round(WallStructureStiffness.Geometry.DesignHt, 2), WallStructureStiffness.Geometry.Ht) && !GlobalVar.CheckTopOfWall)
            {
                GlobalVar.Calc_Levelpd              = true;
                // Bearing is checked over the length of the last (lowest) row of the current
                // snapshot.
                double lengthAtBase                 = WallStructureStiffness.WallRows[WallStructureStiffness.WallRows.Count - 1].Length;
                // For a gravel pad, the pressures are recomputed while Calc_Levelpd is true, and
                // the eccentricity and sliding results from the main pass are replaced by these
                // base checks. Sliding under the pad is checked only when the SlidingOnFoundation
                // preference is set.
                if (WallStructureStiffness.LevelingPad == LevelingPdTypes.lpGravel)
                {
                    SetEarthPressures();
                    eccentricityOk                  = CalcEccentricity();
                    bearingOk                       = CalcBearing(lengthAtBase);
                    slidingOk                       = CalcSlidingAtBaseBlock();
                    if (GlobalVar.Preferences.SlidingOnFoundation)
                        slidingAtBaseOfLevelingPadOk            = CalcSlidingAtBaseOfLevelingPad();
                }
                else if (WallStructureStiffness.LevelingPad == LevelingPdTypes.lpConcrete)
                {
                    // When the concrete pad is at least LvlPadLimit thick, the pad's bottom-back
                    // corner is rotated by Tilt. For example, thickness 0.15 with tilt 0 gives
                    // front Y -0.15, back X = BottomFront.X + LpWidthRear + length, and back Y
                    // -0.15.
                    if (WallStructureStiffness.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
                    {
                        // The base length is taken again, this time from the last row of the last
                        // snapshot in the section list rather than from the current structure.
                        lengthAtBase = SectionStiffness.WallStructuresStiffness[SectionStiffness.WallStructuresStiffness.Count - 1].WallRows[SectionStiffness.WallStructuresStiffness[SectionStiffness.WallStructuresStiffness.Count - 1].WallRows.Count - 1].Length;
                        WallStructureStiffness.GeoPts.BottomFrontLvlPd.Y      = (float)(-WallStructureStiffness.Geometry.LpThickness);
                        WallStructureStiffness.GeoPts.BottomBackLvlPd.X      = (float)(WallStructureStiffness.GeoPts.BottomFront.X + WallStructureStiffness.Geometry.LpWidthRear + Math.Cos(WallStructureStiffness.Geometry.Tilt) * lengthAtBase);
                        WallStructureStiffness.GeoPts.BottomBackLvlPd.Y      = (float)(WallStructureStiffness.GeoPts.BottomFrontLvlPd.Y - Math.Sin(WallStructureStiffness.Geometry.Tilt) * (lengthAtBase + WallStructureStiffness.Geometry.LpWidthFront + WallStructureStiffness.Geometry.LpWidthRear));
                        WallStructureStiffness.ExternalEP_lvlpad.FFaceAngle = SetFaceAngle("External", true);
                    }
                    else
                    {
                        lengthAtBase = SectionStiffness.WallStructuresStiffness[SectionStiffness.WallStructuresStiffness.Count - 1].WallRows[SectionStiffness.WallStructuresStiffness[SectionStiffness.WallStructuresStiffness.Count - 1].WallRows.Count - 1].Length;
                        // For a thinner pad, no pad corners are moved and the face angle is set on
                        // ExternalEP rather than on ExternalEP_lvlpad.
                        WallStructureStiffness.ExternalEP.FFaceAngle        = SetFaceAngle("External", true);
                    }
                    // With ForcesToBaseOfConcretePad set, forces are resolved at the bottom of the
                    // pad, so the local height and the design height both grow by LpThickness. For
                    // example, Ht 3.0 with a 0.15 pad gives 3.15.
                    if (GlobalVar.Preferences.ForcesToBaseOfConcretePad)
                    {
                        WallStructureStiffness.GeoPts.BottomFrontLvlPd.Y      = (float)(-WallStructureStiffness.Geometry.LpThickness);
                        WallStructureStiffness.GeoPts.BottomBackLvlPd.X      = (float)(WallStructureStiffness.GeoPts.BottomFront.X + WallStructureStiffness.Geometry.LpWidthRear + Math.Cos(WallStructureStiffness.Geometry.Tilt) * lengthAtBase);
                        WallStructureStiffness.GeoPts.BottomBackLvlPd.Y      = (float)(WallStructureStiffness.GeoPts.BottomFrontLvlPd.Y - Math.Sin(WallStructureStiffness.Geometry.Tilt) * (lengthAtBase + WallStructureStiffness.Geometry.LpWidthFront + WallStructureStiffness.Geometry.LpWidthRear));
                        WallStructureStiffness.ExternalEP_lvlpad.FFaceAngle = SetFaceAngle("External", true);
                        WallStructureStiffness.ExternalEP_lvlpad.FLocalHeight = WallStructureStiffness.Geometry.Ht + WallStructureStiffness.Geometry.LpThickness;
                        WallStructureStiffness.Geometry.DesignHt            = WallStructureStiffness.Geometry.Ht + WallStructureStiffness.Geometry.LpThickness;
                        SetEarthPressuresAtLevelingPad();
                        slidingAtBaseOfLevelingPadOk            = CalcSlidingAtBaseOfLevelingPad();
                        eccentricityAtLevelingPadOk             = CalEccentricityAtLevelingPad();
                        bearingOk                               = CalcBearing(lengthAtBase);
                    }
                    else
                    {
                        // Without that preference, pressures use the wall height alone, and the
                        // pad's eccentricity, sliding and bearing are checked against those
                        // pressures.
                        WallStructureStiffness.ExternalEP.FLocalHeight      = WallStructureStiffness.Geometry.Ht;
                        SetEarthPressures();
                        eccentricityAtLevelingPadOk                         = CalEccentricityAtLevelingPad();
                        slidingAtBaseOfLevelingPadOk                        = CalcSlidingAtBaseOfLevelingPad();
                        bearingOk                                           = CalcBearing(lengthAtBase);
                    }
                }
                // The flag is cleared and the pressures are recomputed, so the structure leaves
                // Calculate holding the pressures of the non-pad state.
                GlobalVar.Calc_Levelpd                  = false;
                SetEarthPressures();
            }
            // The result is true only when sliding, sliding under the pad, eccentricity and pad
            // eccentricity all pass. The pad flags count only when their branch ran.
            result                                      = slidingOk;
            if (result == true && slidingAtBaseOfLevelingPadOk == false)
            {
                result                                  = false;
            }
            if (result == true && (eccentricityOk == false || eccentricityAtLevelingPadOk == false))
            {
                result                                  = false;
            }

            return result;
        }

        public override void CalcFirstRow(bool gravity, double totalCount, int capUnit, double blkHt, bool useCap, ref double pty)
        {
            // The top row is built from cap block capUnit when cap blocks exist, and otherwise
            // from face block capUnit. Its block list is then emptied, so it holds only the block
            // added below.
            Row firstRow                                = GlobalVar.CapBlocks.Count > 0 ? new Row(GlobalVar.CapBlocks[capUnit]) : new Row(GlobalVar.FaceBlocks[capUnit]);
            firstRow.Blocks                             = new List<BlockRec>();
            // For the two vendor names tested here, the row takes cap block 0 when useCap is set
            // and face block 0 otherwise.
            if (GlobalVar.BlockVendor.CompanyName == "UltraBlock" || GlobalVar.BlockVendor.CompanyName == "TerraBlock")
            {
                if (useCap)
                {
                    if (GlobalVar.CapBlocks.Count > 0)
                    {
                        if (WallStructureStiffness.Geometry.Ht - (totalCount * blkHt + GlobalVar.CapBlocks[0].Height_M) < GlobalVar.CapBlocks[0].Height_M / 2.0)
                            firstRow.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                        else
                            firstRow.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                    }
                    else
                        firstRow.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                }
                else
                    firstRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
            }
            else
            {
                // For every other vendor, the row takes cap block capUnit, or face block 0 when
                // there are no caps.
                if (GlobalVar.CapBlocks.Count > 0)
                    firstRow.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[capUnit]));
                else
                    firstRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
            }
            // Both origins come from the height pty. The second applies the wall's Tilt, and the
            // row's origin follows that tilted position.
            firstRow.Blocks[0].BlockOriginVertical      = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, pty);
            firstRow.Blocks[0].BlockOrigin              = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, pty, WallStructureStiffness.Geometry.Tilt);
            firstRow.BlockOrigin                        = firstRow.Blocks[0].BlockOrigin;
            firstRow.Slope                              = firstRow.Blocks[0].Slope;
            firstRow.Intercept_M                        = firstRow.Blocks[0].Intercept_M;
            firstRow.StoneSlope                         = firstRow.Blocks[0].StoneSlope;
            firstRow.StoneIntercept_M                   = firstRow.Blocks[0].StoneIntercept_M;
            // Blocks designed by unit mass pass on their concrete density. All other blocks pass
            // on Density_M.
            if (firstRow.Blocks[0].DesignedByUnitMass)
            {
                firstRow.Concrete_Density               = firstRow.Blocks[0].Concrete_Density;
            }
            else
            {
                firstRow.Density_M                      = firstRow.Blocks[0].Density_M;
            }
            firstRow.Granular_M = firstRow.Blocks[0].Granular_M;
            // The row is added to the current structure, and a new snapshot built from that
            // structure is appended. Selecting index 0 assumes the list was empty before this
            // call.
            WallStructureStiffness.WallRows.Add(firstRow);
            SectionStiffness.WallStructuresStiffness.Add(new WallStructureSStiffness(SectionStiffness, WallStructureStiffness, WallStructureStiffness.Geometry));
            WallStructureStiffness                                          = SectionStiffness.WallStructuresStiffness[0];
            // The vendor record is looked up by the current company name and attached to the top
            // row's block.
            WallStructureStiffness.WallRows[0].Blocks[0].Vendor           = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
            WallStructureStiffness.WallRows[0].BlockOrigin                = firstRow.Blocks[0].BlockOrigin;
            WallStructureStiffness.WallRows[0].CopyBlock(firstRow.Blocks[0]);
            // For example, Ht 2.4 with the top row origin at Y 2.2 gives a design height of 0.2
            // for the first check.
            WallStructureStiffness.Geometry.DesignHt                        = WallStructureStiffness.Geometry.Ht - firstRow.BlockOrigin.Y;
            // The one-row wall is checked at once. Its pass/fail result is not kept.
            Calculate(TCalcMode.cmNewCalc);
        }

        public override void CalcNextRows(bool gravity, double totalCount, double blkHt, double pty)
        {
            int nextBlock               = 0;
            // totalCount is truncated to a whole number of courses. Without cap blocks the top row
            // already used a face course, so one fewer row is added. For example, totalCount 6
            // with no caps adds rows 1 through 5.
            int rowCount                = (int)totalCount;
            if (GlobalVar.CapBlocks.Count == 0)
                rowCount                = rowCount - 1;
            for (int i = 1; i <= rowCount; i++)
            {
                int blocki                          = 0;

                // Snapshot i starts from the current structure and the geometry of snapshot i-1.
                // Its row list is a new list that holds the same Row objects as snapshot i-1, so
                // earlier rows are shared between snapshots.
                SectionStiffness.WallStructuresStiffness.Add(new WallStructureSStiffness(
                                                                    SectionStiffness,
                                                                    WallStructureStiffness,
                                                                    SectionStiffness.WallStructuresStiffness[i - 1].Geometry));
                SectionStiffness.WallStructuresStiffness[i].WallRows                  = new List<Row>(SectionStiffness.WallStructuresStiffness[i - 1].WallRows);
                Row nextRow                         = new Row((WallBlocks)GlobalVar.FaceBlocks[0]);
                nextRow.Blocks                      = new List<BlockRec>();
                // The second row picks its units by vendor name. If the name matches the longer
                // prefix and no "Core" block is found, the row gets a face unit, plus the first
                // trunk unit and the first anchor unit when those lists are not empty.
                if (i == 1)
                {
                    if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 12, "GravityStone"))
                        nextRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                    else if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 22, "GravityStone Tradition"))
                    {
                        if (Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, "Core", GlobalVar.BlocksAvailable) > 0)
                        {
                            nextRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                        }
                        else
                        {
                            nextRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                            if (GlobalVar.TrunkBlocks.Count > 0)
                                nextRow.Blocks.Add(new WallBlocks(GlobalVar.TrunkBlocks[0]));
                            if (GlobalVar.AnchorBlocks.Count > 0)
                                nextRow.Blocks.Add(new WallBlocks(GlobalVar.AnchorBlocks[0]));
                        }
                    }
                    else
                        nextRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                    // pty drops by the height of this row's first block, so each new row sits
                    // directly below the previous one.
                    pty                             = pty - (float)nextRow.Blocks[0].Height_M;
                    // tdensPerM accumulates density × depth × height over the row's blocks, to be
                    // spread over the row's length × height.
                    double tdensPerM                = 0.0;
                    for (int j = 0; j < nextRow.Blocks.Count; j++)
                    {
                        if (j == 0)
                        {
                            nextRow.Blocks[0].BlockOriginVertical   = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, pty);
                            nextRow.Blocks[0].BlockOrigin           = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, pty, WallStructureStiffness.Geometry.Tilt);
                            nextRow.BlockOrigin                     = nextRow.Blocks[0].BlockOrigin;
                            nextRow.Height_M                        = nextRow.Blocks[0].Height_M;
                            nextRow.Length                          = nextRow.Blocks[0].Depth_M;
                            tdensPerM                               = nextRow.Blocks[0].Density_M * nextRow.Blocks[j].Depth_M * nextRow.Blocks[j].Height_M;
                        }
                        else
                        {
                            // Each further block is placed behind the block before it, using that
                            // block's vertical origin and a Y taken from that origin minus the
                            // current block's height.
                            nextRow.Blocks[j].BlockOriginVertical   = Routines.Routines.GetNewPositionVertical(nextRow.Blocks[j - 1].BlockOriginVertical, nextRow.Blocks[j].Depth_M, nextRow.Blocks[j - 1].BlockOriginVertical.Y - nextRow.Blocks[j].Height_M);
                            nextRow.Blocks[j].BlockOrigin           = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, nextRow.Blocks[j - 1].BlockOriginVertical, nextRow.Blocks[j].Depth_M, nextRow.Blocks[j].Depth_M, nextRow.Blocks[j - 1].BlockOriginVertical.Y - nextRow.Blocks[j].Height_M);
                            nextRow.BlockOrigin                     = nextRow.Blocks[j].BlockOrigin;
                            nextRow.Height_M                        = nextRow.Blocks[j].Height_M;
                            nextRow.Length                          = nextRow.Length + nextRow.Blocks[j].Depth_M;
                            tdensPerM                               = tdensPerM + nextRow.Blocks[j].Density_M * nextRow.Blocks[j].Depth_M * nextRow.Blocks[j].Height_M;
                        }
                        if (GlobalVar.TrunkBlocks.Count > 0)
                        {
                            nextRow.Slope                   = GlobalVar.TrunkBlocks[0].Slope;
                            nextRow.Intercept_M             = GlobalVar.TrunkBlocks[0].Intercept_M;
                            nextRow.StoneSlope              = GlobalVar.TrunkBlocks[0].StoneSlope;
                            nextRow.StoneIntercept_M        = GlobalVar.TrunkBlocks[0].StoneIntercept_M;
                        }
                        else
                        {
                            nextRow.Slope                   = GlobalVar.FaceBlocks[0].Slope;
                            nextRow.Intercept_M             = GlobalVar.FaceBlocks[0].Intercept_M;
                            // Without trunk blocks, StoneSlope is an angle derived from the
                            // LevelingPadInteraction ratio. For example, 0.6 gives atan(0.6) ≈
                            // 0.540 rad.
                            nextRow.StoneSlope              = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            nextRow.StoneIntercept_M        = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                        }
                        nextRow.Granular_V      = nextRow.Blocks[j].Granular_V;
                        nextRow.Density_M       = tdensPerM / (nextRow.Length * nextRow.Height_M);
                        nextRow.CenterOfGravity_M = nextRow.Blocks[j].CenterOfGravity_M;
                        nextRow.Concrete_Vol = nextRow.Blocks[j].Concrete_Vol;
                        if (nextRow.Blocks[j].DesignedByUnitMass)
                        {
                            nextRow.Concrete_Density            = nextRow.Blocks[j].Concrete_Density;
                        }
                        else
                        {
                            nextRow.Density_M                   = nextRow.Blocks[j].Density_M;
                        }
                        nextRow.Granular_M = nextRow.Blocks[j].Granular_M;
                    }
                }
                else
                {
                    // Rows below the second copy the blocks of the row just above (row i-1 in
                    // snapshot i-1), so each course repeats the units above it until a check swaps
                    // them.
                    nextRow.Blocks                              = Routines.Routines.CopyBlocks(SectionStiffness.WallStructuresStiffness[i - 1].WallRows[i - 1].Blocks);
                    nextRow.Length                              = 0;
                    pty                                         = pty - (float)nextRow.Blocks[0].Height_M;
                    double dpetDensPerM                         = 0.0;
                    double dpetDepth                            = 0.0;
                    for (int j = 0; j < nextRow.Blocks.Count; j++)
                    {
                        if (j == 0)
                        {
                            nextRow.Blocks[0].BlockOriginVertical   = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, pty);
                            nextRow.Blocks[0].BlockOrigin           = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, pty, WallStructureStiffness.Geometry.Tilt);
                        }
                        else
                        {
                            // Later blocks are placed behind the previous block by that block's
                            // depth, at the same height pty.
                            nextRow.Blocks[j].BlockOriginVertical   = Routines.Routines.GetNewPositionVertical(nextRow.Blocks[j - 1].BlockOriginVertical, nextRow.Blocks[j - 1].Depth_M, pty);
                            nextRow.Blocks[j].BlockOrigin           = Routines.Routines.GetNewPositionVertical(WallStructureStiffness, nextRow.Blocks[j - 1].BlockOrigin, nextRow.Blocks[j - 1].Depth_M, nextRow.Blocks[j].Depth_M, pty);
                        }
                        nextRow.BlockOrigin                     = nextRow.Blocks[j].BlockOrigin;
                        nextRow.Height_M                        = nextRow.Blocks[j].Height_M;
                        dpetDepth                               = dpetDepth + nextRow.Blocks[j].Depth_M;
                        nextRow.Granular_V                      = nextRow.Blocks[j].Granular_V;
                        dpetDensPerM                            = dpetDensPerM + nextRow.Blocks[j].Density_M * nextRow.Blocks[j].Depth_M * nextRow.Blocks[j].Height_M;
                        nextRow.CenterOfGravity_M = nextRow.Blocks[j].CenterOfGravity_M;
                        nextRow.Concrete_Vol = nextRow.Blocks[j].Concrete_Vol;
                        if (nextRow.Blocks[j].DesignedByUnitMass)
                        {
                            nextRow.Concrete_Density            = nextRow.Blocks[j].Concrete_Density;
                        }
                        else
                        {
                            nextRow.Density_M                   = nextRow.Blocks[j].Density_M;
                        }
                        nextRow.Granular_M = nextRow.Blocks[j].Granular_M;
                        if (GlobalVar.TrunkBlocks.Count > 0)
                        {
                            nextRow.Slope                       = GlobalVar.TrunkBlocks[0].Slope;
                            nextRow.Intercept_M                 = GlobalVar.TrunkBlocks[0].Intercept_M;
                            nextRow.StoneSlope                  = GlobalVar.TrunkBlocks[0].StoneSlope;
                            nextRow.StoneIntercept_M            = GlobalVar.TrunkBlocks[0].StoneIntercept_M;
                        }
                        else
                        {
                            nextRow.Slope                       = GlobalVar.FaceBlocks[0].Slope;
                            nextRow.Intercept_M                 = GlobalVar.FaceBlocks[0].Intercept_M;
                            nextRow.StoneSlope                  = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            nextRow.StoneIntercept_M            = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                        }
                    }
                    // Row density is the volume-weighted mean of the blocks. For example, depths
                    // 0.6 and 0.3, height 0.2 and densities 2000 and 1000 give (240 + 60) / (0.9 ×
                    // 0.2) ≈ 1666.7.
                    nextRow.Density_M                           = dpetDensPerM / (dpetDepth * nextRow.Height_M);
                    nextRow.Length                              = dpetDepth;
                }
                // Row-level fields are then taken from the first block, and the height is forced
                // to blkHt. This overrides the slope and intercept values set inside the loops
                // above.
                nextRow.Vendor                              = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                nextRow.BlockName                                = nextRow.Blocks[0].BlockName;
                nextRow.LongName                            = nextRow.Blocks[0].LongName;
                nextRow.MetricName                          = nextRow.Blocks[0].MetricName;
                nextRow.Height_M                            = blkHt;
                nextRow.Slope                               = nextRow.Blocks[0].Slope;
                nextRow.Intercept_M                         = nextRow.Blocks[0].Intercept_M;
                nextRow.StoneSlope                          = nextRow.Blocks[0].StoneSlope;
                nextRow.StoneIntercept_M                    = nextRow.Blocks[0].StoneIntercept_M;
                nextRow.IsSRW                               = nextRow.Blocks[0].IsSRW;
                nextRow.HollowUnit                          = nextRow.Blocks[0].HollowUnit;
                nextRow.Blktype                             = nextRow.Blocks[0].Blktype;
                // add next row to other wall structures
                SectionStiffness.WallStructuresStiffness[i].WallRows.Add(nextRow);
                // The row's origin in snapshot i is kept equal to its first block's origin. Later
                // design-height calculations read it.
                SectionStiffness.WallStructuresStiffness[i].WallRows[i].BlockOrigin = nextRow.Blocks[0].BlockOrigin;
                // For vendor names with the 12-character prefix tested here, units are replaced
                // only when some available block type starts with "A".
                if (GlobalVar.BlockVendor.CompanyName.Length > 11 && GlobalVar.BlockVendor.CompanyName.Substring(0, 12) == "GravityStone")
                {
                    bool isOnlyType                         = false;
                    foreach (var blk in GlobalVar.BlocksAvailable)
                    {
                        if (blk.Blktype.Substring(0, 1) == "A")
                        {
                            isOnlyType                      = true;
                            break;
                        }
                    }

                    try
                    {
                        if (isOnlyType)
                        {
                            // The length-to-height test counts the new row in the height. For
                            // example, length 1.0 against 1.8 + 0.2 gives 0.5, which triggers a
                            // replacement when MinLh is 0.6. Only first blocks named CR, EG or MNI
                            // cause the call, and the loop stops at the first "A" type.
                            if (nextRow.Length / (WallStructureStiffness.Geometry.DesignHt + nextRow.Height_M) < GlobalVar.Preferences.MinLh) // L/H less than semi-recommended
                            {
                                foreach (var blk in GlobalVar.BlocksAvailable)
                                {
                                    if (blk.Blktype.Substring(0, 1) == "A")
                                    {
                                        if (nextRow.Blocks[0].BlockName == "CR")
                                        {
                                            Routines.Routines.AddOrReplaceUnits(i, new List<WallStructure>(SectionStiffness.WallStructuresStiffness), SectionStiffness);
                                        }
                                        if (nextRow.Blocks[0].BlockName == "EG")
                                        {
                                            Routines.Routines.AddOrReplaceUnits(i, new List<WallStructure>(SectionStiffness.WallStructuresStiffness), SectionStiffness);
                                        }
                                        if (nextRow.Blocks[0].BlockName == "MNI")
                                        {
                                            Routines.Routines.AddOrReplaceUnits(i, new List<WallStructure>(SectionStiffness.WallStructuresStiffness), SectionStiffness);
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure while replacing units is rethrown with the original
                        // exception's text in the message.
                        throw new Exception(string.Format("Can't find modular section: {0}", ex));
                    }
                }
                // nextBlock becomes the index of the first face block whose type matches row i. If
                // none matches, it keeps the value from the previous row.
                for (int j = 0; j < GlobalVar.FaceBlocks.Count; j++)
                {
                    if (GlobalVar.FaceBlocks[j].Blktype == SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blktype)
                    {
                        nextBlock = j;
                        break;
                    }
                }
                // This is the height from row i's origin to the top of the wall. For example, Ht
                // 3.0 with origin Y 1.0 gives 2.0. The L/H checks below divide by it.
                double dpdRatioDefault                      = WallStructureStiffness.Geometry.Ht - SectionStiffness.WallStructuresStiffness[i].WallRows[i].BlockOrigin.Y;
                // The prefixes are compared in upper case, so vendor names that differ only by
                // case match the same way.
                if ((GlobalVar.BlockVendor.CompanyName.Length > 4 && GlobalVar.BlockVendor.CompanyName.Substring(0, 5).ToUpper() == "ULTRA")
                    || (GlobalVar.BlockVendor.CompanyName.Length > 9 && GlobalVar.BlockVendor.CompanyName.Substring(0, 10).ToUpper() == "TERRABLOCK"))
                {
                    // The unit change is limited to walls taller than the metric value of 7.4
                    // returned by Util.ft_mt, and then only to a single-unit "1X" row at i == 3.
                    if (WallStructureStiffness.Geometry.Ht > Util.ft_mt(7.4))
                    {
                        if ((nextRow.Blocks[0].BlockName == "1X" || nextRow.Blocks[0].BlockName == "1X") && nextRow.Blocks.Count == 1 && i == 3)
                        {
                            Routines.Routines.AddOrReplaceUnits(i, SectionStiffness.WallStructuresStiffness[i], "Full", Section);
                        }
                    }
                }
                else
                {
                    // For all other vendors, a row shorter than MinLh times its height from the
                    // top gets a deeper face unit. For example, length 0.9 against 2.0 gives 0.45,
                    // which is below MinLh 0.6.
                    if (nextRow.Length / dpdRatioDefault < GlobalVar.Preferences.MinLh) // L/H less than semi-recommended
                    {
                        // The new WallBlocks is built from a catalog entry, so the placed block's
                        // origin is saved here and put back after the swap.
                        PointF saveBlockOrigin          = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].BlockOrigin;
                        // The deeper search runs only if some available block's depth equals the
                        // row length. It then steps up one face-block index and keeps stepping
                        // while the candidate still fails L/H and more face blocks remain. For
                        // example, depths 0.3, 0.6, 0.9 with dpd 2.0 and MinLh 0.4 stop at 0.9.
                        if (nextBlock < GlobalVar.FaceBlocks.Count - 1)
                        {
                            foreach (WallBlocks blkIt in GlobalVar.BlocksAvailable)
                            {
                                if (blkIt.Depth_M == SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length)
                                {
                                    nextBlock                   = nextBlock + 1;
                                    WallBlocks nBlock           = GlobalVar.FaceBlocks[nextBlock];
                                    if (nBlock.Depth_M / dpdRatioDefault < GlobalVar.Preferences.MinLh)
                                    {
                                        while (nBlock.Depth_M / dpdRatioDefault < GlobalVar.Preferences.MinLh && nextBlock < GlobalVar.FaceBlocks.Count - 1)
                                        {
                                            nextBlock           = nextBlock + 1;
                                            nBlock              = GlobalVar.FaceBlocks[nextBlock];
                                        }
                                    }
                                    break;
                                }
                            }
                            // Length and Density_M are adjusted by taking away the old first block
                            // and adding the new one. For example, a single 0.6 block swapped for
                            // 0.9 makes the length 0.9. Density is changed by plain subtraction
                            // and addition of the block densities.
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length                        = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length - SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Depth_M;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M                     = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M - SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Density_M;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks.Remove(SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0]);
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks.Insert(0, new WallBlocks(GlobalVar.FaceBlocks[nextBlock]));
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].BlockName                          = GlobalVar.FaceBlocks[nextBlock].BlockName;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length                        = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length + SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Depth_M;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M                     = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M + SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Density_M;
                        }
                        else // keep last block as is
                        {
                            // At the last face index, the first block is replaced by a fresh copy
                            // of the face block at nextBlock, with the same length and density
                            // bookkeeping.
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length                        = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length - SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Depth_M;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M                     = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M - SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Density_M;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks.Remove(SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0]);
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks.Insert(0, new WallBlocks(GlobalVar.FaceBlocks[nextBlock]));
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length                        = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length + SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Depth_M;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M                     = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Density_M + SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Density_M;
                        }
                        SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].BlockOrigin         = saveBlockOrigin;
                        // A single-block row takes the block's properties through CopyBlock. A
                        // multi-block row gets its centre of gravity at half its length, so 1.2
                        // gives 0.6.
                        if (SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks.Count == 1)
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].CopyBlock(SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0]);
                        else
                        {
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].CenterOfGravity_M             = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Length / 2;
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].BlockOrigin                   = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].BlockOrigin;
                        }
                        // Rows designed by unit mass take Granular_V from their new first block.
                        if (SectionStiffness.WallStructuresStiffness[i].WallRows[i].DesignedByUnitMass)
                            SectionStiffness.WallStructuresStiffness[i].WallRows[i].Granular_V = SectionStiffness.WallStructuresStiffness[i].WallRows[i].Blocks[0].Granular_V;
                    }
                }

                // Snapshot i is made current and its geometry is recomputed. The retries then
                // start from the face index chosen above, with a zero attempt count.
                CopyWallStructures(i, blocki);
                blocki                              = 0;
                NewCalcMethod(nextBlock, i, blocki);

                // For the two vendor names tested here, extra units are added after the retries.
                if (GlobalVar.BlockVendor.CompanyName == "UltraBlock" || GlobalVar.BlockVendor.CompanyName == "TerraBlock")
                {
                    AddUnitsForUltraBlock();
                }
                // The layer names are refreshed over every snapshot after each new row.
                Routines.Routines.NameWallLayers(new List<WallStructure>(SectionStiffness.WallStructuresStiffness));
            }
        }

        public override void NewCalcMethod(int blocki, int k, int j)
        {
            // Calculate runs before the counter is tested, so with j starting at 0 there are at
            // most five Calculate calls and four unit changes. The structure keeps the state left
            // by the last call.
            while (!Calculate(TCalcMode.cmNewCalc) && j < 4)
            {
                if (GlobalVar.BlockVendor.CompanyName.Length > 11 && GlobalVar.BlockVendor.CompanyName.Substring(0, 12) == "GravityStone")
                {
                    bool isOnlyType = false;
                    foreach (var blk in GlobalVar.BlocksAvailable)
                    {
                        // Only the first available type starting with "A" triggers a replacement.
                        // A false result from AddOrReplaceUnits ends the retries at once.
                        if (blk.Blktype.Substring(0, 1) == "A")
                        {
                            isOnlyType = true;
                            if (!Routines.Routines.AddOrReplaceUnits(k, new List<WallStructure>(SectionStiffness.WallStructuresStiffness), SectionStiffness))
                                return;
                            break;
                        }
                    }
                    // With no "A" type there is nothing to replace, so j is pushed to 4 and the
                    // loop ends after this pass.
                    if (!isOnlyType)
                        j = 4;
                }
                else if (GlobalVar.BlockVendor.CompanyName == "UltraBlock" || GlobalVar.BlockVendor.CompanyName == "TerraBlock")
                {
                    // The vendor branches below each pass row k's snapshot and a unit kind string
                    // to AddOrReplaceUnits, and ignore its result.
                    Routines.Routines.AddOrReplaceUnits(k, SectionStiffness.WallStructuresStiffness[k], "Full", SectionStiffness);
                }
                else if (GlobalVar.BlockVendor.CompanyName == "Envirolok")
                {
                    Routines.Routines.AddOrReplaceUnits(k, SectionStiffness.WallStructuresStiffness[k], "Standard", SectionStiffness);
                }
                else if (GlobalVar.BlockVendor.CompanyName == "NoFines")
                {
                    Routines.Routines.AddOrReplaceUnits(k, SectionStiffness.WallStructuresStiffness[k], "No-Fines", SectionStiffness);
                }
                else
                {
                    // For other vendors, each attempt moves the first block of row k up one
                    // face-block index. At the last index it reinserts that same face block.
                    PointF saveBlockOrigin = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].BlockOrigin;
                    if (blocki < GlobalVar.FaceBlocks.Count - 1)
                    {
                        blocki = blocki + 1;
                        // Length and Density_M are kept in step by taking away the removed block's
                        // values and adding the inserted block's values.
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length - SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Depth_M;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M - SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Density_M;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks.Remove(SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0]);
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks.Insert(0,
                            new WallBlocks(GlobalVar.FaceBlocks[blocki]));
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].BlockName = GlobalVar.FaceBlocks[blocki].BlockName;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length + SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Depth_M;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M + SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Density_M;
                    }
                    else
                    {
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length - SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Depth_M;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M - SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Density_M;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks.Remove(SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0]);
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks.Insert(0,
                            new WallBlocks(GlobalVar.FaceBlocks[blocki]));
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length + SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Depth_M;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Density_M + SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Density_M;
                    }
                    // The newly built block carries no position, so the saved origin of the old
                    // first block is put back on it.
                    SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].BlockOrigin = saveBlockOrigin;
                    // As in CalcNextRows, a single-block row copies its block's properties, and a
                    // multi-block row centres its gravity at half its length.
                    if (SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks.Count == 1)
                    {
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].CopyBlock(SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0]);
                    }
                    else
                    {
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].CenterOfGravity_M = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Length / 2;
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].BlockOrigin = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].BlockOrigin;
                    }
                    if (SectionStiffness.WallStructuresStiffness[k].WallRows[k].DesignedByUnitMass)
                        SectionStiffness.WallStructuresStiffness[k].WallRows[k].Granular_V = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].Granular_V;
                }
                // One attempt has been used. The loop stops once four have been made.
                j                     = j + 1;
            }
        }

        public void AddToMainWallStructures(WallStructureSStiffness wallStructureStiffness)
        {
            wallStructureStiffness.Geometry.Copy(wallStructureStiffness.Geometry);
            wallStructureStiffness.InternalSoil.Copy(wallStructureStiffness.InternalSoil);
            wallStructureStiffness.ExternalSoil.Copy(wallStructureStiffness.ExternalSoil);
            wallStructureStiffness.FoundationSoil.Copy(wallStructureStiffness.FoundationSoil);
            wallStructureStiffness.Seismic.Copy(wallStructureStiffness.Seismic);

            // The design height is clamped at zero. For example, Ht 3.0 with the top row at Y 3.2
            // gives 0 rather than -0.2.
            wallStructureStiffness.Geometry.DesignHt = wallStructureStiffness.Geometry.Ht - wallStructureStiffness.WallRows[0].BlockOrigin.Y > 0 ? wallStructureStiffness.Geometry.Ht - wallStructureStiffness.WallRows[0].BlockOrigin.Y : 0;
        }

        public override void CopyWallStructures(int k, int j)
        {
            // When k is in range, snapshot k takes its data from snapshot k-1 and becomes the
            // current structure.
            if (k < SectionStiffness.WallStructuresStiffness.Count)
            {
                SectionStiffness.WallStructuresStiffness[k].Copy(SectionStiffness.WallStructuresStiffness[k - 1]);
                SectionStiffness.WallStructuresStiffness[k].Geometry.Copy(SectionStiffness.WallStructuresStiffness[k].Geometry);
                WallStructureStiffness = SectionStiffness.WallStructuresStiffness[k];
            }

            // Whatever j the caller passes, the loop below works on the last snapshot in the list.
            j = SectionStiffness.WallStructuresStiffness.Count - 1;
            for (int i = 0; i < SectionStiffness.WallStructuresStiffness[j].WallRows.Count; i++)
            {
                double soilRotation = 0.0;
                double soilIntercept = 0.0;
                for (int jj = 0; jj < SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks.Count; jj++)
                {

                    // Each block is found by LongName in BlocksAvailable, and that index is used
                    // in AllBlocksAvailable, so the two lists must list blocks in the same order.
                    // A missing block throws.
                    int blockIndex = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName,
                       SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks[jj].LongName, GlobalVar.BlocksAvailable);
                    if (blockIndex < 0)
                        throw new Exception(" " + SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks[jj].LongName + " block not found.");
                    // Slope and Intercept_M are refreshed from the catalog for every block in
                    // every row of the last snapshot.
                    SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks[jj].Slope = GlobalVar.AllBlocksAvailable[blockIndex].Slope;
                    SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks[jj].Intercept_M = GlobalVar.AllBlocksAvailable[blockIndex].Intercept_M;
                    soilRotation += Math.Tan(SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks[jj].Slope);
                    soilIntercept += SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks[jj].Intercept_M * SectionStiffness.WallStructuresStiffness[j].WallRows[i].Blocks[jj].Depth_M;
                }
            }


            if (k < SectionStiffness.WallStructuresStiffness.Count)
            {
                WallStructureStiffness = SectionStiffness.WallStructuresStiffness[k];
                // The design height is measured from row k's first block and reduced by
                // BaseBlockOffset. For example, Ht 3.0, Y 1.4 and offset 0.1 give 1.5. The
                // geometry is then rebuilt for that height.
                SectionStiffness.WallStructuresStiffness[k].WallRows[k].BlockOrigin = SectionStiffness.WallStructuresStiffness[k].WallRows[k].Blocks[0].BlockOrigin;
                SectionStiffness.WallStructuresStiffness[k].Geometry.DesignHt = WallStructureStiffness.Geometry.Ht - SectionStiffness.WallStructuresStiffness[k].WallRows[k].BlockOrigin.Y - WallStructureStiffness.Geometry.BaseBlockOffset;
                CalcGeometry(SectionStiffness.WallStructuresStiffness[k].Geometry.DesignHt);
            }
        }

        public override void Layout(TCalcMode calc)
        {
            // A recalculation, or a section without a main structure, rebuilds the snapshot list
            // from the section's main structure first.
            if (calc == TCalcMode.cmReCalc || SectionStiffness.WallStructureStiffness == null)
            {
                ReBuildWall(SectionStiffness.WallStructureStiffness);
            }
            if (calc == TCalcMode.cmNewCalc)
            {
                double blkHt;
                bool useCap;
                int capUnit = 0;
                // A block height of zero means no block is selected, so the layout stops with an
                // exception before any row is built.
                blkHt = Routines.Routines.GetBlockHeight();
                useCap = Routines.Routines.GetUseCap();
                if (blkHt == 0)
                {
                    throw new Exception("No Block Selected");
                }
                double totalCount;
                double pty;
                var base_block_Offset = WallStructureStiffness.Geometry.BaseBlockOffset;

                var capCount = GetCapCount();
                GlobalVar.CapBlocks = capCount.Item1;
                // capUnit stays 0 here, so the top row uses the first cap block or the first face
                // block.
                var count = GetTotalCount(blkHt, capUnit, base_block_Offset);
                totalCount = count.Item2;
                // The top row starts at the full stack height minus the base offset, and one face
                // course lower without caps. For example, 10 × 0.2 - 0.05 = 1.95, or 1.75 with a
                // 0.2 face unit.
                pty = totalCount * blkHt - base_block_Offset;
                if (GlobalVar.CapBlocks.Count == 0)
                    pty = pty - GlobalVar.FaceBlocks[0].Height_M;
                CalcFirstRow(false, totalCount, capUnit, blkHt, useCap, ref pty);
                CalcNextRows(false, totalCount, blkHt, pty);
                int j = SectionStiffness.WallStructuresStiffness.Count - 1;
                // After all rows are built, the section's main structure takes its geometry points
                // from the last snapshot, which is the full wall.
                SectionStiffness.WallStructureStiffness.GeoPts.Copy(SectionStiffness.WallStructuresStiffness[j].GeoPts);

            }
            else
            {
                // On a recalculation, each snapshot is made current in turn and checked again.
                for (int k = 0; k < SectionStiffness.WallStructuresStiffness.Count; k++)
                {
                    WallStructureStiffness = SectionStiffness.WallStructuresStiffness[k];
                    Calculate(TCalcMode.cmReCalc);
                }
            }
            // The geometry is rebuilt for the full wall height before the layers are named and the
            // results are copied in FinishLayout.
            CalcGeometry(SectionStiffness.WallStructureStiffness.Geometry.Ht);   
            Routines.Routines.NameWallLayers(new List<WallStructure>(SectionStiffness.WallStructuresStiffness));
            FinishLayout();
        }

        public override void FinishLayout()
        {
            // Missing factor-of-safety objects are created first (false for OFoS, true for
            // seisOFoS). Any exception in this block is swallowed, so the copying below still
            // runs.
            try
            {
                if (SectionStiffness.WallStructureStiffness.OFoS == null)
                    SectionStiffness.WallStructureStiffness.OFoS = new FactorsOfSafety(false);
                if (SectionStiffness.WallStructureStiffness.seisOFoS == null)
                    SectionStiffness.WallStructureStiffness.seisOFoS = new FactorsOfSafety(true);
                SectionStiffness.WallStructureStiffness.OFoS.Copy(Section.WallStructures[Section.WallStructures.Count - 1].OFoS);
                SectionStiffness.WallStructureStiffness.seisOFoS.Copy(Section.WallStructures[Section.WallStructures.Count - 1].seisOFoS);
            }
            catch { }
                // Seismic data, bearing, ultimate capacities, pressures, pad soil, result data and
                // geometry points are all taken from the last entry of Section.WallStructures.
                SectionStiffness.WallStructureStiffness.Seismic.Copy(Section.WallStructures[Section.WallStructures.Count - 1].Seismic);
            SectionStiffness.WallStructureStiffness.Bearing = Section.WallStructures[Section.WallStructures.Count - 1].Bearing;
            SectionStiffness.WallStructureStiffness.sBearing = Section.WallStructures[Section.WallStructures.Count - 1].sBearing;
            SectionStiffness.WallStructureStiffness.Qult = Section.WallStructures[Section.WallStructures.Count - 1].Qult;
            SectionStiffness.WallStructureStiffness.Qults = Section.WallStructures[Section.WallStructures.Count - 1].Qults;
            SectionStiffness.WallStructureStiffness.ExternalEP.Copy(Section.WallStructures[Section.WallStructures.Count - 1].ExternalEP);
            SectionStiffness.WallStructureStiffness.ExternalEP_lvlpad.Copy(Section.WallStructures[Section.WallStructures.Count - 1].ExternalEP_lvlpad);
            SectionStiffness.WallStructureStiffness.LevelingPadSoil.Copy(Section.WallStructures[Section.WallStructures.Count - 1].LevelingPadSoil);
            SectionStiffness.WallStructureStiffness.ResultData = Section.WallStructures[Section.WallStructures.Count - 1].ResultData;
            SectionStiffness.WallStructureStiffness.ResultData_LvlPd =
                Section.WallStructures[Section.WallStructures.Count - 1].ResultData_LvlPd;
            SectionStiffness.WallStructureStiffness.ExternalEP.FPpassiveWall = Section.WallStructures[Section.WallStructures.Count - 1].ExternalEP.FPpassiveWall;
            SectionStiffness.WallStructureStiffness.GeoPts.Copy(Section.WallStructures[Section.WallStructures.Count - 1].GeoPts);
            // After the lowest factors are searched, both overturning fields are set to
            // OverturningMin.
            SearchForLowestFactors();
            SectionStiffness.WallStructureStiffness.OFoS.Gr_Overturning = SectionStiffness.WallStructureStiffness.OFoS.OverturningMin;
            SectionStiffness.WallStructureStiffness.OFoS.Overturning = SectionStiffness.WallStructureStiffness.OFoS.OverturningMin;
            // The hinge height and the exterior design height are also taken from the last wall
            // structure.
            SectionStiffness.WallStructureStiffness.HingeHeight = Section.WallStructures[Section.WallStructures.Count - 1].HingeHeight;
            SectionStiffness.WallStructureStiffness.Geometry.DesignHtExt = Section.WallStructures[Section.WallStructures.Count - 1].Geometry.DesignHtExt;
        }//End FinishLayout
    }

}
