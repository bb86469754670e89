/*
 * Builds and runs a WinForms picker for wall blocks, then reads the user's choices back into the
 * global block list. PopulateBlockList must run first: it stores the group box and panel in
 * ButtonBox and ButtonPanel, and the other UI methods read those fields. In the group box, each
 * barrier type gets a radio button, plus a "Top" radio button, and the leveling and top blocks get
 * check boxes. Every other block type gets a check box on the panel. The click handlers keep the
 * enables consistent, support Alt and Ctrl bulk selection, and copy state to follower check boxes.
 * SetGravixBlockAvailable then appends each enabled, checked block to GlobalVar.BlocksAvailable
 * and records the first index per category in Tags. InitLines and AddStem separately produce stem
 * line geometry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo.Systems
{
    public static class GravixSystemRoutines
    {
        /// <summary>
        /// For each category, holds the BlocksAvailable index of the first block that
        /// SetGravixBlockAvailable appended for it, or -1 when none was appended.
        /// </summary>
        public static GravixTagRecord Tags;

        /// <summary>
        /// Set by PopulateBlockList and read by the enable, validation and layout helpers.
        /// SetEnables is the only reader that returns early when it is null.
        /// </summary>
        public static GroupBox ButtonBox = null;
        public static Panel ButtonPanel = null;
        public static List<CheckBoxOrder> CheckBoxOrders = new List<CheckBoxOrder>();
        /// <summary>
        /// While true, CheckButton_Click returns at once. The finally block in that handler resets
        /// it to false even if a Tag cast throws.
        /// </summary>
        private static bool CheckUpdating = false;
        /// <summary>
        /// Ctrl-range anchor state. CheckControlOn is true between the first and second Ctrl-click.
        /// The other three record the anchor box's checked state, its Left coordinate (which
        /// identifies its column) and its Tag.
        /// </summary>
        private static bool CheckControlOn = false;
        private static bool CheckChecked = false;
        private static int CheckLeft = 0;
        private static int CheckTag = 0;
        private static List<WallBlocks> HalfBlocks = new List<WallBlocks>();

        //Get Block information for Analsyis
        //------------------------------------------------
        //Usage:    code = "L00 or code = "C0"
        public static double GetBlockHeight(string code)
        {
            // Matches by prefix, and the first record in list order wins: code "L0" returns the
            // height of whichever of "L00" or "L01" comes first. Every Blktype must be at least as
            // long as code, or Substring throws. An empty code matches the first record, and an
            // empty list gives 1.0.
            int N = code.Length;
            foreach (BlockRec rec in GlobalVar.BlocksAvailable)
            {
                if (rec.Blktype.Substring(0, N) == code) return rec.Height_M;
            }
            return 1.0;
        }

        //Get Block Width
        //------------------------------------------------
        //Usage:    code = "L00 or code = "C0"
        public static double GetBlockWidth(string code)
        {
            // Same prefix rule as GetBlockHeight: the first matching record wins, and 1.0 is
            // returned when nothing matches.
            int N = code.Length;
            foreach (BlockRec rec in GlobalVar.BlocksAvailable)
            {
                if (rec.Blktype.Substring(0, N) == code) return rec.Width_M;
            }
            return 1.0;
        }

        public static bool IsBarrier(string btype)
        {
            // Only the first two characters decide barrier status, so btype must have at least two
            // characters.
            string st = btype.Substring(0, 2);
            return st == "TB" || st == "PP" || st == "E9";
        }


        //Radio Options
        //------------------------------------------------

        //Things like Groove on Top are only available when Top radio button
        //is checked.  This does it.
        public static void SetTopEnables(RadioButton rb)
        {
            // Check boxes whose text starts with 'L' are enabled only while the given radio is not
            // "Top", and those starting with 'T' only while it is. Check boxes with any other
            // first letter keep their current state. Every check box text must be non-empty,
            // because Text[0] is read.
            foreach (Control c in ButtonBox.Controls)
            {
                if (c is CheckBox)
                {
                    CheckBox cbox = c as CheckBox;
                    if (cbox.Text[0] == 'L') cbox.Enabled = rb.Text != "Top";
                    if (cbox.Text[0] == 'T')
                    {
                        cbox.Enabled = rb.Text == "Top";
                    }
                }
            }
        }


        //Set the right enables based on which RadioButton was just changed
        public static void SetEnables(RadioButton rbx)
        {
            // check records that a barrier radio is checked and check2 that "Top" is checked. rb
            // ends up as the last checked button seen, and it drives SetTopEnables.
            bool check = false;
            bool check2 = false;

            RadioButton rb = null;
            RadioButton rbtop = null;

            if (ButtonBox == null) return;
            if (ButtonBox.Controls.Count > 0)
            {
                //First, find what is checked now
                foreach (Control c in ButtonBox.Controls)
                {
                    if (c is RadioButton)
                    {
                        // When a clicked button is passed in, every pass of the loop examines that
                        // button instead of c, so only its state matters. When null is passed,
                        // each radio button in the box is examined in turn.
                        RadioButton rbn = rbx == null ? c as RadioButton : rbx;
                        if (IsBarrier(rbn.Text))
                        {
                            if (rbn.Checked)
                            {
                                check = true;
                                rb = rbn;
                            }
                        }
                        if (rbn.Text == "Top")
                        {
                            if (rbn.Checked)
                            {
                                check2 = true;
                                rb = rbn;
                                rbtop = rbn;
                            }

                        }
                    }
                }


                //Detect an empty barrier radio buttons and check the top.
                if (!check && !check2 && rbtop != null)
                {
                    rbtop.Checked = true;
                    rb = rbtop;
                    check = true;
                }


            }
            // If no barrier or Top radio was found checked, rb stays null and the check-box
            // enables are left as they were.
            if (rb != null) SetTopEnables(rb);
        }

        //Traverse the radio buttons and guarantee that one and only one
        //is checked.  Also if "Top" is checked, only one corresponding
        //check must also be checked
        public static void CheckForTopRadio()
        {
            // check becomes true if any barrier radio is checked, and rbtop holds the "Top" button
            // if one exists.
            bool check = false;
            RadioButton rbtop = null;

            if (ButtonBox.Controls.Count > 0)
            {
                //Detect an empty check and check the top.
                foreach (Control c in ButtonBox.Controls)
                {
                    if (c is RadioButton)
                    {
                        RadioButton rbn = c as RadioButton;
                        if (IsBarrier(rbn.Text)) if (rbn.Checked) check = true;
                        if (rbn.Text == "Top") rbtop = rbn;
                    }
                }
                // Checking "Top" here relies on the usual WinForms radio auto-check behavior to
                // clear the others in the same container. SetEnables(null) then rescans the
                // buttons and applies the L/T enables.
                if (!check && rbtop != null) rbtop.Checked = true;
            }
            SetEnables(null);
        }
        /// <summary>
        /// Decides on the first checked radio button found. "Top" requires at least one 'T' check
        /// box to be checked, and a barrier requires at least one 'L' check box. Otherwise an error
        /// box is shown and false is returned. If no radio is checked, or the checked one is
        /// neither kind, the generic message is shown.
        /// </summary>
        public static bool GravixValid()
        {
            bool check = false;
            foreach (Control c in ButtonBox.Controls)
            {
                if (c is RadioButton)
                {
                    RadioButton rbn = c as RadioButton;
                    if (rbn.Checked)
                    {
                        if (rbn.Text == "Top")
                        {
                            //Be sure a TOP check box is actually checked
                            foreach (Control d in ButtonBox.Controls)
                            {
                                if (d is CheckBox)
                                {
                                    CheckBox cbox = d as CheckBox;
                                    if (cbox.Text[0] == 'T' && cbox.Checked) return true;
                                }
                            }
                            MessageBox.Show("One or more Top Blocks must be Checked", "Error");
                            return false;
                        }
                        else if (IsBarrier(rbn.Text))
                        {
                            //Be sure a leveling check box is actually checked
                            foreach (Control d in ButtonBox.Controls)
                            {
                                if (d is CheckBox)
                                {
                                    CheckBox cbox = d as CheckBox;
                                    if (cbox.Text[0] == 'L' && cbox.Checked) return true;
                                }
                            }
                            MessageBox.Show("One or more Leveling Blocks must be Checked", "Error");
                            return false;
                        }
                    }
                }
            }
            MessageBox.Show("Invalid Gravix Block Selection");
            return check;                   //Default false
        }

        /// <summary>
        /// Wired to every radio button by MakeRadioButton, so a click re-evaluates the enables from
        /// the clicked button alone.
        /// </summary>
        public static void RadioButton_Click(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                RadioButton rb = sender as RadioButton;
                SetEnables(rb);
            }
        }

        /// <summary>
        /// check.Tag must hold a boxed int, which is used as an index into
        /// GlobalVar.AllBlocksAvailable. Only the follower entries registered by MakeCheckBox are
        /// touched. A KeyType longer than three characters is compared with the block's BlockKey,
        /// and a shorter one with its Blktype. A KeyType of "X0" therefore matches on type, and a
        /// five-character KeyType matches on key. On a match, the follower copies this box's
        /// checked state.
        /// </summary>
        private static void UpdatedFollowers(CheckBox check)
        {
            if (check == null) return;
            int indx = (int)check.Tag;
            if (indx >= 0 && indx < GlobalVar.AllBlocksAvailable.Count)
            {
                BlockRec block = GlobalVar.AllBlocksAvailable[indx];
                string blockKey = block.BlockKey;
                string blockType = block.Blktype;

                foreach (CheckBoxControl cbx in StackedSystemRoutines.CheckBoxControls)
                {
                    if (cbx.FollowCheckBox == null)
                    {

                    }
                    else
                    {
                        string keytype = cbx.KeyType;
                        if (!string.IsNullOrEmpty(keytype))
                        {
                            if (keytype.Length > 3)
                            {
                                if (keytype == blockKey) cbx.FollowCheckBox.Checked = check.Checked;
                            }
                            else
                            {
                                if (keytype == blockType) cbx.FollowCheckBox.Checked = check.Checked;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles clicks on panel check boxes in three modes. Alt copies the clicked state to
        /// every check box in the same column, meaning the same Left coordinate. The first
        /// Ctrl-click marks an anchor, and the second applies the anchor's state to a range. A
        /// plain click only clears the anchor highlight.
        /// </summary>
        public static void CheckButton_Click(object sender, EventArgs e)
        {
            if (CheckUpdating) return;
            try
            {
                if (sender is CheckBox)
                {
                    CheckBox check = sender as CheckBox;
                    int tag1 = (int)check.Tag;


                    if (Control.ModifierKeys.HasFlag(Keys.Alt))
                    {
                        CheckUpdating = true;
                        // Every panel check box runs through UpdatedFollowers, not only those in
                        // the clicked column, so followers of unchanged boxes are reasserted too.
                        foreach (Control c in ButtonPanel.Controls)
                        {
                            if (c is CheckBox)
                            {
                                CheckBox cbox = c as CheckBox;
                                if (cbox.Left == check.Left) cbox.Checked = check.Checked;
                                UpdatedFollowers(cbox);
                            }
                        }

                    }
                    else if (Control.ModifierKeys.HasFlag(Keys.Control))
                    {
                        //Control is down, meaning its the index one or the range end
                        if (CheckControlOn)
                        {
                            CheckUpdating = true;
                            foreach (Control c in ButtonPanel.Controls)
                            {
                                if (c is CheckBox)
                                {
                                    CheckBox cbox = c as CheckBox;
                                    if (check.Left == CheckLeft && cbox.Left == CheckLeft)
                                    {
                                        int tag2 = (int)cbox.Tag;

                                        // Upward range covers CheckTag through tag1 inclusive. The
                                        // downward branch below covers tag1 through CheckTag. When
                                        // tag1 equals CheckTag, neither branch applies and nothing
                                        // changes.
                                        if (tag1 > CheckTag && tag2 >= CheckTag)
                                        {
                                            if (tag2 <= tag1)
                                            {
                                                cbox.Checked = CheckChecked;
                                            }
                                        }
                                        if (tag1 < CheckTag && tag2 <= CheckTag)
                                        {
                                            if (tag2 >= tag1)
                                            {
                                                cbox.Checked = CheckChecked;
                                            }
                                        }

                                    }
                                    // Resets every panel box's color, which removes the LightGray
                                    // anchor highlight set on the first Ctrl-click.
                                    cbox.BackColor = Color.Transparent;
                                    UpdatedFollowers(cbox);
                                }
                            }
                            CheckControlOn = false;
                        }
                        else
                        {
                            check.BackColor = Color.LightGray;
                            // Records the anchor's checked state as it stands when the handler
                            // runs, and the second Ctrl-click applies that state to the whole
                            // range.
                            CheckChecked = check.Checked;
                            CheckLeft = check.Left;
                            CheckTag = (int)check.Tag;
                            CheckControlOn = true;
                        }
                    }
                    else
                    {
                        foreach (Control c in ButtonPanel.Controls)
                        {
                            if (c is CheckBox)
                            {
                                CheckBox cbox = c as CheckBox;
                                cbox.BackColor = Color.Transparent;
                            }
                        }
                    }
                    // Runs in every mode, so the clicked box's followers always end up matching
                    // it.
                    UpdatedFollowers(check);
                }
            }
            finally
            {
                CheckUpdating = false;
            }
        }




        //Logic for making radio buttons and check boxes
        //------------------------------------------------------
        private static void MakeRadioButton(WallBlocks block, string name, int index, int tag)
        {
            // Without a block, the supplied name becomes the caption, as for the "Top" button.
            string longname = block == null ? name : block.LongName;

            RadioButton temp = new RadioButton();
            SizeF psize;
            using (Graphics g = ButtonBox.CreateGraphics())
            {
                // Measures the caption wrapped at 495 pixels to get its height. The row pitch yloc
                // is 1.3 times that height. With a height of 13, yloc is 17, so index 2 is placed
                // at x 8 and y 17 + 34 = 51, and row 0 starts one pitch below the top.
                psize = g.MeasureString(longname, temp.Font, 495);
                temp.Text = longname;
                temp.Height = (int)Math.Ceiling(psize.Height);
            }
            temp.Text = longname;
            temp.AutoSize = true;
            int yloc = Convert.ToInt32(1.3 * temp.Height);

            temp.Location = new System.Drawing.Point(yloc / 2, yloc + (index * yloc));
            temp.Name = longname;
            temp.Size = new System.Drawing.Size(66, 17);
            temp.TabIndex = index;
            temp.UseVisualStyleBackColor = true;
            temp.Checked = false;
            temp.Tag = tag;                         //Index of block in all available

            temp.Click += RadioButton_Click;
            ButtonBox.Controls.Add(temp);
        }

        /// <summary>
        /// offset shifts x so that each block category forms its own column. usepanel chooses
        /// between ButtonPanel, where rows start at y 0, and ButtonBox, where rows start one pitch
        /// down as the radio buttons do. Only panel boxes get CheckButton_Click.
        /// </summary>
        private static void MakeCheckBox(WallBlocks block, string name, int index, int offset, int tag, bool usepanel, string follow)
        {
            string longname = block == null ? name : block.LongName;

            CheckBox temp = new CheckBox();
            SizeF psize;
            using (Graphics g = ButtonBox.CreateGraphics())
            {
                psize = g.MeasureString(longname, temp.Font, 495);
                temp.Text = longname;
                temp.Height = (int)Math.Ceiling(psize.Height);
            }
            temp.Text = longname;
            temp.AutoSize = true;
            int yloc = Convert.ToInt32(1.3 * temp.Height);
            if (usepanel) temp.Location = new Point(offset + yloc / 2, index * yloc);
            else temp.Location = new Point(offset + yloc / 2, yloc + (index * yloc));
            temp.Name = longname;
            temp.Size = new System.Drawing.Size(66, 17);
            temp.TabIndex = index;
            temp.UseVisualStyleBackColor = true;
            temp.Checked = false;
            temp.Tag = tag;                         //Index of block in all available
            // A non-empty follow key registers this new box as a follower in
            // StackedSystemRoutines.CheckBoxControls. UpdatedFollowers later sets it whenever a
            // box whose block matches the key is clicked.
            if (!string.IsNullOrEmpty(follow))
            {
                //Need a track here
                CheckBoxControl follower = new CheckBoxControl(follow, name, false, null, temp);
                StackedSystemRoutines.CheckBoxControls.Add(follower);

            }
            if (usepanel)
            {
                temp.Click += CheckButton_Click;
                ButtonPanel.Controls.Add(temp);
            }
            else ButtonBox.Controls.Add(temp);
        }


        /// <summary>
        /// Works in two passes over allblocks, and each pass stops at the first block with an empty
        /// BlockName. The first pass creates a radio button per barrier and notes whether any type
        /// starts with 'T', which decides whether a "Top" radio follows the barrier buttons. The
        /// second pass turns each non-barrier block into a check box, and each first letter keeps
        /// its own row counter.
        /// </summary>
        public static void PopulateBlockList(GroupBox grpbox, Panel panel, List<WallBlocks> allblocks)
        {
            ButtonBox = grpbox;
            ButtonBox.Controls.Clear();
            ButtonPanel = panel;
            ButtonPanel.Controls.Clear();

            int n0 = 0;
            int n1 = 0;
            int n2 = 0;
            int n5 = 0;
            int n3 = 0;
            int n4 = 0;

            int offsetToOther = 0;
            int offsetToBlock = 50;
            int offsetToTop = 70;
            int offsetToFiller = 125;

            int offsetToHinge = 110;

            int topIndex = -1;

            CheckBoxOrders.Clear();
            for (int i = 0; i < allblocks.Count; i++)
            {
                WallBlocks block = allblocks[i];

                if (string.IsNullOrEmpty(block.BlockName))
                {
                    break;
                }

                //Radio Buttons for barriers
                if (IsBarrier(block.Blktype))
                {
                    // The Tag stores i, the block's position in allblocks, which later code uses
                    // as the index into GlobalVar.AllBlocksAvailable.
                    MakeRadioButton(block, "", n0, i);
                    n0++;
                }

                //Check box controls
                if (block.Blktype[0] == 'T')
                {
                    if (topIndex < 0) topIndex = i;
                }


            }
            if (topIndex >= 0) MakeRadioButton(null, "Top", n0, -1);            //Make the Top radio button
            n0++;

            for (int i = 0; i < allblocks.Count; i++)
            {
                WallBlocks block = allblocks[i];

                if (string.IsNullOrEmpty(block.BlockName))
                {
                    break;
                }

                //Radio Buttons for barriers
                if (!IsBarrier(block.Blktype))
                {

                    //Check box controls
                    if (block.Blktype[0] == 'L') { MakeCheckBox(block, "", n1, offsetToTop, i, false, ""); n1++; }
                    else if (block.Blktype[0] == 'T') { MakeCheckBox(block, "", n2, offsetToFiller, i, false, ""); n2++; }
                    else if (block.Blktype[0] == 'X') { MakeCheckBox(block, "", n3, offsetToBlock, i, true,block.BlkTypeFollow); n3++; }
                    else if (block.Blktype[0] == 'H') { MakeCheckBox(block, "", n4, offsetToHinge, i, true,""); n4++; }
                    else { MakeCheckBox(block, "", n5, offsetToOther, i, true,""); n5++; }
                    n0++;
                }

            }
            if (n0 > 0)
            {
                ButtonBox.Width = 200;
            }
            // Leaves a radio selection in place: "Top" is checked when no barrier is, and the L/T
            // enables are then applied.
            CheckForTopRadio();
        }


        /// <summary>
        /// The block is always appended, but the tag is set only while it is still -1, so it keeps
        /// the index of the first block in its category. If L00 is -1 and the list reaches three
        /// entries after the append, L00 becomes 2, and later 'L' blocks leave it at 2.
        /// </summary>
        private static void AssignBlock(WallBlocks wb, ref int tag)
        {

            GlobalVar.BlocksAvailable.Add(wb);
            if (tag < 0) tag = GlobalVar.BlocksAvailable.Count - 1;

        }

        //Go through the button panel and based on the tag, which is its allblocks
        //index, map it to the bucket it belongs in.  
        public static void SetGravixBlockAvailable(GroupBox group, Panel panel)
        {
            // Every tag starts at -1, so a category with no enabled, checked control still reads
            // -1 afterwards.
            Tags.C00 = -1; 
            Tags.L00 = -1; 
            Tags.T00 = -1; 
            Tags.P00 = -1; 
            Tags.F00 = -1; 
            Tags.X00 = -1; 
            Tags.H00 = -1; 

            int indx = -1;
            HalfBlocks.Clear();

            int numall = GlobalVar.AllBlocksAvailable.Count;
            //First, only use the "One Height" check box buttons
            for (int i = 0; i < group.Controls.Count; i++)
            {
                indx = -1;
                //Consider radio buttons
                if (group.Controls[i] is RadioButton)
                {
                    RadioButton rb = group.Controls[i] as RadioButton;
                    // Only enabled controls count. 'T' boxes disabled by SetTopEnables while a
                    // barrier is selected are skipped, and so are 'L' boxes while "Top" is
                    // selected.
                    if (rb.Enabled && rb.Checked && rb.Tag != null) indx = (int)rb.Tag;
                }

                //Consider check boxes
                if (group.Controls[i] is CheckBox)
                {
                    CheckBox cbx = group.Controls[i] as CheckBox;
                    if (cbx.Enabled && cbx.Checked && cbx.Tag != null) indx = (int)cbx.Tag;
                }

                //Assign to blocks available when block indicated and within bounds
                if (indx >= 0 && indx < numall)
                {
                    WallBlocks wb1 = GlobalVar.AllBlocksAvailable[indx];
                    // A barrier radio goes to C00, and 'L' and 'T' boxes go to their own tags. Any
                    // other first letter in the group box is ignored. Append order follows the
                    // order of group.Controls.
                    if (IsBarrier(wb1.Blktype)) AssignBlock(wb1, ref Tags.C00);
                    else
                    {
                        switch (wb1.Blktype[0])
                        {
                            case ('L'):
                                {
                                    AssignBlock(wb1, ref Tags.L00);
                                    break;
                                }
                            case ('T'):
                                {
                                    AssignBlock(wb1, ref Tags.T00);
                                    break;
                                }
                        }
                    }
                }

            }
            //Next, collect the check box controls on the panel that control "Half Widths" display
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                indx = -1;
                //Consider check boxes
                if (panel.Controls[i] is CheckBox)
                {
                    CheckBox cbx = panel.Controls[i] as CheckBox;
                    if (cbx.Enabled && cbx.Checked && cbx.Tag != null) indx = (int)cbx.Tag;
                }
                //Assign to blocks available when block indicated and within bounds
                if (indx >= 0 && indx < numall)
                {
                    WallBlocks wb1 = GlobalVar.AllBlocksAvailable[indx];
                    // Only 'F', 'X' and 'H' panel boxes are appended, and other types checked on
                    // the panel are ignored.
                    switch (wb1.Blktype[0])
                    {
                        case ('F'):
                            {
                                AssignBlock(wb1, ref Tags.F00);
                                break;
                            }
                        case ('X'):
                            {
                                AssignBlock(wb1, ref Tags.X00);
                                break;
                            }
                        case ('H'):
                            {
                                AssignBlock(wb1, ref Tags.H00);
                                break;
                            }
                    }
                }

            }




        }

        /// <summary>
        /// Stem anchor points. They are filled by InitLines and stay at the static default of 0
        /// until it runs, so InitLines must be called before AddStem.
        /// </summary>
        static double ptx1, pty1, ptx2, pty2, ptx3, pty3, ptx4, pty4;
        public static void InitLines()
        {
            // Util.EngUnits selects one of two fixed point sets, and each value is passed through
            // Util.ConvertUnits_ft_in.
            if (Util.EngUnits)
            {
                ptx1 = Util.ConvertUnits_ft_in(2.958333333333333);
                pty1 = Util.ConvertUnits_ft_in(0.0);

                ptx2 = Util.ConvertUnits_ft_in(3.7916666666666665);
                pty2 = Util.ConvertUnits_ft_in(1.5);

                ptx3 = Util.ConvertUnits_ft_in(5.041666666666666);
                pty3 = Util.ConvertUnits_ft_in(0.0);

                ptx4 = Util.ConvertUnits_ft_in(4.208333333333333);
                pty4 = Util.ConvertUnits_ft_in(1.5);
            }
            else
            {
                ptx1 = Util.ConvertUnits_ft_in(0.901930894308943);
                pty1 = Util.ConvertUnits_ft_in(0.0);

                ptx2 = Util.ConvertUnits_ft_in(1.1559959349593496);
                pty2 = Util.ConvertUnits_ft_in(0.4573170731707317);

                ptx3 = Util.ConvertUnits_ft_in(1.5370934959349594);
                pty3 = Util.ConvertUnits_ft_in(0.0);

                ptx4 = Util.ConvertUnits_ft_in(1.2830284552845528);
                pty4 = Util.ConvertUnits_ft_in(0.4573170731707317);
            }
        }


        /// <summary>
        /// Replaces the contents of lines with a stem and does nothing when lines is null. The two
        /// base segments run from point 1 to 2 and from 3 to 4. An upper stem adds verticals at
        /// ptx2 and ptx4 up to ph1 and ph2, each only when that height is above 0. Otherwise a
        /// cross segment joins points 2 and 4.
        /// </summary>
        public static void AddStem(ref List<LineD> lines, double width, double height1, double height2, bool upperstem)
        {
            if (lines != null)
            {
                lines.Clear();
                double dh = height2 - height1;
                double ph1 = height1;
                double ph2 = height2;
                // When the heights differ, the vertical tops are interpolated along the line from
                // height1 at x 0 to height2 at x width. For example, with height1 1, height2 2,
                // width 10 and ptx2 3, the slope is 0.1 and ph1 is 1.3. Equal heights leave both
                // tops at height1.
                if (ph1 != ph2)
                {
                    double slope = dh / width;
                    ph1 = height1 + slope * ptx2;
                    ph2 = height1 + slope * ptx4;
                }

                lines.Add(new LineD(ptx1, pty1, ptx2, pty2, true));
                if (upperstem && ph1 > 0) lines.Add(new LineD(ptx2, pty2, ptx2, ph1, true));
                if (!upperstem) lines.Add(new LineD(ptx2, pty2, ptx4, pty4, true));
                lines.Add(new LineD(ptx3, pty3, ptx4, pty4));
                if (upperstem && ph2 > 0) lines.Add(new LineD(ptx4, pty4, ptx4, ph2, true));
            }

        }








    }
}
