/*
 * Lays out a gravity wall from a catalogue of blocks in two stages: it turns a wall height into a
 * comma-separated stack code, then turns that code into courses that a design calculation checks.
 * CreateLayoutBlocks fills a GravixStackCodeRecord from global block settings and runs
 * CreateStackCode. CreateStackCode works down from the wall top, choosing a cap (C) and a top
 * course (T or L), then H, X and F courses to the base, and records each code through PlaceBlock.
 * SystemLayout splits the code, finds a catalogue block for each letter with FindBlock, and builds
 * one WallStructure per course. It deepens blocks through AdjustForMinLH and NewCalcMethod while
 * the Design calculation fails. State is shared through GlobalVar (block catalogue, stack code,
 * preferences) and through the Design object picked by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using CydaZo.DESIGN.GRAVITY_DESIGN;
using CydaZo.DESIGN.GRAVITY_DESIGN.AASHTO_AWS;
using CydaZo.Routines;

namespace CydaZo.Systems
{
    /// <summary>
    /// Block system for gravity walls: the Design chosen in the constructor does the structural
    /// checks, and this class builds the course layout those checks run on.
    /// </summary>
    public class GravixSystem : BlockSystem
    {
        /// <summary>
        /// Picks the design engine from the section's design method. Any method other than the
        /// three listed leaves Design null, and then AdjustForMinLH, SystemLayout and NewCalcMethod
        /// return at once without changing anything.
        /// </summary>
        public GravixSystem(Section section)
        {
            Design = null;
            // The global Gravity flag is set for every section built here, whichever design method
            // is chosen and even when Design stays null.
            GlobalVar.Gravity = true;
            if (section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
                Design = new GravityNCMA97Gravix(section);
            else if (section.DesignMethod == TDesignMethod.AASHTO_2002)
                Design = new GravityAASHTO2002Gravix(section);
            else if (section.DesignMethod == TDesignMethod.AASHTO_LRFD_2020)
                Design = new GravityLRFD2020Gravix(section);

            GravixSystemRoutines.InitLines();
        }

        /// <summary>
        /// Returns a one-block row for the first catalogue block whose type starts with code and
        /// whose depth is at least depth, or null when none matches. The search follows catalogue
        /// order, so the first match wins, not the shallowest block overall. SystemLayout passes
        /// the previous course's length as depth, so a course is never taken shallower than the one
        /// above it.
        /// </summary>
        private Row FindBlock(string code, double depth)
        {
            foreach (var block in GlobalVar.BlocksAvailable)
            {
                if (code == block.Blktype.Substring(0, code.Length) && block.Depth_M >= depth)
                {
                    var wallrow = new Row(block);
                    // The row holds exactly one block, so later code can treat Blocks[0] as the
                    // course's block.
                    wallrow.Blocks = new List<BlockRec> { new WallBlocks(block) };
                    wallrow.Depth_M = block.Depth_M;
                    return wallrow;
                }
            }

            return null;
        }

        /// <summary>
        /// For every catalogue block of the T family, recomputes concrete and granular volumes and
        /// centres of gravity for a course of the given height. Returns the index of the last block
        /// updated, or -1 when the catalogue has none. Custom1 holds up to five comma-separated
        /// numbers: an area in square inches, then four lengths in inches (H1, H, bottom, top).
        /// Missing numbers count as zero. double.Parse here uses the current culture.
        /// </summary>
        public int UpdateAvailableTBlocks(double height)
        {
            var blocki = -1;

            for (var j = 0; j < GlobalVar.BlocksAvailable.Count; j++)
            {
                var blk = GlobalVar.BlocksAvailable[j];

                // Types starting with TB are excluded, so only the other T blocks are recomputed.
                if (blk.Blktype[0] == 'T' && blk.Blktype[1] != 'B')
                {
                    var d = blk.Depth_M;

                    // blocki is overwritten on each match, so the returned index is the last
                    // matching block, not the first.
                    blocki = j;
                    var vars = blk.Custom1.Split(',');
                    // Area is divided by 144 to go from square inches to square feet before
                    // ft2_mt2; each length is divided by 12 before ft_mt.
                    var A_Ft2 = vars.Length >= 1 ? Util.ft2_mt2(double.Parse(vars[0]) / 144.0) : 0.0;
                    var H1_Ft = vars.Length >= 2 ? Util.ft_mt(double.Parse(vars[1]) / 12.0) : 0.0;
                    var H_Ft = vars.Length >= 3 ? Util.ft_mt(double.Parse(vars[2]) / 12.0) : 0.0;
                    var bot_Ft = vars.Length >= 4 ? Util.ft_mt(double.Parse(vars[3]) / 12.0) : 0.0;
                    var top_Ft = vars.Length >= 5 ? Util.ft_mt(double.Parse(vars[4]) / 12.0) : 0.0;
                    // w is the depth left behind the first part of the block, H1; the tapered
                    // part's centre sits at w / 2 + H1 from the face.
                    var w = d - H1_Ft;
                    // Centre-to-centre spacing along the wall is the block width plus the global
                    // gap, which goes through in_ft and then ft_mt before being added.
                    var blockSpacing = blk.Width_M + Util.ft_mt(Util.in_ft((double)GlobalVar.SpacingGap));
                    // The spacing cancels, so this equals depth times height: for d = 1.2 and
                    // height = 0.6, fullVol is 0.72 per unit length of wall.
                    var fullVol = blockSpacing * d * height / blockSpacing;
                    // The first part's area times course height, spread over one spacing, gives
                    // its volume per unit length of wall.
                    var A = A_Ft2 * height / blockSpacing;
                    // The tapered part is a trapezoid of height H with parallel sides bottom and
                    // top, extruded over w. For bottom 0.2, top 0.1, H 0.3, w 1.0 and spacing 1.5,
                    // B is 0.15 * 0.3 * 1.0 / 1.5 = 0.03.
                    var B = (bot_Ft + top_Ft) / 2.0 * H_Ft * w / blockSpacing;
                    // Moments are taken about the face: the first part acts at H1 / 2 and the
                    // tapered part at w / 2 + H1.
                    var m1 = A * blk.Density_M * (H1_Ft / 2.0);
                    var m2 = B * blk.Density_M * (w / 2.0 + H1_Ft);
                    var vol = (A + B) * blk.Density_M;
                    // Density multiplies every term, so it cancels and cg depends only on the
                    // shapes. For A = 0.1, B = 0.03, H1 = 0.3 and w = 1.0, cg = (0.1 * 0.15 + 0.03
                    // * 0.8) / 0.13 = 0.3. A zero volume or density gives NaN here rather than an
                    // exception.
                    var cg = (m1 + m2) / vol;
                    blk.Height_M = height;
                    blk.Concrete_Vol = A + B;
                    blk.Concrete_CG = new PointF((float)cg, 0.0f);
                    // Granular fill is whatever the full depth-by-height box holds beyond the
                    // concrete.
                    blk.Granular_V = fullVol - (A + B);
                    blk.Granular_CG = new PointF((float)(w / 2.0 + H1_Ft), 0.0f);
                }
            }

            return blocki;
        }

        /// <summary>
        /// Same computation as UpdateAvailableTBlocks, but for every catalogue type starting with
        /// L. It adds a third concrete part C below the tapered part. Returns the index of the last
        /// L block, or -1 when there is none.
        /// </summary>
        public int UpdateAvailableLBlocks(double height)
        {
            var blocki = -1;

            for (var j = 0; j < GlobalVar.BlocksAvailable.Count; j++)
            {
                var blk = GlobalVar.BlocksAvailable[j];

                if (blk.Blktype[0] == 'L')
                {
                    var d = blk.Depth_M;

                    blocki = j;
                    var vars = blk.Custom1.Split(',');
                    var A_Ft2 = vars.Length >= 1 ? Util.ft2_mt2(double.Parse(vars[0]) / 144.0) : 0.0;
                    var H1_Ft = vars.Length >= 2 ? Util.ft_mt(double.Parse(vars[1]) / 12.0) : 0.0;
                    var H_Ft = vars.Length >= 3 ? Util.ft_mt(double.Parse(vars[2]) / 12.0) : 0.0;
                    var bot_Ft = vars.Length >= 4 ? Util.ft_mt(double.Parse(vars[3]) / 12.0) : 0.0;
                    var top_Ft = vars.Length >= 5 ? Util.ft_mt(double.Parse(vars[4]) / 12.0) : 0.0;
                    var w = d - H1_Ft;
                    var blockSpacing = blk.Width_M + Util.ft_mt(Util.in_ft((double)GlobalVar.SpacingGap));
                    var fullVol = blockSpacing * d * height / blockSpacing;
                    var A = A_Ft2 * height / blockSpacing;
                    var B = (bot_Ft + top_Ft) / 2.0 * H_Ft * w / blockSpacing;
                    // C is a rectangle of the course height left under the tapered part (height -
                    // H) by the bottom width, extruded over w. For height 0.9, H 0.3, bottom 0.2,
                    // w 1.0 and spacing 1.5, C is 0.6 * 0.2 * 1.0 / 1.5 = 0.08.
                    var C = (height - H_Ft) * bot_Ft * w / blockSpacing;
                    var m1 = A * blk.Density_M * (H1_Ft / 2.0);
                    var m2 = B * blk.Density_M * (w / 2.0 + H1_Ft);
                    // C shares the tapered part's lever arm, w / 2 + H1.
                    var m3 = C * blk.Density_M * (w / 2.0 + H1_Ft);
                    var vol = (A + B + C) * blk.Density_M;
                    var cg = (m1 + m2 + m3) / vol;
                    blk.Height_M = height;
                    blk.Concrete_Vol = A + B + C;
                    blk.Concrete_CG = new PointF((float)cg, 0.0f);
                    blk.Granular_V = fullVol - (A + B + C);
                    blk.Granular_CG = new PointF((float)(w / 2.0 + H1_Ft), 0.0f);
                }
            }

            return blocki;
        }

        /// <summary>
        /// Replaces the single block in row k of wall structure k with a catalogue block of the
        /// one-letter prefix, and returns the catalogue index used. It starts from the first block
        /// of that prefix at least mindepth deep. When the new row's length over designHt is below
        /// Preferences.MinLh, it walks further along the run of that prefix. In SystemLayout, row k
        /// of structure k is the course just added.
        /// </summary>
        private int AdjustForMinLH(string prefix, int k, Row newRow, double designHt, double mindepth)
        {
            if (Design == null) return 0;

            // The course's origin is saved first because the replacement block brings its own
            // origin; it is restored after the swap.
            var base_origin = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;
            // If no block of the prefix is deep enough, blocki stays 0 and the first catalogue
            // entry is used.
            var blocki = 0;

            for (var j = 0; j < GlobalVar.BlocksAvailable.Count; j++)
            {
                // Only the first character is compared, so any type starting with T, including TB
                // types, counts as a T block here.
                if (GlobalVar.BlocksAvailable[j].Blktype.Substring(0, 1) == prefix)
                {
                    if (GlobalVar.BlocksAvailable[j].Depth_M >= mindepth)
                    {
                        blocki = j;
                        break;
                    }
                }
            }

            // Deepening is tried only when length over height is below MinLh. For length 1.2,
            // designHt 2.0 and MinLh 0.7, the ratio 0.6 is too small.
            if (newRow.Length / designHt < GlobalVar.Preferences.MinLh)
            {
                for (; blocki < GlobalVar.BlocksAvailable.Count - 1; blocki++)
                {
                    var blkrec = GlobalVar.BlocksAvailable[blocki];

                    // The walk stops at the first block of another prefix, so it covers only a
                    // contiguous run of that prefix.
                    if (blkrec.Blktype.Substring(0, 1) != prefix)
                    {
                        break;
                    }

                    // The deeper search starts from the catalogue block whose depth equals the
                    // row's current length exactly, which is the block already in the course.
                    if (blkrec.Depth_M == Design.Section.WallStructures[k].WallRows[k].Length)
                    {
                        blkrec = GlobalVar.BlocksAvailable[blocki];

                        if (blkrec.Blktype.Substring(0, 1) != prefix)
                        {
                            break;
                        }

                        // The inner loop runs only when that block still fails the MinLh ratio;
                        // otherwise the outer loop moves on.
                        if (blkrec.Depth_M / designHt < GlobalVar.Preferences.MinLh)
                        {
                            // Advances until a block of this prefix meets MinLh, the next block
                            // has another prefix, or the catalogue runs out.
                            while (blkrec.Blktype.Substring(0, 1) == prefix && blkrec.Depth_M / designHt < GlobalVar.Preferences.MinLh)
                            {
                                if (blocki >= GlobalVar.BlocksAvailable.Count - 1)
                                {
                                    break;
                                }

                                if (GlobalVar.BlocksAvailable[blocki + 1].Blktype.Substring(0, 1) != prefix)
                                {
                                    break;
                                }

                                blocki++;
                                blkrec = GlobalVar.BlocksAvailable[blocki];
                            }

                            // Once the inner search has run, the outer loop ends with blocki on
                            // the chosen block.
                            break;
                        }
                    }

                    if (blocki >= GlobalVar.BlocksAvailable.Count - 1)
                    {
                        break;
                    }
                }
            }

            // Row Length and Density_M are running sums over the row's blocks, so the old block's
            // depth and density are subtracted before removal and the new block's values added
            // after.
            Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blocki]));
            Design.Section.WallStructures[k].WallRows[k].BlockName = GlobalVar.BlocksAvailable[blocki].BlockName;
            Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = base_origin;
            // The row's own properties are refreshed from the new block, and its granular volume
            // is then taken from that block too.
            Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;

            return blocki;
        }

        /// <summary>
        /// Appends code to the comma-separated stack code. When index names a catalogue entry and
        /// BlockLayouts is not null, it also records a BlockLayout for that entry at (LeftX,
        /// thisy). A negative index still appends the code but records no layout.
        /// </summary>
        private void PlaceBlock(ref GravixStackCodeRecord gscr, string code, DrawGravixBlock drawcallback, double thisy, double rotation, int index, bool baseblock)
        {
            // The first code gets no leading comma, so a cap and one course give "C,T001.50".
            if (string.IsNullOrEmpty(gscr.StackCode)) gscr.StackCode += code;
            else
            {
                gscr.StackCode += $",{code}";
            }

            if (index < 0) return;

            var blk = GlobalVar.BlocksAvailable[index];

            if (blk != null)
            {
                var basept = new PointD((float)gscr.LeftX, (float)thisy);
                var drawingName = blk.DrawingName;
                var layername = blk.LayerName;
                var bt = BlockLabelType.Normal;

                // CreateLayoutBlocks passes no layout list, so in that path only the stack code is
                // built.
                if (gscr.BlockLayouts != null)
                {
                    var blklayout = new BlockLayout(blk.Blktype, drawingName, layername, basept, bt, code);
                    gscr.BlockLayouts.Add(blklayout);
                }
            }
        }

        /// <summary>
        /// Moves the left and right heights of the top course into a working range by stepping both
        /// together, so their difference never changes. While both exceed blkheight, one blkheight
        /// comes off each; then, while either is below bhd2, bhd2 is added to each. With blkheight
        /// 1.5 and bhd2 0.5, heights 4.2 and 4.0 become 1.2 and 1.0.
        /// </summary>
        private void GetLTHeight(ref GravixStackCodeRecord gscr, double blkheight, double bhd2, bool first)
        {
            // With UseXFirst on a first column, both heights first drop by one and a half
            // blkheight, 2.25 when blkheight is 1.5.
            if (gscr.UseXFirst && gscr.First)
            {
                gscr.LeftSHeight -= blkheight * 1.5;
                gscr.RightSHeight -= blkheight * 1.5;
            }

            while (gscr.LeftSHeight > blkheight && gscr.RightSHeight > blkheight)
            {
                gscr.LeftSHeight -= blkheight;
                gscr.RightSHeight -= blkheight;
            }

            while (gscr.LeftSHeight < bhd2 || gscr.RightSHeight < bhd2)
            {
                gscr.LeftSHeight += bhd2;
                gscr.RightSHeight += bhd2;
            }
        }

        /// <summary>
        /// Raises the left, right and average heights by delta and returns delta, so a caller can
        /// lower newY by the same amount in one expression: the course's base moves down as the
        /// course grows.
        /// </summary>
        private double AdjustLTHeight(ref GravixStackCodeRecord gscr, double delta)
        {
            gscr.LeftSHeight += delta;
            gscr.RightSHeight += delta;
            gscr.SHeight += delta;
            return delta;
        }

        /// <summary>
        /// Builds one column's stack code from the top down. The column gets an optional C cap,
        /// then one top course (T for a TopLevel top, otherwise L) whose height takes up the odd
        /// part of the height, then H, X and F courses down to MinBase. Heights are counted in half
        /// blocks: H is one half block, F is two and X is three. DesignHeight adds up what was
        /// placed. Bottom and PrevY carry over to the next call once First is false, so base levels
        /// of neighbouring columns can line up.
        /// </summary>
        public void CreateStackCode(ref GravixStackCodeRecord gscr, CreateGravixLTBlock createcallback, DrawGravixBlock drawcallback)
        {
            // bh2 is half a block and bh3x1 one and a half blocks; the top-course and filler rules
            // below are expressed in these steps.
            var bh2 = gscr.BlockHeight / 2.0;
            var bh3x1 = gscr.BlockHeight * 1.5;
            var bh5 = gscr.BlockHeight * 2.5;
            var bh8 = gscr.BlockHeight * 0.375;
            var levelbase = bh3x1;
            string prefix, extended, code;
            prefix = extended = code = "";
            var newY = 0.0;
            gscr.StackCode = "";
            gscr.DesignHeight = 0;
            gscr.LeftSHeight = 0;
            gscr.RightSHeight = 0;
            var tbtype = false;
            PointD pt;
            var lines = new List<LineD>();
            var reduceH = false;
            var xlift = false;

            // For a TopLevel top, any top at or below half a block is raised to half a block, so
            // the top course never starts lower than that.
            if (gscr.TopBlock == GravixTopBlockType.TopLevel)
            {
                if (gscr.LeftYTop.LTE(bh2)) gscr.LeftYTop = bh2;
                if (gscr.RightYTop.LTE(bh2)) gscr.RightYTop = bh2;
            }
            else
            {
                // With a cap, a top below one and a half blocks snaps to one block when at or
                // below one block, else to one and a half. With BlockHeight 8, a top of 6 becomes
                // 8 and a top of 10 becomes 12.
                if (gscr.LeftYTop.LT(bh3x1))
                {
                    if (gscr.LeftYTop.LTE(gscr.BlockHeight)) gscr.LeftYTop = gscr.BlockHeight;
                    else gscr.LeftYTop = bh3x1;
                }

                if (gscr.RightYTop.LT(bh3x1))
                {
                    if (gscr.RightYTop.LTE(gscr.BlockHeight)) gscr.RightYTop = gscr.BlockHeight;
                    else gscr.RightYTop = bh3x1;
                }

                // Both tops are lowered by TopBlockOffset, set in CreateLayoutBlocks from the
                // cap's Height_M minus TopExpose, so the next course starts under the cap.
                gscr.LeftYTop -= gscr.TopBlockOffset;
                gscr.RightYTop -= gscr.TopBlockOffset;
                // The cap's angle is the slope between the left and right tops across the column
                // width. It is also written to the cap's layout as its rotation.
                var angle = Math.Atan2(gscr.RightYTop - gscr.LeftYTop, gscr.RightX - gscr.LeftX);
                PlaceBlock(ref gscr, "C", drawcallback, gscr.LeftYTop, angle, GravixSystemRoutines.Tags.C00, false);

                if (gscr.BlockLayouts != null) gscr.BlockLayouts[gscr.BlockLayouts.Count - 1].Rotation = angle;

                gscr.LastY = gscr.LeftYTop;
                // DesignHeight starts at the cap offset so that part is counted in the wall
                // height.
                gscr.DesignHeight = gscr.TopBlockOffset;

                // xlift marks a column whose tops are both within one and a half blocks of Bottom.
                // In a later column it makes Bottom move in half-block steps instead of whole
                // blocks.
                if (gscr.LeftYTop - gscr.Bottom < bh3x1 && gscr.RightYTop - gscr.Bottom < bh3x1) xlift = true;
            }

            // The first column takes Bottom straight from MinBase minus VerticalOffset, without
            // stepping, and trims its heights in one-and-a-half-block steps.
            if (gscr.First)
            {
                gscr.First = false;
                gscr.Bottom = gscr.MinBase - gscr.VerticalOffset;
                gscr.LeftSHeight = gscr.LeftYTop - gscr.Bottom;
                gscr.RightSHeight = gscr.RightYTop - gscr.Bottom;
                if (gscr.XBlockWall) GetLTHeight(ref gscr, bh3x1, bh2, first: true);
                else GetLTHeight(ref gscr, bh3x1, bh2, true);
                // newY is the base of the top course: the left top minus the left course height.
                newY = gscr.LeftYTop - gscr.LeftSHeight;
                gscr.PrevY = newY;
            }
            else
            {
                // The first loop lifts Bottom by whole blocks to at least MinBase, and the second
                // lowers it to at most MinBase. Bottom 0, MinBase 20 and block 8 give 24, then 16.
                if (gscr.XBlockWall)
                {
                    while (gscr.Bottom < gscr.MinBase) gscr.Bottom += gscr.BlockHeight;
                    while (gscr.Bottom > gscr.MinBase) gscr.Bottom -= gscr.BlockHeight;
                    gscr.LeftSHeight = gscr.LeftYTop - gscr.Bottom;
                    gscr.RightSHeight = gscr.RightYTop - gscr.Bottom;
                    GetLTHeight(ref gscr, gscr.BlockHeight, bh2, false);
                    newY = gscr.LeftYTop - gscr.LeftSHeight;
                }
                else
                {
                    // After a low column, Bottom steps by half blocks. If both heights then fall
                    // under half a block, Bottom drops one more half block so the course keeps
                    // some height.
                    if (xlift)
                    {
                        while (gscr.Bottom < gscr.MinBase) gscr.Bottom += bh2;
                        while (gscr.Bottom > gscr.MinBase) gscr.Bottom -= bh2;
                        gscr.LeftSHeight = gscr.LeftYTop - gscr.Bottom;
                        gscr.RightSHeight = gscr.RightYTop - gscr.Bottom;

                        if (gscr.LeftSHeight < bh2 && gscr.RightSHeight < bh2)
                        {
                            gscr.Bottom -= bh2;
                            gscr.LeftSHeight = gscr.LeftYTop - gscr.Bottom;
                            gscr.RightSHeight = gscr.RightYTop - gscr.Bottom;
                        }
                    }
                    else
                    {
                        while (gscr.Bottom < gscr.MinBase) gscr.Bottom += gscr.BlockHeight;
                        while (gscr.Bottom > gscr.MinBase) gscr.Bottom -= gscr.BlockHeight;
                        gscr.LeftSHeight = gscr.LeftYTop - gscr.Bottom;
                        gscr.RightSHeight = gscr.RightYTop - gscr.Bottom;
                        GetLTHeight(ref gscr, gscr.BlockHeight, bh2, false);
                    }

                    newY = gscr.LeftYTop - gscr.LeftSHeight;

                    if (!xlift)
                    {
                        // Compares this base with the previous column's in half-block units. A gap
                        // of exactly one half block is closed by moving this base onto the
                        // previous one. With PrevY 16, newY 12 and bh2 4, thisy is 1, newY becomes
                        // 16 and both heights lose 4. Larger gaps are kept.
                        var thisy = (int)Math.Round((gscr.PrevY - newY) / bh2);

                        if (thisy == 1)
                        {
                            newY += bh2;
                            gscr.LeftSHeight -= bh2;
                            gscr.RightSHeight -= bh2;
                        }

                        if (thisy == -1)
                        {
                            newY -= bh2;
                            gscr.LeftSHeight += bh2;
                            gscr.RightSHeight += bh2;
                        }
                    }

                    // xlift applies to one column only, so it is cleared before the next call.
                    xlift = false;
                }
            }

            // Without X blocks, a height under half a block gains a whole block and a height over
            // one and a half blocks loses one, moving the base by the same amount each time.
            if (!gscr.XBlockWall)
            {
                if (gscr.LeftSHeight.LT(bh2) || gscr.RightSHeight.LT(bh2))
                {
                    newY -= gscr.BlockHeight;
                    gscr.LeftSHeight += gscr.BlockHeight;
                    gscr.RightSHeight += gscr.BlockHeight;
                }

                if (gscr.LeftSHeight.GT(bh3x1) || gscr.RightSHeight.GT(bh3x1))
                {
                    newY += gscr.BlockHeight;
                    gscr.LeftSHeight -= gscr.BlockHeight;
                    gscr.RightSHeight -= gscr.BlockHeight;
                }

                // PrevY records this column's base for the alignment step in the next call.
                gscr.PrevY = newY;
            }

            // Courses are built only when a top lies above MinBase; otherwise the code holds at
            // most the cap.
            if (gscr.LeftYTop.GT(gscr.MinBase) || gscr.RightYTop.GT(gscr.MinBase))
            {
                // The course height is the mean of its two sides: left 10 and right 6 give 8.
                gscr.SHeight = (gscr.LeftSHeight + gscr.RightSHeight) / 2.0;

                // Under a TB46 top, a course under half a block is deepened by half a block when
                // an H block exists, and reduceH then leaves one H course lower down. Without an H
                // block, a whole block is added instead.
                if (gscr.TopBlock == GravixTopBlockType.TB46 && gscr.SHeight < bh2)
                {
                    if (GravixSystemRoutines.Tags.H00 >= 0)
                    {
                        reduceH = true;
                        newY -= AdjustLTHeight(ref gscr, bh2);
                    }
                    else newY -= AdjustLTHeight(ref gscr, gscr.BlockHeight);
                }
                else if (gscr.LeftSHeight < bh2 || gscr.RightSHeight < bh2)
                {
                    if (GravixSystemRoutines.Tags.H00 >= 0)
                    {
                        reduceH = true;
                        newY -= AdjustLTHeight(ref gscr, bh2);
                    }
                }

                // The code is a letter plus the height with three integer digits and two decimals,
                // using the invariant culture so the separator is always '.'. Inches divide by 12
                // and millimeters by 1000: 18 inches gives "T001.50".
                if (gscr.TopBlock == GravixTopBlockType.TopLevel)
                {
                    prefix = "T" + (gscr.Index + 1).ToString("000");
                    if (gscr.Inches) code = "T" + (gscr.SHeight / 12.0).ToString("000.00", CultureInfo.InvariantCulture);
                    else if (gscr.Millimeters) code = "T" + (gscr.SHeight / 1000.0).ToString("000.00", CultureInfo.InvariantCulture);
                    else code = "T" + gscr.SHeight.ToString("000.00", CultureInfo.InvariantCulture);
                }
                else
                {
                    prefix = "L" + (gscr.Index + 1).ToString("000");

                    if (gscr.Inches) code = "L" + (gscr.SHeight / 12.0).ToString("000.00", CultureInfo.InvariantCulture);
                    else if (gscr.Millimeters) code = "L" + (gscr.SHeight / 1000.0).ToString("000.00", CultureInfo.InvariantCulture);
                    else code = "L" + gscr.SHeight.ToString("000.00", CultureInfo.InvariantCulture);
                }

                extended = "_BlockTop";

                // A T course uses the T00 tag and an L course the L00 tag; a negative tag adds the
                // code without a layout.
                if (gscr.TopBlock == GravixTopBlockType.TopLevel) PlaceBlock(ref gscr, code, drawcallback, newY, 0.0, GravixSystemRoutines.Tags.T00, false);
                else PlaceBlock(ref gscr, code, drawcallback, newY, 0.0, GravixSystemRoutines.Tags.L00, false);

                if (gscr.BlockLayouts != null)
                {
                    // Both side heights go on the layout at the end of the list so a drawing can
                    // show a sloped top course.
                    gscr.BlockLayouts[gscr.BlockLayouts.Count - 1].LeftHeight = gscr.LeftSHeight;
                    gscr.BlockLayouts[gscr.BlockLayouts.Count - 1].RightHeight = gscr.RightSHeight;
                }

                gscr.LastY = newY;
                gscr.DesignHeight += gscr.SHeight;

                if (newY > gscr.MinBase)
                {
                    // nbh counts the half-block steps from the top course's base to MinBase,
                    // rounded up when the remainder exceeds 0.001. newY 30, MinBase 0 and bh2 4
                    // give 7.5, so nbh is 8.
                    var nbh = (int)Math.Truncate((newY - gscr.MinBase) / bh2);
                    if (Math.Abs((newY - gscr.MinBase) % bh2) > 0.001) nbh += 1;
                    // Each pass places one course and either lowers nbh by that course's
                    // half-block count or ends the loop with a base course.
                    while (nbh > 0)
                    {
                        // The pending H is used up here: alone when one step is left, or now when
                        // more than three remain. For nbh 8 the passes give H, F, F, X, using 1 +
                        // 2 + 2 + 3 = 8 steps.
                        if (reduceH)
                        {
                            if (nbh == 1)
                            {
                                newY -= bh2;
                                PlaceBlock(ref gscr, "H", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.H00, true);
                                gscr.DesignHeight += bh2;
                                gscr.LastY = newY;
                                break;
                            }

                            if (nbh > 3)
                            {
                                newY -= bh2;
                                PlaceBlock(ref gscr, "H", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.H00, false);
                                gscr.DesignHeight += bh2;
                                gscr.LastY = newY;
                                nbh -= 1;
                            }

                            // reduceH is cleared after one pass, so at most one extra H course is
                            // placed.
                            reduceH = false;
                        } // reduce last H

                        // Exactly three half blocks left: an X course is the base.
                        if (nbh == 3)
                        {
                            // top altering to fix with X

                            newY -= gscr.BlockHeight + bh2;
                            PlaceBlock(ref gscr, "X", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.X00, true);
                            gscr.DesignHeight += gscr.BlockHeight + bh2;
                            gscr.LastY = newY;
                            break;
                        }

                        // One half block left and an H block exists: an H course is the base.
                        // DesignHeight grows by BlockHeight - bh2, which equals bh2.
                        if (nbh == 1 && GravixSystemRoutines.Tags.H00 >= 0)
                        {
                            // top altering to fix with H

                            newY -= bh2;
                            PlaceBlock(ref gscr, "H", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.H00, true);
                            gscr.DesignHeight += gscr.BlockHeight - bh2;
                            gscr.LastY = newY;
                            break;
                        }

                        // Two steps left, or one with no H block: an F course is the base. In the
                        // one-step case the F reaches half a block below MinBase.
                        if (nbh <= 2)
                        {
                            // top altering to fix with F
                            newY -= gscr.BlockHeight;
                            PlaceBlock(ref gscr, "F", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.F00, true);
                            gscr.DesignHeight += gscr.BlockHeight;
                            gscr.LastY = newY;
                            break;
                        }

                        // In an X-block wall, four steps left take an F so that two remain for an
                        // F base. Any other count takes an X, so nbh 7 gives X, F, F.
                        if (gscr.XBlockWall)
                        {
                            if (nbh == 4)
                            {
                                newY -= gscr.BlockHeight;
                                PlaceBlock(ref gscr, "F", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.F00, false);
                                gscr.DesignHeight += gscr.BlockHeight;
                                gscr.LastY = newY;
                                nbh -= 2;
                            }
                            else
                            {
                                newY -= gscr.BlockHeight + bh2;
                                PlaceBlock(ref gscr, "X", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.X00, false);
                                gscr.DesignHeight += gscr.BlockHeight + bh2;
                                gscr.LastY = newY;
                                nbh -= 3;
                            }
                        }
                        else
                        {
                            // Other walls repeat F courses, so an odd count ends on X (3) or H/F
                            // (1), and an even count ends on F. nbh 6 gives F, F, F.
                            newY -= gscr.BlockHeight;
                            PlaceBlock(ref gscr, "F", drawcallback, newY, 0.0, GravixSystemRoutines.Tags.F00, false);
                            gscr.DesignHeight += gscr.BlockHeight;
                            gscr.LastY = newY;
                            nbh -= 2;
                        }
                    } // while nbh
                } // if newY > minbase
            }
        }

        /// <summary>
        /// Returns an empty code for any height; SystemLayout reads the code that
        /// CreateLayoutBlocks stores in the section.
        /// </summary>
        public override string SectionStackCode(double designht)
        {
            return "";
        }

        /// <summary>
        /// Builds the stack code for the section as a single first column of face-block width, with
        /// both tops at the wall height and MinBase at 0. No callbacks or layout list are passed,
        /// so only the code and DesignHeight result. The code goes to GlobalVar.StackCode and the
        /// design's section, and the wall height is replaced by DesignHeight.
        /// </summary>
        public override void CreateLayoutBlocks(Section section, double textHt, bool drawAll)
        {
            var gscr = new GravixStackCodeRecord();
            gscr.Inches = false;
            gscr.Millimeters = false;
            gscr.BlockHeight = GlobalVar.FaceBlockHeight;
            gscr.BlockWidth = GlobalVar.FaceBlockWidth;
            gscr.VerticalOffset = 0.0;
            gscr.UseXFirst = false;
            gscr.XBlockWall = false;
            // The cap type comes from the name of the first catalogue block; any other name means
            // no cap and a TopLevel top.
            if (GlobalVar.BlocksAvailable[0].BlockName == "TB46") gscr.TopBlock = GravixTopBlockType.TB46;
            else if (GlobalVar.BlocksAvailable[0].BlockName == "TB45") gscr.TopBlock = GravixTopBlockType.TB45;
            else if (GlobalVar.BlocksAvailable[0].BlockName == "TB42") gscr.TopBlock = GravixTopBlockType.TB42;
            else if (GlobalVar.BlocksAvailable[0].BlockName == "TB36") gscr.TopBlock = GravixTopBlockType.TB36;
            else if (GlobalVar.BlocksAvailable[0].BlockName == "PP42") gscr.TopBlock = GravixTopBlockType.PP42;
            else if (GlobalVar.BlocksAvailable[0].BlockName == "E90") gscr.TopBlock = GravixTopBlockType.E90;
            else gscr.TopBlock = GravixTopBlockType.TopLevel;
            // The cap offset is the cap's height minus its exposed height, passed through ft_mt
            // like the cap height below.
            gscr.TopBlockOffset = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M - GlobalVar.BlocksAvailable[0].TopExpose);
            gscr.TopBlockHeight = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M);
            gscr.First = true;
            gscr.Bottom = 0.0;
            gscr.PrevY = 0.0;
            gscr.LastY = 0.0;
            gscr.StackCode = "";
            gscr.SHeight = 0.0;
            gscr.DesignHeight = 0.0;
            gscr.LeftSHeight = 0.0;
            gscr.RightSHeight = 0.0;
            gscr.LeftX = 0.0;
            gscr.RightX = gscr.BlockWidth;
            gscr.LeftYTop = section.WallStructure.Geometry.Ht;
            gscr.RightYTop = gscr.LeftYTop;
            gscr.MinBase = 0.0;
            gscr.DesignHeight = 0.0;
            gscr.Index = 0;
            gscr.Hashcode = -1;
            gscr.BlockLayouts = null;
            CreateStackCode(ref gscr, null, null);

            GlobalVar.StackCode = gscr.StackCode;
            section.BlockSystem.Design.Section.BlockStackCode = gscr.StackCode;
            // The wall height becomes the total of the courses placed, which can differ from the
            // entered height because courses come in half-block steps.
            section.BlockSystem.Design.Section.WallStructure.Geometry.Ht = gscr.DesignHeight;
        }

        /// <summary>
        /// On cmNewCalc, or with a user stack code, rebuilds the wall course by course from
        /// Section.BlockStackCode. Each course adds a WallStructure holding every course so far, so
        /// WallStructures[k] is the wall down to course k, and each is checked by Design.Calculate.
        /// The last structure's rows and geometry then become the section's wall. Any other mode
        /// only recalculates the stored structures.
        /// </summary>
        public override void SystemLayout(TCalcMode calc)
        {
            if (Design == null) return;

            // A recalc, or a section with no structures yet, rebuilds the base wall structure
            // before anything else.
            if (calc == TCalcMode.cmReCalc || Design.Section.WallStructures == null)
            {
                ((GravityDesign)Design).ReBuildWall(Design.Section.WallStructure);
            }

            if (calc == TCalcMode.cmNewCalc || GlobalVar.UserStackCode)
            {
                // A user-entered stack code replaces the section's code and discards previously
                // built structures.
                if (GlobalVar.UserStackCode)
                {
                    Design.Section.BlockStackCode = GlobalVar.StackCode;
                    Design.Section.WallStructures.Clear();
                }

                // designht starts at the wall top and drops by each course's height, so after each
                // subtraction it is that course's base Y.
                var designht = Design.Section.WallStructure.Geometry.Ht;
                var xstkcode = Design.Section.BlockStackCode;
                var blocks = xstkcode.Split(',');
                var blocki = 0;
                Design.Section.WallStructure.WallRows.Clear();
                int k = 0;
                // maxDepth carries the last course's length into FindBlock, so each course is
                // looked up at least that deep.
                var maxDepth = 0.0;

                foreach (var code in blocks)
                {
                    // The first letter selects the block family. C is replaced by the first
                    // catalogue block's full type, and tbtype records that type's length for the
                    // barrier test.
                    var prefix = code.Substring(0, 1);
                    var tbtype = 0;

                    if (prefix == "C")
                    {
                        prefix = GlobalVar.BlocksAvailable[0].Blktype;
                        tbtype = prefix.Length;
                    }

                    var newRow = FindBlock(prefix, maxDepth);

                    if (newRow != null)
                    {
                        // Only the first course can be a barrier cap: a three-character type that
                        // IsBarrier accepts. Its height leaves out the exposed part, matching
                        // TopBlockOffset in CreateStackCode.
                        if (k == 0 && tbtype == 3 && GravixSystemRoutines.IsBarrier(prefix))
                        {
                            var blockheight = newRow.Blocks[0].Height_M - newRow.Blocks[0].TopExpose;
                            designht -= blockheight;
                            newRow.BlockOrigin = new PointF(0.0f, (float)designht);
                            newRow.Blocks[0].BlockOrigin = newRow.BlockOrigin;
                            newRow.Blocks[0].Height_M = blockheight;
                            newRow.Slope = newRow.Blocks[0].Slope;
                            newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                            newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                            newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                            newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                            newRow.Granular_M = newRow.Blocks[0].Granular_M;
                            newRow.BlockName = newRow.Blocks[0].BlockName;
                            newRow.LongName = newRow.Blocks[0].LongName;
                            newRow.MetricName = newRow.Blocks[0].MetricName;
                            newRow.DrawingName = newRow.Blocks[0].DrawingName;
                            newRow.LayerName = newRow.Blocks[0].LayerName;
                            Design.Section.WallStructure.WallRows.Add(newRow);
                            // The vendor is looked up by company name in the global vendor list.
                            Design.Section.WallStructure.WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructure.WallRows[0].CopyBlock(newRow.Blocks[0]);
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - newRow.BlockOrigin.Y;
                            // The cap is calculated once and is not deepened.
                            Design.Calculate(TCalcMode.cmNewCalc);
                            maxDepth = newRow.Depth_M;
                        }
                        else if (k == 0 && prefix == "T")
                        {
                            var blockheight = Convert.ToDouble(code.Substring(1), CultureInfo.InvariantCulture);
                            designht -= blockheight;
                            newRow.Blocks[0].BlockOrigin = new PointF(0.0f, (float)designht);
                            newRow.Blocks[0].Height_M = blockheight;
                            newRow.BlockOrigin = newRow.Blocks[0].BlockOrigin;
                            newRow.Height_M = blockheight;
                            newRow.Length = newRow.Blocks[0].Depth_M;
                            newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                            newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                            newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                            // The top block's concrete volume is refreshed for this exact course
                            // height before it is copied to the row, from the row's own block.
                            UpdateAvailableTBlocks(blockheight);
                            // FindBlock returns -1 when the type is not in the catalogue; the
                            // block's own concrete volume is then kept.
                            var j = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, newRow.Blocks[0].Blktype, GlobalVar.BlocksAvailable, true);
                            if (j >= 0) newRow.Blocks[0].Concrete_Vol = GlobalVar.BlocksAvailable[j].Concrete_Vol;
                            newRow.Concrete_Vol = newRow.Blocks[0].Concrete_Vol;
                            newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                            newRow.Granular_M = newRow.Blocks[0].Granular_M;
                            newRow.Granular_V = newRow.Blocks[0].Granular_V;
                            newRow.BlockName = newRow.Blocks[0].BlockName;
                            newRow.LongName = newRow.Blocks[0].LongName;
                            newRow.MetricName = newRow.Blocks[0].MetricName;
                            newRow.DrawingName = newRow.Blocks[0].DrawingName;
                            newRow.LayerName = newRow.Blocks[0].LayerName;
                            Design.Section.WallStructure.WallRows.Add(newRow);
                            Design.Section.WallStructure.WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - newRow.BlockOrigin.Y;
                            // The T course is first brought up to the MinLh ratio, then deepened
                            // further while the calculation fails.
                            blocki = AdjustForMinLH("T", k, newRow, Design.WallStructureRef.Geometry.DesignHt, maxDepth);
                            NewCalcMethod("T", blocki, 0, 0);
                            maxDepth = newRow.Depth_M;
                        }
                        else
                        {
                            // An L course directly under the top course gets its volumes
                            // recomputed for its own height. Any other course uses its catalogue
                            // block's values as they are.
                            if (k == 1 && prefix == "L")
                            {
                                var area = 0.0;
                                var blockheight = Convert.ToDouble(code.Substring(1), CultureInfo.InvariantCulture);
                                designht -= blockheight;
                                newRow.Blocks[0].BlockOrigin = new PointF(0.0f, (float)designht);
                                newRow.Blocks[0].Height_M = blockheight;
                                newRow.BlockOrigin = newRow.Blocks[0].BlockOrigin;
                                newRow.Height_M = blockheight;
                                newRow.Length = newRow.Blocks[0].Depth_M;
                                newRow.Slope = GlobalVar.FaceBlocks[0].Slope;
                                newRow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                                newRow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                                newRow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                                // With Length equal to the block depth, Density_M works out to the
                                // block's own density: area over (depth * height).
                                area = newRow.Blocks[0].Density_M * newRow.Blocks[0].Depth_M * newRow.Blocks[0].Height_M;
                                UpdateAvailableLBlocks(blockheight);
                                var j = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, newRow.Blocks[0].Blktype, GlobalVar.BlocksAvailable, true);
                                if (j >= 0) newRow.Blocks[0].Concrete_Vol = GlobalVar.BlocksAvailable[j].Concrete_Vol;
                                newRow.Concrete_Vol = newRow.Blocks[0].Concrete_Vol;
                                newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                                newRow.Granular_M = newRow.Blocks[0].Granular_M;
                                newRow.Granular_V = newRow.Blocks[0].Granular_V;
                                newRow.Density_M = area / (newRow.Length * newRow.Height_M);
                                newRow.CenterOfGravity_M = newRow.Blocks[0].CenterOfGravity_M;
                            }
                            else
                            {
                                var bmiddle = 0.0;
                                var d = 0.0;
                                // Standard courses take the catalogue block's height, and their
                                // base is that height below the course above.
                                designht -= newRow.Blocks[0].Height_M;
                                newRow.BlockOrigin = new PointF(0.0f, (float)designht);
                                newRow.Blocks[0].BlockOrigin = newRow.BlockOrigin;
                                newRow.Height_M = newRow.Blocks[0].Height_M;
                                d += newRow.Blocks[0].Depth_M;
                                newRow.Granular_V = newRow.Blocks[0].Granular_V;
                                bmiddle += newRow.Blocks[0].Density_M * newRow.Blocks[0].Depth_M * newRow.Blocks[0].Height_M;
                                newRow.CenterOfGravity_M = newRow.Blocks[0].CenterOfGravity_M;
                                newRow.Concrete_Vol = newRow.Blocks[0].Concrete_Vol;
                                newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                                newRow.Granular_M = newRow.Blocks[0].Granular_M;
                                newRow.Slope = GlobalVar.FaceBlocks[0].Slope;
                                newRow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                                newRow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                                newRow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                                newRow.Density_M = bmiddle / (d * newRow.Height_M);
                                newRow.Length = d;
                            }

                            newRow.BlockName = newRow.Blocks[0].BlockName;
                            newRow.LongName = newRow.Blocks[0].LongName;
                            newRow.MetricName = newRow.Blocks[0].MetricName;
                            newRow.DrawingName = newRow.Blocks[0].DrawingName;
                            newRow.LayerName = newRow.Blocks[0].LayerName;
                            // These block values replace the Slope, Intercept and StoneSlope taken
                            // from the face blocks above.
                            newRow.Slope = newRow.Blocks[0].Slope;
                            newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                            newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                            newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            // Structure k starts as a copy of structure k - 1's rows plus this
                            // course, so it holds k + 1 rows. This needs k of at least 1, so the
                            // first code must be a cap or a T course.
                            Design.Section.WallStructures[k].WallRows = Routines.Routines.CopyRows(Design.Section.WallStructures[k - 1].WallRows);
                            newRow.Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[k].WallRows.Add(newRow);
                            // minH is the height from this course's base up to the wall top, the
                            // height AdjustForMinLH compares lengths against.
                            var minH = Design.WallStructureRef.Geometry.Ht - Design.Section.WallStructures[k].WallRows[k].BlockOrigin.Y;

                            // H, X and F courses are brought up to the MinLh ratio. An L course is
                            // not, and blocki keeps the value from the previous course.
                            if (code[0] == 'F')
                            {
                                blocki = AdjustForMinLH("F", k, newRow, minH, maxDepth);
                            }
                            else if (code[0] == 'X')
                            {
                                blocki = AdjustForMinLH("X", k, newRow, minH, maxDepth);
                            }
                            else if (code[0] == 'H')
                            {
                                blocki = AdjustForMinLH("H", k, newRow, minH, maxDepth);
                            }

                            var copyIndex = 0;

                            ((GravityDesign)Design).CopyWallStructures(k, copyIndex);

                            // An L course is calculated once; every other course is deepened by
                            // NewCalcMethod while the calculation fails.
                            if (code[0] == 'L') Design.Calculate(TCalcMode.cmNewCalc);
                            else NewCalcMethod(code.Substring(0, 1), blocki, k, copyIndex);
                        }

                        // maxDepth takes the length actually chosen after deepening. k advances
                        // only when a block was found, so codes with no matching block are
                        // skipped.
                        maxDepth = Design.Section.WallStructures[k].WallRows[k].Length;
                        k += 1;
                    }
                }

                // The last structure holds the whole wall, so its geometry points and one row per
                // structure become the section's wall.
                var n = Design.Section.WallStructures.Count - 1;
                Design.Section.WallStructure.GeoPts.Copy(Design.Section.WallStructures[n].GeoPts);

                if (Design.Section.WallStructure.WallRows == null)
                {
                    Design.Section.WallStructure.WallRows = new List<Row>();
                }
                else
                {
                    Design.Section.WallStructure.WallRows.Clear();
                }

                for (var i = 0; i < Design.Section.WallStructures.Count; i++)
                {
                    Design.Section.WallStructure.WallRows.Add(Design.Section.WallStructures[n].WallRows[i]);
                }

                // Soil blocks are copied with or without a leveling pad, depending on
                // GetCalcLevelingPad for the last structure.
                if (Routines.Routines.GetCalcLevelingPad(Design.WallStructureRef))
                {
                    ((GravityDesign)Design).CopySoilBlocksLevelingPad();
                }
                else
                {
                    ((GravityDesign)Design).CopySoilBlocks();
                }

                // One final recalculation runs on the assembled wall.
                Design.Calculate(TCalcMode.cmReCalc);
            }
            else
            {
                // Without a rebuild, each stored structure is recalculated with DesignHt measured
                // from the top to its row i.
                for (var i = 0; i < Design.Section.WallStructures.Count; i++)
                {
                    Design.WallStructureRef = Design.Section.WallStructures[i];
                    Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht - Design.WallStructureRef.WallRows[i].BlockOrigin.Y;
                    Design.Calculate(TCalcMode.cmReCalc);
                }
            }

            ((GravityDesign)Design).FinishLayout();
        }

        /// <summary>
        /// Recalculates with cmNewCalc and, on each failure, moves course k of structure k to the
        /// next catalogue block when that block has the same prefix; otherwise it puts back the
        /// same block. The loop stops when the calculation passes or the course's length stops
        /// growing. Lengths 1.2 then 1.5 then 1.8 are tried until one passes or the run of the
        /// prefix ends.
        /// </summary>
        private void NewCalcMethod(string prefix, int blocki, int k, int j)
        {
            if (Design == null) return;

            // maxDepth starts at 0, so the first failure always tries another step when the course
            // has any length.
            var maxDepth = 0.0;

            while (!Design.Calculate(TCalcMode.cmNewCalc) && Design.Section.WallStructures[k].WallRows[k].Length > maxDepth)
            {
                maxDepth = Design.Section.WallStructures[k].WallRows[k].Length;
                var base_origin = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;

                // A same-length block stops the loop on the next test, since Length is then no
                // longer greater than maxDepth.
                if (blocki < GlobalVar.BlocksAvailable.Count - 1 && GlobalVar.BlocksAvailable[blocki + 1].Blktype.Substring(0, 1) == prefix)
                {
                    blocki++;
                    Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blocki]));
                    Design.Section.WallStructures[k].WallRows[k].BlockName = GlobalVar.BlocksAvailable[blocki].BlockName;
                    Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                }
                else
                {
                    Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blocki]));
                    Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                }

                // The original course origin is restored because the new block arrives with its
                // own origin.
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = base_origin;
                Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;
                j++;
            }
        }
    }
}
