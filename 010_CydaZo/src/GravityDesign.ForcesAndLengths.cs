/*
 * Computes the weighted centres of mass for the block rows, the soil wedge and the soil, then
 * fills the shared results object's Vert and Horiz force arrays and its LenX/LenY lever-arm
 * arrays. Most inputs come from WallStructureRef, the ExternalEP object from Routines, and
 * GlobalVar settings. Inclined forces are split with Math.Sin and Math.Cos of
 * ExternalEP.ResultAngle, so that angle must be in radians. Run the three centre-of-mass methods
 * before CalcLengths, because CalcInteralLengthsGravity copies their stored points into lever-arm
 * slots 0 to 2. CalcHorizontals also writes FPaTSeismic and FPaT back onto ExternalEP.
 */
using CydaZo.Routines;
using System;
using System.Drawing;

namespace CydaZo
{
    public partial class GravityDesign : WallDesign
    {
        /// <summary>
        /// Finds the x position of the blocks' centroid as a weight-averaged tilt-adjusted row
        /// centroid. For example, rows with BCGx 0.3 and 0.5 and weights 10 and 30 give (3 + 15) /
        /// 40 = 0.45. The Y value is not weighted. It is simply half of DesignHt.
        /// </summary>
        public virtual void CalcCenterOfMassBlock()
        {
            double CGtimesWeight = 0.0;
            double TotalWeight = 0.0;
            // With TopDesignCheck the loop covers the whole block count. Otherwise it stops at the
            // base index.
            int baseIndex = Routines.Routines.GetBaseIndex(WallStructureRef);
            double BCGx, Weight;
            int loopMax;

            if (WallStructureRef.TopDesignCheck)
                loopMax = Routines.Routines.GetWallBlockCount(WallStructureRef);
            else
                loopMax = baseIndex;

            // The bound is inclusive, so rows 0 through loopMax are all counted.
            for (int i = 0; i <= loopMax; i++)
            {
                // check to see if the concrete blocks have already been calculated
                if (WallStructureRef.WallRows[i].Concrete_CG.X == 0)
                {
                    WallStructureRef.WallRows[i].Concrete_CG =
                        new PointF((float)WallStructureRef.WallRows[i].Depth_M / 2f, (float)WallStructureRef.WallRows[i].Height_M / 2f);
                }

                // A zero CenterOfGravity_M is likewise given the default of half the row length.
                if (WallStructureRef.WallRows[i].CenterOfGravity_M == 0.0)
                    WallStructureRef.WallRows[i].CenterOfGravity_M = WallStructureRef.WallRows[i].Length / 2.0;

                // Only Item1, the x coordinate after tilt, is used in this method.
                var blockCG_CG = Routines.Routines.GetBlockCGDueToTilt(i, loopMax, WallStructureRef);
                BCGx = blockCG_CG.Item1;
                // Only the first block of each row is checked, and its flag decides how the weight
                // of the whole row is found. Flagged rows use volume times density. Other rows use
                // height times length times the buoyant weight factor from Routines.
                if (WallStructureRef.WallRows[i].Blocks[0].DesignedByUnitMass)
                {
                    Weight = WallStructureRef.WallRows[i].Blocks[0].Concrete_Vol * 
                        WallStructureRef.WallRows[i].Blocks[0].Concrete_Density;
                }
                else
                {
                    Weight = WallStructureRef.WallRows[i].Height_M
                         * WallStructureRef.WallRows[i].Length
                         * Routines.Routines.GetBlockBouyantWeight(WallStructureRef, WallStructureRef.WallRows[i]);
                }

                // The sums of moment and weight give the weighted mean once they are divided
                // below.
                CGtimesWeight += BCGx * Weight;
                TotalWeight += Weight;
            }
            // The check prevents division by zero. With no weight, or no rows counted, the
            // centroid is set to the origin.
            if (TotalWeight > 0.0)
            {
                WallStructureRef.CenterOfMassBlocks.X = (float)(CGtimesWeight / TotalWeight);
                WallStructureRef.CenterOfMassBlocks.Y = (float)(WallStructureRef.Geometry.DesignHt / 2.0);
            }
            else
            {
                WallStructureRef.CenterOfMassBlocks.X = 0.0;
                WallStructureRef.CenterOfMassBlocks.Y = 0.0;
            }
        }

