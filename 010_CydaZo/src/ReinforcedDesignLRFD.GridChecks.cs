/*
 * Lays out reinforcement layers over the wall height and supplies the per-layer checks that use
 * them: embedment beyond the failure plane, confinement and pullout, normal and shear forces at
 * the facing, facing bending, and seismic sliding and overturning. SetGridLayout fills
 * WallStructureRef.Reinforcing starting from the top of the wall, so index 0 is the highest layer
 * and each later index sits lower. The layer methods therefore look at idx+1 (or idx+2, idx+3) for
 * the layer below. The class fields Idx, LayerDepth, BlockHt, LayerSpacing and _tmpReinforcing are
 * shared between SetGridLayout and the TestLayer and CalcGeometry calls it makes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CydaZo.Routines;
using System.Linq;

namespace CydaZo
{
    public partial class ReinforcedDesignLRFD : ReinforcedDesign
    {
        /// <summary>
        /// Builds or re-tests the layer list; refHeight is not read. In new-calculation mode it
        /// places a top layer, steps down by LayerSpacing adding copies of one template grid, and
        /// may add one closing low layer; otherwise it only re-tests the existing layers. Any
        /// failed TestLayer ends the layout, leaving the layers added so far.
        /// </summary>
        public virtual void SetGridLayout(double refHeight)
        {
            // Cleared here because the stepping loop below stops when Abort becomes true.
            Abort = false;
            // With no wall rows the block height is Util.ft_mt(0.0) instead of the routine's block
            // height.
            if (WallStructureRef.WallRows.Count > 0) BlockHt = Routines.Routines.GetBlockHeight();
            else BlockHt = Util.ft_mt(0.0);
            // Block vendors whose upper-cased name matches "BASKETS" at positions 0–7 get
            // block-multiple spacing and no top offset.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
            {
                if (WallStructureRef.Geometry.OverrideSpacing)
                {
                    // The override spacing is rounded to a whole number of blocks; e.g.
                    // MaxGridSpacing 0.5 and BlockHt 0.2 give 2.5, which Math.Round takes to the
                    // even value 2, so 0.4.
                    WMaxSpacing = Math.Round((WallStructureRef.Geometry.MaxGridSpacing / BlockHt), 0) * BlockHt;
                }
                else
                {
                    WMaxSpacing = BlockHt;
                }
                TopSpacing = 0;
                LayerSpacing = WMaxSpacing;
            }
            else
            {
                // TopSpacing is one block for the named grid and block vendor pair or for tall
                // blocks, and two blocks when BlockHt is under Util.ft_mt(1).
                if (GlobalVar.GridVendor == "Tensar" && GlobalVar.BlockVendor.CompanyName == "ReCon")
                {
                    TopSpacing = BlockHt;
                }
                else if (BlockHt < Util.ft_mt(1))
                {
                    TopSpacing = 2 * BlockHt;
                }
                else
                {
                    TopSpacing = BlockHt;
                }
                LayerSpacing = WMaxSpacing / BlockHt * BlockHt;
            }

            // New calculation needs a primary grid; re-checking needs an existing list. Both
            // failures show a message and stop before anything is changed.
            Idx = 0;
            if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
            {
                if (PrimGrid == null) { MessageBox.Show("no primary reinforcing selected"); return; }
            }
            else if (WallStructureRef.Reinforcing.Count == 0)
            {
                MessageBox.Show("No reinforcing exists in design");
                return;
            }

            if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
            {
                // The list is rebuilt from scratch, and the first grid found (third, then second,
                // then primary) becomes _tmpReinforcing, the template that every stepped layer
                // copies.
                WallStructureRef.Reinforcing = new List<Reinforcing>();
                if (ThirdGrid != null)
                {
                    ThirdGrid.Rc = WallStructureRef.Geometry.Rc;
                    WallStructureRef.Reinforcing.Add(new Reinforcing(ThirdGrid));
                    WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].IsOnBlockLayer = true;
                    _tmpReinforcing = ThirdGrid;
                }
                else if (SecGrid != null)
                {
                    SecGrid.Rc = WallStructureRef.Geometry.Rc;
                    WallStructureRef.Reinforcing.Add(new Reinforcing(SecGrid));
                    WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].IsOnBlockLayer = true;
                    _tmpReinforcing = SecGrid;
                }
                else if (PrimGrid != null)
                {
                    PrimGrid.Rc = WallStructureRef.Geometry.Rc;
                    WallStructureRef.Reinforcing.Add(new Reinforcing(PrimGrid));
                    WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].IsOnBlockLayer = true;
                    _tmpReinforcing = PrimGrid;
                }

                // Only reachable if all three grids are null.
                if (WallStructureRef.Reinforcing.Count == 0) { MessageBox.Show("No reinforcing has been added to the list"); return; }

                double minRingHt;
                // Sets the height of the top layer. With Ht 3.0 and BlockHt 0.2 the general branch
                // gives Truncate(15)·0.2 − 0.2 = 2.8. For the named vendor with TopSpacing 0.4 it
                // gives Round(13)·0.2 − 0.1 = 2.5.
                if (GlobalVar.BlockVendor.CompanyName == "LockLoad")
                {
                    minRingHt = Math.Round((WallStructureRef.Geometry.Ht - TopSpacing) / BlockHt, 0) * BlockHt - BlockHt / 2;
                }
                else
                {
                    minRingHt = Math.Truncate(WallStructureRef.Geometry.Ht / BlockHt) * BlockHt - BlockHt;
                }


                // For block vendors whose first five letters match the literal, a grid vendor
                // string with "R" at index 7 lowers the top layer by a further half block.
                if (GlobalVar.BlockVendor.CompanyName != "" && new string(GlobalVar.BlockVendor.CompanyName.Take(5).ToArray()) == "ReCon")
                {
                    if (GlobalVar.GridVendor.Length > 7 && GlobalVar.GridVendor.Substring(7, 1) == "R") minRingHt -= BlockHt / 2;
                }

                // The horizontal face offset is height·tan(Alpha − π/2); with Alpha = π/2 this is
                // zero, placing the layer on a vertical face.
                WallStructureRef.Reinforcing[0].ReinOrigin = new PointF((float)(minRingHt * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2)), (float)minRingHt);
                WallStructureRef.Reinforcing[0].Lngth = WallStructureRef.ResultData.FreinLength;
                CalcReactions(WallStructureRef.Reinforcing[0].ReinOrigin.Y, WallStructureRef.Reinforcing[0].Lngth);
                // LayerDepth becomes the running depth that the loop below advances, so it must
                // come from the top layer's origin.
                LayerDepth = GetDepth(WallStructureRef.Reinforcing[0].ReinOrigin.Y);
                if (!TestLayer()) return;

                LayerDepth += LayerSpacing;
                // Stepping stops a quarter block above the wall base; with Ht 3.0 and BlockHt 0.2,
                // a depth above 2.95 ends the loop.
                while ((LayerDepth <= WallStructureRef.Geometry.Ht - 0.25 * BlockHt) && !Abort)
                {
                    Idx++;
                    WallStructureRef.Reinforcing.Add(new Reinforcing(_tmpReinforcing));
                    WallStructureRef.Reinforcing[Idx].Lngth = WallStructureRef.ResultData.FreinLength;
                    // The origin height is Ht − LayerDepth, and X follows the same face-angle
                    // offset as the top layer.
                    WallStructureRef.Reinforcing[Idx].ReinOrigin = new PointF((float)((WallStructureRef.Geometry.Ht - LayerDepth) * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2)),
                                             (float)(WallStructureRef.Geometry.Ht - LayerDepth));
                    WallStructureRef.Reinforcing[Idx].IsOnBlockLayer = true;
                    CalcGeometry(LayerDepth, WallStructureRef.Reinforcing[Idx].Lngth);
                    if (!TestLayer()) return;
                    LayerDepth += LayerSpacing;

                    // Basket walls also get a layer at the base (origin 0,0) once the stepped
                    // depth reaches or passes Ht. The loop condition then ends the stepping.
                    if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
                    {
                        if (LayerDepth >= WallStructureRef.Geometry.Ht)
                        {
                            Idx++;
                            WallStructureRef.Reinforcing.Add(new Reinforcing(_tmpReinforcing));
                            WallStructureRef.Reinforcing[Idx].Lngth = WallStructureRef.ResultData.FreinLength;
                            WallStructureRef.Reinforcing[Idx].ReinOrigin = new PointF(0, 0);
                            WallStructureRef.Reinforcing[Idx].Rc = WallStructureRef.Geometry.Rc;
                            WallStructureRef.Reinforcing[Idx].IsOnBlockLayer = true;

                            CalcGeometry(LayerDepth, WallStructureRef.Reinforcing[Idx].Lngth);
                            if (!TestLayer()) return;

                        }
                    }
                }

                // A closing layer is added when the distance from the last depth to Ht exceeds
                // WMaxSpacing. It is also added for non-basket walls with more than one layer
                // whose last layer sits above two block heights, compared after rounding both to
                // two decimals.
                if ((WallStructureRef.Geometry.Ht - LayerDepth) > WMaxSpacing ||
                    (WallStructureRef.Reinforcing.Count > 1 && (!Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS")) &&
                     (Math.Round(WallStructureRef.Reinforcing[Idx].ReinOrigin.Y, 2) > Math.Round(2 * BlockHt, 2))))
                {
                    TmpHt = WallStructureRef.Reinforcing[Idx].ReinOrigin.Y / BlockHt;
                    // No layer is added if the last layer is within two blocks of the base.
                    if (TmpHt <= 2) return;

                    Idx++;
                    // With at least two layers before this one, the previous layer is copied and
                    // placed one block above the base, offset by tan(Batter + Tilt).
                    if (Idx > 1)
                    {
                        WallStructureRef.Reinforcing.Add(new Reinforcing(WallStructureRef.Reinforcing[Idx - 1]));
                        WallStructureRef.Reinforcing[Idx].ReinOrigin = new PointF((float)(Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * BlockHt), (float)BlockHt);
                        WallStructureRef.Reinforcing[Idx].Lngth = WallStructureRef.ResultData.FreinLength;
                        WallStructureRef.Reinforcing[Idx].Rc = WallStructureRef.Geometry.Rc;
                        WallStructureRef.Reinforcing[Idx].IsOnBlockLayer = true;
                    }
                    else
                    {
                        WallStructureRef.Reinforcing.Add(PrimGrid);
                        // With a single layer before this one, PrimGrid is added at two-thirds of
                        // Ht rounded to whole blocks. For example, with Ht 3.0 and BlockHt 0.2,
                        // 2/3·3/0.2 = 10, giving 2.0. Convert.ToInt16 rounds to the nearest
                        // integer, with ties to even.
                        double tmpHt = (Convert.ToInt16((2f / 3f * WallStructureRef.Geometry.Ht / BlockHt))) * BlockHt;
                        WallStructureRef.Reinforcing[Idx].ReinOrigin = new PointF((float)(Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * tmpHt), (float)tmpHt);
                        WallStructureRef.Reinforcing[Idx].Lngth = WallStructureRef.ResultData.FreinLength;
                        WallStructureRef.Reinforcing[Idx].Rc = WallStructureRef.Geometry.Rc;
                        WallStructureRef.Reinforcing[Idx].IsOnBlockLayer = true;
                    }
                    TestLayer();
                }
            }
            else
            {
                // The re-check path keeps the stored layers and only recomputes each depth before
                // testing. TestLayer's result is ignored here, so every layer is tested.
                Idx = 0;
                while (Idx < WallStructureRef.Reinforcing.Count)
                {
                    LayerDepth = GetDepth((double)WallStructureRef.Reinforcing[Idx].ReinOrigin.Y);
                    TestLayer();
                    Idx++;
                }
            }
        }
        public override double CalcGridPressure(double height, bool seismic)
        {
            return 0;
        }

        /// <summary>
        /// External grid pressure is taken entirely from CalcReactions at the given height and
        /// length.
        /// </summary>
        public override void CalcExtGridPressure(double height, double length)
        {
            CalcReactions(height, length);
        }

        /// <summary>
        /// Strictly below Design; a tension equal to Design fails.
        /// </summary>
        public override bool TensionOk(double tens)
        {
            return tens < Design;
        }
        public override bool TensionSOk(double tens)
        {
            return tens < TsDesign;
        }

        /// <summary>
        /// Returns how far layer idx extends past the failure plane. Its end is at Lngth +
        /// Y·tan(Alpha − π/2). The plane's horizontal distance uses the height above the next lower
        /// layer, or the full height for the last layer, divided by tan(FRho) and shifted by
        /// BottomBack.X.
        /// </summary>
        public override double GetIntermediatePastFp(int idx)
        {
            double zp1 = 0, l1, l2;

            l1 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;
            l2 = WallStructureRef.Reinforcing[idx].Lngth + l1 * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2);

            if (idx < WallStructureRef.Reinforcing.Count - 1)
                zp1 = ((WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 1].ReinOrigin.Y) / Math.Tan(WallStructureRef.InternalEP.FRho) +
                       WallStructureRef.GeoPts.BottomBack.X);
            else
                zp1 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X;
            return l2 - zp1;
        }

        /// <summary>
        /// Returns a failure-plane distance less a batter offset, measured over the height down to
        /// a reference layer. That layer is two below if it is on a block layer, otherwise three
        /// below if one exists; if not, the height goes down to the base. The second-to-last layer
        /// measures to the base without BottomBack.X. The last layer uses the base with
        /// BottomBack.X and no batter offset.
        /// </summary>
        public override double GetIntermediateInFrontFp(int idx)
        {
            double zp1 = 0.0, dif = 0.0;

            if (idx == WallStructureRef.Reinforcing.Count - 2)
            {
                dif = WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter);
                zp1 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho);
            }
            else if (idx < WallStructureRef.Reinforcing.Count - 2)
            {
                if (WallStructureRef.Reinforcing[idx + 2].IsOnBlockLayer)
                {
                    dif = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 2].ReinOrigin.Y) * Math.Tan(WallStructureRef.Geometry.Batter);
                    zp1 = ((WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 2].ReinOrigin.Y) / Math.Tan(WallStructureRef.InternalEP.FRho));
                }
                else if (idx < WallStructureRef.Reinforcing.Count - 3)
                {
                    dif = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 3].ReinOrigin.Y) * Math.Tan(WallStructureRef.Geometry.Batter);
                    zp1 = ((WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 3].ReinOrigin.Y) / Math.Tan(WallStructureRef.InternalEP.FRho));
                }
                else
                {
                    dif = WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter);
                    zp1 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X;
                }
            }
            else
            {
                zp1 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X;
            }
            return zp1 - dif;
        }


        /// <summary>
        /// Confining normal force on layer idx. It starts as overburden depth · Gamma · embedment
        /// length, taking the smaller of the two embedment lengths for layers not on a block layer.
        /// Water, sloping backfill and dead load then adjust it.
        /// </summary>
        public override double GetintermediateConfinement(WallStructure wallStructure, int idx)
        {
            double Wci, l1, l2, reinL1, reinL3, reinL4 = 0;
            double phi = wallStructure.InternalEP.FRho;
            if (wallStructure.Reinforcing[idx].IsOnBlockLayer)
                Wci = GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma * wallStructure.Reinforcing[idx].LeLocal;
            else
                Wci = Math.Min(GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma * wallStructure.Reinforcing[idx].LeLocal,
                               GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma * wallStructure.Reinforcing[idx].LeLocalInFront);



            // Below the back water elevation, the submerged height is removed at total unit
            // weight, clamped at zero, and added back at buoyant weight. For example, 1.0
            // submerged, Gamma 19, GammaSat 20, GammaWater 9.81 and Le 2 remove 38 and add 20.38.
            if (wallStructure.Geometry.Water)
            {
                double wel = wallStructure.GeoPts.W_ElevMSEBack.Y;
                if (wallStructure.Reinforcing[idx].ReinOrigin.Y < wel)
                {
                    Wci = Wci - (wel - wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma * wallStructure.Reinforcing[idx].LeLocal;
                    if (Wci < 0) Wci = 0;
                    Wci = Wci + (wel - wallStructure.Reinforcing[idx].ReinOrigin.Y) * (wallStructure.InternalSoil.GammaSat - GlobalVar.GammaWater) * wallStructure.Reinforcing[idx].LeLocal;
                }
            }

            // l1 to l2 is the horizontal span from the failure plane to the reinforcement end.
            // Surcharges are applied only over this span.
            l1 = 0;
            if (idx < wallStructure.Reinforcing.Count - 1)
                l1 = ((wallStructure.Reinforcing[idx].ReinOrigin.Y - wallStructure.Reinforcing[idx + 1].ReinOrigin.Y) / Math.Tan(phi) +
                      wallStructure.GeoPts.BottomBack.X);
            else
                l1 = wallStructure.Reinforcing[idx].ReinOrigin.Y / Math.Tan(phi) + wallStructure.GeoPts.BottomBack.X;

            l2 = wallStructure.Reinforcing[idx].ReinOrigin.X + wallStructure.Reinforcing[idx].Lngth;

            // Sloping backfill adds a trapezoid of soil over the span. Its heights are the slope
            // rise at l1 and at l2, and the rise at l2 is capped at the slope crest once l2
            // reaches SlopeOff.X.
            if ((wallStructure.GeoPts.SlopeToe.X < wallStructure.GeoPts.CalcReinEndTop.X) && (wallStructure.Geometry.SlopeAngle != 0))
            {
                reinL1 = (l1 - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                double tmp;
                if (l2 < wallStructure.GeoPts.SlopeOff.X)
                {
                    tmp = (l2 - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                }
                else
                {
                    tmp = wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.SlopeToe.Y;
                }

                Wci = Wci + ((reinL1 + tmp) / 2.0) * (l2 - l1) * wallStructure.ExternalSoil.Gamma;
            }
            // Dead load acts over the overlap of [l1, l2] with [DLOffset.X, DLOffset.X +
            // DeadWidth]. For example, a load from 1 to 3 and a span from 1.5 to 4 overlap for
            // 1.5.
            reinL3 = wallStructure.GeoPts.DLOffset.X < l1 ? l1 : wallStructure.GeoPts.DLOffset.X;
            reinL4 = l2 > wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth ? wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth : l2;

            if (reinL4 - reinL3 > 0) Wci = Wci + (reinL4 - reinL3) * wallStructure.Geometry.DeadLoad;

            return Wci;

        }
        /// <summary>
        /// Same as GetintermediateConfinement, except the overburden and water terms always use
        /// LeLocalInFront.
        /// </summary>
        public override double GetintermediateConfinementInFront(WallStructure wallStructure, int idx)
        {
            double Wci, l1, l2, reinL1, reinL3, reinL4 = 0.0;
            double phi = wallStructure.InternalEP.FRho;
            Wci = GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma * wallStructure.Reinforcing[idx].LeLocalInFront;


            if (wallStructure.Geometry.Water)
            {

                double wel = wallStructure.GeoPts.W_ElevMSEBack.Y;
                if (wallStructure.Reinforcing[idx].ReinOrigin.Y < wel)
                {
                    Wci = Wci - (wel - wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma * wallStructure.Reinforcing[idx].LeLocalInFront;
                    if (Wci < 0) Wci = 0;
                    Wci = Wci + (wel - wallStructure.Reinforcing[idx].ReinOrigin.Y) * (wallStructure.InternalSoil.GammaSat - GlobalVar.GammaWater) * wallStructure.Reinforcing[idx].LeLocalInFront;
                }
            }

            l1 = 0;
            if (idx < wallStructure.Reinforcing.Count - 1)
                l1 = ((wallStructure.Reinforcing[idx].ReinOrigin.Y - wallStructure.Reinforcing[idx + 1].ReinOrigin.Y) / Math.Tan(phi) +
                      wallStructure.GeoPts.BottomBack.X);
            else
                l1 = wallStructure.Reinforcing[idx].ReinOrigin.Y / Math.Tan(phi) + wallStructure.GeoPts.BottomBack.X;

            l2 = wallStructure.Reinforcing[idx].ReinOrigin.X + wallStructure.Reinforcing[idx].Lngth;

            if (wallStructure.GeoPts.SlopeToe.X < wallStructure.GeoPts.CalcReinEndTop.X && wallStructure.Geometry.SlopeAngle != 0)
            {
                reinL1 = (l1 - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                double tmp;
                if (l2 < wallStructure.GeoPts.SlopeOff.X)
                {
                    tmp = (l2 - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                }
                else
                {
                    tmp = wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.SlopeToe.Y;
                }

                Wci = Wci + ((reinL1 + tmp) / 2.0) * (l2 - l1) * wallStructure.ExternalSoil.Gamma;
            }
            reinL3 = wallStructure.GeoPts.DLOffset.X < l1 ? l1 : wallStructure.GeoPts.DLOffset.X;
            reinL4 = l2 > wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth ? wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth : l2;

            if (reinL4 - reinL3 > 0) Wci = Wci + (reinL4 - reinL3) * wallStructure.Geometry.DeadLoad;

            return Wci;
        }

        /// <summary>
        /// Returns embedment beyond the failure plane, using the seismic plane angle when seismic
        /// is on. When FixedLen is zero (within 0.001) and embedment is short, it lengthens the
        /// layer by Increment until MinEmbedmentLength is met. For example, l1 2.0, l2 2.75,
        /// minimum 1.0 and Increment 0.1 take three steps, to 3.05.
        /// </summary>
        public override double SetGridPastFp(int idx)
        {
            double l3 = 0;
            if (WallStructureRef.Seismic.SeismicOn)
                l3 = Math.Tan(WallStructureRef.InternalEP.FRho_S);
            else
                l3 = Math.Tan(WallStructureRef.InternalEP.FRho);

            double l2 = WallStructureRef.Reinforcing[idx].Lngth + WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
            double l1 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / l3 + WallStructureRef.GeoPts.BottomBack.X;
            if (Routines.Routines.LTE(Math.Abs(WallStructureRef.Geometry.FixedLen), 0.001) && (l2 - l1) < WallStructureRef.Geometry.MinEmbedmentLength)
            {
                do
                {
                    l2 = l1 + WallStructureRef.Geometry.MinEmbedmentLength;
                    WallStructureRef.Reinforcing[idx].Lngth += WallStructureRef.Geometry.Increment;
                    l2 = WallStructureRef.Reinforcing[idx].Lngth + WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);

                    // Lengthening the last layer also updates the design length stored in
                    // ResultData.FreinLength.
                    if (idx == WallStructureRef.Reinforcing.Count - 1) WallStructureRef.ResultData.FreinLength = WallStructureRef.Reinforcing[idx].Lngth;
                } while ((l2 - l1) < WallStructureRef.Geometry.MinEmbedmentLength);
            }

            return l2 - l1;
        }

        /// <summary>
        /// Writes pullout resistance as 2·normal·tan(Phi)·Ci, where the 2 counts both faces of the
        /// reinforcement. A non-positive n zeroes only Pullout and returns, leaving the seismic and
        /// local fields as they were.
        /// </summary>
        void GetPullout(int i, WallStructure wallStructure, double n, double nLocal)
        {

            if (n <= 0) { wallStructure.Reinforcing[i].Pullout = 0; return; }
            if (wallStructure.Seismic.SeismicOn)
            {
                wallStructure.Reinforcing[i].SPullout = 2 * n * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                // The seismic local value is set only for intermediate layers past index 1.
                if (i > 1 && wallStructure.Reinforcing[i].Intermediate)
                {
                    wallStructure.Reinforcing[i].SpulloutIntermediate = (2 * nLocal * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci);
                }
            }
            else
            {
                if (!wallStructure.Reinforcing[i].Intermediate)
                {
                    wallStructure.Reinforcing[i].Pullout = 2 * n * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;

                    // Non-positive Tmax and LocalPullout are raised to 1.
                    if (wallStructure.Reinforcing[i].Tmax <= 0) wallStructure.Reinforcing[i].Tmax = 1;
                }
                else
                {
                    wallStructure.Reinforcing[i].LocalPullout = (2 * nLocal * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci);
                    if (wallStructure.Reinforcing[i].LocalPullout <= 0) wallStructure.Reinforcing[i].LocalPullout = 1;

                }
            }
        }

        /// <summary>
        /// Vertical force at the level of layer index. It sums Weight[2] to Weight[6] and adds the
        /// vertical components of the external earth and surcharge thrusts unless Section's
        /// vertical-force-zero flag is set. It adds Weight[1] when face shear is excluded, and
        /// finally adds dead load up to the layer's end Pcr.
        /// </summary>
        public override double GetNormal(int index)
        {
            double wallEPa = 0, surfPa = 0, surfPa2 = 0, surfPaD = 0, surfPaUnif = 0, Pcr, reinZ;
            double n;

            n = WallStructureRef.ResultData.Weight[2] + WallStructureRef.ResultData.Weight[3] + WallStructureRef.ResultData.Weight[4] + WallStructureRef.ResultData.Weight[5] + WallStructureRef.ResultData.Weight[6];


            // With water above the back base, the three water-split thrusts replace the single FPa
            // term.
            if (WallStructureRef.Geometry.Water && WallStructureRef.GeoPts.W_ElevBack.Y > 0)
                wallEPa = (WallStructureRef.ExternalEP.FPaw1 + WallStructureRef.ExternalEP.FPaw2 + WallStructureRef.ExternalEP.FPaw3) *
                          Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            else wallEPa = WallStructureRef.ExternalEP.FPa * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            surfPa = WallStructureRef.ExternalEP.FPqLL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            surfPa2 = WallStructureRef.ExternalEP.FPqLL2 * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            surfPaD = WallStructureRef.ExternalEP.FPqDL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            surfPaUnif = WallStructureRef.ExternalEP.FPaSUniform * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);

            if (!Section.NCMAVerticalForceZero) n += wallEPa + surfPa + surfPa2 + surfPaD + surfPaUnif;
            if (GlobalVar.Preferences.ExcludeFaceShear) n += WallStructureRef.ResultData.Weight[1];

            reinZ = WallStructureRef.Geometry.DesignHt - GetDepth(WallStructureRef.Geometry.Ht, WallStructureRef.Reinforcing[index].ReinOrigin.Y);

            Pcr = WallStructureRef.Reinforcing[index].Lngth + reinZ * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);

            if (WallStructureRef.Geometry.DeadLoad > 0)
            {
                // The dead load counts over the span from DLOffset.X to DLWidth.X, both clipped at
                // Pcr, and only when that span is positive.
                double tmp1 = WallStructureRef.GeoPts.DLOffset.X < Pcr ? WallStructureRef.GeoPts.DLOffset.X : Pcr;
                double tmp2 = Pcr > WallStructureRef.GeoPts.DLWidth.X ? WallStructureRef.GeoPts.DLWidth.X : Pcr;
                if (tmp2 - tmp1 > 0) n = n + (tmp2 - tmp1) * WallStructureRef.Geometry.DeadLoad;
            }

            return n;
        }

        /// <summary>
        /// Driving forces come from the external grid pressure at this depth and length.
        /// </summary>
        public override void GetDrivingForces(double depth, double lngth)
        {
            CalcExtGridPressure(depth, lngth);
        }

        /// <summary>
        /// Shear capacity of the facing connection for layer i: vertical load · tan(Slope) +
        /// Intercept_M. When Vert[1] exceeds MaxNormal_M, the result is MaxNormal_M·tan(Slope) +
        /// Intercept_M, because the tan(0.0) term adds nothing.
        /// </summary>
        public override double GetShear(int i)
        {

            double result;
            if (WallStructureRef.ResultData.Vert[1] > WallStructureRef.Reinforcing[i].ShearRec.MaxNormal_M)
                result = (WallStructureRef.ResultData.Vert[0] + WallStructureRef.ResultData.Vert[1]) * Math.Tan(0.0) +
                          (WallStructureRef.Reinforcing[i].ShearRec.MaxNormal_M * Math.Tan(WallStructureRef.Reinforcing[i].ShearRec.Slope) +
                          WallStructureRef.Reinforcing[i].ShearRec.Intercept_M);
            else
                result = (WallStructureRef.ResultData.Vert[0] + WallStructureRef.ResultData.Vert[1]) * Math.Tan(WallStructureRef.Reinforcing[i].ShearRec.Slope) +
                  WallStructureRef.Reinforcing[i].ShearRec.Intercept_M;

            // Unless the baskets routine returns true, a result under 0.001 in size shows a
            // message and returns −1.
            if (!(Routines.Routines.ReturnValueBaskets() || Math.Abs(result) >= 0.001)) { MessageBox.Show("error in shear"); return -1.0; };

            return result;
        }

        /// <summary>
        /// Stores the lowest bending ratio (resisting over driving moment) across the facing in
        /// OFoS.Bending. The top layer uses Pa as a triangular load (/3) and Pas + Pasd as uniform
        /// loads (/2) over the block depth. Lower layers above grade use the tensions of this layer
        /// and the one above.
        /// </summary>
        public override void CalcBending()
        {
            double eachRingTensForce;
            double momentEccDist;
            double FoSRes = 0;
            for (int i = 0; i < WallStructureRef.Reinforcing.Count; i++)
            {
                double FResRes = 0;
                {
                    if (i == 0)
                    {
                        FoSRes = WallStructureRef.Reinforcing[i].Pa * Routines.Routines.GetBlockDepth() / 3 + ((WallStructureRef.Reinforcing[i].Pas + WallStructureRef.Reinforcing[i].Pasd) * Routines.Routines.GetBlockDepth() / 2);
                        FResRes = GetResistForce(i, Routines.Routines.GetBlockDepth()) * (Routines.Routines.GetBlockDepth() / 2 + (Routines.Routines.GetBlockDepth() / 2 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt)));
                    }
                    else if (WallStructureRef.Reinforcing[i].ReinOrigin.Y > 0)
                    {
                        // Each lower layer needs a positive VertSection because Tmax is divided by
                        // it to give a load per unit height.
                        if (WallStructureRef.Reinforcing[i].VertSection <= 0) throw new Exception("error in vertical section");

                        // The ring load is the mean of the two adjacent layers' Tmax/VertSection,
                        // acting over half the vertical gap. For example, layers at 2.8 and 2.2
                        // give an eccentricity of 0.3.
                        eachRingTensForce = (WallStructureRef.Reinforcing[i - 1].Tmax / WallStructureRef.Reinforcing[i - 1].VertSection + WallStructureRef.Reinforcing[i].Tmax / WallStructureRef.Reinforcing[i].VertSection) / 2;
                        momentEccDist = (WallStructureRef.Reinforcing[i - 1].ReinOrigin.Y - WallStructureRef.Reinforcing[i].ReinOrigin.Y) / 2;
                        FoSRes = eachRingTensForce * momentEccDist * momentEccDist / 2 + (WallStructureRef.Reinforcing[i].Tmax / WallStructureRef.Reinforcing[i].VertSection - eachRingTensForce) / 2 * momentEccDist / 3;
                        FResRes = (GetResistForce(i, Routines.Routines.GetBlockDepth() - momentEccDist)) * 2.0 / 3.0 * (Routines.Routines.GetBlockDepth()) +
                                  (WallStructureRef.Reinforcing[i].VertSection / 2) * (Routines.Routines.GetBlockDensity()) * (Routines.Routines.GetBlockDepth()) *
                                  (Routines.Routines.GetBlockDepth() / 2 + WallStructureRef.Reinforcing[i].VertSection / 2 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt)) +
                                  ((WallStructureRef.Reinforcing[i].Tmax / WallStructureRef.Reinforcing[i].VertSection) * (Math.Sin(WallStructureRef.InternalEP.ResultAngle)) *
                                   (Routines.Routines.GetBlockDepth()));
                    }
                    // A zero or negative driving moment marks the bending ratio as -1 instead of
                    // dividing. The lowest ratio of the layers above grade is kept.
                    if (i == 0 || WallStructureRef.Reinforcing[i].ReinOrigin.Y > 0)
                    {
                        double bending = FoSRes > 0 ? FResRes / FoSRes : -1;
                        if (i == 0 || bending < WallStructureRef.OFoS.Bending) WallStructureRef.OFoS.Bending = bending;
                    }
                }

            }
        }

        /// <summary>
        /// Seismic sliding uses the smaller of the foundation and internal friction angles.
        /// Overturning is the absolute ratio of resisting to driving moment.
        /// </summary>
        public override void CalcSeismicExt()
        {
            if (WallStructureRef.FoundationSoil.Phi < WallStructureRef.InternalSoil.Phi)
                WallStructureRef.seisOFoS.Sliding = WallStructureRef.ResultData.SumForcesReS * Math.Tan(WallStructureRef.FoundationSoil.Phi) / WallStructureRef.ResultData.SumForcesDrS;
            else
                WallStructureRef.seisOFoS.Sliding = WallStructureRef.ResultData.SumForcesReS * Math.Tan(WallStructureRef.InternalSoil.Phi) / WallStructureRef.ResultData.SumForcesDrS;

            WallStructureRef.seisOFoS.Overturning = Math.Abs(WallStructureRef.ResultData.SumMomReS / WallStructureRef.ResultData.SumMomDrS);
        }


        double Inertial_P1(double Acc, double Wt)
        {
            return Acc * Wt;
        }

        /// <summary>
        /// Returns DesignHt for a flat backslope (under 0.001 rad), or adds the full slope rise
        /// when the slope is shorter than half of DesignHt. Otherwise it uses the closed form; for
        /// example, DesignHt 4, tan 0.5 and SlopeToe.X 0 give 4 + 1/0.75 = 5.333.
        /// </summary>
        public override double GetMechanicalHt()
        {
            double result;
            if (Math.Abs(WallStructureRef.Geometry.SlopeAngle) < 0.001)
            {
                result = WallStructureRef.Geometry.DesignHt;
            }
            else if (WallStructureRef.Geometry.SlopeLength < 0.5 * WallStructureRef.Geometry.DesignHt)
            {
                result = WallStructureRef.Geometry.DesignHt + (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
            }
            else
            {
                result = (WallStructureRef.Geometry.DesignHt + ((Math.Tan(WallStructureRef.Geometry.SlopeAngle) * 0.5 * WallStructureRef.Geometry.DesignHt) -
                                              (WallStructureRef.GeoPts.SlopeToe.X * Math.Tan(WallStructureRef.Geometry.SlopeAngle))) / (1.0 - 0.5 * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
            }
            return result;
        }



        public override void CalcSeismicInt()
        {
            Util.Square(WallStructureRef.Geometry.DesignHt);
        }

        /// <summary>
        /// Lengthens the base reinforcement by Increment until seismic sliding reaches 0.75 of
        /// seisIFoS.Sliding, then stores the length in FreinLength. For example, a seisIFoS.Sliding
        /// of 1.5 sets a target of 1.125. Each pass must rerun reactions, weights, verticals,
        /// horizontals, lengths, sums and CalcSeismicExt in that order, since each step uses the
        /// previous step's results.
        /// </summary>
        public override void SetSeismicSlidingLength()
        {

            double LbCR = WallStructureRef.ResultData.FreinLength;
            while (WallStructureRef.seisOFoS.Sliding < 0.75 * WallStructureRef.seisIFoS.Sliding)
            {
                CalcReactions(WallStructureRef.Geometry.DesignHt, LbCR);
                CalcWeights();
                CalcVerticals();
                CalcHorizontals();
                CalcLengths();
                CalcLengthsCenter();
                SumForces();
                CalcSeismicExt();

                if (WallStructureRef.seisOFoS.Sliding < 0.75 * WallStructureRef.seisIFoS.Sliding)
                    LbCR += WallStructureRef.Geometry.Increment;
                else WallStructureRef.ResultData.FreinLength = LbCR;
            }
        }

    }
}
