/*
 * Builds two radio-button group boxes from a block list and turns the checked buttons back into
 * available blocks. PopulateBlockList stores both boxes in static fields, fills them and sets
 * default selections. Each button's Tag holds indices into the block list. GetOptimaBlockAvailable
 * later reads those indices and appends blocks from GlobalVar.AllBlocksAvailable to
 * GlobalVar.BlocksAvailable. The lookups by type prefix then search that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CydaZo.Systems
{
	public static class OptimaRoutines
	{
		/// <summary>
		/// Only PopulateBlockList sets these fields, so SetTopRadios and SetWidthRadios need it to
		/// run first.
		/// </summary>
		public static GroupBox ButtonBox1;
		public static GroupBox ButtonBox2;
		/// <summary>
		/// Returns Height_M of the first available block whose first two type characters equal
		/// code, or 1 if none match. A Blktype shorter than two characters throws.
		/// </summary>
		public static double GetPanelHeight(string code)
		{
			foreach (BlockRec b in GlobalVar.BlocksAvailable)
			{
				if (b.Blktype.Substring(0, 2) == code)
				{
					return b.Height_M;
				}
			}

			return 1;
		}
		/// <summary>
		/// Returns Width_M of the first available block with a matching two-character type prefix,
		/// or 1 if none match.
		/// </summary>
		public static double GetPanelWidth(string code)
		{
			foreach (BlockRec b in GlobalVar.BlocksAvailable)
			{
				if (b.Blktype.Substring(0, 2) == code)
				{
					return b.Width_M;
				}
			}

			return 1;
		}

		/// <summary>
		/// Checks the "Top" button unless a button whose text starts with TB or PP is already
		/// checked.
		/// </summary>
		public static void SetTopRadios()
		{
			bool has = false;
			RadioButton topRadio = null;

			if (ButtonBox1.Controls.Count > 0)
			{
				foreach (Control rb in ButtonBox1.Controls)
				{
					if (rb is RadioButton)
					{
						RadioButton rb1 = rb as RadioButton;

						// Substring(0, 2) throws on button text shorter than two characters.
						if (rb1.Text.Substring(0, 2) == "TB" || rb1.Text.Substring(0, 2) == "PP")
						{
							if (rb1.Checked == true)
							{
								has = true;
							}
						}

						if (rb1.Text == "Top")
						{
							topRadio = rb1;
						}
					}
				}

				if (has == false && topRadio != null)
				{
					topRadio.Checked = true;
				}
			}

			// After PopulateBlockList the box holds three width buttons, so this selects
			// Controls[1], the 8'0" option.
			if (ButtonBox2.Controls.Count > 2)
			{
				SetWidthRadios(2);
			}
		}

		/// <summary>
		/// The width argument is 1-based: 2 selects Controls[1].
		/// </summary>
		private static void SetWidthRadios(int width)
		{
			(ButtonBox2.Controls[width - 1] as RadioButton).Checked = true;
		}

		public static void BlockButton_Click(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Labels the button with the block's LongName, or with name when block is null. The row
		/// pitch is 1.3 times the measured text height. The button sits at x = pitch/2 and y =
		/// pitch*(index+1). For example, height 17 gives pitch Convert.ToInt32(22.1) = 22, so index
		/// 2 lands at (11, 66).
		/// </summary>
		private static void MakeRadioButton(GroupBox grpbox, WallBlocks block, string name, int index, OptimaTags tags)
		{
			string cbname = block == null ? name : block.LongName;

			RadioButton radioButton1 = new RadioButton();
			using (System.Drawing.Graphics g = grpbox.CreateGraphics())
			{
				System.Drawing.SizeF s = g.MeasureString(cbname, radioButton1.Font, 495);
				radioButton1.Text = cbname;
				radioButton1.Height = (int)Math.Ceiling(s.Height);
			}

			radioButton1.Text = cbname;
			// GetOptimaBlockAvailable reads these tags back, and a null tag adds nothing.
			radioButton1.Tag = tags;
			radioButton1.AutoSize = true;

			// The pitch uses the measured height, because the fixed Size is applied only
			// afterwards.
			int lineheight = Convert.ToInt32(1.3 * radioButton1.Height);

			radioButton1.Location = new System.Drawing.Point(lineheight / 2, lineheight + index * lineheight);
			radioButton1.Name = cbname;
			radioButton1.Size = new System.Drawing.Size(66, 17);
			radioButton1.TabIndex = index;
			radioButton1.UseVisualStyleBackColor = true;
			radioButton1.Checked = false;
			grpbox.Controls.Add(radioButton1);
		}

		/// <summary>
		/// Recorded indices are positions in blocks, but GetOptimaBlockAvailable resolves them in
		/// GlobalVar.AllBlocksAvailable, so both lists must share order.
		/// </summary>
		public static void PopulateBlockList(GroupBox grpbox1, GroupBox grpbox2, List<WallBlocks> blocks)
		{
			ButtonBox1 = grpbox1;
			ButtonBox2 = grpbox2;
			ButtonBox1.Controls.Clear();
			ButtonBox2.Controls.Clear();
			ButtonBox2.Visible = true;
			int n = 0, m = 0;
			bool topmadeyet = false;
			OptimaTags tagset1 = new OptimaTags();
			OptimaTags tagset2 = new OptimaTags();
			OptimaTags tagset3 = new OptimaTags();

			for (int k = 0; k < blocks.Count; k++)
			{
				WallBlocks b = blocks[k];
				// The first entry without a BlockName ends the scan, and later entries are
				// ignored.
				if (String.IsNullOrEmpty(b.BlockName))
				{
					break;
				}
				// The first pass adds one button per C-type block and notes T-type blocks per
				// width.
				if (b.Blktype.Substring(0, 1) == "C")
				{
					MakeRadioButton(ButtonBox1, b, "", n, new OptimaTags(k, -1, -1, -1, -1, -1));
					n++;
				}
				if (b.Blktype.Substring(0, 1) == "T")
				{
					// Only one "Top" button is made, however many T blocks exist.
					if (!topmadeyet)
					{
						MakeRadioButton(ButtonBox1, null, "Top", n, null);
						n++;
						topmadeyet = true;
					}

					// The third type character (1, 2 or 3) picks the width tag set, and a later
					// match overwrites an earlier one.
					if (b.Blktype.Substring(2, 1) == "1")
					{
						tagset1.Top = k;
					}
					if (b.Blktype.Substring(2, 1) == "2")
					{
						tagset2.Top = k;
					}
					if (b.Blktype.Substring(2, 1) == "3")
					{
						tagset3.Top = k;
					}
				}
			}

			for (int k = 0; k < blocks.Count; k++)
			{
				WallBlocks b = blocks[k];
				if (String.IsNullOrEmpty(b.BlockName))
				{
					break;
				}

				// For F-type blocks, the second character picks the slot: S to Std, 5 to Q5, 3 to
				// Q3, H to Half.
				if (b.Blktype.Substring(0, 1) == "F")
				{
					if (b.Blktype.Substring(1, 1) == "S")
					{
						if (b.Blktype.Substring(2, 1) == "1")
						{
							tagset1.Std = k;
						}
						if (b.Blktype.Substring(2, 1) == "2")
						{
							tagset2.Std = k;
						}
						if (b.Blktype.Substring(2, 1) == "3")
						{
							tagset3.Std = k;
						}
					}

					if (b.Blktype.Substring(1, 1) == "5")
					{
						if (b.Blktype.Substring(2, 1) == "1")
						{
							tagset1.Q5 = k;
						}
						if (b.Blktype.Substring(2, 1) == "2")
						{
							tagset2.Q5 = k;
						}
						if (b.Blktype.Substring(2, 1) == "3")
						{
							tagset3.Q5 = k;
						}
					}
					if (b.Blktype.Substring(1, 1) == "3")
					{
						if (b.Blktype.Substring(2, 1) == "1")
						{
							tagset1.Q3 = k;
						}
						if (b.Blktype.Substring(2, 1) == "2")
						{
							tagset2.Q3 = k;
						}
						if (b.Blktype.Substring(2, 1) == "3")
						{
							tagset3.Q3 = k;
						}
					}
					if (b.Blktype.Substring(1, 1) == "H")
					{
						if (b.Blktype.Substring(2, 1) == "1")
						{
							tagset1.Half = k;
						}
						if (b.Blktype.Substring(2, 1) == "2")
						{
							tagset2.Half = k;
						}
						if (b.Blktype.Substring(2, 1) == "3")
						{
							tagset3.Half = k;
						}
					}
				}
			}

			// The three width buttons are always added, whatever blocks were found.
			MakeRadioButton(ButtonBox2, null, "5'4\" W (Std, 5/4, 3/4, Half)", m++, tagset1);
			MakeRadioButton(ButtonBox2, null, "8'0\" W (Std, 5/4, 3/4, Half)", m++, tagset2);
			MakeRadioButton(ButtonBox2, null, "10'8\" W (Std, 5/4, 3/4, Half)", m++, tagset3);

			if (n > 0)
			{
				// This takes the pitch from the first control, so n > 0 ensures Controls[0]
				// exists.
				int height = Convert.ToInt32(1.3 * ButtonBox1.Controls[0].Height);

				// Box height leaves one spare row at the 1.3 row pitch, so 3 rows 22 pixels apart give
				// 4 * 22 = 88.
				ButtonBox1.Height = (Convert.ToInt32(n + 1)) * height;
				ButtonBox1.Width = 180;
			}
			if (m > 0)
			{
				int height = Convert.ToInt32(1.3 * ButtonBox2.Controls[0].Height);

				// Three width buttons at a 22-pixel pitch give a height of 4 * 22 = 88.
				ButtonBox2.Height = (Convert.ToInt32(m + 1)) * height;
				ButtonBox2.Width = 180;
			}

			// Runs last so the default selections apply to the finished boxes.
			SetTopRadios();
		}

		/// <summary>
		/// Appends without clearing GlobalVar.BlocksAvailable, so each call adds the checked blocks
		/// again.
		/// </summary>
		public static void GetOptimaBlockAvailable(GroupBox group1, GroupBox group2)
		{
			for (int i = 0; i < group1.Controls.Count; i++)
			{
				if (group1.Controls[i] is RadioButton)
				{
					RadioButton r = group1.Controls[i] as RadioButton;
					if (r.Checked)
					{
						// The "Top" button has a null tag and is skipped.
						OptimaTags tags = (OptimaTags)r.Tag;

						if (tags != null)
						{
							if (tags.Cap >= 0)
							{
								GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Cap]);
							}
						}
					}
				}
			}

			for (int i = 0; i < group2.Controls.Count; i++)
			{
				if (group2.Controls[i] is RadioButton)
				{
					RadioButton r = group2.Controls[i] as RadioButton;
					if (r.Checked)
					{
						OptimaTags tags = (OptimaTags)r.Tag;

						if (tags != null)
						{
							// Each non-negative index in the chosen width's tags adds one block.
							if (tags.Top >= 0)
							{
								GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Top]);
							}
							if (tags.Std >= 0)
							{
								GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Std]);
							}
							if (tags.Q5 >= 0)
							{
								GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Q5]);
							}
							if (tags.Q3 >= 0)
							{
								GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Q3]);
							}
							if (tags.Half >= 0)
							{
								GlobalVar.BlocksAvailable.Add(GlobalVar.AllBlocksAvailable[tags.Half]);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// C and T codes match on their first character only, and other codes match on two. For
		/// example, "TB" returns the first available block of any T type. Returns null when nothing
		/// matches.
		/// </summary>
		public static BlockRec FindPanelName(string code)
		{
			int len = 2;
			if (code.Substring(0, 1) == "C")
			{
				len = 1;
			}
			if (code.Substring(0, 1) == "T")
			{
				len = 1;
			}

			foreach (BlockRec b in GlobalVar.BlocksAvailable)
			{
				if (code.Substring(0, len) == b.Blktype.Substring(0, len))
				{
					return b;
				}
			}

			return null;
		}
	}
}
