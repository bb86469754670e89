/*
 * Builds and drives a block-selection panel in which every wall block gets a checkbox and six
 * radio buttons pick a cap style. PopulateBlockList creates the checkboxes in one group box,
 * stacks hidden ones in a side column, lays the rest out by sort order and binds the radio buttons
 * found in a second group box. Clicking a block runs the shared StackedSystemRoutines handler, and
 * then UpdateCapOptions enables only the cap styles that the checked C00, CH0 and C0D blocks
 * allow. SetSRWStackedBlockAvailable reads the checked controls, appends the chosen blocks to
 * GlobalVar.BlocksAvailable and records each role's index in Tags. All state lives in static
 * fields, so PopulateBlockList must run first for the other methods to find their controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo.Systems
{
    public static class SRWStackedRoutines
    {
        public static UserControl FaceForm = null;
        public static GroupBox ButtonBox1 = null;
        public static GroupBox ButtonBox2 = null;
        public static CheckBox cbC00 = null;
        public static CheckBox cbF00 = null;
        public static RadioButton rbNoneCap = null, rbPMBSteppedCap = null, rbDoubleCap = null,
            rbHalfOpenCap = null, rbHalfClosedCap = null, rbDualSteppedCap = null;
        public static SRWStackedTopOptionType TopOption = SRWStackedTopOptionType.NoneCap;

        static int hidespacing = 0;
        public static List<CheckBoxOrder> CheckBoxOrders = new List<CheckBoxOrder>();

        /// <summary>
        /// When both the C00 and F00 boxes are unchecked, checks both of them. If only one is
        /// unchecked, nothing changes. Returns without action until PopulateBlockList has found
        /// both boxes.
        /// </summary>
        public static void CheckC00F00()
        {
            if (cbC00 == null)
                return;
            if (cbF00 == null)
                return;
            if (cbC00.Checked == false && cbF00.Checked == false)
            {
                cbC00.Checked = true;
                cbF00.Checked = true;
            }
        }

        public static void BlockCheck_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Recomputes which cap radio buttons are enabled from the blocks currently checked. It
        /// returns early until PopulateBlockList has bound all six buttons. In layout mode it also
        /// shows the cap group and enables None; otherwise the None button's enabled state is left
        /// as it is.
        /// </summary>
        public static void UpdateCapOptions(bool layoutMode)
        {
            if (rbNoneCap == null)
                return;
            if (rbPMBSteppedCap == null)
                return;
            if (rbDoubleCap == null)
                return;
            if (rbHalfOpenCap == null)
                return;
            if (rbHalfClosedCap == null)
                return;
            if (rbDualSteppedCap == null)
                return;
            if (layoutMode)
            {
                ButtonBox2.Visible = true;
                rbNoneCap.Enabled = true;
            }
            // Every cap except None starts disabled, and only the rules below switch a cap back
            // on.
            rbPMBSteppedCap.Enabled = false;
            rbDoubleCap.Enabled = false;
            rbHalfOpenCap.Enabled = false;
            rbHalfClosedCap.Enabled = false;
            rbDualSteppedCap.Enabled = false;
            bool C00Checked = false;
            bool CH0Checked = false;
            bool C0DChecked = false;
            double C00Width = 0;
            double C00Height = 0;
            // Only CheckBox children are read. Each box's Tag is the position it was given in
            // PopulateBlockList, and it is read here as an index into
            // GlobalVar.AllBlocksAvailable. If several checked blocks are C00, the size of the
            // last one wins.
            foreach (Control control in ButtonBox1.Controls)
            {
                if (control is CheckBox)
                {
                    CheckBox cb = control as CheckBox;
                    int tag = (int)cb.Tag;
                    if (tag >= 0 && tag < GlobalVar.AllBlocksAvailable.Count)
                    {
                        BlockRec rec = GlobalVar.AllBlocksAvailable[tag];
                        if (rec.Blktype == "C00" && cb.Checked)
                        {
                            C00Checked = true;
                            C00Width = rec.Width_M;
                            C00Height = rec.Height_M;
                        }
                        if (rec.Blktype == "CH0" && cb.Checked)
                            CH0Checked = true;
                        if (rec.Blktype == "C0D" && cb.Checked)
                            C0DChecked = true;
                    }
                }
            }
            // Example: C00 and CH0 are both checked, but C00 is as high as the face block. Then
            // double is off, half open is on, and half closed is off because it requires double.
            if (C00Checked)
            {
                // The double cap is offered only when C00 has exactly the face block width and
                // half its height; with a face block height of 0.2, C00 must be 0.1 high. Other
                // C00 sizes fall through to the half open cap. The half closed cap stacks like the
                // double cap, so it needs that C00 as well as CH0.
                if (C00Width == GlobalVar.FaceBlockWidth && C00Height == GlobalVar.FaceBlockHeight/2)
                    rbDoubleCap.Enabled = true;
                else
                {
                    rbHalfOpenCap.Enabled = CH0Checked;
                }
                rbHalfClosedCap.Enabled = CH0Checked && rbDoubleCap.Enabled;

            }
            // PMB stepped needs only C0D, while dual stepped needs C0D and C00 together.
            if (C0DChecked)
            {
                rbPMBSteppedCap.Enabled = true;
                rbDualSteppedCap.Enabled = C00Checked;
            }
            // A cap that was selected but has just been disabled gives up the selection to None,
            // so a disabled cap never stays selected.
            if (!rbPMBSteppedCap.Enabled && rbPMBSteppedCap.Checked) rbNoneCap.Checked = true;
            if (!rbDoubleCap.Enabled && rbDoubleCap.Checked) rbNoneCap.Checked = true;
            if (!rbHalfOpenCap.Enabled && rbHalfOpenCap.Checked) rbNoneCap.Checked = true;
            if (!rbHalfClosedCap.Enabled && rbHalfClosedCap.Checked) rbNoneCap.Checked = true;
            if (!rbDualSteppedCap.Enabled && rbDualSteppedCap.Checked) rbNoneCap.Checked = true;
        }

        /// <summary>
        /// Runs the shared stacked-system click handler first and then recomputes the cap options
        /// from the check states that result.
        /// </summary>
        public static void BlockCheck_Click(object sender, EventArgs e)
        {
            StackedSystemRoutines.BlockCheck_Click(sender, e);
            UpdateCapOptions(GlobalVar.LayoutMode);
        }

        /// <summary>
        /// Holds, for each block role, an index into GlobalVar.BlocksAvailable.
        /// SetSRWStackedBlockAvailable resets each role to -1 and changes it only when a block of
        /// that role is selected.
        /// </summary>
        public static SRWTagRecord Tags;

        /// <summary>
        /// Creates one block checkbox in ButtonBox1 and registers it with StackedSystemRoutines.
        /// Hidden boxes are stacked in a column at x 180. Visible boxes get a provisional position
        /// and are recorded in CheckBoxOrders, so PopulateBlockList can set their final order.
        /// </summary>
        static CheckBox MakeCheckBox(string name, string order, int tag, int offset, string btype, string select, string follow, bool hide)
        {
            string cbname = name;
            CheckBox newbox = new CheckBox();
            Graphics g = ButtonBox1.CreateGraphics();
            SizeF sz;
            try
            {
                // The text is measured wrapped at 495 pixels so that the box height fits
                // multi-line names; the Graphics object is disposed even if measuring throws.
                sz = g.MeasureString(cbname, newbox.Font, 495);
                newbox.Text = cbname;
                newbox.Height = (int)Math.Ceiling(sz.Height);
            }
            finally
            {
                g.Dispose();
            }
            newbox.Text = cbname;
            newbox.AutoSize = true;
            // The row step is 1.3 times the box height; a height of 17 gives Convert.ToInt32(22.1)
            // = 22.
            int inc = Convert.ToInt32(1.3 * newbox.Height);
            newbox.Name = cbname;
            newbox.Size = new System.Drawing.Size(66, 17);
            // Hidden boxes go to x 180, with y taken from the running hidespacing count times the
            // step: 22, 44, 66 for a step of 22. Visible boxes all start at y = step and are
            // spread out later.
            if (hide)
                newbox.Location = new Point(180, (++hidespacing * inc));
            else
                newbox.Location = new Point(offset + inc / 2, inc);
            if (hide)
                newbox.Visible = GlobalVar.ShowAllBlockChecks;
            else
                CheckBoxOrders.Add(new CheckBoxOrder(newbox, btype, order));
            newbox.UseVisualStyleBackColor = true;
            newbox.Checked = false;
            newbox.Tag = tag;
            newbox.CheckedChanged += BlockCheck_CheckedChanged;
            // A select type registers this box as the first control of a CheckBoxControl for that
            // block type.
            if (!String.IsNullOrEmpty(select))
            {
                var bcc = new CheckBoxControl(select, name, false, newbox, null);
                StackedSystemRoutines.CheckBoxControls.Add(bcc);
            }
            // A box with follow types starts disabled and gets no Click handler. One
            // CheckBoxControl entry per '|'-separated type names it as the second control, and its
            // state is left to those entries.
            if (!String.IsNullOrEmpty(follow))
            {
                newbox.Enabled = false;
                string[] blktypes = follow.Split('|');
                foreach (string blktype in blktypes)
                {
                    var bcc = new CheckBoxControl(blktype, name, false, null, newbox);
                    StackedSystemRoutines.CheckBoxControls.Add(bcc);
                }
            }
            else
            {
                newbox.Enabled = true;
                newbox.Click += BlockCheck_Click;
            }
            ButtonBox1.Controls.Add(newbox);
            return newbox;
        }

        /// <summary>
        /// Rebuilds the panel from blocks. It clears the earlier checkboxes, layout list,
        /// registrations and C00/F00 references before creating new ones, so it can be called again
        /// for a new block list.
        /// </summary>
        public static void PopulateBlockList(GroupBox grpbox1, GroupBox grpbox2, List<WallBlocks> blocks)
        {
            StackedSystemRoutines.CheckBoxes = grpbox1;
            ButtonBox1 = grpbox1;
            ButtonBox2 = grpbox2;
            ButtonBox1.Controls.Clear();
            int count = 0;
            hidespacing = 0;
            CheckBoxOrders.Clear();
            StackedSystemRoutines.CheckBoxControls.Clear();
            cbC00 = null; cbF00 = null;
            for (int n = 0; n < blocks.Count; n++)
            {
                WallBlocks wblkt = blocks[n];
                // The first three characters of Blktype serve as both the layout type and the
                // select type, so each Blktype needs at least three characters.
                string prefix = wblkt.Blktype.Substring(0, 3);
                string name = wblkt.LongName;
                CheckBox cb = null;
                // A block with an empty BlockName, or a LongName wrapped in braces, gets a hidden
                // checkbox with no sort order.
                if (wblkt.BlockName == "" || (name.StartsWith("{") && name.EndsWith("}")))
                    cb = MakeCheckBox(wblkt.LongName, "", n, 0, prefix, prefix, wblkt.BlkTypeFollow, true);
                else
                    cb = MakeCheckBox(wblkt.LongName, wblkt.SortOrder, n, 0, prefix, prefix, wblkt.BlkTypeFollow, false);

                if (wblkt.Blktype == "C00")
                    cbC00 = cb;
                if (wblkt.Blktype == "F00")
                    cbF00 = cb;
            }
            // After sorting, the nth visible box is moved to y = n times its starting y. With a
            // step of 22 that gives rows at 22, 44, 66, in SortOrder order.
            CheckBoxOrders.Sort((p1, p2) => p1.SortOrder.CompareTo(p2.SortOrder));
            foreach (CheckBoxOrder cbl in CheckBoxOrders)
            {
                int showx = cbl.CheckBox.Location.X;
                int showy = cbl.CheckBox.Location.Y;
                cbl.CheckBox.Location = new Point(showx, (++count) * showy);

            }
            // The cap buttons are found by control name in the second group box. The method throws
            // if any of the six is still null afterwards, which lets UpdateCapOptions rely on them
            // once this has succeeded.
            foreach (Control control in ButtonBox2.Controls)
            {
                if (control is RadioButton)
                {
                    if (control.Name == "rbnNoneCap")
                        rbNoneCap = (control as RadioButton);
                    if (control.Name == "rbnDoubleCap")
                        rbDoubleCap = (control as RadioButton);
                    if (control.Name == "rbnHalfOpenCap")
                        rbHalfOpenCap = (control as RadioButton);
                    if (control.Name == "rbnHalfClosedCap")
                        rbHalfClosedCap = (control as RadioButton);
                    if (control.Name == "rbnPMBSteppedCap")
                        rbPMBSteppedCap = (control as RadioButton);
                    if (control.Name == "rbnDualSteppedCap")
                        rbDualSteppedCap = (control as RadioButton);
                }
            }
            if (rbNoneCap == null || rbDoubleCap == null || rbHalfOpenCap == null || rbHalfClosedCap == null 
                || rbPMBSteppedCap == null || rbDualSteppedCap == null)
                throw new Exception();
        }

        /// <summary>
        /// Appends the block and returns its position, which is the index counted over any entries
        /// the list already held.
        /// </summary>
        private static int AssignBlock(WallBlocks wb)
        {
            GlobalVar.BlocksAvailable.Add(wb);
            return GlobalVar.BlocksAvailable.Count - 1;
        }

        /// <summary>
        /// Scans the group's controls in order, and for each checked RadioButton or CheckBox uses
        /// its integer Tag as an index into GlobalVar.AllBlocksAvailable. Tags outside that range
        /// are skipped. Each selected block is appended to GlobalVar.BlocksAvailable, and its index
        /// goes into the Tags slot for its type.
        /// </summary>
        public static void SetSRWStackedBlockAvailable(GroupBox group)
        {
            GlobalVar.FirstFace = "";
            int FirstF00idx = -1;
            int FirstFaceBlockIdx = -1;
            Tags.C00 = -1;
            Tags.C0D = -1;
            Tags.CH0 = -1;
            Tags.C0H = -1;
            Tags.CHH = -1;
            Tags.F00 = -1;
            Tags.FH0 = -1;
            Tags.FH01 = -1;
            Tags.FLC = -1;
            Tags.FLC1 = -1;
            Tags.FRC = -1;
            Tags.FRC1 = -1;
            Tags.FQ1 = -1;
            Tags.FQ2 = -1;
            Tags.FQ3 = -1;

            int rn = -1;
            int checkCount = GlobalVar.AllBlocksAvailable.Count;
            for (int n = 0; n < group.Controls.Count; n++)
            {
                rn = -1;
                if (group.Controls[n] is RadioButton)
                {
                    RadioButton rb = group.Controls[n] as RadioButton;
                    if (rb.Checked && rb.Tag != null)
                        rn = (int)rb.Tag;
                }
                if (group.Controls[n] is CheckBox)
                {
                    CheckBox rb = group.Controls[n] as CheckBox;
                    if (rb.Checked && rb.Tag != null)
                        rn = (int)rb.Tag;
                }
                if (rn >= 0 && rn < checkCount)
                {
                    WallBlocks wb = GlobalVar.AllBlocksAvailable[rn];
                    if (wb.Blktype.StartsWith("C00"))
                    {
                        Tags.C00 = AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("C0D"))
                        Tags.C0D = AssignBlock(wb);
                    else if (wb.Blktype.StartsWith("C-D"))
                    {
                        // The C-D, CH- and FH- types have their Blktype set to C0D, CH0 or FH0
                        // before they are appended, and they fill the same slot as those types.
                        wb.Blktype = "C0D";
                        Tags.C0D = AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("CH0"))
                        Tags.CH0 = AssignBlock(wb);
                    else if (wb.Blktype.StartsWith("CH-"))
                    {
                        wb.Blktype = "CH0";
                        Tags.CH0 = AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("C0H"))
                        Tags.C0H = AssignBlock(wb);
                    else if (wb.Blktype.StartsWith("CHH"))
                        Tags.CHH = AssignBlock(wb);
                    else if (StackedSystemRoutines.CheckForExtender(wb.Blktype, 'F'))
                    {
                        int newidx = StackedSystemRoutines.GetBlockIndex(wb.Blktype);
                        if (GlobalVar.FirstFace == "" || newidx < FirstFaceBlockIdx)
                        {
                            FirstF00idx = AssignBlock(wb);
                            FirstFaceBlockIdx = newidx;
                            GlobalVar.FirstFace = wb.Blktype;
                        }
                        else
                            AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("FH0"))
                    {
                        // The first FH0 fills FH0 and any later one fills FH01, so a third
                        // overwrites FH01. FLC and FRC follow the same pattern.
                        if (Tags.FH0 == -1)
                            Tags.FH0 = AssignBlock(wb);
                        else
                            Tags.FH01 = AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("FH-"))
                    {
                        wb.Blktype = "FH0";
                        Tags.FH0 = AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("FLC"))
                    {
                        if (Tags.FLC == -1)
                            Tags.FLC = AssignBlock(wb);
                        else
                            Tags.FLC1 = AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("FRC"))
                    {
                        if (Tags.FRC == -1)
                            Tags.FRC = AssignBlock(wb);
                        else
                            Tags.FRC1 = AssignBlock(wb);
                    }
                    else if (wb.Blktype.StartsWith("FQ1"))
                        Tags.FQ1 = AssignBlock(wb);
                    else if (wb.Blktype.StartsWith("FQ2"))
                        Tags.FQ2 = AssignBlock(wb);
                    else if (wb.Blktype.StartsWith("FQ3"))
                        Tags.FQ3 = AssignBlock(wb);
                }
            }
            // F00 keeps -1 when no face block was selected.
            if (FirstF00idx >= 0)
                Tags.F00 = FirstF00idx;
        }
    }
}
