using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace devDept.CustomControls
{
    /// <summary>
    /// TreeView where Ctrl+click adds or removes nodes to a multiple selection; a plain click selects one node.
    /// </summary>
    public class MultiSelectTreeView : TreeView
    {
        private readonly List<TreeNode> _selectedNodes = new List<TreeNode>();

        /// <summary>Value first proposed by the value input dialogs opened from the trees.</summary>
        public static readonly decimal DefaultInput = 10.0M;

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if (_selectedNodes.Contains(e.Node)) Deselect(e.Node);
                    else Select(e.Node);
                }
                else
                {
                    while (_selectedNodes.Count > 0) Deselect(_selectedNodes[0]);
                    Select(e.Node);
                }
            }
            base.OnNodeMouseClick(e);
        }

        private void Select(TreeNode node)
        {
            _selectedNodes.Add(node);
            node.BackColor = SystemColors.Highlight;
            node.ForeColor = SystemColors.HighlightText;
        }

        private void Deselect(TreeNode node)
        {
            _selectedNodes.Remove(node);
            node.BackColor = BackColor;
            node.ForeColor = ForeColor;
        }
    }
}
