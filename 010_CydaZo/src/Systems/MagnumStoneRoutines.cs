/*
 * Builds and reads a WinForms chooser for stone wall blocks, then resolves block codes to the
 * chosen blocks. PopulateBlockList must run first: it stores the group boxes, sorts the given
 * blocks into the four MagnumTags slots by the first three characters of Blktype, and adds radio
 * buttons for cap or top block choices and check boxes for free standing and for each paired wall
 * block. Clicking a radio reruns SetEnables, which sets TopOption and enables the check boxes
 * whose text starts with F. GetMagnumBlockAvailable then copies the checked blocks from
 * GlobalVar.AllBlocksAvailable into GlobalVar.BlocksAvailable and records their new positions in
 * Tags, which FindBlockName reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace CydaZo.Systems
{
    public static class MagnumStoneRoutines
    {
        /// <summary>
        /// Set by PopulateBlockList; every other method here reads ButtonBox1 without a null test,
        /// so PopulateBlockList must run before them. ButtonBox2 is only cleared and hidden.
        /// </summary>
        public static GroupBox ButtonBox1 = null;
        public static GroupBox ButtonBox2 = null;
        /// <summary>
        /// Each slot holds positions in the block list given to PopulateBlockList, or -1 when no
        /// block of that type was found; CapTag uses FullW1 and HalfW1, FreeTag uses FullW2 and
        /// HalfW2, and TopTag and WallTag use all four.
        /// </summary>
        public static MagnumTags CapTag = new MagnumTags();
        public static MagnumTags TopTag = new MagnumTags();
        public static MagnumTags FreeTag = new MagnumTags();
        public static MagnumTags WallTag = new MagnumTags();
        /// <summary>
        /// Filled by GetMagnumBlockAvailable with positions in GlobalVar.BlocksAvailable, -1
        /// meaning none, and read by FindBlockName.
        /// </summary>
        public static TagRecord Tags;
        /// <summary>
        /// Changed only by SetEnables, from the Name of the checked radio.
        /// </summary>
        public static MagnumStoneTopOptionType TopOption = MagnumStoneTopOptionType.None;

        /// <summary>
        /// Makes two passes over ButtonBox1: the first notes whether the Top Cap radio is checked
        /// and sets TopOption from the checked radio's Name, and the second enables each check box
        /// whose text begins with F only while Top Cap is checked.
        /// </summary>
        public static void SetEnables()
        {
            bool CapEnable = false;
            if (ButtonBox1.Controls.Count > 0)
            {
                foreach (Control i in ButtonBox1.Controls)
                {
                    if (i is RadioButton)
                    {
                        RadioButton I = i as RadioButton;
                        if (I.Text == "Top Cap")
                        {
                            CapEnable = I.Checked;
                        }
                        if (I.Text == "Top Block")
                        {
                            bool TB24enable = I.Checked;
                        }
                        // A checked radio with any other Name sets TopOption back to None, while
                        // unchecked radios leave it alone, so with no radio checked TopOption
                        // keeps its previous value.
                        if (I.Checked)
                        {
                            if (I.Name == "TCBtn")
                            {
                                TopOption = MagnumStoneTopOptionType.TopCap;
                            }
                            else
                            if (I.Name == "TB24Btn")
                            {
                                TopOption = MagnumStoneTopOptionType.TopBlock24;
                            }
                            else
                            if (I.Name == "TB2412Btn")
                            {
                                TopOption = MagnumStoneTopOptionType.TopBlock2412;
                            }
                            else TopOption = MagnumStoneTopOptionType.None;
                        }
                    }
                }
            }
            foreach (Control i in ButtonBox1.Controls)
            {
                if (i is CheckBox)
                {
                    CheckBox j = i as CheckBox;
                    // The empty test keeps Substring(0, 1) from throwing on a check box with no
                    // text.
                    if (!string.IsNullOrEmpty(j.Text))
                        if (j.Text.Substring(0, 1) == "F")   // wall blocks 2nd block is enabled by top cap radio button
                            j.Enabled = CapEnable;
                }
            }

        }

        /// <summary>
        /// Unchecks every radio in ButtonBox1 without calling SetEnables, so TopOption and the
        /// check box enables keep their last values until SetEnables runs again.
        /// </summary>
        public static void ClearRadios()
        {
            if (ButtonBox1.Controls.Count > 0)
            {
                foreach (Control i in ButtonBox1.Controls)
                {
                    if (i is RadioButton)
                    {
                        (i as RadioButton).Checked = false;
                    }
                }
            }
        }
        /// <summary>
        /// Checks the radio whose text is Top Cap, if PopulateBlockList made one, then calls
        /// SetEnables so TopOption becomes TopCap and the F check boxes are enabled to match; with
        /// no Top Cap radio nothing gets checked but SetEnables still runs.
        /// </summary>
        public static void SetTopRadio()
        {
            if (ButtonBox1.Controls.Count > 0)
            {
                foreach (Control i in ButtonBox1.Controls)
                {
                    if (i is RadioButton)
                    {
                        RadioButton RB = i as RadioButton;
                        if (RB.Text == "Top Cap")
                        {
                            RB.Checked = true;
                        }
                    }
                }
            }
            SetEnables();
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        public static bool MagnumValid()
        {
            return true;

        }
        /// <summary>
        /// Hooked to the Click of every radio made by MakeRadioButton; check boxes get no handler,
        /// so toggling them does not rerun SetEnables.
        /// </summary>
        public static void BlockButton_Click(object sender, EventArgs e)
        {
            SetEnables();
        }
        /// <summary>
        /// Uses block.LongName as both Text and Name when block is given, else name for both;
        /// placement follows the same row rule as the other overload.
        /// </summary>
        private static void MakeRadioButton(WallBlocks block, string name, int index, MagnumTags tags)
        {
            string text = block == null ? name : block.LongName;

            RadioButton rb = new RadioButton();
            using (Graphics gr = ButtonBox1.CreateGraphics())
            {
                // MeasureString wraps the text at 495 pixels wide, and the rounded-up height feeds
                // the row spacing below.
                SizeF size = gr.MeasureString(text, rb.Font, 480 + 15);
                rb.Text = text;
                rb.Height = (int)Math.Ceiling(size.Height);
            }

            rb.Text = text;
            rb.AutoSize = true;
            // Rows are 1.3 control heights apart: with Height 17, bsize is 22, so index 2 lands at
            // x 11, y 66.
            int bsize = Convert.ToInt32(1.3 * rb.Height);
            rb.Location = new Point((bsize / 2), (bsize + index * bsize));
            rb.Name = text;
            rb.Size = new Size(66, 17);
            rb.TabIndex = index;
            rb.UseVisualStyleBackColor = true;
            rb.Checked = false;
            rb.Tag = tags;
            rb.Click += new System.EventHandler(BlockButton_Click);
            ButtonBox1.Controls.Add(rb);
        }
        /// <summary>
        /// Unlike the other overload, keeps name as the control Name apart from the shown text,
        /// which SetEnables relies on to match TCBtn, TB24Btn and TB2412Btn.
        /// </summary>
        private static void MakeRadioButton(string name, string text, int index, MagnumTags tags)
        {
            RadioButton rb = new RadioButton();

            using (Graphics gr = ButtonBox1.CreateGraphics())
            {
                SizeF size = gr.MeasureString(text, rb.Font, 480 + 15);
                rb.Text = text;
                rb.Height = (int)Math.Ceiling(size.Height);
            }

            rb.AutoSize = true;
            int bsize = Convert.ToInt32(1.3 * rb.Height);
            rb.Location = new Point((bsize / 2), (bsize + index * bsize));
            rb.Name = name;
            rb.Size = new Size(66, 17);
            rb.TabIndex = index;
            rb.UseVisualStyleBackColor = true;
            rb.Checked = false;
            rb.Tag = tags;
            rb.Click += new System.EventHandler(BlockButton_Click);
            ButtonBox1.Controls.Add(rb);
        }
        /// <summary>
        /// Places a check box by the same row rule as MakeRadioButton, but shifted right by offset
        /// pixels and with no click handler; Tag carries the MagnumTags pair that
        /// GetMagnumBlockAvailable reads back.
        /// </summary>
        private static void MakeCheckBox(WallBlocks block, string name, int index, MagnumTags tags, int offset)
        {
            string text = block == null ? name : block.LongName;

            CheckBox rb = new CheckBox();
            using (Graphics gr = ButtonBox1.CreateGraphics())
            {
                SizeF size = gr.MeasureString(text, rb.Font, 480 + 15);
                rb.Text = text;
                rb.Height = (int)Math.Ceiling(size.Height);
            }

            rb.Text = text;
            rb.AutoSize = true;
            int bsize = Convert.ToInt32(1.3 * rb.Height);
            rb.Location = new Point(offset + (bsize / 2), (bsize + index * bsize));
            rb.Name = text;
            rb.Size = new Size(66, 17);
            rb.TabIndex = index;
            rb.UseVisualStyleBackColor = true;
            rb.Checked = false;
            rb.Tag = tags;

            ButtonBox1.Controls.Add(rb);
        }

        /// <summary>
        /// Clears both boxes, hides the second and rebuilds the first from the block list. Tag
        /// slots are reset on each call, so only types in the new list are set.
        /// </summary>
        public static void PopulateBlockList(GroupBox grpbox1, GroupBox grpbox2, List<WallBlocks> blocks)
        {
            ButtonBox1 = grpbox1;
            ButtonBox2 = grpbox2;

            ButtonBox1.Controls.Clear();
            ButtonBox2.Controls.Clear();
            ButtonBox2.Visible = false;

            CapTag = new MagnumTags();
            TopTag = new MagnumTags();
            FreeTag = new MagnumTags();
            WallTag = new MagnumTags();

            int rbcnt = 0;
            int ckcnt = 0;
            // Wall block check boxes start at row 4, below the radio rows 0 to 2; Free Standing
            // uses row 0 but sits 80 pixels to the right.
            int ckindx = 4;
            for (int i = 0; i < blocks.Count; i++)
            {
                {
                    WallBlocks iblock = blocks[i];
                    // Sorting stops at the first block with an empty BlockName, though the pairing
                    // loops below still walk every block.
                    if (iblock.BlockName == "")
                        break;

                    // Only the first three characters of Blktype count, and a repeated type
                    // overwrites the earlier position with the later one.
                    string type = iblock.Blktype.Substring(0, 3);
                    if (type == "C00")
                    {
                        CapTag.FullW1 = i;
                    }
                    if (type == "C01")
                    {
                        CapTag.HalfW1 = i;
                    }
                    if (type == "S00")
                    {
                        FreeTag.FullW2 = i;
                    }
                    if (type == "S01")
                    {
                        FreeTag.HalfW2 = i;
                    }
                    if (type == "T00")
                    {
                        TopTag.FullW1 = i;
                    }
                    if (type == "T01")
                    {
                        TopTag.HalfW1 = i;
                    }
                    if (type == "T02")
                    {
                        TopTag.FullW2 = i;
                    }
                    if (type == "T03")
                    {
                        TopTag.HalfW2 = i;
                    }
                    if (type == "F00")
                    {
                        WallTag.FullW1 = i;
                    }
                    if (type == "B00")
                    {
                        WallTag.FullW2 = i;
                    }
                    if (type == "H00")
                    {
                        WallTag.HalfW1 = i;
                    }
                    if (type == "H01")
                    {
                        WallTag.HalfW2 = i;
                    }
                }
            }
            // Free Standing is offered only together with the Top Cap radio, since it is added
            // inside this test.
            if (CapTag.FullW1 >= 0 || CapTag.HalfW1 >= 0)
            {
                MakeRadioButton("TCBtn", "Top Cap", rbcnt++, null);
                if (FreeTag.FullW2 >= 0 || FreeTag.HalfW2 >= 0)
                {
                    MakeCheckBox(null, "Free Standing", ckcnt++, null , 80);
                }
            }
            // Any one of the four top block types is enough to produce both top block radios.
            if (TopTag.FullW1 >= 0 || TopTag.HalfW1 >= 0 || TopTag.FullW2 >= 0 || TopTag.HalfW2 >= 0)
            {
                MakeRadioButton("TB24Btn", "Top Block 24 Inch Only", rbcnt++, null);
                // In WinForms control text a doubled ampersand shows as one, so the label reads 12
                // & 24.
                MakeRadioButton("TB2412Btn", "Top Block 12 && 24 Inch", rbcnt++, null);
            }
            

            // One empty MagnumTags for each block whose Blktype starts with B, so the number of B
            // blocks bounds the pair numbers accepted below.
            List<MagnumTags> Blocklist;
            Blocklist = new List<MagnumTags>();
            Blocklist.Clear();
            foreach (WallBlocks wb in blocks)
            {
                if (wb.Blktype.Substring(0, 1) == "B")
                { 
                    Blocklist.Add(new MagnumTags());
                }
            }

            for (int i = 0; i < blocks.Count; i++)
            {
                WallBlocks iblock = blocks[i];
                if (iblock.Blktype.Substring(0, 1) == "B")
                {
                    // Characters 2 and 3 of Blktype give the pair number: B02 puts its position in
                    // Blocklist[2].FullW2, and F02 puts its position and LongName in FullW1 and
                    // Name; numbers outside 0 to count minus one are ignored, and non-digit
                    // characters make Convert.ToInt32 throw.
                    int cnt = Convert.ToInt32(iblock.Blktype.Substring(1, 2));
                    if (cnt >= 0 && cnt < Blocklist.Count)
                        Blocklist[cnt].FullW2 = i;
                }
                if (iblock.Blktype.Substring(0, 1) == "F")
                {
                    int cnt = Convert.ToInt32(iblock.Blktype.Substring(1, 2));
                    if (cnt >= 0 && cnt < Blocklist.Count)
                    {
                        Blocklist[cnt].FullW1 = i;
                        Blocklist[cnt].Name = iblock.LongName;
                    }
                }
            }
            // A check box appears only for pairs holding both an F and a B block; with F00, B00
            // and B01, only pair 0 gets a box, in row 4.
            foreach (MagnumTags m in Blocklist)
            {
                if (m.FullW1 >= 0 && m.FullW2 >= 0)
                {
                    MakeCheckBox(null, m.Name, ckindx++, m, 0);
                }
            }

            // The box is sized only when at least one radio exists, with one spare row: after
            // three wall boxes ckindx is 8, so height is 9 row spacings.
            if (rbcnt > 0)
            {
                ckindx++;
                // Controls[0] exists here because rbcnt above zero means at least one radio was
                // added.
                int objheight = ButtonBox1.Controls[0].Height;
                ButtonBox1.Height = Convert.ToInt32((ckindx + 1) * 1.3 * objheight);
                ButtonBox1.Width = 180;
            }
            // Ends by selecting Top Cap, so a fresh list starts with the cap choice and matching
            // enables.
            SetTopRadio();
        }

        /// <summary>
        /// Appends wb to GlobalVar.BlocksAvailable and returns its new position, Count minus one,
        /// which callers store in Tags.
        /// </summary>
        private static int AssignBlock(WallBlocks wb)
        {
            GlobalVar.BlocksAvailable.Add(wb);
            return GlobalVar.BlocksAvailable.Count-1;
        }
        /// <summary>
        /// Resets every Tags slot to -1, then makes three passes over the group's controls: the
        /// first copies blocks for the checked radio and for the Free Standing or Standard check
        /// boxes, the second adds the F block of each checked wall pair, and the third adds their B
        /// blocks, so all F blocks come before the B blocks in BlocksAvailable. Only enabled check
        /// boxes count.
        /// </summary>
        public static void GetMagnumBlockAvailable(GroupBox group)
        {
            Tags.C00 = -1;
            Tags.C01 = -1;
            Tags.S00 = -1;
            Tags.S01 = -1;
            Tags.T00 = -1;
            Tags.T01 = -1;
            Tags.T02 = -1;
            Tags.T03 = -1;
            Tags.H00 = -1;
            Tags.H01 = -1;
            Tags.F00 = -1;
            Tags.B00 = -1;

            // Positions in CapTag, TopTag, FreeTag and WallTag come from the list given to
            // PopulateBlockList and index GlobalVar.AllBlocksAvailable here, so the two lists must
            // share order.
            for (int j = 0; j < group.Controls.Count; j++)
            {
                if (group.Controls[j] is RadioButton)
                {
                    RadioButton rb = group.Controls[j] as RadioButton;
                    if (rb.Checked)
                    {
                        // Top Cap is tested before the Substring calls, which need text of at
                        // least 12 characters; both top block labels are longer.
                        if (rb.Text == "Top Cap")
                        {
                            if (CapTag.FullW1 >= 0)
                            {
                                Tags.C00 = AssignBlock(GlobalVar.AllBlocksAvailable[CapTag.FullW1]);
                            }
                            if (CapTag.HalfW1 >= 0)
                            {
                                Tags.C01 = AssignBlock(GlobalVar.AllBlocksAvailable[CapTag.HalfW1]);
                            }
                        }
                        else if (rb.Text.Substring(0,12) == "Top Block 24") 
                        {
                            if (TopTag.FullW2 >= 0)
                            {
                                Tags.T02 = AssignBlock(GlobalVar.AllBlocksAvailable[TopTag.FullW2]);
                            }
                            if (TopTag.HalfW2 >= 0)
                            {
                                Tags.T03 = AssignBlock(GlobalVar.AllBlocksAvailable[TopTag.HalfW2]);
                            }
                         }
                        else if (rb.Text.Substring(0, 12) == "Top Block 12")
                        {
                            if (TopTag.FullW1 >= 0)
                            {
                                Tags.T00 = AssignBlock(GlobalVar.AllBlocksAvailable[TopTag.FullW1]);
                            }
                            if (TopTag.HalfW1 >= 0)
                            {
                                Tags.T01 = AssignBlock(GlobalVar.AllBlocksAvailable[TopTag.HalfW1]);
                            }
                            if (TopTag.FullW2 >= 0)
                            {
                                Tags.T02 = AssignBlock(GlobalVar.AllBlocksAvailable[TopTag.FullW2]);
                            }
                            if (TopTag.HalfW2 >= 0)
                            {
                                Tags.T03 = AssignBlock(GlobalVar.AllBlocksAvailable[TopTag.HalfW2]);
                            }
                        }
                     }
                }
                if (group.Controls[j] is CheckBox)
                {
                    CheckBox ck = group.Controls[j] as CheckBox;
                    if (ck.Enabled && ck.Checked)
                    {
                        // Free Standing reads FreeTag.FullW2 and HalfW2, which PopulateBlockList
                        // fills.
                        if (ck.Text == "Free Standing")
                        {
                            if (FreeTag.FullW2 >= 0)
                            {
                                Tags.S00 = AssignBlock(GlobalVar.AllBlocksAvailable[FreeTag.FullW2]);
                            }
                            if (FreeTag.HalfW2 >= 0)
                            {
                                Tags.S01 = AssignBlock(GlobalVar.AllBlocksAvailable[FreeTag.HalfW2]);
                            }
                        }
                        // A check box titled Standard adds the two WallTag half blocks into H00
                        // and H01.
                        if (ck.Text == "Standard")
                        {
                            if (WallTag.HalfW1 >= 0)
                            {
                                Tags.H00 = AssignBlock(GlobalVar.AllBlocksAvailable[WallTag.HalfW1]);
                            }
                            if (WallTag.HalfW2 >= 0)
                            {
                                Tags.H01 = AssignBlock(GlobalVar.AllBlocksAvailable[WallTag.HalfW2]);
                            }
                        }
                    }
                }
            }
            for (int j = 0; j < group.Controls.Count; j++)
            {
                if (group.Controls[j] is CheckBox)
                {
                    CheckBox rb = group.Controls[j] as CheckBox;
                    if (rb.Enabled && rb.Checked)
                    {
                        MagnumTags Blocks = (MagnumTags)rb.Tag;
                        // Free Standing has a null Tag, so it is skipped here.
                        if (Blocks != null)
                        {
                            // Only the first checked pair's F block is kept in Tags.F00; F blocks
                            // from later pairs are still appended to BlocksAvailable, but their
                            // positions are not recorded.
                            if (Blocks.FullW1 >= 0)
                                 if (Tags.F00 < 0)  {
                                    Tags.F00 = AssignBlock(GlobalVar.AllBlocksAvailable[Blocks.FullW1]);
                                 } else {
                                     AssignBlock(GlobalVar.AllBlocksAvailable[Blocks.FullW1]);
                                 }
                        }
                    }
                }
            }
            for (int j = 0; j < group.Controls.Count; j++)
            {
                if (group.Controls[j] is CheckBox)
                {
                    CheckBox rb = group.Controls[j] as CheckBox;
                    if (rb.Enabled && rb.Checked)
                    {
                        MagnumTags Blocks = (MagnumTags)rb.Tag;
                        if (Blocks != null)
                        {
                            // Same rule as the F pass: Tags.B00 keeps the first B block added, and
                            // later ones are only appended.
                            if (Blocks.FullW2 >= 0)
                                if (Tags.B00 < 0)
                                {
                                    Tags.B00 = AssignBlock(GlobalVar.AllBlocksAvailable[Blocks.FullW2]);
                                }
                                else
                                {
                                    AssignBlock(GlobalVar.AllBlocksAvailable[Blocks.FullW2]);
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a block code to the block recorded in Tags, returning null when that slot is -1 or
        /// the code matches no case; CH, CHl and CHr all share the half cap in C01.
        /// </summary>
        public static BlockRec FindBlockName(string code)
        {
            BlockRec rb = null;

            switch (code)
            {
                case "C":
                    rb = Tags.C00 >= 0 ? GlobalVar.BlocksAvailable[Tags.C00] : null;
                    break;

                case "CH":
                case "CHl":
                case "CHr":
                    rb = Tags.C01 >= 0 ? GlobalVar.BlocksAvailable[Tags.C01] : null;
                    break;
                case "T1":
                    rb = Tags.T00 >= 0 ? GlobalVar.BlocksAvailable[Tags.T00] : null;
                    break;
                case "T2":
                    rb = Tags.T02 >= 0 ? GlobalVar.BlocksAvailable[Tags.T02] : null;
                    break;
                case "TH1":
                    rb = Tags.T01 >= 0 ? GlobalVar.BlocksAvailable[Tags.T01] : null;
                    break;
                case "TH2":
                    rb = Tags.T03 >= 0 ? GlobalVar.BlocksAvailable[Tags.T03] : null;
                    break;
                case "F":
                    rb = Tags.F00 >= 0 ? GlobalVar.BlocksAvailable[Tags.F00] : null;
                    break;
                case "B":
                    rb = Tags.B00 >= 0 ? GlobalVar.BlocksAvailable[Tags.B00] : null;
                    break;
                // FH and BH read H00 and H01, which only the Standard check box sets.
                case "FH":
                    rb = Tags.H00 >= 0 ? GlobalVar.BlocksAvailable[Tags.H00] : null;
                    break;
                case "BH":
                    rb = Tags.H01 >= 0 ? GlobalVar.BlocksAvailable[Tags.H01] : null;
                    break;
            }
            return rb;
        }
    }
}
