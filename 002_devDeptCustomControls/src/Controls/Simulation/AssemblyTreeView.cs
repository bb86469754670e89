using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace devDept.CustomControls.Controls.Simulation
{
    /// <summary>
    /// Tree of a workspace's entities: block references show the entities of their block below them.
    /// Selecting a node selects its entity in the workspace; the context menu hides or shows it.
    /// </summary>
    public class AssemblyTreeView : MultiSelectTreeView
    {
        public Eyeshot.Control.Design Workspace { get; set; }

        /// <summary>While true, <see cref="PopulateTree"/> leaves the tree as it is.</summary>
        public bool SuspendPopulate { get; set; }

        public void PopulateTree(IList<Entity> entities, TreeNode parent = null)
        {
            if (SuspendPopulate) return;
            if (parent == null) Nodes.Clear();
            var nodes = parent == null ? Nodes : parent.Nodes;
            foreach (var entity in entities)
            {
                var node = new TreeNode(NodeText(entity)) { Tag = entity };
                nodes.Add(node);
                // A block reference lists the entities of its block.
                if (entity is BlockReference br && Workspace != null && Workspace.Blocks.Contains(br.BlockName))
                    PopulateTree(Workspace.Blocks[br.BlockName].Entities, node);
            }
        }

        private static string NodeText(Entity entity)
        {
            var text = entity is BlockReference br ? $"{br.BlockName} (BlockReference)" : entity.GetType().Name;
            return string.IsNullOrEmpty(entity.MaterialName) ? text : $"{text} [{entity.MaterialName}]";
        }

        public void InitializeContextMenu()
        {
            var hideShow = new ToolStripMenuItem("Hide/Show", null, (s, e) =>
            {
                if (SelectedNode?.Tag is Entity entity)
                {
                    entity.Visible = !entity.Visible;
                    SelectedNode.ForeColor = entity.Visible ? ForeColor : System.Drawing.SystemColors.GrayText;
                    Workspace?.Entities.Regen();
                    Workspace?.Invalidate();
                }
            });
            ContextMenuStrip = new ContextMenuStrip { Items = { hideShow } };
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Only top-level entities are selectable in the workspace; the others belong to a block.
            if (Workspace != null && e.Node.Tag is Entity entity && e.Node.Parent == null)
            {
                Workspace.Entities.ClearSelection();
                entity.Selected = true;
                Workspace.Invalidate();
            }
            base.OnAfterSelect(e);
        }
    }
}
