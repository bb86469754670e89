/*
 * Lays out a wall section from an optional top cap, one filler block with a sloped top and a stack
 * of precast panels, then turns that layout into design rows. CreateLayoutBlocks fills an
 * OptimaStackCodeRecord from preferences and the first available block. CreateStackCode then works
 * up from the base: it chooses the bottom panel, adds standard panels while a step of clearance
 * remains under both top edges, and sizes the filler to the leftover height. The result is a
 * comma-separated code listed top-down: a cap C, a filler T with its height, then panel tokens
 * such as FS. SystemLayout later splits that code, matches each token to an available block
 * through FindPanel, and builds one WallStructure per token, with rows accumulating from the top
 * down, before running the gravity and reinforcement calculations. Panel heights and the step live
 * in instance fields, set at the start of each CreateStackCode call and read by the reference
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using CydaZo.Routines;

namespace CydaZo.Systems
{
    /// <summary>
    /// Aggregate OptimaSystem into one class
    /// </summary>
    public class OptimaSystem : BlockSystem
    {
        /// <summary>
        /// Each table gives the bottom panel to use after the base has moved n steps. Index 2 means
        /// no net move and maps every table to its own type, index 3 is one step up and index 1 one
        /// step down. Index 0 is reached from either side after two steps. For example, a PS base
        /// raised one step becomes P3, and lowered one step becomes P5.
        /// </summary>
        public static readonly OptimaPanelType[] PSUpDn = { OptimaPanelType.PH, OptimaPanelType.P5, OptimaPanelType.PS, OptimaPanelType.P3 };
        public static readonly OptimaPanelType[] PHUpDn = { OptimaPanelType.PS, OptimaPanelType.P3, OptimaPanelType.PH, OptimaPanelType.P5 };
        public static readonly OptimaPanelType[] P5UpDn = { OptimaPanelType.P3, OptimaPanelType.PH, OptimaPanelType.P5, OptimaPanelType.PS };
        public static readonly OptimaPanelType[] P3UpDn = { OptimaPanelType.P5, OptimaPanelType.PS, OptimaPanelType.P3, OptimaPanelType.PH };

        /// <summary>
        /// Panel heights and step size are copied from the record at the start of CreateStackCode.
        /// bhgap equals the standard height and is the increment by which AdjustReference and
        /// AdjustReference1 move the reference.
        /// </summary>
        private double bhstd = 0;
        private double bhgap = 0;
        private double bhd2 = 0;
        private double bh5q = 0;
        private double bh3q = 0;
        private double step = 0;

        /// <summary>
        /// Turns off the global Gravity flag and picks the reinforcement design for the section's
        /// method. For any other method Design is not assigned here, and SystemLayout returns at
        /// once while Design is null.
        /// </summary>
        public OptimaSystem(Section section)
        {
            GlobalVar.Gravity = false;
            if (section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
                this.Design = new ReinDesignNCMA09(section);
            else if (section.DesignMethod == TDesignMethod.AASHTO_LRFD_2020)
                this.Design = new ReinDesignAASHTOLRFD2020(section);
            GravixSystemRoutines.InitLines();
        }

        /// <summary>
        /// Returns a new one-block Row for the first entry in GlobalVar.BlocksAvailable whose type
        /// starts with the same prefix as the stack-code token, or null when none does. Caps (C)
        /// and fillers (T) match on one character and panel tokens such as FS on two, so every
        /// token and block type must be at least that long or Substring throws.
        /// </summary>
        private Row FindPanel(string code, double depth)
        {
            Row row = null;
            int n = 2;
            if (code.Substring(0, 1) == "C") n = 1;
            if (code.Substring(0, 1) == "T") n = 1;

            //  Find Panel with numbers of characters in code
            foreach (BlockRec blk in GlobalVar.BlocksAvailable)
            {
                if (code.Substring(0, n) == blk.Blktype.Substring(0, n))
                {
                    row = new Row(blk);
                    row.Blocks = new List<BlockRec>();
                    row.Blocks.Add(new WallBlocks(blk));
                    row.Depth_M = blk.Depth_M;
                    // SystemLayout lowers panel rows by this enlarged height before resetting
                    // Height_M to the block's own height, so the gap shows up only in the spacing
                    // of row origins.
                    row.Height_M += Util.ft_mt(.0625);       //  Panel height + block gap
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves refy up by whole bhgap increments until neither side sits more than step above it.
        /// It then moves refy down until both sides sit at least step above it, and finally turns
        /// both heights into offsets from the new refy.
        /// </summary>
        private void AdjustReference(ref double leftht, ref double rightht, ref double refy)
        {
            while (leftht - refy > step || rightht - refy > step)
                refy += bhgap;
            while (leftht - refy < step || rightht - refy < step)
                refy -= bhgap;
            leftht -= refy;
            rightht -= refy;
        }

        /// <summary>
        /// Raises refy by the smaller whole number of bhgap steps that fit under each side, then
        /// makes both heights relative to it. Example: leftht 10, rightht 7, refy 0 and bhgap 3
        /// give 3 and 2 steps, so refy becomes 6 and the heights become 4 and 1. Truncate rounds
        /// toward zero, so a side more than bhgap below refy gives a negative count and pulls refy
        /// down.
        /// </summary>
        private void AdjustReference1(ref double leftht, ref double rightht, ref double refy)
        {
            int numleftsteps = (int)Math.Truncate((leftht - refy) / bhgap);
            int numrightsteps = (int)Math.Truncate((rightht - refy) / bhgap);
            refy += Math.Min(bhgap * numleftsteps, bhgap * numrightsteps);
            leftht -= refy;
            rightht -= refy;
        }

        /// <summary>
        /// Computes the stack code, design height and filler heights for one column between LeftX
        /// and RightX, writing the results back into bscr. Drawing goes only through callbacks that
        /// are non-null, and the filler is created and drawn only when both are given. Calls with
        /// First false reuse the Bottom and BottomPanel left by the previous call.
        /// </summary>
        public void CreateStackCode(ref OptimaStackCodeRecord bscr, CreateOptimaLTBlock createcallback, DrawOptimaBlock drawcallback)
        {
            bhstd = bscr.PanelHeightStd;
            bhgap = bhstd;
            bhd2 = bscr.PanelHeightHalf;
            bh5q = bscr.PanelHeight5Q;
            bh3q = bscr.PanelHeight3Q;
            step = bscr.PanelStep;
            int n = 0;
            string bname = "";
            double bottom = 0;
            bscr.StackCode = "";
            bscr.DesignHeight = 0;
            bscr.LeftSHeight = 0;
            bscr.RightSHeight = 0;
            double bht, lht, rht;
            PointD pt = null;
            List<CircleD> conlines = new List<CircleD>();
            //  Top Block Cap
            if (bscr.TopBlock != OptimaTopBlockType.TopLevel)
            {
                // Lowers both top edges by the cap's buried part, so the panels and filler below
                // fill only up to the cap's underside. The stack code then starts with C, and
                // DesignHeight starts with that offset.
                bscr.LeftYTop -= bscr.TopBlockOffset;
                bscr.RightYTop -= bscr.TopBlockOffset;
                // The cap is drawn only for widths between 6 and 9 ft (PanelWidth8), rotated to
                // the slope between the two top corners. PP42 is drawn as a parapet and any other
                // cap type as a traffic barrier.
                if (bscr.PanelWidth8 && drawcallback != null)
                {
                    double ang1 = Math.Atan2(bscr.RightYTop - bscr.LeftYTop, bscr.RightX - bscr.LeftX);
                    pt = new PointD((float)bscr.LeftX, (float)bscr.LeftYTop);
                    if (bscr.TopBlock == OptimaTopBlockType.PP42)
                        drawcallback(pt, ang1, "Parapet", "_BlockCap", 0.09f, -1);
                    else
                        drawcallback(pt, ang1, "Traffic Barrier", "_BlockCap", 0.09f, -1);
                }
                bscr.LastY = bscr.LeftYTop;
                bscr.StackCode = "C";
                bscr.DesignHeight = bscr.TopBlockOffset;
            }

            //  Bottom Panel
            if (bscr.First)
            {
                // First column: the base sits VerticalOffset below MinBase, and the reference is
                // aligned to whole panel heights under the tops. The side heights set here are
                // recomputed under Fill Block, so of this alignment the call keeps Reference.
                bscr.Bottom = bscr.MinBase - bscr.VerticalOffset;  //  Move to available top
                bscr.LeftSHeight = bscr.LeftYTop;
                bscr.RightSHeight = bscr.RightYTop;
                bscr.Reference = bscr.Bottom;
                AdjustReference1(ref bscr.LeftSHeight, ref bscr.RightSHeight, ref bscr.Reference);
                bscr.First = false;
            }
            else
            {
                // n starts at 2, the no-move entry of the UpDn tables, and counts steps modulo 4
                // while Bottom walks to MinBase; the second loop leaves Bottom at or below
                // MinBase. Example: Bottom 0, MinBase 3 and step 2 go up to 2 and 4 (n is 3, then
                // 0) and back down to 2 (n is 3), so a PS base becomes P3.
                n = 2;
                while (bscr.Bottom < bscr.MinBase)
                {
                    bscr.Bottom += step;
                    n = n == 3 ? 0 : n + 1;
                }
                while (bscr.Bottom > bscr.MinBase)
                {
                    bscr.Bottom -= step;
                    n = n == 0 ? 3 : n - 1;
                }
                switch (bscr.BottomPanel)
                {
                    case OptimaPanelType.PS:
                        bscr.BottomPanel = PSUpDn[n];
                        break;
                    case OptimaPanelType.PH:
                        bscr.BottomPanel = PHUpDn[n];
                        break;
                    case OptimaPanelType.P5:
                        bscr.BottomPanel = P5UpDn[n];
                        break;
                    case OptimaPanelType.P3:
                        bscr.BottomPanel = P3UpDn[n];
                        break;
                }
            }
            // Height of the chosen bottom panel; any unlisted type counts as a standard panel.
            switch (bscr.BottomPanel)
            {
                case OptimaPanelType.PS:
                    bht = bhstd;
                    break;
                case OptimaPanelType.PH:
                    bht = bhd2;
                    break;
                case OptimaPanelType.P5:
                    bht = bh5q;
                    break;
                case OptimaPanelType.P3:
                    bht = bh3q;
                    break;
                default:
                    bht = bhstd;
                    break;
            }
            string temp = "";
            bottom = bscr.Bottom;
            // A bottom panel is placed only if, after it and a block gap, at least one more step
            // still fits under both tops. Otherwise temp stays empty and the whole height goes to
            // the filler.
            lht = bscr.LeftYTop - bht - bscr.BlockGap - step;
            rht = bscr.RightYTop - bht - bscr.BlockGap - step;
            if (bscr.Bottom < lht && bscr.Bottom < rht)
            {
                pt = new PointD((float)bscr.LeftX, (float)bscr.Bottom);
                switch (bscr.BottomPanel)
                {
                    case OptimaPanelType.PS:
                        if (drawcallback != null) drawcallback(pt, 0, "Std Panel", "_BlockWall", 0.09F, -1);
                        // Each placed panel adds its height plus one BlockGap to both DesignHeight
                        // and the running bottom, and records its token.
                        bscr.DesignHeight += bhstd + bscr.BlockGap;
                        bottom += bhstd + bscr.BlockGap;
                        temp = ",FS";
                        break;
                    case OptimaPanelType.PH:
                        if (drawcallback != null) drawcallback(pt, 0, "Half Panel", "_BlockWall", 0.09F, -1);
                        bscr.DesignHeight += bhd2 + bscr.BlockGap;
                        bottom += bhd2 + bscr.BlockGap;
                        temp = ",FH";
                        break;
                    case OptimaPanelType.P5:
                        if (drawcallback != null)
                            drawcallback(pt, 0, "5/4 Panel", "_BlockWall", 0.09F, -1);
                        bscr.DesignHeight += bh5q + bscr.BlockGap;
                        bottom += bh5q + bscr.BlockGap;
                        temp = ",F5";
                        break;
                    case OptimaPanelType.P3:
                        if (drawcallback != null)
                            drawcallback(pt, 0, "3/4 Panel", "_BlockWall", 0.09F, -1);
                        bscr.DesignHeight += bh3q + bscr.BlockGap;
                        bottom += bh3q + bscr.BlockGap;
                        temp = ",F3";
                        break;
                }
                // Further panels are always standard ones, added while a standard panel, a gap and
                // a step still fit under the lower of the two tops.
                lht = bscr.LeftYTop - bhstd - bscr.BlockGap - step;
                rht = bscr.RightYTop - bhstd - bscr.BlockGap - step;
                while (bottom < lht && bottom < rht)
                {
                    if (drawcallback != null)
                    {
                        pt = new PointD((float)bscr.LeftX, (float)bottom);
                        drawcallback(pt, 0, "Std Panel", "_BlockWall", 0.09F, -1);
                    }
                    bscr.DesignHeight += bhstd + bscr.BlockGap;
                    bottom += bhstd + bscr.BlockGap;
                    // Prepending keeps temp ordered top-down, so the bottom panel's token ends the
                    // code; SystemLayout relies on that order when it builds rows from the top.
                    temp = ",FS" + temp;
                }
            }

            //  Fill Block
            bscr.LeftSHeight = bscr.LeftYTop - bottom;
            bscr.RightSHeight = bscr.RightYTop - bottom;
            // With no cap and an end wall crossing this column, the right side height comes from
            // the end-wall line y = EndWallSlope * x + EndWallB at RightX instead of from the
            // right top.
            if (bscr.TopBlock == OptimaTopBlockType.TopLevel && bscr.LeftX < bscr.EndWallX && bscr.EndWallX < bscr.RightX)
            {
                double bot = bscr.EndWallSlope * bscr.RightX + bscr.EndWallB;
                bscr.RightSHeight = bot - bottom;
            }
            if (temp == "")
            {
                // With no panels placed, a side shorter than half a step is too thin, so the base,
                // the running bottom and both side heights move by one step. Example: step 2 and
                // LeftSHeight 0.8 give LeftSHeight 2.8 and a base 2 lower.
                double thresh = step / 2;
                if (bscr.LeftSHeight < thresh || bscr.RightSHeight < thresh)
                {
                    bottom -= step;
                    bscr.LeftSHeight += step;
                    bscr.RightSHeight += step;
                    bscr.Bottom -= step;
                }
            }
            // The filler's code height is the mean of its two side heights; for example, 30 and 34
            // give 32.
            bscr.SHeight = (bscr.LeftSHeight + bscr.RightSHeight) / 2;
            // The filler block name comes from the 1-based column index, so Index 0 gives T001.
            bname = "T" + (bscr.Index + 1).ToString("000");
            if (String.IsNullOrEmpty(bscr.StackCode))
                bscr.StackCode = "T";
            else
                bscr.StackCode += ",T";
            // The filler height is written with two decimals in the invariant culture, divided by
            // 12 in inch mode or by 1000 in millimetre mode. For example, SHeight 30 in inch mode
            // appends 002.50, and SystemLayout parses the text after T in the same culture.
            if (bscr.Inches)
                bscr.StackCode += ((bscr.SHeight / 12)).ToString("000.00", CultureInfo.InvariantCulture);
            else
                if (bscr.Millimeters)
                    bscr.StackCode += ((bscr.SHeight / 1000)).ToString("000.00", CultureInfo.InvariantCulture);
                else bscr.StackCode += (bscr.SHeight).ToString("000.00", CultureInfo.InvariantCulture);
            // Connector lines for the sloped top are computed only when a block will actually be
            // created and then drawn at the running bottom.
            if (createcallback != null && drawcallback != null)
            {
                OptimaSystemRoutines.AddConnectors(ref conlines, bscr.PanelWidth, bscr.LeftSHeight, bscr.RightSHeight);
                createcallback(bname, "_BlockTop", bscr.PanelWidth, bscr.LeftSHeight, bscr.RightSHeight, null, conlines);
                pt = new PointD((float)bscr.LeftX, (float)bottom);
                drawcallback(pt, 0, bname, "_BlockTop", 0.09f, -1);
            }
            // DesignHeight now totals the cap offset, the placed panels with their gaps and the
            // mean filler height. The panel tokens follow the filler in the code, and LastY
            // records the base.
            bscr.DesignHeight += bscr.SHeight;
            bscr.StackCode += temp;
            bscr.LastY = bscr.Bottom;
        }

        /// <summary>
        /// Ignores designht and always returns an empty string.
        /// </summary>
        public override string SectionStackCode(double designht) { return ""; }

        /// <summary>
        /// Lays out a single column one panel wide, with level tops at the section's wall height
        /// and no drawing callbacks, and stores the resulting stack code and design height back
        /// into the section. Needs at least one available block, since the cap type and offsets are
        /// read from BlocksAvailable[0].
        /// </summary>
        public override void CreateLayoutBlocks(Section section, double textHt, bool drawAll)
        {
            OptimaStackCodeRecord bscr = new OptimaStackCodeRecord();
            // Inch output needs US drawing units set to inches while English units are active, and
            // millimetre output needs SI millimetres while they are not. Otherwise the height is
            // written unscaled.
            bscr.Inches = GlobalVar.Preferences.DrawingUnitsUs == TDrawingUnitsUS.Inches && Util.EngUnits;
            bscr.Millimeters = GlobalVar.Preferences.DrawingUnitsSi == TDrawingUnitsSI.Millimeter && !Util.EngUnits;
            // The panel heights are looked up with the same tokens FS, FH, F5 and F3 that
            // CreateStackCode writes into the code.
            bscr.PanelHeightStd = Util.ConvertUnits_ft_in(OptimaSystemRoutines.GetPanelHeight("FS"));
            bscr.PanelHeightHalf = Util.ConvertUnits_ft_in(OptimaSystemRoutines.GetPanelHeight("FH"));
            bscr.PanelHeight5Q = Util.ConvertUnits_ft_in(OptimaSystemRoutines.GetPanelHeight("F5"));
            bscr.PanelHeight3Q = Util.ConvertUnits_ft_in(OptimaSystemRoutines.GetPanelHeight("F3"));
            bscr.PanelStep = Util.ConvertUnits_ft_in(Util.ft_mt(1.3489));    //  Panel Steps
            bscr.PanelWidth = Util.ConvertUnits_ft_in(GlobalVar.FaceBlockWidth);
            // The width falls in the cap-drawing range only when it is strictly between 6 and 9 ft
            // after conversion.
            bscr.PanelWidth8 = ((bscr.PanelWidth > Util.ConvertUnits_ft_in(6.0)) && (bscr.PanelWidth < Util.ConvertUnits_ft_in(9.0)));
            bscr.VerticalOffset = 0;
            // The first available block decides the cap: one of the listed names selects that cap
            // type, and any other name means no cap (TopLevel).
            if (GlobalVar.BlocksAvailable[0].BlockName == "TB46")
                bscr.TopBlock = OptimaTopBlockType.TB46;
            else
                if (GlobalVar.BlocksAvailable[0].BlockName == "TB45")
                    bscr.TopBlock = OptimaTopBlockType.TB45;
                else if (GlobalVar.BlocksAvailable[0].BlockName == "TB42")
                    bscr.TopBlock = OptimaTopBlockType.TB42;
                else if (GlobalVar.BlocksAvailable[0].BlockName == "TB36")
                    bscr.TopBlock = OptimaTopBlockType.TB36;
                else if (GlobalVar.BlocksAvailable[0].BlockName == "PP42")
                    bscr.TopBlock = OptimaTopBlockType.PP42;
                else
                    bscr.TopBlock = OptimaTopBlockType.TopLevel;
            // The cap's buried depth is its height less its exposed top part; CreateStackCode
            // subtracts it from both tops.
            bscr.TopBlockOffset = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M - GlobalVar.BlocksAvailable[0].TopExpose);
            bscr.TopBlockHeight = Util.ft_mt(GlobalVar.BlocksAvailable[0].Height_M);
            bscr.BlockGap = Util.ConvertUnits_ft_in(Util.ft_mt(0.0625));
            // Negative infinity keeps EndWallX outside LeftX..RightX, so the end-wall height
            // correction never applies to this column.
            bscr.EndWallX = double.NegativeInfinity;
            bscr.EndWallY = double.NegativeInfinity;
            bscr.EndWallSlope = 0;
            bscr.EndWallB = 0;
            bscr.FirstPanel = OptimaPanelType.PS;
            // First makes CreateStackCode place the base at MinBase less VerticalOffset, here 0,
            // starting from a standard panel.
            bscr.First = true;
            bscr.Bottom = 0;
            bscr.LastY = 0;
            bscr.Reference = 0;
            bscr.StackCode = "";
            bscr.SHeight = 0;
            bscr.DesignHeight = 0;
            bscr.LeftSHeight = 0;
            bscr.RightSHeight = 0;
            bscr.BottomPanel = bscr.FirstPanel;
            bscr.LeftX = 0;
            bscr.RightX = bscr.PanelWidth;
            bscr.LeftYTop = Util.ConvertUnits_ft_in(section.WallStructure.Geometry.Ht);
            bscr.RightYTop = bscr.LeftYTop;
            bscr.MinBase = 0;
            bscr.DesignHeight = 0;
            bscr.Index = 0;
            // Null callbacks make CreateStackCode compute the code and heights without drawing
            // anything.
            CreateStackCode(ref bscr, null, null);
            section.BlockSystem.Design.Section.BlockStackCode = bscr.StackCode;
            // The wall height is replaced by DesignHeight, converted with ConvertUnits_in_ft. It
            // matches the input height unless the thin-filler rule lowered the base by a step.
            section.BlockSystem.Design.Section.WallStructure.Geometry.Ht = Util.ConvertUnits_in_ft(bscr.DesignHeight);
        }

        /// <summary>
        /// On a new calculation, builds design rows from the stored stack code and runs the gravity
        /// and reinforcement designs; on other modes it only refreshes each structure's design
        /// height. FinishLayout runs in every mode once Design is set.
        /// </summary>
        public override void SystemLayout(TCalcMode calc)
        {
            int i, n, index = 0;
            double wallht, prevdepth = 0;
            double bwt;
            string stackcode = "";

            if (Design == null) return;
            // A recalculation, or a section with no structure list yet, rebuilds the wall first;
            // this casts Design to GravityDesign, as later steps do.
            if (calc == TCalcMode.cmReCalc || Design.Section.WallStructures == null)
            {
                //  WallStructure needs to be built
                ((GravityDesign)Design).ReBuildWall(Design.Section.WallStructure);
            }
            if (calc == TCalcMode.cmNewCalc)
            {
                wallht = Design.WallStructureRef.Geometry.Ht;
                stackcode = Design.Section.BlockStackCode;
                // Tokens are handled in code order, which is top-down: an optional cap, the
                // filler, then panels ending with the bottom one. Unmatched tokens are skipped
                // without advancing index, so index counts only rows actually added.
                string[] codes = stackcode.Split(',');
                Design.Section.WallStructure.WallRows.Clear();
                Design.WallStructureRef.WallRows.Clear();
                foreach (string code in codes)
                {
                    string panelname = code.Substring(0, 1);
                    Row row = FindPanel(code, prevdepth);
                    if (row == null) continue;
                    if (index == 0 && panelname == "C")
                    {
                        //  Top Block
                        double tht = row.Blocks[0].Height_M - row.Blocks[0].TopExpose;
                        // wallht starts at the wall top and drops by each row's height, so each
                        // origin is the bottom of its row. For the cap only the buried part
                        // counts; for example, height 1.5 with 0.5 exposed lowers wallht by 1.0.
                        wallht -= tht;
                        row.BlockOrigin = new System.Drawing.PointF(0, (float)wallht);
                        row.Blocks[0].BlockOrigin = row.BlockOrigin;
                        row.Blocks[0].Height_M = tht;
                        row.Slope = row.Blocks[0].Slope;
                        row.Intercept_M = row.Blocks[0].Intercept_M;
                        row.StoneSlope = row.Blocks[0].StoneSlope;
                        row.StoneIntercept_M = row.Blocks[0].StoneIntercept_M;
                        row.Concrete_Density = row.Blocks[0].Concrete_Density;
                        row.Granular_M = row.Blocks[0].Granular_M;
                        Design.WallStructureRef.WallRows.Add(row);
                        //  Put the actual vendor name - this is a TopBlock that does not have its vendor yet
                        Design.WallStructureRef.WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                        //  Copy the block RV has modifications to block height, does not affect the actual block, this is needed to keep ground line consistent
                        Design.WallStructureRef.WallRows[0].CopyBlock(row.Blocks[0]);
                        // Structure 0 is built from the reference structure, which now holds the
                        // cap row. Its design height runs from the wall top down to the cap's
                        // origin.
                        Design.Section.WallStructures.Add(new WallStructure(Design.WallStructureRef, Design.Section.DesignMethod));
                        Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - row.BlockOrigin.Y;
                        prevdepth = row.Depth_M;
                    }
                    else if (index == 0 && panelname == "T")
                    {
                        // The height comes from the code text. On this path the code is parsed in
                        // the invariant culture, so it must match how it was written.
                        double tht = Convert.ToDouble(code.Substring(1), CultureInfo.InvariantCulture);
                        // A filler at index 0 means there is no cap; it starts structure 0, and
                        // that structure becomes the reference.
                        wallht -= tht;
                        row.Blocks[0].BlockOrigin = new System.Drawing.PointF(0, (float)wallht);
                        row.Blocks[0].Height_M = tht;
                        row.BlockOrigin = row.Blocks[0].BlockOrigin;
                        row.Height_M = tht;
                        row.Length = row.Blocks[0].Depth_M;
                        row.Intercept_M = row.Blocks[0].Intercept_M;
                        row.StoneSlope = row.Blocks[0].StoneSlope;
                        row.StoneIntercept_M = row.Blocks[0].StoneIntercept_M;
                        row.Concrete_Density = row.Blocks[0].Concrete_Density;
                        row.Granular_M = row.Blocks[0].Granular_M;
                        row.Granular_V = row.Blocks[0].Granular_V;
                        Design.Section.WallStructures.Add(new WallStructure(Design.WallStructureRef, Design.Section.DesignMethod));
                        Design.Section.WallStructures[0].WallRows.Add(row);
                        //  Put the actual vendor name - this is a TopBlock that does not have its vendor yet
                        Design.Section.WallStructures[0].WallRows[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                        Design.Section.WallStructures[0].WallRows[0].Blocks[0].Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                        Design.WallStructureRef = Design.Section.WallStructures[0];
                        Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht - row.BlockOrigin.Y;
                        prevdepth = row.Depth_M;
                    }
                    else
                    {
                        //  Polygon after TopBlock
                        if (index == 1 && panelname == "T")
                        {
                            //  Polygon after the Top Block
                            double sum = 0;
                            // Filler under a cap: its height also comes from the code text, and
                            // its concrete and granular properties are computed from that height
                            // rather than copied from the block.
                            double tht = Convert.ToDouble(code.Substring(1), CultureInfo.InvariantCulture);
                            wallht -= tht;
                            row.Blocks[0].BlockOrigin = new System.Drawing.PointF(0, (float)wallht);
                            row.Blocks[0].Height_M = tht;
                            row.BlockOrigin = row.Blocks[0].BlockOrigin;
                            row.Height_M = tht;
                            row.Length = row.Blocks[0].Depth_M;
                            sum = row.Blocks[0].Density_M * row.Blocks[0].Depth_M * row.Blocks[0].Height_M;
                            row.Slope = GlobalVar.FaceBlocks[0].Slope;
                            row.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                            row.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            row.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                            // Since Length is the block depth and Height_M is tht, this ratio
                            // equals the block's Density_M.
                            row.Density_M = sum / (row.Length * row.Height_M);
                            row.CenterOfGravity_M = row.Blocks[0].CenterOfGravity_M;
                            // The concrete volume is the sum of a1, a2 and a3. Its centre of
                            // gravity is their mean lever arm weighted by area, with arms of 0.5,
                            // 4 and 4 ft converted by ft_mt; density cancels in the ratio.
                            double w = 8.0625;
                            double gross = Util.ft_mt(1) * tht;
                            double a1 = Util.ft2_mt2(w / w) * tht;
                            double a2 = Util.ft3_mt3(13.75 / w);
                            double a3 = Util.ft2_mt2(3.055f / w) * (tht - Util.ft_mt(1.167f));
                            double wt1 = a1 * row.Density_M * Util.ft_mt(0.5);//half deep
                            double wt2 = a2 * row.Density_M * Util.ft_mt(4);
                            double wt3 = a3 * row.Density_M * Util.ft_mt(4);
                            double wt = (a1 + a2 + a3) * row.Density_M;
                            double cg = (wt1 + wt2 + wt3) / wt;
                            row.Concrete_Vol = a1 + a2 + a3;
                            row.Concrete_Density = row.Blocks[0].Concrete_Density;
                            row.Concrete_CG = new PointF((float)cg, 0);
                            // Granular volume is the gross volume less a1 and a2, with its centre
                            // of gravity placed at 4 ft converted by ft_mt.
                            row.Granular_V = gross - (a1 + a2);
                            row.Granular_CG = new PointF((float)Util.ft_mt(4), 0);
                            row.Granular_M = row.Blocks[0].Granular_M;
                        }
                        else
                        {
                            double mass = 0;
                            double depth = 0;
                            //  This works in reverse because the system is built from the top down.
                            wallht -= row.Height_M;
                            // Panel rows lower wallht by Height_M as FindPanel left it, gap
                            // included. Height_M is then reset to the block's own height, so the
                            // gaps show only in the spacing of origins.
                            row.BlockOrigin = new System.Drawing.PointF(0, (float)wallht);
                            row.Blocks[0].BlockOrigin = row.BlockOrigin;
                            row.Height_M = row.Blocks[0].Height_M;
                            depth += row.Blocks[0].Depth_M;
                            row.Granular_V = row.Blocks[0].Granular_V;
                            mass += row.Blocks[0].Density_M * row.Blocks[0].Depth_M * row.Blocks[0].Height_M;
                            row.CenterOfGravity_M = row.Blocks[0].CenterOfGravity_M;
                            row.Concrete_Vol = row.Blocks[0].Concrete_Vol;
                            row.Concrete_Density = row.Blocks[0].Concrete_Density;
                            row.Granular_M = row.Blocks[0].Granular_M;
                            row.Slope = GlobalVar.FaceBlocks[0].Slope;
                            row.Intercept_M = GlobalVar.FaceBlocks[0].Intercept_M;
                            row.StoneSlope = Math.Atan(GlobalVar.Preferences.LevelingPadInteraction);
                            row.StoneIntercept_M = GlobalVar.FaceBlocks[0].StoneIntercept_M;
                            // With a single block, mass over depth times height gives back the
                            // block's Density_M.
                            row.Density_M = mass / (depth * row.Height_M);
                            row.Length = depth;
                        }
                        // Shared by both branches: the names and the face and stone slopes and
                        // intercepts are taken from the block, replacing the values set above.
                        row.BlockName = row.Blocks[0].BlockName;
                        row.LongName = row.Blocks[0].LongName;
                        row.MetricName = row.Blocks[0].MetricName;
                        row.Slope = row.Blocks[0].Slope;
                        row.Intercept_M = row.Blocks[0].Intercept_M;
                        row.StoneSlope = row.Blocks[0].StoneSlope;
                        row.StoneIntercept_M = row.Blocks[0].StoneIntercept_M;
                        // Each token gets its own structure, whose rows copy the previous
                        // structure's rows plus this row, so structure k holds rows 0..k and the
                        // last one holds the whole wall. This relies on index equalling the
                        // structure count minus one.
                        Design.Section.WallStructures.Add(new WallStructure(Design.WallStructureRef, Design.Section.DesignMethod));
                        Design.Section.WallStructures[index].WallRows = Routines.Routines.CopyRows(Design.Section.WallStructures[index - 1].WallRows);
                        //  Put the actual vendor name - this will match the DividedBlockList for this structure (avoids some NullReferenceExceptions)
                        row.Vendor = GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
                        Design.Section.WallStructures[index].WallRows.Add(row);
                        bwt = Design.WallStructureRef.Geometry.Ht - Design.Section.WallStructures[index].WallRows[index].BlockOrigin.Y;
                    }
                    // The previous depth for the next token is this row's length, read from its
                    // own structure.
                    prevdepth = Design.Section.WallStructures[index].WallRows[index].Length;
                    index++;
                }
                // The section's structure receives the last structure's ground points and that
                // structure's rows, one per structure, before the soils are copied.
                n = Design.Section.WallStructures.Count - 1;
                Design.Section.WallStructure.GeoPts.Copy(Design.Section.WallStructures[n].GeoPts);  //  GeoPts have Ht for all structures
                if (Design.Section.WallStructure.WallRows == null)
                {
                    //  Creating WallStructure for the first time
                    Design.Section.WallStructure.WallRows = new List<Row>();
                }
                else
                {
                    //  Clear old rows
                    Design.Section.WallStructure.WallRows.Clear();
                }
                for (i = 0; i < Design.Section.WallStructures.Count; i++)
                {
                    Design.Section.WallStructure.WallRows.Add(Design.Section.WallStructures[n].WallRows[i]);
                }

                //  Add Wall Soils
                if (Routines.Routines.GetCalcLevelingPad(Design.WallStructureRef))
                {
                    ((GravityDesign)Design).CopySoilBlocksLevelingPad();
                }
                else
                {
                    ((GravityDesign)Design).CopySoilBlocks();
                }
                // From here on, the last and complete structure serves as both the section's
                // structure and the reference, with a design height equal to the full wall height.
                Design.Section.WallStructure = Design.Section.WallStructures[n];
                Design.WallStructureRef = Design.Section.WallStructure;
                Design.WallStructureRef.Geometry.DesignHt = Design.WallStructureRef.Geometry.Ht;
                // Gravity design runs first. The flag is then cleared, and the reinforcement
                // design runs as a new calculation followed by a recalculation, with CalcMode set
                // before each.
                new GravityDesign(Design.Section).Calculate(TCalcMode.cmNewCalc);
                GlobalVar.Gravity = false;
                Design.WallStructureRef.CalcMode = TCalcMode.cmNewCalc;
                Design.Calculate(TCalcMode.cmNewCalc, Design.WallStructureRef.Reinforcing);
                Design.WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                Design.Calculate(TCalcMode.cmReCalc, Design.WallStructureRef.Reinforcing);
            }
            else
            {
                // Other modes reset each structure's design height to the distance from the wall
                // top to its own bottom row origin; for example, Ht 10 and origin Y 4 give 6. The
                // reference ends at the last structure.
                for (i = 0; i < Design.Section.WallStructures.Count; i++)
                {
                    Design.WallStructureRef = Design.Section.WallStructures[i];
                    Design.WallStructureRef.Geometry.DesignHt = Design.Section.WallStructure.Geometry.Ht - Design.WallStructureRef.WallRows[i].BlockOrigin.Y;
                }
            }
            ((GravityDesign)Design).FinishLayout();
        }

    }
}
