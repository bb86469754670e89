/*
 * Lays out geogrid reinforcement layers for a block wall and computes per-layer values used to
 * check them. SetGeogridLayout gets block height and spacings. In new-calculation mode it seeds
 * the Reinforcing list through SetReinforcingGeogrids, places the top layer, then adds layers
 * downward one LayerSpacing at a time while TestLayer passes; in any other mode it retests the
 * layers already in the list. The other methods read layers by index from WallStructureRef or a
 * passed WallStructure. They measure grid length beyond a failure line inclined at FRho, and add
 * overburden, water, slope and dead-load strips into a confinement force. Idx, LayerDepth,
 * TopSpacing, LayerSpacing and Abort are shared state that the layout steps set in sequence.
 */
namespace CydaZo
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Routines;

    public partial class ReinforcedDesign : GravityDesign
    {

        /// <summary>
        /// Builds or retests the layer list for Section.WallStructure. Layer 0 is the highest
        /// layer: its origin Y is near the top of the block stack, and each later layer sits at Ht
        /// - LayerDepth with LayerDepth growing, so list order runs top to bottom. Throws when
        /// there are no wall rows or no reinforcing to work from.
        /// </summary>
        public virtual void SetGeogridLayout()
        {
            // Abort is cleared here because the placement loop below stops as soon as it is true,
            // so a value left over from an earlier run would end layout after the first layer.
            Abort = false;
            // Without any wall rows there is no block height to space grids against, so the method
            // throws before any spacing is computed.
            if(Section.WallStructure.WallRows.Count > 0)
            {
                BlockHt = Routines.Routines.GetBlockHeight();
            }
            else throw new Exception("No Blocks have been selected.");

            // For baskets or stacked blocks, the maximum grid spacing is snapped to whole block
            // courses. Example: MaxGridSpacing 1.8 and BlockHt 0.5 give 3.6, which rounds to 4
            // courses, so WMaxSpacing = 2.0. Math.Round rounds midpoints to even, so 2.5 courses
            // becomes 2.
            if (Routines.Routines.ReturnValueBaskets() || GlobalVar.VendorBlockID == TBlockID.BSK_Stacked)
            {
                WMaxSpacing = Math.Round(Section.WallStructure.Geometry.MaxGridSpacing / BlockHt, 0) * BlockHt;
                TopSpacing = WMaxSpacing;
                // Dividing by BlockHt and multiplying back returns WMaxSpacing up to
                // floating-point rounding, so layers are spaced at the snapped maximum.
                LayerSpacing = WMaxSpacing/BlockHt*BlockHt;
            }
            else
            {
                // An exact match on one grid vendor and block vendor pair puts the top layer one
                // course below the top.
                if (GlobalVar.GridVendor == "Tensar" && GlobalVar.BlockVendor.CompanyName == "ReCon")
                {
                    TopSpacing = BlockHt;
                }
                else
                {
                    // Blocks shorter than Util.ft_mt(1.0) leave two courses above the top layer,
                    // and taller blocks leave one. Example: BlockHt 0.5 gives TopSpacing 1.0.
                    if (BlockHt < Util.ft_mt(1.0))
                    {
                        TopSpacing = 2.0 * BlockHt;
                    }
                    else
                    {
                        TopSpacing = BlockHt;
                    }
                }
                // This branch does not recompute WMaxSpacing, so layer spacing uses whatever value
                // the field already holds.
                LayerSpacing = WMaxSpacing/BlockHt*BlockHt;
            }
            Idx = 0;

            // New-calculation mode builds layers from the selected grids, so it needs PrimGrid.
            // Other modes only retest existing layers, so they need a non-empty list.
            if(Section.WallStructure.CalcMode == TCalcMode.cmNewCalc)
            {
                if(PrimGrid == null) throw new Exception("no primary reinforcing selected");
            }
            else
            {
                if(Section.WallStructure.Reinforcing.Count == 0)
                {
                    throw new Exception("no primary reinforcing selected");
                }
            }

            if (Section.WallStructure.CalcMode == TCalcMode.cmNewCalc)
            {
                // The list is replaced rather than cleared, so layers from an earlier layout never
                // carry into this one. SetReinforcingGeogrids then appends exactly one seed layer,
                // or none if no grid is set.
                Section.WallStructure.Reinforcing = new List<Reinforcing>();
                tmpReinforcing = SetReinforcingGeogrids(WallStructureRef);
                if(Section.WallStructure.Reinforcing.Count == 0) throw new Exception("No reinforcing has been added to the list");

                // Counts the rows whose first block's type starts with 'F' or 'B'; rows with no
                // blocks are skipped. Only these rows count toward the stack height used to place
                // the top layer.
                int n = 0;
                foreach (Row i in Section.WallStructure.WallRows)
                {
                    if (i.Blocks.Count > 0)
                    {
                        BlockRec j = i.Blocks[0];
                        if (j.Blktype[0] == 'F' || j.Blktype[0] == 'B')
                            n++;
                    }
                }
                // Example: 12 counted rows of 0.5 blocks give totalBlockHeight = 6.0.
                double totalBlockHeight = BlockHt * n;

                // temp_LockLoad holds the candidate elevation of the top layer (layer 0) until it
                // is written into ReinOrigin below.
                double temp_LockLoad;
                /*
                 * LockLoad: SrGd appears to end at the bottom of of the top block, but a Grid (extended sub-base)
                 *           is necessary to allow cigar beads of block above. This means that the TopSpacing
                 *           must be shifted by a half the block height, then aligned to block heights to get the
                 *           offset.
                 */
                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, "LockLoad"))
                {
                    // Example: totalBlockHeight 6.0, TopSpacing 1.0 and BlockHt 0.5 give (5.0 /
                    // 0.5) = 10 courses, so 5.0 - 0.25 = 4.75, half a block below the course line.
                    temp_LockLoad = Math.Round((totalBlockHeight - TopSpacing) / BlockHt, 0) * BlockHt - (BlockHt / 2.0);
                }
                /*
                 * Modular Precast: SrGd appears to be designed along the back edge of the block (not
                 *                  as shown in the catalog). This will generate all of the reinforcing along the face of the block!
                 */
                else if (Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, 2, "PC"))
                {
                    // For block vendors matching "PC" by CheckName, the top layer sits at the full
                    // stack height.
                    temp_LockLoad = totalBlockHeight;
                }
                else
                {
                        // Default case: the top layer sits TopSpacing below the top of the counted
                        // courses, e.g. 6.0 - 1.0 = 5.0.
                        temp_LockLoad = totalBlockHeight - TopSpacing;
                }

                // The Length > 7 test keeps Substring(7,1) from throwing on short vendor strings.
                // When the block vendor matches and the grid vendor has "R" at index 7, the top
                // layer drops a further half block.
                if(Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, "ReCon") 
                    && GlobalVar.GridVendor.Length > 7 
                    && GlobalVar.GridVendor.Substring(7,1) =="R")
                {
                    //All Rein sheets for ReCon/ReQuire start at the face of the block
                    temp_LockLoad = temp_LockLoad - BlockHt/2.0f;
                }



                // With a top elevation set and project wall data present, the top layer is moved
                // onto a grid of WMaxSpacing tiers measured from WallData[0].ReferenceElevation.
                if ((Section.WallStructure.Geometry.TopElevation > 0))
                {
                    if (GlobalVar.Project.WallData.Count > 0)
                    {
                        double offsetHeightBetweenReinforcingWall = temp_LockLoad + Util.ConvertUnits_in_ft(Section.WallStructure.Geometry.BaseElevation);
                        double extraHeightBelowWallDesign = offsetHeightBetweenReinforcingWall - Util.ConvertUnits_in_ft(GlobalVar.Project.WallData[0].ReferenceElevation);
                        // Example: temp_LockLoad 5.0, BaseElevation 98, ReferenceElevation 100,
                        // WMaxSpacing 2.0. The offset is 103 and the extra height is 3, so 1.5
                        // tiers round to 2, which gives offSetToFit = 100 + 4 - 98 = 6.0.
                        // Convert.ToInt16 throws on tier counts outside the Int16 range.
                        int extraNumOfTiers = Convert.ToInt16(Math.Round(extraHeightBelowWallDesign / WMaxSpacing, 0));
                        double offSetToFit = Util.ConvertUnits_in_ft(GlobalVar.Project.WallData[0].ReferenceElevation) + extraNumOfTiers * WMaxSpacing - Util.ConvertUnits_in_ft(Section.WallStructure.Geometry.BaseElevation);
                        // If the snapped elevation is more than one block above the candidate, it
                        // steps down one tier. With BlockHt 0.5, 6.0 - 5.0 - 0.5 = 0.5 > .001, so
                        // temp_LockLoad becomes 4.0. Otherwise the snapped value is used as is.
                        if ((offSetToFit - temp_LockLoad - BlockHt) > .001)
                        {
                            temp_LockLoad = offSetToFit - WMaxSpacing;
                        }
                        else
                        {
                            temp_LockLoad = offSetToFit;
                        }
                    }
                }
                
                Section.WallStructure.Reinforcing[Idx].Index = Idx;
                // X follows the face inclination: Y * tan(Alpha - π/2), with Alpha in radians. A
                // vertical face (Alpha = π/2) gives X = 0. Larger Alpha moves X in the +X
                // direction as Y grows, and smaller Alpha moves it in the -X direction.
                Section.WallStructure.Reinforcing[0].ReinOrigin = new PointF((float)(temp_LockLoad * Math.Tan(Section.WallStructure.Geometry.Alpha - (Math.PI / 2.0f))), (float)(temp_LockLoad));
                if(Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, 2, "PC"))
                {
                    // For "PC" vendors the top layer gets half the wall Rc. Lower layers get the
                    // full Rc below, even though they are copied from this one.
                    Section.WallStructure.Reinforcing[0].Rc = Section.WallStructure.Geometry.Rc/2.0;
                }
                // Every layer placed in this pass starts at the current FreinLength from the
                // wall's result data.
                Section.WallStructure.Reinforcing[0].Lngth = WallStructureRef.ResultData.FreinLength;
                // CalcReactions runs first at height zero and then at the top layer's elevation,
                // both with the same length, and in that order.
                CalcReactions(0.0f, Section.WallStructure.Reinforcing[0].Lngth);
                CalcReactions(Section.WallStructure.Reinforcing[0].ReinOrigin.Y, Section.WallStructure.Reinforcing[0].Lngth);
                // LayerDepth becomes the depth of the top layer as given by GetDepth. Each step
                // below adds LayerSpacing to it, and each new layer's Y is Ht - LayerDepth.
                LayerDepth = GetDepth(Section.WallStructure.Reinforcing[0].ReinOrigin.Y);

                Section.WallStructure.Reinforcing[0].IsOnBlockLayer = true;
                // If the top layer fails TestLayer, layout stops with a single layer and the
                // bottom-layer and top-adjustment steps are skipped.
                if (! TestLayer()) return;

                LayerDepth = LayerDepth + LayerSpacing;
                // Example: Ht 6.0, starting LayerDepth 1.0 and LayerSpacing 2.0 add layers at
                // depths 3.0 and 5.0 (Y = 3.0 and 1.0). Depth 7.0 fails the height test and ends
                // the loop. Setting Abort also ends it.
                while ((Routines.Routines.GT(Section.WallStructure.Geometry.Ht, LayerDepth)) && !Abort)
                {
                    Idx = Idx + 1;
                    // Each new layer is copied from the one above, so grid properties carry down.
                    // Rc, Index, length and origin are then overwritten, and Rc is reset to the
                    // full wall value.
                    Section.WallStructure.Reinforcing.Add(
                        new Reinforcing(Section.WallStructure.Reinforcing[Idx - 1]));
                    Section.WallStructure.Reinforcing[Idx].Rc = Section.WallStructure.Geometry.Rc;
                    Section.WallStructure.Reinforcing[Idx].Index = Idx;
                    Section.WallStructure.Reinforcing[Idx].Lngth = WallStructureRef.ResultData.FreinLength;
                    Section.WallStructure.Reinforcing[Idx].ReinOrigin = new PointF(
                        (float)
                            ((Section.WallStructure.Geometry.Ht - LayerDepth) *
                             Math.Tan(WallStructureRef.Geometry.Alpha - (Math.PI / 2.0f))),
                        (float) (Section.WallStructure.Geometry.Ht - LayerDepth));
                    Section.WallStructure.Reinforcing[Idx].Intermediate = false;
                    Section.WallStructure.Reinforcing[Idx].IsOnBlockLayer = true;

                    //recalc geogrid pressures and test contributions
                    CalcGeometry(LayerDepth, Section.WallStructure.Reinforcing[Idx].Lngth);
                    // A failing layer ends the whole method, so no bottom layer is added and the
                    // top layer is not adjusted.
                    if (!TestLayer()) return;

                    LayerDepth = LayerDepth + LayerSpacing;
                }

                if(Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, 2, "PC")
                    || Routines.Routines.ReturnValueBaskets())
                {
                    temp_LockLoad = 0.0f;
                }
                else
                {
                    if(GlobalVar.Preferences.MaxBottomSpacing == 0)
                    {
                        temp_LockLoad = Math.Min(GlobalVar.Preferences.MaxBottomSpacing,Math.Min(WMaxSpacing, Util.ConvertUnits_in_ft(32)));
                    }
                    else
                    {
                        temp_LockLoad = Math.Min(GlobalVar.Preferences.MaxBottomSpacing,Math.Min(GlobalVar.Preferences.MaxBottomSpacing * BlockHt, Util.ConvertUnits_in_ft(32)));
                    }
                    
                }

                // One more layer is added at Ht - LayerDepth only while LT still reports
                // LayerDepth below Ht. The layer copies the last layer's length, and its TestLayer
                // result is not checked, so a failure here does not stop the method.
                if ((Routines.Routines.LT(LayerDepth,Section.WallStructure.Geometry.Ht))
                    && ((Routines.Routines.GT(Section.WallStructure.Geometry.Ht,Section.WallStructure.Geometry.Ht - LayerDepth))
                    || (Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, 2, "PC"))
                    || Routines.Routines.ReturnValueBaskets()))
                {
                    Idx = Idx + 1;
                    Section.WallStructure.Reinforcing.Add(
                        new Reinforcing(Section.WallStructure.Reinforcing[Idx - 1]));
                    Section.WallStructure.Reinforcing[Idx].Intermediate = false;
                    Section.WallStructure.Reinforcing[Idx].IsOnBlockLayer = true;
                    Section.WallStructure.Reinforcing[Idx].ReinOrigin = new PointF(
                        (float)
                            ((Section.WallStructure.Geometry.Ht - LayerDepth) *
                             Math.Tan(WallStructureRef.Geometry.Alpha - (Math.PI / 2.0f))),
                        (float) (Section.WallStructure.Geometry.Ht - LayerDepth));
                    // Same Rc rule as the top layer: "PC" vendors get half the wall Rc, all others
                    // the full value.
                    Section.WallStructure.Reinforcing[Idx].Rc = Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, 2, "PC")?Section.WallStructure.Geometry.Rc/2.0f:Section.WallStructure.Geometry.Rc;
                    TestLayer();
                }

                // A zero top or base elevation, or basket blocks, skip the top-layer adjustment
                // below.
                if ((Section.WallStructure.Geometry.TopElevation == 0.0f)
                    || (Section.WallStructure.Geometry.BaseElevation == 0.0f)
                    || Routines.Routines.ReturnValueBaskets()) return;
                // Unless the first available vendor name equals that exact string, the method
                // continues only when the elevation height minus the top layer's Y is within 0.1
                // of one block height.
                if (GlobalVar.BlocksAvailable[0].Vendor.CompanyName != "Redi-Rock PC")
                {
                    List<double> heightBlocks = GetCapHt();
                    double maxHeight = 0;
                    foreach (double height in heightBlocks)
                    {
                        if (height > maxHeight)
                            maxHeight = height;
                    }

                    // Example: TopElevation 106 and BaseElevation 100 give a height of 6 after
                    // conversion. With a top layer at Y 5.4 and BlockHt 0.6, the value is 6 - 5.4
                    // - 0.6 = 0, so the method continues. Any difference of 0.1 or more returns
                    // here.
                    if (!(Math.Abs(Util.ConvertUnits_in_ft(Section.WallStructure.Geometry.TopElevation - Section.WallStructure.Geometry.BaseElevation) - Section.WallStructure.Reinforcing[0].ReinOrigin.Y - BlockHt) < 0.1))
                        return;
                }

                if (GlobalVar.BlocksAvailable[0].Vendor.CompanyName != "Redi-Rock PC")
                {
                    // When the second layer is more than one block below the top layer, the top
                    // layer drops one block and keeps its X. Example: Y0 5.4, Y1 3.4, BlockHt 0.6
                    // gives 3.4 < 4.8, so Y0 becomes 4.8.
                    if (Section.WallStructure.Reinforcing.Count > 1 &&
                        Section.WallStructure.Reinforcing[1].ReinOrigin.Y < (float)(Section.WallStructure.Reinforcing[0].ReinOrigin.Y - BlockHt))
                    {
                        Section.WallStructure.Reinforcing[0].ReinOrigin =
                            new PointF(Section.WallStructure.Reinforcing[0].ReinOrigin.X,
                                       (float)
                                       (Section.WallStructure.Reinforcing[0].ReinOrigin.Y - BlockHt));
                    }
                }
            }
            else
            {
                // Modes other than new calculation keep the existing layers. Each layer's depth is
                // set from its origin Y and TestLayer runs in list order. Results are not checked,
                // so every layer is tested.
                Idx = 0;
                for(; Idx < Section.WallStructure.Reinforcing.Count; Idx++)
                {
                    LayerDepth = GetDepth(Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y);
                    TestLayer();
                }
            }
        }

        /// <summary>
        /// Picks the highest-numbered grid that is set, checking Fifth, Forth, Third, Sec, then
        /// Prim. It writes the wall's Rc into that source grid, appends a copy marked
        /// IsOnBlockLayer, and returns the source grid rather than the copy. If none is set, it
        /// returns null and adds nothing, so at most one layer is appended per call.
        /// </summary>
        public virtual Reinforcing SetReinforcingGeogrids(WallStructure wallStructure)
        {
            Reinforcing tmpReinforcing = null;
            if (FifthGrid != null)
            {
                FifthGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(FifthGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing = FifthGrid;
            }
            else if (ForthGrid != null)
            {
                ForthGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(ForthGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing = ForthGrid;
            }
            else if (ThirdGrid != null)
            {
                ThirdGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(ThirdGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing = ThirdGrid;
            }
            else if (SecGrid != null)
            {
                SecGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(SecGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing = SecGrid;
            }
            else if (PrimGrid != null)
            {
                PrimGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(PrimGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing = PrimGrid;
            }
            return tmpReinforcing;
        }

        virtual public void CalcExtGridPressure(double height, double length)
        {
            CalcReactions(height, length);
        }

        /// <summary>
        /// The comparison is strict, so a tension exactly equal to Design fails.
        /// </summary>
        virtual public bool TensionOk(double tens)
        {
            return (tens < Design);
        }

        /// <summary>
        /// As with TensionOk, a tension equal to TsDesign is not accepted.
        /// </summary>
        virtual public bool TensionSOk(double tens)
        {
            return (tens < TsDesign);
        }

        /// <summary>
        /// Returns the grid length past the failure line at the layer's height. The grid end is at
        /// Lngth + Y * tan(Alpha - π/2), and the line is at Y / tan(FRho) + BottomBack.X. Example:
        /// Lngth 8, Y 2, vertical face, FRho = π/4 and BottomBack.X 0 give 8 - 2 = 6. For
        /// intermediate layers it also stores GetIntermediatePastFp's result in LeLocal, which does
        /// not change the returned value.
        /// </summary>
        virtual public double GetPastFp(int idx)
        {
            double tfp = 0.0f;
            double loc_x = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;
            double loc_x2 = (WallStructureRef.Reinforcing[idx].Lngth + (loc_x * Math.Tan(WallStructureRef.Geometry.Alpha - (Math.PI /2.0f))));
            double loc_y = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X);
            tfp = loc_x2 - loc_y;
            if(WallStructureRef.Reinforcing[idx].Intermediate)
            {
                WallStructureRef.Reinforcing[idx].LeLocal = GetIntermediatePastFp(idx);
            }
            return tfp;
        }

        /// <summary>
        /// Like GetPastFp, but the failure line is measured from the height above the next layer in
        /// the list (the one below), not from the base. The last layer uses its own Y. Example: Y
        /// 3, next layer at Y 1, FRho = π/4, BottomBack.X 0 and Lngth 8 on a vertical face give 8 -
        /// 2 = 6.
        /// </summary>
        virtual public double GetIntermediatePastFp(int idx)
        {
            double tfp = 0.0f;
            double loc_y = 0.0f;
            double loc_y2 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;
            double loc_x2 = (WallStructureRef.Reinforcing[idx].Lngth + (loc_y2 * Math.Tan(WallStructureRef.Geometry.Alpha -(Math.PI/2.0f))));
            if(idx < (WallStructureRef.Reinforcing.Count - 1))
            {
                loc_y = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 1].ReinOrigin.Y)/Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X;
            }
            else
            {
                loc_y = WallStructureRef.Reinforcing[idx].ReinOrigin.Y/Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X;
            }
            tfp = loc_x2 - loc_y;
            return tfp;
        }

        /// <summary>
        /// Returns the failure-line distance minus a batter offset, measured down to a lower
        /// reference layer. The second-to-last layer uses its own Y. Earlier layers use the layer
        /// two below if it is on a block layer, otherwise the layer three below if it exists,
        /// otherwise their own Y plus BottomBack.X. The last layer uses Y / tan(FRho) +
        /// BottomBack.X with no batter term. Example: Y 4, layer idx+2 at Y 2 on a block layer,
        /// Batter 0 and FRho = π/4 give 2 - 0 = 2.
        /// </summary>
        virtual public double GetIntermediateInFrontFp(int idx)
        {
            double tfp = 0.0f;
            double loc_x = 0.0f;
            double loc_x2 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;
            double loc_y = 0.0f;
            if (idx == (WallStructureRef.Reinforcing.Count - 2))
            {
                loc_y = WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter);
                loc_x = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho);
            }
            else if (idx < (WallStructureRef.Reinforcing.Count - 2))
            {
                if (WallStructureRef.Reinforcing[idx + 2].IsOnBlockLayer)
                {
                    loc_y = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 2].ReinOrigin.Y) * Math.Tan(WallStructureRef.Geometry.Batter);
                    loc_x = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 2].ReinOrigin.Y) / Math.Tan(WallStructureRef.InternalEP.FRho);
                }
                else if (idx < (WallStructureRef.Reinforcing.Count - 3))
                {
                    loc_y = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 3].ReinOrigin.Y) * Math.Tan(WallStructureRef.Geometry.Batter);
                    loc_x = (WallStructureRef.Reinforcing[idx].ReinOrigin.Y - WallStructureRef.Reinforcing[idx + 3].ReinOrigin.Y) / Math.Tan(WallStructureRef.InternalEP.FRho);
                }
                else
                {
                    loc_y = WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter);
                    loc_x = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X;
                }
            }
            else
            {
                loc_x = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(WallStructureRef.InternalEP.FRho) + WallStructureRef.GeoPts.BottomBack.X;
            }
            tfp = loc_x - loc_y;
            return tfp;
        }
		
		/// <summary>
		/// Sums the vertical force over the layer's anchored length. The terms are overburden depth
		/// × Gamma × Le, a water adjustment, a slope surcharge trapezoid, and any overlap with two
		/// dead-load strips. The anchored span runs from the failure line at the layer's height
		/// (locx) to the grid's end (locx2).
		/// </summary>
		virtual public double GetConfinement(int idx)
        {
            double tenop;

            double theta;
            theta = WallStructureRef.InternalEP.FRho;

            double clD;
            clD = GetDepth(WallStructureRef.Reinforcing[idx].ReinOrigin.Y);
            // For "PC" vendors the first layer's depth is raised to at least Util.ft_mt(1).
            if (Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, 2, "PC") && idx == 0) clD = Math.Max(Util.ft_mt(1), clD);
            tenop = clD*WallStructureRef.InternalSoil.Gamma*WallStructureRef.Reinforcing[idx].Le;

            // Below the water level, the soil under water is switched from Gamma to submerged
            // weight (GammaSat - GammaWater), and the value is floored at zero before adding it
            // back. Example: depth 4, Gamma 120, Le 5 give 2400. With water at 3 and Y 1, subtract
            // 2 × 120 × 5 = 1200, then add 2 × (125 - 62.4) × 5 = 626 for 1826.
            if(WallStructureRef.Geometry.Water)
            {
                double wat;
                wat = WallStructureRef.GeoPts.W_ElevMSEBack.Y;
                if (WallStructureRef.Reinforcing[idx].ReinOrigin.Y < wat)
                {
                    tenop = tenop - (wat - WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*WallStructureRef.InternalSoil.Gamma*WallStructureRef.Reinforcing[idx].Le;
                    if (tenop < 0)
                    {
                        tenop = 0;
                    }
                    tenop = tenop + (wat - WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*(WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater)*WallStructureRef.Reinforcing[idx].Le;
                }
            }

            double locy;
            locy = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;

            double locx;
            locx = locy/Math.Tan(theta) + WallStructureRef.GeoPts.BottomBack.X;

            double locx2;
            locx2 = WallStructureRef.Reinforcing[idx].ReinOrigin.X + WallStructureRef.Reinforcing[idx].Lngth;
            
            // The slope surcharge applies only when the slope toe lies before CalcReinEndTop.X and
            // SlopeAngle is nonzero. It averages the slope height above the span's start (zero
            // when the start is before the toe) and above the end (capped at the crest height
            // beyond SlopeOff), then multiplies by the span width and ExternalSoil.Gamma.
            if((WallStructureRef.GeoPts.SlopeToe.X < WallStructureRef.GeoPts.CalcReinEndTop.X) && (WallStructureRef.Geometry.SlopeAngle != 0))
            {
                double yslope;
                yslope = 0.0f;
                if (locx > WallStructureRef.GeoPts.SlopeToe.X)
                {
                    yslope = (locx - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                }
                double yslope2;

                if (locx2 < WallStructureRef.GeoPts.SlopeOff.X)
                {
                    yslope2 = (locx2 - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                }
                else
                {
                    yslope2 = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.SlopeToe.Y;
                }

                tenop = tenop + (((yslope + yslope2)/2) * (locx2 - locx)*WallStructureRef.ExternalSoil.Gamma);

            }

            // Each dead load counts only where [locx, locx2] overlaps its strip. Example: locx 2,
            // locx2 10, DLOffset.X 6 and DeadWidth 8 clip to 6..10, adding 4 × DeadLoad. No
            // overlap gives zero or a negative width, which is skipped.
            double dlstart;
            double dlend;
            dlstart = locx;
            if(WallStructureRef.GeoPts.DLOffset.X > locx)
            {
                dlstart = WallStructureRef.GeoPts.DLOffset.X;
            }
            dlend = locx2;
            if(locx2 > (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth))
            {
                dlend = WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth;
            }
            if((dlend - dlstart) > 0)
            {
                tenop = tenop + (dlend - dlstart)*WallStructureRef.Geometry.DeadLoad;
            }
            dlstart = locx;
            if(WallStructureRef.GeoPts.DL2Offset.X > locx)
            {
                dlstart = WallStructureRef.GeoPts.DL2Offset.X;
            }
            dlend = locx2;
            if(locx2 > (WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width))
            {
                dlend = WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width;
            }
            if((dlend - dlstart) > 0)
            {
                tenop = tenop + (dlend - dlstart)*WallStructureRef.Geometry.DeadLoad2;
            }

            return tenop;
        }

        /// <summary>
        /// Confinement for intermediate layers. Layers on a block layer use LeLocal. Other layers
        /// use the smaller of the LeLocal and LeLocalInFront products. The water adjustment always
        /// uses LeLocal. The span starts at the failure line drawn from the height above the next
        /// layer down, and the last layer uses its own Y.
        /// </summary>
        virtual public double GetintermediateConfinement(WallStructure wallStructure, int idx)
        {
            double tenop;

            double theta;
            theta = wallStructure.InternalEP.FRho;

            if (wallStructure.Reinforcing[idx].IsOnBlockLayer)
            {
                tenop = GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma *
                        wallStructure.Reinforcing[idx].LeLocal;
            }
            else
            {
                tenop = Math.Min(
                    GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma *
                    wallStructure.Reinforcing[idx].LeLocal,
                    GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma *
                    wallStructure.Reinforcing[idx].LeLocalInFront);
            }

            if(wallStructure.Geometry.Water)
            {
                double wat;
                wat = wallStructure.GeoPts.W_ElevMSEBack.Y;
                if (wallStructure.Reinforcing[idx].ReinOrigin.Y < wat)
                {
                    tenop = tenop - (wat - wallStructure.Reinforcing[idx].ReinOrigin.Y) * wallStructure.InternalSoil.Gamma *
                        wallStructure.Reinforcing[idx].LeLocal;
                    if (tenop < 0)
                    {
                        tenop = 0;
                    }
                    tenop = tenop + (wat - wallStructure.Reinforcing[idx].ReinOrigin.Y) *
                            (wallStructure.InternalSoil.GammaSat - GlobalVar.GammaWater)
                            * wallStructure.Reinforcing[idx].LeLocal;
                }
            }

            double locy;
            double locy2;

            if (idx < (wallStructure.Reinforcing.Count - 1))
            {
                locy = wallStructure.Reinforcing[idx].ReinOrigin.Y - wallStructure.Reinforcing[idx + 1].ReinOrigin.Y;
                locy2 = locy / Math.Tan(theta) + wallStructure.GeoPts.BottomBack.X;
            }
            else
            {
                locy = wallStructure.Reinforcing[idx].ReinOrigin.Y;
                locy2 = locy / Math.Tan(theta) + wallStructure.GeoPts.BottomBack.X;
            }

            double locx2;
            locx2 = wallStructure.Reinforcing[idx].ReinOrigin.X + wallStructure.Reinforcing[idx].Lngth;

            if ((wallStructure.GeoPts.SlopeToe.X < wallStructure.GeoPts.CalcReinEndTop.X) &&
                (wallStructure.Geometry.SlopeAngle != 0))
            {
                double yslope;
                // The slope height at the span start is taken directly from its distance past the
                // toe, with no check that the start lies beyond the toe.
                yslope = (locy2 - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                double yslope2;
                if (locx2 < wallStructure.GeoPts.SlopeOff.X)
                {
                    yslope2 = (locx2 - wallStructure.GeoPts.SlopeToe.X) * Math.Tan(wallStructure.Geometry.SlopeAngle);
                }
                else
                {
                    yslope2 = wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.SlopeToe.Y;
                }

                tenop = tenop + (((yslope + yslope2)/2)*(locx2 - locy2)*wallStructure.ExternalSoil.Gamma);
            }

            double dlstart;
            double dlend;
            dlstart = locy2;
            if (wallStructure.GeoPts.DLOffset.X > locy2)
            {
                dlstart = wallStructure.GeoPts.DLOffset.X;
            }
            dlend = locx2;
            if (locx2 > (wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth))
            {
                dlend = wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth;
            }
            if ((dlend - dlstart) > 0)
            {
                tenop = tenop + (dlend - dlstart)*wallStructure.Geometry.DeadLoad;
            }

            dlstart = locy2;
            if (wallStructure.GeoPts.DL2Offset.X > locy2)
            {
                dlstart = wallStructure.GeoPts.DL2Offset.X;
            }
            dlend = locx2;
            if (locx2 > (wallStructure.GeoPts.DL2Offset.X + wallStructure.Geometry.Dead2Width))
            {
                dlend = wallStructure.GeoPts.DL2Offset.X + wallStructure.Geometry.Dead2Width;
            }
            if ((dlend - dlstart) > 0)
            {
                tenop = tenop + (dlend - dlstart)*wallStructure.Geometry.DeadLoad2;
            }

            return tenop;
        }

        /// <summary>
        /// Same calculation as GetintermediateConfinement, but overburden and water terms use
        /// LeLocalInFront throughout. The span start is still measured from the height above the
        /// next layer down.
        /// </summary>
        virtual public double GetintermediateConfinementInFront(WallStructure wallStructure, int idx)
        {
            double tenop;

            double theta;
            theta = wallStructure.InternalEP.FRho;

            tenop = GetDepth(wallStructure.Reinforcing[idx].ReinOrigin.Y)*wallStructure.InternalSoil.Gamma*
                    wallStructure.Reinforcing[idx].LeLocalInFront;

            if(wallStructure.Geometry.Water)
            {
                double wat;
                wat = wallStructure.GeoPts.W_ElevMSEBack.Y;
                if (wallStructure.Reinforcing[idx].ReinOrigin.Y < wat)
                {
                    tenop = tenop - (wat - wallStructure.Reinforcing[idx].ReinOrigin.Y)*wallStructure.InternalSoil.Gamma*wallStructure.Reinforcing[idx].LeLocalInFront;
                    if (tenop < 0)
                    {
                        tenop = 0;
                    }
                    tenop = tenop + (wat - wallStructure.Reinforcing[idx].ReinOrigin.Y)*(wallStructure.InternalSoil.GammaSat - GlobalVar.GammaWater)*wallStructure.Reinforcing[idx].LeLocalInFront;
                }
            }

            double locy;
            double locy2;

            if (idx < (wallStructure.Reinforcing.Count - 1))
            {
                locy = wallStructure.Reinforcing[idx].ReinOrigin.Y - wallStructure.Reinforcing[idx + 1].ReinOrigin.Y;
                locy2 = locy/Math.Tan(theta) + wallStructure.GeoPts.BottomBack.X;
            }
            else
            {
                locy = wallStructure.Reinforcing[idx].ReinOrigin.Y;
                locy2 = locy/Math.Tan(theta) + wallStructure.GeoPts.BottomBack.X;
            }
            double locx2;
            locx2 = wallStructure.Reinforcing[idx].ReinOrigin.X + wallStructure.Reinforcing[idx].Lngth;

            if ((wallStructure.GeoPts.SlopeToe.X < wallStructure.GeoPts.CalcReinEndTop.X) &&
                (wallStructure.Geometry.SlopeAngle != 0))
            {
                double yslope;
                yslope = (locy2 - wallStructure.GeoPts.SlopeToe.X)*Math.Tan(wallStructure.Geometry.SlopeAngle);
                double yslope2;
                if (locx2 < wallStructure.GeoPts.SlopeOff.X)
                {
                    yslope2 = (locx2 - wallStructure.GeoPts.SlopeToe.X)*Math.Tan(wallStructure.Geometry.SlopeAngle);
                }
                else
                {
                    yslope2 = wallStructure.GeoPts.SlopeOff.Y - wallStructure.GeoPts.SlopeToe.Y;
                }

                tenop = tenop + (((yslope + yslope2)/2)*(locx2 - locy2)*wallStructure.ExternalSoil.Gamma);

            }
            double dlstart;
            double dlend;
            dlstart = locy2;
            if (wallStructure.GeoPts.DLOffset.X > locy2)
            {
                dlstart = wallStructure.GeoPts.DLOffset.X;
            }
            dlend = locx2;
            if (locx2 > (wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth))
            {
                dlend = wallStructure.GeoPts.DLOffset.X + wallStructure.Geometry.DeadWidth;
            }
            if ((dlend - dlstart) > 0)
            {
                tenop = tenop + (dlend - dlstart)*wallStructure.Geometry.DeadLoad;
            }


            dlstart = locy2;
            if (wallStructure.GeoPts.DL2Offset.X > locy2)
            {
                dlstart = wallStructure.GeoPts.DL2Offset.X;
            }
            dlend = locx2;
            if (locx2 > (wallStructure.GeoPts.DL2Offset.X + wallStructure.Geometry.Dead2Width))
            {
                dlend = wallStructure.GeoPts.DL2Offset.X + wallStructure.Geometry.Dead2Width;
            }
            if ((dlend - dlstart) > 0)
            {
                tenop = tenop + (dlend - dlstart)*wallStructure.Geometry.DeadLoad2;
            }

            return tenop;
        }

        /// <summary>
        /// Returns embedment past the failure line, using the seismic angle FRho_S when seismic is
        /// on. The grid end is Lngth + Y * tan(Batter + Tilt). When FixedLen is effectively zero
        /// (|FixedLen| ≤ 0.001), the layer is lengthened by Increment until embedment reaches
        /// MinEmbedmentLength, and the last layer's new length is written to FreinLength.
        /// </summary>
        virtual public double SetGridPastFp(int idx)
        {
           double tantheta;
            if(WallStructureRef.Seismic.SeismicOn)
            {
                tantheta = Math.Tan(WallStructureRef.InternalEP.FRho_S);
            }
            else
            {
                tantheta = Math.Tan(WallStructureRef.InternalEP.FRho);
            }
            double tfp;
            double tfp2;
            double locy;
            locy = WallStructureRef.Reinforcing[idx].Lngth + (WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt));
            tfp = locy;
            double locy2;
            locy2 = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / tantheta + WallStructureRef.GeoPts.BottomBack.X;
            tfp2 = locy2;
            if (Routines.Routines.LTE(Math.Abs(WallStructureRef.Geometry.FixedLen),0.001))
            {
                if ((tfp - tfp2) < WallStructureRef.Geometry.MinEmbedmentLength)
                {
                    // Example: Lngth 6, Y 2, zero batter and tilt, tantheta 1 and BottomBack.X 0
                    // give embedment 4. With MinEmbedmentLength 5 and Increment 0.5, the length
                    // grows to 6.5 and then 7. The loop stops at embedment 5.0, and 5.0 is
                    // returned.
                    while ((tfp - tfp2) < WallStructureRef.Geometry.MinEmbedmentLength)
                    {
                        WallStructureRef.Reinforcing[idx].Lngth =
                            WallStructureRef.Reinforcing[idx].Lngth + WallStructureRef.Geometry.Increment;
                        tfp = WallStructureRef.Reinforcing[idx].Lngth + (WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt));
                        if (idx == WallStructureRef.Reinforcing.Count - 1)
                        {
                            WallStructureRef.ResultData.FreinLength = WallStructureRef.Reinforcing[idx].Lngth;
                        }
                    }
                }
            }
            return tfp - tfp2;
        }
    }
}
