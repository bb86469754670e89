/*
 * Builds vertical stacks of segmental retaining-wall blocks, encodes them as comma-separated stack
 * codes, and turns a single stack into the rows used for wall design. CreateStackCode is the entry
 * point for one stack. It copies block dimensions and flags into private fields, aligns the stack
 * bottom to a block-height grid, and hands off to one of the Create*Stack routines chosen by
 * First, Last and TopOption. Each routine climbs one block height per pass and calls PlaceBlock,
 * which appends the code, records a layout and invokes the draw callback. SystemLayout instead
 * builds a single-column code, walks it from the top course down creating one WallStructure per
 * row, and runs the gravity or reinforced design. AdjustForMinLH and NewCalcMethod swap deeper
 * blocks into a row during that design.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CydaZo.Routines;
using CydaZo;
using System.IO;

namespace CydaZo.Systems
{
    // Provide countback method called for each block in a SRW stack to allow for custom drawing; for example: Labeling ID
    public class SRWStackedSystem : BlockSystem
    {
        /// <summary>
        /// Block dimensions cached by CreateStackCode and SingleColumnStackCode: bwd2 is half the
        /// block width, bhd1 a full block height, bhd2 half of it and bhd4 a quarter.
        /// </summary>
        private double bwd2, bhd1, bhd2, bhd4;
        /// <summary>
        /// bottomv is the grid-aligned bottom of the current stack. topy is the highest of the
        /// left, right and center tops, and every stack loop runs while the course y is at or below
        /// it.
        /// </summary>
        private double bottomv, topy;
        /// <summary>
        /// thisy is the bottom of the course being placed. thisy1 and thisy2 are that y plus a full
        /// or half block height, and thisy1t looks one or two courses up, depending on the routine.
        /// </summary>
        private double thisy, thisy1, thisy2, thisy1t;
        /// <summary>
        /// Working flags shared by the stack routines and reset on each CreateStackCode call.
        /// spacer alternates block courses with empty courses, bbase allows a base block on the
        /// lowest course, dobottom marks the first course of First/Last stacks, and halfcaps comes
        /// from TopOption bits.
        /// </summary>
        private bool spacer, bbase, cap, leftcap, rightcap, dobottom, halfcaps;
        /// <summary>
        /// True while the stack still lacks a cap. The closing step after several loops reads it to
        /// decide whether one more cap block goes on top.
        /// </summary>
        private bool needcap;

        /// <summary>
        /// Adds nothing beyond the base BlockSystem construction. Every other member relies on the
        /// base class's Design.
        /// </summary>
        public SRWStackedSystem(Section section, bool gravity) : base(section, gravity)
        {
            
        }

        /// <summary>
        /// Returns a one-block Row built from the first entry in GlobalVar.BlocksAvailable whose
        /// Blktype starts with code and whose Depth_M is at least depth, or null when none matches.
        /// For example, code "F" with depth 0.5 takes the first F-type block at least 0.5 deep, so
        /// the list order decides which block is picked.
        /// </summary>
        private Row FindBlock(string code, double depth)
        {
            Row newRow = null;
            
            // Every Blktype must be at least n characters long, because Substring(0, n) throws on
            // a shorter string.
            int n = code.Length;

            foreach (BlockRec block in GlobalVar.BlocksAvailable)
            {
                if (code == block.Blktype.Substring(0, n))
                {
                    if (block.Depth_M >= depth)
                    {
                        newRow = new Row(block);
                        // The row gets its own block list holding a WallBlocks built from the
                        // catalogue entry. Later swaps then change this list rather than the
                        // catalogue.
                        newRow.Blocks = new List<BlockRec>();
                        newRow.Blocks.Add(new WallBlocks(block));
                        // Copying the depth onto the row lets callers such as SystemLayout read
                        // the row depth as the minimum depth for the next row down.
                        newRow.Depth_M = block.Depth_M;
                        return newRow;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Accepts codes of at least two characters that start with prefix and have a digit in the
        /// second place, and in the third place if there is one. "F12" with prefix "F" passes,
        /// while "FH0" (H is not a digit) and "F" (too short) fail.
        /// </summary>
        private bool BlockTypeValid(string code, string prefix)
        {
            // One-character and empty codes are rejected here, so the length test on the following
            // lines always holds once this passes.
            if (code.Length < 2) return false;
            if (code.Substring(0, 1) != prefix) return false;
            if (code.Length > 1 && !char.IsDigit(code[1])) return false;
            if (code.Length > 2 && !char.IsDigit(code[2])) return false;
            return true;
        }

        /// <summary>
        /// Replaces the first block of row k in WallStructures[k] with a catalogue block whose
        /// depth meets the minimum length-to-height ratio (MinLh), keeping the block's origin. It
        /// returns the catalogue index used, which SystemLayout passes on to NewCalcMethod as the
        /// starting point for further deepening. It returns 0 without changes when there is no
        /// Design.
        /// </summary>
        private int AdjustForMinLH(string prefix, int k, Row newRow, double designHt, double mindepth)
        {
            if (Design == null)
                return 0;

            // The current block origin is saved before the block is removed and restored onto its
            // replacement below, so the row keeps its position in the wall.
            PointF p = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;

            // Starts at the first catalogue entry with the given prefix and at least mindepth
            // deep. If nothing qualifies, blocki stays 0 and catalogue entry 0 is used for the
            // swap.
            int blocki = 0;
            for(int i = 0; i < GlobalVar.BlocksAvailable.Count; i++)
            {
                if(GlobalVar.BlocksAvailable[i].Blktype.Substring(0, 1) == prefix)
                {
                    if(GlobalVar.BlocksAvailable[i].Depth_M >= mindepth)
                    {
                        blocki = i;
                        break;
                    }
                }
            }

            // Worked case: with designHt 2.0 and MinLh 0.6, a row length of 1.0 gives 0.5, which
            // is below 0.6, so the scan for a deeper block runs. When the ratio is already met,
            // the swap below still happens, with the block found above.
            if(newRow.Length/designHt < GlobalVar.Preferences.MinLh)
            {
                // The scan stops before the last catalogue entry, or at the first entry whose type
                // fails BlockTypeValid for this prefix. This limits it to the run of same-prefix
                // numbered blocks.
                while(blocki < GlobalVar.BlocksAvailable.Count -1)
                {
                    WallBlocks b = GlobalVar.BlocksAvailable[blocki];
                    if (!BlockTypeValid(b.Blktype, prefix))
                    {
                        break;
                    }

                    // Only an entry whose depth equals the row's current length starts the
                    // deepening walk; other entries are skipped by the blocki++ below.
                    if(b.Depth_M == Design.Section.WallStructures[k].WallRows[k].Length)
                    {
                        // Steps to successive valid entries until depth over design height reaches
                        // MinLh. For example, with depths 1.0 then 1.2 and designHt 2.0, 0.5 < 0.6
                        // moves on to 1.2, which gives 0.6 and stops.
                        while (b.Depth_M / designHt < GlobalVar.Preferences.MinLh)
                        {
                            if (blocki >= GlobalVar.BlocksAvailable.Count - 1)
                                break;

                            if (!BlockTypeValid(GlobalVar.BlocksAvailable[blocki + 1].Blktype, prefix)) break;

                            blocki++;
                            b = GlobalVar.BlocksAvailable[blocki];
                        }
                        // After the deepening walk the outer scan ends, leaving blocki on the
                        // chosen entry.
                        break;
                    }
                    blocki++;
                }
            }



            // The old block's depth and density are subtracted before it is removed and the new
            // block's values are added back below. Length and Density_M therefore stay running
            // sums over the row's blocks.
            Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            // Removing block 0 and adding the new one leaves the replacement at index 0 only when
            // the row held a single block, as rows from FindBlock do.
            Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blocki]));
            Design.Section.WallStructures[k].WallRows[k].BlockName = GlobalVar.BlocksAvailable[blocki].BlockName;

            Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
            Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
            // The new first block gets the origin saved at the top, before CopyBlock is given that
            // block.
            Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = p;
            Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
            // Granular_V is taken from the new block so the row's granular volume matches the
            // swapped-in block.
            Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;

            return blocki;
        }

        /// <summary>
        /// True when the course at thisy lies between the ground base lines of the two sides, one
        /// side rising above it and the other dropping below. For example, left base 1.0, right
        /// base 0.0 and thisy 0.5 give left-over and right-under both true. The stack routines then
        /// clear bbase so that course is not drawn as a base block.
        /// </summary>
        private bool CheckHalfVisibleBase(double lefty2, double lefty, double righty, double righty2, double thisy)
        {
            bool leftovercap = (lefty2 > thisy) || (lefty > thisy);
            bool leftundercap = (lefty2 < thisy) || (lefty < thisy);

            bool rightovercap = (righty > thisy) || (righty2 > thisy);
            bool rightundercap = (righty2 < thisy) || (righty < thisy);

            // The non-short-circuit & gives the same result as && here, since every operand is a
            // plain bool already computed.
            return (leftovercap & rightundercap) || (leftundercap & rightovercap);
        }

        /// <summary>
        /// Maps a stack layer to a fixed drawing layer name. Default and any unlisted layer keep
        /// the name passed in. Cap, End and Corner all map to "_BlockCap".
        /// </summary>
        private string GetLayerName(SRWLayer layer, string given)
        {
            string s = given;
           
            switch(layer)
            {
                case SRWLayer.Cap: s = "_BlockCap"; break;
                case SRWLayer.Top: s = "_BlockTop"; break;
                case SRWLayer.Wall: s = "_BlockWall"; break;
                case SRWLayer.Base: s = "_BlockBase"; break;
                case SRWLayer.Half: s = "_BlockHalf"; break;
                case SRWLayer.End: s = "_BlockCap"; break;
                case SRWLayer.Corner: s = "_BlockCap"; break;
            }

            return s;
        }

        /// <summary>
        /// Appends code to StackCode and then, when index points at a catalogue block, works out
        /// the drawing name and layer and records and draws the block at LeftX + xoff, thisy. The
        /// code is appended even when index is negative, so missing tags still show up in the stack
        /// code with nothing drawn. index must be below BlocksAvailable.Count, since the list is
        /// indexed directly.
        /// </summary>
        private void PlaceBlock(ref SRWStackedStackCodeRecord sscr, string code, DrawSRWStackedBlock drawcallback, double xoff, double thisy, int index, SRWLayer layer)
        {
            string s = ",";
            // Every code is prefixed with a comma because StackCode always starts with the
            // formatted bottom y.
            sscr.StackCode += s + code;

            if (index < 0) return;

            if(code == "F")
            {
                // Outside-corner stacks swap a face block for the corner tag when that tag exists
                // (not negative). The right-corner test runs second, so it wins when both corner
                // flags are set.
                if (sscr.OutsideCornerLeft && SRWStackedRoutines.Tags.FLC > -1) index = SRWStackedRoutines.Tags.FLC;
                if (sscr.OutsideCornerRight && SRWStackedRoutines.Tags.FRC > -1) index = SRWStackedRoutines.Tags.FRC;
            }

            BlockRec block = GlobalVar.BlocksAvailable[index];

            if (block == null) return;
            // A right half cap is shifted left by half the converted face block width less bwd2.
            // CreateHalfOpenCapStack and CreateHalfClosedCapStack also pass bwd2 as xoff for CHr.
            if (code == "CHr") xoff -= Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth / 2.0d) - bwd2; 

            // Coordinates are cast to float before building the point, so the drawing position
            // carries float precision.
            PointD p = new PointD((float)(sscr.LeftX + xoff), (float)thisy);
            string s_name = block.DrawingName;
            string layerName = block.LayerName;
            BlockLabelType labelType = BlockLabelType.Normal;     
            // glayerName is the layer name chosen for this stack position. The label search below
            // uses it to pick an alternate drawing when the block's own layer differs.
            string glayerName = GetLayerName(layer, layerName);

            // Options are tested in list order and the loop stops at the first option that fits
            // any rule. An earlier layer match can therefore win over a later corner option.
            foreach(LabelOption option in block.LabelOptions)
            {
                if(sscr.InsideCornerLeft && option.LabelType == BlockLabelType.InsideCornerLeft)
                {
                    s_name = option.DrawingName;
                    layerName = option.LayerName;
                    labelType = option.LabelType;
                    break;
                }

                if (sscr.InsideCornerRight && option.LabelType == BlockLabelType.InsideCornerRight)
                {
                    s_name = option.DrawingName;
                    layerName = option.LayerName;
                    labelType = option.LabelType;
                    break;
                }

                // Outside-corner options are recorded as Special labels, while inside-corner
                // options keep their own label type.
                if (sscr.OutsideCornerLeft && option.LabelType == BlockLabelType.OutsideCornerLeft)
                {
                    s_name = option.DrawingName;
                    layerName = option.LayerName;
                    labelType = BlockLabelType.Special;
                    break;
                }

                if (sscr.OutsideCornerRight && option.LabelType == BlockLabelType.OutsideCornerRight)
                {
                    s_name = option.DrawingName;
                    layerName = option.LayerName;
                    labelType = BlockLabelType.Special;
                    break;
                }

                // For an ordinary block, the first Normal option on the position's layer supplies
                // the drawing name and layer. This only applies when that layer differs from the
                // block's default.
                if (layerName != glayerName && glayerName == option.LayerName)
                {
                    if(option.LabelType == BlockLabelType.Normal)
                    {
                        s_name = option.DrawingName;
                        layerName = option.LayerName;
                        labelType = option.LabelType;
                        break;
                    }
                }
            }

            
            // Layouts are only collected when the caller supplied a list. CreateLayoutBlocks sets
            // BlockLayouts to null, so that path only builds the code.
            if (sscr.BlockLayouts != null)
            {
                BlockLayout bl = new BlockLayout(block.Blktype, s_name, layerName, p, labelType, code);
                sscr.BlockLayouts.Add(bl);
            }

            // The callback is optional. With null only StackCode and any layouts change.
            drawcallback?.Invoke(p, 0.0d, s_name, layerName, 0.09f, 0);  // draws the outline for our block
        }
        /// <summary>
        /// Builds the first stack of a run out of half-width blocks. Half caps are right-handed
        /// (CHr) where CreateLastStack uses CHl. It computes its own bottom from MinBase and
        /// VerticalOffset rather than taking sscr.Bottom as given.
        /// </summary>
        private void CreateFirstStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            int  fqi2 = SRWStackedRoutines.Tags.CH0;
            int fi2 = SRWStackedRoutines.Tags.FH0;
            int bi2 = SRWStackedRoutines.Tags.FH0;

            // For the BSK stack method one tag (FQ2) serves as cap, face and base half block.
            if (GlobalVar.BlockVendor.BlockType.StackMethod == TStackMethod.BSK)
            {
                fqi2 = SRWStackedRoutines.Tags.FQ2;
                fi2 = SRWStackedRoutines.Tags.FQ2;
                bi2 = SRWStackedRoutines.Tags.FQ2;
            }

            // Worked alignment: MinBase 0, VerticalOffset 0.3 and BlockHeight 0.5 give 0.3. The
            // first loop leaves it, since 0.3 is not below 0, and the second lowers it to -0.2.
            // The result is the highest grid value at or below MinBase.
            sscr.Bottom = sscr.MinBase + sscr.VerticalOffset;

            // BlockHeight must be positive. With zero height and Bottom off MinBase these loops
            // never end.
            while (sscr.Bottom < sscr.MinBase)
                sscr.Bottom += sscr.BlockHeight;
            while (sscr.Bottom > sscr.MinBase)
                sscr.Bottom -= sscr.BlockHeight;

            bottomv = sscr.Bottom;
            // Side heights are measured from the aligned bottom, so a bottom below MinBase makes
            // them larger than the raw tops.
            sscr.LeftSHeight = sscr.LeftYTop - bottomv;
            sscr.RightSHeight = sscr.RightYTop - bottomv;

            topy = Math.Max(Math.Max(sscr.LeftYTop, sscr.RightYTop), sscr.CenterYTop);

            thisy = bottomv;

            sscr.PrevY = thisy;
            sscr.TopStackY = thisy;
            sscr.BottomStackY = thisy;
            // The record keeps the inverse of this stack's starting phase. The next call to
            // CreateStackCode reads it and adjusts it by course parity.
            sscr.Spacer = !spacer;
            // The stack code begins with the bottom y to two decimals, and PlaceBlock appends
            // ",code" entries after it.
            sscr.StackCode = thisy.ToString("F2");
            sscr.DesignHeight = sscr.CenterYTop - bottomv;

            needcap = true;

            // Each pass covers one BlockHeight. A spacer pass adds "-" and advances the heights
            // without a block, and the next pass places a block, so blocks fill every other
            // course.
            while (thisy <= topy)
            {
                if (spacer)
                {
                    sscr.StackCode += ",-";
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                    spacer = false;
                }
                else
                {
                    thisy1 = thisy + bhd1;
                    thisy2 = thisy + bhd2;

                    // With half caps, a course whose mid-height is above both side tops gets a
                    // right half cap and ends the need for a closing cap. TopStackY is not
                    // advanced for it.
                    if (halfcaps)
                    {
                        if (thisy2 > sscr.LeftYTop && thisy2 > sscr.RightYTop)
                        {
                            PlaceBlock(ref sscr, "CHr", drawcallback, 0.0d, thisy, fqi2, SRWLayer.Default);
                            needcap = false;
                        }
                        else 
                        {
                            // dobottom is cleared after the first pass, so only the lowest course
                            // can be a half base. If that first pass is a spacer, no base is
                            // placed.
                            if (dobottom)
                                PlaceBlock(ref sscr, "BH", drawcallback, 0.0d, thisy, bi2, SRWLayer.Base);
                            else
                                PlaceBlock(ref sscr, "FH", drawcallback, 0.0d, thisy, fi2, SRWLayer.Half);

                            sscr.TopStackY += bhd1;
                            sscr.SHeight += bhd1;
                        }
                    }
                    else
                    {
                        // Without half caps, a course whose top clears both side tops becomes the
                        // top block. Only FullCap gives a cap ("CH"); NoneCap and the other
                        // options use a half face on the Top layer.
                        if (thisy1 > sscr.LeftYTop && thisy1 > sscr.RightYTop)
                        {
                            if (sscr.TopOption == SRWStackedTopOptionType.NoneCap)
                                PlaceBlock(ref sscr, "FH", drawcallback, 0.0d, thisy, fi2, SRWLayer.Top);
                            else if (sscr.TopOption == SRWStackedTopOptionType.FullCap)
                                PlaceBlock(ref sscr, "CH", drawcallback, 0.0d, thisy, fqi2, SRWLayer.Cap);
                            else
                                PlaceBlock(ref sscr, "FH", drawcallback, 0.0d, thisy, fi2, SRWLayer.Top);
                            // The top block raises TopStackY but not SHeight, so SHeight counts
                            // only the courses below the top.
                            sscr.TopStackY += bhd1;
                        }
                        else
                        {
                           
                            if (dobottom)
                                PlaceBlock(ref sscr, "BH", drawcallback, 0.0d, thisy, bi2, SRWLayer.Base);
                            else
                                PlaceBlock(ref sscr, "FH", drawcallback, 0.0d, thisy, fi2, SRWLayer.Half);

                            sscr.TopStackY += bhd1;
                            sscr.SHeight += bhd1;
                        }
                    }

                    spacer = true;
                }

                thisy += sscr.BlockHeight;
                // dobottom is cleared on every pass, spacer or not, so only the first pass can see
                // it set.
                dobottom = false;
            }

            // These options end with no closing half cap. The top block, if any, was already
            // chosen inside the loop.
            if (sscr.TopOption == SRWStackedTopOptionType.NoneCap) return;
            if (sscr.TopOption == SRWStackedTopOptionType.FullCap) return;
            if (sscr.TopOption == SRWStackedTopOptionType.DualSteppedCap) return;

            // A closing cap is considered only if none was placed and the code does not already
            // end in a half face. The test is made half a course below the y where the loop
            // stopped.
            if (needcap && !sscr.StackCode.EndsWith(",FH"))
            {
                thisy2 = thisy - bhd2;
                bool empty = thisy2 < sscr.CenterYTop;
                bool stubr = (thisy > sscr.LeftYTop) && (thisy2 < sscr.LeftYTop);
                bool stubl = (thisy > sscr.RightYTop) && (thisy2 < sscr.RightYTop);

                // Worked case: loop end y 3.0 and half height 0.25 give thisy2 2.75. With LeftYTop
                // 2.8, RightYTop 2.9 and CenterYTop 2.7, empty is false and stubr and stubl are
                // both true, so a right half cap is placed.
                if ((!empty & stubr & stubl) || (empty && (stubr | stubl)))
                {
                     PlaceBlock(ref sscr, "CHr", drawcallback, 0.0, thisy, fqi2, SRWLayer.Default);                                
                }
            }

            // A trailing spacer adds no block, so its height is taken back off TopStackY. SHeight
            // is trimmed later in CreateStackCode.
            if (sscr.StackCode.EndsWith("-"))
                sscr.TopStackY -= bhd1;
        }

        /// <summary>
        /// Default stack for TopOption values without a dedicated routine. The lowest block course
        /// is a base unless the base line crosses it, and the first course whose top clears a side
        /// top and the center ends the stack.
        /// </summary>
        private void CreateNoCapsStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            while (thisy <= topy)
            {
                if (spacer)
                {
                    sscr.StackCode += ",-";
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                    spacer = false;
                    // Any spacer clears bbase, so a base block appears only when the first pass is
                    // a block course.
                    bbase = false;
                }
                else  
                {
                    thisy1 = thisy + bhd1;
                    // Two courses up is used to see whether the next block course would reach a
                    // side top.
                    thisy1t = thisy + bhd1 + bhd1;

                    // When the base line crosses this course, the base block is dropped and the
                    // course is treated as an ordinary face course.
                    if (CheckHalfVisibleBase(sscr.LeftYBase2, sscr.LeftYBase, sscr.RightYBase, sscr.RightYBase2, thisy))
                        bbase = false;
                    
                    bool toppedcap = (thisy1t > sscr.LeftYTop) || (thisy1t > sscr.RightYTop);
                    bool overcap = (thisy1 > sscr.LeftYTop) || (thisy1 > sscr.RightYTop);
                    bool overcenter = (thisy1 > sscr.CenterYTop);

                    if (bbase)
                    {
                        PlaceBlock(ref sscr, "B", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Base);
                        sscr.TopStackY += bhd1;
                        sscr.SHeight += bhd1;
                    }
                    else
                    {
                        // A course rising above a side top and the center top ends the stack.
                        // FullCap places a "CD" cap, NoneCap a face on the Top layer, and any
                        // other option places nothing there.
                        if (overcap && overcenter)
                        {
                            if(sscr.TopOption == SRWStackedTopOptionType.FullCap)
                            {
                                PlaceBlock(ref sscr, "CD", drawcallback, 0, thisy, SRWStackedRoutines.Tags.C0D, SRWLayer.Cap);
                            }
                            else if(sscr.TopOption == SRWStackedTopOptionType.NoneCap)
                            {
                                PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Top);
                                sscr.TopStackY += bhd1;
                                sscr.SHeight += bhd1;
                            }

                            // The break skips the spacer toggle and the y step, so thisy stays at
                            // the bottom of the final course.
                            break;
                        }
                        else
                        {
                            // The course just below the top for FullCap, and every course of a
                            // column, go on the Top layer. Other courses use the Wall layer.
                            if (toppedcap && sscr.TopOption == SRWStackedTopOptionType.FullCap)
                                PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Top);
                            else
                            {
                                if(sscr.Column == true)
                                    PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Top);                                
                                else
                                    PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);
                            }

                            sscr.TopStackY += bhd1;
                            sscr.SHeight += bhd1;
                        }
                    }

                    spacer = true;
                }

                thisy += sscr.BlockHeight;
            }
        }

        /// <summary>
        /// Stack whose top is capped with full "C" caps. Where only one side top has been reached,
        /// two caps are placed half a course apart. Below the cap, one course up is compared
        /// against the second tops (LeftYTop2, RightYTop2) to pick the Top or Wall layer.
        /// </summary>
        private void CreateDoubleCapStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            // Starts true so the closing step after the loop can add a cap when none was placed
            // inside it.
            needcap = true;

            while (thisy <= topy)
            {
                if (spacer)
                {
                    sscr.StackCode += ",-";
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                    spacer = false;
                    bbase = false;
                    dobottom = false;
                }
                else
                {
                    if (CheckHalfVisibleBase(sscr.LeftYBase2, sscr.LeftYBase, sscr.RightYBase, sscr.RightYBase2, thisy))
                        bbase = false;

                    thisy1t = thisy + bhd1 + bhd1;
                    // y is the mid-height of this course and drives the cap and stub tests.
                    double y = thisy + bhd2;

                    bool overcap = (y > sscr.LeftYTop) || (y > sscr.RightYTop);
                    // Exactly one of the two stub tests can hold, and only when y falls between
                    // the two side tops.
                    bool rightstub = (y > sscr.LeftYTop) && (y < sscr.RightYTop);
                    bool leftstub = (y < sscr.LeftYTop) && (y > sscr.RightYTop);
                    bool stubs = rightstub || leftstub;

                    if (bbase)
                    {
                        PlaceBlock(ref sscr, "B", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Base);
                        sscr.TopStackY += bhd1;
                        sscr.SHeight += bhd1;
                    }
                    else
                    {
                        // Once the mid-height passes a side top with no stub, a single cap is
                        // placed. The loop carries on, so later passes can place more caps.
                        if (overcap && !stubs)
                        {
                            PlaceBlock(ref sscr, "C", drawcallback, 0d, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);
                            needcap = false;
                        }
                        else
                        {
                            if (stubs)
                            {
                                // The second cap is placed half a course higher, at thisy + bhd2.
                                PlaceBlock(ref sscr, "C", drawcallback, 0d, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);
                                PlaceBlock(ref sscr, "C", drawcallback, 0d, thisy + bhd2, SRWStackedRoutines.Tags.C00, SRWLayer.Default);
                                needcap = false;
                            }
                            else
                            {
                                // One course higher than mid-course is checked against the second
                                // tops. Reaching or straddling them puts this face on the Top
                                // layer.
                                y += bhd1;
                                overcap = (y > sscr.LeftYTop2) || (y > sscr.RightYTop2);
                                rightstub = (y > sscr.LeftYTop2) && (y < sscr.RightYTop2);
                                leftstub = (y < sscr.LeftYTop2) && (y > sscr.RightYTop2);
                                                               
                                if (sscr.Column == true || overcap || rightstub || leftstub)
                                    PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Top);
                                else
                                    PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);

                                sscr.TopStackY += bhd1;
                                sscr.SHeight += bhd1;
                            }
                        }
                    }

                    spacer = true;
                }

                thisy += sscr.BlockHeight;
            }

            // The same closing test as in CreateFirstStack, except that a final ",F" entry blocks
            // the cap and a full "C" cap is used.
            if(needcap && !sscr.StackCode.EndsWith(",F"))
            {
                double y = thisy - bhd2;
                bool empty = y < sscr.CenterYTop;
                bool stubr = thisy > sscr.LeftYTop && y < sscr.LeftYTop;
                bool stubl = thisy > sscr.RightYTop && y < sscr.RightYTop;

                if ((!empty & stubr & stubl) || (empty && (stubr|stubl)))
                {
                    PlaceBlock(ref sscr, "C", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);                    
                }
            }

            if (sscr.StackCode.EndsWith("-"))
                sscr.TopStackY -= bhd1;
        }

        /// <summary>
        /// Stack for the half-open top option. Face blocks are placed until all three tops are at
        /// or below a course's mid-height. After the loop, a left half, right half or full cap is
        /// chosen from which tops still reach half a course below the stop height.
        /// </summary>
        private void CreateHalfOpenCapStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            while (thisy <= topy)
            {
                if (spacer)
                {
                    sscr.StackCode += ",-";
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                    spacer = false;
                    bbase = false;
                    dobottom = false;
                }
                else
                {
                    if (CheckHalfVisibleBase(sscr.LeftYBase2, sscr.LeftYBase, sscr.RightYBase, sscr.RightYBase2, thisy))
                        bbase = false;

                    thisy2 = thisy + bhd2;

                    // cap holds only when the left, center and right tops are all at or below this
                    // course's mid-height.
                    cap = (sscr.LeftYTop <= thisy2) && (sscr.CenterYTop <= thisy2) && (sscr.RightYTop <= thisy2);

                    if (bbase)
                    {
                        PlaceBlock(ref sscr, "B", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Base);
                        sscr.TopStackY += bhd1;
                        sscr.SHeight += bhd1;
                    }
                    else
                    {
                        if (cap)
                        {
                            // Stops without a block and without stepping y, so the cap logic below
                            // works from this course.
                            break;
                        }
                        else
                        {
                            // Here thisy1t is one course up. Passing either second top marks the
                            // course as "T" on the Top layer.
                            thisy1t = thisy + bhd1;

                            bool rightovercap = (thisy1t > sscr.LeftYTop2) || (thisy1t > sscr.RightYTop2);

                            if (sscr.Column == true || rightovercap)
                                PlaceBlock(ref sscr, "T", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Top);
                            else
                                PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);

                            sscr.TopStackY += bhd1;
                            sscr.SHeight += bhd1;
                        }
                    }

                    spacer = true;
                }

                thisy += sscr.BlockHeight;
            }

            // spacer is false when the loop broke at the cap test or ended after a spacer pass,
            // meaning the next slot is free for a cap.
            if (!spacer)
            {
                thisy2 = thisy - bhd2;
                // Each flag is true when that top line reaches thisy2, half a course below where
                // the loop stopped.
                bool empty1 = sscr.LeftYTop2 >= thisy2;
                bool empty2 = sscr.LeftYTop >= thisy2;
                bool empty3 = sscr.CenterYTop >= thisy2;
                bool empty4 = sscr.RightYTop >= thisy2;
                bool empty5 = sscr.RightYTop2 >= thisy2;

                // When none of the five tops reaches thisy2, no cap is needed.
                if (!empty1 && !empty2 && !empty3 && !empty4 && !empty5) needcap = false;

                if (needcap)
                {
                    // leftcap: a left top reaches the level while the center and both right tops
                    // do not. rightcap is the mirror case.
                    leftcap = (empty2 || empty1) && sscr.CenterYTop <= thisy2 && !empty4 && !empty5;
                    rightcap = !empty2 && !empty1 && sscr.CenterYTop <= thisy2 && (empty4 || empty5);

                    // First or Last stacks, or a left-only reach, get a left half cap at the
                    // stack's left edge. A right-only reach gets a right half cap offset by half a
                    // block width, and anything else gets a full cap.
                    if (sscr.First || sscr.Last || leftcap)
                        PlaceBlock(ref sscr, "CHl", drawcallback, 0, thisy, SRWStackedRoutines.Tags.CH0, SRWLayer.Default);
                    else if (rightcap)
                        PlaceBlock(ref sscr, "CHr", drawcallback, bwd2, thisy, SRWStackedRoutines.Tags.CH0, SRWLayer.Default);
                    else
                        PlaceBlock(ref sscr, "C", drawcallback, 0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);
                }
            }

            if (sscr.StackCode.EndsWith("-"))
                sscr.TopStackY -= bhd1;
        }

        /// <summary>
        /// Stack for the half-closed top option. It works like CreateDoubleCapStack, except that
        /// where one side top has been passed the second cap half a course up is a half cap on the
        /// side that is still open.
        /// </summary>
        private void CreateHalfClosedCapStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            needcap = true;

            while (thisy <= topy)
            {
                if (spacer)
                {
                    sscr.StackCode += ",-";
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                    spacer = false;
                    bbase = false;
                    dobottom = false;
                }
                else
                {
                    if (CheckHalfVisibleBase(sscr.LeftYBase2, sscr.LeftYBase, sscr.RightYBase, sscr.RightYBase2, thisy))
                        bbase = false;

                    thisy1t = thisy + bhd1 + bhd1;
                    double y = thisy + bhd2;

                    // rightundercap is true when mid-course rises above either side top. Together
                    // with no stub it gives a single full cap.
                    bool rightundercap = (y > sscr.LeftYTop) || (y > sscr.RightYTop);

                    // leftovercap: mid-course is below the left top but above the right.
                    // rightovercap is the reverse.
                    bool leftovercap = (y < sscr.LeftYTop) && (y > sscr.RightYTop);
                    bool rightovercap = (y > sscr.LeftYTop) && (y < sscr.RightYTop);
                    bool stubs = leftovercap || rightovercap;

                    if (bbase)
                    {
                        PlaceBlock(ref sscr, "B", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Base);
                        sscr.TopStackY += bhd1;
                        sscr.SHeight += bhd1;
                    }
                    else
                    {
                        if (rightundercap && !stubs)
                        {
                            PlaceBlock(ref sscr, "C", drawcallback, 0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);
                            needcap = false;
                        }
                        else
                        {
                            if(stubs)
                            {
                                PlaceBlock(ref sscr, "C", drawcallback, 0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);
                                // The half cap sits half a course above the full cap. It is
                                // left-handed when the left top is higher; the right-handed one is
                                // offset by half a block width.
                                if (leftovercap) PlaceBlock(ref sscr, "CHl", drawcallback, 0, thisy + bhd2, SRWStackedRoutines.Tags.CH0, SRWLayer.Default);
                                else if (rightovercap) PlaceBlock(ref sscr, "CHr", drawcallback, bwd2, thisy + bhd2, SRWStackedRoutines.Tags.CH0, SRWLayer.Default);
                                needcap = false;
                            }
                            else
                            {
                                // One course higher than mid-course is checked against the second
                                // tops to choose the Top or Wall layer for this face.
                                y += bhd1;
                                rightundercap = (y > sscr.LeftYTop2) || (y > sscr.RightYTop2);
                                rightovercap = (y > sscr.LeftYTop2) && (y < sscr.RightYTop2);
                                leftovercap = (y < sscr.LeftYTop2) && (y > sscr.RightYTop2);

                                if (sscr.Column == true || rightundercap || rightovercap || leftovercap)
                                    PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Top);
                                else
                                    PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);

                                sscr.TopStackY += bhd1;
                                sscr.SHeight += bhd1;
                            }
                        }
                    }

                    spacer = true;
                }

                thisy += sscr.BlockHeight;
            }

            // Closing step as in CreateDoubleCapStack: a full cap goes on only if none was placed
            // and the code does not end in ",F".
            if (needcap && !sscr.StackCode.EndsWith(",F"))
            {
                double y = thisy - bhd2;
                bool empty = y < sscr.CenterYTop;
                bool stubr = (thisy > sscr.LeftYTop) && (y < sscr.LeftYTop);
                bool stubl = (thisy > sscr.RightYTop) && (y < sscr.RightYTop);

                if ((!empty & stubr & stubl) || (empty && (stubr | stubl)))
                {
                    PlaceBlock(ref sscr, "C", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);                    
                }
            }

            if (sscr.StackCode.EndsWith("-"))
                sscr.TopStackY -= bhd1;
        }

        /// <summary>
        /// Stack for the dual stepped top option. It ends at the first course whose mid-height
        /// clears both side tops (full cap) or whose top clears a side top and the center (stepped
        /// "CD" cap).
        /// </summary>
        private void CreateSteppedCapStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            while (thisy <= topy)
            {
                if (spacer)
                {
                    sscr.StackCode += ",-";
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                    spacer = false;
                    bbase = false;
                    dobottom = false;
                }
                else
                {
                    thisy1 = thisy + bhd1;
                    thisy2 = thisy + bhd2;

                    if (CheckHalfVisibleBase(sscr.LeftYBase2, sscr.LeftYBase, sscr.RightYBase, sscr.RightYBase2, thisy))
                        bbase = false;

                    // leftundercap needs mid-course above both side tops. rightundercap needs only
                    // the course top above either side top.
                    bool leftundercap = (thisy2 > sscr.LeftYTop) && (thisy2 > sscr.RightYTop);
                    bool rightundercap = (thisy1 > sscr.LeftYTop) || (thisy1 > sscr.RightYTop);

                    bool undercenter = (thisy1 > sscr.CenterYTop);

                    if (bbase)
                    {
                        PlaceBlock(ref sscr, "B", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Base);
                        sscr.TopStackY += bhd1;
                        sscr.SHeight += bhd1;
                    }
                    else
                    {
                        if (leftundercap)
                        {
                            PlaceBlock(ref sscr, "C", drawcallback, 0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Default);
                            // Both cap cases break before the height updates, so a cap adds
                            // neither TopStackY nor SHeight.
                            break;
                        }
                        else if (rightundercap && undercenter)
                        {
                            PlaceBlock(ref sscr, "CD", drawcallback, 0, thisy, SRWStackedRoutines.Tags.C0D, SRWLayer.Cap);
                            break;
                        }
                        else
                        {
                            thisy1t = thisy + bhd1 + bhd1;

                            // Here thisy1t is two courses up. Reaching a side top puts this face
                            // on the Top layer.
                            bool rightovercap = (thisy1t > sscr.LeftYTop) || (thisy1t > sscr.RightYTop);

                            if (sscr.Column == true || rightovercap)
                                PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Top);
                            else
                                PlaceBlock(ref sscr, "F", drawcallback, 0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);
                        }

                        sscr.TopStackY += bhd1;
                        sscr.SHeight += bhd1;
                    }

                    spacer = true;
                }

                thisy += sscr.BlockHeight;
            }

            if (sscr.StackCode.EndsWith("-"))
                sscr.TopStackY -= bhd1;
        }

        /// <summary>
        /// Stack used for analysis: floor(topy / BlockHeight) full faces, then a cap chosen from
        /// which cap tags exist (tag values not negative). topy is divided directly, so the course
        /// count assumes a bottom at 0. Every block is passed the same thisy.
        /// </summary>
        private void CreateAnalysisCapStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            // Worked case: topy 2.3 and BlockHeight 0.5 give 4 faces and SHeight 2.0. The
            // remainder 0.3 is over half a block, so with both cap tags present the cap is "CD".
            int n = (int)Math.Truncate(topy / sscr.BlockHeight);
            // Resetting to 0 replaces the bottom y that CreateStackCode stored, so TopStackY and
            // SHeight both count only the height placed here.
            sscr.TopStackY = 0;
            sscr.SHeight = 0;

            for(int i = 0; i < n; i++)
            {
                PlaceBlock(ref sscr, "F", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);
                sscr.TopStackY += bhd1;
                sscr.SHeight += bhd1;
            }

            if (SRWStackedRoutines.Tags.C00 >= 0 && SRWStackedRoutines.Tags.C0D >= 0)
            {
                if (topy - sscr.SHeight > bhd2)
                    PlaceBlock(ref sscr, "CD", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.C0D, SRWLayer.Cap);
                else
                    PlaceBlock(ref sscr, "C", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Cap);
            }

            else if (SRWStackedRoutines.Tags.C00 >= 0 && SRWStackedRoutines.Tags.C0D < 0)
            {
                // With only the plain cap available, a remainder over half a block gets one more
                // face before the cap, and that face's height is added.
                if (topy - sscr.SHeight > bhd2)
                {
                    PlaceBlock(ref sscr, "F", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);
                    PlaceBlock(ref sscr, "C", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Cap);
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                }
                else
                    PlaceBlock(ref sscr, "C", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.C00, SRWLayer.Cap);
            }
            else if (SRWStackedRoutines.Tags.C00 < 0 && SRWStackedRoutines.Tags.C0D >= 0)
            {
                PlaceBlock(ref sscr, "CD", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.C0D, SRWLayer.Cap);
            }
            else 
            {
                // With neither cap tag present, the stack ends with a "T" entry drawn from the
                // face tag.
                PlaceBlock(ref sscr, "T", drawcallback, 0.0, thisy, SRWStackedRoutines.Tags.F00, SRWLayer.Wall);
            }

        }

        /// <summary>
        /// Last stack of a run, mirroring CreateFirstStack but with left half caps (CHl). It also
        /// has no NoneCap branch for the top course, so every option except FullCap gets a half
        /// face on the Top layer.
        /// </summary>
        private void CreateLastStack(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            int fqi2 = SRWStackedRoutines.Tags.CH0;
            int fi2 = SRWStackedRoutines.Tags.FH0;
            int bi2 = SRWStackedRoutines.Tags.FH0;

            if (GlobalVar.BlockVendor.BlockType.StackMethod == TStackMethod.BSK)
            {
                fqi2 = SRWStackedRoutines.Tags.FQ2;
                fi2 = SRWStackedRoutines.Tags.FQ2;
                bi2 = SRWStackedRoutines.Tags.FQ2;
            }

            needcap = true;

            while (thisy <= topy)
            {
                if (spacer)
                {
                    sscr.StackCode += ",-";
                    sscr.TopStackY += bhd1;
                    sscr.SHeight += bhd1;
                    spacer = false;
                    dobottom = false;
                }
                else
                {
                    thisy1 = (thisy + bhd1);
                    thisy2 = (thisy + bhd2);

                    if (halfcaps)
                    {
                        if (thisy2 > sscr.LeftYTop && thisy2 > sscr.RightYTop)
                        {
                            PlaceBlock(ref sscr, "CHl", drawcallback, 0.0d, thisy, fqi2, SRWLayer.Default);
                            needcap = false;
                        }
                        else
                        {
                            if (dobottom)
                                PlaceBlock(ref sscr, "BH", drawcallback, 0.0d, thisy, bi2, SRWLayer.Base);
                            else
                                PlaceBlock(ref sscr, "FH", drawcallback, 0.0d, thisy, fi2, SRWLayer.Half);
                            sscr.TopStackY += bhd1;
                            sscr.SHeight += bhd1;
                        }
                    }
                    else
                    {
                        // Unlike CreateFirstStack, the top course here adds to SHeight as well as
                        // TopStackY.
                        if (thisy1 > sscr.LeftYTop && thisy1 > sscr.RightYTop)
                        {
                            if (sscr.TopOption == SRWStackedTopOptionType.FullCap)
                                PlaceBlock(ref sscr, "CH", drawcallback, 0.0, thisy, fqi2, SRWLayer.Cap);
                            else
                                PlaceBlock(ref sscr, "FH", drawcallback, 0.0, thisy, fi2, SRWLayer.Top);
                        }
                        else
                        {

                            if (dobottom)
                                PlaceBlock(ref sscr, "BH", drawcallback, 0.0, thisy, bi2, SRWLayer.Base);
                            else
                                PlaceBlock(ref sscr, "FH", drawcallback, 0.0, thisy, fi2, SRWLayer.Half);
                        }
                        sscr.TopStackY += bhd1;
                        sscr.SHeight += bhd1;
                    }

                    spacer = true;
                }

                thisy += sscr.BlockHeight;
                dobottom = false;
            }

            if (sscr.TopOption == SRWStackedTopOptionType.NoneCap) return;
            if (sscr.TopOption == SRWStackedTopOptionType.FullCap) return;
            if (sscr.TopOption == SRWStackedTopOptionType.DualSteppedCap) return;

            // Closing half cap test as in CreateFirstStack, placing a left half cap at the stop
            // height.
            if (needcap && !sscr.StackCode.EndsWith(",FH"))
            {
                thisy2 = thisy - bhd2;
                bool empty = thisy2 < sscr.CenterYTop;
                bool stubr = thisy > sscr.LeftYTop && thisy2 < sscr.LeftYTop;
                bool stubl = thisy > sscr.RightYTop && thisy2 < sscr.RightYTop;

                if ((!empty & stubr & stubl) || (empty && (stubr | stubl)))
                {
                    PlaceBlock(ref sscr, "CHl", drawcallback, 0.0, thisy, fqi2, SRWLayer.Default);
                }
            }
            if (sscr.StackCode.EndsWith("-"))
                sscr.TopStackY -= bhd1;
        }

        // BlockFace uses: F=face, B=base, CH=cap special to use with Half Open Top Option (alt to default C), to make cap, 
        //      F00=flat type 0, FH00=flat half type 00, B00=base type 0, C00=cap type 0, --a to space one each row
        // Also returns count of block stacked vertically for each section and it the height of one stack
        public void CreateStackCode(ref SRWStackedStackCodeRecord sscr, DrawSRWStackedBlock drawcallback)
        {
            // These cached dimensions feed every stack routine and PlaceBlock, so they must be set
            // before any of them runs.
            bwd2 = sscr.BlockWidth / 2;
            bhd1 = sscr.BlockHeight;
            bhd2 = sscr.BlockHeight / 2;
            bhd4 = sscr.BlockHeight / 4;

            spacer = sscr.Spacer;
            // needcap starts true only for HalfOpenCap. The other routines that use it set it
            // themselves.
            needcap = sscr.TopOption == SRWStackedTopOptionType.HalfOpenCap;
            // The mask 30 keeps bits 1 to 4 of the option's value, so half caps are on for any
            // option with one of those bits set.
            halfcaps = ((int)sscr.TopOption & 30) > 0;
            // bbase starts true so the first block course may be a base. The routines clear it
            // after a spacer or when the base line crosses the course.
            bbase = true; cap = false; 
            leftcap = false; rightcap = false;
            dobottom = true;
            // SHeight is reset here, so it counts only the courses of this stack.
            bottomv = 0; sscr.SHeight = 0;

            if (sscr.First == true)
            {
                CreateFirstStack(ref sscr, drawcallback);
            }
            else
            {
                // Non-first stacks take sscr.Bottom as given and align it to the highest value at
                // or below MinBase. For example, 1.2 with MinBase 0 and height 0.5 becomes -0.3.
                while (sscr.Bottom < sscr.MinBase)
                    sscr.Bottom += sscr.BlockHeight;

                while (sscr.Bottom > sscr.MinBase)
                    sscr.Bottom -= sscr.BlockHeight;

                bottomv = sscr.Bottom;
                sscr.LeftSHeight = sscr.LeftYTop - bottomv;
                sscr.RightSHeight = sscr.RightYTop - bottomv;
                topy = Math.Max(Math.Max(sscr.LeftYTop, sscr.RightYTop), sscr.CenterYTop);

                // Worked case: PrevY 0.7, bottom -0.3 and height 0.5 give diffy 1.0 and i = 2,
                // which is even, so the stored Spacer is used as is. An odd count inverts it.
                double diffy = (sscr.PrevY - bottomv);
                int i = (int)Math.Round(diffy / sscr.BlockHeight);

                if (Math.Abs(i % 2) == 1)
                    spacer = !sscr.Spacer;
                else
                    spacer = sscr.Spacer;

                thisy = bottomv;
                // PrevY is updated to this bottom so the next stack's parity is measured from
                // here.
                sscr.PrevY = thisy;
                sscr.TopStackY = thisy;
                sscr.BottomStackY = thisy;
                sscr.Spacer = !spacer;
                sscr.StackCode = thisy.ToString("F2");
                sscr.DesignHeight = sscr.CenterYTop - bottomv;

                dobottom = true;

                // Last stacks always use CreateLastStack whatever the TopOption. Other stacks
                // dispatch on TopOption, and unlisted values, including NoneCap and FullCap, fall
                // to CreateNoCapsStack.
                if (sscr.Last == true)
                {
                    CreateLastStack(ref sscr, drawcallback);
                }
                else
                {
                    if (sscr.TopOption == SRWStackedTopOptionType.DoubleCap)
                        CreateDoubleCapStack(ref sscr, drawcallback);
                    else if (sscr.TopOption == SRWStackedTopOptionType.HalfOpenCap)
                        CreateHalfOpenCapStack(ref sscr, drawcallback);
                    else if (sscr.TopOption == SRWStackedTopOptionType.HalfClosedCap)
                        CreateHalfClosedCapStack(ref sscr, drawcallback);
                    else if (sscr.TopOption == SRWStackedTopOptionType.DualSteppedCap)
                        CreateSteppedCapStack(ref sscr, drawcallback);
                    else if (sscr.TopOption == SRWStackedTopOptionType.AnalysisCap)
                        CreateAnalysisCapStack(ref sscr, drawcallback);
                    else
                        CreateNoCapsStack(ref sscr, drawcallback);
                }
            }

            // With a TopOption whose value is 0, a trailing spacer's height stays in SHeight.
            if ((int)sscr.TopOption != 0)
            {
                // if there's an unneeded -a last then truncate one - a
                if (sscr.StackCode.EndsWith("-"))
                    sscr.SHeight -= sscr.BlockHeight;
            }

       }

        /// <summary>
        /// Returns an empty code whatever the height. Stack codes for this system come from
        /// CreateStackCode and SingleColumnStackCode instead.
        /// </summary>
        public override string SectionStackCode(double designht)
        {
            return "";
        }

        /// <summary>
        /// Describes one flat-topped stack from 0 up to the wall height less the cap offset, and
        /// builds its code with the analysis cap option. No callback is used and no layouts are
        /// recorded. The code is stored globally and on the section and written to a file.
        /// </summary>
        public override void CreateLayoutBlocks(Section section, double textHt, bool drawAll)
        {
            SRWStackedStackCodeRecord sscr = new SRWStackedStackCodeRecord();

            double bH = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double bW = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);

            // Unit flags are set only when the preference value is 0 and the unit system matches.
            sscr.Inches = GlobalVar.Preferences.DrawingUnitsUs == 0 && Util.EngUnits;
            sscr.Millimeters = GlobalVar.Preferences.DrawingUnitsSi == 0 && !Util.EngUnits;
            sscr.BlockHeight = bH;
            sscr.BlockWidth = bW;
            sscr.VerticalOffset = 0;
            sscr.TopOption = SRWStackedTopOptionType.AnalysisCap;
            // Top block values come from the first catalogue entry, so BlocksAvailable must not be
            // empty.
            sscr.TopBlockOffset = Util.ConvertUnits_ft_in(GlobalVar.BlocksAvailable[0].Height_M - GlobalVar.BlocksAvailable[0].TopExpose);
            sscr.TopBlockHeight = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M);
            sscr.Spacer = true;
            // Bottom and MinBase are both 0, so the alignment loops in CreateStackCode leave the
            // bottom at 0. This matches the analysis stack's course count from 0.
            sscr.Bottom = 0;
            sscr.PrevY = 0;
            sscr.SHeight = 0;
            sscr.DesignHeight = 0;
            sscr.LeftSHeight = 0;
            sscr.RightSHeight = 0;
            // Neither First nor Last is set, so CreateStackCode takes the general path and
            // dispatches to CreateAnalysisCapStack.
            sscr.First = false;
            sscr.Last = false;
            sscr.Column = false;
            sscr.StackCode = "";
            sscr.TopStackY = 0;
            sscr.BottomStackY = 0;
            sscr.LeftX = 0;
            sscr.RightX = bW;

            double captHt = Util.ConvertUnits_ft_in(section.WallStructure.Geometry.CapOffset);

            // All five top values equal the wall height less the cap height, describing a level
            // top.
            sscr.LeftYTop = Util.ConvertUnits_ft_in(section.WallStructure.Geometry.Ht) - captHt;
            sscr.RightYTop = sscr.LeftYTop;
            sscr.CenterYTop = sscr.LeftYTop;
            sscr.LeftYTop2 = sscr.LeftYTop;
            sscr.RightYTop2 = sscr.LeftYTop;
            sscr.LeftYBase = 0;
            sscr.RightYBase = 0;
            sscr.LeftYBase2 = 0;
            sscr.RightYBase2 = 0;
            sscr.MinBase = 0;
            sscr.InsideCornerLeft = false;
            sscr.InsideCornerRight = false;
            sscr.OutsideCornerLeft = false;
            sscr.OutsideCornerRight = false;
            sscr.DesignHeight = 0;
            sscr.Index = 0;
            sscr.BlockLayouts = null;

            // A null callback means only StackCode is produced, with no drawing.
            CreateStackCode(ref sscr, null);
            GlobalVar.StackCode = sscr.StackCode;
            section.BlockSystem.Design.Section.BlockStackCode = sscr.StackCode;
            PrintStackCode(sscr);
        }

        private void PrintStackCode(SRWStackedStackCodeRecord sscr)
        {
            // The file is overwritten on each call with a header line and the code.
            StreamWriter writer = new StreamWriter(GlobalVar.DefaultPath + "\\StackCodes.txt");
            writer.WriteLine("Stack Codes");
            writer.WriteLine(sscr.StackCode);
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Builds a bottom-to-top single-column code using the same cap rules as
        /// CreateAnalysisCapStack, but with cap tag names (C0D, C00) instead of placed blocks. It
        /// also overwrites the shared dimension fields.
        /// </summary>
        private string SingleColumnStackCode(double height)
        {
            string code = "";

            double bH = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockHeight);
            double bW = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);


            bwd2 = bW / 2;
            bhd1 = bH;
            bhd2 = bH / 2;
            bhd4 = bH / 4;

            // Truncation leaves any partial course for the cap. Worked case: height 2.3 and bH 0.5
            // give "F,F,F,F" with hgt 2.0. Since 0.3 is over half, both tags present add ",C0D",
            // and only C00 present adds ",F,C00".
            int num = (int)Math.Truncate(height / bH);
               
            double hgt = 0;

            for (int j = 0; j < num; j++)
            {
                // The comma is left off only for the first entry, so a height below one block
                // gives a code that starts directly with the cap.
                code += code == "" ? "F" : ",F";
                hgt += bhd1;
            }

            if (SRWStackedRoutines.Tags.C00 >= 0 && SRWStackedRoutines.Tags.C0D >= 0)
            {
                if (height - hgt > bhd2)
                    code += code == "" ? "C0D" : ",C0D";
                else
                    code += code == "" ? "C00" : ",C00";
            }
            else if (SRWStackedRoutines.Tags.C00 >= 0 && SRWStackedRoutines.Tags.C0D < 0)
            {
                if (height - hgt > bhd2)
                {
                    code += code == "" ? "F" : ",F";
                    code += code == "" ? "C00" : ",C00";
                    hgt += bhd1;
                }
                else
                    code += code == "" ? "C00" : ",C00";
            }
            else if (SRWStackedRoutines.Tags.C00 < 0 && SRWStackedRoutines.Tags.C0D >= 0)
            {
                // With only the C0D tag and a height that is an exact multiple of bH, the last "F"
                // is replaced by "C0D". The column then keeps its height instead of growing by a
                // course.
                if (Routines.Routines.EQ(height, num * bH))
                {
                    if (code.EndsWith("F"))
                        code = code.Remove(code.Length - 1, 1) + "C0D";
                    else
                        code += code == "" ? "C0D" : ",C0D";
                }
                else
                    code += code == "" ? "C0D" : ",C0D";
            }
            else if (Routines.Routines.GT(height, num * bH))
            {
                // With no cap tags, a leftover partial course is marked "T". An exact multiple
                // adds nothing.
                code += code == "" ? "T" : ",T";
            }


            return code;
        }

        /// <summary>
        /// Lays out the wall for the section's design. A new calculation builds rows from a
        /// single-column code, one WallStructure per row, and runs the gravity or reinforced
        /// checks. A recalculation reruns the design on the existing structures. Both paths end
        /// with FinishLayout for the current mode.
        /// </summary>
        public override void SystemLayout(TCalcMode calc)
        {
            if (Design == null) return;

            // Design must be a GravityDesign whenever a rebuild is needed, because of the cast.
            if (calc == TCalcMode.cmReCalc || Design.Section.WallStructure == null)
            {
                ((GravityDesign)Design).ReBuildWall(Design.Section.WallStructure);
            }

            if (calc == TCalcMode.cmNewCalc)
            {
                Design.Section.WallStructure.WallRows.Clear();
                double blockOffset = Design.Section.WallStructure.Geometry.BaseBlockOffset;
                double topOffset = Design.Section.WallStructure.Geometry.Ht;      // ht of design for 4' prj ht.
                // The batter angle's tangent is the horizontal setback per unit height, and each
                // row's x origin is its y times this value.
                double batter = Math.Tan(Design.WallStructureRef.Geometry.Batter);
                double capOffset = Design.Section.WallStructure.Geometry.CapOffset;
                // 2 dim sys stack, for now just get one column
                string sCode = SingleColumnStackCode(Util.ConvertUnits_ft_in(topOffset - capOffset));
                string[] codes = sCode.Split(new char[] { ',' });
                // The code is built bottom first, so reversing it makes the loop run from the top
                // course down.
                Array.Reverse(codes);
                // y starts at the bottom of the top course. For example, 5 codes and a face block
                // height of 0.5 give 2.0.
                double y = (codes.Length - 1d) * GlobalVar.FaceBlockHeight;
                int blocki = 0;
                int firstcol = 0;
                double lastdepth = 0;
                string s;

                for (int i = 0; i < codes.Length; i++)
                {
                    s = codes[i];
                    if (String.IsNullOrEmpty(s)) continue;
                    // let's not confuse the engine
                    Row newRow = null;
                    // The last code, the bottom course, is always forced to a base block.
                    if (i == codes.Length - 1) s = "B";
                    string prefix = s.Substring(0, 1);
                    // Caps are looked up by their full code with no depth limit. Other rows must
                    // be at least as deep as the row above, and fall back to a face block when no
                    // such block exists.
                    if (prefix == "C")
                        newRow = FindBlock(s, 0d);
                    else
                    {
                        newRow = FindBlock(prefix, lastdepth);
                        if (newRow == null)
                        {
                            s = "F";
                            prefix = "F";
                            newRow = FindBlock(prefix, lastdepth);
                        }
                    }

                    if (newRow != null)
                    {
                        // firstcol 0 is the top row. A cap row's origin is one face block height
                        // below y, and the row becomes the first WallStructure and the current
                        // design structure.
                        if (firstcol == 0 && prefix == "C")
                        {
                            newRow.BlockOrigin = new PointF((float)((y - GlobalVar.FaceBlockHeight) * batter), (float)y);
                            newRow.Blocks[0].BlockOrigin = newRow.BlockOrigin;
                            newRow.Slope = newRow.Blocks[0].Slope;
                            newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                            newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                            newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                            newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                            newRow.Granular_M = newRow.Blocks[0].Granular_M;
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.Section.WallStructures[0].WallRows.Add(newRow);
                            Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[0].WallRows[0].CopyBlock(newRow.Blocks[0]);
                            Design.Section.WallStructure = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            Design.WallStructureRef = Design.Section.WallStructure;
                            // Design height is measured from this row's origin y to the wall
                            // height.
                            Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - newRow.BlockOrigin.Y;
                            if (GlobalVar.Gravity) Design.Calculate(TCalcMode.cmNewCalc);
                            lastdepth = newRow.Depth_M;
                        }
                        else if (firstcol == 0 && (prefix == "T" || prefix == "F"))
                        {
                            newRow.Blocks[0].BlockOrigin = new PointF((float)(y * batter), (float)y);
                            newRow.BlockOrigin = newRow.Blocks[0].BlockOrigin;
                            newRow.Height_M = newRow.Blocks[0].Height_M;
                            newRow.Length = newRow.Blocks[0].Depth_M;
                            newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                            newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                            newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                            newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                            newRow.Granular_M = newRow.Blocks[0].Granular_M;
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.Section.WallStructures[0].WallRows.Add(newRow);
                            Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[0].WallRows[0].CopyBlock(newRow.Blocks[0]);
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];
                            Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - newRow.BlockOrigin.Y;
                            if (GlobalVar.Gravity) Design.Calculate(TCalcMode.cmNewCalc);
                            lastdepth = newRow.Depth_M;
                        }
                        else
                        {
                            double d = 0;
                            double l = 0;
                            // Lower rows step y down by their block height before taking their
                            // origin, so each row sits directly under the previous one.
                            y -= newRow.Blocks[0].Height_M;
                            newRow.BlockOrigin = new PointF((float)(y * batter), (float)y);
                            newRow.Blocks[0].BlockOrigin = newRow.BlockOrigin;
                            l += newRow.Blocks[0].Depth_M;
                            newRow.Granular_V = newRow.Blocks[0].Granular_V;
                            // With one block, d / (l * Height_M) below is the block density scaled
                            // by block height over row height.
                            d += newRow.Blocks[0].Density_M * newRow.Blocks[0].Depth_M * newRow.Blocks[0].Height_M;
                            newRow.CenterOfGravity_M = newRow.Blocks[0].CenterOfGravity_M;
                            newRow.Concrete_Vol = newRow.Blocks[0].Concrete_Vol;
                            newRow.Concrete_Density = newRow.Blocks[0].Concrete_Density;
                            newRow.Granular_M = newRow.Blocks[0].Granular_M;
                            // Slope, Intercept_M, StoneSlope and StoneIntercept_M are assigned
                            // again from the block a few lines down, and those later values are
                            // the ones kept.
                            newRow.Slope = GlobalVar.FaceBlocks[0].Slope;
                            newRow.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                            newRow.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            newRow.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                            newRow.Density_M = d / (l * newRow.Height_M);
                            newRow.Length = l;
                            newRow.BlockName = newRow.Blocks[0].BlockName;
                            newRow.LongName = newRow.Blocks[0].LongName;
                            newRow.MetricName = newRow.Blocks[0].MetricName;
                            newRow.Slope = newRow.Blocks[0].Slope;
                            newRow.Intercept_M = newRow.Blocks[0].Intercept_M;
                            newRow.StoneSlope = newRow.Blocks[0].StoneSlope;
                            newRow.StoneIntercept_M = newRow.Blocks[0].StoneIntercept_M;
                            // Each new row gets a new WallStructure. It receives a copy of the
                            // previous structure's rows plus the new row, so structure k holds
                            // rows 0 to k.
                            Design.Section.WallStructures.Add(new WallStructure(Design.Section.WallStructure, Design.Section.DesignMethod));
                            Design.WallStructureRef = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];

                            Design.Section.WallStructures[firstcol].WallRows = Routines.Routines.CopyRows(Design.Section.WallStructures[firstcol - 1].WallRows);
                            
                            newRow.Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                            Design.Section.WallStructures[firstcol].WallRows.Add(newRow);
                            Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - Design.Section.WallStructures[firstcol].WallRows[firstcol].BlockOrigin.Y;

                            // Only face and base rows in gravity mode are deepened to meet MinLh.
                            // blocki carries the chosen catalogue index into NewCalcMethod.
                            if (GlobalVar.Gravity)
                            {
                                if (s.Substring(0, 1) == "F")
                                {
                                    blocki = AdjustForMinLH("F", firstcol, newRow, Design.WallStructureRef.Geometry.DesignHt, lastdepth);
                                }
                                else if (s.Substring(0, 1) == "B")
                                {
                                    blocki = AdjustForMinLH("B", firstcol, newRow, Design.WallStructureRef.Geometry.DesignHt, lastdepth);
                                }
                            }

                            int j = 0;
                           
                            ((GravityDesign)Design).CopyWallStructures(firstcol, j);

                            // Only face rows get the retry loop of larger blocks in NewCalcMethod.
                            if (GlobalVar.Gravity && s.Substring(0, 1) == "F")
                                NewCalcMethod(s.Substring(0, 1), blocki, firstcol, j);

                        }

                        // The row's final length becomes the minimum depth for the row below, so
                        // deeper blocks carry downward.
                        lastdepth = Design.Section.WallStructures[firstcol].WallRows[firstcol].Length;
                        firstcol++;
                    }
                }


                // The last structure holds every row. Its geometry points and rows are copied back
                // into the section's structure, taking row k from it for each structure.
                int m = Design.Section.WallStructures.Count - 1;
                // Set geo pts
                Design.Section.WallStructure.GeoPts.Copy(Design.Section.WallStructures[m].GeoPts);
                // Copy back WallRows
                if (Design.Section.WallStructure.WallRows == null)
                {
                    Design.Section.WallStructure.WallRows = new List<Row>();
                }
                else
                {
                    Design.Section.WallStructure.WallRows.Clear();
                }
                for (int k = 0; k < Design.Section.WallStructures.Count; k++)
                {
                    Design.Section.WallStructure.WallRows.Add(Design.Section.WallStructures[m].WallRows[k]);
                }

                if (Routines.Routines.GetCalcLevelingPad(Design.WallStructureRef))
                {
                    ((GravityDesign)Design).CopySoilBlocksLevelingPad();
                }
                else
                {
                    ((GravityDesign)Design).CopySoilBlocks();
                }
   
                // The last structure becomes the section's current structure. Its design height
                // runs from the lowest row's origin up to the wall height.
                Design.Section.WallStructure = Design.Section.WallStructures[Design.Section.WallStructures.Count - 1];     // Last is Summary
                Design.Section.WallStructure.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht - Design.WallStructureRef.WallRows[Design.WallStructureRef.WallRows.Count - 1].BlockOrigin.Y;

                // Outside gravity mode a fresh gravity check runs first. If it passes, reinforcing
                // is not forced and the base-to-height check holds, the method returns here
                // without calling FinishLayout.
                if (!GlobalVar.Gravity)
                {
                    GravityDesign grav_d = new GravityDesign(Design.Section);
                    bool passed = grav_d.Calculate(TCalcMode.cmNewCalc);

                    if (Design.Section.ForceReinforcing || !Routines.Routines.CheckBaseToHeight(Design.Section.WallStructure))
                        passed = false;

                    if (passed) return;

                    // need to do Reinforcement iterations
                    GlobalVar.Gravity = false;       //Verify section using Rienforcing Method

                    Design.WallStructureRef = Design.Section.WallStructure;
                    // Otherwise each reinforcement entry is updated, then the design runs once as
                    // new and once as a recalculation at full wall height before the geometry is
                    // computed.
                    foreach (Reinforcing r in Design.WallStructureRef.Reinforcing)
                        Routines.Routines.UpdateReinforcing(r);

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
                if(!GlobalVar.Gravity)
                {
                    Design.WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                    Routines.Routines.CheckTopOfWall(Design.Section, Design.WallStructureRef);
                    Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht;
                    Design.Calculate(TCalcMode.cmReCalc, Design.WallStructureRef.Reinforcing);
                    Design.CalcGeometry(Design.Section.WallStructure.Geometry.Ht);
                }
                else
                {
                    // In gravity recalculation each structure becomes current in turn and is
                    // recalculated with its design height taken from row i.
                    for(int i = 0; i < Design.Section.WallStructures.Count; i++)
                    {
                        Design.Section.WallStructure = Design.Section.WallStructures[i];
                        Design.WallStructureRef = Design.Section.WallStructures[i];
                        Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht - Design.WallStructureRef.WallRows[i].BlockOrigin.Y;
                        Design.Calculate(TCalcMode.cmReCalc);
                    }
                }

            }

            // Design must be the matching design type for the cast in each branch.
            if (GlobalVar.Gravity)
                ((GravityDesign)Design).FinishLayout();
            else
                ((ReinforcedDesign)Design).FinishLayout();

        }

        /// <summary>
        /// Retries the design while Calculate fails and j is below 4. Each retry swaps row k's
        /// first block for the next catalogue entry of the same prefix type, or puts the same block
        /// back when no valid next entry exists. Calculate runs before the counter test, so
        /// starting from 0 it runs up to five times.
        /// </summary>
        private void NewCalcMethod(string prefix, int blocki, int k, int j)
        {
            if (Design == null) return;

            while (!Design.Calculate(TCalcMode.cmNewCalc) && j < 4)
            {
                // The origin is saved before the swap and restored after it, so the row keeps its
                // place.
                PointF p = Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin;
                if (blocki < GlobalVar.BlocksAvailable.Count - 1 && BlockTypeValid(GlobalVar.BlocksAvailable[blocki+1].Blktype, prefix))
                {
                    blocki++;

                    // Length and density are adjusted by subtracting the old block's values and
                    // adding the new one's, as in AdjustForMinLH.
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
                    // With no larger valid block, a fresh copy of the same catalogue entry
                    // replaces the row's block, and the row totals come back to the same values.
                    Design.Section.WallStructures[k].WallRows[k].Length -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M -= Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Remove(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                    Design.Section.WallStructures[k].WallRows[k].Blocks.Add(new WallBlocks(GlobalVar.BlocksAvailable[blocki]));

                    Design.Section.WallStructures[k].WallRows[k].Length += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Depth_M;
                    Design.Section.WallStructures[k].WallRows[k].Density_M += Design.Section.WallStructures[k].WallRows[k].Blocks[0].Density_M;
                }

                Design.Section.WallStructures[k].WallRows[k].Blocks[0].BlockOrigin = p;
                Design.Section.WallStructures[k].WallRows[k].CopyBlock(Design.Section.WallStructures[k].WallRows[k].Blocks[0]);
                Design.Section.WallStructures[k].WallRows[k].Granular_V = Design.Section.WallStructures[k].WallRows[k].Blocks[0].Granular_V;

                // Each attempt counts toward the limit whether or not a larger block was found.
                j++;
            }

        }

    }
}
