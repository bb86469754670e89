/*
 * Provides a WinForms editor that works on a copy of a Design. OnLoad builds the copy with
 * ObjectCloner.CopyDesign and shows it in the left split panel. The copy is written back to the
 * original only when the Save button runs Ok_Button_Click. The tree on the right mirrors the
 * copy's viewports and their UI elements. Its context-menu handlers find their target by parsing
 * the number at the end of node texts such as "Viewport 2" or "Legend 3", so node order and
 * numbering must stay in step with the viewport collection and the element arrays. Tree clicks set
 * the active viewport, and workspace notifications select the matching node back.
 */
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using ToolBar = devDept.Eyeshot.Control.ToolBar;
using ToolBarButton = devDept.Eyeshot.Control.ToolBarButton;
using ViewCubeIcon = devDept.Eyeshot.Control.ViewCubeIcon;
using ProgressBar = devDept.Eyeshot.Control.ProgressBar;
using Label = devDept.Eyeshot.Control.Labels.Label;
using TreeView = System.Windows.Forms.TreeView;
using Point = System.Drawing.Point;

namespace devDept.Eyeshot.Designer
{
    /// <summary>Designer form for the <see cref="Workspace"/> class.</summary>
    public partial class VisualControlDesigner : Form
    {
        /// <summary>
        /// Editable workspace created in InitializeVisualControl and hosted in the left split
        /// panel. Every tree edit acts on it, and the Design property exposes it as a Design.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DesignWorkspace visibleControl;

        /// <summary>
        /// Design passed to the constructor. OnLoad reads it to seed the copy, and Ok_Button_Click
        /// overwrites it from the copy.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Design _mainControl;

        /// <summary>
        /// Owns the two image lists created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IContainer components;

        /// <summary>
        /// Node texts double as addresses: handlers parse the trailing number of "Viewport N",
        /// "Legend N" and similar texts to index into the viewport collection and the element
        /// arrays.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TreeView treeView1;

        /// <summary>
        /// Enabled by RefreshDeleteToolButton for the root and folder nodes. Its click handler
        /// dispatches on the kind of the selected node.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.Button addButton;

        /// <summary>
        /// Bound to button2_Click, which removes the selected viewport or element.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.Button deleteButton;

        /// <summary>
        /// Hidden and bound to AddNewElement.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.Button editButton;

        /// <summary>
        /// Bound to CopyNewlement. It is enabled only for viewport nodes and single item nodes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.Button copyButton;

        /// <summary>
        /// Labeled "Save". It copies the edited workspace back to the original without closing the
        /// form.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.Button okButton;

        /// <summary>
        /// Cancel button. Its DialogResult closes a modally shown form without copying anything
        /// back.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.Button button3;

        /// <summary>
        /// OK button. It only sets DialogResult.OK on a modally shown form; the copy back to the
        /// original is done by the Save button.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.Button button2;

        /// <summary>
        /// Panel1 hosts the workspace, and the fixed Panel2 holds the tree and the tool buttons.
        /// Its splitter distance is rescaled in InitializeVisualControl.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.SplitContainer splitContainer;

        /// <summary>
        /// Images for the tool buttons, picked by each button's ImageIndex.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.ImageList buttonsImageList;

        /// <summary>
        /// Tree icons. The indices passed to AddNode refer to this list, for example 6 for a
        /// viewport, 8 for a folder and 11 for the progress bar.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private global::System.Windows.Forms.ImageList treeImageList;

        /// <summary>Initializes the designer for the given design.</summary>
        /// <param name="design">The design.</param>
        public VisualControlDesigner(Design design)
        {
            // The original is only stored here; the copy is not built until OnLoad.
            _mainControl = design;

            this.InitializeComponent();
        }

        /// <summary>Changes the size with autoscale.</summary>
        void ScaleVisualControlDesigner()
        {
            // The workspace size is captured before AdjustScalingLevel rescales the form and
            // restored afterwards, so the form is rescaled while the workspace keeps its design
            // size.
            Size visibleControlSize = visibleControl.GetDesignSize();

            PresetManager.AdjustScalingLevel(this);

            visibleControl.SetDesignSize(visibleControlSize);
        }

        /// <summary>
        /// Builds the workspace copy, scales the form, clones the original into the copy, and
        /// attaches the root context menu. It then builds the tree and repaints.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The workspace must exist before scaling and copying, since both read visibleControl.
            this.InitializeVisualControl();

            this.ScaleVisualControlDesigner();

            // Updates stay suspended while the original's settings and viewports are cloned in.
            // The viewport rectangles are then recomputed for the copied layout.
            visibleControl.SetSuspendUpdate(true);

            // With no viewports in the original nothing is copied. InitializeVisualControl has
            // already emptied the copy's viewport list in that case.
            if (_mainControl.Viewports.Count > 0)
            {
                ObjectCloner.CopyDesign(_mainControl, Design);
                visibleControl.UpdateViewportsSizeAndLocation();
            }

            visibleControl.SetSuspendUpdate(false);

            // The root "Workspace" node comes from InitializeComponent. Its menu offers preset
            // loading and adding a viewport.
            TreeNode rootNode = treeView1.Nodes[0];
            rootNode.ContextMenuStrip = new ContextMenuStrip();
            // On OK, the preset's theme is applied to the copy. The root's children are cleared
            // before RefreshTreeRoot rebuilds them, because RefreshTreeRoot only adds nodes.
            rootNode.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Load preset...", IconCatalog.GetPropertyImage(), (object sender, EventArgs args) => {
                var preset = new PresetManager(Design);

                PresetManager.AdjustScalingLevel(preset);