        /// <summary>
        /// Takes a weighted centroid of the soil wedge pieces. It uses the leveling-pad list when
        /// GetCalcLevelingPad is true and SoilBlocks otherwise. Unlike CalcCenterOfMassBlock, the
        /// loops stop before loopMax. If the chosen list is empty, nothing is summed and the result
        /// becomes the origin. Y is fixed at half of DesignHt.
        /// </summary>
        public virtual void CalcCenterOfMassSoil2()
        {
            double TotalArea = 0.0, CGxTimesArea = 0.0, CGyTimesArea = 0.0;
            double SCGx, SCGy, SoilArea;
            int blockBase = Routines.Routines.GetBaseIndex(WallStructureRef);
            int loopMax;

            // loopMax is chosen by the same rule as in CalcCenterOfMassBlock: the full count under
            // TopDesignCheck, otherwise the base index.
            if (WallStructureRef.TopDesignCheck)
                loopMax = Routines.Routines.GetWallBlockCount(WallStructureRef);
            else
                loopMax = blockBase;

            // An empty SoilBlocksLvlpad does not fall back to SoilBlocks. The totals stay zero.
            if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                if (WallStructureRef.SoilBlocksLvlpad.Count > 0)
                {
                    for (int i = 0; i < loopMax; i++)
                    {
                        var soilCG_CG = Routines.Routines.GetSoilWedgeCGDueToTilt(i, loopMax, WallStructureRef);
                        SCGx = soilCG_CG.Item1;
                        SCGy = soilCG_CG.Item2;

                        // Despite its name, SoilArea is the piece's Area multiplied by the buoyant
                        // weight factor. The centroid is therefore weighted by that product, not
                        // by plain area.
                        SoilArea = WallStructureRef.SoilBlocksLvlpad[i].Area * 
                            Routines.Routines.GetSoilBouyantWeight(WallStructureRef, WallStructureRef.SoilBlocksLvlpad[i]);
                        CGxTimesArea += SCGx * SoilArea;
                        CGyTimesArea += SCGy * SoilArea;
                        TotalArea += SoilArea;
                    }
                }
            }
            else if (WallStructureRef.SoilBlocks.Count > 0)
            {
                for (int i = 0; i < loopMax; i++)
                {
                    var soilCG_CG = Routines.Routines.GetSoilWedgeCGDueToTilt(i, loopMax, WallStructureRef);
                    SCGx = soilCG_CG.Item1;
                    SCGy = soilCG_CG.Item2;

                    SoilArea = WallStructureRef.SoilBlocks[i].Area * 
                        Routines.Routines.GetSoilBouyantWeight(WallStructureRef, WallStructureRef.SoilBlocks[i]);
                    CGxTimesArea += SCGx * SoilArea;
                    CGyTimesArea += SCGy * SoilArea;
                    TotalArea += SoilArea;
                }
            }
            if (TotalArea > 0.0)
            {
                // X is weighted by the products summed above. Y is set to half of DesignHt, as for
                // the blocks.
                WallStructureRef.CenterOfMassSoilWedge.X = (float)(CGxTimesArea / TotalArea);
                WallStructureRef.CenterOfMassSoilWedge.Y = (float)(WallStructureRef.Geometry.DesignHt / 2.0);
            }
            else
            {
                WallStructureRef.CenterOfMassSoilWedge.X = 0.0;
                WallStructureRef.CenterOfMassSoilWedge.Y = 0.0;
            }
        }

        /// <summary>
        /// Takes a weighted centroid of the soil held with each row, using Granular_V times
        /// Granular_M as the weight. Unlike the other two centre-of-mass methods, both X and Y are
        /// weighted here. Rows are visited from loopMax down to 0. The order does not change the
        /// sums. For example, weights 2 and 6 at SCGx 1.0 and 2.0 give (2 + 12) / 8 = 1.75.
        /// </summary>
        public virtual void CalcCenterOfMassSoil0()
        {
            double SoilWeightTimesCGx = 0.0, SoilWeightTimesCGy = 0.0, TotalWeight = 0.0;
            double SCGx, SCGy, SoilWeight;
            int baseIndex = Routines.Routines.GetBaseIndex(WallStructureRef);
            int loopMax;

            if (WallStructureRef.TopDesignCheck)
                loopMax = Routines.Routines.GetWallBlockCount(WallStructureRef);
            else
                loopMax = baseIndex;

            // With no rows the loop is skipped, the total stays zero, and the result is the
            // origin.
            if (WallStructureRef.WallRows.Count > 0)
            {
                for (int i = loopMax; i >= 0; --i)
                {
                    // Both coordinates of the tilt-adjusted soil centroid are used.
                    var cgDueToTilt = Routines.Routines.GetSoilCGDueToTilt(i, loopMax, WallStructureRef);
                    SCGx = cgDueToTilt.Item1;
                    SCGy = cgDueToTilt.Item2;

                    // The same product is recomputed in the two moment lines below. All three
                    // lines use the same weight.
                    SoilWeight = WallStructureRef.WallRows[i].Granular_V * WallStructureRef.WallRows[i].Granular_M;
                    TotalWeight = SoilWeight + TotalWeight;
                    SoilWeightTimesCGx += (WallStructureRef.WallRows[i].Granular_V * WallStructureRef.WallRows[i].Granular_M) * SCGx;
                    SoilWeightTimesCGy += (WallStructureRef.WallRows[i].Granular_V * WallStructureRef.WallRows[i].Granular_M) * SCGy;
                }
            }
            // The check prevents division by zero when every row has a zero granular product.
            if (TotalWeight > 0.0)
            {
                WallStructureRef.CenterOfMassSoil.X = (float)(SoilWeightTimesCGx / TotalWeight);
                WallStructureRef.CenterOfMassSoil.Y = (float)(SoilWeightTimesCGy / TotalWeight);
            }
            else
            {
                WallStructureRef.CenterOfMassSoil.X = 0.0;
                WallStructureRef.CenterOfMassSoil.Y = 0.0;
            }
        }

