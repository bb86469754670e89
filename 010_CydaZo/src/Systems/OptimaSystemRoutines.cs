/*
 * Builds the radio-button block picker for two group boxes and turns the checked buttons into the
 * working block list in GlobalVar.BlocksAvailable. PopulateBlockList must run first: it stores the
 * two boxes in the static fields, fills them from a block list and sets default selections through
 * SetTopRadios. SetOptimaBlockAvailable later reads the checked buttons' OptimaTags and appends
 * the indexed entries of GlobalVar.AllBlocksAvailable. The connector routines place circles in
 * rows up a panel whose top edge may slope. SetupTestConnector caches that edge line in static
 * fields, which TestConnector and AddConnector then read, so the setup call has to come first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo.Systems
{
    public static class OptimaSystemRoutines
    {
        /// <summary>
        /// Set by PopulateBlockList; SetTopRadios and SetWidthRadios use these without a null
        /// check, so they need PopulateBlockList to have run.
        /// </summary>
        public static GroupBox ButtonBox1 = null;
        public static GroupBox ButtonBox2 = null;
        /// <summary>
        /// Cached top-edge line from SetupTestConnector: start point, direction, slope-intercept
        /// form, length, and the minimum clearance TestConnector requires.
        /// </summary>
        private static double X1;
        private static double Y1;
        private static double deltax;
        private static double deltay;
        private static double slope;
        private static double lineb;
        private static double denom;
        private static double limit;

        /// <summary>
        /// Returns Height_M of the first available block whose Blktype starts with the
        /// two-character code, or 1 when nothing matches.
        /// </summary>
        public static double GetPanelHeight(string code)
        {
            // returns Height_M
            foreach (var b in GlobalVar.BlocksAvailable)
            {
                if (b.Blktype.Substring(0, 2) == code)
                    return b.Height_M;
            }
            return 1;
        }

        /// <summary>
        /// Same two-character lookup as GetPanelHeight, but returns Width_M; it also falls back to
        /// 1.
        /// </summary>
        public static double GetPanelWidth(string code)
        {
            foreach (var b in GlobalVar.BlocksAvailable)
            {
                if (b.Blktype.Substring(0, 2) == code)
                    return b.Width_M;
            }
            return 1;
        }

        /// <summary>
        /// Cap buttons are labelled with LongName, so a checked button whose text starts with "TB"
        /// or "PP" counts as a top already chosen. If none is checked, the "Top" button is checked
        /// instead.
        /// </summary>
        public static void SetTopRadios()
        {
            // if no top is set, set the top to be the default top button
            bool found = false;
            RadioButton btn = null;

            if (ButtonBox1.Controls.Count > 0)
            {
                // find all radios and see if they are set to a top
                foreach (Control con in ButtonBox1.Controls)
                {
                    if (con is RadioButton)
                    {
                        RadioButton rb = con as RadioButton;
                        if (rb.Text.Substring(0, 2) == "TB" || rb.Text.Substring(0, 2) == "PP")
                            if (rb.Checked)
                                found = true;
                        if (rb.Text == "Top")
                            btn = rb;
                    }
                }
                if (!found && btn != null)
                    btn.Checked = true;
            }

            // do the width radios
            if (ButtonBox2.Controls.Count > 2)
            {
                // Passing 2 checks the second control in ButtonBox2, which is the 8'0" width
                // button added by PopulateBlockList.
                SetWidthRadios(2);
            }
        }

        private static void SetWidthRadios(int width)
        {
            (ButtonBox2.Controls[width - 1] as RadioButton).Checked = true;
        }

        public static void BlockButton_Click(object sender, EventArgs e)
        {
            //  This should never happen because we WANT to see which block is selected

            if (sender is RadioButton)
            {
            }
        }

        /// <summary>
        /// Creates one radio button in grpbox. Its label is block.LongName, or name when block is
        /// null, and tags is stored in Tag for SetOptimaBlockAvailable to read.
        /// </summary>
        private static void MakeRadioButton(GroupBox grpbox, WallBlocks block, string name, int index, OptimaTags tags)
        {
            string label = block == null ? name : block.LongName;

            RadioButton rbtn = new RadioButton();
            SizeF sz;
            // Measures the label wrapped at 495 pixels with the button's font, so the height
            // allows for wrapped text before it is used for spacing.
            using (var g = grpbox.CreateGraphics()) {
                sz = g.MeasureString(label, rbtn.Font, 495);
                rbtn.Text = label;
                rbtn.Height = (int)Math.Ceiling(sz.Height); }
            rbtn.Text = label;
            rbtn.Tag = tags;

            rbtn.AutoSize = true;
            // Rows are spaced at 1.3 times the button height. For example, height 20 gives spacing
            // 26, so index 2 sits at x 13, y 26 + 2*26 = 78; row 0 starts one spacing down.
            int height = Convert.ToInt32(1.3 * rbtn.Height);
            rbtn.Location = new System.Drawing.Point(height/2, height + index * height);
            rbtn.Name = (block == null) ? name : block.LongName;
            rbtn.Size = new System.Drawing.Size(66, 17);
            rbtn.TabIndex = index;
            rbtn.UseVisualStyleBackColor = true;
            rbtn.Checked = false;
            grpbox.Controls.Add(rbtn);
        }

        /// <summary>
        /// Rebuilds both boxes. Box 1 gets one button per cap block plus a single "Top" button; box
        /// 2 always gets three width buttons. Each width button's tags hold the list indices of its
        /// top, standard, 5/4, 3/4 and half blocks.
        /// </summary>
        public static void PopulateBlockList(GroupBox grpbox1, GroupBox grpbox2, List<WallBlocks> blocks)
        {
            ButtonBox1 = grpbox1;
            ButtonBox2 = grpbox2;
            ButtonBox1.Controls.Clear();
            ButtonBox2.Controls.Clear();

            ButtonBox2.Visible = true; // always visible

            int m = 0; // count of cap panels
            int n = 0;  // count of top/std panels
            bool first = true;
            OptimaTags tags5 = new OptimaTags(); // 5ft panels
            OptimaTags tags8 = new OptimaTags(); // 8ft panels
            OptimaTags tags11 = new OptimaTags(); // 11ft panels
            // Stops at the first block with an empty BlockName, so blocks after it are ignored.
            for (int i = 0; i < blocks.Count; i++)
            {
                WallBlocks block = blocks[i];
                if (string.IsNullOrEmpty(block.BlockName))
                    break;
                if (block.Blktype.Substring(0, 1) == "C")
                {
                    // Each cap gets its own button carrying the block's index in the first
                    // OptimaTags argument; the other slots are -1.
                    MakeRadioButton(ButtonBox1, block, "", m, new OptimaTags(i, -1, -1, -1, -1, -1));
                    ++m;
                }
                if (block.Blktype.Substring(0, 1) == "T")
                {
                    if (first)
                    {
                        // Only one "Top" button is added, and its tag is null. The actual top
                        // block index goes into the width tags below, keyed by the third Blktype
                        // character: 1, 2 or 3 for the 5', 8' and 11' sets.
                        MakeRadioButton(ButtonBox1, null, "Top", m, null);
                        ++m;
                        first = false;
                    }

                    // If two top blocks share a size digit, the later index overwrites the earlier
                    // one; the same applies to the F assignments below.
                    if (block.Blktype.Substring(2, 1) == "1") tags5.Top = i;
                    if (block.Blktype.Substring(2, 1) == "2") tags8.Top = i;
                    if (block.Blktype.Substring(2, 1) == "3") tags11.Top = i;
                }
            }

            for (int i = 0; i < blocks.Count; i++)
            {
                WallBlocks block = blocks[i];
                if (string.IsNullOrEmpty(block.BlockName))
                    break;
                // F blocks are sorted by their second character (S standard, 5, 3, H half) into
                // the tag slot for the size given by the third character.
                if (block.Blktype.Substring(0, 1) == "F")
                {
                    if (block.Blktype.Substring(1, 1) == "S")
                    {
                        if (block.Blktype.Substring(2, 1) == "1") tags5.Std = i;
                        if (block.Blktype.Substring(2, 1) == "2") tags8.Std = i;
                        if (block.Blktype.Substring(2, 1) == "3") tags11.Std = i;
                    }
                    if (block.Blktype.Substring(1, 1) == "5")
                    {
                        if (block.Blktype.Substring(2, 1) == "1") tags5.Q5 = i;
                        if (block.Blktype.Substring(2, 1) == "2") tags8.Q5 = i;
                        if (block.Blktype.Substring(2, 1) == "3") tags11.Q5 = i;
                    }
                    if (block.Blktype.Substring(1, 1) == "3")
                    {
                        if (block.Blktype.Substring(2, 1) == "1") tags5.Q3 = i;
                        if (block.Blktype.Substring(2, 1) == "2") tags8.Q3 = i;
                        if (block.Blktype.Substring(2, 1) == "3") tags11.Q3 = i;
                    }
                    if (block.Blktype.Substring(1, 1) == "H")
                    {
                        if (block.Blktype.Substring(2, 1) == "1") tags5.Half = i;
                        if (block.Blktype.Substring(2, 1) == "2") tags8.Half = i;
                        if (block.Blktype.Substring(2, 1) == "3") tags11.Half = i;
                    }
                }
            }

            // Width buttons are added in this order, so index 1 is the 8'0" set that
            // SetWidthRadios(2) selects.
            MakeRadioButton(ButtonBox2, null, "5'4\" W (Std, 5/4, 3/4, Half)", n++, tags5);
            MakeRadioButton(ButtonBox2, null, "8'0\" W (Std, 5/4, 3/4, Half)", n++, tags8);
            MakeRadioButton(ButtonBox2, null, "10'8\" W (Std, 5/4, 3/4, Half)", n++, tags11);

            if (m > 0)
            {
                int height = Convert.ToInt32(1.3 * ButtonBox1.Controls[0].Height); // use spacing height of radio buttons
                // The box is one spacing taller than its rows. For example, 3 cap rows with
                // buttons 20 high give 4 * 26 = 104.
                ButtonBox1.Height = Convert.ToInt32(m+1) * height;
                ButtonBox1.Width = 180;
            }

            if (n > 0)
            {
                int height = Convert.ToInt32(1.3 * ButtonBox2.Controls[0].Height); // height of widths, should be three times so last one is still off the bottom 
                ButtonBox2.Height = Convert.ToInt32(n+1) * height;
                ButtonBox2.Width = 180;
            }

            SetTopRadios();
        }

        /// <summary>
        /// Appends rather than replaces, so BlocksAvailable keeps any earlier contents. Tag indices
        /// were taken from the list given to PopulateBlockList but are looked up in
        /// AllBlocksAvailable, so both lists must be in the same order.
        /// </summary>
        public static void SetOptimaBlockAvailable(GroupBox group1, GroupBox group2)
        {
            for (int i = 0; i < group1.Controls.Count; ++i)
            {
                if (group1.Controls[i] is RadioButton)
                {
                    RadioButton rb = group1.Controls[i] as RadioButton;
                    if (rb.Checked == true)
                    {
                        OptimaTags tags = (OptimaTags)rb.Tag;
                        // The "Top" button's null tag adds nothing here; top blocks come only
                        // through the width button's Top index.
                        if (tags != null && tags.Cap >= 0)
                            GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Cap]);
                    }
                }
            }
            
            for (int i = 0; i < group2.Controls.Count; ++i)
            {
                if (group2.Controls[i] is RadioButton)
                {
                    RadioButton rb = group2.Controls[i] as RadioButton;
                    if (rb.Checked == true)
                    {
                        OptimaTags tags = (OptimaTags)rb.Tag;
                        // A slot left at -1 is skipped. This code gives no other initial value for
                        // the slots of tags5, tags8 and tags11.
                        if (tags != null)
                        {
                            if (tags.Top >= 0)
                                GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Top]);
                            if (tags.Std >= 0)
                                GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Std]);
                            if (tags.Q5 >= 0)
                                GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Q5]);
                            if (tags.Q3 >= 0)
                                GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Q3]);
                            if (tags.Half >= 0)
                                GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Half]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cap and top codes match on their first character only; all other codes match on two.
        /// Returns the first match in BlocksAvailable, or null.
        /// </summary>
        public static BlockRec FindPanelName(string code)
        {
            int nn = 2;

            if (code.Substring(0, 1) == "C") nn = 1;
            if (code.Substring(0, 1) == "T") nn = 1;

            foreach (BlockRec block in GlobalVar.BlocksAvailable)
            {
                if (code.Substring(0, nn) == block.Blktype.Substring(0, nn))
                {
                    return block;
                }
            }
            return null;
        }

        // -------------- TEST CONNECTOR LOCATIONS -----------
        // Allow use of precalculation of values for faster performance

        public static void SetupTestConnector(double x1, double y1, double x2, double y2)
        {
            // The line runs from (x1, y1) to (x2, y2). slope and lineb give its height at any x,
            // and denom is its length for the distance formula.
            X1 = x1;
            Y1 = y1;
            deltax = x2 - x1;
            deltay = y2 - y1;
            slope = deltay / deltax;
            lineb = y1 - slope * x1;
            denom = Math.Sqrt(deltax * deltax + deltay * deltay);
            limit = Util.ConvertUnits_ft_in(0.5);
        }
        /// <summary>
        /// Accepts a point only if it lies on or below the top-edge line and is more than limit
        /// away from it.
        /// </summary>
        public static bool TestConnector(double x, double y)
        {
            if (x > deltax) // should never happen
                return false;
            double y2 = slope * x + lineb;
            if (y2 - y < 0)
                return false;

            // Perpendicular distance from (x, y) to the line. For example, a line from (0,8) to
            // (10,8) with the point (5,7) gives |10*(8-7) - 0| / 10 = 1.
            double dist = Math.Abs(deltax*(Y1 - y) - deltay*(X1 - x) )/denom;
            return dist > limit;
        }

        /// <summary>
        /// If the first height fails, tries once more one step lower; if that also fails, no circle
        /// is added.
        /// </summary>
        public static void AddConnector(ref List<CircleD> circles, double x, double h, double radius)
        {
            bool success = TestConnector(x, h);
            if (!success)
            {
                h = h - Util.ConvertUnits_ft_in(0.66667);
                success = TestConnector(x, h);
            }
            if (success)
                circles.Add(new CircleD(x, h, radius));
        }

        /// <summary>
        /// Lays out connector rows from partdelta upward while h is below either edge height. Each
        /// row is tested against the sloped top line, so rows can be cut short on the lower side.
        /// </summary>
        public static void AddConnectors(ref List<CircleD> circles, double width, double hleft, double hright)
        {
            SetupTestConnector(0, hleft, width, hright);

            double delta = Util.ConvertUnits_ft_in(2.6979166666666665);
            double partdelta = Util.ConvertUnits_ft_in(1.3489583333333333);
            // partdelta is exactly half of delta. Rows step by delta until a row lands within
            // delta + partdelta of the lower edge height, then step by partdelta for the rest.
            double needed = delta + partdelta;
            double radius = Util.ConvertUnits_ft_in(0.1);
            double width10 = Util.ConvertUnits_ft_in(7.916666666666667);
            double width13 = Util.ConvertUnits_ft_in(10.583333333333334);


            double h = partdelta;

            bool first = true;
            while (h > 0 && (h < hleft || h < hright))
            {
                AddConnector(ref circles, Util.ConvertUnits_ft_in(1.3333), h, radius);

                // The second column is added only for widths above width10, and the third only
                // above width13.
                if (width > width10)
                {
                    AddConnector(ref circles, Util.ConvertUnits_ft_in(6.6667), h, radius);

                    if (width > width13)
                        AddConnector(ref circles, Util.ConvertUnits_ft_in(9.3333), h, radius);
                }
                if (first &&
                    (h > (hleft - needed) || h > (hright - needed)))
                {
                    first = false;
                }

                h += first ? delta : partdelta;
            }
        }

        /// <summary>
        /// Places one unchecked row at height h: two circles always, a third above the 7.9
        /// threshold and a fourth above 10.0.
        /// </summary>
        public static void AddConnectors(ref List<CircleD> circles, double h, double w)
        {
            double radius = Util.ConvertUnits_ft_in(0.1);
            circles.Add(new CircleD(Util.ConvertUnits_ft_in(1.3333), h, radius));
            circles.Add(new CircleD(Util.ConvertUnits_ft_in(4.0), h, radius));
            if (w > Util.ConvertUnits_ft_in(7.9))
            {
                circles.Add(new CircleD(Util.ConvertUnits_ft_in(6.6667), h, radius));
                if (w > Util.ConvertUnits_ft_in(10.0))
                    circles.Add(new CircleD(Util.ConvertUnits_ft_in(10.0), h, radius));
            }

        }
    }
}
