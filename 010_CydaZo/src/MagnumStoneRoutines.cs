/*
 * Builds and runs a block-selection panel inside a WinForms GroupBox. PopulateBlockList fills the
 * panel with one radio per concrete block, a single "Top" radio, and check boxes for the other
 * block types; the other routines then find those controls by their Text. The panel is held in the
 * static ButtonBox, so PopulateBlockList must run before any other routine, or they dereference
 * null. A checked radio whose text starts "TB" makes the "L" check boxes apply, and a checked
 * "Top" radio makes the "T" boxes apply. GravixValid checks the final choice and shows a message
 * box when it fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo
{

    public class OptimaTags
    {
        public int Cap { get; set; }
        public int Top { get; set; }
        public int Std { get; set; }
        public int Q5 { get; set; }
        public int Q3 { get; set; }
        public int Half { get; set; }
        public OptimaTags(int cap, int top, int std, int q5, int q3, int half)
        {
            Cap = cap;
            Top = top;
            Std = std;
            Q5 = q5;
            Q3 = q3;
            Half = half;
        }
        /// <summary>
        /// Marks every value as unset with -1.
        /// </summary>
        public OptimaTags()
        {
            Cap = -1;
            Top = -1;
            Std = -1;
            Q5 = -1;
            Q3 = -1;
            Half = -1;
        }
    }
    public static class MagnumStoneRoutines
    {

        /// <summary>
        /// Shared by every routine below and assigned only in PopulateBlockList.
        /// </summary>
        public static GroupBox ButtonBox;

        /// <summary>
        /// Works out which check boxes to enable from the checked radio. A checked "TB" radio
        /// enables the "L" boxes and a checked "Top" radio enables the "T" boxes; other check boxes
        /// keep their state. Every radio text needs at least two characters and every check box
        /// text at least one, or Substring throws.
        /// </summary>
        public static void SetEnables()
        {
            bool gFnd = false;
            bool tFnd = false;
            if (ButtonBox.Controls.Count > 0)
            {
                foreach (var ctrl in ButtonBox.Controls)
                {
                    if (ctrl is RadioButton)
                    {
                        var item = ctrl as RadioButton;
                        if (item.Text.Substring(0, 2) == "TB")
                            if (item.Checked)
                                gFnd = true;
                        if (item.Text == "Top")
                            if (item.Checked)
                                tFnd = true;
                    }
                }

                // With nothing checked, the first control is checked when it is a radio button;
                // PopulateBlockList makes radios only for concrete blocks and tops.
                if (!gFnd && !tFnd && ButtonBox.Controls[0] is RadioButton)
                {
                    var item = ButtonBox.Controls[0] as RadioButton;
                    item.Checked = true;
                    gFnd = true;
                }
            }
            // go through the controls and enable the right items
            foreach (var ctrl in ButtonBox.Controls)
            {
                if (ctrl is CheckBox)
                {
                    // must be a checkbox
                    var item = ctrl as CheckBox;
                    if (item.Text.Substring(0, 1) == "L")
                        item.Enabled = gFnd;
                    if (item.Text.Substring(0, 1) == "T")
                        item.Enabled = tFnd;
                }
            }
        }

        /// <summary>
        /// Check boxes keep their current Enabled state until SetEnables runs again.
        /// </summary>
        public static void ClearRadios()
        {
            if (ButtonBox.Controls.Count > 0)
            {
                foreach (var ctrl in ButtonBox.Controls)
                {
                    if (ctrl is RadioButton)
                    {
                        var item = ctrl as RadioButton;
                        item.Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Falls back to the "Top" radio when no "TB" radio is checked, then refreshes the check
        /// boxes. Checking Top replaces any other checked radio, because radios in one container
        /// uncheck each other. If several radios read "Top", the last one found is used. With no
        /// Top radio, nothing is checked here, and SetEnables may then check the first control.
        /// </summary>
        public static void SetTopRadio()
        {
            bool gFnd = false;
            RadioButton item0 = null;
            if (ButtonBox.Controls.Count > 0)
            {
                foreach (var ctrl in ButtonBox.Controls)
                {
                    if (ctrl is RadioButton)
                    {
                        var item = ctrl as RadioButton;
                        if (item.Text.Substring(0, 2) == "TB")
                            if (item.Checked)
                                gFnd = true;
                        if (item.Text == "Top")
                            item0 = item;
                    }
                }

                if (!gFnd && (item0 != null))
                    item0.Checked = true;
            }
            SetEnables();
        }
        /// <summary>
        /// Only the first checked radio in control order counts. For Top, the result is true if any
        /// "T" box is checked; otherwise an error box is shown and the result is false. For TB, the
        /// first "L" box is forced on, with a warning if it was off, and the result is true. Any
        /// other case ends in the "Invalid" message and false, including no checked radio or a TB
        /// radio with no "L" box.
        /// </summary>
        public static bool GravixValid()
        {

            bool result = false;
            // go through controls
            foreach (var ctrl in ButtonBox.Controls)
            {
                if (ctrl is RadioButton)
                {
                    var item = ctrl as RadioButton;
                    if (item.Checked)
                    {
                        if (item.Text == "Top")  // It must be a top block
                        {
                            foreach (var ctrl2 in ButtonBox.Controls)
                            {
                                if (ctrl2 is CheckBox)
                                {
                                    var item2 = ctrl2 as CheckBox;
                                    if (item2.Text.Substring(0, 1) == "T")
                                        if (item2.Checked)
                                            return true;
                                }
                            }
                            MessageBox.Show("One or more Top Blocks must be Checked", "Error");
                            return false;
                        }
                        if (item.Text.Substring(0, 2) == "TB")  // Gravix
                        {
                            foreach (var ctrl2 in ButtonBox.Controls)
                            {
                                if (ctrl2 is CheckBox)
                                {
                                    var item2 = ctrl2 as CheckBox;
                                    if (item2.Text.Substring(0, 1) == "L")
                                    {
                                        if (!item2.Checked)
                                        {
                                            MessageBox.Show("L Block was not Checked (fixed)", "Warning");
                                            item2.Checked = true;
                                        }
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            MessageBox.Show("Invalid Gravix Block Selection");
            return result;
        }
        /// <summary>
        /// Attached to every radio that MakeRadioButton creates. Unlike SetEnables, here any radio
        /// other than Top enables the "L" boxes, and only Top enables the "T" boxes.
        /// </summary>
        public static void BlockButton_Click(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                RadioButton item = sender as RadioButton;

                foreach (var ctrl in ButtonBox.Controls)
                {
                    if (ctrl is CheckBox)
                    {
                        var item1 = ctrl as CheckBox;
                        if (item1.Text.Substring(0, 1) == "L")
                            item1.Enabled = (item.Text != "Top");
                        if (item1.Text.Substring(0, 1) == "T")
                            item1.Enabled = (item.Text == "Top");
                    }
                }
            }
        }
        /// <summary>
        /// Labels the radio with the block's LongName, or with name when block is null. Rows are
        /// spaced at 1.3 times the control height, rounded. For example, a height of 13 gives s =
        /// 17, so index 2 sits at x 8, y 51. Name equals the label, so two blocks with the same
        /// LongName give two controls with the same Name.
        /// </summary>
        private static void MakeRadioButton(WallBlocks block, string name, int index)
        {
            string objName = (block == null) ? name : block.LongName;
            var obj = new RadioButton();

            // need to find how high and wide
            using (Graphics graphics = ButtonBox.CreateGraphics())
            {
                SizeF size = graphics.MeasureString(objName, obj.Font, 495);
                obj.Text = objName;
                obj.Height = (int)Math.Ceiling(size.Height);
            }
            obj.Text = objName;
            obj.AutoSize = true;
            int s = Convert.ToInt32(1.30 * obj.Height);
            obj.Location = new Point(s / 2, s + index * s);
            obj.Name = objName;
            obj.Size = new Size(66, 17);
            obj.TabIndex = index;
            obj.UseVisualStyleBackColor = true;
            obj.Checked = false;
            obj.Click += BlockButton_Click;
            ButtonBox.Controls.Add(obj);
        }
        /// <summary>
        /// Uses the same layout as MakeRadioButton, shifted right by offset and with no click
        /// handler. block must be non-null because its LongName is the label.
        /// </summary>
        private static void MakeCheckBox(WallBlocks block, int index, int offset)
        {
            var obj = new CheckBox();
            // need to find how high and wide
            using (Graphics graphics = ButtonBox.CreateGraphics())
            {
                SizeF size = graphics.MeasureString(block.LongName, obj.Font, 495);
                obj.Text = block.LongName;
                obj.Height = (int)Math.Ceiling(size.Height);
            }
            obj.Text = block.LongName;
            obj.AutoSize = true;
            int s = Convert.ToInt32(1.30 * obj.Height);
            obj.Location = new Point(offset + s / 2, s + index * s);
            obj.Name = block.LongName;
            obj.Size = new Size(66, 17);
            obj.TabIndex = index;
            obj.UseVisualStyleBackColor = true;
            obj.Checked = false;
            ButtonBox.Controls.Add(obj);
        }

        /// <summary>
        /// Rebuilds the panel and stores grpbox as ButtonBox. Controls are added in a fixed order:
        /// concrete radios, then the Top radio, then check boxes, so Controls[0] is a radio
        /// whenever any radio exists. Every block read needs a non-empty Blktype.
        /// </summary>
        public static void PopulateBlockList(GroupBox grpbox, List<WallBlocks> blocks)
        {
            ButtonBox = grpbox;
            ButtonBox.Controls.Clear();
            var buttonNumber = 0;
            bool topFnd = false;
            // Row counters for the check boxes: "L" and "T" boxes fill the right column from row
            // 0, "X" boxes the right column from row 7, and other types the left column from row
            // 6.
            int nIndex = 0;
            int qIndex = 6;
            int xIndex = 7;

            //------------------  first concrete blocks and tops
            foreach (var aBlock in blocks)
            {
                if (aBlock.BlockName == "")
                {
                    // An empty BlockName ends the list, and any entries after it are ignored in
                    // both passes.
                    break;
                }
                if (aBlock.Blktype.Substring(0, 1) == "C")
                {
                    MakeRadioButton(aBlock, "", buttonNumber);
                    buttonNumber++;
                }
                if (aBlock.Blktype.Substring(0, 1) == "T")
                    topFnd = true;
            }
            // A single Top radio stands for every "T" block; the T blocks themselves become check
            // boxes in the second pass.
            if (topFnd)
            {
                MakeRadioButton(null, "Top", buttonNumber);
                ++buttonNumber;
            }
            // Then Everything Else

            foreach (var aBlock in blocks)
            {
                if (aBlock.BlockName == "")
                {
                    break;
                }
                if (aBlock.Blktype.Substring(0, 1) != "C")
                {
                    if (aBlock.Blktype.Substring(0, 1) == "L" ||
                        aBlock.Blktype.Substring(0, 1) == "T")
                    {
                        MakeCheckBox(aBlock, nIndex++, 80);
                    }
                    else if (aBlock.Blktype.Substring(0, 1) == "X")
                    {
                        MakeCheckBox(aBlock, xIndex++, 80);
                    }
                    else
                    {
                        MakeCheckBox(aBlock, qIndex++, 0);
                    }

                    // Also counts check boxes, so below it only signals that at least one control
                    // was added.
                    buttonNumber++;
                }
            }
            if (buttonNumber > 0)
            {
                var height = ButtonBox.Controls[0].Height;
                // The height uses the largest row counter plus one row for the top offset, at the
                // 1.3 row pitch. For example, with qIndex 8 and xIndex 7 it is 9 row pitches.
                ButtonBox.Height = Convert.ToInt32((Math.Max(Math.Max(qIndex, xIndex), nIndex) + 1) * 1.30 * height);
                ButtonBox.Width = 160;
            }
            // New radios start unchecked, so this checks the Top radio if there is one; otherwise
            // SetEnables checks the first control if it is a radio. The check boxes are then set
            // to match.
            SetTopRadio();
        }
    }

}