        /// <summary>
        /// Builds the vertical force array. It copies the self-weight entries from Weight, decides
        /// whether the vertical parts of the earth-pressure and surcharge forces are removed
        /// (ZeroDelta), splits those forces with sin(ResultAngle), and adds the seismic,
        /// leveling-pad, FPaC and parapet entries. Only the indices assigned below are written. Any
        /// other slots keep whatever they held before.
        /// </summary>
        public virtual void CalcVerticals()
        {
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            var ExternalEP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            bool ZeroDelta = false;

            // Only slots 0 to 8, 26, 28 and 29 are copied straight from Weight.
            results.Vert[0] = results.Weight[0];
            results.Vert[1] = results.Weight[1];
            results.Vert[2] = results.Weight[2];
            // A negative Weight[2] is clamped to zero in Vert only. Weight[2] itself keeps its
            // sign.
            if (results.Vert[2] < 0.0)
                results.Vert[2] = 0.0;
            results.Vert[3] = results.Weight[3];
            results.Vert[4] = results.Weight[4];
            results.Vert[5] = results.Weight[5];
            results.Vert[6] = results.Weight[6];
            results.Vert[7] = results.Weight[7];
            results.Vert[26] = results.Weight[26];
            results.Vert[8] = results.Weight[8];
            results.Vert[29] = results.Weight[29];
            results.Vert[28] = results.Weight[28];
            // Under this method, ZeroDelta becomes true only when NCMAVerticalForceZero is set and
            // FFaceAngle is at least 0. The multi-depth branch leaves ZeroDelta at its starting
            // value of false.
            if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
            {
                if (Section.NCMAVerticalForceZero && ExternalEP.FFaceAngle >= 0.0)
                {
                    ZeroDelta = true;
                }
                else if (Routines.Routines.GetBlockMultiDepth(Section, WallStructureRef))
                {
                    ZeroDelta = false;
                }
            }
            else
            {
                // Every available block is scanned, and only blocks whose type starts with "F" and
                // that are multi-depth change ZeroDelta. The test inside does not depend on the
                // block itself, so every match gives the same result. If nothing matches,
                // ZeroDelta stays false. Substring(0, 1) throws on an empty Blktype.
                foreach (var wallBlocks in GlobalVar.BlocksAvailable)
                {
                    if (wallBlocks.Blktype.Substring(0, 1) == "F" && wallBlocks.MultiDepth) // block type is F and is also multi depth
                    {
                        // The rows compared are the last one and the one at index 1, so this
                        // branch is taken only when there are at least two rows.
                        if (WallStructureRef.WallRows.Count > 1 && //the wall has more then one row and 
                            (WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length) >
                            WallStructureRef.WallRows[1].Length && // the bottom block is wider then the 2nd block and
                            Section.VertInterface == false)  // the interface is not vertical
                        {
                            ZeroDelta = false;
                        }
                        else
                        {
                            ZeroDelta = Section.ZeroDelta;

                        }
                     }  
                }
            }

            // When there is water and the water level behind the wall is above zero, the sum of
            // FPaw1, FPaw2 and FPaw3 takes the place of FPa.
            if (WallStructureRef.Geometry.Water && WallStructureRef.GeoPts.W_ElevBack.Y > 0f)
            {
                results.Vert[9] = (ExternalEP.FPaw1 + ExternalEP.FPaw2 + ExternalEP.FPaw3) *
                    Math.Sin(ExternalEP.ResultAngle);
            }
            else
            {
                // Each inclined force contributes force times sin(ResultAngle). For example, FPa =
                // 10 at 0.5236 rad (30 degrees) gives 5.0.
                results.Vert[9] = ExternalEP.FPa * Math.Sin(ExternalEP.ResultAngle);
            }
            results.Vert[11] = ExternalEP.FPqDL * Math.Sin(ExternalEP.ResultAngle);
            results.Vert[30] = ExternalEP.FPqDL2 * Math.Sin(ExternalEP.ResultAngle);
            results.Vert[19] = ExternalEP.FPaSUniform * Math.Sin(ExternalEP.ResultAngle);
            // A live load contributes a vertical part only when it is positive and is not a
            // Boussinesq load. Otherwise its slot is zero.
            if (ExternalEP.FPqLL > 0.0 && !WallStructureRef.Geometry.LiveLoadBoussinesq)
            {
                results.Vert[10] = ExternalEP.FPqLL * Math.Sin(ExternalEP.ResultAngle);
            }
            else
            {
                results.Vert[10] = 0.0;
            }
            if (ExternalEP.FPqLL2 > 0.0 && !WallStructureRef.Geometry.LiveLoad2Boussinesq)
            {
                results.Vert[25] = ExternalEP.FPqLL2 * Math.Sin(ExternalEP.ResultAngle);
            }
            else
            {
                results.Vert[25] = 0.0;
            }
            // This works out to: gravity is off, or it is not true that the block is multi-depth
            // with FFaceAngle at least 0. Only in that case can ZeroDelta remove the vertical
            // parts.
            if (!(!GlobalVar.Gravity || Routines.Routines.GetBlockMultiDepth(Section, WallStructureRef) && 
                  ExternalEP.FFaceAngle >= 0f) || !GlobalVar.Gravity)
            {
                // The six inclined-force slots set above are zeroed together, so the sin
                // components are dropped as a set.
                if (ZeroDelta)
                {
                    results.Vert[9] = 0.0;
                    results.Vert[10] = 0.0;
                    results.Vert[11] = 0.0;
                    results.Vert[30] = 0.0;
                    results.Vert[19] = 0.0;
                    results.Vert[25] = 0.0;
                }
            }
            // With seismic on, only slot 16 gets a value, FPae times sin(ResultAngle). Slots 12 to
            // 15 and 17 are zeroed.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                results.Vert[12] = 0.0;
                results.Vert[13] = 0.0;
                results.Vert[14] = 0.0;
                results.Vert[15] = 0.0;
                results.Vert[16] = (ExternalEP.FPae) * Math.Sin(ExternalEP.ResultAngle);
                results.Vert[17] = 0.0;
            }
            // Slot 18 (leveling pad weight) is non-zero only in gravity mode.
            if (GlobalVar.Gravity)
            {
                double tempLength = 0.0;
                // For a calculated pad, the width is the bottom row length plus the front and rear
                // pad widths. For example, (0.6 + 0.15 + 0.15) = 0.9, times thickness 0.15, gives
                // 0.135 times the buoyant weight factor.
                if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
                {
                    tempLength = 
                        WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length +
                        WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear;

                    results.Vert[18] = tempLength * WallStructureRef.Geometry.LpThickness * 
                        Routines.Routines.GetLevelingPadBouyantWeight(WallStructureRef, WallStructureRef.WallRows);
                }
                else
                {
                    // Otherwise the pad counts only when DesignHt is more than Ht minus 0.1, that
                    // is, when the section being checked reaches within 0.1 of the full height.
                    if (WallStructureRef.Geometry.DesignHt > WallStructureRef.Geometry.Ht - 0.1)
                    {
                        // A concrete pad uses the full front and rear widths. Other pad types use
                        // the bottom row length plus half the pad thickness.
                        if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
                        {
                            tempLength = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length + 
                                WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear;
                        }
                        else
                        {
                            tempLength = 
                                WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length + 
                                WallStructureRef.Geometry.LpThickness / 2.0;
                        }
                        if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
                        {
                            results.Vert[18] = tempLength * WallStructureRef.Geometry.LpThickness *
                                  Routines.Routines.GetLevelingPadBouyantWeight(WallStructureRef, WallStructureRef.WallRows);
                        }
                        else 
                        {
                            results.Vert[18] = tempLength * WallStructureRef.Geometry.LpThickness *
                                Routines.Routines.GetLevelingPadBouyantWeight(WallStructureRef, WallStructureRef.WallRows);
                        }
                        // The width used here is written back to Geometry.LpWidth, so later
                        // readers see this value.
                        WallStructureRef.Geometry.LpWidth = tempLength;
                    }
                    else
                    {
                        results.Vert[18] = 0.0;
                    }
                }
            }
            else
            {
                results.Vert[18] = 0.0;
            }
            // FPaC is stored as it is, without the sin factor.
            results.Vert[31] = ExternalEP.FPaC;
            // Parapet weight is height times width times density.
            results.Vert[21] =
                WallStructureRef.Geometry.ParapetWallHeight
                * WallStructureRef.Geometry.ParapetWallWidth
                * WallStructureRef.Geometry.ParapetWallDensity;
            results.Vert[22] = 0.0;
            results.Vert[23] = 0.0;
            return;
        }

        /// <summary>
        /// Returns the sum of Vert[1] and Vert[2] only when vidx is 1, and 0 for any other index.
        /// CalcVerticals must run first so those slots are filled.
        /// </summary>
        public virtual double CalcSeismicMass(int vidx)
        {
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            int index = vidx;
            if (index != 1)
            {
                return 0.0;
            }
            // Convert.ToSingle rounds the sum to single precision before it is widened back to
            // double on return.
            return Convert.ToSingle(results.Vert[1] + results.Vert[2]);
        }

        /// <summary>
        /// Builds the horizontal force array. It first works out the seismic total FPaTSeismic,
        /// then splits the inclined forces with cos(ResultAngle). It then applies the water case
        /// and the FPaC reduction, sets the passive entry, and finally fills the water and seismic
        /// inertia slots. Later steps overwrite earlier ones, so the order of these blocks matters.
        /// </summary>
        public virtual void CalcHorizontals()
        {
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            var ExternalEP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            double value3 = 0.0, value1 = 0.0, value2 = 0.0;
            double FPa;

            // When water is above the base, FPa is set to -1 as a marker and the three FPaw parts
            // are used instead. The check at the next branch depends on that marker.
            if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
            {
                FPa = -1;
                value1 = ExternalEP.FPaw1;
                value2 = ExternalEP.FPaw2;
                value3 = ExternalEP.FPaw3;
            }
            else
            {
                FPa = ExternalEP.FPa;
            }
            double FPqLL = ExternalEP.FPqLL;
            double FPqLL2 = ExternalEP.FPqLL2;
            double FPaSUniform = ExternalEP.FPaSUniform;
            double FPqDL = ExternalEP.FPqDL;
            double FPqDL2 = ExternalEP.FPqDL2;
            double FPaC = ExternalEP.FPaC;
            double FPhor = ExternalEP.FPhor;
            double FPpassiveWall = ExternalEP.FPpassiveWall;
            double FPae = ExternalEP.FPae;
            double FPif = ExternalEP.FPif;

            // FPaTSeismic adds up all the lateral parts and subtracts FPaC and FPpassiveWall. It
            // is computed only when seismic is on, and is 0 otherwise.
            if (FPa < 0f)
            {
                if (WallStructureRef.Seismic.SeismicOn)
                    ExternalEP.FPaTSeismic = 
                        value1 + value2 + value3
                        + FPae + FPif + FPqLL + FPqLL2 + FPaSUniform + FPqDL + FPqDL2
                        - FPaC + FPhor - FPpassiveWall
                        + (ExternalEP.FPwd - ExternalEP.FPwr);
                else
                    ExternalEP.FPaTSeismic = 0.0;
            }
            else
            {
                if (WallStructureRef.Seismic.SeismicOn)
                    ExternalEP.FPaTSeismic = 
                        FPa + FPae + FPif + FPqLL + FPqLL2 + FPaSUniform + FPqDL + FPqDL2
                        - FPaC + FPhor - FPpassiveWall
                        + (ExternalEP.FPwd - ExternalEP.FPwr);
                else
                    ExternalEP.FPaTSeismic = 0.0;
            }

            // Slots 0 through 29 are cleared here. The branches below then refill selected
            // entries.
            for (int index = 0; index < 30; ++index)
                results.Horiz[index] = 0.0;
            // The leveling-pad branch reads ExternalEP.FPa directly, not the local marker. In the
            // water case, slot 9 is replaced again further down.
            if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                results.Horiz[9] = ExternalEP.FPa * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[11] = ExternalEP.FPqDL * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[30] = ExternalEP.FPqDL2 * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[19] = ExternalEP.FPaSUniform * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[32] = ExternalEP.FPaC * Math.Cos(ExternalEP.ResultAngle);
                if (!WallStructureRef.Geometry.LiveLoadBoussinesq)
                {
                    results.Horiz[10] = ExternalEP.FPqLL * Math.Cos(ExternalEP.ResultAngle);
                }
                else
                {
                    // Boussinesq live loads are stored as full horizontal forces, without the cos
                    // factor.
                    results.Horiz[10] = ExternalEP.FPqLL;
                }
                if (!WallStructureRef.Geometry.LiveLoad2Boussinesq)
                {
                    results.Horiz[25] = ExternalEP.FPqLL2 * Math.Cos(ExternalEP.ResultAngle);
                }
                else
                {
                    results.Horiz[25] = ExternalEP.FPqLL2;
                }
                // The passive and FPhor forces are stored unsplit, as horizontal values.
                results.Horiz[24] = ExternalEP.FPpassiveWall;
                results.Horiz[27] = ExternalEP.FPhor;
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    results.Horiz[12] = ExternalEP.FPif;
                    results.Horiz[13] = ExternalEP.FPir;
                    results.Horiz[15] = ExternalEP.FPib;
                    results.Horiz[16] = ExternalEP.FPae * Math.Cos(ExternalEP.ResultAngle);
                    results.Horiz[17] = ExternalEP.FPidl * Math.Cos(ExternalEP.ResultAngle);
                }
            }
            else
            {
                // In the water case the local FPa is -1 here, so slot 9 is briefly negative. The
                // water block below then replaces it.
                results.Horiz[9] = FPa * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[11] = FPqDL * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[30] = FPqDL2 * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[19] = FPaSUniform * Math.Cos(ExternalEP.ResultAngle);
                results.Horiz[27] = FPhor;
                results.Horiz[32] = ExternalEP.FPaC * Math.Cos(ExternalEP.ResultAngle);
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    results.Horiz[12] = ExternalEP.FPif;
                    results.Horiz[13] = ExternalEP.FPir;
                    results.Horiz[15] = ExternalEP.FPib;
                    results.Horiz[16] = ExternalEP.FPae * Math.Cos(ExternalEP.ResultAngle);
                    results.Horiz[17] = ExternalEP.FPidl * Math.Cos(ExternalEP.ResultAngle);
                }
                if (!WallStructureRef.Geometry.LiveLoadBoussinesq)
                {
                    results.Horiz[10] = FPqLL * Math.Cos(ExternalEP.ResultAngle);
                }
                else
                {
                    results.Horiz[10] = FPqLL;
                }
                if (!WallStructureRef.Geometry.LiveLoad2Boussinesq)
                {
                    results.Horiz[25] = FPqLL2 * Math.Cos(ExternalEP.ResultAngle);
                }
                else
                {
                    results.Horiz[25] = FPqLL2;
                }
            }

            // With water above the base, slot 9 becomes the water parts times cos(ResultAngle). It
            // is clamped so it is never below zero.
            if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
            {
                results.Horiz[9] = (value1 + value2 + value3) * Math.Cos(ExternalEP.ResultAngle); //NC
                if (results.Horiz[9] < 0.0)
                {
                    results.Horiz[9] = 0.0;
                }
                // With a positive FPaC, the net lateral force FPaLat decides what happens. If it
                // is positive, FPaT is stored and the slots are refilled. Otherwise six slots are
                // zeroed. For example, water parts 5, surcharges 3, and FPaC 10 give -2, so the
                // slots are zeroed.
                if (FPaC > 0.0)
                {
                    double FPaLat = value1 + value2 + value3
                        + FPqLL + FPqLL2 + FPaSUniform + FPqDL + FPqDL2
                        + (ExternalEP.FPwd - ExternalEP.FPwr) - FPaC;
                    if (FPaLat > 0.0)
                    {
                        ExternalEP.FPaT = value1 + value2 + value3
                            + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform
                            - FPaC;
                        results.Horiz[9] = (value1 + value2 + value3) * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[11] = FPqDL * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[30] = FPqDL2 * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[19] = FPaSUniform * Math.Cos(ExternalEP.ResultAngle);
                        if (!WallStructureRef.Geometry.LiveLoadBoussinesq)
                        {
                            results.Horiz[10] = FPqLL * Math.Cos(ExternalEP.ResultAngle);
                        }
                        else
                        {
                            results.Horiz[10] = FPqLL;
                        }
                        if (!WallStructureRef.Geometry.LiveLoad2Boussinesq)
                        {
                            results.Horiz[25] = FPqLL2 * Math.Cos(ExternalEP.ResultAngle);
                        }
                        else
                        {
                            results.Horiz[25] = FPqLL2;
                        }
                    }
                    else
                    {
                        results.Horiz[9] = 0.0;
                        results.Horiz[10] = 0.0;
                        results.Horiz[11] = 0.0;
                        results.Horiz[30] = 0.0;
                        results.Horiz[19] = 0.0;
                        results.Horiz[25] = 0.0;
                    }
                }
            }
            else
            {
                // In the dry case, FPaLat leaves out the water terms FPwd and FPwr.
                if (FPaC > 0.0)
                {
                    double FPaLat = FPa + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform - FPaC;
                    if (FPaLat > 0.0)
                    {
                        ExternalEP.FPaT = FPa + FPqLL + FPqLL2 + FPqDL + FPqDL2 + FPaSUniform - FPaC;
                        results.Horiz[9] = FPa * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[11] = FPqDL * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[30] = FPqDL2 * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[10] = FPqDL * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[25] = FPqDL2 * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[19] = FPaSUniform * Math.Cos(ExternalEP.ResultAngle);
                        results.Horiz[32] = ExternalEP.FPaC * Math.Cos(ExternalEP.ResultAngle);
                        if (!WallStructureRef.Geometry.LiveLoadBoussinesq)
                        {
                            results.Horiz[10] = FPqLL * Math.Cos(ExternalEP.ResultAngle);
                        }
                        else
                        {
                            results.Horiz[10] = FPqLL;
                        }
                        if (!WallStructureRef.Geometry.LiveLoad2Boussinesq)
                        {
                            results.Horiz[25] = FPqLL2 * Math.Cos(ExternalEP.ResultAngle);
                        }
                        else
                        {
                            results.Horiz[25] = FPqLL2;
                        }
                    }
                    else
                    {
                        // When FPaC outweighs the lateral forces, each positive slot is set to 0.1
                        // rather than 0, and slots of zero or less become 0. For example, Horiz[9]
                        // = 4.3 becomes 0.1. Slots 16 and 17 are included here but are not part of
                        // the water branch.
                        if (results.Horiz[9] > 0)
                            results.Horiz[9] = 0.1;
                        else
                            results.Horiz[9] = 0.0;

                        if (results.Horiz[10] > 0)
                            results.Horiz[10] = 0.1;
                        else
                            results.Horiz[10] = 0.0;

                        if (results.Horiz[11] > 0)
                            results.Horiz[11] = 0.1;
                        else
                            results.Horiz[11] = 0.0;

                        if (results.Horiz[30] > 0)
                            results.Horiz[30] = 0.1;
                        else
                            results.Horiz[30] = 0.0;

                        if (results.Horiz[19] > 0)
                            results.Horiz[19] = 0.1;
                        else
                            results.Horiz[19] = 0.0;

                        if (results.Horiz[25] > 0)
                            results.Horiz[25] = 0.1;
                        else
                            results.Horiz[25] = 0.0;

                        if (results.Horiz[16] > 0)
                            results.Horiz[16] = 0.1;
                        else
                            results.Horiz[16] = 0.0;

                        if (results.Horiz[17] > 0)
                            results.Horiz[17] = 0.1;
                        else
                            results.Horiz[17] = 0.0;
                    }
                }
            }
            // Passive resistance is counted only when the design height reaches below the exposed
            // height by at least DepthForPassive. For example, Ht 3 and Embed 0.5 give 2.5
            // exposed. With DesignHt 3 and DepthForPassive 0.3, 0.2 remains, so CalcPpWall is
            // called.
            if (GlobalVar.Preferences.PassiveDepth)
            {
                double embedExposed = WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.Embed;
                double tempPassiveHt = 
                    WallStructureRef.Geometry.DesignHt - embedExposed - GlobalVar.Preferences.DepthForPassive;
                results.LenY[24] = tempPassiveHt / 3.0;
                if (WallStructureRef.Geometry.DesignHt > embedExposed && tempPassiveHt >= 0.0)
                {
                    results.Horiz[24] = ExternalEP.CalcPpWall(WallStructureRef, true);
                }
                else
                {
                    results.Horiz[24] = 0.0;
                }
            }
            else
            {
                results.Horiz[24] = 0.0;
            }
            // The passive lever arm is set at a third of DepthForPassive. CalcLengths writes
            // LenY[24] by a different rule, so whichever method runs last decides the value.
            results.LenX[24] = 0.0;
            results.LenY[24] = GlobalVar.Preferences.DepthForPassive / 3.0;
            results.Horiz[21] = 0.0;

            // Slot 22 takes the sum FPwd + FPwr, while the totals above use the difference FPwd -
            // FPwr.
            if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
            {
                results.Horiz[22] = (ExternalEP.FPwd + ExternalEP.FPwr);
            }
            // With seismic on, slots 12 to 15 are taken again from WallStructureRef.ExternalEP,
            // adding FPis in slot 14. Slot 17 is reset to zero, replacing the cos value set
            // earlier.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                double NCIFS = WallStructureRef.ExternalEP.FPir;
                double NCISS = WallStructureRef.ExternalEP.FPif;
                double NCISBS = WallStructureRef.ExternalEP.FPis;
                double NCIBS = WallStructureRef.ExternalEP.FPib;
                WallStructureRef.ResultData.Horiz[12] = NCISS;
                WallStructureRef.ResultData.Horiz[13] = NCIFS;
                WallStructureRef.ResultData.Horiz[14] = NCISBS;
                WallStructureRef.ResultData.Horiz[15] = NCIBS;
                WallStructureRef.ResultData.Horiz[17] = 0.0;
            }
        }

        /// <summary>
        /// Returns the height of the combined FPaw1, FPaw2 and FPaw3 forces as their weighted mean
        /// position. FPaw1 acts at the above-water height plus a third of the water depth, FPaw2 at
        /// half the above-water height, and FPaw3 at a third of it. For example, with Ht = DesignHt
        /// = 3 and a water level of 1, depth is 2 and the above-water height is 1. Forces 2, 1 and
        /// 1 give (3.333 + 0.5 + 0.333) / 4 = 1.042. The result is 0 when the forces sum to 0 or
        /// less.
        /// </summary>
        public virtual double CalcEquivalentHt()
        {
            double calcEquivalentHt = 0.0;
            var ExternalEP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            double FPaw1 = ExternalEP.FPaw1;
            double FPaw2 = ExternalEP.FPaw2;
            double FPaw3 = ExternalEP.FPaw3;

            // Depth to water is clamped to the range 0 to DesignHt, so the above-water height also
            // stays between 0 and DesignHt.
            double depthToWater = WallStructureRef.Geometry.Ht - Section.WallStructure.GeoPts.W_ElevBack.Y;
            double clampedDepth = depthToWater;
            if (depthToWater <= 0.0)
            {
                clampedDepth = 0.0;
            }
            else if (depthToWater >= WallStructureRef.Geometry.DesignHt)
            {
                clampedDepth = WallStructureRef.Geometry.DesignHt;
            }
            double WaterAboveGradeHt = WallStructureRef.Geometry.DesignHt - clampedDepth;
          
            if (FPaw1 + FPaw2 + FPaw3 > 0.0)
            {
                calcEquivalentHt =
                    (FPaw1 * (WaterAboveGradeHt + clampedDepth / 3.0) + FPaw2 * (WaterAboveGradeHt / 2.0) + FPaw3 * (WaterAboveGradeHt / 3.0))
                    / (FPaw1 + FPaw2 + FPaw3);
            }
            return calcEquivalentHt;
        }

        /// <summary>
        /// Fills the lever-arm arrays. The internal arms always come first. Then exactly one of
        /// three external-arm routines runs. Last come the fixed entries for the pad, the
        /// surcharges, the parapet, the passive force and the water. Slots 19 and 20 copy slot 10
        /// only after the external routine has run, so they pick up whatever that routine wrote.
        /// </summary>
        public virtual void CalcLengths()
        {
            var ExternalEP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            var results = Routines.Routines.GetResultsData(WallStructureRef);

            CalcInteralLengthsGravity(results, WallStructureRef);
            // The full external arms are used when Ht is at least DesignHt, as tested by
            // Routines.GTE, or under TopDesignCheck. Otherwise the choice depends on whether a
            // leveling pad is calculated.
            if (Routines.Routines.GTE(WallStructureRef.Geometry.Ht, WallStructureRef.Geometry.DesignHt) ||
                WallStructureRef.TopDesignCheck)
            {
                CalcLengthsForExternalForces(results, WallStructureRef);
            }
            else if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                CalcLengthsToBaseOfConcretePad(results, WallStructureRef);
            }
            else
            {
                CalcExternalLengthsToTopOfLevelingPad(results, WallStructureRef);
            }
            // The pad arm is half the distance between the pad's bottom back and bottom front
            // corners, with no vertical arm.
            results.LenX[18] = (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X) / 2;
            results.LenY[18] = 0.0;
            results.LenX[19] = results.LenX[10];
            results.LenY[19] = results.LenY[10];
            // This replaces the LenX[20] and LenY[20] values that CalcInteralLengthsGravity set
            // from UniformOffset.
            results.LenX[20] = results.LenX[10];
            results.LenY[20] = results.LenY[10];
            // The parapet acts at its mid-width, measured from P_Origin.
            results.LenX[21] = WallStructureRef.GeoPts.P_Origin.X + WallStructureRef.Geometry.ParapetWallWidth / 2.0;
            results.LenY[21] = WallStructureRef.GeoPts.P_Origin.Y;

            results.LenX[24] = 0.0;
            // The passive arm is a third of the embedment below DepthForPassive, and 0 when
            // DepthForPassive reaches the embedment. For example, Embed 0.6 and DepthForPassive
            // 0.3 give 0.1.
            results.LenY[24] =
                GlobalVar.Preferences.DepthForPassive < WallStructureRef.Geometry.Embed ?
                (WallStructureRef.Geometry.Embed - GlobalVar.Preferences.DepthForPassive) / 3.0 :
                0.0;

            // Without water, the water lever arm in slot 22 is zero.
            if (WallStructureRef.Geometry.Water)
            {
                CalcLengthsWithWater(results, WallStructureRef);
            }
            else
            {
                results.LenX[22] = 0.0;
                results.LenY[22] = 0.0;
            }
            return;
        }

        /// <summary>
        /// Copies the three stored centres of mass into slots 0 to 2, then sets the surcharge and
        /// backslope arms. Surcharge arms lie midway between each load's offset point and CalcPt,
        /// measured from BottomFront.X. Their height is half of (SlopeOff.Y - GradeTop.Y +
        /// DesignHt).
        /// </summary>
        private void CalcInteralLengthsGravity(Results tmpResults, WallStructure wallStructure)
        {
            if (wallStructure.TopDesignCheck)
            {
                tmpResults.LenX[0] = wallStructure.CenterOfMassSoil.X;
                tmpResults.LenY[0] = wallStructure.CenterOfMassSoil.Y;
                tmpResults.LenX[1] = wallStructure.CenterOfMassBlocks.X;
                tmpResults.LenY[1] = wallStructure.CenterOfMassBlocks.Y;
                tmpResults.LenX[2] = wallStructure.CenterOfMassSoilWedge.X;
                tmpResults.LenY[2] = wallStructure.CenterOfMassSoilWedge.Y;
            }
            else
            {
                tmpResults.LenX[0] = wallStructure.CenterOfMassSoil.X;
                tmpResults.LenY[0] = wallStructure.CenterOfMassSoil.Y;
                tmpResults.LenX[1] = wallStructure.CenterOfMassBlocks.X;
                tmpResults.LenY[1] = wallStructure.CenterOfMassBlocks.Y;
                tmpResults.LenX[2] = WallStructureRef.CenterOfMassSoilWedge.X; 
                tmpResults.LenY[2] = WallStructureRef.CenterOfMassSoilWedge.Y;
            }

            double CalcPt = 0.0;
            // CalcPt, the back limit for the loads, is BottomBack.X for a vertical interface and
            // GradeTop.X otherwise.
            if (Section.VertInterface)
            {
                CalcPt = WallStructureRef.GeoPts.BottomBack.X;
            }
            else
            {
                CalcPt = WallStructureRef.GeoPts.GradeTop.X;
            }
            // For example, CalcPt 2.0, LLOffset.X 0.5 and BottomFront.X 0 give 1.5 / 2 + 0.5 =
            // 1.25.
            tmpResults.LenX[7] = (CalcPt - wallStructure.GeoPts.LLOffset.X) / 2.0 + wallStructure.GeoPts.LLOffset.X - wallStructure.GeoPts.BottomFront.X;
            tmpResults.LenY[7] = (wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.GradeTop.Y + wallStructure.Geometry.DesignHt) / 2.0;
            tmpResults.LenX[8] = (CalcPt - wallStructure.GeoPts.DLOffset.X) / 2.0 + wallStructure.GeoPts.DLOffset.X - wallStructure.GeoPts.BottomFront.X;
            tmpResults.LenY[8] = (wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.GradeTop.Y + wallStructure.Geometry.DesignHt) / 2.0;
            tmpResults.LenX[26] = (CalcPt - wallStructure.GeoPts.LL2Offset.X) / 2.0 + wallStructure.GeoPts.LL2Offset.X - wallStructure.GeoPts.BottomFront.X;
            tmpResults.LenY[26] = (wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.GradeTop.Y + wallStructure.Geometry.DesignHt) / 2.0;
            tmpResults.LenX[28] = (CalcPt - wallStructure.GeoPts.UniformOffset.X) / 2.0 + wallStructure.GeoPts.UniformOffset.X - wallStructure.GeoPts.BottomFront.X;
            tmpResults.LenY[28] = (wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.GradeTop.Y + wallStructure.Geometry.DesignHt) / 2.0;
            tmpResults.LenX[20] = (CalcPt - wallStructure.GeoPts.UniformOffset.X) / 2.0 + wallStructure.GeoPts.UniformOffset.X - wallStructure.GeoPts.BottomFront.X;
            tmpResults.LenY[20] = (wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.GradeTop.Y + wallStructure.Geometry.DesignHt) / 2.0;
            // When the slope ends beyond CalcPt, its triangle is cut at CalcPt. The centroid is
            // two thirds of the run from SlopeToe.X, at a third of the rise above DesignHt. For
            // example, a run of 1.5 with tan 0.5 gives a rise of 0.75, LenX 1.0 and LenY DesignHt
            // + 0.25. This arm is measured from SlopeToe.X, not from BottomFront.X.
            if (CalcPt < wallStructure.GeoPts.SlopeOff.X)
            {
                double slopeRise = (CalcPt - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                tmpResults.LenX[5] = (CalcPt - wallStructure.GeoPts.SlopeToe.X) * 2.0 / 3.0 + wallStructure.GeoPts.SlopeToe.X;
                tmpResults.LenY[5] = slopeRise / 3.0 + wallStructure.Geometry.DesignHt;
            }
            else
            {
                double slopeRise = (wallStructure.GeoPts.SlopeOff.X - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                tmpResults.LenX[5] = (wallStructure.GeoPts.SlopeOff.X - wallStructure.GeoPts.SlopeToe.X) * 2f / 3f + wallStructure.GeoPts.SlopeToe.X;
                tmpResults.LenY[5] = slopeRise / 3.0 + wallStructure.Geometry.DesignHt;
            }
            // Slot 6 is the level part past SlopeOff, with its centroid at mid-run and half the
            // slope height above DesignHt. When CalcPt is at or before SlopeOff.X, slot 6 is left
            // unchanged.
            if (CalcPt > wallStructure.GeoPts.SlopeOff.X)
            {
                double slopeHeight = wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.SlopeToe.Y;
                tmpResults.LenX[6] = (CalcPt - wallStructure.GeoPts.SlopeOff.X) / 2.0 + wallStructure.GeoPts.SlopeOff.X;
                tmpResults.LenY[6] = slopeHeight / 2.0 + wallStructure.Geometry.DesignHt;
            }
        }
    }
}