                if (preset.ShowDialog() == DialogResult.OK)
                {
                    preset.SetTheme(Design);
                    RefreshVisibleControl();
                    
                    treeView1.Nodes[0].Nodes.Clear();

                    RefreshTreeRoot();
                }
            }));

            // Routes to AddViewportHandler, which appends a new default viewport.
            rootNode.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Manage worksapce...", IconCatalog.GetPropertyImage(), new EventHandler(AddViewport_Click)));

            // Adds 4 pixels to the default row height.
            treeView1.ItemHeight += 4;

            // The tree is built only after the copy holds its final viewports, since node
            // numbering follows the viewport collection.
            RefreshTreeRoot();

            RefreshVisibleControl();

            this.BringToFront();

            this.Refresh();
        }

        /// <summary>
        /// Called after every edit: recomputes UI element layout in the workspace copy and repaints
        /// it.
        /// </summary>
        private void RefreshVisibleControl()
        {
            visibleControl.UpdateUserInterfaceElements();
            visibleControl.Invalidate();
        }

        /// <summary>
        /// Root context-menu entry that appends a viewport.
        /// </summary>
        private void AddViewport_Click(object sender, EventArgs e)
        {
            AddViewportHandler();
        }

        /// <summary>
        /// Builds the root's children by adding the ProgressBar node first, then inserting each
        /// viewport subtree ahead of it, numbered from 1. Two viewports give "Viewport 1",
        /// "Viewport 2", "ProgressBar". Selecting the active viewport relies on root child k being
        /// viewport k.
        /// </summary>
        private void RefreshTreeRoot()
        {
            CreateWorkspaceTree();

            for (int i = 0; i < visibleControl.GetViewports().Count; i++)
                CreateViewportsTree(visibleControl.GetViewports()[i], i + 1);

            treeView1.ExpandAll();

            if (visibleControl.GetActiveViewportIndex() >= 0)
                treeView1.SelectedNode = treeView1.Nodes[0].Nodes[visibleControl.GetActiveViewportIndex()];
        }

        /// <summary>
        /// The new viewport's position equals the count before the add, for example 2 when two
        /// viewports already exist.
        /// </summary>
        private void AddViewportHandler()
        {
            int vpIndex = visibleControl.GetViewports().Count;

            visibleControl.GetViewports().Add(new Viewport());

            AddViewport(vpIndex);

            RefreshVisibleControl();
        }

        /// <summary>
        /// Switches the workspace to its automatic layout for the new count. It builds the subtree
        /// for the last viewport in the collection, numbered by the collection count, so callers
        /// must append the viewport first.
        /// </summary>
        private void AddViewport(int vpIndex)
        {
            visibleControl.LayoutMode = visibleControl.GetAutoLayoutMode();

            CreateViewportsTree(visibleControl.GetViewports()[visibleControl.GetViewports().Count - 1], visibleControl.GetViewports().Count);

            treeView1.ExpandAll();
        }

        /// <summary>
        /// Adds the ProgressBar node as the last child of the root. CreateViewportsTree later
        /// inserts viewport nodes ahead of it.
        /// </summary>
        private void CreateWorkspaceTree()
        {
            TreeNode rootNode = treeView1.Nodes[0];

            TreeNode nProgressBar = AddNode(rootNode.Nodes, "ProgressBar", 11);
            nProgressBar.ContextMenuStrip = new ContextMenuStrip();
            nProgressBar.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetProgressBarImage(), new EventHandler(ShowProgressBarProperties)));
        }

        private void CreateViewportsTree(Viewport vp, int index)
        {
            TreeNode rootNode = treeView1.Nodes[0];

            TreeNode nViewport;
            // Inserted at Count - 1, just before the ProgressBar node, so viewport nodes keep the
            // order of the viewport collection.
            nViewport = AddNode(rootNode.Nodes, "Viewport " + index.ToString(), 6, rootNode.Nodes.Count - 1);
            nViewport.ContextMenuStrip = new ContextMenuStrip();
            nViewport.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetPropertyImage(), new EventHandler(EditViewport)));
            nViewport.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove", IconCatalog.GetDeleteImage(), new EventHandler(DeleteViewport)));


            // Folder nodes such as "ToolBars" carry only an Add entry. Their handlers take the
            // viewport from the folder's parent node.
            TreeNode nToolBar = AddNode(nViewport.Nodes, "ToolBars", 8);
            nToolBar.ContextMenuStrip = new ContextMenuStrip();
            nToolBar.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add", IconCatalog.GetToolBarImage(), new EventHandler(viewport_AddToolBar_Click)));

            // Children are numbered from 1, matching GetIndexFromToolBarNodeText, which subtracts
            // one.
            for (int tBarIndex = 0; tBarIndex < vp.ToolBars.Length; tBarIndex++)
            {
                TreeNode n3 = AddNode(nToolBar.Nodes, "Tool bar " + (tBarIndex + 1).ToString(), 1);

                n3.ContextMenuStrip = new ContextMenuStrip();
                n3.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetToolBarImage(), new EventHandler(EditTBar)));
                n3.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove", IconCatalog.GetDeleteImage(), new EventHandler(DeleteTBar)));
            }


            // Single-instance elements get only an Edit entry, and their handlers read the
            // viewport from the selected node's parent.
            TreeNode nViewCubeIcon = AddNode(nViewport.Nodes, "ViewCubeIcon", 2);
            nViewCubeIcon.ContextMenuStrip = new ContextMenuStrip();
            nViewCubeIcon.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetViewCubeImage(), new EventHandler(EditViewCubeIcon)));


            TreeNode nCoordIcon = AddNode(nViewport.Nodes, "CoordinateSystemIcon", 3);
            nCoordIcon.ContextMenuStrip = new ContextMenuStrip();
            nCoordIcon.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetCoordinateSystemImage(), new EventHandler(EditCoordinateSystemIcon)));

            
            TreeNode nHistogram = AddNode(nViewport.Nodes, "Histogram", 12);
            nHistogram.ContextMenuStrip = new ContextMenuStrip();
            nHistogram.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetHistogramImage(), new EventHandler(EditHistogram)));


            TreeNode nOriginSymbol = AddNode(nViewport.Nodes, "OriginSymbols", 8);
            nOriginSymbol.ContextMenuStrip = new ContextMenuStrip();
            nOriginSymbol.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add", IconCatalog.GetOriginSymbolImage(), new EventHandler(AddOriginSymbolHandler)));

            for (int oSymbolIndex = 0; oSymbolIndex < vp.OriginSymbols.Length; oSymbolIndex++)
            {
                TreeNode n7 = AddNode(nOriginSymbol.Nodes, "Symbol " + (oSymbolIndex + 1).ToString(), 4);

                n7.ContextMenuStrip = new ContextMenuStrip();
                n7.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetOriginSymbolImage(), new EventHandler(EditOriginSymbol)));
                n7.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove", IconCatalog.GetDeleteImage(), new EventHandler(DeleteOriginSymbol)));
            }


            // Item names use "Legend " with a trailing space, which lets GetElementName tell them
            // apart from this "Legends" folder.
            TreeNode nLegend = AddNode(nViewport.Nodes, "Legends", 8);

            nLegend.ContextMenuStrip = new ContextMenuStrip();
            nLegend.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add", IconCatalog.GetLegendImage(), new EventHandler(AddLegendHandler)));

            for (int lIndex = 0; lIndex < vp.Legends.Length; lIndex++)
            {
                TreeNode n5 = AddNode(nLegend.Nodes, "Legend " + (lIndex + 1).ToString(), 5);

                n5.ContextMenuStrip = new ContextMenuStrip();
                n5.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetLegendImage(), new EventHandler(EditLegendHandler)));
                n5.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove", IconCatalog.GetDeleteImage(), new EventHandler(DeleteLegend)));
            }

            // The folder is labeled "Layouts", which GetElementName maps to NodeKind.Grids. Its
            // children are named "Grid N".
            TreeNode nGrid = AddNode(nViewport.Nodes, "Layouts", 8); //grid

            nGrid.ContextMenuStrip = new ContextMenuStrip();
            nGrid.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Add", IconCatalog.GetGridImage(), new EventHandler(AddGridHandler)));

            for (int gridIndex = 0; gridIndex < vp.Grids.Length; gridIndex++)
            {
                TreeNode n9 = AddNode(nGrid.Nodes, "Grid " + (gridIndex + 1).ToString(), 10);

                n9.ContextMenuStrip = new ContextMenuStrip();
                n9.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetGridImage(), new EventHandler(EditGridHandler)));
                n9.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove", IconCatalog.GetDeleteImage(), new EventHandler(DeleteGridHandler)));
            }


            // GetElementName has no prefix for "ScaleBar", so it classifies this node as
            // Workspace. Only the context menu edits it.
            TreeNode nScaleBar = AddNode(nViewport.Nodes, "ScaleBar", 13);
            nScaleBar.ContextMenuStrip = new ContextMenuStrip();
            nScaleBar.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", IconCatalog.GetScaleBarImage(), new EventHandler((object sender, EventArgs args) => {
                // The selected node is the ScaleBar node, so its parent is the viewport node.
                var scaleBarViewport = visibleControl.GetViewports()[GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text)];
                DialogHost.ShowModal<ScaleBar>(new UIElementDesignerForm<ScaleBar>(scaleBarViewport, scaleBarViewport.ScaleBar, _mainControl.Site));
                RefreshVisibleControl();
            })));
        }

        /// <summary>
        /// Returns a copy of the array without the element named by the selected node, removes that
        /// node from its parent, and renames the remaining siblings so the numbers stay contiguous.
        /// With three legends and "Legend 2" selected, index 1 is dropped, the result holds
        /// elements 0 and 2, and the siblings become "Legend 1" and "Legend 2". The array must not
        /// be empty.
        /// </summary>
        private T[] DeleteFromArray<T>(T[] array, string text) where T : new()
        {
            int indexDeleted = GetIndexFromNodeText(treeView1.SelectedNode.Text, text);
            T[] result = new T[array.Length - 1];
            int j = 0;

            for (int i = 0; i < array.Length; i++)
            {
                if (i != indexDeleted)
                {
                    result[j] = array[i];
                    j++;
                }
            }

            // Renumbering is required because handlers derive array indices from node text, not
            // node position.
            TreeNode nViewport = treeView1.SelectedNode.Parent;
            nViewport.Nodes.RemoveAt(indexDeleted);

            //rename els
            for (int i = 0; i < nViewport.Nodes.Count; i++)
                nViewport.Nodes[i].Text = text + " " + (i + 1).ToString();

            return result;
        }

        /// <summary>
        /// Skips the prefix plus one space, parses the rest and converts it to a zero-based index.
        /// For example, "Tool bar 3" with prefix "Tool bar" is read from position 9, giving "3",
        /// and returns 2. Text with no number after the prefix makes the parse throw.
        /// </summary>
        private int GetIndexFromNodeText(string nodeText, string itemText)
        {
            return Convert.ToInt32(nodeText.Substring(itemText.Length + 1)) - 1;
        }

        /// <summary>
        /// Returns -1 when the root has a single child, meaning only the ProgressBar node and no
        /// viewport nodes. Otherwise parses "Viewport N".
        /// </summary>
        private int GetIndexFromNodeText(string nodeText)
        {
            if (treeView1.Nodes[0].Nodes.Count == 1)
                return -1;

            return GetIndexFromNodeText(nodeText, "Viewport");
        }

        /// <summary>
        /// Grid items are parsed with a prefix produced by StringDecoder. It must equal the part of
        /// the grid node names before the number.
        /// </summary>
        private int GetIndexFromGridNodeText(string nodeText)
        {
            return GetIndexFromNodeText(nodeText, StringDecoder.Decode(871568236));
        }

        /// <summary>
        /// The selected node is a grid item, its parent is the "Layouts" folder, and its
        /// grandparent is the viewport node.
        /// </summary>
        private void EditGridHandler(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);
            int gridIndex = GetIndexFromGridNodeText(treeView1.SelectedNode.Text);

            var grid = visibleControl.GetViewports()[vpIndex].Grids[gridIndex];

            DialogHost.ShowModal<Grid>(new UIElementDesignerForm<Grid>(visibleControl.GetViewports()[vpIndex], grid, _mainControl.Site));

            RefreshVisibleControl();
        }

        /// <summary>
        /// Runs from the "Layouts" folder, so the parent node is the viewport.
        /// </summary>
        private void AddGridHandler(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);
            AddGrid(vpIndex, new Grid());
            RefreshVisibleControl();
        }

        /// <summary>
        /// Returns a new array one element longer with the item at the end. It also adds a child
        /// under the selected node named after the new length, with Edit and "Remove from" entries.
        /// Two existing items with text "Legend" give a node "Legend 3". The selected node must be
        /// the folder the item belongs to.
        /// </summary>
        private T[] InsertInArray<T>(T[] oldArray, T item, string text, Bitmap bitmap, int iconIndex, EventHandler editHandler, EventHandler removeHandler) where T : new()
        {
            T[] newArray = new T[oldArray.Length + 1];
            Array.Copy(oldArray, newArray, oldArray.Length);

            newArray[newArray.Length - 1] = item;

            TreeNode nToolBar = AddNode(treeView1.SelectedNode.Nodes, text + " " + newArray.Length.ToString(), iconIndex);

            nToolBar.ContextMenuStrip = new ContextMenuStrip();
            nToolBar.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Edit...", bitmap, editHandler));
            nToolBar.ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove from " + text, IconCatalog.GetRemoveImage(), removeHandler));

            return newArray;
        }

        /// <summary>
        /// The selected node is the viewport node itself.
        /// </summary>
        private void EditViewport(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Text);

            var viewportEditor = new ElementEditor<Viewport>(visibleControl.GetViewports()[vpIndex], _mainControl.Site);
            viewportEditor.ShowDialog();

            RefreshVisibleControl();
        }

        /// <summary>
        /// Appends at the end of the collection.
        /// </summary>
        private TreeNode AddNode(TreeNodeCollection nodes, string text, int imageIndex)
        {
            return AddNode(nodes, text, imageIndex, nodes.Count);
        }

        /// <summary>
        /// Setting SelectedImageIndex to the same value stops the icon switching to the tree's
        /// default image 0 when the node is selected.
        /// </summary>
        private TreeNode AddNode(TreeNodeCollection nodes, string text, int imageIndex, int position)
        {
            TreeNode node = nodes.Insert(position, text);
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;
            return node;
        }

        /// <summary>
        /// The legend prefix is produced by StringDecoder and must equal the part of the legend
        /// node names before the number.
        /// </summary>
        private int GetIndexFromLegendNodeText(string nodeText)
        {
            return GetIndexFromNodeText(nodeText, StringDecoder.Decode(871568251));
        }

        private int GetIndexFromToolBarNodeText(string nodeText)
        {
            return GetIndexFromNodeText(nodeText, "Tool bar");
        }

        /// <summary>
        /// The selected node is a legend item under the "Legends" folder, so the viewport node is
        /// two levels up.
        /// </summary>
        private void EditLegendHandler(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);
            int lIndex = GetIndexFromLegendNodeText(treeView1.SelectedNode.Text);

            Legend legend = visibleControl.GetViewports()[vpIndex].Legends[lIndex];

            System.Drawing.Rectangle bounds = ((UserInterfaceBase)legend).GetBounds(visibleControl.GetViewports()[vpIndex]);
            // When the bounds are empty, the legend is made visible for one
            // UpdateUserInterfaceElements pass so that its bounds get computed. Its own Visible
            // value is restored before the designer form opens.
            if (bounds.Width == 0 || bounds.Height == 0)
            {
                bool visible = legend.Visible;
                legend.Visible = true;
                visibleControl.UpdateUserInterfaceElements();
                legend.Visible = visible;
            }

            DialogHost.ShowModal<Legend>(new UIElementDesignerForm<Legend>(visibleControl.GetViewports()[vpIndex], legend, _mainControl.Site));

            RefreshVisibleControl();
        }

        /// <summary>
        /// Runs from the "Legends" folder, whose parent is the viewport node.
        /// </summary>
        private void AddLegendHandler(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);
            Viewport vp = visibleControl.GetViewports()[vpIndex];
            AddLegend(vp, new Legend());
            RefreshVisibleControl();
        }

        /// <summary>
        /// The selected node is the Histogram node, and its parent gives the viewport.
        /// </summary>
        private void EditHistogram(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);
            Viewport vp = visibleControl.GetViewports()[vpIndex];
            DialogHost.ShowModal<Histogram>(new UIElementDesignerForm<Histogram>(vp, vp.Histogram, _mainControl.Site));

            RefreshVisibleControl();
        }

        /// <summary>
        /// Runs from the "ToolBars" folder and adds ToolBar.GetDefaultToolBar() to the viewport
        /// named by the folder's parent.
        /// </summary>
        private void viewport_AddToolBar_Click(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);
            Viewport vp = visibleControl.GetViewports()[vpIndex];
            AddToolBar(vp, ToolBar.GetDefaultToolBar());
            RefreshVisibleControl();
        }

        /// <summary>
        /// Origin symbol items are named "Symbol N".
        /// </summary>
        private int GetIndexFromNodeOText(string nodeText)
        {
            return GetIndexFromNodeText(nodeText, "Symbol");
        }

        /// <summary>
        /// Runs from the "OriginSymbols" folder, whose parent is the viewport node.
        /// </summary>
        private void AddOriginSymbolHandler(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);

            AddOriginSymbol(vpIndex, OriginSymbol.GetDefaultOriginSymbol());

            RefreshVisibleControl();
        }

        /// <summary>
        /// The selected node is a symbol item, so its grandparent is the viewport.
        /// </summary>
        private void EditOriginSymbol(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);

            int oSymbolIndex = GetIndexFromNodeOText(treeView1.SelectedNode.Text);

            var editedVP = visibleControl.GetViewports()[vpIndex];
            var symbol = editedVP.OriginSymbols[oSymbolIndex];

            DialogHost.ShowModal<OriginSymbol>(new UIElementDesignerForm<OriginSymbol>(editedVP, symbol, _mainControl.Site));

            RefreshVisibleControl();
        }

        /// <summary>
        /// The icon node's parent is the viewport node.
        /// </summary>
        private void EditCoordinateSystemIcon(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);
            var editedVP = visibleControl.GetViewports()[vpIndex];

            DialogHost.ShowModal<CoordinateSystemIcon>(new UIElementDesignerForm<CoordinateSystemIcon>(editedVP, editedVP.CoordinateSystemIcon, _mainControl.Site));

            RefreshVisibleControl();
        }

        /// <summary>
        /// Uses the same empty-bounds handling as for legends: a tool bar with empty bounds is laid
        /// out once while visible, then its visibility is restored.
        /// </summary>
        private void EditTBar(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);
            int tBarIndex = GetIndexFromToolBarNodeText(treeView1.SelectedNode.Text);

            ToolBar toolBar = visibleControl.GetViewports()[vpIndex].ToolBars[tBarIndex];

            System.Drawing.Rectangle bounds = ((UserInterfaceBase)toolBar).GetBounds(visibleControl.GetViewports()[vpIndex]);
            if (bounds.Width == 0 || bounds.Height == 0)
            {
                bool visible = toolBar.Visible;
                toolBar.Visible = true;
                visibleControl.UpdateUserInterfaceElements();
                toolBar.Visible = visible;
            }

            var editedVP = visibleControl.GetViewports()[vpIndex];
            DialogHost.ShowModal<ToolBar>(new UIElementDesignerForm<ToolBar>(editedVP, toolBar, _mainControl.Site));

            RefreshVisibleControl();
        }

        /// <summary>
        /// The cube icon node's parent is the viewport node.
        /// </summary>
        private void EditViewCubeIcon(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);
            var editedVP = visibleControl.GetViewports()[vpIndex];

            DialogHost.ShowModal<ViewCubeIcon>(new UIElementDesignerForm<ViewCubeIcon>(editedVP, editedVP.ViewCubeIcon, _mainControl.Site));

            RefreshVisibleControl();
        }

        /// <summary>
        /// The progress bar belongs to the workspace, not to one viewport node, so its
        /// ViewportIndex picks the viewport passed to the designer. An out-of-range index falls
        /// back to the last viewport; with no viewports, nothing is shown. For example,
        /// ViewportIndex 5 with two viewports uses viewport 1.
        /// </summary>
        private void ShowProgressBarProperties(object sender, EventArgs e)
        {
            int pbIndex = visibleControl.GetProgressBar().ViewportIndex;
            if (pbIndex < 0 || pbIndex >= visibleControl.GetViewports().Count)
            {
                if (visibleControl.GetViewports().Count == 0)
                    return;
                pbIndex = visibleControl.GetViewports().Count - 1;
            }

            DialogHost.ShowModal<ProgressBar>(new UIElementDesignerForm<ProgressBar>(visibleControl.GetViewports()[pbIndex], visibleControl.GetProgressBar(), _mainControl.Site));

            visibleControl.GetProgressBar().Value = 0;

            RefreshVisibleControl();
        }

        /// <summary>
        /// Removes the viewport named by the selected node from the collection and its node from
        /// the tree. It then renumbers the remaining viewport nodes and relayouts.
        /// </summary>
        private void DeleteViewport(object sender, EventArgs e)
        {
            int vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Text);

            visibleControl.GetViewports().RemoveAt(vpIndex);
            treeView1.Nodes.Remove(treeView1.SelectedNode);

            if (visibleControl.GetViewports().Count > 0)
            {
                // The active index is clamped to the new last viewport both before and after
                // LayoutMode is reassigned.
                if (visibleControl.GetActiveViewportIndex() >= visibleControl.GetViewports().Count)
                    visibleControl.SetActiveViewportIndex(visibleControl.GetViewports().Count - 1);

                TreeNode nWorkspace = treeView1.Nodes[0];
                // Stops before the last root child, the ProgressBar node. Deleting "Viewport 2" of
                // three renames "Viewport 3" to "Viewport 2", so its text maps to index 1 again.
                for (int i = 0; i < nWorkspace.Nodes.Count - 1; i++)
                {
                    nWorkspace.Nodes[i].Text = "Viewport " + (i + 1).ToString();
                }

                if (visibleControl.GetViewports().Count != 0)
                    visibleControl.LayoutMode = visibleControl.GetAutoLayoutMode();

                if (visibleControl.GetActiveViewportIndex() >= visibleControl.GetViewports().Count)
                    visibleControl.SetActiveViewportIndex(visibleControl.GetViewports().Count - 1);
            }

            RefreshVisibleControl();
        }

        /// <summary>
        /// Creates a workspace of type T at the given size and position without docking or
        /// anchoring. It gives the workspace its viewports and a window handle, then returns it as
        /// a Control for the caller to cast.
        /// </summary>
        private System.Windows.Forms.Control AddVisibleControl<T>(Size size, Point pt) where T : Design, new()
        {
            T f = new T();

            f.Tag = "selectable";
            f.Size = size;
            f.Dock = DockStyle.None;
            f.Anchor = AnchorStyles.None;
            f.Location = pt;

            // Viewports are initialized before CreateControl creates the handle.
            f.InitializeViewports();
            f.CreateControl();
            f.CreateGraphics();

            return f;
        }

        private void InitializeVisualControl()
        {
            // The workspace type follows the exact runtime type of the original. Manufacture and
            // Simulation get their own workspace controls; every other type, including subclasses
            // of those two, gets DesignWorkspaceControl.
            if (_mainControl.GetType() == typeof(Eyeshot.Control.Manufacture)) visibleControl = (ManufactureWorkspaceControl)AddVisibleControl<ManufactureWorkspaceControl>(_mainControl.Size, new Point(0, 0));
            else if (_mainControl.GetType() == typeof(Eyeshot.Control.Simulation)) visibleControl = (SimulationWorkspace)AddVisibleControl<SimulationWorkspace>(_mainControl.Size, new Point(0, 0));
            else visibleControl = (DesignWorkspaceControl)AddVisibleControl<DesignWorkspaceControl>(_mainControl.Size, new Point(0, 0));

            // Viewports created by InitializeViewports are removed so that the copy matches an
            // original that has none.
            if (_mainControl.Viewports.Count == 0)
                visibleControl.GetViewports().Clear();

            // These notifications keep the tree selection in step with the active viewport and
            // with automatic layouts.
            visibleControl.AddViewportSelectedHandler(new NotifyHandler(OnSetViewportSelected));
            visibleControl.AddLayoutChangedHandler(new NotifyHandler(OnViewportLayoutAutoApplied));

            visibleControl.AddSizeChangedHandler(new EventHandler(OnVisibleControlSizeChanged));

            if (visibleControl == null) return;

            // Divides the splitter distance by the horizontal scaling factor. For example, 910
            // with a factor of 1.25 becomes 728.
            splitContainer.SplitterDistance = Convert.ToInt32(splitContainer.SplitterDistance / PresetManager.ScalingLevel.Width);

            // The workspace is hosted in the left panel and fills it.
            visibleControl.SetParentControl(splitContainer.Panel1);

            visibleControl.Dock = DockStyle.Fill;
        }

        private void OnVisibleControlSizeChanged(object sender, EventArgs e)
        {
            RefreshVisibleControl();
        }

        /// <summary>
        /// After an automatic layout, selects the last child of the root node and refreshes the
        /// button states.
        /// </summary>
        private void OnViewportLayoutAutoApplied()
        {
            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1];
            treeView1.Invalidate();
            treeView1.Focus();
            RefreshDeleteToolButton();
        }

        /// <summary>
        /// Selects the root child at the active viewport index. This relies on viewport nodes
        /// preceding the ProgressBar node in collection order.
        /// </summary>
        private void OnSetViewportSelected()
        {
            treeView1.SelectedNode = treeView1.Nodes[0].Nodes[visibleControl.GetActiveViewportIndex()];
            treeView1.Invalidate();
            treeView1.Focus();
            RefreshDeleteToolButton();
        }

        /// <summary>
        /// Selects the node under the pointer; clicking empty space clears the selection. When a
        /// viewport can be derived from the node, it becomes active.
        /// </summary>
        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            treeView1.SelectedNode = treeView1.GetNodeAt(e.X, e.Y);

            // -1 means the node is tied to no viewport: the root, the ProgressBar node with no
            // viewports, or no selection.
            int n = GetViewportIndexFromSelected();

            if (n != -1)
            {
                visibleControl.SetActiveViewportIndex(n);
                RefreshVisibleControl();
            }

            RefreshDeleteToolButton();
        }

        /// <summary>
        /// Enables Add on the root and folder nodes and Remove and Copy on viewports and single
        /// items. All three are disabled on single-instance elements. NodeKind.None leaves the
        /// buttons as they were.
        /// </summary>
        private void RefreshDeleteToolButton()
        {
            switch (GetElementName(treeView1.SelectedNode))
            {
                case NodeKind.Workspace:
                    addButton.Enabled = true;
                    deleteButton.Enabled = false;
                    copyButton.Enabled = false;
                    break;

                case NodeKind.Viewport:
                    addButton.Enabled = false;
                    deleteButton.Enabled = true;
                    copyButton.Enabled = true;
                    break;

                case NodeKind.ToolBars:
                case NodeKind.OriginSymbols:
                case NodeKind.Legends:
                case NodeKind.Grids:
                    addButton.Enabled = true;
                    deleteButton.Enabled = false;
                    copyButton.Enabled = false;
                    break;

                case NodeKind.ToolBar:
                case NodeKind.OriginSymbol:
                case NodeKind.Legend:
                case NodeKind.Grid:
                    addButton.Enabled = false;
                    deleteButton.Enabled = true;
                    copyButton.Enabled = true;
                    break;

                case NodeKind.CoordinateSystemIcon:
                case NodeKind.ViewCubeIcon:
                case NodeKind.ProgressBar:
                case NodeKind.Histogram:
                    addButton.Enabled = false;
                    deleteButton.Enabled = false;
                    copyButton.Enabled = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Classifies a node by the prefix of its text, checked in this order. The space in "Legend
        /// " keeps items apart from the "Legends" folder, and "Layouts" maps to Grids. Null or
        /// empty text gives None, and text matching no prefix counts as Workspace.
        /// </summary>
        private NodeKind GetElementName(TreeNode n)
        {
            if (n == null || string.IsNullOrEmpty(n.Text)) return NodeKind.None;
            else if (n.Text.StartsWith("Workspace")) return NodeKind.Workspace;
            else if (n.Text.StartsWith("Viewport")) return NodeKind.Viewport;
            else if (n.Text.StartsWith("Legend ")) return NodeKind.Legend;
            else if (n.Text.StartsWith("Legends")) return NodeKind.Legends;
            else if (n.Text.StartsWith("ToolBars")) return NodeKind.ToolBars;
            else if (n.Text.StartsWith("Tool bar")) return NodeKind.ToolBar;
            else if (n.Text.StartsWith("OriginSymbols")) return NodeKind.OriginSymbols;
            else if (n.Text.StartsWith("Symbol")) return NodeKind.OriginSymbol;
            else if (n.Text.StartsWith("CoordinateSystemIcon")) return NodeKind.CoordinateSystemIcon;
            else if (n.Text.StartsWith("ViewCubeIcon")) return NodeKind.ViewCubeIcon;
            else if (n.Text.StartsWith("ProgressBar")) return NodeKind.ProgressBar;
            else if (n.Text.StartsWith("Layouts")) return NodeKind.Grids;
            else if (n.Text.StartsWith("Grid ")) return NodeKind.Grid;
            else if (n.Text.StartsWith("Histogram")) return NodeKind.Histogram;
            else return NodeKind.Workspace;
        }

        /// <summary>
        /// Returns the zero-based viewport index a node belongs to. A viewport uses its own text,
        /// an item inside a folder its grandparent's, and folders and single elements their
        /// parent's. The ProgressBar node uses the progress bar's ViewportIndex. For example,
        /// "Legend 1" under "Legends" under "Viewport 2" gives 1.
        /// </summary>
        private int GetViewportIndexFromSelected()
        {
            if (treeView1.SelectedNode != null)
                switch (GetElementName(treeView1.SelectedNode))
                {
                    case NodeKind.Workspace:
                        return -1;

                    case NodeKind.Viewport:
                        return GetIndexFromNodeText(treeView1.SelectedNode.Text);

                    case NodeKind.OriginSymbol:
                    case NodeKind.Legend:
                    case NodeKind.ToolBar:
                    case NodeKind.Grid:
                        return GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);

                    case NodeKind.ProgressBar:
                        // With only the ProgressBar node under the root there is no viewport to
                        // activate.
                        if (treeView1.Nodes[0].Nodes.Count == 1)
                            return -1;
                        return visibleControl.GetProgressBar().ViewportIndex;

                    default:
                        return GetIndexFromNodeText(treeView1.SelectedNode.Parent.Text);
                }
            else
                return -1;
        }

        /// <summary>Gets the visible workspace.</summary>
        public Design Design => (Design)visibleControl;

        /// <summary>
        /// Save handler. An empty copy clears the original's viewports; otherwise CopyDesign
        /// replaces the original's settings and viewports with clones from the copy.
        /// UpdateDesignModeScene then refreshes the original's design-mode scene.
        /// </summary>
        private void Ok_Button_Click(object sender, EventArgs e)
        {
            if (visibleControl.GetViewports().Count == 0)
            {
                _mainControl.Viewports.Clear();
            }
            else
            {
                ObjectCloner.CopyDesign(Design, _mainControl);
            }

            _mainControl.UpdateDesignModeScene();
        }

        /// <summary>
        /// Bound to the Remove tool button. It calls the delete handler for the node kind with null
        /// arguments; DeleteViewport, for one, reads the selected node, not its arguments. Other
        /// kinds do nothing.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            switch (GetElementName(treeView1.SelectedNode))
            {
                case NodeKind.OriginSymbol:
                    DeleteOriginSymbol(null, null);
                    break;
                case NodeKind.Grid:
                    DeleteGridHandler(null, null);
                    break;
                case NodeKind.Legend:
                    DeleteLegend(null, null);
                    break;
                case NodeKind.ToolBar:
                    DeleteTBar(null, null);
                    break;
                case NodeKind.Viewport:
                    DeleteViewport(null, null);
                    break;
            }
        }

        private void AddNewElement(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copy tool handler. A viewport is deep-cloned and appended with its own subtree, while an
        /// item is cloned into the same viewport's array. For items, the selection moves to the
        /// enclosing folder while the clone is added, then to the folder's child at the source
        /// index, so the original stays selected. Copying "Grid 1" under "Viewport 2" reads grid
        /// index 0 and viewport index 1.
        /// </summary>
        private void CopyNewlement(object sender, EventArgs e)
        {
            int vpIndex = 0;
            switch (GetElementName(treeView1.SelectedNode))
            {
                case NodeKind.Viewport:
                    int oldVpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Text);
                    Viewport old2DVP = visibleControl.GetViewports()[oldVpIndex];

                    // The clone is appended last, which is what AddViewport expects.
                    visibleControl.GetViewports().Add((Viewport)ObjectCloner.CloneObject(old2DVP));
                    AddViewport(visibleControl.GetViewports().Count - 1);

                    // Viewport rectangles are recomputed for the new count.
                    visibleControl.UpdateViewportsSizeAndLocation();

                    RefreshVisibleControl();
                    break;

                case NodeKind.Legend:
                    int lIndex = GetIndexFromLegendNodeText(treeView1.SelectedNode.Text);
                    vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);

                    // The enclosing folder is selected while the clone is added.
                    treeView1.SelectedNode = treeView1.SelectedNode.Parent;

                    Viewport lvp = visibleControl.GetViewports()[vpIndex];

                    AddLegend(lvp, (Legend)ObjectCloner.CloneObject(visibleControl.GetViewports()[vpIndex].Legends[lIndex]));

                    treeView1.SelectedNode = treeView1.SelectedNode.Nodes[lIndex];
                    break;

                case NodeKind.Grid:
                    int gIndex = GetIndexFromGridNodeText(treeView1.SelectedNode.Text);
                    vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);

                    treeView1.SelectedNode = treeView1.SelectedNode.Parent;

                    AddGrid(vpIndex, (Grid)ObjectCloner.CloneObject(visibleControl.GetViewports()[vpIndex].Grids[gIndex]));

                    treeView1.SelectedNode = treeView1.SelectedNode.Nodes[gIndex];
                    break;

                case NodeKind.ToolBar:
                    int tIndex = GetIndexFromToolBarNodeText(treeView1.SelectedNode.Text);
                    vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);

                    treeView1.SelectedNode = treeView1.SelectedNode.Parent;

                    Viewport tvp = visibleControl.GetViewports()[vpIndex];

                    AddToolBar(tvp, (ToolBar)ObjectCloner.CloneObject(visibleControl.GetViewports()[vpIndex].ToolBars[tIndex]));

                    treeView1.SelectedNode = treeView1.SelectedNode.Nodes[tIndex];
                    break;

                case NodeKind.OriginSymbol:

                    int symbolIndex = GetIndexFromNodeOText(treeView1.SelectedNode.Text);

                    vpIndex = GetIndexFromNodeText(treeView1.SelectedNode.Parent.Parent.Text);

                    treeView1.SelectedNode = treeView1.SelectedNode.Parent;

                    AddOriginSymbol(vpIndex, (OriginSymbol)ObjectCloner.CloneObject(visibleControl.GetViewports()[vpIndex].OriginSymbols[symbolIndex]));

                    treeView1.SelectedNode = treeView1.SelectedNode.Nodes[symbolIndex];
                    break;
            }
        }

        /// <summary>See base.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the image lists created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: the root "Workspace" node with icon 7, the tree image list whose
        /// indices AddNode uses, and the Save, Cancel and OK buttons. It also builds the split
        /// container whose fixed Panel2 holds the tree and the Add, Remove, Copy and hidden Edit
        /// buttons. Add dispatches by node kind to the add handlers, Remove goes to button2_Click,
        /// Copy goes to CopyNewlement, and Save goes to Ok_Button_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.Windows.Forms.TreeNode treeNode1 = new global::System.Windows.Forms.TreeNode("Workspace", 7, 7);
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(VisualControlDesigner));
            this.treeView1 = new TreeView();
            this.treeImageList = new global::System.Windows.Forms.ImageList(this.components);
            this.okButton = new global::System.Windows.Forms.Button();
            this.button3 = new global::System.Windows.Forms.Button();
            this.button2 = new global::System.Windows.Forms.Button();
            this.splitContainer = new global::System.Windows.Forms.SplitContainer();
            this.addButton = new global::System.Windows.Forms.Button();
            this.buttonsImageList = new global::System.Windows.Forms.ImageList(this.components);
            this.deleteButton = new global::System.Windows.Forms.Button();
            this.editButton = new global::System.Windows.Forms.Button();
            this.copyButton = new global::System.Windows.Forms.Button();
            ((ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = (global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right);
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.treeImageList;
            this.treeView1.Location = new global::System.Drawing.Point(2, 32);
            this.treeView1.Name = "treeView1";
            treeNode1.ImageIndex = 7;
            treeNode1.Name = "Root";
            treeNode1.SelectedImageIndex = 7;
            treeNode1.Text = "Workspace";
            this.treeView1.Nodes.AddRange(new global::System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new global::System.Drawing.Size(321, 600);
            this.treeView1.TabIndex = 1;
            this.treeView1.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = global::System.Drawing.Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "Property.ToolBar.ico");
            this.treeImageList.Images.SetKeyName(1, "TBar.ico");
            this.treeImageList.Images.SetKeyName(2, "coordIcon.ico");
            this.treeImageList.Images.SetKeyName(3, "imageIcon.ico");
            this.treeImageList.Images.SetKeyName(4, "help.ico");
            this.treeImageList.Images.SetKeyName(5, "legend.ico");
            this.treeImageList.Images.SetKeyName(6, "viewport.ico");
            this.treeImageList.Images.SetKeyName(7, "Workspace.ico");
            this.treeImageList.Images.SetKeyName(8, "folder.ico");
            this.treeImageList.Images.SetKeyName(9, "cubeicon.ico");
            this.treeImageList.Images.SetKeyName(10, "layout.ico");
            this.treeImageList.Images.SetKeyName(11, "progressBar.ico");
            this.treeImageList.Images.SetKeyName(12, "rule.ico");
            this.treeImageList.Images.SetKeyName(13, "scaleIcon.ico");
            // 
            // okButton
            // 
            this.okButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new global::System.Drawing.Point(1174, 650);
            this.okButton.Name = "okButton";
            this.okButton.Size = new global::System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "Save";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += Ok_Button_Click;
            // 
            // button3
            // 
            this.button3.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.button3.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.button3.Location = new global::System.Drawing.Point(1092, 650);
            this.button3.Name = "button3";
            this.button3.Size = new global::System.Drawing.Size(75, 23);
            this.button3.TabIndex = 7;
            this.button3.Text = "Cancel";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = global::System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new global::System.Drawing.Point(1010, 650);
            this.button2.Name = "button2";
            this.button2.Size = new global::System.Drawing.Size(75, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
            | global::System.Windows.Forms.AnchorStyles.Left)
            | global::System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Location = new global::System.Drawing.Point(12, 12);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.treeView1);
            this.splitContainer.Panel2.Controls.Add(this.addButton);
            this.splitContainer.Panel2.Controls.Add(this.deleteButton);
            this.splitContainer.Panel2.Controls.Add(this.editButton);
            this.splitContainer.Panel2.Controls.Add(this.copyButton);
            this.splitContainer.Size = new global::System.Drawing.Size(1240, 632);
            this.splitContainer.SplitterDistance = 910;
            this.splitContainer.TabIndex = 12;
            // 
            // addButton
            // 
            this.addButton.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.addButton.ImageIndex = 0;
            this.addButton.ImageList = this.buttonsImageList;
            this.addButton.Location = new global::System.Drawing.Point(4, 0);
            this.addButton.Name = "addButton";
            this.addButton.Size = new global::System.Drawing.Size(74, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "Add new";
            this.addButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += (s,e)=>
            {
                switch (GetElementName(treeView1.SelectedNode))
                {
                    case NodeKind.Workspace: AddViewportHandler(); break;
                    case NodeKind.Legends: AddLegendHandler(null, null); break;
                    case NodeKind.Grids: AddGridHandler(null, null); break;
                    case NodeKind.ToolBars: viewport_AddToolBar_Click(null, null); break;
                    case NodeKind.OriginSymbols: AddOriginSymbolHandler(null, null); break;
                }
            };
            // 
            // buttonsImageList
            // 
            this.buttonsImageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonsImageList.ImageStream")));
            this.buttonsImageList.TransparentColor = global::System.Drawing.Color.Transparent;
            this.buttonsImageList.Images.SetKeyName(0, "plus_16.png");
            this.buttonsImageList.Images.SetKeyName(1, "cubeicon.ico");
            this.buttonsImageList.Images.SetKeyName(2, "copy.ico");
            this.buttonsImageList.Images.SetKeyName(3, "copy.ico");
            // 
            // deleteButton
            // 
            this.deleteButton.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.deleteButton.ImageIndex = 1;
            this.deleteButton.ImageList = this.buttonsImageList;
            this.deleteButton.Location = new global::System.Drawing.Point(84, 0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new global::System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Remove";
            this.deleteButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += this.button2_Click;
            // 
            // editButton
            // 
            this.editButton.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.editButton.ImageIndex = 2;
            this.editButton.ImageList = this.buttonsImageList;
            this.editButton.Location = new global::System.Drawing.Point(246, 0);
            this.editButton.Name = "editButton";
            this.editButton.Size = new global::System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 4;
            this.editButton.Text = "Edit";
            this.editButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Visible = false;
            this.editButton.Click += this.AddNewElement;
            // 
            // copyButton
            // 
            this.copyButton.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.copyButton.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.copyButton.ImageIndex = 3;
            this.copyButton.ImageList = this.buttonsImageList;
            this.copyButton.Location = new global::System.Drawing.Point(165, 0);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new global::System.Drawing.Size(75, 23);
            this.copyButton.TabIndex = 5;
            this.copyButton.Text = "Copy";
            this.copyButton.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.copyButton.UseVisualStyleBackColor = true;
            this.copyButton.Click += this.CopyNewlement;
            // 
            // VisualControlDesigner
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(1264, 681);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.okButton);
            this.Font = new global::System.Drawing.Font("Segoe UI", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VisualControlDesigner";
            this.Text = "Visual Control Designer";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Node categories that GetElementName derives from node text. Plural members are folder
        /// nodes, and singular ones are their items or single-instance elements.
        /// </summary>
        private enum NodeKind
        {
            /// <summary>
            /// Null node or empty text.
            /// </summary>
            None,
            Workspace,
            Viewport,
            ToolBars,
            ToolBar,
            OriginSymbols,
            OriginSymbol,
            CoordinateSystemIcon,
            ViewCubeIcon,
            Legends,
            Legend,
            ProgressBar,
            /// <summary>
            /// The "Layouts" folder node.
            /// </summary>
            Grids,
            Grid,
            Histogram
        }

        /// <summary>
        /// Reflection-based deep copy used to move a design and its viewports between the original
        /// and the workspace copy.
        /// </summary>
        internal static class ObjectCloner
        {
            /// <summary>
            /// Returns the source itself for primitives, enums, strings, other value types and
            /// bitmaps, so those are shared rather than copied. Arrays, toolbar button lists and
            /// cameras are rebuilt. Any other class gets a new instance whose public fields and
            /// writable public properties are copied one by one, recursively.
            /// </summary>
            public static object CloneObject(object source)
            {
                Type type = source.GetType();

                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType || type == typeof(Bitmap))
                    return source;

                // Each element is cloned recursively into a new array of the same element type and
                // length.
                if (type.IsArray)
                {
                    Array sourceArray = source as Array;
                    Array clonedArray = Array.CreateInstance(type.GetElementType(), sourceArray.Length);

                    for (int i = 0; i < sourceArray.Length; i++)
                        clonedArray.SetValue(CloneObject(sourceArray.GetValue(i)), i);

                    return clonedArray;
                }

                // Rebuilt with the same ParentToolBar and cloned buttons.
                if (type == typeof(ToolBarButtonList))
                {
                    var sourceButtons = (ToolBarButtonList)source;
                    var clonedButtons = new ToolBarButtonList(sourceButtons.ParentToolBar);

                    for (int i = 0; i < sourceButtons.Count; i++)
                        clonedButtons.Add(CloneObject(sourceButtons[i]) as ToolBarButton);

                    return clonedButtons;
                }

                // Cameras use their own Clone.
                if (type == typeof(Camera))
                    return ((Camera)source).Clone();

                // Any remaining non-class type yields null.
                if (!type.IsClass)
                    return null;

                object clone;
                // Only a public parameterless constructor is found here. Otherwise the instance is
                // created without running any constructor, so members not copied below stay zero
                // or null.
                if (type.GetConstructor(Type.EmptyTypes) != null)
                    clone = Activator.CreateInstance(type);
                else
                    clone = FormatterServices.GetUninitializedObject(type);

                // Public instance fields plus public properties. Properties without a public
                // setter fall through to the field check and are not copied.
                var members = new List<MemberInfo>();
                members.AddRange(type.GetFields(BindingFlags.Instance | BindingFlags.Public));
                members.AddRange(type.GetProperties());

                foreach (MemberInfo member in members)
                {
                    // A member that throws while being read or written is skipped. The clone keeps
                    // the value it got at construction.
                    try
                    {
                        PropertyInfo property = member as PropertyInfo;

                        if (property != null && property.GetSetMethod() != null)
                        {
                            // Two property names produced by StringDecoder are never copied.
                            if (member.Name.Equals(StringDecoder.Decode(871567813)) || member.Name.Equals(StringDecoder.Decode(871567796)))
                                continue;

                            object[] indexParameters = property.GetIndexParameters();

                            // Non-indexed values go through CopyPropertyValue, which handles the
                            // special types.
                            if (indexParameters.Length == 0)
                            {
                                CopyPropertyValue(property, property.GetValue(source, null), clone);
                            }
                            else
                            {
                                object[] values = new object[indexParameters.Length];

                                for (int i = 0; i < indexParameters.Length; i++)
                                    values[i] = property.GetValue(source, indexParameters);

                                property.SetValue(clone, values, null);
                            }
                        }
                        else
                        {
                            FieldInfo field = member as FieldInfo;

                            if (field != null)
                            {
                                object value = field.GetValue(source);

                                // Null fields are skipped, leaving the clone's own value.
                                if (value == null)
                                    continue;

                                field.SetValue(clone, CloneObject(value));
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return clone;
            }

            /// <summary>
            /// Writes a copy of value into the property on target. Null values and mesh collections
            /// are skipped, so the target keeps its own. Label lists, quaternions, planes, fonts
            /// and histogram data get special handling; anything else is cloned recursively.
            /// </summary>
            private static void CopyPropertyValue(PropertyInfo property, object value, object target)
            {
                if (value == null)
                    return;

                if (value is EyeshotCollection<Mesh>)
                    return;

                if (value is LabelList)
                {
                    var sourceLabels = (LabelList)value;
                    // The new list is constructed with the target, which must be a Viewport for
                    // the cast to succeed.
                    var clonedLabels = new LabelList((Viewport)target);

                    foreach (Label label in sourceLabels)
                        clonedLabels.Add((Label)CloneObject(label));

                    property.SetValue(target, clonedLabels, null);
                    return;
                }

                if (value is Quaternion)
                {
                    var quaternion = (Quaternion)value;
                    // Rebuilt from its four components.
                    property.SetValue(target, new Quaternion(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W), null);
                    return;
                }

                if (value is Plane)
                {
                    var plane = (Plane)value;
                    // Rebuilt from Origin and AxisZ alone.
                    property.SetValue(target, new Plane(plane.Origin, plane.AxisZ), null);
                    return;
                }

                // Failures while setting are ignored, leaving the target's property unchanged.
                try
                {
                    if (value is Font)
                    {
                        property.SetValue(target, ((Font)value).Clone(), null);
                    }
                    else
                    {
                        // On default toolbar buttons, a fixed set of properties named by
                        // StringDecoder keeps the values the button already has.
                        if (target is DefaultToolBarButton)
                        {
                            if (property.Name == StringDecoder.Decode(871567787) || property.Name == StringDecoder.Decode(871567774) ||
                                property.Name == StringDecoder.Decode(871567762) || property.Name == StringDecoder.Decode(871567746) ||
                                property.Name == StringDecoder.Decode(871567475) || property.Name == StringDecoder.Decode(871567455) ||
                                property.Name == StringDecoder.Decode(871567431))
                                return;
                        }

                        // Histogram data is not copied; the target gets Histogram.DefaultHistogram
                        // instead.
                        if (target is Histogram && value is HistogramData)
                        {
                            property.SetValue(target, Histogram.DefaultHistogram, null);
                            return;
                        }

                        property.SetValue(target, CloneObject(value), null);
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Copies workspace-level settings and then all viewports from source to target while
            /// the target's updates are suspended. Only public instance properties declared on
            /// Workspace itself that have a public setter are copied, minus the excluded names. The
            /// target's viewports are then replaced by deep clones of the source's, in order.
            /// </summary>
            internal static void CopyDesign(Design source, Design target)
            {
                // Property names produced by StringDecoder that are never copied between designs.
                var excludedProperties = new HashSet<string>
                {
                    StringDecoder.Decode(871567411), StringDecoder.Decode(871567394), StringDecoder.Decode(871569044),
                    StringDecoder.Decode(871567377), StringDecoder.Decode(871567362), StringDecoder.Decode(871567602),
                    StringDecoder.Decode(871568487), StringDecoder.Decode(871568459), StringDecoder.Decode(871567591),
                    StringDecoder.Decode(871567576), StringDecoder.Decode(871567562), StringDecoder.Decode(871568901),
                    StringDecoder.Decode(871568914), StringDecoder.Decode(871568524), StringDecoder.Decode(871567551),
                    StringDecoder.Decode(871567531), StringDecoder.Decode(871567502), StringDecoder.Decode(871568236),
                    StringDecoder.Decode(871571325), StringDecoder.Decode(871568558), StringDecoder.Decode(871571313),
                    StringDecoder.Decode(871571295), StringDecoder.Decode(871568933), StringDecoder.Decode(871568988),
                    StringDecoder.Decode(871568977), StringDecoder.Decode(871568998), StringDecoder.Decode(871571277),
                    StringDecoder.Decode(871571253), StringDecoder.Decode(871571227), StringDecoder.Decode(871571204),
                    StringDecoder.Decode(871571443), StringDecoder.Decode(871571419), StringDecoder.Decode(871571396),
                    StringDecoder.Decode(871571381), StringDecoder.Decode(871571360), StringDecoder.Decode(871571346),
                    StringDecoder.Decode(871567625), StringDecoder.Decode(871571331), StringDecoder.Decode(871567636)
                };

                // DeclaredOnly limits the copy to Workspace's own properties, leaving out those of
                // its base classes and of derived workspace types.
                PropertyInfo[] properties = typeof(Workspace).GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);

                ((IWorkspaceInternal)target).SuspendUpdate(true);

                foreach (PropertyInfo property in properties)
                {
                    if (excludedProperties.Contains(property.Name))
                        continue;

                    if (property.GetSetMethod() == null)
                        continue;

                    object[] indexParameters = property.GetIndexParameters();

                    if (indexParameters.Length == 0)
                    {
                        CopyPropertyValue(property, property.GetValue(source, null), target);
                    }
                    else
                    {
                        object[] values = new object[indexParameters.Length];

                        for (int i = 0; i < indexParameters.Length; i++)
                            values[i] = property.GetValue(source, indexParameters);

                        property.SetValue(target, values, null);
                    }
                }

                // Cleared first so the target ends with exactly the source's viewports.
                target.Viewports.Clear();

                for (int i = 0; i < source.Viewports.Count; i++)
                    target.Viewports.Add((Viewport)CloneObject(source.Viewports[i]));

                ((IWorkspaceInternal)target).SuspendUpdate(false);
            }
        }
    }
}
