/*
 * Lays out a stacked gravity wall for one section in two steps: it first describes the wall as a
 * comma-separated stack code, then turns that code into wall rows that the chosen design
 * recalculates. CreateLayoutBlocks fills a MagnumStoneStackCodeRecord with block sizes and wall
 * heights. It has CreateStackCode walk the column from bottom to top, emitting one entry per
 * course, then stores the result on the section and writes it to StackCode.txt. SystemLayout reads
 * the stored code from top to bottom, picks an available block for each entry with FindBlock, and
 * builds one wall structure per row. AdjustForMinLH and NewCalcMethod swap a row's block for
 * another of the same type letter when the row's depth-to-height ratio or the design calculation
 * falls short. State is shared through the Design object and the GlobalVar lists, so a
 * new-calculation SystemLayout needs the stack code that CreateLayoutBlocks stored.
 */
using CydaZo.Routines;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace CydaZo.Systems
{
    /// <summary>
    /// Block system for stacked units whose design is chosen from the section's design method;
    /// CreateStackCode can also draw each code it places through a callback.
    /// </summary>
    public class MagnumStoneSystem : BlockSystem
    {
        /// <summary>
        /// The vendor block and gravity globals are set on every construction, before the design is
        /// chosen. When the design method is neither of the two tested here, this constructor
        /// assigns no Design.
        /// </summary>
        public MagnumStoneSystem(Section section) : base()
        {

            GlobalVar.VendorBlockID = TBlockID.MS_Stacked;
            GlobalVar.Gravity = true;
            if (section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
            {
                Design = new GravityNCMA97(section);
                return;
            }
            if (section.DesignMethod == TDesignMethod.AASHTO_LRFD_2020)
            {
                Design = new GravityLrfd2020Design(section);
                return;
            }
        }

        #region DrawWallUnits

        /// <summary>
        /// Scans GlobalVar.BlocksAvailable in list order and returns a fresh one-block row for the
        /// first block whose type starts with code and whose depth is at least depth. Returns null
        /// when none qualifies. Every Blktype must be at least as long as code, because Substring
        /// throws otherwise. SystemLayout passes the previous row's depth, so each row found is at
        /// least as deep as the row above it.
        /// </summary>
        private Row FindBlock(string code, double depth)
        {
            int cLength = code.Length;
            foreach (var wallBlock in GlobalVar.BlocksAvailable)
            {
                if (code == wallBlock.Blktype.Substring(0, cLength))
                {
                    if (wallBlock.Depth_M >= depth)
                    {
                        // The row gets its own Blocks list holding a single WallBlocks wrapper,
                        // and its Depth_M is copied from that block.
                        var r = new Row(wallBlock);
                        r.Blocks = new List<BlockRec>();
                        r.Blocks.Add(new WallBlocks(wallBlock));
                        r.Depth_M = wallBlock.Depth_M;
                        return r;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the single block of row k in structure k with a block of the same type letter,
        /// chosen against designHt and MinLh. Returns the index of the block now used, so
        /// NewCalcMethod can continue from it. Without a Design it changes nothing and returns 0.
        /// Row k of structure k is the row SystemLayout has just added, because structure k holds
        /// rows 0 through k.
        /// </summary>
        private int AdjustForMinLH(string prefix, int k, Row newRow, double designHt, double mindepth)
        {
            if (Design == null)
            {
                return 0;
            }
            // Saved so the replacement block can be put back at the same position after the swap.
            var origin = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;

            // The starting candidate is the first block with the prefix letter that is at least
            // mindepth deep. If none qualifies, the index stays 0.
            int blockIndex = 0;
            for (int i = 0; i < GlobalVar.BlocksAvailable.Count; i++)
            {
                if (GlobalVar.BlocksAvailable[i].Blktype.Substring(0, 1) == prefix && GlobalVar.BlocksAvailable[i].Depth_M >= mindepth)
                {
                    blockIndex = i;
                    break;
                }
            }

            // Searches further only when newRow is too shallow for its height. For example, a row
            // 5 deep against a designHt of 10 gives 0.5, which triggers the search when MinLh is
            // 0.6. Otherwise the starting candidate found above is installed as is.
            if ((newRow.Length / designHt) < GlobalVar.Preferences.MinLh)
            {

                // Walks forward through the list while the type letter still matches. It steps
                // into the deeper search only from a block whose depth equals the row's current
                // Length; any other block just advances the index by one.
                while (blockIndex < GlobalVar.BlocksAvailable.Count - 1)
                {
                    var testRow = GlobalVar.BlocksAvailable[blockIndex];
                    if (testRow.Blktype.Substring(0, 1) != prefix) break;
                    if (testRow.Depth_M == Design.Section.WallStructures[k].WallRows[k].Length)
                    {
                        testRow = GlobalVar.BlocksAvailable[blockIndex];
                        if (testRow.Blktype.Substring(0, 1) != prefix) break;
                        // From the matching block, keeps stepping while the ratio stays below
                        // MinLh. With designHt 10, MinLh 0.7 and following same-letter depths 6
                        // and 8, it passes 6 (ratio 0.6) and stops at 8 (ratio 0.8).
                        if ((testRow.Depth_M / designHt) < GlobalVar.Preferences.MinLh)
                        {
                            do
                            {
                                if (blockIndex >= GlobalVar.BlocksAvailable.Count - 1) break;
                                blockIndex++;
                                testRow = GlobalVar.BlocksAvailable[blockIndex];
                                // A step onto a block of another letter is undone, so the last
                                // same-letter block is kept even when its ratio is still short.
                                if (testRow.Blktype.Substring(0, 1) != prefix)
                                {
                                    blockIndex--;
                                    break;
                                }
                                if ((testRow.Depth_M / designHt) >= GlobalVar.Preferences.MinLh) break;
                            } while (testRow.Blktype.Substring(0, 1) == prefix);
                            // The outer walk ends once this inner search has run, whether or not
                            // MinLh was met.
                            break;
                        }
                    }
                    // The last list entry is never stepped past, so blockIndex stays a valid
                    // index.
                    if (blockIndex >= GlobalVar.BlocksAvailable.Count - 1) break;
                    blockIndex++;
                }
            }

            //replaceBlock

            Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            // Row Length and Density_M are updated by taking out the old block's share and adding
            // the new block's. Because the row holds a single block, they end up equal to the new
            // block's values whenever they matched the old block before.
            Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            // The old block is removed before the new one is added, so the new block becomes
            // Blocks[0].
            Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blockIndex]));
            Design.Section.WallStructures[k].WallRows[k].BlockName = GlobalVar.BlocksAvailable[blockIndex].BlockName;
            Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            // Restores the saved position, then CopyBlock and Granular_V refresh the row's own
            // fields from the new block.
            Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = origin;
            Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;

            return blockIndex;
        }

        /// <summary>
        /// Returns true when the base heights on the left and on the right lie on opposite sides of
        /// thisy: some left base above and some right base below it, or the reverse. For example,
        /// left bases 2 and 2, right bases 0 and 0 and thisy 1 give true. If all four equal thisy,
        /// every test is false and so is the result. CreateStackCode uses this to end the base run
        /// at a course where the ground steps across the column.
        /// </summary>
        private bool CheckHalfVisibleBase(double lefty2, double lefty, double righty, double righty2, double thisy)
        {
            bool left = lefty2 > thisy || lefty > thisy;
            bool left2 = lefty2 < thisy || lefty < thisy;
            bool right = righty > thisy || righty2 > thisy;
            bool right2 = righty2 < thisy || righty < thisy;
            return (left && right2) || (left2 && right);
        }

        #endregion DrawWallUnits

        /// <summary>
        /// Appends code to the stack code. When a drawing callback is given and index is not
        /// negative, it also draws the available block at that index, at the column's left edge
        /// plus xoff and at height thisy. The record is passed by ref so the appended code reaches
        /// the caller's record.
        /// </summary>
        private void PlaceBlock(ref MagnumStoneStackCodeRecord mscr, string code, DrawMagnumStoneBlock drawcallback, double xoff, double thisy, int index)
        {
            mscr.StackCode += "," + code;
            if (drawcallback != null && index >= 0)
            {
                // index must lie within GlobalVar.BlocksAvailable; the null test only covers an
                // empty slot.
                var b = GlobalVar.BlocksAvailable[index];
                if (b != null)
                {
                    var p = new PointD((float)(mscr.LeftX + xoff), (float)thisy);
                    drawcallback(p, 0, b.DrawingName, b.LayerName, 0.09f, 0);
                }
            }
        }

        /// <summary>
        /// Builds the stack code for one column: the bottom elevation with two decimals, then one
        /// entry per course going up. A spacer course is written as "-" and a unit course as a
        /// block code. Courses alternate between spacer and unit, and the starting phase is chosen
        /// so neighbouring columns alternate at equal elevations. First and Last mark the end
        /// columns, which use their own codes. The walk stops early at a top block, and a cap code
        /// may be added at the end when TopOption is TopCap.
        /// </summary>
        public void CreateStackCode(ref MagnumStoneStackCodeRecord mscr, DrawMagnumStoneBlock drawcallback)
        {
            // Half a block width; only a right-hand half cap is shifted by it.
            var FaceSetback = mscr.BlockWidth / 2;
            var FaceBlockHeight = mscr.BlockHeight;
            var halffaceheight = mscr.BlockHeight / 2;
            // Thresholds for the top tests. A cap fits when the wall tops are below a quarter
            // block above a course, a half top block when they are below half a block, and a full
            // top block when they are below a whole block.
            var quarterheight = mscr.BlockHeight / 4;
            double y, maxy;
            double bottom = 0;
            double topOffset = 0;

            bool spacer = mscr.Spacer;

            bool visible = true;
            bool half = false;
            bool halfCenter = false;
            bool fullCenter = false;

            bool leftYellow = false;
            bool rightYellow = false;
            bool first = true;
            // Cleared later when no top height reaches the cap line, which suppresses the final
            // cap.
            bool TopOpt = mscr.TopOption == MagnumStoneTopOptionType.TopCap;

            // The first column takes its bottom from MinBase plus VerticalOffset. Other columns
            // keep the Bottom already on the record and only re-snap it.
            if (mscr.First)
            {
                // Snaps the bottom to the highest course line at or below MinBase that lies a
                // whole number of block heights from MinBase + VerticalOffset. With MinBase 0,
                // VerticalOffset 0.3 and BlockHeight 1, the bottom becomes -0.7. BlockHeight must
                // be positive, or these loops never end.
                mscr.Bottom = mscr.MinBase + mscr.VerticalOffset;
                while (mscr.Bottom < mscr.MinBase)
                {
                    mscr.Bottom += mscr.BlockHeight;
                }

                while (mscr.Bottom > mscr.MinBase)
                {
                    mscr.Bottom -= mscr.BlockHeight;
                }
                bottom = mscr.Bottom;

                // Side stack heights are measured from the snapped bottom; DesignHeight below is
                // measured to the centre top.
                mscr.LeftSHeight = mscr.LeftYTop - bottom;
                mscr.RightSHeight = mscr.RightYTop - bottom;

                // The column is walked up to the highest of its three tops, so the whole top
                // profile is covered.
                maxy = Math.Max(Math.Max(mscr.LeftYTop, mscr.RightYTop), mscr.CenterYTop);

                y = bottom;
                mscr.PrevY = y;
                mscr.TopStackY = y;
                mscr.BottomStackY = y;

                // The record keeps the opposite of this column's starting phase, so the next
                // column starts staggered against this one.
                mscr.Spacer = !spacer;
                // The stack code always begins with the bottom elevation; SystemLayout strips this
                // entry before reading block codes.
                mscr.StackCode = y.ToString("F2");

                mscr.DesignHeight = mscr.CenterYTop - bottom;
                // Each pass is one course: y rises by one block height per pass. The bound is
                // inclusive, so a course that starts exactly at maxy is still emitted.
                while (y <= maxy)
                {
                    // A spacer course adds only "-" to the code and one course height to
                    // TopStackY.
                    if (spacer)
                    {
                        mscr.StackCode += ",-";
                        mscr.TopStackY += FaceBlockHeight;
                        spacer = false;
                    }
                    else
                    {
                        // With caps, a course whose left and right tops both lie below a quarter
                        // block above it takes a right half cap code, and the walk continues.
                        // Otherwise the course takes a base-type unit.
                        if (mscr.TopOption == MagnumStoneTopOptionType.TopCap)
                        {
                            if (mscr.LeftYTop < y + quarterheight && mscr.RightYTop < y + quarterheight)
                            {
                                PlaceBlock(ref mscr, "CHr", drawcallback, 0, y, MagnumStoneRoutines.Tags.C01);
                            }
                            else
                            {
                                // visible is true only on the very first pass, so only the bottom
                                // course can be BH, and only when it is not a spacer; higher units
                                // are FH.
                                if (visible)
                                {
                                    PlaceBlock(ref mscr, "BH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H01);
                                }
                                else
                                {
                                    PlaceBlock(ref mscr, "FH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H00);
                                }
                                mscr.TopStackY += FaceBlockHeight;
                            }
                        }
                        else
                        {
                            // Without caps, a top block ends the column. The half top is used when
                            // both side tops are within half a block of this course, otherwise the
                            // full top when both are within a whole block. The half test runs
                            // first, so it wins when both fit.
                            if (mscr.TopHalf && mscr.LeftYTop < y + halffaceheight && mscr.RightYTop < y + halffaceheight)
                            {
                                PlaceBlock(ref mscr, "TH1", drawcallback, 0, y, MagnumStoneRoutines.Tags.T01);
                                break;
                            }
                            if (mscr.TopFull && mscr.LeftYTop < y + FaceBlockHeight && mscr.RightYTop < y + FaceBlockHeight)
                            {
                                PlaceBlock(ref mscr, "TH2", drawcallback, 0, y, MagnumStoneRoutines.Tags.T03);
                                break;
                            }
                            if (visible)
                            {
                                PlaceBlock(ref mscr, "BH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H01);
                            }
                            else
                            {
                                PlaceBlock(ref mscr, "FH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H00);
                            }
                            mscr.TopStackY += FaceBlockHeight;
                        }
                        // The next course will be a spacer.
                        spacer = true;
                    }
                    y += mscr.BlockHeight;
                    // Cleared after every pass, whether spacer or unit.
                    visible = false;
                }
            }
            else
            {
                // Non-first columns start from the Bottom already on the record;
                // CreateLayoutBlocks sets it to 0.
                while (mscr.Bottom < mscr.MinBase)
                {
                    mscr.Bottom += mscr.BlockHeight;
                }

                while (mscr.Bottom > mscr.MinBase)
                {
                    mscr.Bottom -= mscr.BlockHeight;
                }
                bottom = mscr.Bottom;

                mscr.LeftSHeight = mscr.LeftYTop - bottom;
                mscr.RightSHeight = mscr.RightYTop - bottom;

                maxy = Math.Max(Math.Max(mscr.LeftYTop, mscr.RightYTop), mscr.CenterYTop);
                // Keeps the spacer alternation aligned by elevation, using the number of block
                // heights between the previous column's bottom and this one. With PrevY 0, bottom
                // -1 and BlockHeight 1, the count is 1 (odd), so the stored phase is inverted.
                // Since the stored phase is already the inverse of the previous column's start,
                // the course at the previous bottom elevation gets the opposite of the previous
                // column. Math.Abs handles a negative remainder when this bottom is higher.
                if (Math.Abs(Convert.ToInt32(Math.Round((mscr.PrevY - bottom) / mscr.BlockHeight) % 2)) == 1)
                {
                    spacer = !mscr.Spacer;
                }
                else
                {
                    spacer = mscr.Spacer;
                }

                y = bottom;
                mscr.PrevY = y;
                mscr.TopStackY = y;
                mscr.BottomStackY = y;

                // Stored inverted for the next column, as in the first-column branch.
                mscr.Spacer = !spacer;
                mscr.StackCode = y.ToString("F2");
                mscr.DesignHeight = mscr.CenterYTop - bottom;
                // first marks the courses before the first spacer; only the last column reads it.
                first = true;
                while (y <= maxy)
                {
                    // A straddling base ends the base run for this course and all later ones,
                    // since nothing sets visible back to true.
                    if (CheckHalfVisibleBase(mscr.LeftYBase2, mscr.LeftYBase, mscr.RightYBase, mscr.RightYBase2, y))
                    {
                        visible = false;
                    }
                    half = false;
                    halfCenter = false;
                    fullCenter = false;

                    // half means all three tops sit at or below a quarter block above this course.
                    // The walk then stops at the next unit course without placing anything.
                    if (mscr.TopOption == MagnumStoneTopOptionType.TopCap)
                    {
                        topOffset = y + quarterheight;
                        half = mscr.LeftYTop <= topOffset && mscr.CenterYTop <= topOffset && mscr.RightYTop <= topOffset;
                    }
                    else
                    {
                        // halfCenter needs both side tops under half a block above the course.
                        // fullCenter needs only one side top under a whole block, and is dropped
                        // when the centre top still reaches a whole block above.
                        halfCenter = mscr.TopHalf && (mscr.LeftYTop < y + halffaceheight && mscr.RightYTop < y + halffaceheight);
                        fullCenter = mscr.TopFull && (mscr.LeftYTop < y + FaceBlockHeight || mscr.RightYTop < y + FaceBlockHeight);
                        if (fullCenter)
                        {
                            if (mscr.CenterYTop >= y + FaceBlockHeight)
                            {
                                fullCenter = false;
                            }
                        }
                    }
                    if (spacer)
                    {
                        mscr.StackCode += ",-";
                        mscr.TopStackY += FaceBlockHeight;
                        spacer = false;
                        visible = false;
                        first = false;
                    }
                    else
                    {
                        // The last column follows the first column's rules but picks BH or FH by
                        // first instead of visible, and uses the left half cap code.
                        if (mscr.Last)
                        {
                            if (mscr.TopOption == MagnumStoneTopOptionType.TopCap)
                            {
                                if (mscr.LeftYTop < y + quarterheight && mscr.RightYTop < y + quarterheight)
                                {
                                    PlaceBlock(ref mscr, "CHl", drawcallback, 0, y, MagnumStoneRoutines.Tags.C01);
                                }
                                else
                                {
                                    if (first)
                                    {
                                        PlaceBlock(ref mscr, "BH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H01);
                                    }
                                    else
                                    {
                                        PlaceBlock(ref mscr, "FH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H00);
                                    }
                                    mscr.TopStackY += FaceBlockHeight;
                                }
                            }
                            else
                            {
                                if (mscr.TopHalf && mscr.LeftYTop < y + halffaceheight && mscr.RightYTop < y + halffaceheight)
                                {
                                    PlaceBlock(ref mscr, "TH1", drawcallback, 0, y, MagnumStoneRoutines.Tags.T01);
                                    break;
                                }
                                if (mscr.TopFull && mscr.LeftYTop < y + FaceBlockHeight && mscr.RightYTop < y + FaceBlockHeight)
                                {
                                    PlaceBlock(ref mscr, "TH2", drawcallback, 0, y, MagnumStoneRoutines.Tags.T03);
                                    break;
                                }
                                if (first)
                                {
                                    PlaceBlock(ref mscr, "BH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H01);
                                }
                                else
                                {
                                    PlaceBlock(ref mscr, "FH", drawcallback, 0, y, MagnumStoneRoutines.Tags.H00);
                                }
                                mscr.TopStackY += FaceBlockHeight;
                            }
                            // After any unit, the last column stops using BH.
                            first = false;
                        }
                        else if (visible)
                        {
                            // Base units continue until the first spacer or a straddling base
                            // clears visible.
                            PlaceBlock(ref mscr, "B", drawcallback, 0, y, MagnumStoneRoutines.Tags.B00);
                            mscr.TopStackY += FaceBlockHeight;
                        }
                        else
                        {
                            // The top checks are only reached after the base run has ended, and
                            // each one stops the walk: half with no code, halfCenter with T1,
                            // fullCenter with T2.
                            if (half)
                            {
                                break;
                            }
                            if (halfCenter)
                            {
                                PlaceBlock(ref mscr, "T1", drawcallback, 0, y, MagnumStoneRoutines.Tags.T00);
                                break;
                            }
                            if (fullCenter)
                            {
                                PlaceBlock(ref mscr, "T2", drawcallback, 0, y, MagnumStoneRoutines.Tags.T02);
                                break;
                            }
                            else
                            {
                                // An ordinary face unit; the walk continues.
                                PlaceBlock(ref mscr, "F", drawcallback, 0, y, MagnumStoneRoutines.Tags.F00);
                            }
                            mscr.TopStackY += FaceBlockHeight;
                        }
                        spacer = true;
                    }
                    y += mscr.BlockHeight;
                }
            }

            // Runs only for the cap option, and only when spacer is false: either the last pass
            // placed a spacer or the walk broke out at a unit course. topOffset lies a quarter
            // block above the course one block height below y.
            if (!spacer && mscr.TopOption == MagnumStoneTopOptionType.TopCap)
            {
                topOffset = y - FaceBlockHeight + quarterheight;
                bool LeftYTop2 = mscr.LeftYTop2 >= topOffset;
                bool LeftYTop = mscr.LeftYTop >= topOffset;
                bool CenterYTop = mscr.CenterYTop >= topOffset;
                bool RightYTop = mscr.RightYTop >= topOffset;
                bool RightYTop2 = mscr.RightYTop2 >= topOffset;
                // When no top height reaches that line, no cap is added.
                if (!LeftYTop2 && !LeftYTop && !CenterYTop && !RightYTop && !RightYTop2)
                {
                    TopOpt = false;     // stop fitting cap blocks
                }
                if (TopOpt)
                {
                    // leftYellow means some left top reaches the line while the centre and right
                    // tops do not; rightYellow is the mirror case. Either one picks a half cap on
                    // its side.
                    leftYellow = (LeftYTop || LeftYTop2) && mscr.CenterYTop <= topOffset && !RightYTop && !RightYTop2;
                    rightYellow = !(LeftYTop || LeftYTop2) && mscr.CenterYTop <= topOffset && (RightYTop || RightYTop2);
                    // End columns always take the left half cap. A right half cap is drawn shifted
                    // by half the block width. Every other case takes the full cap C.
                    if ((mscr.First || mscr.Last) || leftYellow)
                    {
                        PlaceBlock(ref mscr, "CHl", drawcallback, 0, y, MagnumStoneRoutines.Tags.C01);
                    }
                    else if (rightYellow)
                    {
                        PlaceBlock(ref mscr, "CHr", drawcallback, FaceSetback, y, MagnumStoneRoutines.Tags.C01);
                    }
                    else
                    {
                        PlaceBlock(ref mscr, "C", drawcallback, 0, y, MagnumStoneRoutines.Tags.C00);
                    }
                }

            }
        }

        #region Layout

        /// <summary>
        /// Builds the stack code for a single middle column spanning the whole section. Block sizes
        /// come from the global face block, every top height is the wall height minus the cap
        /// offset, and all bases and MinBase are 0. First and Last are both false, so
        /// CreateStackCode takes its non-first branch and draws nothing. The code is stored on the
        /// design's section for SystemLayout and written to StackCode.txt.
        /// </summary>
        public override void CreateLayoutBlocks(Section section, double textHt, bool drawAll)
        {
            MagnumStoneStackCodeRecord mscr = new MagnumStoneStackCodeRecord();
            double blockHeight = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double blockWidth = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);
            // Inches are used only for US drawings in English units, and millimetres only for SI
            // drawings in non-English units.
            mscr.Inches = GlobalVar.Preferences.DrawingUnitsUs == TDrawingUnitsUS.Inches && Util.EngUnits == true;
            mscr.Millimeters = GlobalVar.Preferences.DrawingUnitsSi == TDrawingUnitsSI.Millimeter && Util.EngUnits == false;
            mscr.BlockHeight = blockHeight;
            mscr.BlockWidth = blockWidth;
            mscr.VerticalOffset = 0;
            mscr.TopFull = false;
            mscr.TopHalf = false;

            // The first available block decides the top option. "TC" selects caps; anything else
            // selects top blocks, with the half and full top blocks enabled only when TB1 or TB2
            // is in the list. GlobalVar.BlocksAvailable must not be empty.
            if (GlobalVar.BlocksAvailable[0].BlockName == "TC")
            {
                mscr.TopOption = MagnumStoneTopOptionType.TopCap; // topcap;
            }
            else
            {
                mscr.TopOption = MagnumStoneTopOptionType.TopBlock2412; //topblock 2412;
                foreach (var wallBlock in GlobalVar.BlocksAvailable)
                {

                    if (wallBlock.BlockName == "TB1") //13")
                    {
                        mscr.TopHalf = true;
                    }
                    if (wallBlock.BlockName == "TB2") // 16")
                    {
                        mscr.TopFull = true;
                    }
                }
            }
            // The top block offset and height also come from the first available block.
            mscr.TopBlockOffset = Util.ConvertUnits_ft_in(GlobalVar.BlocksAvailable[0].Height_M - GlobalVar.BlocksAvailable[0].TopExpose);
            mscr.TopBlockHeight = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M);
            // With Bottom, PrevY and MinBase all 0, the parity count in CreateStackCode is 0, so
            // the column starts with this Spacer value. The bottom course is therefore a spacer,
            // and "-" follows the elevation entry.
            mscr.Spacer = true;
            mscr.Bottom = 0;
            mscr.PrevY = 0;
            mscr.DesignHeight = 0;
            mscr.LeftSHeight = 0;
            mscr.RightSHeight = 0;
            mscr.First = false;
            mscr.Last = false;
            mscr.StackCode = "";
            mscr.TopStackY = 0;
            mscr.BottomStackY = 0;
            mscr.LeftX = 0;
            mscr.RightX = blockWidth;
            // All five top heights share one value, so the cap tests treat the column as
            // level-topped.
            var TopOffset = Util.ConvertUnits_ft_in(section.WallStructure.Geometry.CapOffset);
            mscr.LeftYTop = Util.ConvertUnits_ft_in(section.WallStructure.Geometry.Ht) - TopOffset;
            mscr.RightYTop = mscr.LeftYTop;
            mscr.CenterYTop = mscr.LeftYTop;
            mscr.LeftYTop2 = mscr.LeftYTop;
            mscr.RightYTop2 = mscr.LeftYTop;
            mscr.LeftYBase = 0;
            mscr.RightYBase = 0;
            mscr.LeftYBase2 = 0;
            mscr.RightYBase2 = 0;
            mscr.MinBase = 0;
            mscr.DesignHeight = 0;
            mscr.Index = 0;
            // With no callback nothing is drawn; only mscr.StackCode is produced.
            CreateStackCode(ref mscr, null);
            section.BlockSystem.Design.Section.BlockStackCode = mscr.StackCode;
            // The file sits in the default path and is replaced on each run. It holds a header
            // line followed by the code.
            var path = GlobalVar.DefaultPath + "\\StackCode.txt";
            var lines = new StreamWriter(path);
            lines.WriteLine("Stack Codes");
            {
                lines.WriteLine(mscr.StackCode);
            }
            lines.Flush();
            lines.Close();
        }

        /// <summary>
        /// The code is built by CreateLayoutBlocks and kept on the section.
        /// </summary>
        public override string SectionStackCode(double designht)
        {
            return Design.Section.BlockStackCode;
        }

        /// <summary>
        /// Builds or refreshes the wall rows. A new calculation turns the stored stack code into
        /// rows from top to bottom, one wall structure per row, and reruns the design. Any other
        /// mode only recalculates each existing structure. FinishLayout runs in every case once
        /// Design is set.
        /// </summary>
        public override void SystemLayout(TCalcMode calc)
        {
            if (Design == null)
            {
                return;
            }
            // Rebuilds the wall on a recalculation, or when no wall structure exists yet, so the
            // new-calculation path below has a structure to work on.
            if (calc == TCalcMode.cmReCalc || Design.Section.WallStructure == null)
            {
                ((GravityDesign)Design).ReBuildWall(Design.Section.WallStructure);
            }
            if (calc == TCalcMode.cmNewCalc)
            {
                Design.Section.WallStructure.WallRows.Clear();
                var baseOffset = Design.Section.WallStructure.Geometry.BaseBlockOffset;
                var ht = Design.Section.WallStructure.Geometry.Ht;
                // Math.Tan takes radians, so Batter is read as radians. Each row's horizontal
                // origin is its height times this value.
                var batter = Math.Tan(Design.WallStructureRef.Geometry.Batter);
                var stackCode = Design.Section.BlockStackCode;

                // Drops the leading elevation entry. With no comma, IndexOf gives -1 and the whole
                // string is kept.
                stackCode = stackCode.Substring(stackCode.IndexOf(',') + 1); //remove base code
                // With caps, a code that ends in a face unit (F or FH) gets a cap entry on top.
                if (MagnumStoneRoutines.TopOption == MagnumStoneTopOptionType.TopCap)
                {
                    if (stackCode.EndsWith("F"))  //F is bottom of global stackcode
                    {
                        stackCode += ",C";
                    }
                    if (stackCode.EndsWith("FH"))
                    {
                        stackCode += ",C";
                    }
                }

                // Reversed so that codes[0] is the top course and the last entry is the bottom
                // course.
                var codes = stackCode.Split(',');
                Array.Reverse(codes);

                // A spacer at the top becomes a top block for the top-block options and a cap
                // otherwise.
                if (MagnumStoneRoutines.TopOption == MagnumStoneTopOptionType.TopBlock24 || MagnumStoneRoutines.TopOption == MagnumStoneTopOptionType.TopBlock2412)
                {
                    if (codes[0] == "-")
                    {
                        codes[0] = "T";
                    }
                }

                if (codes[0] == "-") codes[0] = "C";
                // h is the stack height below any caps and top blocks: one face block height per
                // entry not starting with C or T, spacers included. For codes C, F, -, B it is 3
                // face block heights. Every entry must be non-empty, because Substring(0, 1) needs
                // a character.
                double h = 0;
                foreach (string c in codes)
                {
                    string code = c.Substring(0, 1);
                    if (code != "C" && code != "T")
                    {
                        h += GlobalVar.FaceBlockHeight;
                    }
                }
                {
                    int blockIndex = 0;
                    var blocks = 0;
                    double y = 0;
                    string code = "";
                    // y carries the depth of the row above, so each row is looked up at least that
                    // deep. blocks counts the rows placed and is also the index of both the
                    // structure and the row being added.
                    for (int i = 0; i < codes.Length; i++)
                    {
                        code = codes[i];
                        Row foundRow = null;
                        if (!string.IsNullOrEmpty(code))
                        {
                            // Inside the list a spacer is laid as a face row; at the top it is
                            // laid as a cap.
                            if (code == "-")
                            {
                                if (i == 0)
                                {
                                    //first
                                    code = "C";
                                }
                                else
                                {
                                    //not first
                                    code = "F";
                                }

                            }
                            // The bottom entry is always laid as a base row, whatever its code.
                            if (i == codes.Length - 1)
                            {
                                //last
                                code = "B";
                            }
                            var prefix = code.Substring(0, 1);

                            // The top block type comes from the end of the unreversed code, which
                            // is the top entry. "1" picks T00 and "2" picks T02; otherwise T00 is
                            // used when the wall height is under h + 1, and T02 when it is not.
                            if (prefix == "T" && MagnumStoneRoutines.TopOption == MagnumStoneTopOptionType.TopBlock2412)
                            {
                                string block = "";
                                if (stackCode.EndsWith("1"))
                                {
                                    block = "T00";
                                }
                                else if (stackCode.EndsWith("2"))
                                {
                                    block = "T02";
                                }
                                else
                                {
                                    if (ht < h + 1)
                                    {
                                        block = "T00";
                                    }
                                    else
                                    {
                                        block = "T02";
                                    }
                                }

                                foundRow = FindBlock(block, y);
                            }

                            else
                            {

                                // Other codes are matched by their first letter alone.
                                foundRow = FindBlock(prefix, y);
                            }
                            // A code with no matching block adds no row and leaves blocks
                            // unchanged.
                            if (foundRow != null)
                            {
                                // The top row starts the first structure. A cap's vertical origin
                                // is h, but its horizontal origin uses the height one face block
                                // lower: (h - FaceBlockHeight) × batter.
                                if (blocks == 0 && prefix == "C")
                                {
                                    foundRow.BlockOrigin = new PointF((float)((h - GlobalVar.FaceBlockHeight) * batter), (float)(h));
                                    foundRow.Blocks[0].BlockOrigin = foundRow.BlockOrigin;
                                    foundRow.Slope = foundRow.Blocks[0].Slope;
                                    foundRow.Intercept_M = foundRow.Blocks[0].Intercept_M;
                                    foundRow.StoneSlope = foundRow.Blocks[0].StoneSlope;
                                    foundRow.StoneIntercept_M = foundRow.Blocks[0].StoneIntercept_M;
                                    foundRow.Concrete_Density = foundRow.Blocks[0].Concrete_Density;
                                    foundRow.Granular_M = foundRow.Blocks[0].Granular_M;
                                    Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure));
                                    Design.Section.WallStructures[0].WallRows.Add(foundRow);

                                    Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                                    Design.Section.WallStructures[0].WallRows[0].CopyBlock(foundRow.Blocks[0]);
                                    Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];

                                    // The design height runs from this row's origin up to the wall
                                    // height and is set before the first calculation.
                                    Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - foundRow.BlockOrigin.Y;
                                    Design.Calculate(TCalcMode.cmNewCalc);

                                    y = foundRow.Depth_M;
                                }
                                else if (blocks == 0 && (prefix == "T" || prefix == "F"))
                                {
                                    // A top block or face row at the top is placed at (h × batter,
                                    // h).
                                    foundRow.Blocks[0].BlockOrigin = new PointF((float)(h * batter), (float)(h));
                                    foundRow.BlockOrigin = foundRow.Blocks[0].BlockOrigin;
                                    foundRow.Height_M = foundRow.Blocks[0].Height_M;
                                    foundRow.Length = foundRow.Blocks[0].Depth_M;
                                    foundRow.Intercept_M = foundRow.Blocks[0].Intercept_M;
                                    foundRow.StoneSlope = foundRow.Blocks[0].StoneSlope;
                                    foundRow.StoneIntercept_M = foundRow.Blocks[0].StoneIntercept_M;
                                    foundRow.Concrete_Density = foundRow.Blocks[0].Concrete_Density;
                                    foundRow.Granular_M = foundRow.Blocks[0].Granular_M;
                                    Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure));
                                    Design.Section.WallStructures[0].WallRows.Add(foundRow);
                                    Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                                    Design.Section.WallStructures[0].WallRows[0].CopyBlock(foundRow.Blocks[0]);
                                    Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                                    Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - foundRow.BlockOrigin.Y;
                                    Design.Calculate(TCalcMode.cmNewCalc);
                                    y = foundRow.Depth_M;
                                }
                                else
                                {
                                    double density = 0;
                                    double length = 0;
                                    // Each lower row first steps h down by its own height, so it
                                    // sits directly below the row placed before it.
                                    h -= foundRow.Blocks[0].Height_M;
                                    foundRow.BlockOrigin = new PointF((float)(h * batter), (float)(h));
                                    foundRow.Blocks[0].BlockOrigin = foundRow.BlockOrigin;
                                    length += foundRow.Blocks[0].Depth_M;
                                    foundRow.Granular_V = foundRow.Blocks[0].Granular_V;
                                    // Dividing density by length × height again gives this block's
                                    // Density_M, since the row holds one block.
                                    density += foundRow.Blocks[0].Density_M * foundRow.Blocks[0].Depth_M * foundRow.Blocks[0].Height_M;
                                    foundRow.CenterOfGravity_M = foundRow.Blocks[0].CenterOfGravity_M;
                                    foundRow.Concrete_Vol = foundRow.Blocks[0].Concrete_Vol;
                                    foundRow.Concrete_Density = foundRow.Blocks[0].Concrete_Density;
                                    foundRow.Granular_M = foundRow.Blocks[0].Granular_M;
                                    foundRow.Slope = GlobalVar.FaceBlocks[0].Slope;
                                    foundRow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                                    foundRow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                                    foundRow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                                    foundRow.Density_M = density / (length * foundRow.Height_M);
                                    foundRow.Length = length;
                                    foundRow.BlockName = foundRow.Blocks[0].BlockName;
                                    foundRow.LongName = foundRow.Blocks[0].LongName;
                                    foundRow.MetricName = foundRow.Blocks[0].MetricName;
                                    foundRow.Slope = foundRow.Blocks[0].Slope;
                                    foundRow.Intercept_M = foundRow.Blocks[0].Intercept_M;
                                    foundRow.StoneSlope = foundRow.Blocks[0].StoneSlope;
                                    foundRow.StoneIntercept_M = foundRow.Blocks[0].StoneIntercept_M;
                                    // A new structure is added for this row and filled with a copy
                                    // of the previous structure's rows plus this row, so structure
                                    // k holds rows 0 through k.
                                    Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure));
                                    Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                                    Design.Section.WallStructures[blocks].WallRows = Routines.Routines.CopyRows(Design.Section.WallStructures[blocks - 1].WallRows);
                                    foundRow.Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                                    Design.Section.WallStructures[blocks].WallRows.Add(foundRow);
                                    // The height from this row's origin to the wall top, used for
                                    // the MinLh test.
                                    double localHt = Design.WallStructureRef.Geometry.Ht - Design.Section.WallStructures[blocks].WallRows[blocks].BlockOrigin.Y;
                                    // Only face and base rows are checked against MinLh and may be
                                    // swapped for another block of their letter.
                                    if (code.Substring(0, 1) == "F")
                                    {
                                        blockIndex = AdjustForMinLH("F", blocks, foundRow, localHt, y);  // find face block that fits LH
                                    }
                                    else if (code.Substring(0, 1) == "B")
                                    {
                                        blockIndex = AdjustForMinLH("B", blocks, foundRow, localHt, y);  // find base block that fits LH
                                    }

                                    // j starts each row's retry count at 0.
                                    int j = 0;
                                    ((GravityDesign)Design).CopyWallStructures(blocks, j);

                                    // Face rows are swapped further until the design calculation
                                    // succeeds or four swaps have been made.
                                    if (code.Substring(0, 1) == "F")
                                    {
                                        NewCalcMethod(code.Substring(0, 1), blockIndex, blocks, j);
                                    }
                                }
                                // The next row must be at least as deep as this one.
                                y = Design.Section.WallStructures[blocks].WallRows[blocks].Length;
                                blocks++;
                            }
                        }
                    }
                    // The last structure holds every row, so its geometry points and rows become
                    // the section's main wall structure.
                    int x = Design.Section.WallStructures.Count - 1;
                    Design.Section.WallStructure.GeoPts.Copy(Design.Section.WallStructures[x].GeoPts);
                    if (Design.Section.WallStructure.WallRows == null)
                    {
                        Design.Section.WallStructure.WallRows = new List<Row>();
                    }
                    else
                    {
                        Design.Section.WallStructure.WallRows.Clear();
                    }
                    // Structure x holds x + 1 rows, which equals the structure count, so every row
                    // is copied.
                    for (int n = 0; n < Design.Section.WallStructures.Count; n++)
                    {
                        Design.Section.WallStructure.WallRows.Add(Design.Section.WallStructures[x].WallRows[n]); 

                    }

                    //check levelling pad.
                    if (Routines.Routines.GetCalcLevelingPad(Design.WallStructureRef))
                    {
                        ((GravityDesign)Design).CopySoilBlocksLevelingPad();
                    }
                    else
                    {
                        ((GravityDesign)Design).CopySoilBlocks();
                    }
                    // Final recalculation over the complete wall.
                    Design.Calculate(TCalcMode.cmReCalc);
                }
            }
            else
            {
                // On a recalculation, each structure k is recalculated with its design height
                // measured from the wall height down to row k's origin.
                for (int k = 0; k < Design.Section.WallStructures.Count; k++)
                {
                    Design.WallStructureRef = Design.Section.WallStructures[k];
                    Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht - Design.WallStructureRef.WallRows[k].BlockOrigin.Y;
                    Design.Calculate(TCalcMode.cmReCalc);
                }
            }
            #region CodeBlock420
            ((GravityDesign)Design).FinishLayout();
            #endregion CodeBlock420
        }



        /// <summary>
        /// Retries the design for row k of structure k. While Calculate(cmNewCalc) returns false
        /// and fewer than four retries have run, it swaps the row's block for the next available
        /// block if that block has the same type letter, or reinstalls the current block if not.
        /// Calculate runs in the loop test, so with j starting at 0 and every attempt failing,
        /// there are five calculations and four swaps.
        /// </summary>
        private void NewCalcMethod(string prefix, int blocki, int k, int j)
        {
            if (Design == null)
            {
                return;
            }

            while (!Design.Calculate(TCalcMode.cmNewCalc) && j < 4)
            {
                var origin = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;

                // Steps only within the same type letter; BlockName is updated only on this path.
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
                // Puts the row back at its original position and refreshes the row's fields from
                // the new block.
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = origin;
                Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;

                j++;
            }
        }

        #endregion Layout
    }
}
