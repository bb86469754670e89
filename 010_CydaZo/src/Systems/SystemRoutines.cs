/*
 * Builds and drives a set of block checkboxes for a stacked-block wall system, and holds the
 * records used to lay out and save placed blocks. PopulateBlockList creates one checkbox per block
 * and registers select and follow entries in the shared CheckBoxControls list. Clicking a box runs
 * BlockCheck_Click, which unchecks competing boxes and then recomputes follower boxes from which
 * matching blocks are checked. Each checkbox Tag is read as an index into
 * GlobalVar.AllBlocksAvailable, both by the follower logic and by SetBSKStackedBlockAvailable.
 * BlockLayout round-trips one placed block through cSaveItems, and BlockSystem picks its Design
 * object from the section's design method and the gravity flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo.Systems
{
	/// <summary>
	/// Pairs a checkbox with its block type and sort-order string; PopulateBlockList uses these
	/// pairs only to set the vertical order of the boxes.
	/// </summary>
	public class CheckBoxOrder
	{
		public System.Windows.Forms.CheckBox CheckBox { get; set; }
		public string BlkType { get; set; }
		public string SortOrder { get; set; }
		public CheckBoxOrder(System.Windows.Forms.CheckBox checkbox, string blktype, string sortorder)
		{
			CheckBox = checkbox;
			BlkType = blktype;
			SortOrder = sortorder;
		}
	}
	/// <summary>
	/// A select entry has SelectCheckBox set and FollowCheckBox null, and a follow entry is the
	/// reverse. A KeyType longer than 3 characters is matched against a block's BlockKey, and a
	/// shorter one against its Blktype.
	/// </summary>
	public class CheckBoxControl
	{
		public string KeyType { get; set; }
		public string Name { get; set; }
		public bool Enable { get; set; }
		public System.Windows.Forms.CheckBox SelectCheckBox { get; set; }
		public System.Windows.Forms.CheckBox FollowCheckBox { get; set; }
		public CheckBoxControl(string keytype, string name, bool enable, System.Windows.Forms.CheckBox selectcheckbox, System.Windows.Forms.CheckBox followcheckbox)
		{
			KeyType = keytype;
			Name = name;
			Enable = enable;
			SelectCheckBox = selectcheckbox;
			FollowCheckBox = followcheckbox;
		}
	}
	public static class StackedSystemRoutines
	{ //- BSK Stacked Blocks
		/// <summary>
		/// Shared by MakeCheckBox, which fills it, and by the click and follower routines, which
		/// read it. PopulateBlockList clears it on each rebuild.
		/// </summary>
		public static List<CheckBoxControl> CheckBoxControls = new List<CheckBoxControl>();
		/// <summary>
		/// Starts null and must be assigned before UpdateFollowers(check, cbc) runs, because that
		/// method scans its Controls.
		/// </summary>
		public static GroupBox CheckBoxes = null;
		/// <summary>
		/// "F05" gives 5. A 3-character code whose last two characters don't parse gives 0, and any
		/// other length gives -1.
		/// </summary>
		public static short GetBlockIndex(string blktype)
		{ //Blocks Stacked - Get Block Number
			short result = -1;
			if (blktype.Length == 3)
			{
				if (!short.TryParse(blktype.Substring(1, 2), out result)) { result = 0; };
			}
			return result;
		}
		public static bool CheckForExtender(string code, char prefix)
		{
			// True only for the prefix followed by exactly two digits, e.g. "E12" with prefix 'E'.
			if (code.Length != 3) return false;
			if (code[0] != prefix) return false;
			if (!char.IsDigit(code[1])) return false;
			if (!char.IsDigit(code[2])) return false;
			return true;
		}
		/// <summary>
		/// Unlike the overload above, this accepts any two characters int.TryParse accepts, such as
		/// a sign. index is 0 whenever the result is false.
		/// </summary>
		public static bool CheckForExtender(string code, char prefix, out int index)
		{
			index = 0;
			if (code.Length != 3) return false;
			if (code[0] != prefix) return false;
			if (!int.TryParse(code.Substring(1, 2), out index)) return false;
			return true;
		}
		public static void UpdateFollowers(System.Windows.Forms.CheckBox check, CheckBoxControl cbc)
		{ //Blocks Stacked - Add Followers
			// Seeded with the clicked box's own state. Any checked matching box found below turns
			// it true, and nothing turns it back to false.
			bool found = check.Checked;
			foreach (CheckBoxControl c in CheckBoxControls)
			{
				// Only entries carrying cbc's name that own a follower box take part.
				if (c.Name != cbc.Name) continue;
				if (c.FollowCheckBox == null) continue;
				foreach (Control ctrl in CheckBoxes.Controls)
				{
					if (!(ctrl is System.Windows.Forms.CheckBox)) continue;
					System.Windows.Forms.CheckBox srcheck = ctrl as System.Windows.Forms.CheckBox;
					if (check == srcheck) continue;
					// Every checkbox in CheckBoxes needs an int Tag here, or the cast throws.
					int tag = (int)srcheck.Tag;
					if (tag < 0) continue;
					if (tag >= GlobalVar.AllBlocksAvailable.Count) continue;
					BlockRec wb = GlobalVar.AllBlocksAvailable[tag];
					string blkkey = wb.BlockKey;
					string blktype = wb.Blktype;
					if (c.KeyType.Length > 3)
					{
						if ((c.KeyType == blkkey) && srcheck.Checked) found = true;
					}
					else
					{
						if ((c.KeyType == blktype) && srcheck.Checked) found = true;
					}
				}
			}
			cbc.FollowCheckBox.Checked = found;
			// MakeCheckBox creates every entry with Enable false, so for those entries this only
			// checks or unchecks the follower and keeps it disabled.
			cbc.FollowCheckBox.Enabled = cbc.Enable & found;
		}
		/// <summary>
		/// Looks up the clicked box's block by its Tag. It then recomputes each follower entry
		/// keyed to that block's BlockKey (long keys) or Blktype (short keys).
		/// </summary>
		public static void UpdateFollowers(System.Windows.Forms.CheckBox check)
		{
			if (check == null) return;
			// A null Tag throws on this cast. A negative or out-of-range index returns without
			// changes.
			int tag = (int)check.Tag;
			if (tag < 0) return;
			if (tag >= GlobalVar.AllBlocksAvailable.Count) return;
			BlockRec wb = GlobalVar.AllBlocksAvailable[tag];
			string blkkey = wb.BlockKey;
			string blktype = wb.Blktype;
			foreach (CheckBoxControl c in CheckBoxControls)
			{
				if (c.FollowCheckBox == null) continue;
				string keytype = c.KeyType;
				if (!string.IsNullOrEmpty(keytype))
				{
					if (keytype.Length > 3)
					{
						if (keytype == blkkey) UpdateFollowers(check, c);
					}
					else
					{
						if (keytype == blktype) UpdateFollowers(check, c);
					}
				}
			}
		}
		public static void BlockCheck_Click(object sender, EventArgs e)
		{ //Blocks Stacked - Check Click
			if (sender is System.Windows.Forms.CheckBox)
			{
				System.Windows.Forms.CheckBox check = sender as System.Windows.Forms.CheckBox;
				if (check.Checked)
				{ //If checking a check box then uncheck other blocks in the same stack
				  // Set up names
					string bcode = "";
					string sname = "";
					// MakeCheckBox adds a box's select entry before its follow entry, and Name
					// equals the box text, so the first match is that box's select entry.
					foreach (CheckBoxControl c in CheckBoxControls)
					{
						if (c.Name == check.Text)
						{
							bcode = c.KeyType;
							sname = c.Name;
							break;
						}
					}
					if (!string.IsNullOrEmpty(bcode))
					{
						foreach (CheckBoxControl c in CheckBoxControls)
						{
							if (c.SelectCheckBox == null) continue;
							if (c.Name == sname) continue;
							// For the BSK_Stacked vendor every other selectable box is cleared.
							// Otherwise only boxes sharing the same key type are cleared, so one
							// block per type stays checked.
							if ((GlobalVar.VendorBlockID == TBlockID.BSK_Stacked) || (c.KeyType == bcode))
							{
								c.SelectCheckBox.Checked = false;
								// Setting Checked in code does not raise Click, so followers of
								// each cleared box are refreshed here explicitly.
								UpdateFollowers(c.SelectCheckBox);
							}
						}
					}
				}
				else
				{
				}
				// Runs for both checking and unchecking, so followers drop back when their source
				// block is cleared.
				UpdateFollowers(check);
			}
		}
		public static void UpdateCheckBoxes(GroupBox group)
		{ //Make sure all CheckBoxes followers are updated
			// Controls other than checkboxes are skipped.
			foreach (Control c in group.Controls) if (c is System.Windows.Forms.CheckBox) UpdateFollowers(c as System.Windows.Forms.CheckBox);
		}
	}
	public class BlockExtension
	{ //Handles the Extended Height Blocks
		public string BlkType { get; set; }
		public string DrawingName { get; set; }
		public double Depth { get; set; }
		public int CrossCount { get; set; }
		public BlockExtension(string blktype, string drawingname, double depth)
		{
			BlkType = blktype;
			DrawingName = drawingname;
			Depth = depth;
			// CrossCount always starts at zero; nothing in this class changes it.
			CrossCount = 0;
		}
	}
	public class BlockLayout
	{ //Used to record the block layout for any method of stacking
		public string BlkType { get; set; }
		public string BlkTypeOutside { get; set; }
		public string DrawingName { get; set; }
		public string LayerName { get; set; }
		public double LeftHeight { get; set; }
		public double RightHeight { get; set; }
		public double Rotation { get; set; }
		public PointD Location { get; set; }
		public double CutWidth { get; set; }
		public BlockLabelType LabelType { get; set; }
		public int ColumnIndex { get; set; }
		public int BlockIndex { get; set; }
		public string StackCode { get; set; }
		public long Handle { get; set; }
		public BlockLayout()
		{
			BlkType = ""; BlkTypeOutside = ""; DrawingName = ""; LayerName = "";
			LeftHeight = 0; RightHeight = 0; Rotation = 0; Location = new PointD(0, 0);
			// ColumnIndex and BlockIndex start at -1, and CutWidth keeps its default of 0.
			LabelType = BlockLabelType.Normal; ColumnIndex = -1; BlockIndex = -1;
			StackCode = ""; Handle = 0;
		}
		public BlockLayout(string btype, string dname, string lname, PointD location, BlockLabelType labeltype, string code)
		{
			// BlkTypeOutside starts equal to the block type until set separately.
			BlkType = btype; BlkTypeOutside = btype; DrawingName = dname; LayerName = lname; Location = location; CutWidth = 0; LabelType = labeltype;
			LeftHeight = 0; RightHeight = 0; Rotation = 0;
			ColumnIndex = -1; BlockIndex = -1;
			StackCode = code; Handle = 0;
		}
		public BlockLayout(string btype, string dname, string lname, PointD location, double width, BlockLabelType labeltype, string code)
		{
			BlkType = btype; BlkTypeOutside = btype; DrawingName = dname; LayerName = lname; Location = location; CutWidth = width; LabelType = labeltype;
			LeftHeight = 0; RightHeight = 0; Rotation = 0;
			ColumnIndex = -1; BlockIndex = -1;
			StackCode = code; Handle = 0;
		}
		public void LoadBlockLayoutData(cSaveItems items)
		{
			// A null items argument leaves every current value unchanged.
			if (items != null)
			{
				BlkType = items.GetValue("BlkType", "") ?? "";
				BlkTypeOutside = items.GetValue("BlkTypeOutside", "") ?? "";
				DrawingName = items.GetValue("DrawingName", "") ?? "";
				LayerName = items.GetValue("LayerName", "") ?? "";
				LeftHeight = items.GetValue("LeftHeight", 0);
				RightHeight = items.GetValue("RightHeight", 0);
				Rotation = items.GetValue("Rotation", 0);
				// Writes into the existing Location object instead of replacing it.
				Location.X = items.GetValue("LocationX", 0);
				Location.Y = items.GetValue("LocationY", 0);
				// The "Width" key holds CutWidth, matching SaveBlockLayoutData.
				CutWidth = items.GetValue("Width", 0);
				string stemp = items.GetEnumValue("LabelType", BlockLabelType.Normal.ToString());
				// Enum.Parse throws if the stored name is not a BlockLabelType member.
				LabelType = (BlockLabelType)Enum.Parse(typeof(BlockLabelType), stemp);
				ColumnIndex = items.GetValue("ColumnIndex", -1);
				BlockIndex = items.GetValue("BlockIndex", -1);
				StackCode = items.GetValue("StackCode", "") ?? "";
				// The 0L default selects the long overload, so Handle reads back as a long.
				Handle = items.GetValue("Handle", 0L);
			}
		}
		/// <summary>
		/// The keys must stay identical to those read in LoadBlockLayoutData for a saved layout to
		/// load back.
		/// </summary>
		public void SaveBlockLayoutData(cSaveItems items)
		{
			items.AddValue("BlkType", BlkType);
			items.AddValue("BlkTypeOutside", BlkTypeOutside);
			items.AddValue("DrawingName", DrawingName);
			items.AddValue("LayerName", LayerName);
			items.AddValue("LeftHeight", LeftHeight);
			items.AddValue("RightHeight", RightHeight);
			items.AddValue("Rotation", Rotation);
			items.AddValue("LocationX", Location.X);
			items.AddValue("LocationY", Location.Y);
			items.AddValue("Width", CutWidth);
			items.AddEnumValue("LabelType", LabelType.ToString());
			items.AddValue("ColumnIndex", ColumnIndex);
			items.AddValue("BlockIndex", BlockIndex);
			items.AddValue("StackCode", StackCode);
			items.AddValue("Handle", Handle);
		}
	}
	public abstract class BlockSystem
	{
		public Design Design;
		public abstract string SectionStackCode(double designht);
		public abstract void CreateLayoutBlocks(Section section, double textHt, bool drawAll);
		public abstract void SystemLayout(TCalcMode calc);
		protected BlockSystem()
		{
			Design = null;
		}
		protected BlockSystem(Section section, bool gravity)
		{
			Design = null;
			// Sets the global gravity flag as a side effect, before the design is chosen.
			GlobalVar.Gravity = gravity;
			// Picks a gravity or reinforced design class for each listed method. For any other
			// method, Design stays null.
			if (section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
			{
				if (gravity) Design = new GravityNCMA97(section); //The NCMA code for gravity uses 1997 equations
				else Design = new ReinDesignNCMA09(section);
			}
			else if (section.DesignMethod == TDesignMethod.AASHTO_2002)
				if (gravity) Design = new GravityAASHTO96(section);
				else Design = new ReinDesignAASHTO2002(section);
			else if (section.DesignMethod == TDesignMethod.AASHTO_LRFD_2012)
				if (gravity) Design = new GravityLRFD2012Design(section);
				else Design = new ReinDesignAASHTOLRFD2012(section);
			else if (section.DesignMethod == TDesignMethod.AASHTO_LRFD_2014)
				if (gravity) Design = new GravityLrfd2014Design(section);
				else Design = new ReinDesignAASHTOLRFD2014(section);
			else if (section.DesignMethod == TDesignMethod.AASHTO_LRFD_2020)
				if (gravity) Design = new GravityLrfd2020Design(section);
				else Design = new ReinDesignAASHTOLRFD2020(section);
			else if (section.DesignMethod == TDesignMethod.CAN_CSA_S6)
				if (gravity) Design = new GravityCsa2012Design(section);
				else Design = new ReinDesignCSA2012LRFD(section);
		}
		public virtual PointF GetPoint(MyCAD image, PointF offset, float x, float y)
		{
			// Adds the offset to the Util.ft_in values and flips y against image.Height. For
			// example, height 500, ft_in(y) of 100 and offset.Y of 10 give a screen y of 390.
			PointF result = new PointF((float)(Util.ft_in(x) + offset.X), (float)(image.Height - (Util.ft_in(y) + offset.Y)));
			return result;
		}
	}
	/// <summary>
	/// Holds the geometry of one stack for the stacked-block command. TopPoints and BottomPoints
	/// start empty, while BlockLayouts stays null until assigned.
	/// </summary>
	public class BSKStackedStackCodeRecord
	{ //Used by BSK Blocks Stacked - Stacks library and command and users
		public bool Inches, Millimeters;
		public double BlockHeight, BlockWidth, VerticalOffset;
		public double TopBlockOffset, TopBlockHeight, OverlapOffset;
		public double LeftX, RightX;                             //X points this can increment in an irregular wall in command
		public double LeftYTop, LeftYTop2, CenterYTop, RightYTop, RightYTop2;
		public double LeftYBase, LeftYBase2, RightYBase, RightYBase2, MinBase;
		public bool InsideCornerLeft, InsideCornerRight;
		public bool OutsideCornerLeft, OutsideCornerRight;
		public int Index; public bool First, Last;
		public bool Spacer, Column; public double Bottom, PrevY; public string StackCode;
		public double TopStackY, BottomStackY;
		public double SHeight, DesignHeight, LeftSHeight, RightSHeight;
		//' x,y points to collect global top and bottom stack points
		public List<PointD> TopPoints = new List<PointD>();      //Top of blocks
		public List<PointD> BottomPoints = new List<PointD>();   //Bottom of cut off blocks
		public List<BlockLayout> BlockLayouts; //Used in BSK Blocks Stacked command
	}
	/// <summary>
	/// Library routines used by BSK Blocks Stacked.. checkboxes and other things directly related to that system.
	/// </summary>
	public static class BSKStackedRoutines
	{
		public static BSKTagRecord Tags;
		public static GroupBox ButtonBox1 = null;
		public static GroupBox ButtonBox2 = null;
		public static List<CheckBoxOrder> CheckBoxOrders = new List<CheckBoxOrder>();
		/// <summary>
		/// Requires ButtonBox1 to be set, since it both measures the text and receives the box.
		/// Every box is given a select entry, and a box with a follow type also gets a follow
		/// entry.
		/// </summary>
		private static void MakeCheckBox(string name, string order, int tag, int offset, string btype, string select, string follow)
		{ //X - BSK Stacked
			string text = name;
			System.Windows.Forms.CheckBox cb = new System.Windows.Forms.CheckBox();
			SizeF sz;
			// Measures the text wrapped at 495 pixels to get the box height.
			using (Graphics g = ButtonBox1.CreateGraphics()) { sz = g.MeasureString(text, cb.Font, 495); cb.Text = text; cb.Height = (int)Math.Ceiling(sz.Height); ; }
			cb.Text = text;
			cb.AutoSize = true;
			int height;
			// The base y is 1.3 times the measured height. For example, a height of 13 gives 16.9,
			// which rounds to 17, and the box is placed at (offset + 8, 17) before
			// PopulateBlockList scales y.
			height = Convert.ToInt32(1.3 * cb.Height);
			cb.Location = new Point(offset + height / 2, height);
			cb.Name = text;
			cb.Size = new Size(66, 17);
			// An "INV" box is hidden and left out of the sort list, so it keeps its unscaled
			// position.
			if (order == "INV") cb.Visible = false;
			else CheckBoxOrders.Add(new CheckBoxOrder(cb, btype, order)); //Only used to sort with for display 
			cb.UseVisualStyleBackColor = true;
			cb.Checked = false;
			// The Tag is the position in the blocks list given to PopulateBlockList. Follower code
			// and SetBSKStackedBlockAvailable read it as an index into
			// GlobalVar.AllBlocksAvailable, so the two lists must line up.
			cb.Tag = tag; //Tag == Index in the block list == 0-based
			if (!string.IsNullOrEmpty(select))
			{
				CheckBoxControl cbcsel = new CheckBoxControl(select, name, false, cb, null);
				StackedSystemRoutines.CheckBoxControls.Add(cbcsel);
			}
			// A box with no follow type is user-clickable. A follower is disabled and never wired
			// to Click, so only UpdateFollowers changes its state.
			if (string.IsNullOrEmpty(follow))
			{
				cb.Enabled = true;
				cb.Click += new System.EventHandler(StackedSystemRoutines.BlockCheck_Click);
			}
			else
			{
				cb.Enabled = false;
				CheckBoxControl cbcfol = new CheckBoxControl(follow, name, false, null, cb);
				StackedSystemRoutines.CheckBoxControls.Add(cbcfol);
			}
			ButtonBox1.Controls.Add(cb); //There is a special ButtonBox for BSK Stacked, so there's no confusion
		}
		public static void PopulateBlockList(GroupBox grpbox1, GroupBox grpbox2, List<WallBlocks> blocks)
		{ //X - BSK Stacked
			// Clears both groups and the shared lists first, so rebuilding does not duplicate
			// boxes or control entries.
			ButtonBox1 = grpbox1;
			ButtonBox2 = grpbox2;
			ButtonBox1.Controls.Clear();
			ButtonBox2.Controls.Clear();
			int count = 0;
			CheckBoxOrders.Clear();
			StackedSystemRoutines.CheckBoxControls.Clear();
			for (int i = 0; i < blocks.Count; i++)
			{
				var block = blocks[i];
				// Stops at the first blank BlockName; later entries are ignored.
				if (block.BlockName == "") break; //End of the list
				// Blktype must be at least 3 characters, or Substring throws.
				string blkcode = block.Blktype.Substring(0, 3);
				string desc = block.LongName;
				MakeCheckBox(block.LongName, block.SortOrder, i, 0, blkcode, blkcode, block.BlkTypeFollow);
			}

			// Compares order strings as text, so "10" sorts before "9".
			CheckBoxOrders.Sort((p1, p2) => p1.SortOrder.CompareTo(p2.SortOrder));
			foreach (var item in CheckBoxOrders)
			{
				int x = item.CheckBox.Location.X;
				int y = item.CheckBox.Location.Y;
				// Multiplies each box's base y by its rank. With a base of 17, the third box lands
				// at y 51.
				item.CheckBox.Location = new Point(x, (count = count + 1) * y);
			}
		}
		private static int AssignBlock(WallBlocks wb)
		{
			GlobalVar.BlocksAvailable.Add(wb);
			// The returned value is the position of the newly appended block.
			return GlobalVar.BlocksAvailable.Count - 1; //returns the index
		}
		public static void SetBSKStackedBlockAvailable(GroupBox group)
		{ //X - BSK Stacked
		  //Find the checked stretcher block available on the wall
		  //The index of the block is inserted into the appropriate BSKTagRecord field
			Tags.F00 = -1;

			int count = GlobalVar.AllBlocksAvailable.Count;
			for (int i = 0; i < group.Controls.Count; i++)
			{
				int index = -1;
				if (group.Controls[i] is System.Windows.Forms.CheckBox)
				{
					System.Windows.Forms.CheckBox check = group.Controls[i] as System.Windows.Forms.CheckBox;
					// Unchecked boxes and boxes without a Tag keep index -1 and are skipped by the
					// range check.
					if (check.Checked && check.Tag != null) index = (int)check.Tag;
				}
				if (index >= 0 && index < count)
				{
					WallBlocks wb = GlobalVar.AllBlocksAvailable[index];
					if (wb.Blktype == "F00")
					{ //Special Block - Stretcher
						// Only the first checked F00 block is appended and recorded, since the
						// method returns immediately after it.
						Tags.F00 = AssignBlock(wb);
						return;
					}
				}
			}
		}
	}
}
