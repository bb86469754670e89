/*
 * Lays out a stacked basket block wall for drawing and builds its design. CreateStackCode walks
 * one stack from a bottom snapped to MinBase up to the highest top line. It alternates gap courses
 * with block courses, picks cut blocks where the top or base profile crosses a course, and appends
 * each choice to a comma-separated stack code. Course sizes, the current elevation and the gap
 * flag live in instance fields, so CreateStackCode must set them before a stack routine runs.
 * SystemLayout turns a single-column code into rows from the top down, one structure per row, then
 * hands off to the gravity or reinforced design.
 */
using System;
using System.IO;
using CydaZo.Routines;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo.Systems
{
    /// <summary>
    /// The course routines below pass their working state through the private fields rather than
    /// through parameters or return values.
    /// </summary>
    public class BSKStackedSystem : BlockSystem
    {
        /// <summary>
        /// Half the block width; set by CreateStackCode and SingleColumnStackCode, along with the
        /// height fractions below.
        /// </summary>
        private double bwd2;
        /// <summary>
        /// One full course height; every course, gap or block, adds this to TopStackY and SHeight.
        /// </summary>
        private double bhd1;
        private double bhd2;
        private double bhd4;
        /// <summary>
        /// Bottom of the current stack after it is snapped to MinBase; the course walk starts here.
        /// </summary>
        private double bottomv;
        /// <summary>
        /// Highest of the left, right and centre top lines; courses keep being laid while their
        /// bottom is at or below it.
        /// </summary>
        private double topy;
        /// <summary>
        /// Bottom elevation of the course being placed. All stack routines share it, and each pass
        /// moves it up by one BlockHeight.
        /// </summary>
        private double thisy;
        private double thisy1;
        private double thisy2;
        private double thisy1t;
        /// <summary>
        /// True when the next course is a gap ("-" in the stack code) rather than a block; it flips
        /// after every course, so blocks and gaps alternate.
        /// </summary>
        private bool spacer;
        private bool bbase;
        private bool cap;
        private bool leftcap;
        private bool rightcap;
        private bool dobottom;
        /// <summary>
        /// Width step for cut blocks, half a foot in drawing units; a cut code such as F07r is
        /// sized as seven of these steps.
        /// </summary>
        private double increment;
        private double overlap;
        private bool needcap;

        public BSKStackedSystem(Section section, bool gravity)
            : base(section, gravity)
        { }

        /// <summary>
        /// Builds a one-block row from the first catalogue entry, in list order, whose type starts
        /// with code and whose depth is at least depth; list order decides between several matches.
        /// </summary>
        private Row FindBlock(string code, double depth)
        {
            Row newrow = null;

            // Only as many leading characters of each type as code has are compared, so code "F"
            // accepts any type that starts with F.
            int len = code.Length;
            foreach (BlockRec block in GlobalVar.BlocksAvailable)
            {
                if (code == block.Blktype.Substring(0, len) && block.Depth_M >= depth)
                {
                    newrow = new Row(block);
                    // The row gets its own one-entry list holding a new WallBlocks built from the
                    // catalogue entry.
                    newrow.Blocks = new List<BlockRec>();
                    newrow.Blocks.Add(new WallBlocks(block));
                    newrow.Depth_M = block.Depth_M;
                    return newrow;
                }
            }
            // Null means no type matched; SystemLayout then falls back to F.
            return null;
        }

        /// <summary>
        /// Accepts the prefix letter followed by one or two digits. Characters after the third are
        /// not checked, so "F10", "F1" and "F10r" pass for prefix F, while "F", "Fx" and "B10" do
        /// not.
        /// </summary>
        private bool BlockTypeValid(string code, string prefix)
        {
            // A bare letter is rejected, which also guards the code[1] read below.
            if (code.Length < 2) return false;
            if (code.Substring(0, 1) != prefix) return false;
            if (code.Length > 1 && !char.IsDigit(code[1])) return false;
            if (code.Length > 2 && !char.IsDigit(code[2])) return false;
            return true;
        }

        /// <summary>
        /// Replaces the block of row k in structure k with a catalogue block of the same prefix. It
        /// starts from the first entry at least mindepth deep and, when the row's length-to-height
        /// ratio is under MinLh, steps to later valid entries. It returns the catalogue index used,
        /// so NewCalcMethod can continue from there.
        /// </summary>
        private int AdjustForMinLH(string prefix, int k, Row newRow, double designHt, double mindepth)
        {
            // Without a design there is no row to change, and 0 is returned as the index.
            if (Design == null) return 0;
            // The origin is saved because the swap below inserts a new block, which must be put
            // back at the same spot.
            PointF origin = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;
            int blocki = 0;
            // Finds the first entry with this prefix that is at least mindepth deep; if none
            // qualifies, blocki stays 0, the first catalogue entry.
            for (int i = 0; i < GlobalVar.BlocksAvailable.Count; i++)
            {
                if (GlobalVar.BlocksAvailable[i].Blktype.Substring(0, 1) == prefix)
                {
                    if (GlobalVar.BlocksAvailable[i].Depth_M >= mindepth)
                    {
                        blocki = i;
                        break;
                    }
                }
            }
            // Example: a row length of 3 against a design height of 10 gives 0.3, which starts the
            // search when MinLh is 0.6.
            if ((newRow.Length / designHt) < GlobalVar.Preferences.MinLh)
            {
                while (blocki < (GlobalVar.BlocksAvailable.Count - 1))
                {
                    WallBlocks newBlock = GlobalVar.BlocksAvailable[blocki];
                    // Reaching an entry that is not this prefix followed by digits stops the
                    // search at the current block.
                    if (!BlockTypeValid(newBlock.Blktype, prefix))
                    {
                        break;
                    }
                    // The inner loop steps to later entries only when the current candidate's
                    // depth equals the row's present length.
                    if (newBlock.Depth_M == Design.Section.WallStructures[k].WallRows[k].Length)
                    {
                        // Moves forward while the candidate's depth over the design height stays
                        // under MinLh. It stops at the last catalogue entry or before the first
                        // entry that is not this prefix followed by digits.
                        while (newBlock.Depth_M / designHt < GlobalVar.Preferences.MinLh)
                        {
                            if (!(blocki < (GlobalVar.BlocksAvailable.Count - 1)))
                            {
                                break;
                            }
                            if (!BlockTypeValid(GlobalVar.BlocksAvailable[blocki + 1].Blktype, prefix))
                            {
                                break;
                            }
                            blocki++;
                            newBlock = GlobalVar.BlocksAvailable[blocki];
                        }
                        break;
                    }
                }
            }
            // The swap runs even when no search ran. The old block's depth and density come off
            // the row totals, the block at blocki goes in, and its values are added back, so
            // Length and Density_M stay in step with the row's block.
            Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            // With the row holding one block, removing Blocks[0] and then adding leaves the new
            // block at Blocks[0]; the lines below rely on that.
            Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blocki]));
            Design.Section.WallStructures[k].WallRows[k].BlockName = GlobalVar.BlocksAvailable[blocki].BlockName;
            Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = origin;
            // CopyBlock is handed the new block after its origin is restored, so whatever it
            // copies carries the original position.
            Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;
            return blocki;
        }

        /// <summary>
        /// Maps a layer kind to a fixed layer name. Cap, End and Corner all share _BlockCap, and
        /// any other value keeps the given name.
        /// </summary>
        private string GetLayerName(SRWLayer layer, string given)
        {
            string name = given;
            switch (layer)
            {
                case SRWLayer.Cap:
                    name = "_BlockCap";
                    break;
                case SRWLayer.Top:
                    name = "_BlockTop";
                    break;
                case SRWLayer.Wall:
                    name = "_BlockWall";
                    break;
                case SRWLayer.Base:
                    name = "_BlockBase";
                    break;
                case SRWLayer.Half:
                    name = "_BlockHalf";
                    break;
                case SRWLayer.End:
                    name = "_BlockCap";
                    break;
                case SRWLayer.Corner:
                    name = "_BlockCap";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Records one block course. The code always goes onto the stack code; for a non-negative
        /// catalogue index, a layout entry and a draw call are also made at LeftX plus xoff and
        /// height thisy.
        /// </summary>
        private void PlaceBlock(ref BSKStackedStackCodeRecord bscr, string code, DrawBSKStackedBlock drawcallback,
            double xoff, double thisy, int index, SRWLayer layer)
        {
            // The code is appended before any check, so it is recorded even when no layout or
            // drawing is produced.
            bscr.StackCode += "," + code;
            string s = code;
            // A four-character code ending in l or r, such as F10r, is trimmed to F10, so the
            // extender check sees only the letter and digits; the full code is still kept in the
            // stack code and the layout.
            if (s.Length == 4)
            {
                if (s.EndsWith("l") || s.EndsWith("r"))
                    s = s.Substring(0, 3);
            }

            if (index >= 0)
            {
                double x = (bscr.LeftX + xoff);
                BlockRec block = GlobalVar.BlocksAvailable[index];
                if (block != null)
                {
                    PointD origin = new PointD((float)x, (float)thisy);
                    string drawingName = block.DrawingName;
                    int extend;
                    // When the code carries an extender, its value is added to the drawing name as
                    // two digits, for example _07.
                    if (StackedSystemRoutines.CheckForExtender(s, 'F', out extend))
                        drawingName += "_" + extend.ToString("D2");
                    string layerName = block.LayerName;

                    // Each listed layer kind overrides the catalogue's layer name.
                    string newName = GetLayerName(layer, layerName);
                    if (newName != layerName)
                        layerName = newName;

                    BlockLabelType labelType = BlockLabelType.Normal;

                    // Layouts are collected only when the caller supplies a list;
                    // CreateLayoutBlocks sets it to null, so that run records only the code.
                    if (bscr.BlockLayouts != null)
                    {
                        // The layout width is the extender value times the half-foot step.
                        double w = extend * Util.ConvertUnits_ft_in((Single)0.5);
                        BlockLayout layout = new BlockLayout(block.Blktype, drawingName, layerName, origin, w,
                            labelType, code);
                        // Both edge heights are the course bottom, so every layout made here is
                        // level.
                        layout.LeftHeight = thisy;
                        layout.RightHeight = thisy;
                        bscr.BlockLayouts.Add(layout);
                    }

                    // The callback is optional; with null, nothing is drawn.
                    if (drawcallback != null)
                        drawcallback(origin, 0, drawingName, layerName, 0.09F, 0);
                }
            }
        }

        /// <summary>
        /// Lays the leftmost stack. It snaps the bottom, records start values for the next stack,
        /// then alternates gaps and F10r blocks past the top. It stops early at a gap course above
        /// the left top but below the right top.
        /// </summary>
        private void CreateFirstStack(ref BSKStackedStackCodeRecord bscr, DrawBSKStackedBlock drawcallback)
        {
            // Bottom starts at MinBase plus VerticalOffset, then moves by whole courses until it
            // is at or just below MinBase. Example: with MinBase 0, offset 5 and block height 8, 5
            // is above 0, so one step down gives -3, which stays.
            bscr.Bottom = bscr.MinBase + bscr.VerticalOffset;
            while (bscr.Bottom < bscr.MinBase) bscr.Bottom += bscr.BlockHeight;
            while (bscr.Bottom > bscr.MinBase) bscr.Bottom -= bscr.BlockHeight;
            bottomv = bscr.Bottom;
            // Each side height runs from the snapped bottom to that side's top line.
            bscr.LeftSHeight = bscr.LeftYTop - bottomv;
            bscr.RightSHeight = bscr.RightYTop - bottomv;
            topy = Math.Max(Math.Max(bscr.LeftYTop, bscr.RightYTop), bscr.CenterYTop);
            thisy = bottomv;
            // PrevY and Spacer are left for the next stack; CreateStackCode reads them to keep the
            // gap pattern in step.
            bscr.PrevY = thisy;
            bscr.TopStackY = thisy;
            bscr.BottomStackY = thisy;
            bscr.Spacer = !spacer;
            // The stack code opens with the bottom elevation to two decimals; each course then
            // appends ",code" or ",-".
            bscr.StackCode = thisy.ToString("F2");
            // DesignHeight is measured from the snapped bottom to the centre top line.
            bscr.DesignHeight = bscr.CenterYTop - bottomv;
            needcap = true;

            // The bound is inclusive: a course whose bottom lands exactly on topy is still laid.
            while (thisy <= topy)
            {
                if (spacer)
                {
                    // A gap due where the course bottom is above the left top but below the right
                    // top ends the stack, and nothing more is appended.
                    if (thisy > bscr.LeftYTop && thisy < bscr.RightYTop)
                    {
                        // end
                        return;
                    }
                    else
                    {
                        // space
                        bscr.StackCode += ",-";
                        bscr.TopStackY += bhd1;
                        bscr.SHeight += bhd1;
                        spacer = false;
                    }
                }
                else // not spacer
                {
                    // Above both top lines the block goes on the Top layer; otherwise it goes on
                    // the Half layer. Both cases use the F10r code.
                    if (thisy > bscr.LeftYTop && thisy > bscr.RightYTop)
                    {
                        PlaceBlock(ref bscr, "F10r", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                    }
                    else
                    {
                        PlaceBlock(ref bscr, "F10r", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Half);
                    }
                    // TopStackY and SHeight grow by one course for gaps and blocks alike.
                    bscr.TopStackY += bhd1;
                    bscr.SHeight += bhd1;
                    spacer = true;
                }
                // Every pass moves up one course, whether a gap or a block was laid.
                thisy += bscr.BlockHeight;
                dobottom = false;
            }

        }

        /// <summary>
        /// Resets TopStackY and SHeight, then lays truncate(topy / BlockHeight) plain F blocks at
        /// the current thisy. For example, topy 40 with height 8 gives 5.
        /// </summary>
        private void CreateAnalysisCapStack(ref BSKStackedStackCodeRecord bscr, DrawBSKStackedBlock drawcallback)
        {
            int number = (int)Math.Truncate(topy / bscr.BlockHeight);
            bscr.TopStackY = 0;
            bscr.SHeight = 0;
            for (int i = 0; i < number; i++)
            {
                PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Wall);
                bscr.TopStackY += bhd1;
                bscr.SHeight += bhd1;
            }
        }

        /// <summary>
        /// Lays a middle stack course by course from thisy past topy, alternating gaps with blocks.
        /// Each block course is tested against the top and base profiles. Where a profile line
        /// crosses the course, a cut block is used instead: F, a two-digit count and l or r, giving
        /// its width in half-foot steps and the side it keeps.
        /// </summary>
        private void CreateBasketStack(ref BSKStackedStackCodeRecord bscr, DrawBSKStackedBlock drawcallback)
        {
            while (thisy <= topy)
            {
                if (spacer)
                {
                    // A gap course records "-" and clears bbase.
                    bscr.StackCode += ",-";
                    bscr.TopStackY += bhd1;
                    bscr.SHeight += bhd1;
                    spacer = false;
                    bbase = false;
                }
                else
                {
                    // The stack's outer edges are the starting point; the profile walks below
                    // narrow them to the segment the course crosses.
                    double leftx = bscr.LeftX;
                    double rightx = bscr.RightX;
                    double leftyt = bscr.LeftYTop;
                    double rightyt = bscr.RightYTop;
                    double leftyb = bscr.LeftYBase;
                    double rightyb = bscr.RightYBase;

                    // cover1 and cover2 compare the course bottom with the left and right top
                    // lines, and cover3 and cover4 compare the course top with the left and right
                    // base lines. One side true and the other false means a profile slices through
                    // this course.
                    bool cover1 = Routines.Routines.GT(thisy, leftyt);
                    bool cover2 = Routines.Routines.GT(thisy, rightyt);
                    bool cover3 = Routines.Routines.GT(thisy + bhd1, leftyb);
                    bool cover4 = Routines.Routines.GT(thisy + bhd1, rightyb);

                    double s = 0.0f;
                    double delx = 0.0F;
                    double y = 0;
                    double w = 0;

                    if (cover1 && !cover2) // top block cut on right face side using left inset / cut blocks
                    {
                        // Walks TopPoints in order, carrying the left end forward. The first point
                        // where the course bottom is past the carried left end but not past the
                        // point becomes the segment's right end.
                        bool found = false;
                        foreach (PointD point in bscr.TopPoints)
                        {
                            if (Routines.Routines.GT(thisy, leftyt) && !Routines.Routines.GT(thisy, point.Y))
                            {
                                rightx = point.X;
                                rightyt = point.Y;
                                found = true;
                                break;
                            }
                            leftx = point.X;
                            leftyt = point.Y;
                        }

                        // With no such point, the segment runs from the last point reached to the
                        // stack's right edge.
                        if (!found)
                        {
                            rightx = bscr.RightX;
                            rightyt = bscr.RightYTop;
                        }

                        // s is the segment's rise; zero means a flat segment, so a full F top
                        // block is used.
                        s = rightyt - leftyt;

                        if (Routines.Routines.EQ(s, 0.0F))
                        {
                            PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                        }
                        else
                        {
                            // y is how far along the segment the course bottom meets the profile,
                            // and w is that share of the run. Example: left (0,100), right
                            // (48,124), thisy 106 gives y = 0.25, w = 12 and delx = 12. With width
                            // 48 and step 6, number = trunc(36/6)+1 = 7, so F07r goes at delx = 48
                            // - 42 = 6.
                            y = (thisy - leftyt) / s;
                            w = (rightx - leftx) * y;
                            delx = leftx - bscr.LeftX + w;
                            // number counts the half-foot steps from the meeting point to the
                            // right edge, plus one.
                            int number = (int)Math.Truncate((bscr.BlockWidth - delx) / increment) + 1;
                            // A count from 1 to 19 gives a cut block only when it is above 2; a
                            // count of 1 or 2 lays nothing but still counts as a block course. A
                            // count of 0 or less, or 20 or more, falls back to a full F block.
                            if ((number > 0) && (number < 20))
                            {
                                if (number > 2)
                                {
                                    // Cut widths are raised to at least four steps.
                                    if (number < 4) number = 4;
                                    if (number > 19) number = 19;
                                    string str = "F" + number.ToString("D2") + "r";
                                    // delx is recomputed so the cut block ends flush with the
                                    // stack's right edge.
                                    delx = bscr.BlockWidth - (number * increment);
                                    PlaceBlock(ref bscr, str, drawcallback, delx, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                                }
                            }
                            else
                                PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                        }

                    }
                    else if (!cover1 & cover2) // top block cut on left face side using right backfill side / cut blocks
                    {
                        // Walks TopPoints from the last back, moving the left end to each point.
                        // It stops when the course bottom is not past the left end but is past the
                        // point, which then becomes the right end.
                        for (int i = bscr.TopPoints.Count - 1; i >= 0; i--)
                        {
                            PointD point = bscr.TopPoints[i];
                            if (!Routines.Routines.GT(thisy, leftyt) && Routines.Routines.GT(thisy, point.Y))
                            {
                                rightx = point.X;
                                rightyt = point.Y;
                                break;
                            }
                            leftx = point.X;
                            leftyt = point.Y;
                        }
                        // Here the rise is taken as left minus right.
                        s = leftyt - rightyt;
                        if (Routines.Routines.EQ(s, 0.0F))
                        {
                            PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                        }
                        else
                        {
                            // w becomes the meeting point's offset from LeftX, and the count is
                            // the steps to its left plus one. For example, w = 18 with a step of 6
                            // gives 4, so F04l is placed.
                            y = (leftyt - thisy) / s;
                            w = (rightx - leftx) * y;
                            w += leftx - bscr.LeftX;
                            int number = (int)Math.Truncate(w / increment) + 1;
                            if ((number > 0) && (number < 20))
                            {
                                if (number > 2)
                                {
                                    if (number < 4) number = 4;
                                    if (number > 19) number = 19;
                                    // An l code is placed at xoff 0, keeping the left part of the
                                    // stack.
                                    string str = "F" + number.ToString("D2") + "l";
                                    PlaceBlock(ref bscr, str, drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                                }
                            }
                            else
                                PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                        }

                    }
                    else if (!cover3 & cover4) // base block cut on right face side using left inset / cut blocks
                    {
                        // The same search runs over BottomPoints, tested against the course top
                        // (thisy + bhd1) instead of its bottom.
                        bool found = false;
                        foreach (PointD point in bscr.BottomPoints)
                        {
                            if (!Routines.Routines.GT(thisy + bhd1, leftyb) && Routines.Routines.GT(thisy + bhd1, point.Y))
                            {
                                rightx = point.X;
                                rightyb = point.Y;
                                found = true;
                                break;
                            }
                            leftx = point.X;
                            leftyb = point.Y;
                        }

                        // With no crossing point found, the segment ends at the stack's right
                        // base.
                        if (!found)
                        {
                            rightx = bscr.RightX;
                            rightyb = bscr.RightYBase;
                        }

                        s = leftyb - rightyb;
                        if (Routines.Routines.EQ(s, 0.0F))
                        {
                            PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Base);
                        }
                        else
                        {
                            // Fraction along the base segment, measured from the left base, where
                            // the course top meets it.
                            y = (leftyb - (thisy + bhd1)) / s;
                            w = (rightx - leftx) * y;
                            delx = leftx - bscr.LeftX + w;
                            int number = (int)Math.Truncate((bscr.BlockWidth - delx) / increment) + 1;
                            if ((number > 0) && (number < 20))
                            {
                                if (number > 2)
                                {
                                    if (number < 4) number = 4;
                                    if (number > 19) number = 19;
                                    string str = "F" + number.ToString("D2") + "r";
                                    // Right-flush placement, as with the top cut.
                                    delx = bscr.BlockWidth - (number * increment);
                                    PlaceBlock(ref bscr, str, drawcallback, delx, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Base);
                                }
                            }
                            else
                                PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Base);
                        }

                    }

                    else if (cover3 && !cover4) // base block cut on left backfill side using right backfill side / cut blocks
                    {
                        // Backward walk over BottomPoints. Each point that fails the test resets
                        // the right end to the stack's right base, so when no point matches, the
                        // stack edge is the right end.
                        for (int i = bscr.BottomPoints.Count - 1; i >= 0; i--)
                        {
                            PointD point = bscr.BottomPoints[i];
                            if (cover3 && !Routines.Routines.GT(thisy + bhd1, point.Y))
                            {
                                rightx = point.X;
                                rightyb = point.Y;
                                break;
                            }
                            rightx = bscr.RightX;
                            rightyb = bscr.RightYBase;
                        }
                        // Rise from the left base to the right base.
                        s = rightyb - leftyb;
                        if (Routines.Routines.EQ(s, 0.0F))
                        {
                            PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Base);
                        }
                        else
                        {
                            // Share of the base segment below the course top, turned into an
                            // offset from LeftX.
                            y = (thisy + bhd1 - leftyb) / s;
                            w = (rightx - leftx) * y;
                            w += leftx - bscr.LeftX;
                            int number = (int)Math.Truncate(w / increment) + 1;
                            if ((number > 0) && (number < 20))
                            {
                                if (number > 2)
                                {
                                    if (number < 4) number = 4;
                                    if (number > 19) number = 19;
                                    string str = "F" + number.ToString("D2") + "l";
                                    PlaceBlock(ref bscr, str, drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Base);
                                }
                            }
                            else
                                PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Base);
                        }

                    }
                    else // uncut block
                    {
                        // An uncut course is a Top block in a column stack and a Wall block
                        // otherwise.
                        if (bscr.Column)
                            PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                        else
                            PlaceBlock(ref bscr, "F", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Wall);
                    }

                    bscr.TopStackY += bhd1;
                    bscr.SHeight += bhd1;

                    spacer = true;
                }
                thisy += bscr.BlockHeight;
            }
            // Every course added one height to TopStackY, so taking one off leaves it at the
            // bottom of the last course laid.
            bscr.TopStackY -= bhd1;
        }

        /// <summary>
        /// Mirror of CreateFirstStack for the rightmost stack. It alternates gaps and F10l blocks
        /// and stops at a gap course below the left top but above the right top.
        /// </summary>
        private void CreateLastStack(ref BSKStackedStackCodeRecord bscr, DrawBSKStackedBlock drawcallback)
        {

            while (thisy <= topy)
            {
                if (spacer)
                {
                    if (thisy < bscr.LeftYTop && thisy > bscr.RightYTop)
                    {
                        // end
                        return;
                    }
                    else
                    {
                        // space
                        bscr.StackCode += ",-";
                        bscr.TopStackY += bhd1;
                        bscr.SHeight += bhd1;
                        spacer = false;
                        dobottom = false;
                    }
                }
                else // not spacer
                {
                    // A block above both top lines goes on the Top layer, otherwise on the Half
                    // layer.
                    if (thisy > bscr.LeftYTop && thisy > bscr.RightYTop)
                    {
                        PlaceBlock(ref bscr, "F10l", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Top);
                    }
                    else
                    {
                        PlaceBlock(ref bscr, "F10l", drawcallback, 0, thisy, BSKStackedRoutines.Tags.F00, SRWLayer.Half);
                    }
                    bscr.TopStackY += bhd1;
                    bscr.SHeight += bhd1;
                    spacer = true;
                }
                thisy += bscr.BlockHeight;
                dobottom = false;
            }
        }

        /// <summary>
        /// Entry point for one stack. It loads the course sizes and gap flag into fields, then runs
        /// the first, last or middle routine according to the record's First and Last flags; First
        /// wins when both are set. The record must carry the PrevY and Spacer that the previous
        /// stack left.
        /// </summary>
        public void CreateStackCode(ref BSKStackedStackCodeRecord bscr, DrawBSKStackedBlock drawcallback)
        {
            bwd2 = bscr.BlockWidth / 2;
            bhd1 = bscr.BlockHeight;
            bhd2 = bscr.BlockHeight / 2;
            bhd4 = bscr.BlockHeight / 4;
            spacer = bscr.Spacer;
            // Half a foot in drawing units, the width step for cut blocks.
            increment = Util.ConvertUnits_ft_in((Single)0.5);
            bbase = true;
            cap = false;
            leftcap = false;
            rightcap = false;
            dobottom = true;
            bottomv = 0;
            bscr.SHeight = 0;
            // The first stack applies VerticalOffset before snapping; later stacks snap the Bottom
            // already in the record.
            if (bscr.First)
            {
                CreateFirstStack(ref bscr, drawcallback);
            }
            else
            {
                while (bscr.Bottom < bscr.MinBase) bscr.Bottom += bscr.BlockHeight;
                while (bscr.Bottom > bscr.MinBase) bscr.Bottom -= bscr.BlockHeight;

                bottomv = bscr.Bottom;
                bscr.LeftSHeight = bscr.LeftYTop - bottomv;
                bscr.RightSHeight = bscr.RightYTop - bottomv;
                topy = Math.Max(Math.Max(bscr.LeftYTop, bscr.RightYTop), bscr.CenterYTop);
                // height is the signed distance from this stack's bottom up to the previous
                // stack's bottom.
                double height = bscr.PrevY - bottomv;
                // Rounding takes the course count. Math.Abs keeps a negative odd remainder counted
                // as odd, since C# gives -1 for -3 % 2.
                int blocks = (int)Math.Round(height / bscr.BlockHeight);
                // The previous stack stored the inverse of its starting gap flag, and an odd
                // course offset flips it once more. Traced through, at every course height the two
                // stacks hold opposite states, one gap and one block. Example: PrevY 16, bottom 8
                // and height 8 give 1 course, which is odd, so spacer is the inverse of the stored
                // flag.
                if (Math.Abs(blocks % 2) == 1)
                    spacer = !bscr.Spacer;
                else
                    spacer = bscr.Spacer;
                thisy = bottomv;
                bscr.PrevY = thisy;
                bscr.TopStackY = thisy;
                bscr.BottomStackY = thisy;
                // Stores the inverse of this stack's starting flag for the next stack.
                bscr.Spacer = !spacer;

                bscr.StackCode = thisy.ToString("F2");
                bscr.DesignHeight = bscr.CenterYTop - bottomv;
                dobottom = true;
                // Last takes the right-edge routine; any other non-first stack is a middle basket
                // stack.
                if (bscr.Last)
                {
                    CreateLastStack(ref bscr, drawcallback);
                }
                else
                {
                    CreateBasketStack(ref bscr, drawcallback);
                }
            }
        }

        /// <summary>
        /// Returns an empty code for any height.
        /// </summary>
        public override string SectionStackCode(double designht)
        {
            return "";
        }

        /// <summary>
        /// Builds the stack code for one stack, one block wide, whose top is the wall height less
        /// the cap offset. It runs with no drawing callback and no layout list, then saves the code
        /// and resets the wall height from the resulting design height.
        /// </summary>
        public override void CreateLayoutBlocks(Section section, double textHt, bool drawAll)
        {
            BSKStackedStackCodeRecord bscr = new BSKStackedStackCodeRecord();
            double bh = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double bw = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);
            // The inches flag is set only with US units, and the millimetres flag only with SI
            // units.
            bscr.Inches = (GlobalVar.Preferences.DrawingUnitsUs == TDrawingUnitsUS.Inches && Util.EngUnits);
            bscr.Millimeters = (GlobalVar.Preferences.DrawingUnitsSi == TDrawingUnitsSI.Millimeter && !Util.EngUnits);
            bscr.BlockHeight = bh;
            bscr.BlockWidth = bw;
            bscr.VerticalOffset = 0;
            // Top offset and top height come from the first catalogue entry.
            bscr.TopBlockOffset = Util.ConvertUnits_ft_in(GlobalVar.BlocksAvailable[0].Height_M - GlobalVar.BlocksAvailable[0].TopExpose);
            bscr.TopBlockHeight = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M);
            bscr.Spacer = true;
            bscr.Bottom = 0;
            bscr.PrevY = 0;
            bscr.SHeight = 0;
            bscr.DesignHeight = 0;
            bscr.LeftSHeight = 0;
            bscr.RightSHeight = 0;
            // First and Last are false, so the middle routine runs. With Bottom, PrevY and MinBase
            // all 0, the course offset is 0, which is even. The stack starts with the stored
            // Spacer, true, so the first course, at 0, is a gap.
            bscr.First = false;
            bscr.Last = false;
            bscr.Column = false;
            bscr.StackCode = "";
            bscr.TopStackY = 0;
            bscr.BottomStackY = 0;
            bscr.LeftX = 0;
            bscr.RightX = bw;
            double capoff = Util.ConvertUnits_ft_in(section.WallStructure.Geometry.CapOffset);
            // The top lines are level across the stack: the wall height in drawing units minus the
            // cap offset.
            bscr.LeftYTop = Util.ConvertUnits_ft_in(section.WallStructure.Geometry.Ht) - capoff;
            bscr.RightYTop = bscr.LeftYTop;
            bscr.CenterYTop = bscr.LeftYTop;
            bscr.LeftYTop2 = bscr.LeftYTop;
            bscr.RightYTop2 = bscr.LeftYTop;
            // With both top lines equal and both base lines equal, cover1 matches cover2 and
            // cover3 matches cover4. No cut branch can fire, so every block course is a plain F on
            // the Wall layer.
            bscr.LeftYBase = 0;
            bscr.RightYBase = 0;
            bscr.LeftYBase2 = 0;
            bscr.RightYBase2 = 0;
            bscr.MinBase = 0;
            bscr.InsideCornerLeft = false;
            bscr.InsideCornerRight = false;
            bscr.OutsideCornerLeft = false;
            bscr.OutsideCornerRight = false;
            bscr.DesignHeight = 0;
            bscr.Index = 0;
            // With no layout list, PlaceBlock only appends codes.
            bscr.BlockLayouts = null;
            bscr.TopPoints.Clear();
            bscr.BottomPoints.Clear();

            CreateStackCode(ref bscr, null);
            GlobalVar.StackCode = bscr.StackCode;
            // The code is stored in the global and on the design's section.
            section.BlockSystem.Design.Section.BlockStackCode = bscr.StackCode;
            // The wall height becomes the stacked design height plus the cap offset, converted
            // back with ConvertUnits_in_ft.
            section.BlockSystem.Design.Section.WallStructure.Geometry.Ht = Util.ConvertUnits_in_ft(bscr.DesignHeight + capoff);
            PrintStackCode(bscr);
        }

        /// <summary>
        /// Writes a header line and the code to StackCodes.txt in DefaultPath; the
        /// StreamWriter(string) constructor replaces any existing file.
        /// </summary>
        private void PrintStackCode(BSKStackedStackCodeRecord sscr)
        {
            StreamWriter sw = new StreamWriter(GlobalVar.DefaultPath + "\\StackCodes.txt");
            sw.WriteLine("Stack Codes");
            sw.WriteLine(sscr.StackCode);
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Returns one F per course for a single column and also resets the shared size fields.
        /// </summary>
        private string SingleColumnStackCode(double height)
        {
            string stackCode = "";
            double bh = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double bw = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);
            bwd2 = bw / 2;
            bhd1 = bh;
            bhd2 = bh / 2;
            bhd4 = bh / 4;

            // Example: height 40 with block height 8 gives 6 entries, F,F,F,F,F,F; a height of 0
            // still gives one F.
            int number = (int)Math.Truncate((height / bh)) + 1;
            double sheight = 0;
            for (int i = 0; i < number; i++)
            {
                // The first entry has no leading comma.
                stackCode += stackCode == "" ? "F" : ",F";
                sheight = sheight + bhd1;
            }
            return stackCode;
        }

        /// <summary>
        /// Builds or recalculates the wall design. A new calculation turns the single-column code
        /// into rows from the top down, adding one structure per row that holds all rows so far,
        /// and for gravity walls widens blocks. Non-gravity runs first try a gravity design before
        /// falling back to a reinforced one. Any other mode recalculates the existing structures.
        /// </summary>
        public override void SystemLayout(TCalcMode calc)
        {
            if (Design == null) return;

            // A recalculation, or a missing structure, rebuilds the wall first; the cast requires
            // Design to be a GravityDesign.
            if (calc == TCalcMode.cmReCalc || Design.Section.WallStructure == null)
            {
                ((GravityDesign)Design).ReBuildWall(Design.Section.WallStructure);
            }

            // cmNewCalc clears the rows and builds the wall again; every other mode goes to the
            // recalculation branch.
            if (calc == TCalcMode.cmNewCalc)
            {
                Design.Section.WallStructure.WallRows.Clear();
                double baseoff = Design.Section.WallStructure.Geometry.BaseBlockOffset;
                double height = Design.Section.WallStructure.Geometry.Ht;
                // tanb turns a row's height into its setback along the batter.
                double tanb = Math.Tan(Design.WallStructureRef.Geometry.Batter);

                // The height is converted to drawing units before the course count is taken.
                string mstackcode = SingleColumnStackCode(Util.ConvertUnits_ft_in(height));
                string[] name = mstackcode.Split(',');
                // The entries are reversed so they run top course first. deltay starts at the top
                // course's elevation, (count - 1) face-block heights, and drops by each row's
                // height.
                Array.Reverse(name);
                double deltay = (name.Length - 1) * GlobalVar.FaceBlockHeight;

                int blocki = 0;
                int i = 0;
                double prevdepth = 0.0;
                string gcode = "";
                for (int j = 0; j < name.Length; j++)
                {
                    gcode = name[j];
                    // Empty entries are skipped and do not advance i.
                    if (string.IsNullOrEmpty(gcode)) continue;
                    Row newrow = null;
                    // The last entry, the lowest course, is always made a B row.
                    if (j == (name.Length - 1)) gcode = "B";
                    string code = gcode.Substring(0, 1);
                    // C rows match on the full code with no depth floor.
                    if (code == "C")
                    {
                        newrow = FindBlock(gcode, 0);
                    }
                    else
                    {
                        // Other rows need a type of this letter at least as deep as the row above,
                        // falling back to any F type at that depth.
                        newrow = FindBlock(code, prevdepth);
                        if (newrow == null)
                        {
                            gcode = "F";
                            code = "F";
                            newrow = FindBlock(code, prevdepth);
                        }
                    }

                    if (newrow != null)
                    {

                        if (i == 0 && code == "C")     // bottom Coping block
                        {
                            // The setback is taken one face-block height below the origin height:
                            // x uses (deltay - FaceBlockHeight) * tanb, while y is deltay.
                            newrow.BlockOrigin = new PointF((float)((deltay - GlobalVar.FaceBlockHeight) * tanb), (float)deltay);
                            newrow.Blocks[0].BlockOrigin = newrow.BlockOrigin;
                            newrow.Slope = newrow.Blocks[0].Slope;
                            newrow.Intercept_M = newrow.Blocks[0].Intercept_M;
                            newrow.StoneSlope = newrow.Blocks[0].StoneSlope;
                            newrow.StoneIntercept_M = newrow.Blocks[0].StoneIntercept_M;
                            newrow.Concrete_Density = newrow.Blocks[0].Concrete_Density;
                            newrow.Granular_M = newrow.Blocks[0].Granular_M;
                            // Each row adds a new structure built from the section's structure;
                            // WallStructureRef points at the newest one.
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.Section.WallStructures[0].WallRows.Add(newrow);
                            Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[0].WallRows[0].CopyBlock(newrow.Blocks[0]);
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            // The design height for this structure runs from the row's origin to
                            // the wall top.
                            Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - newrow.BlockOrigin.Y;
                            if (GlobalVar.Gravity)
                                Design.Calculate(TCalcMode.cmNewCalc);
                            // prevdepth carries this row's depth as the depth floor for the next
                            // row down.
                            prevdepth = newrow.Depth_M;
                        }
                        else if (i == 0 && (code == "T" || code == "F" || code == "B"))     // bottom Coping block
                        {
                            // The top row sits at deltay with a setback of deltay * tanb; for
                            // example, deltay 4 with tanb 0.1 gives x 0.4.
                            newrow.Blocks[0].BlockOrigin = new PointF((float)(deltay * tanb), (float)deltay);
                            newrow.BlockOrigin = newrow.Blocks[0].BlockOrigin;
                            newrow.Height_M = newrow.Blocks[0].Height_M;
                            newrow.Length = newrow.Blocks[0].Depth_M;

                            newrow.Intercept_M = newrow.Blocks[0].Intercept_M;
                            newrow.StoneSlope = newrow.Blocks[0].StoneSlope;
                            newrow.StoneIntercept_M = newrow.Blocks[0].StoneIntercept_M;
                            newrow.Concrete_Density = newrow.Blocks[0].Concrete_Density;
                            newrow.Granular_M = newrow.Blocks[0].Granular_M;
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.Section.WallStructures[0].WallRows.Add(newrow);
                            Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[0].WallRows[0].CopyBlock(newrow.Blocks[0]);
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - newrow.BlockOrigin.Y;
                            if (GlobalVar.Gravity)
                                Design.Calculate(TCalcMode.cmNewCalc);
                            prevdepth = newrow.Depth_M;
                        }
                        else
                        {
                            double area = 0;
                            double volume = 0;

                            // Each lower row starts one block height below the row above and is
                            // set back along the batter.
                            deltay -= newrow.Blocks[0].Height_M;
                            newrow.BlockOrigin = new PointF((float)(deltay * tanb), (float)deltay);
                            newrow.Blocks[0].BlockOrigin = newrow.BlockOrigin;

                            volume += newrow.Blocks[0].Depth_M;

                            newrow.Granular_V = newrow.Blocks[0].Granular_V;
                            // With one block, area / (volume * Height_M) comes back to the block's
                            // density when the row height and block height match.
                            area += newrow.Blocks[0].Density_M * newrow.Blocks[0].Depth_M * newrow.Blocks[0].Height_M;

                            newrow.CenterOfGravity_M = newrow.Blocks[0].CenterOfGravity_M;
                            newrow.Concrete_Vol = newrow.Blocks[0].Concrete_Vol;
                            newrow.Concrete_Density = newrow.Blocks[0].Concrete_Density;
                            newrow.Granular_M = newrow.Blocks[0].Granular_M;

                            newrow.Slope = GlobalVar.FaceBlocks[0].Slope;
                            newrow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                            newrow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            newrow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;

                            newrow.Density_M = area / (volume * newrow.Height_M);
                            newrow.Length = volume;
                            newrow.BlockName = newrow.Blocks[0].BlockName;
                            newrow.LongName = newrow.Blocks[0].LongName;
                            newrow.MetricName = newrow.Blocks[0].MetricName;

                            newrow.Slope = newrow.Blocks[0].Slope;
                            newrow.Intercept_M = newrow.Blocks[0].Intercept_M;
                            newrow.StoneSlope = newrow.Blocks[0].StoneSlope;
                            newrow.StoneIntercept_M = newrow.Blocks[0].StoneIntercept_M;

                            // Structure i is expected to be the one just added. It gets copies of
                            // every row of structure i - 1 plus this row, so structure i holds
                            // rows 0 to i.
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            Design.Section.WallStructures[i].WallRows = Routines.Routines.CopyRows(Design.Section.WallStructures[i - 1].WallRows);
                            newrow.Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[i].WallRows.Add(newrow);
                            // Height from this row's origin to the wall top, the design height
                            // used in the MinLh test.
                            double ddepth = Design.WallStructureRef.Geometry.Ht - Design.Section.WallStructures[i].WallRows[i].BlockOrigin.Y;

                            // Gravity walls widen F and B rows to meet MinLh before the structures
                            // are copied.
                            if (GlobalVar.Gravity)
                            {
                                if (gcode.Substring(0, 1) == "F")
                                {
                                    // blocki, the catalogue index chosen here, is where
                                    // NewCalcMethod starts its search.
                                    blocki = AdjustForMinLH("F", i, newrow, ddepth, prevdepth);
                                }
                                else if (gcode.Substring(0, 1) == "B")
                                {
                                    blocki = AdjustForMinLH("B", i, newrow, ddepth, prevdepth);
                                }
                            }

                            // CopyWallStructures runs with index i and 0 before any NewCalcMethod
                            // step.
                            int j2 = 0;
                            ((GravityDesign)Design).CopyWallStructures(i, j2);
                            // F rows are widened further by NewCalcMethod until Calculate succeeds
                            // or the tries run out; B rows are not.
                            if (GlobalVar.Gravity)
                                if (gcode.Substring(0, 1) == "F")
                                    NewCalcMethod(gcode.Substring(0, 1), blocki, i, j2);
                        }
                        // The depth floor for the next row is this row's length after any
                        // widening.
                        prevdepth = Design.Section.WallStructures[i].WallRows[i].Length;
                        i++;
                    }

                }
                // H is the last, complete structure; its geometry points and rows replace those of
                // the section's structure.
                int H = Design.Section.WallStructures.Count - 1;
                Design.Section.WallStructure.GeoPts.Copy(Design.Section.WallStructures[H].GeoPts);
                if (Design.Section.WallStructure.WallRows == null)
                    Design.Section.WallStructure.WallRows = new List<Row>();
                else
                    Design.Section.WallStructure.WallRows.Clear();
                // Row k is taken from structure H for each structure, so H is expected to hold one
                // row per structure.
                for (int k = 0; k < Design.Section.WallStructures.Count; k++)
                {
                    Design.Section.WallStructure.WallRows.Add(Design.Section.WallStructures[H].WallRows[k]);
                }
                // Soil blocks are copied with or without a leveling pad, as GetCalcLevelingPad
                // reports.
                if (Routines.Routines.GetCalcLevelingPad(Design.WallStructureRef))
                    ((GravityDesign)Design).CopySoilBlocksLevelingPad();
                else
                    ((GravityDesign)Design).CopySoilBlocks();
                Design.Section.WallStructure = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                // Design height runs from the lowest row's origin to the wall top.
                Design.Section.WallStructure.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht - Design.WallStructureRef.WallRows[Design.WallStructureRef.WallRows.Count - 1].BlockOrigin.Y;
                // A non-gravity run first tries a gravity design. If it calculates and the
                // base-to-height check passes without forced reinforcing, the method returns here
                // and skips FinishLayout.
                if (!GlobalVar.Gravity)
                {
                    Design gravityDesign = new GravityDesign(Design.Section);
                    bool okay = gravityDesign.Calculate(TCalcMode.cmNewCalc);
                    if (Design.Section.ForceReinforcing || !Routines.Routines.CheckBaseToHeight(Design.Section.WallStructure))
                        okay = false;
                    if (okay)
                        return;
                    // Otherwise the wall goes ahead as reinforced: reinforcing is refreshed, a new
                    // calculation runs and the top of wall is checked. A recalculation at the full
                    // wall height follows before the geometry is computed.
                    GlobalVar.Gravity = false;
                    Design.WallStructureRef = Design.Section.WallStructure;
                    foreach (Reinforcing reinforcing in Design.WallStructureRef.Reinforcing)
                        Routines.Routines.UpdateReinforcing(reinforcing);
                    Design.WallStructureRef.CalcMode = TCalcMode.cmNewCalc;
                    Design.Calculate(TCalcMode.cmNewCalc, Design.WallStructureRef.Reinforcing);
                    Routines.Routines.CheckTopOfWall(Design.Section, Design.WallStructureRef);
                    Design.WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                    Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht;
                    Design.Calculate(TCalcMode.cmReCalc, Design.WallStructureRef.Reinforcing);
                    Design.CalcGeometry(Design.Section.WallStructure.Geometry.Ht);
                }
            }
            else
            {
                // A reinforced recalculation reuses the current reference structure.
                if (!GlobalVar.Gravity)
                {
                    Design.WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                    Routines.Routines.CheckTopOfWall(Design.Section, Design.WallStructureRef);
                    Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht;
                    Design.Calculate(TCalcMode.cmReCalc, Design.WallStructureRef.Reinforcing);
                    Design.CalcGeometry(Design.Section.WallStructure.Geometry.Ht);
                }
                else
                {
                    // Gravity recalculation: each structure is recalculated with the design height
                    // from its own row k to the wall top.
                    for (int k = 0; k < Design.Section.WallStructures.Count; k++)
                    {
                        Design.WallStructureRef = Design.Section.WallStructures[k];
                        Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht - Design.WallStructureRef.WallRows[k].BlockOrigin.Y;
                        Design.Calculate(TCalcMode.cmReCalc);
                    }
                }
            }

            // The cast picks the FinishLayout of the design type that matches the Gravity flag.
            if (GlobalVar.Gravity)
                ((GravityDesign)Design).FinishLayout();
            else
                ((ReinforcedDesign)Design).FinishLayout();
        }

        /// <summary>
        /// While Calculate reports failure, swaps row k's block for the next catalogue entry of the
        /// same prefix, or re-adds the current entry when none follows. j counts tries up to 4.
        /// Since Calculate runs before the j test, starting at 0 gives at most four swaps and five
        /// Calculate calls.
        /// </summary>
        private void NewCalcMethod(string prefix, int blocki, int k, int j)
        {
            if (Design == null) return;
            while (!Design.Calculate(TCalcMode.cmNewCalc) && j < 4)
            {
                // The origin is saved for the replacement block.
                PointF origin = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;

                // The index advances only while the next entry is the same prefix followed by
                // digits.
                if (blocki < (GlobalVar.BlocksAvailable.Count - 1) && BlockTypeValid(GlobalVar.BlocksAvailable[blocki + 1].Blktype, prefix))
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
                    // With no further entry, the same catalogue block is removed and added again,
                    // keeping Length and Density_M balanced.
                    Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);

                    Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blocki]));
                    Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                }
                // The new block takes the old origin, and the row is refreshed from it.
                Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = origin;
                Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;
                j++;
            }
        }

    }
}
