/*
 * Builds a Windows Forms group box of block-choice radio buttons and checkboxes from a list of
 * WallBlocks. It keeps paired choices consistent while the user clicks, then turns the checked
 * boxes back into block selections. PopulateBlockList must run first: it stores the group boxes in
 * static fields, creates every control through MakeCheckBox and MakeRadioButton, and registers
 * them in CheckBoxOrders and StackedSystemRoutines.CheckBoxControls. The click handlers adjust
 * related boxes and call SetEnables, which derives TopOption from the checked radio.
 * SetPMBStackedBlockAvailable reads each checked control's Tag, appends the chosen blocks to
 * GlobalVar.BlocksAvailable and records their indices in Tags, which FindBlockName then looks up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CydaZo.Systems
{
    /// <summary>
    /// Class PMBStackedRoutines 
    /// </summary>
    public static class PMBStackedRoutines
    {
        /// <summary>
        /// The button box1
        /// </summary>
        public static GroupBox ButtonBox1 = null;
        /// <summary>
        /// The button box2
        /// </summary>
        public static GroupBox ButtonBox2 = null;
        /// <summary>
        /// The tcrb
        /// </summary>
        private static RadioButton TCrb = null;
        /// <summary>
        /// The tb24rb
        /// </summary>
        private static RadioButton TB24rb = null;
        /// <summary>
        /// The tb2412rb
        /// </summary>
        private static RadioButton TB2412rb = null;
        /// <summary>
        /// The tccb
        /// </summary>
        private static CheckBox TCcb = null;
        /// <summary>
        /// The tchcb
        /// </summary>
        private static CheckBox TCHcb = null;
        /// <summary>
        /// The tbcb
        /// </summary>
        private static CheckBox TBcb = null;
        /// <summary>
        /// The HHTcb checkbox
        /// </summary>
        private static CheckBox HHTcb = null;
        /// <summary>
        /// The HWTcb
        /// </summary>
        private static CheckBox HWTcb = null;
        /// <summary>
        /// The HWHHTcb
        /// </summary>
        private static CheckBox HWHHTcb = null;
        /// <summary>
        /// The selected top option.
        /// </summary>
        public static PMBStackedTopOptionType TopOption = PMBStackedTopOptionType.None;
        /// <summary>
        /// The check box orders
        /// </summary>
        public static List<CheckBoxOrder> CheckBoxOrders = new List<CheckBoxOrder>();
        /// <summary>
        /// The cb cap
        /// </summary>
        private static CheckBox cbCap;
        /// <summary>
        /// The cb top
        /// </summary>
        private static CheckBox cbTop;
        /// <summary>
        /// The cb top h
        /// </summary>
        private static CheckBox cbTopHS;
        /// <summary>
        /// The hidespacing
        /// </summary>
        private static int hidespacing;
        /// <summary>
        /// The tags
        /// </summary>
        public static PMBTagRecord Tags;

        /// <summary>
        /// Sets the enables.
        /// </summary>
        public static void SetEnables()
        {
            // onoff1 ends up as the checked state of the radio whose text is exactly "Top Cap". If
            // no such radio exists, it stays false.
            bool onoff1 = false;
            bool onoff2 = false;

            if (ButtonBox1.Controls.Count > 0)
            {
                foreach (Control c in ButtonBox1.Controls)
                {
                    if (c is RadioButton)
                    {
                        RadioButton rb = c as RadioButton;
                        // Text is matched here to drive filler enabling, while the Name checks
                        // below choose TopOption.
                        if (rb.Text == "Top Cap") onoff1 = rb.Checked;
                        if (rb.Text == "Top Block") onoff2 = rb.Checked;
                        // TopOption changes only when a radio is checked. If no radio is checked,
                        // TopOption keeps whatever value it had before this call.
                        if (rb.Checked)
                        {
                            if (rb.Name == "TCBtn") TopOption = PMBStackedTopOptionType.TopCap;
                            else if (rb.Name == "TB24Btn") TopOption = PMBStackedTopOptionType.TopBlock24;
                            else if (rb.Name == "TB2412Btn") TopOption = PMBStackedTopOptionType.TopBlock2412;
                            else TopOption = PMBStackedTopOptionType.None;
                        }
                    }
                }
            }

            //turn on off fillers
            foreach (Control c in ButtonBox1.Controls)
            {
                // This loop has no Count guard, so ButtonBox1 must already be set by
                // PopulateBlockList.
                if (c is CheckBox)
                {
                    CheckBox cb = c as CheckBox;
                    if (!string.IsNullOrEmpty(cb.Text))
                    {
                        // The empty-text check above makes Substring(0, 1) safe. Every box whose
                        // text starts with "F" follows the Top Cap radio: checked Top Cap enables
                        // them all, and any other state, including no Top Cap radio at all,
                        // disables them.
                        if (cb.Text.Substring(0, 1) == "F") cb.Enabled = onoff1;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the block selects.
        /// </summary>
        public static void ClearBlockSelects()
        {
            // Only radio buttons are unchecked. Checkboxes keep their state, and TopOption is not
            // reset until SetEnables runs again.
            if (ButtonBox1.Controls.Count > 0)
            {
                foreach (Control c in ButtonBox1.Controls)
                {
                    if (c is RadioButton)
                    {
                        RadioButton rb = c as RadioButton;
                        rb.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the top radio.
        /// </summary>
        public static void SetTopRadio()
        {
            // All three radios exist only after the MS_Stacked branch of PopulateBlockList has
            // seen both cap and top block types. Otherwise nothing is changed.
            if (TCrb == null) return;
            if (TB24rb == null) return;
            if (TB2412rb == null) return;
            // Every radio is cleared first so the choice below starts from a blank state.
            TCrb.Checked = false; TB24rb.Checked = false; TB2412rb.Checked = false;
            if (ButtonBox1.Controls.Count > 0)
            {
                // The radio is derived from the hidden checkboxes. TCcb checked selects Top Cap,
                // otherwise HHTcb checked selects the 12 and 24 inch option, otherwise the 24 inch
                // only option is selected. If any of the three boxes was never created, Top Cap is
                // selected.
                if( TCcb != null && TBcb != null && HHTcb != null)
                {
                    if (TCcb.Checked)
                        TCrb.Checked = true;
                    else if (HHTcb.Checked)
                        TB2412rb.Checked = true;
                    else
                        TB24rb.Checked = true;
                }
                else TCrb.Checked = true;
            }
            // Setting Checked from code raises CheckedChanged but not Click, so BlockRadio_Click
            // does not rewrite the hidden boxes here. SetEnables is called directly to refresh
            // TopOption and the filler enabling.
            SetEnables();
        }

        /// <summary>
        /// Determines whether the current selection is valid.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        public static bool MagnumValid()
        {
            // Callers receive true whatever the state of the controls.
            return true;
        }
        /// <summary>
        /// Blocks the check radio_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public static void BlockCheckRadio_Click(object sender, EventArgs e)
        {
            // The shared checkbox handler runs first. The exclusions below are applied after it,
            // and each box they change is passed to UpdateFollowers.
            StackedSystemRoutines.BlockCheck_Click(sender, e);
            if (sender is CheckBox)
            {
                CheckBox button = sender as CheckBox;
                // These are reference comparisons with the three boxes stored by the
                // non-MS_Stacked branch of PopulateBlockList. In the MS_Stacked branch those
                // fields are null, so no branch matches.
                if (button == cbCap)
                {
                    // Cap and top are exclusive. Checking the cap clears both the top and the
                    // top-HS box, and unchecking the cap changes nothing.
                    if (button.Checked)
                    {
                        if (cbTop != null) { cbTop.Checked = false; StackedSystemRoutines.UpdateFollowers(cbTop); }
                        if (cbTopHS != null) { cbTopHS.Checked = false; StackedSystemRoutines.UpdateFollowers(cbTopHS); }
                    }
                }
                else if (button == cbTop)
                {
                    // Checking the top clears the cap. Unchecking the top also clears top-HS, so
                    // top-HS is never left on without the top.
                    if (button.Checked)
                    {
                        if (cbCap != null) { cbCap.Checked = false; StackedSystemRoutines.UpdateFollowers(cbCap); }
                    }
                    else
                    {
                        if (cbTopHS != null) { cbTopHS.Checked = false; StackedSystemRoutines.UpdateFollowers(cbTopHS); }
                    }
                }
                else if (button == cbTopHS)
                {
                    // Checking top-HS forces the top on and the cap off. Unchecking it leaves the
                    // other two boxes as they are.
                    if (button.Checked)
                    {
                        if (cbCap != null) { cbCap.Checked = false; StackedSystemRoutines.UpdateFollowers(cbCap); }
                        if (cbTop != null) { cbTop.Checked = true; StackedSystemRoutines.UpdateFollowers(cbTop); }
                    }
                }
            }
        }

        /// <summary>
        /// Blocks the radio_ click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public static void BlockRadio_Click(object sender, EventArgs e)
        {

            if (sender is RadioButton)
            {
                RadioButton button = sender as RadioButton;
                // Each radio sets all six hidden checkboxes to a fixed pattern. Top Cap turns on
                // only the two cap boxes. Each box is null-checked because it exists only if the
                // block list contained its type.
                if (button.Name == "TCBtn") 
                {
                    if (TCcb != null) TCcb.Checked = true;
                    if (TCHcb != null) TCHcb.Checked = true;
                    if (TBcb != null) TBcb.Checked = false;
                    if (HHTcb != null) HHTcb.Checked = false;
                    if (HWTcb != null) HWTcb.Checked = false;
                    if (HWHHTcb != null) HWHHTcb.Checked = false;
                }
                // The 24 inch only option turns on TBcb and HWTcb and clears the cap boxes and the
                // two boxes tied to the 12 inch blocks.
                if (button.Name == "TB24Btn")
                {
                    if (TCcb != null) TCcb.Checked = false;
                    if (TCHcb != null) TCHcb.Checked = false;
                    if (TBcb != null) TBcb.Checked = true;
                    if (HHTcb != null) HHTcb.Checked = false;
                    if (HWTcb != null) HWTcb.Checked = true;
                    if (HWHHTcb != null) HWHHTcb.Checked = false;

                }
                // The 12 and 24 inch option turns on all four top boxes and clears both cap boxes.
                if (button.Name == "TB2412Btn")
                {
                    if (TCcb != null) TCcb.Checked = false;
                    if (TCHcb != null) TCHcb.Checked = false;
                    if (TBcb != null) TBcb.Checked = true;
                    if (HHTcb != null) HHTcb.Checked = true;
                    if (HWTcb != null) HWTcb.Checked = true;
                    if (HWHHTcb != null) HWHHTcb.Checked = true;
                }
            }
            // These Checked assignments raise no Click events, so the checkbox Click handlers do
            // not run for the boxes changed above.
            SetEnables();
        }

        /// <summary>
        /// Blocks the check_ check changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public static void BlockCheck_CheckChanged(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Makes the radio button.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="text">The text.</param>
        /// <param name="index">The index.</param>
        /// <param name="tag">The tag.</param>
        /// <returns>RadioButton.</returns>
        private static RadioButton MakeRadioButton(string name, string text, int index, int tag )
        {
            RadioButton aRadioButton = new RadioButton();
            // ButtonBox1 must already be assigned, because its Graphics is used only to measure
            // the text. The finally block disposes it even if measuring throws.
            Graphics g = ButtonBox1.CreateGraphics();
            try
            {
                // The text is measured with a 495 pixel wrap width, and the height is rounded up
                // to whole pixels.
                SizeF nameSize = g.MeasureString(text, aRadioButton.Font, 495);
                aRadioButton.Text = text;
                aRadioButton.Height = (int)System.Math.Ceiling(nameSize.Height);
            }
            finally { g.Dispose(); }
            aRadioButton.AutoSize = true;
            // Row pitch is about a third more than the control height. For example, a height of 17
            // gives 1.33 * 17 = 22.61, which rounds to 23.
            int yInc = System.Convert.ToInt32(1.33 * aRadioButton.Height);
            // With yInc 23 the x position is 11 (integer halving), and indices 0, 1 and 2 land at
            // y 23, 46 and 69.
            aRadioButton.Location = new System.Drawing.Point(yInc / 2, (yInc + index * yInc));
            aRadioButton.Name = name;
            aRadioButton.Size = new System.Drawing.Size(66, 17);
            aRadioButton.TabIndex = index;
            aRadioButton.UseVisualStyleBackColor = true;
            aRadioButton.Checked = false;
            // Callers pass -1 as the tag. SetPMBStackedBlockAvailable only accepts tags of 0 or
            // more, so a radio never adds a block itself; it only sets the hidden checkboxes,
            // which do.
            aRadioButton.Tag = tag;
            // Clicking the radio runs BlockRadio_Click, which rewrites the hidden checkboxes and
            // then calls SetEnables.
            aRadioButton.Click += new System.EventHandler(BlockRadio_Click);
            ButtonBox1.Controls.Add(aRadioButton);

            return aRadioButton;
        }

        /// <summary>
        /// Makes the check box.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="order">The order.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="btype">The btype.</param>
        /// <param name="select">The select.</param>
        /// <param name="follow">The follow.</param>
        /// <param name="hide">if set to <c>true</c> [hide].</param>
        /// <param name="radioish">if set to <c>true</c> [radioish].</param>
        /// <returns>CheckBox.</returns>
        private static CheckBox MakeCheckBox(string name, string order, int tag, int offset, string btype, string select, string follow, bool hide, bool radioish)
        {
            string nameString = name;
            CheckBox aCheckBox = new CheckBox();
            // ButtonBox1 must already be assigned. The disposal pattern is the same as in
            // MakeRadioButton.
            Graphics g = ButtonBox1.CreateGraphics();
            try
            {
                SizeF nameSize = g.MeasureString(nameString, aCheckBox.Font, 495);
                aCheckBox.Text = nameString;
                aCheckBox.Height = (int)System.Math.Ceiling(nameSize.Height);
            }
            finally { g.Dispose(); }
            aCheckBox.Text = nameString;
            aCheckBox.AutoSize = true;
            // The text serves as both the visible label and the control Name, so blocks with the
            // same description produce controls with the same Name.
            int yInc = System.Convert.ToInt32(1.33 * aCheckBox.Height);
            aCheckBox.Name = nameString;
            aCheckBox.Size = new System.Drawing.Size(66, 17);
            if (hide)
            {
                // Hidden boxes are stacked in a separate column at x 180, one row pitch apart in
                // creation order. For example, with yInc 23 the first is at y 23 and the second at
                // y 46. They are shown only when GlobalVar.ShowAllBlockChecks is set.
                aCheckBox.Location = new System.Drawing.Point(180, ++hidespacing * yInc);
                aCheckBox.Visible = GlobalVar.ShowAllBlockChecks;
            }
            else
            {
                // The y value is only the row pitch for now. PopulateBlockList later multiplies it
                // by a running row counter, while the offset, 0 or 80, picks the column.
                aCheckBox.Location = new System.Drawing.Point(offset + yInc / 2, yInc);
                //only non hidden boxes are in the 'wall' so we can sort them
                CheckBoxOrders.Add(new CheckBoxOrder(aCheckBox, btype, order));
            }
            aCheckBox.UseVisualStyleBackColor = true;
            aCheckBox.Checked = false;
            aCheckBox.Tag = tag;
            // Radioish boxes get BlockCheckRadio_Click, which calls
            // StackedSystemRoutines.BlockCheck_Click itself before applying the cap and top
            // exclusions.
            if (radioish) aCheckBox.Click += new System.EventHandler(BlockCheckRadio_Click);
            else aCheckBox.Click += new System.EventHandler(StackedSystemRoutines.BlockCheck_Click);
            ButtonBox1.Controls.Add(aCheckBox);

            // A non-empty select value registers this box in
            // StackedSystemRoutines.CheckBoxControls, passed in the fourth constructor position.
            if (!string.IsNullOrEmpty(select))
            {

                CheckBoxControl cb1 = new CheckBoxControl(select, name, false, aCheckBox,null);
                StackedSystemRoutines.CheckBoxControls.Add(cb1);
            }


            // A box without a follow value starts enabled. A box with one starts disabled and is
            // registered with the box passed in the fifth constructor position.
            if (string.IsNullOrEmpty(follow))
            {
                aCheckBox.Enabled = true;
                aCheckBox.Click += new System.EventHandler(StackedSystemRoutines.BlockCheck_Click);
            }
            else
            {
                aCheckBox.Enabled = false;
                // The follow value is split on '*'. The first part is the key, and a second part
                // of exactly "E" sets extclose. For example, "abc*E" gives key "abc" with extclose
                // true, while "abc" alone gives false.
                string[] sub = follow.Split('*');
                bool extclose = (sub.Length >= 2) && (sub[1] == "E");
                CheckBoxControl cb2 = new CheckBoxControl(sub[0], name, extclose, null, aCheckBox);
                StackedSystemRoutines.CheckBoxControls.Add(cb2);
                // The attached handler has an empty body, so changing the checked state adds no
                // behavior here.
                aCheckBox.CheckedChanged += new EventHandler(BlockCheck_CheckChanged);
            }

            return aCheckBox;
        }

        /// <summary>
        /// Populates the block list.
        /// </summary>
        /// <param name="grpbox1">The grpbox1.</param>
        /// <param name="grpbox2">The grpbox2.</param>
        /// <param name="blocks">The blocks.</param>
        public static void PopulateBlockList(GroupBox grpbox1, GroupBox grpbox2, List<WallBlocks> blocks)
        {
            // The same group box is also shared with StackedSystemRoutines, whose handlers work on
            // the controls created below.
            StackedSystemRoutines.CheckBoxes = grpbox1;
            ButtonBox1 = grpbox1;
            ButtonBox2 = grpbox2;

            // Earlier controls and registrations are discarded so that a second call does not
            // stack new controls on top of old ones.
            ButtonBox1.Controls.Clear();
            ButtonBox2.Controls.Clear();
            ButtonBox2.Visible = false;


            CheckBoxOrders.Clear();
            StackedSystemRoutines.CheckBoxControls.Clear();

            // Every named control reference is reset. Block types missing from this list then
            // leave their field null, which SetTopRadio and the click handlers check for.
            TCrb = null; TB24rb = null; TB2412rb = null;
            TCcb = null; TCHcb = null; TBcb = null; HHTcb = null; HWTcb = null; HWHHTcb = null;
            cbCap = null; cbTop = null; cbTopHS = null;

            // radioh counts radio rows, the two ycol counters count visible checkbox rows per
            // column for the layout pass, and hidespacing counts hidden rows for MakeCheckBox.
            int radioh = 0;
            int ycolleft = 0;
            int ycolright = 0;
            hidespacing = 0;

            // The MS_Stacked layout uses hidden cap and top boxes driven by radios, while every
            // other vendor shows cap and top as clickable checkboxes.
            if (GlobalVar.VendorBlockID == TBlockID.MS_Stacked)
            {
                // Starting both counters at 4 puts the first visible box of each column at row 5.
                // That is below rows 1 to 3, which MakeRadioButton uses for up to three radios
                // when the row heights match.
                ycolleft = 4;
                ycolright = 4;
                bool hadCaps = false;
                bool hadTops = false;
                for (int i = 0; i < blocks.Count; ++i)
                {
                    WallBlocks wb = blocks[i];
                    // Processing stops at the first block with an empty name, so later entries get
                    // no control.
                    if (wb.BlockName == "") { break; }
                    string desc = wb.LongName; desc = desc.Trim();
                    string order = wb.SortOrder;
                    // Blktype must have at least three characters, or Substring throws.
                    string choice = wb.Blktype.Substring(0, 3);
                    string follows = wb.BlkTypeFollow;
                    // Cap and top types become hidden boxes kept in named fields for the radios to
                    // drive, and they never enter CheckBoxOrders. The half-size F and B types
                    // become hidden boxes with follow values. Other F and B types become visible
                    // boxes whose select key is their own type code. Any other type gets no
                    // control. The tag i is the position in blocks, which
                    // SetPMBStackedBlockAvailable later uses as an index into
                    // GlobalVar.AllBlocksAvailable.
                    if (choice == "C00")
                    {
                        hadCaps = true;
                        TCcb = MakeCheckBox(desc, "", i, 0, choice, "", "", true, false);

                    }
                    else if (choice == "CH0")
                    {
                        hadCaps = true;
                        TCHcb = MakeCheckBox(desc, "", i, 0, choice, "", "", true, false);

                    }
                    else if (choice == "T00")
                    {
                        hadTops = true;
                        TBcb = MakeCheckBox(desc, "", i, 0, choice, "", "", true, false);

                    }
                    else if (choice == "T0H")
                    {
                        hadTops = true;
                        HHTcb = MakeCheckBox(desc, "", i, 0, choice, "", "", true, false);

                    }
                    else if (choice == "TH0")
                    {
                        hadTops = true;
                        HWTcb = MakeCheckBox(desc, "", i, 0, choice, "", "", true, false);

                    }
                    else if (choice == "THH")
                    {
                        hadTops = true;
                        HWHHTcb = MakeCheckBox(desc, order, i, 0, choice, "", "", true, false);

                    }
                    else if (choice == "FH0") MakeCheckBox(desc, order, i, 0, choice, "", follows, true, false);
                    else if (choice == "F0H") MakeCheckBox(desc, order, i, 0, choice, "", follows, true, false);
                    else if (choice == "FHH") MakeCheckBox(desc, order, i, 0, choice, "", follows, true, false);
                    else if (choice == "BH0") MakeCheckBox(desc, order, i, 80, choice, "", follows, true, false);
                    else if (choice == "B0H") MakeCheckBox(desc, order, i, 80, choice, "", follows, true, false);
                    else if (choice == "BHH") MakeCheckBox(desc, order, i, 80, choice, "", follows, true, false);

                    else if (choice[0] == 'F') MakeCheckBox(desc, order, i, 0, choice, choice, follows, false, false);
                    else if (choice[0] == 'B') MakeCheckBox(desc, order, i, 80, choice, choice, follows, false, false);
                }
                // Radios are created only for the families present. With no caps, the two top
                // radios take rows 0 and 1 instead of 1 and 2.
                if (hadCaps)
                {
                    TCrb = MakeRadioButton("TCBtn", "Top Cap", radioh++, -1);
                }
                if (hadTops)
                {
                    TB24rb = MakeRadioButton("TB24Btn", "Top Block 24 Inch Only", radioh++, -1);
                    TB2412rb = MakeRadioButton("TB2412Btn", "Top Block 12 && 24 Inch", radioh++, -1);
                }
            }
            else
            {
                // In this layout a description wrapped in braces, such as "{x}", marks the box as
                // hidden. The braces stay in its text.
                for (int i = 0; i < blocks.Count; ++i)
                {
                    WallBlocks wb = blocks[i];
                    if (wb.BlockName == "") { break; }
                    string choice = wb.Blktype.Substring(0, 3);
                    string desc = wb.LongName; desc = desc.Trim();
                    string order = wb.SortOrder;
                    //Test if this block is in no display state
                    bool hidden = (desc.StartsWith("{") && desc.EndsWith("}"));
                    //Get the extender type        
                    string[] sub1 = wb.BlockKey.Split('_');
                    // The extender comes from BlockKey. It is set only when the key splits on '_'
                    // into exactly two parts and the second part is exactly four characters, in
                    // which case its first three are kept. For example, "k_abcd" gives "abc",
                    // while "k_ab" and "k_ab_cd" give "".
                    string extender = "";
                    if (sub1.Length == 2)
                    {
                        if (sub1[1].Length == 4) extender = sub1[1].Substring(0,3);
                    }
                    // Only C00, T00 and T0H become radioish boxes kept for the exclusions in
                    // BlockCheckRadio_Click. Other C, T and F types go in the left column, B and H
                    // types are offset to the right column, and any other type gets no control.
                    if (choice == "C00") cbCap = MakeCheckBox(desc, order, i, 0, choice, extender, wb.BlkTypeFollow, hidden, true);
                    else if (choice == "T00") cbTop = MakeCheckBox(desc, order, i, 0, choice, extender, wb.BlkTypeFollow, hidden, true);
                    else if (choice == "T0H") cbTopHS = MakeCheckBox(desc, order, i, 0, choice, extender, wb.BlkTypeFollow, hidden, true);

                    else if (choice[0] == 'C') MakeCheckBox(desc, order, i, 0, choice, extender, wb.BlkTypeFollow, hidden, false);
                    else if (choice[0] == 'T') MakeCheckBox(desc, order, i, 0, choice, extender, wb.BlkTypeFollow, hidden, false);
                    else if (choice[0] == 'F') MakeCheckBox(desc, order, i, 0, choice, extender, wb.BlkTypeFollow, hidden, false);
                    else if (choice[0] == 'B') MakeCheckBox(desc, order, i, 80, choice, extender, wb.BlkTypeFollow, hidden, false);
                    else if (choice[0] == 'H') MakeCheckBox(desc, order, i, 80, choice, extender, wb.BlkTypeFollow, hidden, false);
                }
            }

            // Only visible boxes are in CheckBoxOrders. List.Sort is not stable, so boxes with
            // equal SortOrder may end up in any relative order.
            CheckBoxOrders.Sort((p1, p2) => p1.SortOrder.CompareTo(p2.SortOrder));
            foreach (CheckBoxOrder cbo in CheckBoxOrders)
            {
                int xloc = cbo.CheckBox.Location.X;
                int yloc = cbo.CheckBox.Location.Y;
                // The stored y is one row pitch, so multiplying it by the advanced counter gives
                // the row. For example, with pitch 23, the first left box moves the counter from 4
                // to 5 and lands at y 115. An x below 80 means offset 0, so the box counts in the
                // left column.
                if (GlobalVar.VendorBlockID == TBlockID.MS_Stacked)
                {
                    if (xloc < 80)
                        cbo.CheckBox.Location = new Point(xloc, (++ycolleft) * yloc);
                    else
                        cbo.CheckBox.Location = new Point(xloc, (++ycolright) * yloc);
                }
                else
                {
                    // An F00 entry advances the left counter and brings the right counter level
                    // with it, then advances the left counter again for its own row. For example,
                    // with left at 2 and right at 0, F00 is placed on left row 4, and the next B
                    // box lands on right row 4. B boxes are also shifted another 40 pixels right.
                    if (cbo.BlkType == "F00") ycolright = ++ycolleft;
                    if (cbo.BlkType[0] == 'B')
                        cbo.CheckBox.Location = new Point(xloc + 40, (++ycolright) * yloc);
                    else
                        cbo.CheckBox.Location = new Point(xloc, (++ycolleft) * yloc);
                }
            }
            return;
        }

        /// <summary>
        /// Assigns the block.
        /// </summary>
        /// <param name="wb">The wb.</param>
        /// <returns>System.Int32.</returns>
        private static int AssignBlock(WallBlocks wb)
        {
            // The block is appended to GlobalVar.BlocksAvailable, and the returned value is its
            // new index. For example, a list of 3 grows to 4, and 3 is returned.
            GlobalVar.BlocksAvailable.Add(wb);
            return GlobalVar.BlocksAvailable.Count - 1;   //index will be at end. equivalent to current count as is 0 based
        }

        /// <summary>
        /// Sets the PMB stacked block available.
        /// </summary>
        /// <param name="group">The group.</param>
        public static void SetPMBStackedBlockAvailable(GroupBox group)
        {
            // -1 means not selected, and FindBlockName turns it into null. Every slot is reset
            // before scanning so choices from an earlier call do not remain.
            Tags.C00 = -1;
            Tags.CH0 = -1;
            Tags.C0D = -1;
            Tags.CLR = -1;
            Tags.F00 = -1;
            Tags.F0H = -1;
            Tags.FH0 = -1;
            Tags.FHH = -1;
            Tags.FLC = -1;
            Tags.FRC = -1;
            Tags.FLR = -1;
            Tags.FOC = -1;
            Tags.B00 = -1;
            Tags.B0H = -1;
            Tags.BH0 = -1;
            Tags.BHH = -1;
            Tags.HCB = -1;
            Tags.T00 = -1;
            Tags.T0H = -1;
            Tags.TH0 = -1;
            Tags.THH = -1;
            Tags.TLC = -1;
            Tags.TLH = -1;
            Tags.TRC = -1;
            Tags.TRH = -1;
            Tags.TLR = -1;
            Tags.TRX = -1;
            Tags.TLX = -1;
            Tags.S00 = -1;
            Tags.SH0 = -1;


            // Tags come from the positions in the list handed to PopulateBlockList, so they are
            // valid only while that list and GlobalVar.AllBlocksAvailable have the same order.
            int Available = GlobalVar.AllBlocksAvailable.Count;
            for (int o = 0; o < group.Controls.Count; ++o)
            {
                int index = -1;
                // Controls are visited in collection order, which sets the order of AssignBlock
                // calls and so the indices recorded. Radios carry tag -1 and are skipped, but the
                // hidden cap and top checkboxes they set are checked here and so are assigned.
                if (group.Controls[o] is RadioButton)
                {
                    RadioButton b = group.Controls[o] as RadioButton;
                    if ((b.Checked) && (b.Tag != null)) index = (int)(b.Tag);
                }
                if (group.Controls[o] is CheckBox)
                {
                    CheckBox cb = group.Controls[o] as CheckBox;
                    if ((cb.Checked) && (cb.Tag != null)) index = (int)(cb.Tag);
                }
                // A missing tag leaves index at -1. A negative or too-large tag is also ignored,
                // so such a control adds nothing.
                if ((index >= 0) && (index < Available))
                {
                    //checkbox or radiobutton index is checked and must be assigned
                    WallBlocks AddedBlock = GlobalVar.AllBlocksAvailable[index];
                    // Dispatch is on the first letter, then on the full three-letter code. A C or
                    // T code not listed here adds no block at all.
                    string choice = AddedBlock.Blktype.Substring(0, 3);
                    if (choice[0] == 'C')
                    {
                        switch (choice)
                        {
                            // If two checked controls share a code, both blocks are appended, but
                            // the later one overwrites the index kept in Tags.
                            case "C00": Tags.C00 = AssignBlock(AddedBlock); break;
                            case "CH0": Tags.CH0 = AssignBlock(AddedBlock); break;
                            case "C0D": Tags.C0D = AssignBlock(AddedBlock); break;
                            case "CLR": Tags.CLR = AssignBlock(AddedBlock); break;
                        }
                    }
                    if (choice[0] == 'T')
                    {
                        switch (choice)
                        {
                            case "T00": Tags.T00 = AssignBlock(AddedBlock); break;
                            case "TH0": Tags.TH0 = AssignBlock(AddedBlock); break;
                            case "T0H": Tags.T0H = AssignBlock(AddedBlock); break;
                            case "THH": Tags.THH = AssignBlock(AddedBlock); break;
                            case "TLC": Tags.TLC = AssignBlock(AddedBlock); break;
                            case "TRC": Tags.TRC = AssignBlock(AddedBlock); break;
                            case "TLH": Tags.TLH = AssignBlock(AddedBlock); break;
                            case "TRH": Tags.TRH = AssignBlock(AddedBlock); break;
                            case "TLR": Tags.TLR = AssignBlock(AddedBlock); break;
                            case "TRX": Tags.TRX = AssignBlock(AddedBlock); break;
                            case "TLX": Tags.TLX = AssignBlock(AddedBlock); break;
                        }
                    }
                    if (choice[0] == 'F')
                    {
                        switch (choice)
                        {
                            case "F00": Tags.F00 = AssignBlock(AddedBlock); break;
                            case "FH0": Tags.FH0 = AssignBlock(AddedBlock); break;
                            case "F0H": Tags.F0H = AssignBlock(AddedBlock); break;
                            case "FHH": Tags.FHH = AssignBlock(AddedBlock); break;
                            case "FLC": Tags.FLC = AssignBlock(AddedBlock); break;
                            case "FRC": Tags.FRC = AssignBlock(AddedBlock); break;
                            case "FLR": Tags.FLR = AssignBlock(AddedBlock); break;
                            case "FOC": Tags.FOC = AssignBlock(AddedBlock); break;
                            default:
                                // For F, B and H codes without a slot of their own, the block is
                                // appended when CheckForExtender accepts the code, but no index is
                                // recorded in Tags. FindBlockName therefore cannot return it.
                                if (StackedSystemRoutines.CheckForExtender(choice, 'F')) AssignBlock(AddedBlock);
                                break;
                        }
                    }
                    if (choice[0] == 'B')
                    {
                        switch (choice)
                        {
                            case "B00": Tags.B00 = AssignBlock(AddedBlock); break;
                            case "BH0": Tags.BH0 = AssignBlock(AddedBlock); break;
                            case "B0H": Tags.B0H = AssignBlock(AddedBlock); break;
                            case "BHH": Tags.BHH = AssignBlock(AddedBlock); break;
                            default:
                                if (StackedSystemRoutines.CheckForExtender(choice, 'B')) AssignBlock(AddedBlock);
                                break;
                        }
                    }
                    if (choice[0] == 'H')
                    {
                        switch (choice)
                        {
                            case "HCB": Tags.HCB = AssignBlock(AddedBlock); break;
                            default:
                                if (StackedSystemRoutines.CheckForExtender(choice, 'H')) AssignBlock(AddedBlock);
                                break;
                        }
                    }
                    
                }
            }
        }
        /// <summary>
        /// Finds the name of the block.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns>BlockRec.</returns>
        public static BlockRec FindBlockName(string code)
        {
            BlockRec ab = null;
            // Each short code is read from the slot filled by SetPMBStackedBlockAvailable. A slot
            // still at -1 gives null, and an unknown code also gives null.
            switch (code)
            {
                case "C": ab = Tags.C00 >= 0 ? GlobalVar.BlocksAvailable[Tags.C00] : null;break;
                case "CH":
                case "CHl":
                case "CHr": ab = Tags.CH0 >= 0 ? GlobalVar.BlocksAvailable[Tags.CH0] : null;break;
                // The mapping is not alphabetical. T1 reads T0H, T2 reads T00, TH1 reads THH and
                // TH2 reads TH0, while CH, CHl and CHr all share CH0.
                case "T1": ab = Tags.T0H >= 0 ? GlobalVar.BlocksAvailable[Tags.T0H] : null;break;
                case "T2": ab = Tags.T00 >= 0 ? GlobalVar.BlocksAvailable[Tags.T00] : null; break;
                case "TH1": ab = Tags.THH >= 0 ? GlobalVar.BlocksAvailable[Tags.THH] : null; break;
                case "TH2": ab = Tags.TH0 >= 0 ? GlobalVar.BlocksAvailable[Tags.TH0] : null; break;
                case "F": ab = Tags.F00 >= 0 ? GlobalVar.BlocksAvailable[Tags.F00] : null;break;
                case "B": ab = Tags.B00 >= 0 ? GlobalVar.BlocksAvailable[Tags.B00] : null;break;
                case "FH": ab = Tags.FH0 >= 0 ? GlobalVar.BlocksAvailable[Tags.FH0] : null; break;
                case "BH": ab = Tags.BH0 >= 0 ? GlobalVar.BlocksAvailable[Tags.BH0] : null; break;
            }
            // The result comes straight from GlobalVar.BlocksAvailable at the stored index.
            return ab;
        }


    }
}
