/*
 * Generates block stacks for a stacked segmental wall system and drives its course-by-course
 * design. CreateStackCode walks one column upward, alternating spacer and block courses. It
 * appends tokens to a comma-separated stack code and can record BlockLayout entries. A
 * PMBStackedCodeRecord passed by reference carries Spacer, PrevY, Bottom and ElevationIndex from
 * one column to the next. SectionStackCode and CreateLayoutBlocks fill that record for a single
 * column, call SetTopOption, then call CreateStackCode. SystemLayout instead builds a simpler code
 * with SingleColumnStackCode, walks it from the top course down and adds one WallStructure per
 * course, with AdjustForMinLH and NewCalcMethod swapping in other catalogue blocks; block choices
 * are indices into GlobalVar.BlocksAvailable taken from PMBStackedRoutines.Tags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CydaZo;
using CydaZo.Routines;

namespace CydaZo.Systems
{
    #region Delegates

    /// <summary>
    /// Callback signature for drawing one placed block at a point, with a rotation, drawing name,
    /// layer, text height and name offset. PlaceBlock invokes it with rotation 0.0, text height
    /// 0.09 and offset 0 whenever a non-null callback is passed.
    /// </summary>
    public delegate void DrawPMBStackedBlock(PointD pt, double rotation, string name, string layer, float textHt, int NameOffset);

    #endregion


    //=================================================================
    //=================================================================

    #region Class PMBStackedSystem

    public class PMBStackedSystem : BlockSystem
    {
        //#########################################################
        //#########################################################
        #region Constructors and Initializers

        public PMBStackedSystem(Section section, bool gravity) : base(section, gravity) { }

        #endregion

        //#########################################################
        //#########################################################
        #region Private Functions

        //=========================================================
        private Row FindBlock(string code, double depth)
        {
            // Returns a one-block Row for the first entry of GlobalVar.BlocksAvailable, in list
            // order, that matches code and is at least depth deep, or null if none does.
            // SystemLayout passes the length of the row above as depth, so each lower course gets
            // a block at least as deep as the one above it.
            Row found = null;
            int len = code.Length;
            foreach (BlockRec blk in GlobalVar.BlocksAvailable)
            {
                // Make sure end blocks are only used for end blocks,
                // and regular block are only used for regular blocks.
                if ((len == 1) && (!StackedSystemRoutines.CheckForExtender(blk.Blktype, code[0]))) continue;
                // A type matches when its leading characters equal the whole code. For example,
                // code "T00" accepts only types starting "T00", while a one-letter code such as
                // "B" accepts any type starting with B that also passed the extender check above.
                if ((code == blk.Blktype.Substring(0, len)) && (blk.Depth_M >= depth))
                {
                    // The row starts with exactly one block, so callers can treat Blocks[0] as the
                    // row's block. Depth_M is copied so the row's depth is readable without
                    // looking into Blocks.
                    found = new Row(blk);
                    found.Blocks = new List<BlockRec>();
                    found.Blocks.Add(new WallBlocks(blk));
                    found.Depth_M = blk.Depth_M;
                    return found;
                }
            }
            // A null result is what makes SystemLayout fall back to searching for an "F" block
            // instead.
            return null;
        }

        //=========================================================

        private int AdjustForMinLH(
            string prefix,
            int k,
            Row newRow,
            double designHt,
            double mindepth)
        {
            // Replaces the block of the newest row with a deeper catalogue entry when the row's
            // length-to-height ratio is below GlobalVar.Preferences.MinLh. It returns the
            // catalogue index it installed, so NewCalcMethod can continue from there. The origin
            // is read before the swap so the replacement keeps the old block's position.
            if (Design == null) return 0;
            PointF origin = Design.Section.WallStructures[k]
                                 .WallRows[k].Blocks[0].BlockOrigin;
            // If no entry passes the tests below, blki stays 0 and the swap later installs
            // GlobalVar.BlocksAvailable[0].
            int blki = 0;
            // Finds the first catalogue entry of this prefix that passes the extender check and is
            // at least mindepth deep. This is the starting point for the deeper-block search.
            for (int i = 0; i < GlobalVar.BlocksAvailable.Count; i++)
            {
                BlockRec blk = GlobalVar.BlocksAvailable[i];
                if (!StackedSystemRoutines.CheckForExtender(blk.Blktype, prefix[0])) continue;
                if (blk.Blktype.Substring(0, 1) == prefix)
                {
                    if (blk.Depth_M >= mindepth)
                    {
                        blki = i;
                        break;
                    }
                }
            }
            // The ratio compares row length to the height above the row. Example: Length 6 and
            // designHt 10 give 0.6, so with MinLh 0.7 the search runs; with Length 8 it is skipped
            // and the starting entry is installed.
            if ((newRow.Length / designHt < GlobalVar.Preferences.MinLh))
            {
                // Walks forward from the starting entry while types keep the same first letter. It
                // stops before the final list entry so that blki + 1 stays a valid index.
                for (; blki < GlobalVar.BlocksAvailable.Count - 1; blki++)
                {
                    WallBlocks blk = (WallBlocks)GlobalVar.BlocksAvailable[blki];
                    if (blk.Blktype.Substring(0, 1) != prefix) break;
                    // Only the entry whose depth equals the row's current length starts the deeper
                    // search. In other words, the search moves forward from the block already in
                    // the row.
                    if (blk.Depth_M ==
                       Design.Section.WallStructures[k].WallRows[k].Length)
                    {
                        blk = (WallBlocks)GlobalVar.BlocksAvailable[blki];
                        if (blk.Blktype.Substring(0, 1) != prefix) break;
                        if (blk.Depth_M / designHt < GlobalVar.Preferences.MinLh)
                        {
                            // Advances through consecutive same-prefix extender entries until one
                            // has Depth_M / designHt at or above MinLh, or the list or prefix run
                            // ends. Example: depths 5, 6, 7 with designHt 10 and MinLh 0.7 stop on
                            // the depth-7 entry.
                            while (blk.Blktype.Substring(0, 1) == prefix &&
                                    blk.Depth_M / designHt < GlobalVar.Preferences.MinLh)
                            {
                                // Stops before blki + 1 would run past the end of the catalogue.
                                if (blki >= GlobalVar.BlocksAvailable.Count - 1) break;
                                if (!StackedSystemRoutines.CheckForExtender(
                                         GlobalVar.BlocksAvailable[blki + 1].Blktype, prefix[0])) break;
                                blki++;
                                blk = (WallBlocks)GlobalVar.BlocksAvailable[blki];
                            }
                            // Once the inner advance has run, the outer walk ends so blki keeps
                            // the entry just reached.
                            break;
                        }
                    }
                    // Stops the outer walk at the second-to-last entry, matching the loop bound.
                    if (blki >= GlobalVar.BlocksAvailable.Count - 1) break;
                }
            }
            // The old block's depth and density are subtracted before it is removed, so Length and
            // Density_M stay running sums over the row's blocks once the new block's values are
            // added back.
            Design.Section.WallStructures[k].WallRows[k].Length -=
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M -=
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(
                Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            // The row held a single block, so after Remove and Add the new copy is Blocks[0],
            // which the following lines read.
            Design.Section.WallStructures[k].WallRows[k].Blocks.Add(
                new WallBlocks((WallBlocks)GlobalVar.BlocksAvailable[blki]));
            Design.Section.WallStructures[k].WallRows[k].BlockName =
                GlobalVar.BlocksAvailable[blki].BlockName;
            Design.Section.WallStructures[k].WallRows[k].Length +=
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M +=
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            // Restores the origin captured before the swap; the new catalogue copy does not carry
            // the row's position.
            Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = origin;
            // CopyBlock refreshes the row's own fields from the new block. Granular_V is copied
            // separately after it.
            Design.Section.WallStructures[k].WallRows[k]
                  .CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            Design.Section.WallStructures[k].WallRows[k].Granular_V =
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;

            // SystemLayout passes this index on to NewCalcMethod as the starting point for further
            // block swaps.
            return blki;
        }

        //=========================================================
        private bool CheckHalfVisibleBase(
        double lefty2,
        double lefty,
        double righty,
        double righty2,
        double thisy)
        {
            // Returns true when the base line crosses height thisy: some left base point is above
            // it while some right point is below, or the reverse. Example: left points 0 and 0,
            // right points 2 and 2, thisy 1 gives cond1a and cond2, so true. All points equal to
            // thisy give false, because every comparison is strict.
            bool cond1 = (lefty2 > thisy) || (lefty > thisy);
            bool cond1a = (lefty2 < thisy) || (lefty < thisy);
            bool cond2 = (righty > thisy) || (righty2 > thisy);
            bool cond2a = (righty2 < thisy) || (righty < thisy);
            return ((cond1 && cond2a) || (cond1a && cond2));
        }

        //=========================================================
        string GetLayerName(SRWLayer layer, string given)
        {
            // Maps a layer category to the layer name PlaceBlock expects. End and Corner share the
            // cap layer. Any other value returns the given name unchanged.
            string rv = given;
            switch (layer)
            {
                case SRWLayer.Cap: rv = "_BlockCap"; break;
                case SRWLayer.Top: rv = "_BlockTop"; break;
                case SRWLayer.Wall: rv = "_BlockWall"; break;
                case SRWLayer.Base: rv = "_BlockBase"; break;
                case SRWLayer.Half: rv = "_BlockHalf"; break;
                case SRWLayer.End: rv = "_BlockCap"; break;
                case SRWLayer.Corner: rv = "_BlockCap"; break;
                default: break;
            }
            return rv;
        }

        //=========================================================
        void PlaceBlock(
        ref PMBStackedCodeRecord pscr,
        string code,
        DrawPMBStackedBlock drawcallback,
        double xoff,
        double thisy,
        int index,
        SRWLayer layer)
        {
            // The code is appended before the index is checked, so a course with a missing tag
            // still appears in StackCode even though no block or layout is produced for it.
            pscr.StackCode += "," + code;
            if (index < 0) return;
            BlockRec blk = GlobalVar.BlocksAvailable[index];
            if (blk != null)
            {
                // X is the column's left edge plus the requested offset. Callers pass half the
                // block width to shift a block by half a unit.
                PointD pt = new PointD((float)(pscr.LeftX + xoff), (float)thisy);
                string name = blk.DrawingName;
                string layername = blk.LayerName;
                BlockLabelType label = BlockLabelType.Normal;
                // Expected layer name for this course's category. It is used below to pick a label
                // option on a different layer.
                string xpctLayer = GetLayerName(layer, layername);
                // Takes the first option, in list order, that satisfies any one of the tests. An
                // earlier option matching a later test therefore wins over a later option matching
                // an earlier test.
                foreach (LabelOption opt in blk.LabelOptions)
                {
                    if (pscr.InsideCornerLeft && opt.LabelType == BlockLabelType.InsideCornerLeft)
                    {
                        name = opt.DrawingName;
                        layername = opt.LayerName;
                        label = opt.LabelType;
                        break;
                    }
                    if (pscr.InsideCornerRight && opt.LabelType == BlockLabelType.InsideCornerRight)
                    {
                        name = opt.DrawingName;
                        layername = opt.LayerName;
                        label = opt.LabelType;
                        break;
                    }
                    // A left outside corner also accepts a RightEndCap option, and the right
                    // corner below accepts LeftEndCap. Both record the label as Special rather
                    // than the option's own type.
                    if (pscr.OutsideCornerLeft &&
                        (opt.LabelType == BlockLabelType.OutsideCornerLeft ||
                          opt.LabelType == BlockLabelType.RightEndCap))
                    {
                        name = opt.DrawingName;
                        layername = opt.LayerName;
                        label = BlockLabelType.Special;
                        break;
                    }
                    if (pscr.OutsideCornerRight &&
                        (opt.LabelType == BlockLabelType.OutsideCornerRight ||
                          opt.LabelType == BlockLabelType.LeftEndCap))
                    {
                        name = opt.DrawingName;
                        layername = opt.LayerName;
                        label = BlockLabelType.Special;
                        break;
                    }
                    // Used only when the block's own layer differs from the expected one: the
                    // option on the expected layer supplies the drawing name and layer, while the
                    // label stays Normal.
                    if (layername != xpctLayer && xpctLayer == opt.LayerName)
                    {
                        name = opt.DrawingName;
                        layername = opt.LayerName;
                        break;
                    }
                }
                // SectionStackCode and CreateLayoutBlocks leave BlockLayouts null, so for them
                // only StackCode grows.
                if (pscr.BlockLayouts != null)
                {
                    BlockLayout bl = new BlockLayout(blk.Blktype, name,
                                        layername, pt, label, code);
                    bl.ColumnIndex = pscr.Index;
                    bl.BlockIndex = index;
                    bl.StackCode = code;
                    pscr.BlockLayouts.Add(bl);
                }
                // This is never used when generating the block layout.
                if (drawcallback != null)
                    drawcallback(pt, 0.0, name, layername,
                                 0.09f, 0);
            }
        }

        //=========================================================
        public void PlaceLeftRightCap(
            ref PMBStackedCodeRecord pscr,
            string code,
            double xoff,
            double thisy)
        {
            // Places a cap for a column end. "CHr" and "CHl" prefer the CH0 block and fall back to
            // C0D, recorded under the code "C0D". When neither tag exists, nothing is placed and
            // StackCode is unchanged. Any other code does nothing.
            if (code == "CHr")
            {
                if (PMBStackedRoutines.Tags.CH0 >= 0)
                    PlaceBlock(ref pscr, "CHr", null,
                                    xoff, thisy,
                                    PMBStackedRoutines.Tags.CH0, SRWLayer.Cap);
                else
                    if (PMBStackedRoutines.Tags.C0D >= 0)
                    PlaceBlock(ref pscr, "C0D", null,
                                   xoff, thisy,
                                   PMBStackedRoutines.Tags.C0D, SRWLayer.Cap);
            }
            if (code == "CHl")
            {
                if (PMBStackedRoutines.Tags.CH0 >= 0)
                    PlaceBlock(ref pscr, "CHl", null,
                                   xoff, thisy,
                                   PMBStackedRoutines.Tags.CH0, SRWLayer.Cap);
                else
                    if (PMBStackedRoutines.Tags.C0D >= 0)
                    PlaceBlock(ref pscr, "C0D", null,
                                  xoff, thisy,
                                  PMBStackedRoutines.Tags.C0D, SRWLayer.Cap);
            }
        }

        //=========================================================
        public void CreateStackCode(
            ref PMBStackedCodeRecord pscr, bool analysis)
        {
            // drawcallback is null here, so PlaceBlock never draws during stack-code generation.
            DrawPMBStackedBlock drawcallback = null;
            // Token written for a spacer course: "F" for analysis runs and "-" otherwise. The
            // trailing-spacer correction at the end only sees "-".
            string name = analysis ? "F" : "-";
            // Half the block width, the x offset that CreateStackCode passes to PlaceBlock for
            // outside-corner and right-cap blocks.
            double xoff = pscr.BlockWidth / 2.0;
            double bh = pscr.BlockHeight;
            double hbh = pscr.BlockHeight / 2.0;
            double ch = pscr.CapBlockHeight;
            double th = pscr.TopBlockHeight;
            double bottom = 0.0;
            double y;
            bool spacer = pscr.Spacer;
            bool checkHalf = true;
            bool topCapAlmost = false;
            bool leftCapCO1 = false,
                 leftCapCO2 = false,
                 rightCapCO1 = false;
            bool notLeftRightCap = true;
            // Starts true only for the TopCap option. After the loop it can be cleared when no top
            // point reaches the cap's top.
            bool topCap = pscr.TopOption == PMBStackedTopOptionType.TopCap;

            // Handles the first column. It sets the bottom from MinBase and VerticalOffset alone,
            // without looking at neighbouring columns.
            if (pscr.First == true)
            {
                // Snaps Bottom to the block-height grid set by the offset, ending at or below
                // MinBase by less than one block. Example: MinBase 0, offset 2.5, height 8 gives
                // 2.5, which is above 0, so it becomes -5.5. An offset of -3 goes to 5 and then
                // back to -3.
                pscr.Bottom = pscr.MinBase + pscr.VerticalOffset;
                while (pscr.Bottom < pscr.MinBase) pscr.Bottom += pscr.BlockHeight;
                while (pscr.Bottom > pscr.MinBase) pscr.Bottom -= pscr.BlockHeight;
                bottom = pscr.Bottom;
                // Heights of the left and right tops above the chosen bottom.
                pscr.LeftSHeight = pscr.LeftYTop - bottom;
                pscr.RightSHeight = pscr.RightYTop - bottom;
                double topY = Math.Max(Math.Max(pscr.LeftYTop, pscr.RightYTop),
                                                  pscr.CenterYTop);
                y = bottom;
                pscr.PrevY = y;
                pscr.TopStackY = y;
                pscr.BottomStackY = y;
                // The inverse of this column's starting phase is stored so the next column begins
                // on the opposite phase, keeping courses staggered.
                pscr.Spacer = !spacer;
                // Every stack code starts with the bottom elevation to two decimals, followed by
                // one comma-separated token per course.
                pscr.StackCode = y.ToString("F2");
                pscr.DesignHeight = pscr.CenterYTop - bottom;
                // Climbs one block height per course until the course start passes the highest top
                // point.
                while (y <= topY)
                {
                    // A spacer course adds height and a "-" layout entry but places no block.
                    if (spacer)
                    {
                        pscr.StackCode += "," + name;
                        pscr.TopStackY += bh;
                        pscr.SHeight += bh;
                        spacer = false;
                        BlockLayout bl = new BlockLayout("-", "", "",
                                        null, BlockLabelType.Normal, name);
                        bl.ColumnIndex = pscr.Index;
                        bl.StackCode = "-";
                        pscr.BlockLayouts?.Add(bl);
                    }
                    else
                    {
                        if (pscr.TopOption == PMBStackedTopOptionType.TopCap)
                        {
                            // TopCap means that is is possible to stack a one of the cap blocks.
                            if (pscr.LeftYTop < y + ch && pscr.RightYTop < y + ch)
                            {
                                // Places the column-end cap without adding height. The loop still
                                // continues, so later courses are considered as usual.
                                PlaceLeftRightCap(ref pscr, "CHr", 0.0, y);
                            }
                            else
                            {
                                // checkHalf is cleared at the end of every pass, so only the
                                // bottom course can be a base half block, and only if that course
                                // is not a spacer.
                                if (checkHalf && PMBStackedRoutines.Tags.BH0 >= 0)
                                    PlaceBlock(ref pscr, "BH", drawcallback, 0.0, y,
                                                   PMBStackedRoutines.Tags.BH0, SRWLayer.Base);
                                else
                                    PlaceBlock(ref pscr, "FH", drawcallback, 0.0, y,
                                                   PMBStackedRoutines.Tags.FH0, SRWLayer.Wall);
                                pscr.TopStackY += bh;
                                pscr.SHeight += bh;
                            }
                        }
                        else
                        {
                            // A half top block is used when both tops fall below the middle of
                            // this course. The break leaves y at this course, which the cap logic
                            // after the loop reads.
                            if (pscr.TopHalf &&
                                    pscr.LeftYTop < (y + hbh) && pscr.RightYTop < (y + hbh))
                            {
                                // With an outside corner on the left, the top block is shifted
                                // right by half a block width.
                                if (pscr.OutsideCornerLeft)
                                    PlaceBlock(ref pscr, "TH1", drawcallback,
                                              pscr.BlockWidth / 2.0, y,
                                              PMBStackedRoutines.Tags.THH, SRWLayer.Top);
                                else
                                    PlaceBlock(ref pscr, "TH1", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.THH, SRWLayer.Top);
                                break;
                            }
                            // A full top block is used when both tops fall within this course, so
                            // the stack ends here.
                            if (pscr.TopFull &&
                                    pscr.LeftYTop < (y + bh) && pscr.RightYTop < (y + bh))
                            {
                                if (pscr.OutsideCornerLeft)
                                    PlaceBlock(ref pscr, "TH2", drawcallback,
                                                pscr.BlockWidth / 2.0, y,
                                                PMBStackedRoutines.Tags.TH0, SRWLayer.Top);
                                else
                                    PlaceBlock(ref pscr, "TH2", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.TH0, SRWLayer.Top);
                                break;
                            }
                            // Same base-or-full-half choice as the TopCap path, offset by half a
                            // width when the left side is an outside corner.
                            if (checkHalf && PMBStackedRoutines.Tags.BH0 >= 0)
                                PlaceBlock(ref pscr, "BH", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.BH0, SRWLayer.Base);
                            else
                            {
                                if (pscr.OutsideCornerLeft)
                                    PlaceBlock(ref pscr, "FH", drawcallback, pscr.BlockWidth / 2.0, y,
                                                  PMBStackedRoutines.Tags.FH0, SRWLayer.Wall);
                                else
                                    PlaceBlock(ref pscr, "FH", drawcallback, 0.0, y,
                                                 PMBStackedRoutines.Tags.FH0, SRWLayer.Wall);
                            }
                            // TopStackY tracks the top of the placed stack and SHeight its stacked
                            // height. Both grow only for courses that occupy space.
                            pscr.TopStackY += bh;
                            pscr.SHeight += bh;
                        }
                        // The next course is a spacer, giving the alternating pattern.
                        spacer = true;
                    }
                    y += pscr.BlockHeight;
                    // After the first pass the bottom-course test is off for the rest of the
                    // column.
                    checkHalf = false;
                }
            }
            else
            {
                // Handles columns after the first. It re-anchors the bottom only when the previous
                // bottom is off the grid through RightYBase2.
                double bot = pscr.Bottom;
                while (bot < pscr.RightYBase2) bot += pscr.BlockHeight;
                while (bot > pscr.RightYBase2) bot -= pscr.BlockHeight;
                // Example: Bottom 0, RightYBase2 8, height 8 snaps bot to 8, which differs from 0.
                // Bottom is then moved to MinBase's grid, and ElevationIndex counts the whole
                // courses moved, +1 per step up and -1 per step down.
                if (bot != pscr.Bottom)
                {
                    while (pscr.Bottom < pscr.MinBase)
                    {
                        pscr.Bottom += pscr.BlockHeight;
                        pscr.ElevationIndex++;
                    }
                    while (pscr.Bottom > pscr.MinBase)
                    {
                        pscr.Bottom -= pscr.BlockHeight;
                        pscr.ElevationIndex--;
                    }
                }
                bottom = pscr.Bottom;
                pscr.LeftSHeight = pscr.LeftYTop - bottom;
                pscr.RightSHeight = pscr.RightYTop - bottom;
                double ltop, rtop;
                // With a cap, the second top points also count when finding the highest point the
                // column must reach.
                if (pscr.TopOption == PMBStackedTopOptionType.TopCap)
                {
                    ltop = Math.Max(pscr.LeftYTop, pscr.LeftYTop2);
                    rtop = Math.Max(pscr.RightYTop, pscr.RightYTop2);
                }
                else
                {
                    ltop = pscr.LeftYTop;
                    rtop = pscr.RightYTop;
                }
                double topY = Math.Max(Math.Max(ltop, rtop), pscr.CenterYTop);

                // The number of courses between the previous column's bottom and this one sets the
                // phase. An odd count flips it. Example: PrevY 0, bottom -8, height 8 gives -1.
                // Math.Abs is needed because C# keeps the sign, so -1 % 2 is -1.
                double diff = pscr.PrevY - bottom;
                int numblocks = (int)Math.Round(diff / pscr.BlockHeight);
                if (Math.Abs(numblocks % 2) == 1)
                    spacer = !pscr.Spacer;
                else
                    spacer = pscr.Spacer;

                y = bottom;
                pscr.PrevY = y;
                pscr.TopStackY = y;
                pscr.BottomStackY = y;
                pscr.Spacer = !spacer;
                pscr.StackCode = y.ToString("F2");
                pscr.DesignHeight = pscr.CenterYTop - bottom;
                // Unlike the first column, the base test stays on until the base line crosses a
                // course or a spacer course appears.
                checkHalf = true;

                while (y <= topY)
                {
                    // Once the base crosses this course height, base blocks are no longer used for
                    // the rest of the column.
                    if (CheckHalfVisibleBase(pscr.LeftYBase2, pscr.LeftYBase, pscr.RightYBase, pscr.RightYBase2, y)) checkHalf = false;
                    leftCapCO2 = false;
                    leftCapCO1 = false;
                    topCapAlmost = false;
                    double s;
                    if (pscr.TopOption == PMBStackedTopOptionType.TopCap)
                    {
                        s = y + ch;
                        // With a cap, the stack can stop here when every top point is at or below
                        // this course plus the cap height. Outside corners also require the far
                        // second point to be that low.
                        leftCapCO2 = (pscr.LeftYTop <= s && pscr.CenterYTop <= s && pscr.RightYTop <= s) ? true : false;
                        if (pscr.OutsideCornerLeft) leftCapCO2 = leftCapCO2 && (pscr.RightYTop2 <= s) ? true : false;
                        if (pscr.OutsideCornerRight) leftCapCO2 = leftCapCO2 && (pscr.LeftYTop2 <= s) ? true : false;
                    }
                    else
                    {
                        s = y + bh;
                        double t = y + hbh;
                        // A half top block fits when the middle of this course is above both side
                        // tops.
                        leftCapCO1 = pscr.TopHalf && (t > pscr.LeftYTop && t > pscr.RightYTop) ? true : false;
                        // A full top block fits when this course's top passes either side top,
                        // unless the centre still reaches it.
                        topCapAlmost = pscr.TopFull && (s > pscr.LeftYTop || s > pscr.RightYTop) ? true : false;
                        if (topCapAlmost)
                            if (pscr.CenterYTop >= s) topCapAlmost = false;
                    }
                    // Spacer course. It also ends the base-block test and, for the last column,
                    // stops the base half block from being chosen.
                    if (spacer)
                    {
                        pscr.StackCode += "," + name;
                        pscr.TopStackY += bh;
                        pscr.SHeight += bh;
                        spacer = false;
                        checkHalf = false;
                        notLeftRightCap = false;
                        BlockLayout bl = new BlockLayout("-", "", "",
                                        null, BlockLabelType.Normal, name);
                        bl.ColumnIndex = pscr.Index;
                        pscr.BlockLayouts?.Add(bl);
                    }
                    else
                    {
                        // The last column follows the first column's rules, but with a left-end
                        // cap. The base half block is allowed only on a block course before any
                        // spacer or earlier block.
                        if (pscr.Last)
                        {
                            if (pscr.TopOption == PMBStackedTopOptionType.TopCap)
                            {
                                if (pscr.LeftYTop < y + ch && pscr.RightYTop < y + ch)
                                {
                                    PlaceLeftRightCap(ref pscr, "CHl", 0.0, y);
                                }
                                else
                                {
                                    // notLeftRightCap is cleared after each block course below, so
                                    // at most the first block course gets BH.
                                    if (notLeftRightCap && PMBStackedRoutines.Tags.BH0 >= 0)
                                        PlaceBlock(ref pscr, "BH", drawcallback, 0.0, y,
                                                    PMBStackedRoutines.Tags.BH0, SRWLayer.Base);
                                    else
                                        PlaceBlock(ref pscr, "FH", drawcallback, 0.0, y,
                                                    PMBStackedRoutines.Tags.FH0, SRWLayer.Wall);
                                    pscr.TopStackY += bh;
                                    pscr.SHeight += bh;
                                }
                            }
                            else
                            {
                                if (pscr.TopHalf &&
                                        pscr.LeftYTop < (y + hbh) && pscr.RightYTop < (y + hbh))
                                {
                                    PlaceBlock(ref pscr, "TH1", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.THH, SRWLayer.Top);
                                    break;
                                }
                                if (pscr.TopFull &&
                                      pscr.LeftYTop < (y + bh) && pscr.RightYTop < (y + bh))
                                {
                                    PlaceBlock(ref pscr, "TH2", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.TH0, SRWLayer.Top);
                                    break;
                                }
                                if (notLeftRightCap && PMBStackedRoutines.Tags.BH0 >= 0)
                                    PlaceBlock(ref pscr, "BH", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.BH0, SRWLayer.Base);
                                else
                                    PlaceBlock(ref pscr, "FH", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.FH0, SRWLayer.Wall);
                                pscr.TopStackY += bh;
                                pscr.SHeight += bh;
                            }
                            notLeftRightCap = false;
                        }
                        else
                        {
                            // Bottom block course of an interior column. If its top would already
                            // pass the highest point, a two-course top block is used instead of a
                            // base block.
                            if (checkHalf)
                            {
                                if ((pscr.TopOption != PMBStackedTopOptionType.TopCap) && (s > topY))
                                {
                                    PlaceBlock(ref pscr, "T2", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.T00, SRWLayer.Top);
                                    // The T2 case raises TopStackY but not SHeight, unlike the
                                    // base case.
                                    pscr.TopStackY += bh;
                                }
                                else
                                {
                                    // Falls back to the full block when the catalogue has no base
                                    // block.
                                    if (PMBStackedRoutines.Tags.B00 >= 0)
                                        PlaceBlock(ref pscr, "B", drawcallback, 0.0, y,
                                                    PMBStackedRoutines.Tags.B00, SRWLayer.Base);
                                    else
                                        PlaceBlock(ref pscr, "F", drawcallback, 0.0, y,
                                                    PMBStackedRoutines.Tags.F00, SRWLayer.Base);
                                    pscr.TopStackY += bh;
                                    pscr.SHeight += bh;
                                }
                            }
                            else
                            {
                                // Stops without placing a block so the cap after the loop goes on
                                // this course. y is left at this course.
                                if (leftCapCO2 == true)
                                {
                                    break;
                                }
                                // This creates the top half block if the block space is available and cannot have a cap stacked there.
                                else if (leftCapCO1)
                                {
                                    PlaceBlock(ref pscr, "T1", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.T0H, SRWLayer.Top);
                                    break;
                                }
                                // This creates the top two course block if the block space is available and cannot have a cap stacked there.
                                else if (topCapAlmost)
                                {
                                    PlaceBlock(ref pscr, "T2", drawcallback, 0.0, y,
                                                PMBStackedRoutines.Tags.T00, SRWLayer.Top);
                                    break;
                                }
                                // No top condition applies, so a full block is placed and the
                                // climb continues.
                                PlaceBlock(ref pscr, "F", drawcallback, 0.0, y,
                                            PMBStackedRoutines.Tags.F00, SRWLayer.Wall);
                                pscr.TopStackY += bh;
                                pscr.SHeight += bh;
                            }
                        }
                        spacer = true;
                    }
                    y += pscr.BlockHeight;
                }
            }
            // Analysis runs with a cap always end with C00, or C0D when there is no C00. This
            // happens even when the loop ended on a spacer.
            if (analysis && pscr.TopOption == PMBStackedTopOptionType.TopCap)
            {
                if (PMBStackedRoutines.Tags.C00 >= 0)
                    PlaceBlock(ref pscr, "C00", drawcallback, 0.0, y,
                                PMBStackedRoutines.Tags.C00, SRWLayer.Cap);
                else
                    if (PMBStackedRoutines.Tags.C0D >= 0)
                    PlaceBlock(ref pscr, "C0D", drawcallback, 0.0, y,
                                PMBStackedRoutines.Tags.C0D, SRWLayer.Cap);
            }
            else if (!spacer && pscr.TopOption == PMBStackedTopOptionType.TopCap)
            {
                // s is the top a cap would reach if set on the course below y. Each flag records
                // whether that top point reaches it.
                double s = (y - bh) + ch;
                bool leftCO2 = pscr.LeftYTop2 >= s;
                bool leftCO1 = pscr.LeftYTop >= s;
                bool center = pscr.CenterYTop >= s;
                bool rightCO1 = pscr.RightYTop >= s;
                bool rightCO2 = pscr.RightYTop2 >= s;
                // If no top point reaches the cap's top, no cap is placed.
                if (!leftCO2 && !leftCO1 && !center && !rightCO1 && !rightCO2) topCap = false;
                if (topCap)
                {
                    // Left-only means a left point reaches s while the centre and both right
                    // points do not; rightCapCO1 is the mirror case. Example: LeftYTop above s,
                    // centre and right below, gives leftCapCO1.
                    leftCapCO1 = (leftCO1 || leftCO2) && (pscr.CenterYTop <= s && !rightCO1 && !rightCO2) ? true : false;
                    rightCapCO1 = (!leftCO1 && !leftCO2) && (pscr.CenterYTop <= s && (rightCO1 || rightCO2)) ? true : false;
                    // First and last columns always get the left end cap. An interior column gets
                    // an end cap only for a one-sided top, and otherwise the standard cap.
                    if (pscr.First || pscr.Last || leftCapCO1)
                        PlaceLeftRightCap(ref pscr, "CHl", 0.0, y);
                    else
                        if (rightCapCO1)
                        PlaceLeftRightCap(ref pscr, "CHr", pscr.BlockWidth / 2.0, y);
                    else
                    {
                        if (PMBStackedRoutines.Tags.C00 >= 0)
                            PlaceBlock(ref pscr, "C00", drawcallback, 0.0, y,
                                        PMBStackedRoutines.Tags.C00, SRWLayer.Cap);
                        else
                            if (PMBStackedRoutines.Tags.C0D >= 0)
                            PlaceBlock(ref pscr, "C0D", drawcallback, 0.0, y,
                                        PMBStackedRoutines.Tags.C0D, SRWLayer.Cap);
                    }
                }
            }
            // A trailing spacer added a block height that carries no block, so it is taken back.
            // Analysis codes end in "F" and are not corrected.
            if (pscr.StackCode.EndsWith("-")) pscr.SHeight -= pscr.BlockHeight;
        }

        public void SetTopOption(ref PMBStackedTopOptionType topoption,
                                  ref double capheight,
                                  ref bool topfull,
                                  ref bool tophalf)
        {
            // Scans the catalogue in order. The first C00 or C0D sets the cap option and height,
            // clears both top flags and ends the scan, so any cap overrides top blocks seen
            // earlier. Without a cap, topoption keeps the caller's value.
            foreach (WallBlocks blk in GlobalVar.BlocksAvailable)
            {
                if (blk.Blktype == "C00" || blk.Blktype == "C0D")
                {
                    capheight = Util.ConvertUnits_ft_in(blk.Height_M);
                    topoption = PMBStackedTopOptionType.TopCap;
                    topfull = false;
                    tophalf = false;
                    break;
                }
                // These flags are set only when the entry appears before any cap block; after a
                // cap the scan has already stopped.
                if (blk.Blktype == "T00") topfull = true;
                if (blk.Blktype == "T0H") tophalf = true;
            }
        }

        //=========================================================

        public override string SectionStackCode(double designht)
        {
            // Computes the analysis stack code of one standalone column of height designht.
            // Example: with no cap or top blocks, height 8 and designht 16, the spacer phase
            // starts true and the code is "0.00,F,F,F": spacer at 0, full block at 8, spacer at
            // 16.
            PMBStackedCodeRecord pscr = new PMBStackedCodeRecord();
            double blockheight = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double blockwidth = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);
            // Inches only with US units selected as drawing setting 0, and millimetres only with
            // SI units and setting 0.
            pscr.Inches = (GlobalVar.Preferences.DrawingUnitsUs == 0 && Util.EngUnits);
            pscr.Millimeters = (GlobalVar.Preferences.DrawingUnitsSi == 0 && !Util.EngUnits);
            pscr.BlockHeight = blockheight;
            pscr.BlockWidth = blockwidth;
            pscr.VerticalOffset = 0.0;
            pscr.TopOption = PMBStackedTopOptionType.TopBlock2412;
            pscr.CapBlockHeight = 0.0;
            pscr.TopFull = false;
            pscr.TopHalf = false;
            // SetTopOption can switch the option to TopCap and fill the cap height and top flags.
            // Otherwise the TopBlock2412 default above stays.
            SetTopOption(ref pscr.TopOption,
                          ref pscr.CapBlockHeight, ref pscr.TopFull, ref pscr.TopHalf);
            // GlobalVar.BlocksAvailable must hold at least one entry, because its first block
            // supplies the top-block offset and height.
            pscr.TopBlockOffset = Util.ConvertUnits_ft_in(GlobalVar.BlocksAvailable[0].Height_M - GlobalVar.BlocksAvailable[0].TopExpose);
            pscr.TopBlockHeight = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M);
            pscr.Spacer = true;
            pscr.Bottom = 0.0;
            pscr.PrevY = 0.0;
            pscr.SHeight = 0.0;
            pscr.DesignHeight = 0.0;
            pscr.LeftSHeight = 0.0;
            pscr.RightSHeight = 0.0;
            // First and Last false send CreateStackCode down the interior-column branch.
            pscr.First = false;
            pscr.Last = false;
            pscr.Column = false;
            pscr.StackCode = "";
            pscr.TopStackY = 0.0;
            pscr.BottomStackY = 0.0;
            pscr.LeftX = 0.0;
            pscr.RightX = blockwidth;
            // Every top point equals designht and every base point is 0, so the column is flat and
            // the base never crosses a course.
            pscr.LeftYTop = designht;
            pscr.RightYTop = pscr.LeftYTop;
            pscr.CenterYTop = pscr.LeftYTop;
            pscr.LeftYTop2 = pscr.LeftYTop;
            pscr.RightYTop2 = pscr.LeftYTop;
            pscr.LeftYTop3 = pscr.LeftYTop;
            pscr.RightYTop3 = pscr.LeftYTop;
            pscr.LeftYBase = 0.0;
            pscr.RightYBase = 0.0;
            pscr.LeftYBase2 = 0.0;
            pscr.RightYBase2 = 0.0;
            pscr.MinBase = 0.0;
            pscr.InsideCornerLeft = false;
            pscr.InsideCornerRight = false;
            pscr.OutsideCornerLeft = false;
            pscr.OutsideCornerRight = false;
            pscr.NextOutsideCornerLeft = false;
            pscr.PrevOutsideCornerRight = false;
            pscr.DesignHeight = 0.0;
            pscr.Index = 0;
            // No layout list, so CreateStackCode only builds the text.
            pscr.BlockLayouts = null;
            pscr.ElevationIndex = 0;
            CreateStackCode(ref pscr, true);
            return pscr.StackCode;
        }

        //=========================================================
        public override void CreateLayoutBlocks(Section section,
                                                double textHt,
                                                bool drawAll)
        {
            // Builds the same single-column analysis code as SectionStackCode. The height comes
            // from the section's wall height minus the cap offset. The result is stored on the
            // section's design and written out to a file.
            PMBStackedCodeRecord pscr = new PMBStackedCodeRecord();
            double blockheight = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double blockwidth = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);
            pscr.Inches = (GlobalVar.Preferences.DrawingUnitsUs == 0 && Util.EngUnits);
            pscr.Millimeters = (GlobalVar.Preferences.DrawingUnitsSi == 0 && !Util.EngUnits);
            pscr.BlockHeight = blockheight;
            pscr.BlockWidth = blockwidth;
            pscr.VerticalOffset = 0.0;
            pscr.TopOption = PMBStackedTopOptionType.TopBlock2412;
            pscr.CapBlockHeight = 0.0;
            pscr.TopFull = false;
            pscr.TopHalf = false;
            SetTopOption(ref pscr.TopOption,
                          ref pscr.CapBlockHeight, ref pscr.TopFull, ref pscr.TopHalf);
            pscr.TopBlockOffset = Util.ConvertUnits_ft_in(GlobalVar.BlocksAvailable[0].Height_M - GlobalVar.BlocksAvailable[0].TopExpose);
            pscr.TopBlockHeight = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M);
            pscr.Spacer = true;
            pscr.Bottom = 0.0;
            pscr.PrevY = 0.0;
            pscr.SHeight = 0.0;
            pscr.DesignHeight = 0.0;
            pscr.LeftSHeight = 0.0;
            pscr.RightSHeight = 0.0;
            pscr.First = false;
            pscr.Last = false;
            pscr.Column = false;
            pscr.StackCode = "";
            pscr.TopStackY = 0.0;
            pscr.BottomStackY = 0.0;
            pscr.LeftX = 0.0;
            pscr.RightX = blockwidth;
            // The cap offset is subtracted so the stack is laid out to the height below the cap.
            double offset = Util.ConvertUnits_ft_in(
                             section.WallStructure.Geometry.CapOffset);
            pscr.LeftYTop = Util.ConvertUnits_ft_in(
                              section.WallStructure.Geometry.Ht) - offset;
            pscr.RightYTop = pscr.LeftYTop;
            pscr.CenterYTop = pscr.LeftYTop;
            pscr.LeftYTop2 = pscr.LeftYTop;
            pscr.RightYTop2 = pscr.LeftYTop;
            pscr.LeftYTop3 = pscr.LeftYTop;
            pscr.RightYTop3 = pscr.LeftYTop;
            pscr.LeftYBase = 0.0;
            pscr.RightYBase = 0.0;
            pscr.LeftYBase2 = 0.0;
            pscr.RightYBase2 = 0.0;
            pscr.MinBase = 0.0;
            pscr.InsideCornerLeft = false;
            pscr.InsideCornerRight = false;
            pscr.OutsideCornerLeft = false;
            pscr.OutsideCornerRight = false;
            pscr.NextOutsideCornerLeft = false;
            pscr.PrevOutsideCornerRight = false;
            pscr.DesignHeight = 0.0;
            pscr.Index = 0;
            pscr.BlockLayouts = null;
            pscr.ElevationIndex = 0;
            CreateStackCode(ref pscr, true);
            // The result is stored through section.BlockSystem.Design rather than this system's
            // own Design.
            section.BlockSystem.Design.Section.BlockStackCode = pscr.StackCode;
            PrintStackCode(pscr);
        }

        /// <summary>
        /// Writes a header line and the stack code to StackCodes.txt under GlobalVar.DefaultPath.
        /// The StreamWriter constructor used here replaces any existing file, so each call keeps
        /// only the latest code.
        /// </summary>
        void PrintStackCode(PMBStackedCodeRecord pscr)
        {
            System.IO.StreamWriter wf = new
                 System.IO.StreamWriter(GlobalVar.DefaultPath + "\\StackCodes.txt");
            wf.WriteLine("Stack Codes");
            wf.WriteLine(pscr.StackCode);
            wf.Flush();
            wf.Close();
        }
        #endregion
        //=========================================================

        private string ReplaceCode(string sc, string oldcode, string newcode)
        {
            // Replaces a trailing oldcode with newcode; otherwise appends newcode, comma-separated
            // unless sc is empty. Example: ("F,F", "F", "T00") gives "F,T00", and ("", "F", "T00")
            // gives "T00".
            int len = oldcode.Length;
            if (sc.EndsWith(oldcode)) return sc.Remove(sc.Length - len, len) + newcode;
            return (sc == "") ? newcode : sc + "," + newcode;
        }

        /// <summary>
        /// Converted height of the catalogue block at tag, or -1.0 when the tag is negative.
        /// </summary>
        double GetBlockHeight(int tag)
        {
            if (tag >= 0)
                return Util.ConvertUnits_ft_in(GlobalVar.BlocksAvailable[tag].Height_M);
            else
                return -1.0;
        }

        /// <summary>
        /// Builds a top-down-agnostic code for one column of the given height: whole "F" courses
        /// followed by a cap or top token chosen from which tags exist. Example: height 20, block
        /// height 8 gives "F,F" with 4 left over.
        /// </summary>
        private string SingleColumnStackCode(double height)
        {
            string stackBlocks = "";
            double blockHeight = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double blockWidth = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);
            double capHeight2412 = 0.0;
            double capHeight00 = 0.0;
            double topHeight00 = 0.0;
            double topHeight0H = 0.0;
            PMBStackedTopOptionType topOption = PMBStackedTopOptionType.None;
            // Records which top treatment the catalogue supports. A cap takes precedence over top
            // blocks, and the result is None when neither exists.
            if (PMBStackedRoutines.Tags.C00 >= 0 || PMBStackedRoutines.Tags.C0D >= 0)
            {
                topOption = PMBStackedTopOptionType.TopCap;
                capHeight00 = GetBlockHeight(PMBStackedRoutines.Tags.C00);
                capHeight2412 = GetBlockHeight(PMBStackedRoutines.Tags.C0D);
            }
            else if (PMBStackedRoutines.Tags.T00 >= 0)
            {
                topOption = (PMBStackedRoutines.Tags.F0H >= 0) ? PMBStackedTopOptionType.TopHalf :
                                                                 PMBStackedTopOptionType.TopFull;
                topHeight00 = GetBlockHeight(PMBStackedRoutines.Tags.T00);
                topHeight0H = GetBlockHeight(PMBStackedRoutines.Tags.T0H);
            }
            // Shared state: SystemLayout reads PMBStackedRoutines.TopOption when deciding how to
            // look up "T" courses.
            PMBStackedRoutines.TopOption = topOption;
            // Number of whole courses that fit. The fraction is truncated, so the leftover is
            // under one block height.
            int num = (int)Math.Truncate(height / blockHeight);
            double prevHeight = 0.0;
            for (int i = 0; i < num; i++)
            {
                stackBlocks += (stackBlocks == "") ? "F" : ",F";
                prevHeight += blockHeight;
            }
            // With both caps, the leftover decides between them. Example: leftover 4 and a C0D
            // height of 6 gives C00; leftover 7 gives C0D.
            if (PMBStackedRoutines.Tags.C00 >= 0 && PMBStackedRoutines.Tags.C0D >= 0)
            {
                if (height - prevHeight > capHeight2412)
                    stackBlocks += (stackBlocks == "") ? "C0D" : ",C0D";
                else
                    stackBlocks += (stackBlocks == "") ? "C00" : ",C00";
            }
            else if (PMBStackedRoutines.Tags.C00 >= 0 && PMBStackedRoutines.Tags.C0D < 0)
            {
                // With only C00, a leftover taller than the cap gets one more full course before
                // the cap. Example: leftover 4 and cap height 3 gives "F,F,F,C00".
                if (height - prevHeight > capHeight00)
                {
                    stackBlocks += (stackBlocks == "") ? "F" : ",F";
                    stackBlocks += (stackBlocks == "") ? "C00" : ",C00";
                    prevHeight += blockHeight;
                }
                else
                    stackBlocks += (stackBlocks == "") ? "C00" : ",C00";
            }
            else if (PMBStackedRoutines.Tags.C00 < 0 && PMBStackedRoutines.Tags.C0D >= 0)
            {
                // When the height is an exact multiple of the block height, the last full course
                // becomes the cap instead of adding one above.
                if (CydaZo.Routines.Routines.EQ(height, (num * blockHeight)))
                    stackBlocks = ReplaceCode(stackBlocks, "F", "C0D");
                else
                    stackBlocks += (stackBlocks == "") ? "C0D" : ",C0D";
            }
            else if (PMBStackedRoutines.Tags.T00 >= 0)
            {
                // With a half top available, a leftover no taller than it takes the half top. An
                // exact multiple still turns the last full course into T00.
                if (PMBStackedRoutines.Tags.T0H >= 0)
                {
                    if (height - prevHeight > topHeight0H)
                    {
                        if (CydaZo.Routines.Routines.EQ(height, (num * blockHeight)))
                            stackBlocks = ReplaceCode(stackBlocks, "F", "T00");
                        else
                            stackBlocks += (stackBlocks == "") ? "T00" : ",T00";
                    }
                    else
                    {
                        if (CydaZo.Routines.Routines.EQ(height, (num * blockHeight)))
                            stackBlocks = ReplaceCode(stackBlocks, "F", "T00");
                        else
                            stackBlocks += (stackBlocks == "") ? "T0H" : ",T0H";
                    }
                }
                else
                {
                    if (CydaZo.Routines.Routines.EQ(height, (num * blockHeight)))
                        stackBlocks = ReplaceCode(stackBlocks, "F", "T00");
                    else
                        stackBlocks += (stackBlocks == "") ? "T00" : ",T00";
                }
            }
            else if (CydaZo.Routines.Routines.GT(height, (num * blockHeight)))
            {
                // With no caps or top blocks, any leftover height adds a plain "T" course.
                stackBlocks += (stackBlocks == "") ? "T" : ",T";
            }
            return stackBlocks;
        }

        //#########################################################
        //#########################################################

        #region Public Overrides

        //=========================================================
        public override void SystemLayout(TCalcMode calc)
        {
            // Lays out the wall. A new calculation rebuilds the rows course by course from the
            // top; otherwise the existing structures are recalculated. In both cases it ends in
            // the design's FinishLayout, unless the reinforced check below returns early.
            if (Design == null) return;
            // A recalculation, or a missing wall structure, first rebuilds the wall through the
            // gravity design.
            if ((calc == TCalcMode.cmReCalc) || (Design.Section.WallStructure == null))
            {
                ((GravityDesign)Design).ReBuildWall(Design.Section.WallStructure);
            }
            if (calc == TCalcMode.cmNewCalc)
            {
                // A new calculation discards the current rows before adding courses.
                Design.Section.WallStructure.WallRows.Clear();
                double topoff = Design.Section.WallStructure.Geometry.BaseBlockOffset;
                double height = Design.Section.WallStructure.Geometry.Ht;
                double tanbat = Math.Tan(Design.WallStructureRef.Geometry.Batter);
                double capoff = Design.Section.WallStructure.Geometry.CapOffset;
                // The face offset per unit height uses batter plus tilt. Each course's x origin is
                // its elevation times this tangent.
                tanbat = Math.Tan(Design.WallStructureRef.Geometry.Batter +
                                              Design.WallStructureRef.Geometry.Tilt);
                // The cap offset is removed so the courses fill the height below the cap.
                string scode = SingleColumnStackCode(Util.ConvertUnits_ft_in(height - capoff));
                string[] scs = scode.Split(',');
                // Reversed so index 0 is the top course. The loop then works downward and can
                // require each lower block to be at least as deep as the one above.
                Array.Reverse(scs);
                // Elevation of the top course: one face-block height for each course below it.
                double topY = (scs.Length - 1) * GlobalVar.FaceBlockHeight;
                int bKi = 0;
                double mindepth = 0.0;
                int j = 0;
                string sc = "";
                for (int i = 0; i < scs.Length; i++)
                {
                    sc = scs[i];
                    // Empty tokens come from an empty code split on commas and are skipped.
                    if (string.IsNullOrEmpty(sc)) continue;
                    // The bottom course is always looked up as a base block, whatever the code
                    // says.
                    if (i == scs.Length - 1) sc = "B";
                    string prefix = sc.Substring(0, 1);
                    Row newRow = null;
                    // Cap codes, and top codes under the TopBlock2412 option, are matched by their
                    // full code; other courses only by their first letter.
                    if (prefix == "T" && PMBStackedRoutines.TopOption == PMBStackedTopOptionType.TopBlock2412)
                    {
                        newRow = FindBlock(sc, mindepth);
                    }
                    else
                    {
                        if (prefix == "C")
                        {
                            newRow = FindBlock(sc, mindepth);
                        }
                        else
                        {
                            // If no block of that letter is deep enough, the course falls back to
                            // a full "F" block.
                            newRow = FindBlock(prefix, mindepth);
                            if (newRow == null)
                            {
                                sc = "F";
                                prefix = "F";
                                newRow = FindBlock(prefix, mindepth);
                            }
                        }
                    }
                    // j counts courses actually placed. It also indexes the WallStructure added
                    // for each course and that course's row in it.
                    if (newRow != null)
                    {
                        // A cap at the top sits one face-block height lower in x than its
                        // elevation implies, so its x offset uses topY minus one block height.
                        if (j == 0 && prefix == "C")
                        {
                            newRow.BlockOrigin = new PointF(
                                  (float)((topY - GlobalVar.FaceBlockHeight) * tanbat), (float)topY);
                            newRow.Blocks[0].BlockOrigin = newRow.BlockOrigin;
                            newRow.Slope = newRow.Blocks[0].Slope;
                            newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                            newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                            newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                            newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                            newRow.Granular_M = newRow.Blocks[0].Granular_M;
                            // Each course adds a WallStructure cloned from the current one. The
                            // top course's row goes in WallStructures[0].
                            Design.Section.WallStructures.Add(new WallStructure(
                                                  Design.Section.WallStructure,
                                                  Design.Section.DesignMethod));
                            Design.Section.WallStructures[0].WallRows.Add(newRow);
                            Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor =
                                  GlobalVar.AllVendors[CydaZo.Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[0].WallRows[0].CopyBlock(newRow.Blocks[0]);
                            Design.WallStructureRef = Design.Section
                                               .WallStructures[Design.Section.WallStructures.Count - 1];
                            // Design height is measured from the top of the wall down to this
                            // course's origin.
                            Design.WallStructureRef.Geometry.DesignHt =
                                 Design.WallStructureRef.Geometry.Ht -
                                 newRow.BlockOrigin.Y;
                            if (GlobalVar.Gravity)
                                Design.Calculate(TCalcMode.cmNewCalc);
                            mindepth = newRow.Depth_M;
                        }
                        else
                        {
                            // A non-cap top course takes its x offset from its own elevation and
                            // also becomes the section's current structure.
                            if (j == 0 && (prefix == "T" || prefix == "F" || prefix == "B"))
                            {
                                newRow.Blocks[0].BlockOrigin = new PointF((float)(topY * tanbat), (float)topY);
                                newRow.BlockOrigin = newRow.Blocks[0].BlockOrigin;
                                newRow.Height_M = newRow.Blocks[0].Height_M;
                                newRow.Length = newRow.Blocks[0].Depth_M;
                                newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                                newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                                newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                                newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                                newRow.Granular_M = newRow.Blocks[0].Granular_M;
                                Design.Section.WallStructures.Add(new WallStructure(
                                                      Design.Section.WallStructure,
                                                      Design.Section.DesignMethod));
                                Design.Section.WallStructures[0].WallRows.Add(newRow);
                                Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor =
                                GlobalVar.AllVendors[CydaZo.Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                                Design.Section.WallStructures[0].WallRows[0].CopyBlock(newRow.Blocks[0]);
                                Design.Section.WallStructure = Design.Section
                                               .WallStructures[Design.Section.WallStructures.Count - 1];
                                Design.WallStructureRef = Design.Section.WallStructure;
                                Design.WallStructureRef.Geometry.DesignHt =
                                     Design.WallStructureRef.Geometry.Ht -
                                     newRow.BlockOrigin.Y;
                                if (GlobalVar.Gravity)
                                    Design.Calculate(TCalcMode.cmNewCalc);
                                mindepth = newRow.Depth_M;
                            }
                            else
                            {
                                // Density is accumulated as density times depth times height, then
                                // divided by depth times row height. With one block of equal
                                // height this returns the block's density. Example: density 2,
                                // depth 1, height 0.5 gives 1.0 / 0.5 = 2.
                                double density_M = 0.0;
                                double depth_M = 0.0;
                                // Moves down by this block's height before computing the origin,
                                // so topY becomes this course's elevation.
                                topY -= newRow.Blocks[0].Height_M;

                                // Calculate the origin.
                                newRow.BlockOrigin = new PointF((float)(topY * tanbat), (float)topY);
                                newRow.Blocks[0].BlockOrigin = newRow.BlockOrigin;

                                // Calculate the depth_m.
                                depth_M += newRow.Blocks[0].Depth_M;

                                // Calculate Granular_V.
                                newRow.Granular_V = newRow.Blocks[0].Granular_V;

                                // Calculate density_m.
                                density_M += newRow.Blocks[0].Density_M * newRow.Blocks[0].Depth_M * newRow.Blocks[0].Height_M;

                                // Copy the Center of Gravity.
                                newRow.CenterOfGravity_M = newRow.Blocks[0].CenterOfGravity_M;

                                // Copy Concrete_Vol to the new row.
                                newRow.Concrete_Vol = newRow.Blocks[0].Concrete_Vol;

                                // Copy Concrete_Density to the new row.
                                newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;

                                // Copy Granular_m
                                newRow.Granular_M = newRow.Blocks[0].Granular_M;

                                // Copy the Slope and Intercept_m data.
                                newRow.Slope = GlobalVar.FaceBlocks[0].Slope;
                                newRow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                                newRow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                                newRow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;

                                // Calculate final depth and density.
                                newRow.Density_M = density_M / (depth_M * newRow.Height_M);
                                newRow.Length = depth_M;

                                // Copy the block name.
                                newRow.BlockName = newRow.Blocks[0].BlockName;
                                newRow.LongName = newRow.Blocks[0].LongName;
                                newRow.MetricName = newRow.Blocks[0].MetricName;

                                // Copy the slope and intercept info.
                                newRow.Slope = newRow.Blocks[0].Slope;
                                newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                                newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                                newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                                // The new structure becomes both the section's current structure
                                // and the design reference before its rows are filled.
                                Design.Section.WallStructures
                                     .Add(new WallStructure(Design.Section.WallStructure,
                                              Design.Section.DesignMethod));
                                Design.Section.WallStructure = Design.Section
                                              .WallStructures[Design.Section.WallStructures.Count - 1];
                                Design.WallStructureRef = Design.Section.WallStructure;
                                // Structure j takes a copy of the previous structure's rows and
                                // then gains the new row, so each structure holds the wall from
                                // the top down to course j.
                                Design.Section.WallStructures[j].WallRows =
                                    CydaZo.Routines.Routines.CopyRows(Design.Section.WallStructures[j - 1].WallRows);
                                newRow.Vendor = GlobalVar.AllVendors[CydaZo.Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                                Design.Section.WallStructures[j].WallRows.Add(newRow);

                                // Height from the wall top to this course, used as the height in
                                // the length-to-height ratio.
                                double desired = Design.WallStructureRef.Geometry.Ht -
                                   Design.Section.WallStructures[j].WallRows[j].BlockOrigin.Y;
                                if (GlobalVar.Gravity)
                                {
                                    // Only full and base courses are checked for the minimum
                                    // ratio; top and cap courses keep their block.
                                    if (sc.Substring(0, 1) == "F")
                                    {
                                        bKi = AdjustForMinLH("F", j, newRow, desired, mindepth);
                                    }
                                    else if (sc.Substring(0, 1) == "B")
                                    {
                                        bKi = AdjustForMinLH("B", j, newRow, desired, mindepth);
                                    }
                                }
                                // pk is the retry counter NewCalcMethod starts from, and the
                                // target passed to CopyWallStructures.
                                int pk = 0;
                                ((GravityDesign)Design).CopyWallStructures(j, pk);
                                // Retries the gravity calculation for this course, stepping
                                // through blocks from the index AdjustForMinLH chose.
                                if (GlobalVar.Gravity && (sc.Substring(0, 1) == "F" ||
                                                          sc.Substring(0, 1) == "B"))
                                    NewCalcMethod("" + sc.Substring(0, 1), bKi, j, pk);
                            }
                        }
                        // The next lower course must be at least as deep as this course's row.
                        mindepth = Design.Section.WallStructures[j].WallRows[j].Length;
                        j++;
                    }
                }
                // Geometry points come from the last structure added, which holds every course.
                int key = Design.Section.WallStructures.Count - 1;
                Design.Section.WallStructure.GeoPts
                            .Copy(Design.Section.WallStructures[key].GeoPts);
                // Leveling-pad walls copy soil blocks by a separate routine.
                if (CydaZo.Routines.Routines.GetCalcLevelingPad(Design.WallStructureRef))
                {
                    ((GravityDesign)Design).CopySoilBlocksLevelingPad();
                }
                else
                {
                    ((GravityDesign)Design).CopySoilBlocks();
                }
                // The last structure, holding all courses, becomes the current one. Its design
                // height runs to the origin of the lowest row.
                Design.Section.WallStructure = Design.Section
                                                     .WallStructures[Design.Section.WallStructures.Count - 1];
                Design.Section.WallStructure.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht -
                    Design.WallStructureRef.WallRows[Design.WallStructureRef.WallRows.Count - 1].BlockOrigin.Y;
                // Without gravity, a trial gravity design is still run. If it passes and
                // reinforcing is neither forced nor needed by the base-to-height check, the method
                // returns before FinishLayout is called.
                if (!GlobalVar.Gravity)
                {
                    Design t = new GravityDesign(Design.Section);
                    bool passed = t.Calculate(TCalcMode.cmNewCalc);
                    // Forced reinforcing or a failed base-to-height check overrides a passing
                    // trial.
                    if (Design.Section.ForceReinforcing ||
                            !CydaZo.Routines.Routines.CheckBaseToHeight(Design.Section.WallStructure))
                        passed = false;
                    if (passed) return;
                    GlobalVar.Gravity = false;
                    Design.WallStructureRef = Design.Section.WallStructure;
                    foreach (Reinforcing rft in Design.WallStructureRef.Reinforcing)
                        CydaZo.Routines.Routines.UpdateReinforcing(rft);
                    // The reinforced design is calculated new, the top of wall is checked, and
                    // then it is recalculated over the full wall height.
                    Design.WallStructureRef.CalcMode = TCalcMode.cmNewCalc;
                    Design.Calculate(TCalcMode.cmNewCalc, Design.WallStructureRef.Reinforcing);
                    CydaZo.Routines.Routines.CheckTopOfWall(Design.Section, Design.WallStructureRef);
                    Design.WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                    Design.WallStructureRef.Geometry.DesignHt =
                            Design.Section.WallStructure.Geometry.Ht;
                    Design.Calculate(TCalcMode.cmReCalc, Design.WallStructureRef.Reinforcing);
                    Design.CalcGeometry(Design.Section.WallStructure.Geometry.Ht);
                }
            }
            else
            {
                // Recalculation path. The reinforced design is recalculated at full height, while
                // the gravity design recalculates each staged structure in turn.
                Design.WallStructureRef = Design.Section.WallStructure;
                if (!GlobalVar.Gravity)
                {
                    Design.WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                    CydaZo.Routines.Routines.CheckTopOfWall(Design.Section, Design.WallStructureRef);
                    Design.WallStructureRef.Geometry.DesignHt =
                            Design.Section.WallStructure.Geometry.Ht;
                    Design.Calculate(TCalcMode.cmReCalc, Design.WallStructureRef.Reinforcing);
                    Design.CalcGeometry(Design.Section.WallStructure.Geometry.Ht);
                }
                else
                {
                    // Each structure i is made current and measured to its own row i before
                    // recalculating.
                    for (int i = 0; i < Design.Section.WallStructures.Count; i++)
                    {
                        Design.Section.WallStructure = Design.Section.WallStructures[i];
                        Design.WallStructureRef = Design.Section.WallStructure;
                        Design.WallStructureRef.Geometry.DesignHt =
                            Design.Section.WallStructure.Geometry.Ht -
                            Design.WallStructureRef.WallRows[i].BlockOrigin.Y;
                        Design.Calculate(TCalcMode.cmReCalc);
                    }
                }
            }
            // The layout is finished by whichever design type matches the gravity setting.
            if (GlobalVar.Gravity)
                ((GravityDesign)Design).FinishLayout();
            else
                ((ReinforcedDesign)Design).FinishLayout();
        }

        /// <summary>
        /// Retries Design.Calculate, swapping row k's block until the calculation passes or j
        /// reaches 4. Calculate is tested before j, so from j 0 it runs up to five times with four
        /// swaps in between. It moves to the next catalogue entry only when that entry is an
        /// extender of the same prefix; otherwise it reinstalls the current one.
        /// </summary>
        private void NewCalcMethod(string prefix, int blocki, int k, int j)
        {
            if (Design == null) return;
            while (!Design.Calculate(TCalcMode.cmNewCalc) && j < 4)
            {
                PointF origin = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;
                // blocki + 1 must stay inside the catalogue before the next entry's type is read.
                if (blocki < GlobalVar.BlocksAvailable.Count - 1 &&
                    StackedSystemRoutines.CheckForExtender(GlobalVar.BlocksAvailable[blocki+1].Blktype,
                                                           prefix[0]))
                {
                    blocki++;
                    // The old block's depth and density are subtracted before removal and the new
                    // block's added after, keeping the row totals in step with its single block.
                    Design.Section.WallStructures[k].WallRows[k].Length -=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M -=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Add(
                        new WallBlocks((WallBlocks)GlobalVar.BlocksAvailable[blocki]));
                    Design.Section.WallStructures[k].WallRows[k].BlockName =
                        GlobalVar.BlocksAvailable[blocki].BlockName;
                    Design.Section.WallStructures[k].WallRows[k].Length +=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M +=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                }
                else
                {
                    // No further extender: the same catalogue block is reinstalled, which resets
                    // the row's totals and block copy without changing the name.
                    Design.Section.WallStructures[k].WallRows[k].Length -=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M -=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Add(
                        new WallBlocks((WallBlocks)GlobalVar.BlocksAvailable[blocki]));
                    Design.Section.WallStructures[k].WallRows[k].Length +=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M +=
                        Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                }
                // Restores the position saved before the swap, then refreshes the row's fields
                // from the new block.
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = origin;
                Design.Section.WallStructures[k].WallRows[k]
                      .CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                Design.Section.WallStructures[k].WallRows[k].Granular_V =
                    Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;
                // Counts this attempt toward the limit of four swaps.
                j++;
            }
        }
        #endregion
    }
    #endregion
}
