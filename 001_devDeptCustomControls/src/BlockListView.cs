/*
 * Shows the blocks of an Eyeshot Design environment as rows in a Windows Forms details list,
 * giving each block's name, units, base point and whether it is in use. Assigning Environment
 * calls SyncBlocks, which rebuilds every row. Usage is found by walking block references from the
 * top-level entities down through the blocks they reference. After each rebuild the first row is
 * selected, and SelectedItem returns the single selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using System.Windows.Forms;

namespace devDept.CustomControls
{
    public class BlockListView : ListView
    {
        private Eyeshot.Control.Design _environment;
        /// <summary>
        /// Names of blocks reached from the environment's entities, plus the root block; a new set
        /// is built on each sync.
        /// </summary>
        private HashSet<string> _usedBlocksName;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Eyeshot.Control.Design Environment
        {
            get { return _environment; }
            set
            {
                _environment = value;
                // Any assignment, even of null, rebuilds the list at once; with null the list is
                // left empty.
                SyncBlocks();
            }
        }

        public BlockListView()
        {
            // Setting columns
            ColumnHeader columnName = new ColumnHeader();
            ColumnHeader columnUnits = new ColumnHeader();
            ColumnHeader columnBasePoint = new ColumnHeader();
            ColumnHeader columnIsUsed = new ColumnHeader();
            columnName.Text = "Name";
            columnName.Width = 150;
            columnUnits.Text = "Unit";
            columnUnits.Width = 60;
            columnBasePoint.Text = "BasePoint";
            columnBasePoint.Width = 60;
            columnIsUsed.Text = "In Use";
            columnIsUsed.Width = 60;
            Columns.AddRange(new ColumnHeader[] { columnName, columnUnits, columnBasePoint, columnIsUsed });

            // List view properties
            HideSelection = false;
            MultiSelect = false;
            UseCompatibleStateImageBehavior = false;
            View = View.Details;
            _environment = null;
        }

        public void SyncBlocks()
        {
            // Clearing the items
            this.Items.Clear();

            if (Environment != null)
            {
                // Finding used blocks
                _usedBlocksName = new HashSet<string>();
                // The root block is counted as used even though no reference points to it.
                _usedBlocksName.Add(_environment.Blocks.RootBlockName); // Block root is always used
                IsUsed(_environment.Entities);

                for (int i = 0; i < _environment.Blocks.Count; i++)
                {
                    Eyeshot.Block block = _environment.Blocks[i];
                    ListViewItem item = new ListViewItem(block.Name, i);
                    item.SubItems.Add(block.Units.GetDisplayName());
                    item.SubItems.Add(block.BasePoint.ToString());
                    // Writes the In Use column as the text True or False.
                    item.SubItems.Add(_usedBlocksName.Contains(block.Name).ToString());

                    this.Items.Add(item);
                }
            }

            if (Items.Count > 0)
                Items[0].Selected = true;

            this.Invalidate();
        }

        private void IsUsed(IList<Entity> enList)
        {
            foreach (Entity en in enList)
            {
                if (en is BlockReference)
                {
                    BlockReference br = (BlockReference)en;
                    // Add returns false for a name already in the set, so each block is scanned at
                    // most once and mutual references end: if A references B and B references A,
                    // the walk goes A, then B, then stops.
                    if (_usedBlocksName.Add(br.BlockName))
                    {
                        IsUsed(_environment.Blocks[br.BlockName].Entities);
                    }
                }
            }
        }

        public ListViewItem SelectedItem
        {
            // With MultiSelect off there is at most one selection; when there is none this returns
            // null.
            get { return SelectedItems != null && SelectedItems.Count > 0 ? SelectedItems[0] : null; }
        }
    }
}
