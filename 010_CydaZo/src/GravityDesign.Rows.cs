/*
 * Builds the courses of a gravity wall section one at a time and checks each one. CalcNextRows
 * derives a new WallStructure for every course and gives it that course as row k. It picks and
 * places the course's blocks and widens the front block when the length-to-height ratio falls
 * below Preferences.MinLh. For gravity designs it hands off to NewCalcMethod, which reruns
 * Calculate and swaps or adds units. GetTotalCount and CalcTiltHeight work out how many courses,
 * and which cap, reach the wall height once batter and tilt are applied; the other methods keep
 * Section.WallStructures, WallStructureRef and DesignHt in step and gather the extreme OFoS
 * values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CydaZo.Routines;

namespace CydaZo
{
    public partial class GravityDesign : WallDesign
    {
        /// <summary>
        /// Adds course k for k = 1 up to count, so row 0 must already sit in WallStructureRef. Each
        /// pass derives a new WallStructure from WallStructureRef and makes it both
        /// Section.WallStructure and WallStructureRef. It then fills a Row with blocks, fixes its
        /// mass, length and density, and appends it as row k. Next it may enlarge the front block
        /// and runs the gravity retries. Finally pty moves down one course. pty is a by-value
        /// parameter, so the caller never sees the lowered value.
        /// </summary>
        public virtual void CalcNextRows(bool gravity, double totalCount, double blkHt, double pty)
        {
            int idx = 0;
            double count = totalCount;

            // With no cap blocks, one fewer course is built. For example, a totalCount of 10 gives
            // nine passes (k = 1..9) instead of ten.
            if (GlobalVar.CapBlocks.Count == 0)
            {
                count--;
            }

            for (int k = 1; k <= count; k++)
            {
                int j = 0;
                // The new structure is built from the current WallStructureRef, and
                // WallStructureRef is then moved to it. Every later WallStructureRef access in
                // this pass therefore refers to the structure for course k, not to the previous
                // one.
                Section.WallStructures.Add(new WallStructure(WallStructureRef, Section.DesignMethod));
                Section.WallStructure = Section.WallStructures[Section.WallStructures.Count - 1];
                WallStructureRef = Section.WallStructure;
                // must add blocks to WallRow
                Row wallRow = new Row((BlockRec) GlobalVar.FaceBlocks[0]) {Blocks = new List<BlockRec>()};
                // Only the first course picks its block set from the vendor. The branches are
                // tested in order: GravityStone, then GravityStone Tradition, then any other
                // vendor. Without a Core block, the Tradition branch stacks the face block, then
                // the first trunk and anchor blocks if either list has one. In every other case
                // only FaceBlocks[0] is used.
                if (k == 1)
                {
                        // add blocks to wallRow
                        if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName,0, 12, "GravityStone"))
                        {
                            wallRow.Blocks.Add((BlockRec) new WallBlocks(GlobalVar.FaceBlocks[0]));
                        }
                        else if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 22, "GravityStone Tradition"))
                        {
                            // FindBlock must return an index greater than zero to count as having
                            // a Core block. A match at index 0 is therefore treated the same as no
                            // match.
                            bool isIBlocks = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, "Core",
                                                                GlobalVar.BlocksAvailable) > 0;

                            if (isIBlocks)
                            {
                                wallRow.Blocks.Add((BlockRec)new WallBlocks(GlobalVar.FaceBlocks[0]));
                            }
                            else
                            {
                                wallRow.Blocks.Add((BlockRec)new WallBlocks(GlobalVar.FaceBlocks[0]));

                                if (GlobalVar.TrunkBlocks.Count > 0)
                                {
                                    wallRow.Blocks.Add((BlockRec)new WallBlocks(GlobalVar.TrunkBlocks[0]));
                                }

                                if (GlobalVar.AnchorBlocks.Count > 0)
                                {
                                    wallRow.Blocks.Add((BlockRec)new WallBlocks(GlobalVar.AnchorBlocks[0]));
                                }
                            }
                        }
                        else
                        {
                            wallRow.Blocks.Add((BlockRec) new WallBlocks(GlobalVar.FaceBlocks[0]));
                        }

                    // Row mass is summed as Density_M × Depth_M × Height_M per block. Depth stands
                    // in for the horizontal extent of each block.
                    double massOfRow = 0;
                    //calculate mass, length of a row

                    for (int i = 0; i < wallRow.Blocks.Count; i++)
                    {
                        if (i == 0)
                        {
                            // The first block is placed at the current vertical position pty
                            // within WallStructureRef. The row's origin, height and length start
                            // from this block.
                            wallRow.Blocks[0].BlockOriginVertical = Routines.Routines.GetNewPositionVertical(WallStructureRef, pty);
                            wallRow.Blocks[0].BlockOrigin = Routines.Routines.GetNewPositionVertical(WallStructureRef, pty);
                            wallRow.BlockOrigin = wallRow.Blocks[0].BlockOrigin;
                            wallRow.Height_M = wallRow.Blocks[0].Height_M;
                            wallRow.Length = wallRow.Blocks[0].Depth_M;
                            massOfRow = wallRow.Blocks[0].Density_M * (wallRow.Blocks[0].Depth_M * wallRow.Blocks[0].Height_M);
                        }
                        else
                        {
                            // Every later block is placed from the previous block's vertical
                            // origin, offset by its own depth. Its Y is the previous Y less its
                            // own height, and row length and mass grow by this block's share.
                            wallRow.Blocks[i].BlockOriginVertical = Routines.Routines.GetNewPositionVertical(wallRow.Blocks[i - 1].BlockOriginVertical, wallRow.Blocks[i].Depth_M, wallRow.Blocks[i - 1].BlockOriginVertical.Y - wallRow.Blocks[i].Height_M);
                            wallRow.Blocks[i].BlockOrigin = Routines.Routines.GetNewPositionVertical(WallStructureRef, wallRow.Blocks[i - 1].BlockOriginVertical, wallRow.Blocks[i].Depth_M, wallRow.Blocks[i].Depth_M, wallRow.Blocks[i - 1].BlockOriginVertical.Y - wallRow.Blocks[i].Height_M);
                            wallRow.BlockOrigin = wallRow.Blocks[i].BlockOrigin;
                            wallRow.Height_M = wallRow.Blocks[i].Height_M;
                            wallRow.Length = wallRow.Length + wallRow.Blocks[i].Depth_M;
                            massOfRow = massOfRow + (wallRow.Blocks[i].Density_M * (wallRow.Blocks[i].Depth_M * wallRow.Blocks[i].Height_M));
                        }

                        // These values are rewritten on every block pass with the same values.
                        // Trunk values win whenever a trunk block exists.
                        if (GlobalVar.TrunkBlocks.Count > 0)
                        {
                            wallRow.Slope = GlobalVar.TrunkBlocks[0].Slope;
                            wallRow.Intercept_M = GlobalVar.TrunkBlocks[0].Intercept_M;
                            wallRow.StoneSlope = GlobalVar.TrunkBlocks[0].StoneSlope;
                            wallRow.StoneIntercept_M = GlobalVar.TrunkBlocks[0].StoneIntercept_M;
                        }
                        else
                        {
                            wallRow.Slope = GlobalVar.FaceBlocks[0].Slope;
                            wallRow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                            // Without a trunk block, StoneSlope becomes an angle: the arctangent
                            // of the leveling pad interaction preference, in radians.
                            wallRow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            wallRow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                        }

                        wallRow.Granular_V = wallRow.Blocks[i].Granular_V;
                        // Averaged density uses the running totals. For example, a face block 0.3
                        // deep, 0.2 high at 2000 gives mass 120. A second block 0.5 deep, 0.2 high
                        // at 1800 adds 180. The density is then 300 / (0.8 × 0.2) = 1875.
                        wallRow.Density_M = massOfRow / (wallRow.Length * wallRow.Height_M);
                        wallRow.Concrete_CG = wallRow.Blocks[i].Concrete_CG;
                        wallRow.CenterOfGravity_M = wallRow.Blocks[i].CenterOfGravity_M;

                        wallRow.Concrete_Vol = wallRow.Blocks[i].Concrete_Vol;
                        // A block designed by unit mass passes on its concrete density. Any other
                        // block overwrites the averaged Density_M just set with its own value, so
                        // the last such block decides the row density.
                        if (wallRow.Blocks[i].DesignedByUnitMass)
                        {
                            wallRow.Concrete_Density = wallRow.Blocks[i].Concrete_Density;
                        }
                        else
                        {
                            wallRow.Density_M = wallRow.Blocks[i].Density_M;
                        }

                        wallRow.Granular_M = wallRow.Blocks[i].Granular_M;
                    }
                }
                else
                {
                    // Later courses copy the blocks of the previous structure's top row,
                    // WallStructures[k-1].WallRows[k-1], and rebuild their positions at the new
                    // pty. Length and mass are summed afresh, so stale totals from the copy are
                    // not reused.
                    wallRow.Blocks = Routines.Routines.CopyBlocks(Section.WallStructures[k - 1].WallRows[k - 1].Blocks);
                    wallRow.Length = 0;
                    double rowSumOfMass = 0;
                    double rowSumOfLength = 0;
                    for (int i = 0; i < wallRow.Blocks.Count; i++)
                    {
                        if (i == 0)
                        {
                            wallRow.Blocks[0].BlockOriginVertical = Routines.Routines.GetNewPositionVertical(WallStructureRef, pty);
                            wallRow.Blocks[0].BlockOrigin = Routines.Routines.GetNewPositionVertical(WallStructureRef, pty);
                        }
                        else
                        {
                            // Unlike the first course, both the vertical and structural origins
                            // here are offset by the previous block's depth and keep the Y at pty.
                            // The blocks of this course therefore sit side by side at one level.
                            wallRow.Blocks[i].BlockOriginVertical = Routines.Routines.GetNewPositionVertical(wallRow.Blocks[i - 1].BlockOriginVertical, wallRow.Blocks[i - 1].Depth_M, pty);
                            wallRow.Blocks[i].BlockOrigin = Routines.Routines.GetNewPositionVertical(WallStructureRef, wallRow.Blocks[i - 1].BlockOrigin, wallRow.Blocks[i - 1].Depth_M, wallRow.Blocks[i].Depth_M, pty);
                        }

                        wallRow.BlockOrigin = wallRow.Blocks[i].BlockOrigin;
                        wallRow.Height_M = wallRow.Blocks[i].Height_M;
                        rowSumOfLength = rowSumOfLength + wallRow.Blocks[i].Depth_M;

                        wallRow.Granular_V = wallRow.Blocks[i].Granular_V;
                        rowSumOfMass = rowSumOfMass + wallRow.Blocks[i].Density_M * (wallRow.Blocks[i].Depth_M * wallRow.Blocks[i].Height_M);

                        wallRow.Concrete_CG = wallRow.Blocks[i].Concrete_CG;
                        wallRow.CenterOfGravity_M = wallRow.Blocks[i].CenterOfGravity_M;

                        wallRow.Concrete_Vol = wallRow.Blocks[i].Concrete_Vol;
                        if (wallRow.Blocks[i].DesignedByUnitMass)
                        {
                            wallRow.Concrete_Density = wallRow.Blocks[i].Concrete_Density;
                        }
                        else
                        {
                            wallRow.Density_M = wallRow.Blocks[i].Density_M;
                        }
                        wallRow.Granular_M = wallRow.Blocks[i].Granular_M;

                        if (GlobalVar.TrunkBlocks.Count > 0)
                        {
                            wallRow.Slope = GlobalVar.TrunkBlocks[0].Slope;
                            wallRow.Intercept_M = GlobalVar.TrunkBlocks[0].Intercept_M;
                            wallRow.StoneSlope = GlobalVar.TrunkBlocks[0].StoneSlope;
                            wallRow.StoneIntercept_M = GlobalVar.TrunkBlocks[0].StoneIntercept_M;
                        }
                        else
                        {
                            wallRow.Slope = GlobalVar.FaceBlocks[0].Slope;
                            wallRow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                            wallRow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            wallRow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                        }
                    }

                    // Row density is computed once after the loop: total mass over total length
                    // times the last block's height. It replaces any per-block Density_M set
                    // inside the loop.
                    wallRow.Density_M = rowSumOfMass / (rowSumOfLength * wallRow.Height_M);
                    wallRow.Length = rowSumOfLength;
                }

                // FindVendor's result is used directly as an index into AllVendors. The vendor's
                // name must therefore be present in that list.
                wallRow.Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                wallRow.BlockName = wallRow.Blocks[0].BlockName;
                wallRow.LongName = wallRow.Blocks[0].LongName;
                wallRow.MetricName = wallRow.Blocks[0].MetricName;
                // Height is forced to the nominal course height blkHt, and slope and intercepts
                // are taken from the first block. These replace the values worked out in the loops
                // above.
                wallRow.Height_M = blkHt;
                wallRow.Slope = wallRow.Blocks[0].Slope;
                wallRow.Intercept_M = wallRow.Blocks[0].Intercept_M;
                wallRow.StoneSlope = wallRow.Blocks[0].StoneSlope;
                wallRow.StoneIntercept_M = wallRow.Blocks[0].StoneIntercept_M;
                wallRow.IsSRW = wallRow.Blocks[0].IsSRW;
                wallRow.HollowUnit = wallRow.Blocks[0].HollowUnit;
                wallRow.Blktype = wallRow.Blocks[0].Blktype;
                // WallRows[k] is taken to be the row just added. The structure must therefore hold
                // exactly k rows before this Add for origin and depth to land on the right row.
                WallStructureRef.WallRows.Add(wallRow);
                WallStructureRef.WallRows[k].BlockOrigin = wallRow.Blocks[0].BlockOrigin;
                WallStructureRef.WallRows[k].Depth_M = wallRow.Blocks[0].Depth_M;
                //find out if modular walls
                if (GlobalVar.BlockVendor.CompanyName.Length > 11 && Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 12, "GravityStone"))
                {
                    // A modular check runs only when any available block's type begins with "A".
                    // The first such block found ends the scan.
                    bool gsAStones = false;
                    foreach (BlockRec blk in GlobalVar.BlocksAvailable)
                    {
                        if (blk.Blktype.Substring(0, 1) == "A")
                        {
                            gsAStones = true;
                            break;
                        }
                    }

                    try
                    {
                        if (gsAStones)
                        {
                            if ((wallRow.Length/(WallStructureRef.Geometry.DesignHt + wallRow.Height_M)) < GlobalVar.Preferences.MinLh)
                            {
                                foreach (BlockRec blk in GlobalVar.BlocksAvailable)
                                {
                                    if (blk.Blktype.Substring(0, 1) == "A")
                                    {
                                        // AddOrReplaceUnits runs for the whole structure list only
                                        // when the front block is CR, EG or MNI. The break after
                                        // the first "A" block means it runs at most once per
                                        // course.
                                        if (wallRow.Blocks[0].BlockName == "CR")
                                        {
                                            Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures, Section);
                                        }

                                        if (wallRow.Blocks[0].BlockName == "EG")
                                        {
                                            Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures, Section);
                                        }

                                        if (wallRow.Blocks[0].BlockName == "MNI")
                                        {
                                            Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures, Section);
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure in the modular check is rethrown as a plain Exception. The
                        // original exception's text is embedded in the message.
                        throw new Exception($"Can't find modular section: {e}");
                    }
                }

                // idx becomes the FaceBlocks position of this row's block type. If no type
                // matches, idx keeps its value from the previous course, or 0 on the first.
                for (int i = 0; i < GlobalVar.FaceBlocks.Count; i++)
                {
                    if (GlobalVar.FaceBlocks[i].Blktype == WallStructureRef.WallRows[k].Blktype)
                    {
                        idx = i;
                        break;
                    }
                }

                // The design height is measured from this course's origin up to the full wall
                // height. For example, with Ht = 3.0 and origin Y = 0.4, DesignHt = 2.6.
                WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - WallStructureRef.WallRows[k].BlockOrigin.Y;

                if (gravity)
                {
                    // calculate length to height ratio, adjust blocks if necessary
                    if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 10, "ULTRABLOCK"))
                    {
                        // For ULTRABLOCK, a short row gets a "Full" unit when its front block is
                        // named "1", and a "Double" unit otherwise. The vendor name is upper-cased
                        // first, so this match ignores case.
                        if ((wallRow.Length / WallStructureRef.Geometry.DesignHt) < GlobalVar.Preferences.MinLh)
                        {
                            if (wallRow.Blocks[0].BlockName == "1" ||
                                (wallRow.Blocks[0].BlockName == "1" && wallRow.Blocks.Count == 1 && k == 3))
                            {
                                Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures[k], "Full", Section);
                            }
                            else
                            {
                                Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures[k], "Double", Section);
                            }
                        }
                    }
                    else
                    {
                        // For other vendors, a row whose length over DesignHt is below MinLh has
                        // its front block swapped for a deeper face block. The original
                        // front-block origin is kept in bpt so the swap does not move the row.
                        if ((wallRow.Length / WallStructureRef.Geometry.DesignHt) < GlobalVar.Preferences.MinLh)
                        {
                            PointF bpt = WallStructureRef.WallRows[k].Blocks[0].BlockOrigin;
                            if (idx < GlobalVar.FaceBlocks.Count - 1)
                            {
                                // The search steps past idx only if some available block's depth
                                // equals the current row length exactly. For example, with
                                // DesignHt 2.0, MinLh 0.6 and face depths 0.6, 0.9, 1.2, a match
                                // from idx 0 moves idx to 1. 0.9/2.0 = 0.45 is too small, so idx
                                // advances to 2, where 1.2/2.0 = 0.6 stops the loop.
                                foreach (WallBlocks block in GlobalVar.BlocksAvailable)
                                {
                                    if (block.Depth_M == WallStructureRef.WallRows[k].Length)
                                    {
                                        idx++;
                                        WallBlocks blk = GlobalVar.FaceBlocks[idx];
                                        if ((blk.Depth_M / WallStructureRef.Geometry.DesignHt) < GlobalVar.Preferences.MinLh)
                                        {
                                            while ((blk.Depth_M / WallStructureRef.Geometry.DesignHt) < GlobalVar.Preferences.MinLh && idx < GlobalVar.FaceBlocks.Count - 1)
                                            {
                                                idx++;
                                                blk = GlobalVar.FaceBlocks[idx];
                                            }
                                        }

                                        break;
                                    }
                                }

                                // The swap takes the old front block's depth and density out of
                                // the row totals, then puts the new block's in. Density_M is
                                // adjusted by adding and subtracting block densities directly, not
                                // by mass-weighted averaging.
                                WallStructureRef.WallRows[k].Length = WallStructureRef.WallRows[k].Length - WallStructureRef.WallRows[k].Blocks[0].Depth_M;
                                WallStructureRef.WallRows[k].Density_M = WallStructureRef.WallRows[k].Density_M - WallStructureRef.WallRows[k].Blocks[0].Density_M;
                                WallStructureRef.WallRows[k].Blocks.Remove(WallStructureRef.WallRows[k].Blocks[0]);
                                WallStructureRef.WallRows[k].Blocks.Insert(0, (BlockRec)new WallBlocks(GlobalVar.FaceBlocks[idx]));
                                WallStructureRef.WallRows[k].BlockName = GlobalVar.FaceBlocks[idx].BlockName;
                                WallStructureRef.WallRows[k].Length = WallStructureRef.WallRows[k].Length + WallStructureRef.WallRows[k].Blocks[0].Depth_M;
                                WallStructureRef.WallRows[k].Density_M = WallStructureRef.WallRows[k].Density_M + WallStructureRef.WallRows[k].Blocks[0].Density_M;
                            }
                            else
                            {
                                // When idx is already the last face block, there is nothing
                                // deeper. The front block is replaced by a fresh copy of that last
                                // face block.
                                WallStructureRef.WallRows[k].Length = WallStructureRef.WallRows[k].Length - WallStructureRef.WallRows[k].Blocks[0].Depth_M;
                                WallStructureRef.WallRows[k].Density_M = WallStructureRef.WallRows[k].Density_M - WallStructureRef.WallRows[k].Blocks[0].Density_M;
                                WallStructureRef.WallRows[k].Blocks.Remove(WallStructureRef.WallRows[k].Blocks[0]);
                                WallStructureRef.WallRows[k].Blocks.Insert(0, (BlockRec)new WallBlocks(GlobalVar.FaceBlocks[idx]));
                                WallStructureRef.WallRows[k].Length = WallStructureRef.WallRows[k].Length + WallStructureRef.WallRows[k].Blocks[0].Depth_M;
                                WallStructureRef.WallRows[k].Density_M = WallStructureRef.WallRows[k].Density_M + WallStructureRef.WallRows[k].Blocks[0].Density_M;
                            }
                            // The new front block takes the saved origin, so the row keeps its
                            // position.
                            WallStructureRef.WallRows[k].Blocks[0].BlockOrigin = bpt;
                            // A row of one block is handed to CopyBlock with that block. With more
                            // blocks, the centre of gravity is set to half the row length, e.g.
                            // 0.4 for a row 0.8 long.
                            if (WallStructureRef.WallRows[k].Blocks.Count == 1)
                            {
                                WallStructureRef.WallRows[k].CopyBlock(WallStructureRef.WallRows[k].Blocks[0]);
                            }
                            else
                            {
                                WallStructureRef.WallRows[k].CenterOfGravity_M = WallStructureRef.WallRows[k].Length / 2.0d;
                                WallStructureRef.WallRows[k].BlockOrigin = WallStructureRef.WallRows[k].Blocks[0].BlockOrigin;
                            }

                            if (WallStructureRef.WallRows[k].DesignedByUnitMass)
                            {
                                WallStructureRef.WallRows[k].Granular_V = WallStructureRef.WallRows[k].Blocks[0].Granular_V;
                            }
                        }
                    }
                }

                // NewCalcMethod starts with j = 0, so up to four adjustments are allowed for this
                // course.
                if (gravity)
                {
                    j = 0;
                    NewCalcMethod(idx, k, j);
                }

                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
                {
                    AddUnitsForUltraBlock();
                }

                // Layer names are refreshed for all structures after every course, so they reflect
                // any units replaced above.
                Routines.Routines.NameWallLayers(Section.WallStructures);

                // The next course sits one face-block height lower along the tilted wall. For
                // example, height 0.2 at tilt 0 lowers pty by 0.2, and at tilt 0.1 rad by 0.2 ×
                // cos 0.1 ≈ 0.199.
                pty -= (float) (GlobalVar.FaceBlocks[0].Height_M * Math.Cos(WallStructureRef.Geometry.Tilt));
            }
        }

        /// <summary>
        /// Loads the given structure's geometry, soils and seismic settings into
        /// Section.WallStructures[0] and makes that entry WallStructureRef. It then recomputes the
        /// base DesignHt from row 0, so structure 0 must already hold a row.
        /// </summary>
        public virtual void AddToMainWallStructures(WallStructure wallStructure)
        {
            Section.WallStructures[0].Geometry.Copy(wallStructure.Geometry);
            Section.WallStructures[0].InternalSoil.Copy(wallStructure.InternalSoil);
            Section.WallStructures[0].ExternalSoil.Copy(wallStructure.ExternalSoil);
            Section.WallStructures[0].FoundationSoil.Copy(wallStructure.FoundationSoil);
            Section.WallStructures[0].Seismic.Copy(wallStructure.Seismic);
            // LevelingPad is assigned, not passed through a Copy call like the other members.
            Section.WallStructures[0].LevelingPad = wallStructure.LevelingPad;
            WallStructureRef = Section.WallStructures[0];
            // DesignHt is clamped at zero. For example, Ht 3.0 with row 0 at Y 0.2 gives 2.8,
            // while a row 0 origin above the wall height gives 0.
            Section.WallStructures[0].Geometry.DesignHt = Section.WallStructures[0].Geometry.Ht - Section.WallStructures[0].WallRows[0].BlockOrigin.Y > 0 ? Section.WallStructures[0].Geometry.Ht - Section.WallStructures[0].WallRows[0].BlockOrigin.Y : 0;
        }

        /// <summary>
        /// Copies structure k-1 into structure k when k is in range. It refreshes slope and
        /// intercept for every block of the last structure from the block catalogue, then
        /// recomputes structure k's design height and geometry. The incoming j is ignored and
        /// replaced by the last index.
        /// </summary>
        public virtual void CopyWallStructures(int k, int j)
        {
            if (k < Section.WallStructures.Count)
            {
                Section.WallStructures[k].Copy(Section.WallStructures[k - 1]);
                Section.WallStructures[k].Geometry.Copy(Section.WallStructures[k].Geometry);
                WallStructureRef = Section.WallStructures[k];
            }

            // update slope and intercept for all rows
            j = Section.WallStructures.Count - 1;
            // The loop walks every row and block of the last structure. Each block is looked up by
            // LongName.
            for (int r = 0; r < Section.WallStructures[j].WallRows.Count; r++)
            {
                double srWt = 0;
                double srIWt = 0;
                for (int b = 0; b < Section.WallStructures[j].WallRows[r].Blocks.Count; b++)
                {
                    //find name in list get info and update working wall
                    int idx = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, Section.WallStructures[j].WallRows[r].Blocks[b].LongName, GlobalVar.BlocksAvailable);
                    // A block whose LongName is not found stops the whole update with an exception
                    // naming the block.
                    if (idx < 0) //could not find block
                    {
                        throw new Exception(" " + Section.WallStructures[j].WallRows[r].Blocks[b].LongName + " block not found.");
                    }
                    else
                    {
                        // The index from FindBlock over BlocksAvailable is used to read
                        // AllBlocksAvailable.
                        Section.WallStructures[j].WallRows[r].Blocks[b].Slope = GlobalVar.AllBlocksAvailable[idx].Slope;
                        Section.WallStructures[j].WallRows[r].Blocks[b].Intercept_M = GlobalVar.AllBlocksAvailable[idx].Intercept_M;
                        srWt = srWt + Math.Tan(Section.WallStructures[j].WallRows[r].Blocks[b].Slope);
                        srIWt = srIWt + (Section.WallStructures[j].WallRows[r].Blocks[b].Intercept_M * Section.WallStructures[j].WallRows[r].Blocks[b].Depth_M);
                    }
                }
            }

            // k must be below the structure count for both its structure and its row k to exist.
            // The row origin is taken from its first block.
            if (k < Section.WallStructures.Count)
            {
                WallStructureRef = Section.WallStructures[k];
                WallStructureRef.WallRows[k].BlockOrigin = Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;
                // BaseBlockOffset is also removed here, unlike in CalcNextRows. For example, Ht
                // 3.0, origin Y 0.4 and offset 0.15 give DesignHt 2.45, which is then passed to
                // CalcGeometry.
                WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - WallStructureRef.WallRows[k].BlockOrigin.Y - WallStructureRef.Geometry.BaseBlockOffset;
                CalcGeometry(WallStructureRef.Geometry.DesignHt);//must recalculate wall structure geometry
            }
        }

        /// <summary>
        /// Scans every structure for the lowest overturning, sliding, pullout and seismic sliding
        /// values and the highest internal eccentricity. It writes them into the current
        /// Section.WallStructure.
        /// </summary>
        public virtual void SearchForLowestFactors()
        {
            int j = Section.WallStructures.Count - 1; // last wallstructure should have the info
            // A value of 1000 marks "nothing found". It survives, for example, when every
            // Gr_Overturning is zero or negative.
            double foundOverturningGroundReaction = 1000;
            double foundSliding = 1000;
            double foundSeismicSliding = 1000;
            double foundPullout = 1000;
            for (int i = 0; i < Section.WallStructures.Count; i++)
            {
                // Only positive ground-reaction overturning values count. For example, values 0,
                // 2.1 and 1.9 give 1.9.
                if (Section.WallStructures[i].OFoS.Gr_Overturning > 0 && Section.WallStructures[i].OFoS.Gr_Overturning < foundOverturningGroundReaction)
                {
                    foundOverturningGroundReaction = Section.WallStructures[i].OFoS.Gr_Overturning;
                }

                if (Section.WallStructures[i].OFoS.Sliding < foundSliding)
                {
                    foundSliding = Section.WallStructures[i].OFoS.Sliding;
                }

                // Sliding and positive base sliding share one minimum. For example, Sliding 1.8
                // and 1.5 with SlidingBase 0 and 1.3 give 1.3.
                if (Section.WallStructures[i].OFoS.SlidingBase < foundSliding)
                {
                    if (Section.WallStructures[i].OFoS.SlidingBase > 0)
                        foundSliding = Section.WallStructures[i].OFoS.SlidingBase;
                }

                if (Section.WallStructures[i].OFoS.Pullout < foundPullout)
                {
                    foundPullout = Section.WallStructures[i].OFoS.Pullout;
                }

                // The seismic flag is read from the current structure, not from structure i. It
                // turns seismic sliding on or off for the whole scan.
                if (!Section.WallStructure.Seismic.SeismicOn) continue;
                if (Section.WallStructures[i].seisOFoS.Sliding < foundSeismicSliding)
                {
                    foundSeismicSliding = Section.WallStructures[i].seisOFoS.Sliding;
                }
            }

            Section.WallStructure.OFoS.OverturningMin = foundOverturningGroundReaction;
            Section.WallStructure.OFoS.Sliding = foundSliding;
            Section.WallStructure.OFoS.Pullout = foundPullout;
            // The last structure's seismic base sliding also bounds the result.
            Section.WallStructure.seisOFoS.Sliding = Math.Min(foundSeismicSliding, Section.WallStructures[j].seisOFoS.SlidingBase);

            //get max eccentricity, due to CI bearing
            Section.WallStructure.OFoS.EccMaxInternal = 0;
            // The maximum starts at 0 and is updated from each structure's value. Negative
            // eccentricities therefore leave 0.
            for (int i = 0; i < Section.WallStructures.Count; i++)
            {
                if (Section.WallStructures[i].OFoS.EccMaxInternal > Section.WallStructure.OFoS.EccMaxInternal)
                {
                    Section.WallStructure.OFoS.EccMaxInternal = Section.WallStructures[i].OFoS.EccMaxInternal;
                }
            }
        }

        /// <summary>
        /// Tries the design again after each unit change, chosen by vendor, until Calculate
        /// succeeds or j reaches 4. blocki is a local copy, so advancing it here does not change
        /// the caller's idx.
        /// </summary>
        public virtual void NewCalcMethod(int blocki, int k, int j)
        {
            // Calculate is evaluated before the j test. Starting from j = 0 with every run
            // failing, Calculate runs five times and four adjustments are made.
            for (; !Calculate(TCalcMode.cmNewCalc) && j < 4; j++)
            {
                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 12, "GravityStone"))
                {
                    bool gsAStones = false;
                    foreach (BlockRec blk in GlobalVar.BlocksAvailable)
                    {
                        if (blk.Blktype.Substring(0, 1) == "A")
                        {
                            gsAStones = true;
                            // For GravityStone with any "A" block, a false result from
                            // AddOrReplaceUnits ends the retries at once.
                            if (!Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures, Section))
                            {
                                return;
                            }

                            break;
                        }
                    }

                    // Without any "A" block there is nothing to add. Setting j to 4 ends the loop
                    // after one more Calculate.
                    if (!gsAStones)
                    {
                        j = 4;
                    }
                }
                else if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 10, "ULTRABLOCK"))
                {
                    // ULTRABLOCK, Envirolok and NoFines each add or replace their own named unit
                    // in structure k on every failed try.
                    Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures[k], "Full", Section);
                }
                else if (GlobalVar.BlockVendor.CompanyName == "Envirolok")
                {
                    Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures[k], "Standard", Section);
                }
                else if (GlobalVar.BlockVendor.CompanyName == "NoFines")
                {
                    Routines.Routines.AddOrReplaceUnits(k, Section.WallStructures[k], "No-Fines", Section);
                }
                else
                {
                    // Other vendors swap the front block of row k in structure k, as in
                    // CalcNextRows. The original origin is saved so it can be restored after the
                    // swap.
                    PointF bpt = Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;

                    // Each retry moves one face block further along the list until the last. After
                    // that, the last face block is inserted again on every try.
                    if (blocki < GlobalVar.FaceBlocks.Count - 1)
                    {
                        blocki = blocki + 1;

                        Section.WallStructures[k].WallRows[k].Length = Section.WallStructures[k].WallRows[k].Length - Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                        Section.WallStructures[k].WallRows[k].Density_M = Section.WallStructures[k].WallRows[k].Density_M - Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                        Section.WallStructures[k].WallRows[k].Blocks.Remove(Section.WallStructures[k].WallRows[k].Blocks[0]);
                        Section.WallStructures[k].WallRows[k].Blocks.Insert(0, (BlockRec) new WallBlocks(GlobalVar.FaceBlocks[blocki]));
                        Section.WallStructures[k].WallRows[k].BlockName = GlobalVar.FaceBlocks[blocki].BlockName;
                        Section.WallStructures[k].WallRows[k].Length = Section.WallStructures[k].WallRows[k].Length + Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                        Section.WallStructures[k].WallRows[k].Density_M = Section.WallStructures[k].WallRows[k].Density_M + Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    }
                    else
                    {
                        Section.WallStructures[k].WallRows[k].Length = Section.WallStructures[k].WallRows[k].Length - Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                        Section.WallStructures[k].WallRows[k].Density_M = Section.WallStructures[k].WallRows[k].Density_M - Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                        Section.WallStructures[k].WallRows[k].Blocks.Remove(Section.WallStructures[k].WallRows[k].Blocks[0]);
                        Section.WallStructures[k].WallRows[k].Blocks.Insert(0, (BlockRec) new WallBlocks(GlobalVar.FaceBlocks[blocki]));
                        Section.WallStructures[k].WallRows[k].Length = Section.WallStructures[k].WallRows[k].Length + Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                        Section.WallStructures[k].WallRows[k].Density_M = Section.WallStructures[k].WallRows[k].Density_M + Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    } // if else end

                    // This mirrors the post-swap steps in CalcNextRows: restore the origin, then
                    // refresh the row from its only block, or centre the row's centre of gravity.
                    Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = bpt;
                    if (Section.WallStructures[k].WallRows[k].Blocks.Count == 1)
                    {
                        Section.WallStructures[k].WallRows[k].CopyBlock(Section.WallStructures[k].WallRows[k].Blocks[0]);
                    }
                    else
                    {
                        Section.WallStructures[k].WallRows[k].CenterOfGravity_M = Section.WallStructures[k].WallRows[k].Length / 2.0;
                        Section.WallStructures[k].WallRows[k].BlockOrigin = Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;
                    }

                    if (Section.WallStructures[k].WallRows[k].DesignedByUnitMass)
                    {
                        Section.WallStructures[k].WallRows[k].Granular_V = Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;
                    }
                }
            }
        }

        //We need to see if we need to replace the last course with a triple
        public void AddUnitsForUltraBlock()
        {
            // With TripleBlock set, each structure after the first is scanned for a course to
            // change to Triple. A Full+Double row above a Double row, or a Triple row above
            // another Triple, triggers the change. The first trigger in a structure breaks its row
            // loop.
            if (GlobalVar.TripleBlock)
            {
                for (int i = 1; i < Section.WallStructures.Count; i++)
                {
                    for (int j = 0; j < Section.WallStructures[i].WallRows.Count; j++)
                    {
                        if (Section.WallStructures[i].WallRows[j].Blocks.Count > 1)
                        {
                            // The row below is read as WallRows[j - 1].
                            if (Section.WallStructures[i].WallRows[j].Blocks[0].LongName == "Full" &&
                                Section.WallStructures[i].WallRows[j].Blocks[1].LongName == "Double")
                            {
                                if (Section.WallStructures[i].WallRows[j - 1].Blocks[0].LongName == "Double")
                                {
                                    Routines.Routines.AddOrReplaceUnits(j, Section.WallStructures[i], "Full", "Triple",
                                        Section);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (Section.WallStructures[i].WallRows[j].Blocks[0].LongName == "Triple" &&
                                Section.WallStructures[i].WallRows[j - 1].Blocks[0].LongName == "Triple")
                            {
                                Routines.Routines.AddOrReplaceUnits(j, Section.WallStructures[i], "Full", "Triple",
                                    Section);
                                break;
                            }
                        }
                    }
                }
            }

            // check for triple weakplane
            int numStructures = Section.WallStructures.Count - 1; // last wallstructure should have the info
            // The last structure holds all rows. Each Full+Double row i sets the overturning value
            // of structure i-1, the structure whose top course is row i-1 in CalcNextRows.
            for (int i = 0; i < Section.WallStructures[numStructures].WallRows.Count; i++)
            {
                if (Section.WallStructures[numStructures].WallRows[i].Blocks.Count > 1)
                {
                    if (Section.WallStructures[numStructures].WallRows[i].Blocks[0].LongName == "Full" &&
                        Section.WallStructures[numStructures].WallRows[i].Blocks[1].LongName == "Double")
                    {
                        Section.WallStructures[i - 1].OFoS.Gr_Overturning = CalcTripleOT(i - 1);
                    }
                }
            }
            // end of check for triple weakplane
        }

        /// <summary>
        /// Returns the cap index, the course count and the tilted height those courses reach. The
        /// cap index is -1 when there is no cap. The count starts from GetBlockCount and grows
        /// until the tilted height, plus CapOffset when capped, is no longer below Ht.
        /// </summary>
        public virtual Tuple<int, int, double> GetTotalCount(double blkHt, int capCount, double baseOffset)
        {
            int idx = 0;
            double hr = Section.WallStructure.Geometry.Ht;
            double ang = Section.WallStructure.Geometry.Tilt;

            // m is the horizontal set-back of one block height at the batter angle. It is passed
            // to CalcTiltHeight as the offset.
            double m = Routines.Routines.GetBlockHeight() * Math.Tan(Section.WallStructure.Geometry.Batter);

            double hSize;
            // With no cap, courses are added one at a time. For example, blkHt 0.2, tilt 0 and
            // zero batter give tHt = idx × 0.2, so Ht 2.1 ends at idx 11 with tHt 2.2.
            if (capCount == 0)
            {
                Tuple<int, double> bcHt = GetBlockCount(hr, blkHt, Section.WallStructure.Geometry.CapOffset);
                idx = bcHt.Item1;
                hSize = bcHt.Item2;

                Tuple<double, double> res = CalcTiltHeight(ang, hSize, m);
                double tHt = res.Item2;

                while (Routines.Routines.LT(tHt, hr))
                {
                    idx = idx + 1;
                    res = CalcTiltHeight(ang, idx * blkHt, m);
                    tHt = res.Item2;
                }

                return new Tuple<int, int, double>(-1, idx, tHt);
            }
            
            if (capCount == 1)
            {
                // With one cap, each trial height is the courses plus the chosen cap's height.
                // CapOffset is added to the result before comparing with Ht.
                Tuple<int, int, double> bcHt = GetBlockCount(hr, blkHt, GlobalVar.CapBlocks[0].Height_M, Section.WallStructure.Geometry.CapOffset);
                idx = bcHt.Item2;
                hSize = bcHt.Item3;

                Tuple<double, double> res = CalcTiltHeight(ang, hSize, m);
                double tHt = res.Item2;

                while (Routines.Routines.LT(tHt + Section.WallStructure.Geometry.CapOffset, hr))
                {
                    idx = idx + 1;
                    res = CalcTiltHeight(ang, idx * blkHt + GlobalVar.CapBlocks[bcHt.Item1].Height_M, m);
                    tHt = res.Item2;
                }

                return new Tuple<int, int, double>(bcHt.Item1, idx, tHt);
            }
            else //capCount == 2
            {
                // Any capCount other than 0 or 1 is treated as two caps, sorted so firstCalc is
                // the taller one. Ties put index 1 first.
                int firstCalc;
                int secondCalc;

                if (GlobalVar.CapBlocks[0].Height_M > GlobalVar.CapBlocks[1].Height_M)
                {
                    firstCalc = 0;
                    secondCalc = 1;
                }
                else
                {
                    firstCalc = 1;
                    secondCalc = 0;
                }

                Tuple<int, int, double> bcHt = GetBlockCount(hr, blkHt, secondCalc, firstCalc, Section.WallStructure.Geometry.CapOffset);
                idx = bcHt.Item2;
                hSize = bcHt.Item3;

                Tuple<double, double> res = CalcTiltHeight(ang, hSize, m);
                double tHt = res.Item2;
                int cID = bcHt.Item1;

                // A short cap is first swapped for the taller one before another course is added.
                // For example, with blkHt 0.2, caps 0.10 and 0.15, tilt and offsets 0, 10 courses
                // and Ht 2.14: 2.0 + 0.10 falls short and 2.0 + 0.15 = 2.15 suffices.
                while (Routines.Routines.LT(tHt + Section.WallStructure.Geometry.CapOffset, hr))
                {
                    if (cID == secondCalc)
                    {
                        res = CalcTiltHeight(ang, idx * blkHt + GlobalVar.CapBlocks[firstCalc].Height_M, m);
                        cID = firstCalc;
                        tHt = res.Item2;
                    }
                    else
                    {
                        idx = idx + 1;
                        res = CalcTiltHeight(ang, idx * blkHt + GlobalVar.CapBlocks[cID].Height_M, m);
                        tHt = res.Item2;
                    }
                }

                return new Tuple<int, int, double>(cID, idx, tHt);
            }
        }

        /// <summary>
        /// Rotates the point (offset, height) by -tilt about the origin. It returns the horizontal
        /// and vertical components of the tilted point.
        /// </summary>
        private Tuple<double, double> CalcTiltHeight(double tilt, double height, double offset)
        {
            // a is the angle of (offset, height) above the horizontal, and b removes the wall tilt
            // from it. With height 0 and a positive offset, atan gives π/2 and a is 0. With both 0
            // the division gives NaN and both results are NaN.
            double a = Math.PI / 2 - Math.Atan(offset / height);
            double b = a - tilt;
            // Both components scale the distance √(offset² + height²). For example, offset 0,
            // height 2 and tilt 0.1 give ht ≈ 0.1997 and tht ≈ 1.990.
            double ht = (Math.Sqrt(Math.Pow(offset, 2) + Math.Pow(height, 2))) * Math.Cos(b);
            double tht = (Math.Sqrt(Math.Pow(offset, 2) + Math.Pow(height, 2))) * Math.Sin(b);

            return new Tuple<double, double>(ht, tht);
        }
    }
}
