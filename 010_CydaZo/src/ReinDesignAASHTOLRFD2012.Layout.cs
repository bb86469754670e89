/*
 * Computes sliding factors of safety for each reinforcing layer and builds the initial block
 * layout of a wall. Layout stacks block rows to the wall height and runs a gravity design first.
 * If that design fails, or reinforcing is forced, it switches to a reinforced calculation. It then
 * reruns the calculation in recalc mode and collects wall-level minimum factors and pullout
 * totals. CalcSlidingRein and SetGridPastFp work on the shared WallStructureRef, so Layout must
 * assign it before any Calculate call reaches them. In new-calculation mode, both helpers may
 * lengthen layers in place, in steps of Geometry.Increment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using CydaZo.Routines;

namespace CydaZo
{
    public partial class ReinDesignAASHTOLRFD2012 : CydaZo.ReinDesignAASHTO2002
    {
        /// <summary>
        /// Returns true when the smallest static sliding factor stored on any layer is at least 1.
        /// With no layers, the minimum stays 1000 and the result is true. Seismic ratios are stored
        /// on each layer but do not affect the return value.
        /// </summary>
        public override bool CalcSlidingRein()
        {
            // Layers are visited from the last index down to 0. Each non-intermediate layer gets
            // its seismic ratios (when seismic is on), its static sliding ratio and the component
            // forces that fed into them.
            if (WallStructureRef.Reinforcing.Count > 0)
            {
                for (int j = WallStructureRef.Reinforcing.Count - 1; j >= 0; j += -1)
                {
                    // Intermediate layers skip every force calculation and get a fixed ratio of
                    // 100, which never lowers the minimum tested at the end.
                    if (WallStructureRef.Reinforcing[j].Intermediate)
                        WallStructureRef.Reinforcing[j].OFoS.SlidingRein = 100;
                    else
                    {
                        // In a new calculation, a layer shorter than ResultData.FreinLength is
                        // first raised to that length. Lengthening below then starts from there.
                        if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
                        {
                            if (WallStructureRef.Reinforcing[j].Lngth < WallStructureRef.ResultData.FreinLength)
                                WallStructureRef.Reinforcing[j].Lngth = WallStructureRef.ResultData.FreinLength;
                        }

                        double FPae;
                        double FPir;
                        double FPif;
                        double V;
                        // CalcReactions is called before GetNormal here, and the pair is repeated
                        // after every lengthening step. N therefore always belongs to the current
                        // length.
                        CalcReactions(WallStructureRef.Reinforcing[j].ReinOrigin.Y, WallStructureRef.Reinforcing[j].Lngth);

                        // Starts at 0 and is only set after the seismic block; the seismic
                        // lengthening branch tests the seismic driving sums instead.
                        double FPa2 = 0;
                        // FRe2 serves two roles: first the seismic sum set by Pae weighting, and
                        // later the static resisting force. The second assignment overwrites the
                        // first.
                        double FRe2;
                        double N = GetNormal(j);

                        // The seismic terms use load factors at index 2, while the static terms
                        // below use index 0. Face shear here is scaled by RfSlRein[1]; the static
                        // sums add it unscaled.
                        if (WallStructureRef.Seismic.SeismicOn)
                        {
                            double FRe = N * Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[j].Cd;
                            if (!GlobalVar.Preferences.ExcludeFaceShear)
                                FRe += GetShear(j) * WallStructureRef.Factors.RfSlRein[1];
                            // FPae2 is built from the static FPa, while FPae is built from the
                            // seismic FPae. Both are projected by cos(ResultAngle) and factored by
                            // GdEh[2].
                            double FPae2 = WallStructureRef.ExternalEP.FPa * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEh[2];
                            FPae = WallStructureRef.ExternalEP.FPae * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEh[2];
                            FPir = WallStructureRef.ExternalEP.FPir;
                            FPif = WallStructureRef.ExternalEP.FPif;
                            double FPqLD2 = WallStructureRef.ExternalEP.FPqLL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[2];
                            double FPqLL2 = WallStructureRef.ExternalEP.FPqDL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[2];
                            double FPaC2 = WallStructureRef.ExternalEP.FPaC * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[2];

                            // The two seismic sums weight the two active pressures oppositely:
                            // FRe2 takes FPae2 in full and half of FPae, and V takes half of FPae2
                            // and FPae in full. Example: FPae2 = 10 and FPae = 20, other terms 0,
                            // gives FRe2 = 20 and V = 25.
                            FRe2 = FPae2 + FPae / 2 + FPir + FPif + FPqLD2 + FPqLL2 - FPaC2;
                            V = FPae2 / 2 + FPae + FPir + FPif + FPqLD2 + FPqLL2 - FPaC2;

                            // Lengthening runs only in a new calculation and only when both
                            // driving sums are positive. The loop continues until both FRe/FRe2
                            // and FRe/V reach 1.
                            if ((WallStructureRef.CalcMode == TCalcMode.cmNewCalc) && FRe2 > 0 && V > 0)
                            {
                                while ((FRe / FRe2 < 1) || ((FRe / V) < 1))
                                {
                                    WallStructureRef.Reinforcing[j].Lngth += WallStructureRef.Geometry.Increment;
                                    LengthenReinforcing(j, WallStructureRef.Geometry.Increment);
                                    // The height limit is tested on ResultData.FreinLength, not on
                                    // this layer's Lngth. Exceeding 4 × Ht shows a message and
                                    // returns false without storing ratios for this or later
                                    // layers.
                                    if (WallStructureRef.ResultData.FreinLength > (4 * WallStructureRef.Geometry.Ht))
                                    {
                                        System.Windows.Forms.MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                                        return false;
                                    }
                                    CalcReactions(WallStructureRef.Reinforcing[j].ReinOrigin.Y, WallStructureRef.ResultData.FreinLength);
                                    N = GetNormal(j);
                                    // Inside the loop, FRe is split by Geometry.Rc, with Cd on the
                                    // covered share and full soil friction on the rest.
                                    FRe = WallStructureRef.Geometry.Rc * N * Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[j].Cd;
                                    FRe += (1 - WallStructureRef.Geometry.Rc) * N * Math.Tan(WallStructureRef.InternalSoil.Phi);
                                    if (!GlobalVar.Preferences.ExcludeFaceShear)
                                        FRe += GetShear(j) * WallStructureRef.Factors.RfSlRein[1];
                                    FPae2 = WallStructureRef.ExternalEP.FPa * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEh[2];
                                    FPae = WallStructureRef.ExternalEP.FPae * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEh[2];
                                    FPir = WallStructureRef.ExternalEP.FPir;
                                    FPif = WallStructureRef.ExternalEP.FPif;
                                    FPqLD2 = WallStructureRef.ExternalEP.FPqLL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[2];
                                    FPqLL2 = WallStructureRef.ExternalEP.FPqDL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[2];
                                    FPaC2 = WallStructureRef.ExternalEP.FPaC * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[2];

                                    FRe2 = FPae2 + FPae / 2 + FPir + FPif + FPqLD2 + FPqLL2 - FPaC2;
                                    V = FPae2 / 2 + FPae + FPir + FPif + FPqLD2 + FPqLL2 - FPaC2;
                                }
                            }

                            // These two ratios are the layer's seismic sliding results. Layout
                            // later takes their minima across layers.
                            WallStructureRef.Reinforcing[j].SeisOFoS.SlidingReinPae = FRe / FRe2;
                            WallStructureRef.Reinforcing[j].SeisOFoS.SlidingReinPir = FRe / V;
                        }

                        // Static resisting force splits the interface by coverage ratio Rc: the
                        // covered part uses the layer coefficient Cd and the uncovered part uses full
                        // soil friction. Example: Rc = 0.6, Cd = 0.9 and N*tan(phi) = 100 gives 54 + 40 = 94.
                        double FRr = WallStructureRef.Reinforcing[j].Rc * N * Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[j].Cd;
                        FRr += (1 - WallStructureRef.Reinforcing[j].Rc) * N * Math.Tan(WallStructureRef.InternalSoil.Phi);
                        if (!GlobalVar.Preferences.ExcludeFaceShear)
                            FRr += GetShear(j);

                        // The static driving components are each projected by cos(ResultAngle) and
                        // factored with index-0 load factors. The same seven values are stored on
                        // the layer below.
                        double FPac = WallStructureRef.ExternalEP.FPa * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEh[0];
                        double FPa = WallStructureRef.ExternalEP.FPqLL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                        double FPqLL = WallStructureRef.ExternalEP.FPqLL2 * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                        double FPqLd = WallStructureRef.ExternalEP.FPqDL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[0];
                        double FPqDL = WallStructureRef.ExternalEP.FPqDL2 * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[0];
                        double FPaC = WallStructureRef.ExternalEP.FPaC * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                        double FPaSUniform = WallStructureRef.ExternalEP.FPaSUniform * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEv[0];

                        // FPaC is subtracted while all other components add. The sum can therefore
                        // be zero or negative, which skips the lengthening below.
                        FPa2 = FPac + FPa + FPqLL + FPqLd + FPqDL - FPaC + FPaSUniform;

                        if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc && FPa2 > 0)
                        {
                            // Lengthening is entered only when there is no fixed length, or when
                            // the layer is still shorter than FixedLen. The loop itself does not
                            // test FixedLen again.
                            if ((WallStructureRef.Geometry.FixedLen > 0 && WallStructureRef.Reinforcing[j].Lngth < WallStructureRef.Geometry.FixedLen) || WallStructureRef.Geometry.FixedLen == 0)
                            {
                                // Inside the loop the covered part uses Cd, as above, so every
                                // tested ratio is calculated the same way.
                                while ((FRr / FPa2) < 1)
                                {
                                    // Each pass adds one Increment, recomputes reactions, N and
                                    // every driving component, and then retests FRr/FPa2.
                                    WallStructureRef.Reinforcing[j].Lngth += WallStructureRef.Geometry.Increment;
                                    LengthenReinforcing(j, WallStructureRef.Geometry.Increment);
                                    if (WallStructureRef.ResultData.FreinLength > 4 * WallStructureRef.Geometry.Ht)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                                        return false;
                                    }
                                    CalcReactions(WallStructureRef.Reinforcing[j].ReinOrigin.Y, WallStructureRef.Reinforcing[j].Lngth);
                                    N = GetNormal(j);
                                    FRr = WallStructureRef.Reinforcing[j].Rc * N * Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[j].Cd;
                                    FRr += (1 - WallStructureRef.Reinforcing[j].Rc) * N * Math.Tan(WallStructureRef.InternalSoil.Phi);
                                    if (!GlobalVar.Preferences.ExcludeFaceShear)
                                        FRr += GetShear(j);

                                    FPac = WallStructureRef.ExternalEP.FPa * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEh[0];
                                    FPa = WallStructureRef.ExternalEP.FPqLL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                                    FPqLL = WallStructureRef.ExternalEP.FPqLL2 * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                                    FPqLd = WallStructureRef.ExternalEP.FPqDL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[0];
                                    FPqDL = WallStructureRef.ExternalEP.FPqDL2 * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[0];
                                    FPaC = WallStructureRef.ExternalEP.FPaC * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                                    FPaSUniform = WallStructureRef.ExternalEP.FPaSUniform * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEv[0];

                                    FPa2 = FPac + FPa + FPqLL + FPqLd + FPqDL - FPaC + FPaSUniform;
                                }
                            }
                        }

                        // After any lengthening, the final static resisting force is recomputed
                        // from the last N. Face shear is added only after FaceShear is stored, so
                        // FRresisting includes it when it is not excluded.
                        FRe2 = WallStructureRef.Reinforcing[j].Rc * N * Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[j].Cd;
                        FRe2 += (1 - WallStructureRef.Reinforcing[j].Rc) * N * Math.Tan(WallStructureRef.InternalSoil.Phi);

                        FPac = WallStructureRef.ExternalEP.FPa * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEh[0];
                        FPa = WallStructureRef.ExternalEP.FPqLL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                        FPqLL = WallStructureRef.ExternalEP.FPqLL2 * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                        FPqLd = WallStructureRef.ExternalEP.FPqDL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[0];
                        FPqDL = WallStructureRef.ExternalEP.FPqDL2 * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEs[0];
                        FPaC = WallStructureRef.ExternalEP.FPaC * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdLl[0];
                        FPaSUniform = WallStructureRef.ExternalEP.FPaSUniform * Math.Cos(WallStructureRef.ExternalEP.ResultAngle) * WallStructureRef.Factors.GdEv[0];

                        // The stored driving force includes FPqLL and FPqDL, so this sum matches
                        // the one that controlled lengthening.
                        FPa2 = FPac + FPa + FPqLL + FPqLd + FPqDL - FPaC + FPaSUniform;

                        // These stored components, together with FDriving, NormalSliding and
                        // DepthExternal, let the report show how the ratio below was formed.
                        WallStructureRef.Reinforcing[j].PaExt = FPac;
                        WallStructureRef.Reinforcing[j].PqExt = FPa;
                        WallStructureRef.Reinforcing[j].Pq2Ext = FPqLL;

                        WallStructureRef.Reinforcing[j].PqdExt = FPqLd;
                        WallStructureRef.Reinforcing[j].Pqd2Ext = FPqDL;
                        WallStructureRef.Reinforcing[j].PacExt = FPaC;
                        WallStructureRef.Reinforcing[j].PqUniformExt = FPaSUniform;

                        WallStructureRef.Reinforcing[j].FDriving = FPa2;
                        WallStructureRef.Reinforcing[j].FaceShear = GetShear(j);
                        WallStructureRef.Reinforcing[j].NormalSliding = N;

                        WallStructureRef.Reinforcing[j].DepthExternal = WallStructureRef.ExternalEP.DepthExternal;

                        if (!GlobalVar.Preferences.ExcludeFaceShear)
                            FRe2 += GetShear(j);
                        WallStructureRef.Reinforcing[j].FRresisting = FRe2;

                        // The stored factor is FRresisting divided by FDriving. Example: FRe2 = 94
                        // and FPa2 = 80 gives 1.175.
                        WallStructureRef.Reinforcing[j].OFoS.SlidingRein = FRe2 / FPa2;
                        // A negative ratio, for example from a negative driving sum, is stored as
                        // 1000, so it does not count as failing.
                        if (WallStructureRef.Reinforcing[j].OFoS.SlidingRein < 0)
                            WallStructureRef.Reinforcing[j].OFoS.SlidingRein = 1000;
                    }
                }
            }
            // The minimum starts at 1000. Every layer takes part, including intermediate layers at
            // 100 and layers never reached in this call, which keep their earlier value.
            double retVal = 1000;
            foreach (Reinforcing reinf in WallStructureRef.Reinforcing)
            {
                if (reinf.OFoS.SlidingRein < retVal)
                    retVal = reinf.OFoS.SlidingRein;
            }

            return (retVal >= 1);
        }

        /// <summary>
        /// Returns how far the layer's horizontal reach extends past a line through BottomBack at
        /// slope tan(FRho). When that distance is under MinEmbedmentLength, the layer is lengthened
        /// in place. Example: Lngth 3.0, Y 2.0, Batter 0, tan(FRho) 1, BottomBack.X 0.5 and minimum
        /// 0.9 give D = 2.5. Reach 3.0 is 0.5 past D, so retval becomes 3.4. With Increment 0.25,
        /// Lngth becomes 0.25 × ceil(13.6) = 3.5, and 0.9 is returned.
        /// </summary>
        public override double SetGridPastFp(int idx)
        {
            double D;
            double retval;

            double rho;

            rho = Math.Tan(WallStructureRef.InternalEP.FRho);
            double minlength;
            minlength = WallStructureRef.Geometry.MinEmbedmentLength;
            // retval is the layer length plus the horizontal offset the batter adds at the layer's
            // height.
            retval = WallStructureRef.Reinforcing[idx].Lngth + WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter);
            // D is the horizontal position of the line at the layer's height, measured from
            // BottomBack.X.
            D = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / rho;
            D += WallStructureRef.GeoPts.BottomBack.X;
            if (retval - D < minlength)
            {
                retval = D + minlength;
                // Rounding up to the next Increment keeps the length at or above the minimum; the
                // returned value still uses the unrounded retval.
                WallStructureRef.Reinforcing[idx].Lngth = (WallStructureRef.Geometry.Increment * Math.Ceiling((retval - WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter)) / WallStructureRef.Geometry.Increment));
            }

            // When the minimum branch ran, this returns exactly minlength, not the distance after
            // rounding.
            return retval - D;

        }

        /// <summary>
        /// In new-calculation mode, builds the rows, tries a gravity design, and falls back to a
        /// reinforced design. In both modes, it then recalculates and fills the wall-level factors
        /// and pullout totals from the layers.
        /// </summary>
        public override void Layout(TCalcMode calc)
        {
            // Only a new calculation rebuilds rows and chooses between gravity and reinforced
            // design. A recalc goes straight to the shared steps after this block.
            if (calc == TCalcMode.cmNewCalc)
            {
                double h;
                // The row height comes from the first available block. When several blocks are
                // available and the first one's type starts with "C", the second block's height is
                // used instead.
                if (GlobalVar.BlocksAvailable.Count == 1)
                    h = GlobalVar.BlocksAvailable[0].Height_M;
                else
                {
                    if (GlobalVar.BlocksAvailable[0].Blktype.Substring(0, 1) != "C")
                        h = GlobalVar.BlocksAvailable[0].Height_M;
                    else
                        h = GlobalVar.BlocksAvailable[1].Height_M;
                }

                int rowno;
                bool hasCover = false;
                // The vendor-name check selects a separate row-count rule. In that branch,
                // hasCover records whether the top should get a cover block.
                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
                {
                    if (GlobalVar.CapBlocks.Count > 0)
                    {
                        // Convert.ToInt32 rounds to the nearest integer, with ties going to even.
                        // Example: Ht 2.0, cap height 0.15, h 0.2 gives 1.85 / 0.2 = 9.25, so 9
                        // rows. The leftover is 2.0 − (1.8 + 0.15) = 0.05, which is then compared
                        // with CapOffset.
                        rowno = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.CapBlocks[0].Height_M) / h); //number of rows
                        if (Section.WallStructure.Geometry.Ht - (h * rowno + GlobalVar.CapBlocks[0].Height_M) > Section.WallStructure.Geometry.CapOffset) //partial last row
                            hasCover = false;
                        else
                            hasCover = true;
                    }
                    else
                    {
                        // Without caps, a leftover above CapOffset adds one row and marks the top
                        // as covered. Otherwise hasCover stays false.
                        rowno = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.FaceBlocks[0].Height_M) / h); //number of rows
                        if (Section.WallStructure.Geometry.Ht - (h * rowno + GlobalVar.FaceBlocks[0].Height_M) > Section.WallStructure.Geometry.CapOffset) //partial last row
                        {
                            rowno = rowno + 1;
                            hasCover = true;
                        }
                    }
                }
                else
                {
                    if (GlobalVar.CapBlocks.Count > 0) //with Cap
                    {
                        // For other vendors, a leftover above CapOffset adds a row, both with and
                        // without caps. The top block then goes on above that row.
                        rowno = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.CapBlocks[0].Height_M) / h); //number of rows
                        if (Section.WallStructure.Geometry.Ht - (h * rowno + GlobalVar.CapBlocks[0].Height_M) > Section.WallStructure.Geometry.CapOffset) //partial last row
                        {
                            rowno = rowno + 1;
                        }
                    }
                    else
                    {
                        rowno = Convert.ToInt32((Section.WallStructure.Geometry.Ht - h) / h); //number of rows
                        if (Section.WallStructure.Geometry.Ht - (h * rowno + h) > Section.WallStructure.Geometry.CapOffset) //Covered the last part
                        {
                            rowno = rowno + 1;
                        }
                    }
                }

                // rowno × h is the elevation of the top row. Values pass through float, so the
                // later elevations carry float rounding.
                double rowempos = (float)(rowno * h); //' the upper corner of the wall
                Row blk = new Row();
                blk.Blocks = new List<BlockRec>();

                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
                {
                    if (hasCover)
                    {
                        if (GlobalVar.CapBlocks.Count > 0)
                        {
                            // For a covered top with caps, a cap block is used only when the
                            // leftover height is below half a face block. Otherwise a face block
                            // is used.
                            if (Section.WallStructure.Geometry.Ht - (rowno * h + GlobalVar.CapBlocks[0].Height_M) < GlobalVar.FaceBlocks[0].Height_M / 2)
                            {
                                blk.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                            }
                            else
                            {
                                blk.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                            }
                        }
                        else
                        {
                            blk.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                        }
                    }
                    else
                    {
                        blk.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                    }
                }
                else
                {
                    // Outside the vendor branch, the top row is a cap block whenever caps exist,
                    // and a face block otherwise.
                    if (GlobalVar.CapBlocks.Count > 0) //with Cap
                    {
                        blk.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                    }
                    else
                    {
                        blk.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0])); //without Cap
                    }
                }

                Section.WallStructure.WallRows.Add(blk);
                Section.WallStructures.Add(Section.WallStructure);

                // WallStructureRef becomes the first entry of Section.WallStructures. When that
                // list was empty before the Add above, this is Section.WallStructure itself.
                WallStructureRef = (WallStructure)Section.WallStructures[0];

                if (GlobalVar.CapBlocks.Count > 0)
                {
                    // The block's x offset is its elevation times tan(Alpha − π/2). The face
                    // therefore steps back in proportion to its height.
                    WallStructureRef.WallRows[0].Blocks[0].BlockOrigin = new PointF((float)(rowempos * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2)), (float)rowempos);
                }
                else
                {
                    WallStructureRef.WallRows[0].Blocks[0].BlockOrigin = new PointF((float)(rowempos * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2)), (float)rowempos);
                }
                // The vendor and block data of the row just built are copied into the referenced
                // structure's first row.
                WallStructureRef.WallRows[0].Blocks[0].Vendor = blk.Blocks[0].Vendor;
                WallStructureRef.WallRows[0].CopyBlock(blk.Blocks[0]);

                // Rows below the top are placed one h lower each. Example: rowno 3, h 0.2 places
                // rows at 0.6, 0.4, 0.2 and 0.0, which gives four rows including the top.
                rowempos -= (float)h; // top of the next (below) row

                for (int i = 1; i <= rowno; i++)
                {

                    blk = new Row();
                    blk.Blocks = new List<BlockRec>();
                    WallBlocks bl = new WallBlocks(GlobalVar.FaceBlocks[0]);
                    blk.Blocks.Add(bl);

                    // Elevations under 0.001 are set to 0, so float rounding cannot leave the
                    // bottom row slightly above or below the base.
                    if (rowempos < 0.001)
                        rowempos = 0;

                    blk.Blocks[0].BlockOrigin = new PointF((float)(rowempos * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2)), (float)rowempos);
                    WallStructureRef.WallRows.Add(blk);

                    Section.WallStructures.Add(WallStructureRef);
                    WallStructureRef.WallRows[i].Blocks[0].Vendor = blk.Blocks[0].Vendor;
                    WallStructureRef.WallRows[i].CopyBlock(blk.Blocks[0]);

                    rowempos -= (float)h;
                }
                // DesignHt is the wall height minus the elevation of the last, lowest row. When
                // the bottom sits at 0, it equals Ht.
                WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].BlockOrigin.Y;

                WallStructureRef.BlkVendor = GlobalVar.BlockVendor.CompanyName;
                WallStructureRef.GrdVendor = GlobalVar.GridVendor;

                // The gravity design class follows Section.DesignMethod. It then runs in recalc
                // mode over the rows just laid out.
                Design dvlp = null;
                switch (Section.DesignMethod)
                {
                    case TDesignMethod.NCMA_09_3rd_Ed:
                        dvlp = new GravityNCMA97(Section);
                        break;
                    case TDesignMethod.AASHTO_2002:
                        dvlp = new GravityAASHTO96(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2012:
                        dvlp = new GravityLRFD2012Design(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2014:
                        dvlp = new GravityLrfd2014Design(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2020:
                        dvlp = new GravityLrfd2020Design(Section);
                        break;
                    case TDesignMethod.CAN_CSA_S6:
                        dvlp = new GravityCsa2012Design(Section);
                        break;

                }
                Boolean state = dvlp.Calculate(TCalcMode.cmReCalc);

                // A forced reinforcing setting or a failed base-to-height check overrides a
                // passing gravity result, so the reinforced design runs instead.
                if (Section.ForceReinforcing)
                    state = false;

                if (!Routines.Routines.CheckBaseToHeight(WallStructureRef))
                    state = false;

                // When the gravity design stands, ReturnValueBaskets decides the next step. If it
                // returns false, Layout ends here without any reinforced calculation.
                if (state)
                {
                    if (!Routines.Routines.ReturnValueBaskets())
                        return;
                }

                // From here the wall is treated as reinforced. Each layer is updated before the
                // new calculation, which may lengthen layers through CalcSlidingRein.
                GlobalVar.Gravity = false;

                foreach (Reinforcing reinf in WallStructureRef.Reinforcing)
                {
                    Routines.Routines.UpdateReinforcing(reinf);
                }

                Calculate(TCalcMode.cmNewCalc, WallStructureRef.Reinforcing);

            }

            // These steps run in both modes: initialize, update the layers, recalc, check the top
            // of the wall, then recalc again with CalcMode fixed to recalc, so later sliding
            // checks do not lengthen layers.
            CalcInitialize(Section, Section.WallStructure);

            foreach (Reinforcing reinf in WallStructureRef.Reinforcing)
            {
                Routines.Routines.UpdateReinforcing(reinf);
            }
            Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);

            CydaZo.Routines.Routines.CheckTopOfWall(Section, WallStructureRef);

            WallStructureRef.CalcMode = TCalcMode.cmReCalc;

            Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);

            CalcGeometry(WallStructureRef.Geometry.Ht);

            // Wall-level minima start at 1000 and totals at 0 before the loop below fills them
            // from each layer.
            WallStructureRef.OFoS.SlidingRein = 1000;
            WallStructureRef.OFoS.ConnPeak = 1000;
            WallStructureRef.seisOFoS.SlidingRein = 1000;
            WallStructureRef.seisOFoS.SlidingReinPae = 1000;
            WallStructureRef.seisOFoS.SlidingReinPir = 1000;
            WallStructureRef.TotalPullout = 0.0;
            WallStructureRef.TotalPulloutS = 0.0;

            for (int i = 0; i < WallStructureRef.Reinforcing.Count; i++)
            {
                // Only non-intermediate layers set the static sliding minimum. Intermediate layers
                // still add to the pullout totals and the connection minimum.
                if (!WallStructureRef.Reinforcing[i].Intermediate)
                    if (WallStructureRef.Reinforcing[i].OFoS.SlidingRein < WallStructureRef.OFoS.SlidingRein)
                        WallStructureRef.OFoS.SlidingRein = WallStructureRef.Reinforcing[i].OFoS.SlidingRein;

                // Seismic minima are taken only when seismic is on, and only from layers that have
                // a SeisOFoS object.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    if (WallStructureRef.Reinforcing[i].SeisOFoS != null)
                        if (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein < WallStructureRef.seisOFoS.SlidingRein)
                            WallStructureRef.seisOFoS.SlidingRein =
                                WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein;
                    if (WallStructureRef.Reinforcing[i].SeisOFoS != null)
                        if (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPae <
                            WallStructureRef.seisOFoS.SlidingReinPae)
                            WallStructureRef.seisOFoS.SlidingReinPae =
                                WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPae;
                    if (WallStructureRef.Reinforcing[i].SeisOFoS != null)
                        if (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPir <
                            WallStructureRef.seisOFoS.SlidingReinPir)
                            WallStructureRef.seisOFoS.SlidingReinPir =
                                WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPir;
                }
                // With BlockShearInTotalPullout on, base shear is added once per wall, on the
                // first layer.
                WallStructureRef.TotalPullout += WallStructureRef.Reinforcing[i].Pullout;

                if (GlobalVar.Preferences.BlockShearInTotalPullout && i == 0)
                    WallStructureRef.TotalPullout += WallStructureRef.GetBaseShear(WallStructureRef.ResultData.Vert[1]);

                // TotalPulloutS sums each layer's SPullout in the same way, including the single
                // base-shear addition on the first layer.
                WallStructureRef.TotalPulloutS += WallStructureRef.Reinforcing[i].SPullout;

                if (GlobalVar.Preferences.BlockShearInTotalPullout && i == 0)
                    WallStructureRef.TotalPulloutS += WallStructureRef.GetBaseShear(WallStructureRef.ResultData.Vert[1]);

                // Sfs is the connection capacity over Tmax. Under AASHTO 2002 it is also
                // multiplied by IFoS.ConnPeak. Example: Conn 30 and Tmax 20 give 1.5; with
                // IFoS.ConnPeak 1.5 this becomes 2.25.
                double Sfs;

                if (this.Section.DesignMethod == CydaZo.TDesignMethod.AASHTO_2002)
                    Sfs = WallStructureRef.Reinforcing[i].Conn * WallStructureRef.IFoS.ConnPeak /
                          WallStructureRef.Reinforcing[i].Tmax;
                else
                    Sfs = WallStructureRef.Reinforcing[i].Conn / WallStructureRef.Reinforcing[i].Tmax;

                // The wall's ConnPeak keeps the smallest Sfs over all layers, starting from 1000.
                if (Sfs < WallStructureRef.OFoS.ConnPeak)
                    WallStructureRef.OFoS.ConnPeak = Sfs;

            }
        }

    }

}
