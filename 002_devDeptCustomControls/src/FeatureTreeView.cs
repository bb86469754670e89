/*
 * Shows a parametric design history as a tree, and turns context-menu commands into history
 * features that rebuild the model in an attached Design viewport. Assigning Design hooks the
 * viewport's selection and context-menu events and starts a new DesignHistory. PopulateTree then
 * rebuilds the nodes: one root named after the current block, three default plane nodes, and one
 * node per history feature, with the feature or sketch kept in each node's Tag. Commands take
 * values from dialogs or from a one-shot pick in the viewport, build a feature, append it with
 * AddToHistory and call ReloadHistory, which rebuilds geometry and tree together. Tree and
 * viewport selections follow each other, and TreeModify stops the two handlers from re-triggering
 * each other; the product edition, through _brepAvailable, decides whether features use Brep or
 * Mesh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.CustomControls.Controls.Sketch;
using devDept.Geometry;
using Brep = devDept.Eyeshot.Entities.Brep;
using Face = devDept.Eyeshot.Entities.Brep.Face;
using Line = devDept.Eyeshot.Entities.Line;
using Mesh = devDept.Eyeshot.Entities.Mesh;
using Utility = devDept.Geometry.Utility;

namespace devDept.CustomControls
{
    /// <summary>
    /// The rest of the class relies on a fixed tag scheme. The root node has no tag, default plane
    /// and history nodes hold a FeatureBase, and a child "Sketch" node holds the SketchEntity of
    /// its parent feature. Most members dereference _design, so Design has to be assigned before
    /// they are used.
    /// </summary>
    public class FeatureTreeView : MultiSelectTreeView
    {
        // methods
        #region not generics

        public bool TreeModify;
        /// <summary>
        /// One settings object passed to every sketch Edit and Exit in this class.
        /// CreateSketchFromBrep works on a Clone of it before setting Brep and FaceIndex, which
        /// keeps this shared instance unchanged for later calls.
        /// </summary>
        public readonly SketchEntity.CameraSettings SketchCameraSettings = new SketchEntity.CameraSettings(true, SketchEntity.zoomFitType.Fit, true, 0, null, -1);
        /// <summary>
        /// Cache behind CurrentSketchEntity. It keeps the last sketch found from the selected node,
        /// so it can still hold a sketch after the selection moves to an unrelated feature node.
        /// </summary>
        private SketchEntity _currentSketchEntity;
        private Design _design;
        /// <summary>
        /// Upper corner of the minimum scene box used while a visual reference is shown. Together
        /// with _minBB it keeps at least a 200-unit cube around the origin in view, even when the
        /// model is empty or small.
        /// </summary>
        private Point3D _maxBB = new Point3D(100, 100, 100);

        /// <summary>
        /// Items for the viewport's context menu, built once in InitializeContextMenu. They are the
        /// same ToolStripMenuItem instances as in _treeViewItemsCollection. A WinForms item belongs
        /// to one strip at a time, so the opening handler moves them into whichever menu opens, and
        /// the closing handler empties both menus.
        /// </summary>
        private List<ToolStripItem> _modelItemsCollection = new List<ToolStripItem>();

        private Point3D _minBB = new Point3D(-100, -100, -100);
        /// <summary>
        /// Ordered feature list that ReloadHistory replays. The Design setter, Reset, Clear,
        /// SetHistory and LoadHistoryOnClick each replace it with a new instance, so any reference
        /// to the old one goes stale after those calls.
        /// </summary>
        private DesignHistory _designHistory;
        public bool SelectPlaneFeature;

        /// <summary>
        /// These items are null until InitializeContextMenu runs. The opening handler reads them,
        /// including reloadStoryToFeature.Checked, so that method has to be called before either
        /// context menu is shown.
        /// </summary>
        private ToolStripMenuItem newPlane, newPlaneParallel, newSketch, cancelSketch, extrude, extrudeNew, extrudeAdd, extrudeRemove, extrudeIntersect, revolve, revolveNew, revolveAdd, revolveRemove, revolveIntersect, sweep,
            sweepNew, sweepIntersect, sweepAdd, sweepRemove, editSketch, exitSketch, hide, show, fillet, chamfer, mirror, editFeature, deleteFeature, saveStory, loadStory, reloadStoryToFeature;

        /// <summary>
        /// Items for the tree's own context menu. It holds everything in _modelItemsCollection plus
        /// delete, edit, save, load and reload-to-feature, with each group split by its own
        /// separator instance.
        /// </summary>
        private List<ToolStripItem> _treeViewItemsCollection = new List<ToolStripItem>();

        /// <summary>
        /// When true, the opening handler cancels the menu, though it still fills the items and
        /// sets their enabled state.
        /// </summary>
        public bool SuspendContextMenu = false;
        /// <summary>
        /// When false, the opening handler leaves the viewport menu's existing items in place
        /// instead of replacing them with _modelItemsCollection.
        /// </summary>
        public bool PopulateDesignContextMenu = true;
        public bool NewSketch = false;

        /// <summary>
        /// Starting amount offered by the extrude dialog in ExtrudeInternal; `new` hides a member
        /// of the same name in the base class.
        /// </summary>
        public new static readonly decimal DefaultInput = 10.0M;

        /// <summary>
        /// The image keys added below are the exact strings later assigned to ImageKey and
        /// SelectedImageKey on nodes. The constructor also makes every mouse click on a node select
        /// it, right button included, so the context menu acts on the node under the cursor.
        /// </summary>
        public FeatureTreeView()
        {
            var imgList = new ImageList
                          {
                              ImageSize = new System.Drawing.Size(16, 16)
                          };
            imgList.Images.Add("feature", Properties.Resources.feature);
            imgList.Images.Add("plane", Properties.Resources.plane);
            imgList.Images.Add("sketch", Properties.Resources.sketch);
            imgList.Images.Add("dim", Properties.Resources.dim);
            imgList.Images.Add("part", Properties.Resources.Part);
            imgList.Images.Add("warning", Properties.Resources.AlertIcon);


            this.ImageList = imgList;

            // selection event
            this.NodeMouseClick += (sender, args) => this.SelectedNode = args.Node;

            // _design is still null at this point, so this history has no design. The Design
            // setter replaces it with one bound to the assigned viewport.
            _designHistory = new DesignHistory(_design);       
        }

        /// <summary>
        /// Mirror of the viewport selection. It is null until the first selection change, is then
        /// kept up to date by _design_SelectionChanged, and is replaced by SynchTreeSelection when
        /// a tree node is selected. It is hidden from the designer and from serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<SelectedItem> SelectedItems { get; set; }


        /// <summary>
        /// Reading this property refreshes the cache from the selected node. A SketchEntity tag
        /// yields that sketch, and a SketchFeature&lt;Brep&gt; or SketchFeature&lt;Mesh&gt; tag
        /// yields its SketchEntity. A selected node with no tag (the root) yields null without
        /// touching the cache. Any other tag, or no selected node at all, returns whatever was
        /// cached before.
        /// </summary>
        public SketchEntity CurrentSketchEntity
        {
            get
            {
                if (this.SelectedNode != null)
                {
                    if (this.SelectedNode.Tag != null)
                    {
                        if (this.SelectedNode.Tag is SketchEntity)
                            _currentSketchEntity = this.SelectedNode.Tag as SketchEntity;
                        else if (this.SelectedNode.Tag is SketchFeature<Brep>)
                            _currentSketchEntity = ((SketchFeature<Brep>)this.SelectedNode.Tag).SketchEntity;
                        else if (this.SelectedNode.Tag is SketchFeature<Mesh>)
                            _currentSketchEntity = ((SketchFeature<Mesh>)this.SelectedNode.Tag).SketchEntity;
                    }
                    else
                        return null;
                }
                return _currentSketchEntity;
            }
            // Setting null clears the cache, as RemoveGivenFeature does when a sketch feature is
            // deleted; a later read can refill it from the selected node.
            set { _currentSketchEntity = value; }
        }


        /// <summary>
        /// Swapping viewports moves every event subscription from the old Design to the new one, so
        /// only one viewport drives this tree. The setter also discards the current history by
        /// creating a new one, and it does not rebuild the nodes; callers follow it with SetHistory
        /// or PopulateTree.
        /// </summary>
        public Design Design
        {
            get { return _design; }
            set
            {
                // Unhooking first stops the old viewport from calling into this tree after the
                // swap.
                if (_design != null)
                {
                    _design.SelectionChanged -= _design_SelectionChanged;

                    if (_design.ContextMenuStrip != null)
                    {
                        _design.ContextMenuStrip.Opening -= this.ContextMenuStripOnOpening;
                        _design.ContextMenuStrip.Closing -= this.ContextMenuStripOnClosing;
                    }
                }

                _design = value;

                if (_design != null)
                {
                    _design.SelectionChanged += _design_SelectionChanged;

                    // The viewport always ends up with a ContextMenuStrip, so the opening and
                    // closing handlers have something to attach to.
                    if (_design.ContextMenuStrip == null)
                        _design.ContextMenuStrip = new ContextMenuStrip();

                    _design.ContextMenuStrip.Opening += this.ContextMenuStripOnOpening;
                    _design.ContextMenuStrip.Closing += this.ContextMenuStripOnClosing;

                    _designHistory = new DesignHistory(_design);
                }
            }
        }

        /// <summary>
        /// True when no feature has been added to the history. The three default planes are tree
        /// nodes only and never count.
        /// </summary>
        public bool IsEmpty => _designHistory.FeaturesCount == 0;

        /// <summary>
        /// The Professional edition works on Mesh and every other edition on Brep. This flag picks
        /// the generic argument in every type test and feature constructor, and also disables the
        /// Brep-only commands.
        /// </summary>
        private bool _brepAvailable => !(Utility.ProductEdition == licenseType.Professional);


        /// <summary>
        /// Clears current node graphics and tree items collection, resets history, sets empty block as main one and populates the node
        /// This method can be used to totally refresh current tree
        /// </summary>
        public void Reset()
        {
            // Clear already empties the nodes and creates a fresh history before the steps below.
            Clear();

            NewSketch=false;

            // Returns to whole-entity picking, in case a sub-item pick from BrepSubItemSelection
            // had changed the filter.
            _design.SelectionFilterMode = selectionFilterType.Entity;

            _designHistory = new DesignHistory(_design);

            // With an empty history the rebuild shows only the root and the three default planes.
            PopulateTree();
        }

        /// <summary>
        /// Appends one node under the given parent, labelled by GetNodeLabel. Plane features get
        /// the plane icon and everything else the feature icon. Sketch-based features are split by
        /// exact type. One whose generic definition is exactly SketchFeature&lt;&gt; gets the
        /// sketch icon and no children. A derived sketch-based feature gets an expanded child node
        /// labelled "Sketch" whose tag is its SketchEntity. EditSketchOnClick relies on that child
        /// being the feature node's first child.
        /// </summary>
        public void AddFeatureToTree(FeatureBase feature, TreeNode node)
        {
            var nodeLabel = GetNodeLabel(feature, node);

            var nodeImage = (_brepAvailable ? feature is PlaneFeature<Brep> : feature is PlaneFeature<Mesh>) ? "plane" : "feature";
            var featureNode = new TreeNode(nodeLabel)
                              {
                                  Tag = feature,
                                  ImageKey = nodeImage,
                                  SelectedImageKey = nodeImage,
                              };

            if (_brepAvailable ? feature is SketchFeature<Brep> : feature is SketchFeature<Mesh>)
            {
                var sketch = _brepAvailable ? (feature as SketchFeature<Brep>)?.SketchEntity : 
                             (feature as SketchFeature<Mesh>)?.SketchEntity;
                               
                // if sketch but not planar --> do not add its sample which is present in the timeline, and change image
                if (feature.GetType().GetGenericTypeDefinition() == typeof(SketchFeature<>))
                {
                    featureNode.ImageKey = "sketch";
                    featureNode.SelectedImageKey = "sketch";
                }


                // if sketch planar --> add sketch to the tree!
                else if (sketch != null)
                {
                    var sketchNode = new TreeNode("Sketch")
                                     {
                                         Tag = sketch,
                                         ImageKey = "sketch",
                                         SelectedImageKey = "sketch",
                                     };

                    featureNode.Nodes.Add(sketchNode);
                    featureNode.Expand();
                }
            }
            node.Nodes.Add(featureNode);
        }

        /// <summary>
        /// Counts siblings whose FeatureBase tag has the same label, so numbering starts at zero.
        /// With two nodes already labelled from feature label L under the root, the next one
        /// becomes "L #2". Default plane nodes are not built through this method and keep their
        /// plain label.
        /// </summary>
        private static string GetNodeLabel(FeatureBase feature, TreeNode node)
        {
            var nodeEqualLabelCounter = 0;

            var featureLabel = feature.GetLabel();

            foreach (TreeNode n in node.Nodes)
            {
                if (n.Tag != null && n.Tag is FeatureBase && ((FeatureBase)n.Tag).GetLabel() == featureLabel)
                    nodeEqualLabelCounter++;
            }

            return $"{featureLabel} #{nodeEqualLabelCounter}";
        }

        /// <summary>
        /// Depth-first search over the whole tree when no collection is given. It returns the first
        /// node whose tag is the very same feature object, or null.
        /// </summary>
        private TreeNode GetNodeByFeature(FeatureBase feature, TreeNodeCollection nodes = null)
        {
            if (nodes == null) nodes = this.Nodes;

            foreach (TreeNode n in nodes)
            {
                if (n.Tag != null && n.Tag == feature)
                        return n;
                var nm = GetNodeByFeature(feature, n.Nodes);
                if (nm != null)
                    return nm;
            }
            return null;
        }


        /// <summary>
        /// Creates Top, Front and Right plane features and executes each with no previous feature
        /// so its plane is computed. Only tree nodes are added for them; they never enter the
        /// history, which is why DeleteInternal ignores them and IsEmpty does not count them.
        /// </summary>
        private void AddDefaultFeatureNodes(TreeNode node)
        {
            FeatureBase plane;

            if (_brepAvailable)
            {
                var planeTop = new PlaneTop<Brep>();
                planeTop.Execute(null, skipActionType.Skip);
                plane = planeTop;
            }
            else
            {
                var planeTop = new PlaneTop<Mesh>();
                planeTop.Execute(null, skipActionType.Skip);
                plane = planeTop;
            }

            var label = plane.GetLabel();
            var newNode = new TreeNode(label)
                          {
                              Tag = plane,
                              ImageKey = "plane",
                              SelectedImageKey = "plane"
                          };
            node.Nodes.Add(newNode);


            if (_brepAvailable)
            {
                var planeFront = new PlaneFront<Brep>();
                planeFront.Execute(null, skipActionType.Skip);
                plane = planeFront;
            }
            else
            {
                var planeFront = new PlaneFront<Mesh>();
                planeFront.Execute(null, skipActionType.Skip);
                plane = planeFront;
            }

            label = plane.GetLabel();
            newNode = new TreeNode(label)
                      {
                          Tag = plane,
                          ImageKey = "plane",
                          SelectedImageKey = "plane"
                      };
            node.Nodes.Add(newNode);


            if (_brepAvailable)
            {
                var planeRight = new PlaneRight<Brep>();
                planeRight.Execute(null, skipActionType.Skip);
                plane = planeRight;
            }
            else
            {
                var planeRight = new PlaneRight<Mesh>();
                planeRight.Execute(null, skipActionType.Skip);
                plane = planeRight;
            }

            label = plane.GetLabel();
            newNode = new TreeNode(label)
                      {
                          Tag = plane,
                          ImageKey = "plane",
                          SelectedImageKey = "plane"
                      };
            node.Nodes.Add(newNode);
        }

        
        /// <summary>
        /// Rebuilds the whole tree from the history and does nothing without a Design. Expansion
        /// and selection are lost, except that the root and nodes with a sketch child are expanded
        /// again.
        /// </summary>
        public void PopulateTree()
        {
            if (_design == null) return;

            // clear tree
            Nodes.Clear();

            // Temporary visual references belong to the node selected before the rebuild, so they
            // are dropped along with the old nodes.
            ClearTempEntitiesAndResetBoundingBox();

            // The root's tag is left null, which CurrentSketchEntity and the menu logic read as
            // the root being selected.
            var entityNode = new TreeNode(_design.CurrentBlock.Name);
            Nodes.Add(entityNode);

            this.AddDefaultFeatureNodes(entityNode);

            // Add designHistory objects 
            if (_designHistory != null)
            {
                foreach (var f in _designHistory.Features)
                    AddFeatureToTree(f, entityNode);
            }
            entityNode.Expand();
        }

        /// <summary>
        /// Starts a sketch on a picked Brep face; with createSketch false it only rebuilds the
        /// tree.
        /// </summary>
        private void CreateSketchFromBrep(SelectedFace face, bool createSketch)
        {
            var brep = (Brep)face.Item;

            // With an empty history, the picked body is wrapped in an Imported feature that serves
            // only as the sketch feature's predecessor; the Imported feature is not added to the
            // history itself.
            var prevFeatureBrep = _designHistory.GetLastAddedFeature();

            if (prevFeatureBrep == null) prevFeatureBrep = new Imported<Brep>(brep);

            if(createSketch)
            {
                var sketch = new SketchEntity(brep.Faces[face.Index].GetSketchPlane());

                _design.Entities.Add(sketch);

                // The Clone keeps the shared SketchCameraSettings free of this face's Brep and
                // index.
                var setting = (SketchEntity.CameraSettings)SketchCameraSettings.Clone();
                setting.Brep = brep;
                setting.FaceIndex = face.Index;

                // AddFixedOrigin works on _design.CurrentSketch, so it runs after Edit has opened
                // this sketch.
                sketch.Edit(_design, setting);

                var sketchFtWrfBrep = new SketchFeature<Brep>(prevFeatureBrep, sketch);

                this.AddFixedOrigin();

                // Records which face the sketch lies on, as an index into this Brep's face list.
                sketch.EntityData = new PlaneFaceInfo(face.Index, brep.Faces);

                AddToHistory(sketchFtWrfBrep);

                PopulateTree();

                _design.Invalidate();

                // Raised last, once the tree already shows the new sketch feature.
                OnEnterEdit();
            }
            else
            {
                PopulateTree();
            }
        }

        /// <summary>
        /// Sketches on the picked face's sketch plane offset by amount. The history receives a
        /// PlaneParallel for the face and then a SketchFeature built on it, in that order, so the
        /// replay meets the plane before the sketch that depends on it.
        /// </summary>
        private void CreateSketchFromFace(Brep brep, int index, double amount)
        {
            var face = brep.Faces[index];
            var plane = face.GetSketchPlane();
            var offsetplane = plane.Offset(amount);
            var sketch = new SketchEntity(offsetplane);

            _design.Entities.Add(sketch);
            sketch.Edit(_design, SketchCameraSettings);
            AddFixedOrigin();

            // lastFeature is whatever the history holds last, and null when the history is empty.
            GetLastAddedFeature(out var lastFeature);

            var parallelBrep = new PlaneParallel<Brep>(lastFeature, index, amount);
            // The sketch is taken from _design.CurrentSketch, which Edit has just opened.
            var skcFtWrfBrep = new SketchFeature<Brep>(parallelBrep, _design.CurrentSketch);


            AddToHistory(parallelBrep);
            AddToHistory(skcFtWrfBrep);

            PopulateTree();

            _design.Invalidate();
        }

        /// <summary>
        /// Opens a sketch on a plane feature, moved by amount. The feature's plane is cloned, so
        /// the feature's own plane is not changed. When the design has a CurrentTransformation, the
        /// clone is mapped by its inverse before the offset is applied.
        /// </summary>
        private void CreateSketchFromPlaneFeature<T>(PlaneFeature<T> planeFeature, double amount) where T : Entity
        {
            var brepCopy = planeFeature.Plane;
            var brepCopyToRealPosition = brepCopy.Clone() as Plane;
            var returnFeature = planeFeature;
            var matrixMirror = new Identity() as Transformation;
            if (_design.CurrentTransformation != null)
            {
                matrixMirror = (Transformation)_design.CurrentTransformation.Clone();
                matrixMirror.Invert();
                brepCopyToRealPosition.TransformBy(matrixMirror);
            }

            var sketch = new SketchEntity(brepCopyToRealPosition.Offset(amount));
            _design.Entities.Add(sketch);
            sketch.Edit(_design, SketchCameraSettings);

            this.AddFixedOrigin();

            // A PlaneParallel is recorded only when the sketch plane differs from the feature's
            // plane. With amount 0 and no transformation, a sketch on the default Top plane hangs
            // directly on that PlaneTop, which is not in the history. With amount 5, the history
            // receives a PlaneParallel and then the SketchFeature built on it.
            if (amount != 0 || _design.CurrentTransformation != null)
            {
                returnFeature = new PlaneParallel<T>(brepCopyToRealPosition, amount);
                AddToHistory(returnFeature);
            }

            var parallelSketchFeature = new SketchFeature<T>(returnFeature, _design.CurrentSketch);
            AddToHistory(parallelSketchFeature);

            PopulateTree();
            _design.Invalidate();
            OnEnterEdit();
        }

        /// <summary>
        /// Each sketch created here starts with a point at its local origin, held by a fixed
        /// constraint. The method works on _design.CurrentSketch, so a sketch must be open.
        /// </summary>
        private void AddFixedOrigin()
        {
            var fp2 = _design.CurrentSketch.AddPoint(Point2D.Origin);
            _design.CurrentSketch.CreatePointFixedConstraint(fp2);
        }

        /// <summary>
        /// Keeps SelectedItems in step with the viewport. The first event seeds the list from the
        /// added items only; later events remove the removed items before adding the new ones.
        /// </summary>
        private void _design_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectedItems == null)
            {
                SelectedItems = new List<SelectedItem>();
                SelectedItems.AddRange(e.AddedItems);
            }
            else
            {
                //remove unselected items
                foreach (var removedItem in e.RemovedItems)
                {
                    SelectedItems.Remove(removedItem);
                }

                //add newly selected items
                SelectedItems.AddRange(e.AddedItems);
            }

            // Pushing the selection into the tree is skipped while the tree itself is changing
            // selection. It is also skipped when there are no nodes, because SynchScreenSelection
            // reads Nodes[0].
            if (TreeModify || Nodes.Count <= 0) return;
            SynchScreenSelection();
        }


        /// <summary>
        /// Reloads all features stored in the timeline (reconstruction of the model)
        /// </summary>
        /// <param name="fromFeature"></param>
        /// <param name="lastFeature"></param>
        /// <param name="lastFeatureIncluded"></param>
        public bool ReloadHistory(FeatureBase fromFeature = null, FeatureBase lastFeature = null, bool lastFeatureIncluded = false)
        {
            _designHistory.AutoSave(_design.CurrentBlock.Name);

            PopulateTree();

            if (!_designHistory.Reload(_brepAvailable ? typeof(Brep) : typeof(Mesh), out var wrongFeatures, fromFeature, lastFeature, lastFeatureIncluded, this.QuestionOnChangedProjectedItem))
            {
                // Rebuilding after the failed replay gives GetWrongNodes fresh nodes to mark,
                // matching the history as it now stands.
                PopulateTree();
                var wrongNodes = this.GetWrongNodes(this.Nodes, wrongFeatures);
                MessageBox.Show(wrongNodes, "Error on feature");
                this.ExpandAll();
                return false;
            }

            this.Design.Entities.Regen();

            this.OnHistoryReloaded(new HistoryReloadedEventArgs());
            return true;
        }

        /// <summary>
        /// Callback the replay calls for a feature whose projected elements changed; the Yes, No or
        /// Cancel result goes back to DesignHistory.Reload unchanged. A feature with no node in the
        /// tree raises an exception, which is why ReloadHistory builds the tree before replaying.
        /// </summary>
        private DialogResult QuestionOnChangedProjectedItem(FeatureBase feature)
        {
            var node = GetNodeByFeature(feature);
            if (node == null) throw new EyeshotException("Feature not present in the tree.");
            var sb = new StringBuilder();
            sb.AppendLine("Feature [" + node.Text + "] has projected elements that have changed: the projection info have been ignored" +
            " and the results can be unpredictable. Try and use the projection nevertheless?");
            sb.AppendLine("Yes: try the reconstruction, unexpected results can happen.");
            sb.AppendLine("No: stop the reconstruction, but keep projection info.");
            sb.AppendLine("Cancel: remove the projection info.");
            return MessageBox.Show(sb.ToString(), "Attention!", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Walks the tree recursively. For each node whose tag is one of the failing features, it
        /// adds the node text and description to the message, sets the description as the node's
        /// tooltip and switches its icons to the warning image. Node tooltips are turned on for the
        /// whole tree as a side effect. Text from child nodes follows the parent's text, so nested
        /// failures appear below their parent.
        /// </summary>
        private string GetWrongNodes(TreeNodeCollection nodes, Tuple<FeatureBase, string>[] wrongFeatures)
        {
            var sb = new StringBuilder();
            this.ShowNodeToolTips = true;

            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null && node.Tag is FeatureBase && wrongFeatures.Select(wf => wf.Item1).Contains((FeatureBase)node.Tag))
                {
                    sb.AppendLine(node.Text);
                    // The match is found by reference; the Contains test above guarantees one
                    // exists.
                    var description = wrongFeatures.First(x => x.Item1 == node.Tag).Item2;
                    sb.AppendLine(description);
                    node.ToolTipText = description;
                    node.ImageKey = "warning";
                    node.SelectedImageKey = "warning";
                }
                var wrong = GetWrongNodes(node.Nodes, wrongFeatures);
                if (!string.IsNullOrEmpty(wrong)) sb.AppendLine(wrong);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Edits feature values, opening dialogs where possible, or changing selected values like mirror axis or revolve axis
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private void EditFeatureValues<T>() where T : Entity
        {
            bool reloadHistory = false;
            var tag = SelectedNode.Tag;

            switch (tag)
            {
                case Extrude<T> extrude:
                {
                        // The dialog starts from the current extrusion interval, and its result
                        // replaces the interval whole.
                        var extForm = new FeatureForm(false, new Interval(extrude.Amount.Low, extrude.Amount.High));
                        if (extForm.ShowDialog(this) == DialogResult.OK)
                        {
                            var amount = extForm.AmountInterval;
                            extrude.Amount = amount;
                            reloadHistory = true;
                        }
                        break;
                    }

            case Fillet<T> fillet:
                {
                        // Fillet and chamfer each edit a single radius; InputValue works in
                        // decimal, hence the conversion from the stored value.
                        var inputNumber = new InputValue(Convert.ToDecimal(fillet.Radius));
                        if (inputNumber.ShowDialog(this) == DialogResult.OK)
                        {
                            fillet.Radius = inputNumber.InputNumber;
                            reloadHistory = true;
                        }
                        break;
                    }

                case Chamfer<T> chamfer:
                    {
                        var inputNumber = new InputValue(Convert.ToDecimal(chamfer.Radius));
                        if (inputNumber.ShowDialog(this) == DialogResult.OK)
                        {
                            chamfer.Radius = inputNumber.InputNumber;
                            reloadHistory = true;
                        }
                        break;
                    }

                case Revolve<T> revolve:
                    {
                        // Angles are stored in radians and edited in degrees. The dialog's second
                        // amount is the start angle and its main amount the sweep. StartAngle π/2
                        // and Angle π are shown as 90 and 180, and entering 0 and 270 stores 0 and
                        // 3π/2.
                        var revForm = new FeatureForm(true, new Interval(Utility.RadToDeg(revolve.StartAngle), Utility.RadToDeg(revolve.Angle)));

                        if (revForm.ShowDialog(this) == DialogResult.OK)
                        {
                            var amount = new Interval(revForm.SecondAmount, revForm.Amount);
                            revolve.StartAngle = Utility.DegToRad(amount.Low);
                            revolve.Angle = Utility.DegToRad(amount.High);

                            // With the axis unchanged, only the angles changed, so a plain replay
                            // is enough.
                            if (!revForm.IsAxisUnchanged)
                            {
                                // use the axis based method for changing the Revolve
                                if (revForm.Axis != null)
                                {
                                    
                                    revolve.Axis = revForm.Axis;
                                    reloadHistory = true;
                                }
                                // use the sketch based method for changing the Revolve
                                else
                                {
                                    // A null axis from the form means the axis comes from a sketch
                                    // line. The picked curve's sketch and index replace the
                                    // revolve axis, and the history is replayed from the revolve
                                    // once the pick is made.
                                    this.BrepSubItemSelection<SelectedSketchCurve, SketchEntity>("Chose a new linear sketch segment.", "Change rotation axis",
                                            selCurve =>
                                            {
                                                revolve.AxisSketchEntity = (SketchEntity)selCurve.Item;
                                                revolve.AxisSketchIndex = selCurve.Index;

                                                ReloadHistory(revolve, null, false);
                                            });
                                }
                            }
                            else
                            {
                                reloadHistory = true;
                            }
                        }
                        break;
                    }

                case PlaneParallel<T> planeParallel:
                    {
                        // The offset of a parallel plane is edited as a single number, then
                        // replayed from this feature.
                        var inputNumber = new InputValue(Convert.ToDecimal(planeParallel.Amount));
                        if (inputNumber.ShowDialog(this) == DialogResult.OK)
                        {
                            planeParallel.Amount = inputNumber.InputNumber;
                            reloadHistory = true;
                        }
                        break;
                    }

                // Matches only MirrorFeature<Brep>, whatever T is. An axis from the form gives a
                // plane built from the world origin and that axis.
                case MirrorFeature<Brep> mirror:
                    {
                        var mirForm = new FeatureForm(true, new decimal(90));
                        if (mirForm.ShowDialog(this) == DialogResult.OK)
                        {
                            if (!mirForm.IsAxisUnchanged)
                            {
                                // use the axis based method for changing the plane
                                if (mirForm.Axis != null)
                                {
                                    var axis = mirForm.Axis;
                                    var origin = Point3D.Origin;

                                    mirror.Plane = new Plane(origin, axis);
                                    reloadHistory = true;
                                }
                                // use the face based method for changing the mirror plane
                                else
                                {
                                    // needed to accomplish further changes to intuit the BRep Face to choose
                                    ReloadHistory(null, mirror, false);
                                    // The replay just above passes the mirror as lastFeature, so
                                    // the model shown during the pick is bounded by the mirror and
                                    // the face is chosen on that geometry. After the pick, the
                                    // history is replayed from the mirror with the new plane.
                                    _design.Invalidate();

                                    this.BrepSubItemSelection<SelectedFace, Brep>("Select a new face on the BRep", "Info",
                                            selItem =>
                                            {
                                                mirror.Plane = ((Brep)selItem.Item).Faces[selItem.Index].GetSketchPlane();

                                                ReloadHistory(mirror, null, false);
                                            });
                                }
                            }

                        }
                        break;
                    }

                // Only the rail can change: the sketch of the first sketch curve picked becomes
                // the new rail, and the history is replayed from the sweep.
                case Sweep<T> sweep:
                    {
                            this.BrepSubItemSelection<SelectedSketchCurve, SketchEntity>("Chose a new sketch.", "Change sweep rail",
                                selCurve =>
                                {
                                    sweep.Rail = (SketchEntity)selCurve.Item;

                                    ReloadHistory(sweep, null, false);

                                });
                            break;
                        }

            // Only a tag whose exact type is SketchFeature<Brep> reaches this case. The sketch is
            // opened for editing with no replay; other sketch-based types fall through unless an
            // earlier case matched them.
            case SketchFeature<T> skcFeatureBrep when tag.GetType() == typeof(SketchFeature<Brep>):
                {
                    skcFeatureBrep.SketchEntity.Edit(_design, SketchCameraSettings);
                    break;
                }

            // A tag of exactly SketchEntity, as on a child "Sketch" node, is opened for editing
            // directly.
            case SketchEntity sketchEntity when tag.GetType() == typeof(SketchEntity):
                {
                    sketchEntity.Edit(_design, SketchCameraSettings);
                    break;
                }
            }

            if (reloadHistory)
            {
                // Replays from the edited feature, then clears temp entities so no visual
                // reference of the old geometry stays on screen.
                ReloadHistory(tag as FeatureBase);

                ClearTempEntitiesAndResetBoundingBox();

                _design.Entities.Regen();
                _design.Invalidate();
            }
        }

        /// <summary>
        /// Starts a one-shot pick. The current action mode and filter are saved, picking switches
        /// to visible-by-pick with the filter for U, and a handler waits for the next selection
        /// change. If the first added item is a U whose Item is exactly of type V, the action runs
        /// and the viewport is refreshed. Whatever was picked, the handler then unsubscribes and
        /// restores the saved mode and filter, so a wrong pick ends the mode with no effect. A null
        /// message shows no prompt.
        /// </summary>
        private void BrepSubItemSelection<U, V>(string message, string title, ActionOnSelection actionOnSelection) where U : SelectedSubItem where V : Entity
        {
            if (message != null)
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);

            var prevAction = _design.ActionMode;
            var prevFilter = _design.SelectionFilterMode;

            _design.ActionMode = actionType.SelectVisibleByPick;
            _design.SelectionFilterMode = GetFilterByType(typeof(U));

            // Declared as null first so the lambda can refer to its own delegate when it
            // unsubscribes.
            Design.SelectionChangedEventHandler selectionChangedNewSketch = null;
            selectionChangedNewSketch = (s, e) =>
                                        {
                                            if (e.AddedItems.Count > 0 && e.AddedItems[0] is U)
                                            {
                                                var surfFaceSel = (U)e.AddedItems[0];
                                                // The exact-type test rejects items of derived
                                                // types; with V as Brep, any subclass of Brep is
                                                // refused.
                                                if (surfFaceSel.Item.GetType() == typeof(V))
                                                {
                                                    actionOnSelection((surfFaceSel));

                                                    ClearTempEntitiesAndResetBoundingBox();

                                                    _design.Entities.Regen();
                                                    _design.Invalidate();
                                                }
                                            }

                                            _design.SelectionChanged -= selectionChangedNewSketch;
                                            _design.ActionMode = prevAction;
                                            _design.SelectionFilterMode = prevFilter;
                                        };

            // Added after the tree's own handler from the Design setter, so
            // _design_SelectionChanged sees the pick first, since multicast delegates run in
            // subscription order.
            _design.SelectionChanged += selectionChangedNewSketch;
        }

        /// <summary>
        /// Maps a selected-item type to the matching sub-item filter; any type not listed falls
        /// back to Face.
        /// </summary>
        private static selectionFilterType GetFilterByType(Type type)
        {
            if (type == typeof(SelectedFace)) return selectionFilterType.Face;
            if (type == typeof(SelectedEdge)) return selectionFilterType.Edge;
            if (type == typeof(SelectedVertex)) return selectionFilterType.Vertex;
            if (type == typeof(SelectedSketchCurve)) return selectionFilterType.SketchCurve;

            return selectionFilterType.Face;
        }

        /// <summary>
        /// Only the Delete key is handled, taking the same route as the Delete Feature menu item.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteInternal();
        }

        /// <summary>
        /// Asks for confirmation with MessageBox
        /// </summary>
        /// <param name="message"></param> <param name="title"></param>
        /// <returns>True if the answer is yes</returns>
        private bool AskConfirmation(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes;
        }
        /// <summary>
        /// Deletes the selected history feature, and only when no sketch is open. Nodes that are
        /// not features, the default planes, and anything not in the history are left alone. The
        /// last feature is removed after a Yes/No confirmation. An earlier one can go only together
        /// with every feature after it, since the prompt treats it as referenced by later features.
        /// </summary>
        private void DeleteInternal()
        {
            if (SelectedNode != null && _design.CurrentSketch == null)
            {
                const string message = "Are you sure you want to delete the selected feature?";
                const string title = "Delete Feature";

                // not allowing deletion of default body and plane features
                if ((SelectedNode.Parent != null && (_brepAvailable ? SelectedNode.Parent.Tag is PlaneMain<Brep>: SelectedNode.Parent.Tag is PlaneMain<Mesh>) && SelectedNode.Tag is SketchEntity) )
                {
                    // Reached for a SketchEntity node directly under a PlaneMain feature; such a
                    // node is never deleted.
                    throw new EyeshotException("It shouldn't happen!");
                }

                if (SelectedNode.Tag is FeatureBase)
                {
                    var currFeature = SelectedNode.Tag as FeatureBase;

                    if (!_designHistory.Contains(currFeature)) return;

                    if (currFeature != _designHistory.Features.Last())
                    {
                        if (System.Windows.Forms.MessageBox.Show("The feature is not the last one: do you want to delete all subsequent history to this one included?", 
                                                                 "The selected feature is referenced by other feature in the timeline",
                                                                 MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Feature nodes are direct children of the root, in history order
                            // after the three default planes. With children Top, Front, Right, A
                            // #0, B #0, C #0 and A #0 selected, startIndex is 3, and the loop
                            // removes indexes 5, 4 and then 3, latest first.
                            var startIndex = Nodes[0].Nodes.IndexOf(SelectedNode);
                            var lastIndex = Nodes[0].Nodes.Count - 1;
                            for (int i = lastIndex; i >= startIndex; i--)
                            {
                                if (Nodes[0].Nodes[i].Tag is FeatureBase ft) RemoveGivenFeature(ft);
                            }
                            _design.Entities.Regen();
                            _design.Invalidate();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!AskConfirmation(message, title)) return;
                    }

                    // After the loop, the selected feature is already out of the history, and
                    // RemoveGivenFeature's Contains test makes this second call remove nothing
                    // more. For the last feature, this call does the removal.
                    RemoveGivenFeature(currFeature);

                    // The model is rebuilt without the removed features; after a failed replay the
                    // regeneration is skipped, because ReloadHistory has already reported the
                    // failure.
                    if (!ReloadHistory()) return;
                    _design.Entities.Regen();
                    _design.Invalidate();
                }
            }
        }

        /// <summary>
        /// For a sketch-based feature, its SketchEntity is also taken out of the block's entities,
        /// but only when no other feature still references it, and the cached CurrentSketchEntity
        /// is cleared. The feature leaves the history only if it is still there, so a second call
        /// for the same feature removes nothing more.
        /// </summary>
        private void RemoveGivenFeature(FeatureBase feature)
        {
            if (_brepAvailable ? feature is SketchFeature<Brep> : feature is SketchFeature<Mesh>)
            {
                var sketch = _brepAvailable ? ((feature as SketchFeature<Brep>))?.SketchEntity : ((feature as SketchFeature<Mesh>))?.SketchEntity;
                // deleting history doesn't need the SketchEntity anymore
                if (!_designHistory.IsReferenced(sketch, feature))
                {
                    //deleting sketch from block entities
                    _design.CurrentBlock.Entities.Remove(sketch);
                }
                // removing ref to CurrentSketchEntity
                CurrentSketchEntity = null;
            }

            if (_designHistory.Contains(feature))
                _designHistory.RemoveFeature(feature);
        }

        /// <summary>
        /// Pushes a tree selection to the viewport and shows the selected feature's visual
        /// reference. TreeModify is held around SynchTreeSelection so the resulting viewport
        /// selection change does not select a node in return. The base call raises AfterSelect for
        /// outside listeners before the visual reference is added.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if (TreeModify) return;

            ClearTempEntitiesAndResetBoundingBox();

            TreeModify = true;
            SynchTreeSelection();
            _design.Invalidate();
            TreeModify = false;

            base.OnAfterSelect(e);

            if (e.Node.Tag is FeatureBase)
            {
                AddVisualFeatureResult(e.Node.Tag as FeatureBase);
            }
        }

        /// <summary>
        /// Widens the viewport's scene extents to the union of the entities' box and the ±100 box.
        /// Entities spanning (-20, -20, 0) to (50, 250, 30) give a box from (-100, -100, -100) to
        /// (100, 250, 100). OverrideSceneExtents stays on until
        /// ClearTempEntitiesAndResetBoundingBox turns it off.
        /// </summary>
        private void SetBoundingBoxForVisualReference()
        {
            this._design.BoundingBox.OverrideSceneExtents = true;
            this._design.BoundingBox.Max = new Point3D(Math.Max(this._design.Entities.BoxMax.X, this._maxBB.X),
                                                       Math.Max(this._design.Entities.BoxMax.Y, this._maxBB.Y),
                                                       Math.Max(this._design.Entities.BoxMax.Z, this._maxBB.Z));
            this._design.BoundingBox.Min = new Point3D(Math.Min(this._design.Entities.BoxMin.X, this._minBB.X),
                                                       Math.Min(this._design.Entities.BoxMin.Y, this._minBB.Y),
                                                       Math.Min(this._design.Entities.BoxMin.Z, this._minBB.Z));
        }

        /// <summary>
        /// Reverses SetBoundingBoxForVisualReference: it drops all temporary entities and lets the
        /// viewport compute its box from real entities again.
        /// </summary>
        private void ClearTempEntitiesAndResetBoundingBox()
        {
            _design.TempEntities.Clear();
            this._design.BoundingBox.OverrideSceneExtents = false;
            this._design.UpdateBoundingBox();
        }

        /// <summary>
        /// Shows what a feature produces as temporary entities, which PopulateTree and the next
        /// tree selection clear. When the design has a CurrentTransformation, each entity is moved
        /// by a clone of it and regenerated, so it lines up with the transformed model; features of
        /// exact type SketchFeature&lt;&gt; are not moved. The scene box override applies to every
        /// feature whose generic definition is not exactly PlaneFeature&lt;&gt;.
        /// </summary>
        private void AddVisualFeatureResult(FeatureBase feature)
        {
            var entities = feature.GetVisualReference();

            if (entities != null)
            {
                foreach (Entity entity in entities)
                {
                    // if it is a sketch feature (not sketch info feature) and it is not in the main reference frame, it is moved to be coincident with the transformed sketch

                    if (feature.GetType().GetGenericTypeDefinition() != typeof(SketchFeature<>) && _design.CurrentTransformation != null)
                    {
                        var transformClone = (Transformation)_design.CurrentTransformation.Clone();

                        entity.TransformBy(transformClone);

                        entity.Regen(0.1);
                    }

                    if (feature.GetType().GetGenericTypeDefinition() != typeof(PlaneFeature<>))
                        SetBoundingBoxForVisualReference();

                    _design.TempEntities.Add(entity);

                    this._design.UpdateBoundingBox();

                    this._design.Invalidate();
                }
            }
        }

        /// <summary>
        /// Builds the menu items and both item lists once; later calls find the lists filled and
        /// skip that work. In Mesh mode, the Add, Remove and Intersect variants, Fillet and Chamfer
        /// are created without a click handler and are disabled whenever a menu opens. The tree's
        /// own ContextMenuStrip is created and hooked only if none is assigned yet.
        /// </summary>
        public void InitializeContextMenu()
        {
            if (_treeViewItemsCollection.Count == 0)
            {
                newPlane = new ToolStripMenuItem("New Plane");
                newPlaneParallel = new ToolStripMenuItem("Parallel", null, this.NewPlaneOnClick);
                newPlane.DropDownItems.Add(newPlaneParallel);

                newSketch = new ToolStripMenuItem("New Sketch", null, this.NewSketchOnClick);
                cancelSketch = new ToolStripMenuItem("Cancel Sketch", null, this.CancelSketchOnClick);
                editSketch = new ToolStripMenuItem("Edit Sketch", null, this.EditSketchOnClick);
                exitSketch = new ToolStripMenuItem("Exit Sketch", null, this.ExitSketchOnClick);

                extrude = new ToolStripMenuItem("Extrude");
                extrudeAdd = _brepAvailable ? new ToolStripMenuItem("Add", null, this.ExtrudeAdd) : new ToolStripMenuItem("Add");
                extrudeRemove = _brepAvailable ? new ToolStripMenuItem("Remove", null, this.ExtrudeRemove) : new ToolStripMenuItem("Remove");
                extrudeIntersect = _brepAvailable ? new ToolStripMenuItem("Intersect", null, this.ExtrudeIntersect) : new ToolStripMenuItem("Intersect"); 
                extrudeNew = new ToolStripMenuItem("New", null, this.ExtrudeNewOnClick);
                extrude.DropDownItems.Add(extrudeNew);
                extrude.DropDownItems.Add(extrudeAdd);
                extrude.DropDownItems.Add(extrudeRemove);
                extrude.DropDownItems.Add(extrudeIntersect);

                revolve = new ToolStripMenuItem("Revolve");
                revolveAdd = _brepAvailable ? new ToolStripMenuItem("Add", null, this.RevolveAdd) : new ToolStripMenuItem("Add");
                revolveRemove = _brepAvailable ? new ToolStripMenuItem("Remove", null, this.RevolveRemove) : new ToolStripMenuItem("Remove");
                revolveIntersect = _brepAvailable ? new ToolStripMenuItem("Intersect", null, this.RevolveIntersect) : new ToolStripMenuItem("Intersect"); 
                revolveNew = new ToolStripMenuItem("New", null, this.RevolveNew);
                revolve.DropDownItems.Add(revolveNew);
                revolve.DropDownItems.Add(revolveAdd);
                revolve.DropDownItems.Add(revolveRemove);
                revolve.DropDownItems.Add(revolveIntersect);

                sweep = new ToolStripMenuItem("Sweep");
                sweepAdd = _brepAvailable ? new ToolStripMenuItem("Add", null, this.SweepAdd) : new ToolStripMenuItem("Add");
                sweepRemove = _brepAvailable ? new ToolStripMenuItem("Remove", null, this.SweepRemove) : new ToolStripMenuItem("Remove");
                sweepNew = new ToolStripMenuItem("New", null, this.SweepNew);
                sweepIntersect = _brepAvailable ? new ToolStripMenuItem("Intersect", null, this.SweepIntersect) : new ToolStripMenuItem("Intersect"); 
                sweep.DropDownItems.Add(sweepNew);
                sweep.DropDownItems.Add(sweepAdd);
                sweep.DropDownItems.Add(sweepRemove);
                sweep.DropDownItems.Add(sweepIntersect);

                fillet = _brepAvailable ? new ToolStripMenuItem("Fillet", null, this.Fillet) : new ToolStripMenuItem("Fillet");
                chamfer = _brepAvailable ? new ToolStripMenuItem("Chamfer", null, this.Chamfer) : new ToolStripMenuItem("Chamfer");
                // Mirror always gets its handler; MirrorInternal returns at once in Mesh mode, and
                // the opening handler disables the item there.
                mirror = new ToolStripMenuItem("Mirror", null, this.Mirror);

                // Hide and Show share one handler that flips the sketch's visibility; Show starts
                // disabled until a hidden sketch is selected.
                hide = new ToolStripMenuItem("Hide", null,
                                                 this.ChangeVisibilityOnClick);
                show = new ToolStripMenuItem("Show", null,
                                                 this.ChangeVisibilityOnClick)
                       {
                           Enabled = false
                       };
                deleteFeature = new ToolStripMenuItem("Delete Feature", null, this.DeleteOnClick);
                editFeature = new ToolStripMenuItem("Edit Feature...", null, this.EditFeatureOnClick);
                
                saveStory = new ToolStripMenuItem("Save...", null, this.SaveHistoryOnClick);
                loadStory = new ToolStripMenuItem("Load...", null, this.LoadHistoryOnClick);
                // CheckOnClick makes the item flip its Checked state on each click.
                // ReloadHistoryToFeatureOnClick reads that state to choose between a bounded
                // replay and a full one.
                reloadStoryToFeature = new ToolStripMenuItem("Reload to this feature", null, this.ReloadHistoryToFeatureOnClick)
                                       {
                                           CheckOnClick = true
                                       };
            }

            if (ContextMenuStrip == null)
            {
                ContextMenuStrip = new ContextMenuStrip();
                ContextMenuStrip.Opening += this.ContextMenuStripOnOpening;
                ContextMenuStrip.Closing += this.ContextMenuStripOnClosing;
            }


            if (_treeViewItemsCollection.Count == 0)
            {
                //Tree View
                _treeViewItemsCollection.Add(newSketch);
                _treeViewItemsCollection.Add(editSketch);
                _treeViewItemsCollection.Add(exitSketch);
                _treeViewItemsCollection.Add(cancelSketch);
                _treeViewItemsCollection.Add(new ToolStripSeparator());

                _treeViewItemsCollection.Add(extrude);
                _treeViewItemsCollection.Add(revolve);
                _treeViewItemsCollection.Add(sweep);
                _treeViewItemsCollection.Add(new ToolStripSeparator());

                _treeViewItemsCollection.Add(newPlane);
                _treeViewItemsCollection.Add(new ToolStripSeparator());

                _treeViewItemsCollection.Add(fillet);
                _treeViewItemsCollection.Add(chamfer);
                _treeViewItemsCollection.Add(mirror);
                _treeViewItemsCollection.Add(new ToolStripSeparator());

                _treeViewItemsCollection.Add(hide);
                _treeViewItemsCollection.Add(show);
                _treeViewItemsCollection.Add(new ToolStripSeparator());

                _treeViewItemsCollection.Add(deleteFeature);
                _treeViewItemsCollection.Add(editFeature);
                _treeViewItemsCollection.Add(new ToolStripSeparator());

                _treeViewItemsCollection.Add(saveStory);
                _treeViewItemsCollection.Add(loadStory);
                _treeViewItemsCollection.Add(reloadStoryToFeature);
            }

            // The viewport list repeats the tree list up to Hide and Show; the delete, edit and
            // history commands are reachable only from the tree.
            if (_modelItemsCollection.Count == 0)
            {
                //Model View
                _modelItemsCollection.Add(newSketch);
                _modelItemsCollection.Add(editSketch);
                _modelItemsCollection.Add(exitSketch);
                _modelItemsCollection.Add(cancelSketch);
                _modelItemsCollection.Add(new ToolStripSeparator());

                _modelItemsCollection.Add(extrude);
                _modelItemsCollection.Add(revolve);
                _modelItemsCollection.Add(sweep);
                _modelItemsCollection.Add(new ToolStripSeparator());

                _modelItemsCollection.Add(newPlane);
                _modelItemsCollection.Add(new ToolStripSeparator());

                _modelItemsCollection.Add(fillet);
                _modelItemsCollection.Add(chamfer);
                _modelItemsCollection.Add(mirror);
                _modelItemsCollection.Add(new ToolStripSeparator());

                _modelItemsCollection.Add(hide);
                _modelItemsCollection.Add(show);
                
            }
        }

        // Main features
        private void Fillet(object sender, EventArgs e)
        {
            // Fillet and Chamfer differ only in the feature built from the picked edge and radius;
            // both are Brep-only and share FilletChamferInternal.
            FeatureCreationMethod<FilletChamferFeatureCreationParams> featureCreationMethod = (filletPar) => new Fillet<Brep>(filletPar.PrevFeature, filletPar.EdgeIx, filletPar.Radius);
            this.FilletChamferInternal("Fillet", featureCreationMethod);
        }

        private void Chamfer(object sender, EventArgs e)
        {
            FeatureCreationMethod<FilletChamferFeatureCreationParams> featureCreationMethod = (chamferPar) => new Chamfer<Brep>(chamferPar.PrevFeature, chamferPar.EdgeIx, chamferPar.Radius);
            this.FilletChamferInternal("Chamfer", featureCreationMethod);
        }

        private void FilletChamferInternal(string title, FeatureCreationMethod<FilletChamferFeatureCreationParams> featureCreationMethod)
        {
            if (_design == null) return;

            // The pick accepts only an edge of a Brep; the feature is built once the user picks
            // it, after this method has returned.
            this.BrepSubItemSelection<SelectedEdge, Brep>("Select an edge", title + " command",
                    selEdge =>
                    {
                        this.AddFilletChamfer(selEdge.Item as Brep, selEdge.Index, featureCreationMethod);
                    });
        }

        /// <summary>
        /// Asks for a size (default 1) and builds the feature on top of the feature that produced
        /// the picked body, found by GetFeatureFromBody, which is not necessarily the last one. A
        /// negative entry is made positive, so -2 becomes 2. Exceptions while building or replaying
        /// are shown in a message box, and the entities are regenerated either way.
        /// </summary>
        private void AddFilletChamfer(Brep brep, int edgeIndex, FeatureCreationMethod<FilletChamferFeatureCreationParams> featureCreation)
        {
            if (_design == null) return;

            // -1 marks that no edge was picked; nothing is asked or built then.
            if (edgeIndex != -1)
            {
                var inputNumber = new InputValue(1);
                if (inputNumber.ShowDialog(this) == DialogResult.OK)
                {
                    FeatureBase feature = null;
                    
                    try
                    {
                        feature = featureCreation(new FilletChamferFeatureCreationParams(_designHistory.GetFeatureFromBody(brep), edgeIndex, Math.Abs(inputNumber.InputNumber)));
                        AddToHistory(feature);
                        if (!ReloadHistory()) return;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), "Fillet Result");
                    }

                    // solid regeneration
                    _design.Entities.Regen();
                }

                // The pick changed the viewport selection, so the tree selection is brought back
                // in line with it.
                SynchScreenSelection();
                _design.Invalidate();
            }
        }

        /// <summary>
        /// With a main plane node selected, the new plane is offset from that plane. Any other tag
        /// casts to null, which sends Brep mode to a face pick instead.
        /// </summary>
        private void NewPlaneOnClick(object sender, EventArgs e)
        {
            if (_brepAvailable)
                this.NewPlaneParallelInternal(SelectedNode?.Tag is PlaneMain<Brep> ? (PlaneMain<Brep>)SelectedNode.Tag : null);
            else
                this.NewPlaneParallelInternal(SelectedNode?.Tag is PlaneMain<Mesh> ? (PlaneMain<Mesh>)SelectedNode.Tag : null);
        }


        /// <summary>
        /// Starts a face pick that, with createSketch true, opens a sketch on the picked face; in
        /// Mesh mode nothing happens.
        /// </summary>
        private void NewPlaneByFaceInternal(bool createSketch)
        {
            if (_brepAvailable)
                this.BrepSubItemSelection<SelectedFace, Brep>(null, null,
                    face => { CreateSketchFromBrep((SelectedFace)face, createSketch); });
        }

        /// <summary>
        /// From a plane feature, the offset is asked at once (default 0) and a sketch opens on the
        /// offset plane. Without one, a Brep face is picked first, and the offset is asked only
        /// after the pick, inside the handler.
        /// </summary>
        private void NewPlaneParallelInternal<T>(PlaneFeature<T> planeFeature) where T : Entity
        {
            if (planeFeature != null)
            {
                // From TreeView right-click on a main plane (PlaneFeature<T>)
                var inputNumber = new InputValue(decimal.Zero);

                if (inputNumber.ShowDialog(this) == DialogResult.OK)
                {
                    CreateSketchFromPlaneFeature(planeFeature, inputNumber.InputNumber);
                }
            }

            else if (_brepAvailable)
            {
                this.BrepSubItemSelection<SelectedFace, Brep>(null, null,
                        face =>
                        {
                            var inputNumber = new InputValue(decimal.Zero);

                            if (inputNumber.ShowDialog(this) == DialogResult.OK)
                            {
                                CreateSketchFromFace((Brep)face.Item, face.Index, inputNumber.InputNumber);
                            }
                        });
            }
        }

        /// <summary>
        /// Fills whichever menu is opening, then sets each item's Enabled state from the current
        /// selection and sketch state. Both menus use the same item objects, so they are moved into
        /// the opening menu here and the closing handler empties it again.
        /// </summary>
        private void ContextMenuStripOnOpening(object sender, CancelEventArgs e)
        {
            e.Cancel = SuspendContextMenu;

            if (sender == ContextMenuStrip)
            {
                // The tree menu is appended to, not cleared, because ContextMenuStripOnClosing
                // emptied it when it last closed.
                ContextMenuStrip.Items.AddRange(_treeViewItemsCollection.ToArray());
            }
            else
            {
                if (PopulateDesignContextMenu)
                {
                    _design.ContextMenuStrip.Items.Clear();
                    _design.ContextMenuStrip.Items.AddRange(_modelItemsCollection.ToArray());
                }
            }
            
            // inSketch means a sketch is open for editing; most commands need it closed, while
            // Exit Sketch and Cancel Sketch need it open.
            bool inSketch = _design != null && _design.CurrentSketch != null;
            bool sketchNotInEdit = !inSketch;
            // Reading CurrentSketchEntity refreshes its cache from the selected node, so the flags
            // below follow the node that was right-clicked.
            bool sketchEntityIsSelected = CurrentSketchEntity != null;
            bool isSketchToExtrude = sketchNotInEdit && sketchEntityIsSelected;

            bool nodeSelected = SelectedNode != null;
            // Only the three default planes count here; a PlaneParallel or other plane feature is
            // treated as an ordinary feature.
            bool isAnyPlaneNode = nodeSelected && SelectedNode.Tag != null &&
                                  (_brepAvailable ? (SelectedNode.Tag is PlaneTop<Brep> || SelectedNode.Tag is PlaneRight<Brep> || SelectedNode.Tag is PlaneFront<Brep>) :
                                                   (SelectedNode.Tag is PlaneTop<Mesh> || SelectedNode.Tag is PlaneRight<Mesh> || SelectedNode.Tag is PlaneFront<Mesh>));
            // Excluding the default planes keeps them from being edited, deleted or used as a
            // history bound from the menu.
            bool featureSelected = nodeSelected && SelectedNode.Tag is FeatureBase && !isAnyPlaneNode;
            
            // Save and Load act on the whole history and are offered only on the root node.
            bool rootNodeSelected = nodeSelected && SelectedNode == Nodes[0];

            if (_brepAvailable)
            {
                // The boolean variants, fillet, chamfer and mirror need a Brep already in the
                // current block. New Plane is also allowed from a default plane node while no Brep
                // exists.
                bool blockHasBrep = _design.CurrentBlock.Entities.Count(ent => ent is Brep) > 0;
                bool sketchIsUsedByMainFeaturesAlready = _designHistory.GetFeatureFromSketch<Brep>(_design.CurrentSketch) == null;

                SetMenuEnablement(blockHasBrep, extrudeAdd, extrudeRemove, extrudeIntersect, sweepAdd, sweepRemove, sweepIntersect, revolveAdd, revolveRemove, revolveIntersect);
                SetMenuEnablement(sketchNotInEdit && blockHasBrep, fillet, chamfer, mirror);
                SetMenuEnablement(sketchNotInEdit && (blockHasBrep || isAnyPlaneNode), newPlane);
            }
            else
            {
                // In Mesh mode, every Brep-only command is disabled and New Plane needs a default
                // plane node.
                SetMenuEnablement(false, extrudeAdd, extrudeRemove, extrudeIntersect, sweepAdd, sweepRemove, sweepIntersect, revolveAdd, revolveRemove, revolveIntersect, fillet, chamfer, mirror);
                SetMenuEnablement(sketchNotInEdit && isAnyPlaneNode, newPlane);
            }

            SetMenuEnablement(sketchNotInEdit, newSketch);
            SetMenuEnablement(isSketchToExtrude, editSketch, extrude, sweep, revolve);
            SetMenuEnablement(isSketchToExtrude, editSketch);
            SetMenuEnablement(inSketch, exitSketch, cancelSketch);
            SetMenuEnablement(inSketch, exitSketch, cancelSketch);

            // The short-circuit means Visible is read only when a sketch is selected, and then
            // exactly one of Hide and Show is enabled.
            SetMenuEnablement(isSketchToExtrude && CurrentSketchEntity.Visible, hide);
            SetMenuEnablement(isSketchToExtrude && !CurrentSketchEntity.Visible, show);
            SetMenuEnablement(sketchNotInEdit && featureSelected, deleteFeature, editFeature);
            // The item stays enabled while checked, so a bounded replay can be undone even after
            // another node is selected.
            SetMenuEnablement(sketchNotInEdit && (featureSelected || reloadStoryToFeature.Checked), reloadStoryToFeature);

            SetMenuEnablement(sketchNotInEdit && rootNodeSelected, saveStory, loadStory);      
            // The New variants are always enabled, but their parent items follow the
            // selected-sketch rule above.
            SetMenuEnablement(true, extrudeNew, sweepNew, revolveNew);
        }

        /// <summary>
        /// Sets the same Enabled value on each given item.
        /// </summary>
        private void SetMenuEnablement(bool enabled, params ToolStripMenuItem[] toolStripMenuItems)
        {
            foreach (var toolStripMenuItem in toolStripMenuItems)
            {
                toolStripMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Re-enables each top-level item of the closing menu, then empties both menus, freeing the
        /// shared items for the next opening. The tree's ContextMenuStrip must exist here, which
        /// holds once InitializeContextMenu has run.
        /// </summary>
        private void ContextMenuStripOnClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (sender is Design)
            {
                SetAllMenuItemsEnableProperty(_design.ContextMenuStrip, true);
            }
            else
            {
                var item = (ContextMenuStrip)sender;
                SetAllMenuItemsEnableProperty(item, true);
                item.Enabled = true;
            }

            ContextMenuStrip.Items.Clear();

            if (_design != null)
            {
                var menu = _design.ContextMenuStrip;
                if (menu != null) menu.Items.Clear();
            }
        }

        /// <summary>
        /// Only top-level items are touched; items inside drop-downs keep their state until the
        /// next opening sets them.
        /// </summary>
        private static void SetAllMenuItemsEnableProperty(ContextMenuStrip menu, bool enableStatus)
        {
            foreach (ToolStripItem item in menu.Items)
            {
                item.Enabled = enableStatus;
            }
        }


        private void NewSketchOnClick(object sender, EventArgs e)
        {
            NewSketchInternal();
        }
        /// <summary>
        /// Opens a new sketch unless one is already being edited. With a plane feature node
        /// selected, it sketches on that plane with no offset. Otherwise, in Brep mode, the sketch
        /// goes on a new Top plane while the design holds no Brep, and a face pick starts when it
        /// does. In Mesh mode the sketch always goes on a new Top plane, and the face-pick call
        /// that follows does nothing there.
        /// </summary>
        public void NewSketchInternal()
        {
            if (_design.CurrentSketch != null) return;

            // Creating a new sketch after a feature already created makes the parallel plane directed to the new one.
            if (_design != null && SelectedNode != null && (_brepAvailable ? SelectedNode.Tag is PlaneFeature<Brep> : SelectedNode.Tag is PlaneFeature<Mesh>))
            {
                if(_brepAvailable)
                    CreateSketchFromPlaneFeature((PlaneFeature<Brep>)SelectedNode.Tag, 0);
                else
                    CreateSketchFromPlaneFeature((PlaneFeature<Mesh>)SelectedNode.Tag, 0);
            }
            else
            {
                if (_brepAvailable)
                {
                       // There is no BRep yet: we need to select the plane to sketch
                    if (_design.Entities.Count(ent => ent is Brep) == 0)
                    {
                        CreateSketchFromPlaneFeature(new PlaneTop<Brep>(), 0);
                        return;
                    }
                }
                else
                {
                    CreateSketchFromPlaneFeature(new PlaneTop<Mesh>(), 0);
                }

                _design.Entities.UpdateBoundingBox();

                NewPlaneByFaceInternal(true);
            }

            _design.UpdateBoundingBox();
            _design.Invalidate();
        }

        /// <summary>
        /// Leaves the sketch with Exit(false), where ExitSketchOnClick passes true, then replays
        /// the full history and rebuilds the tree before raising ExitEdit.
        /// </summary>
        private void CancelSketchOnClick(object sender, EventArgs e)
        {
            if (_design.CurrentSketch != null)
            {
                _design.CurrentSketch.Exit(false, SketchCameraSettings);

                ReloadHistory();
                PopulateTree();
                OnExitEdit();

                _design.Invalidate();
            }
        }

        /// <summary>
        /// Fits PrevFeatureMethod: it returns the last history feature, and false when the history
        /// is empty. That false stops the extrude and sweep boolean variants before any dialog or
        /// pick.
        /// </summary>
        private bool GetLastAddedFeature(out FeatureBase prevFeature)
        {
            prevFeature = _designHistory.GetLastAddedFeature();

            return prevFeature != null;
        }

        /// <summary>
        /// True when the history holds anything besides plane features and features of exact type
        /// SketchFeature&lt;&gt;. A history of [SketchFeature, Extrude] gives true; [PlaneParallel,
        /// SketchFeature] gives false.
        /// </summary>
        private bool DisplayWarning()
        {
            if (_brepAvailable)
                return _designHistory.Features.Count(f => !(f is PlaneFeature<Brep>) && f.GetType() != typeof(SketchFeature<Brep>)) > 0;
            else
                return _designHistory.Features.Count(f => !(f is PlaneFeature<Mesh>) && f.GetType() != typeof(SketchFeature<Mesh>)) > 0;
        }

        /// <summary>
        /// Check run by the New variants before their feature is built. When DisplayWarning is
        /// false it returns true at once. Otherwise the user is asked: Yes moves the sketch into a
        /// new block reference and continues, and No returns false to abort the command.
        /// </summary>
        private bool NewTimelineWarning(SketchEntity currSketchEntity)
        {
            if (DisplayWarning())
            {
                if (MessageBox.Show("This will create a new BlockReference: continue?", "Warning",
                                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    CreateNewBlockReference(currSketchEntity);

                    return true;
                }
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Raised by CreateNewBlockReference once the sketch has been moved and the new history set
        /// up.
        /// </summary>
        public event EventHandler<NewBlockReferenceForSketchCreatedEventArgs> NewBlockReferenceForSketchCreated;

        protected void OnNewBlockReferenceForSketchCreated(NewBlockReferenceForSketchCreatedEventArgs e)
        {
            NewBlockReferenceForSketchCreated?.Invoke(this, e);
        }

        /// <summary>
        /// Moves the sketch into a new block named with the current tick count, inserts a reference
        /// to that block in the current block, and makes the reference current. SetHistory then
        /// finds no history on the new block and builds one holding just a SketchFeature for the
        /// moved sketch. The calling command then passes that sketch to RemoveFeatureBySketch
        /// before adding its own feature.
        /// </summary>
        private void CreateNewBlockReference(SketchEntity currSketchEntity)
        {
            // Adding new block
            var block = new Block($"Block_{DateTime.Now.Ticks}");
            block.Entities.Add(currSketchEntity);
            _design.Blocks.Add(block);

            // Adding new block reference
            var bRef = new BlockReference(block.Name);
            _design.CurrentBlock.Entities.Add(bRef);

            // Removing from current block
            _design.CurrentBlock.Entities.Remove(currSketchEntity);

            // Setting current block to the new block reference
            _design.SetCurrent(bRef, true);

            // SetHistory reads _design.CurrentBlock, so it must come after SetCurrent.
            SetHistory();

            OnNewBlockReferenceForSketchCreated(new NewBlockReferenceForSketchCreatedEventArgs(bRef));
        }

        // Boolean operations on Feature
        public class NewBlockReferenceForSketchCreatedEventArgs : EventArgs
        {
            /// <summary>
            /// The reference created for the sketch, set once in the constructor.
            /// </summary>
            public BlockReference BlockReference { get; private set; }

            public NewBlockReferenceForSketchCreatedEventArgs(BlockReference blockReference)
            {
                this.BlockReference = blockReference;
            }
        }

        /// <summary>
        /// Brep-only boolean extrusion built from the dialog interval, with the last history
        /// feature as previous feature. Add and Intersect below differ only in the class built.
        /// </summary>
        private void ExtrudeRemove(object sender, EventArgs e)
        {
            IntervalCreationMethod intervalMethod = (featureForm) => featureForm.AmountInterval;
            FeatureCreationMethod<ExtrudeFeatureCreationParams> featureCreationMethod = (extPar) => new ExtrudeRemove<Brep>(extPar.PrevFeature, extPar.SketchEntity, extPar.Interval, true);
            this.ExtrudeBooleanInternal(intervalMethod, featureCreationMethod);
        }

        private void ExtrudeAdd(object sender, EventArgs e)
        {
            IntervalCreationMethod intervalMethod = (featureForm) => featureForm.AmountInterval;
            FeatureCreationMethod<ExtrudeFeatureCreationParams> featureCreationMethod = (extPar) => new ExtrudeAdd<Brep>(extPar.PrevFeature, extPar.SketchEntity, extPar.Interval, true);
            this.ExtrudeBooleanInternal(intervalMethod, featureCreationMethod);
        }

        private void ExtrudeIntersect(object sender, EventArgs e)
        {
            IntervalCreationMethod intervalMethod = (featureForm) => featureForm.AmountInterval;
            FeatureCreationMethod<ExtrudeFeatureCreationParams> featureCreationMethod = (extPar) => new ExtrudeIntersect<Brep>(extPar.PrevFeature, extPar.SketchEntity, extPar.Interval, true);
            this.ExtrudeBooleanInternal(intervalMethod, featureCreationMethod);
        }

        /// <summary>
        /// The boolean variants require a previous feature and skip the new-timeline check.
        /// </summary>
        private void ExtrudeBooleanInternal(IntervalCreationMethod intervalFunc, FeatureCreationMethod<ExtrudeFeatureCreationParams> featureCreationFunc)
        {
            this.ExtrudeInternal(intervalFunc, featureCreationFunc, this.GetLastAddedFeature, null);
        }

        /// <summary>
        /// A new extrusion starts from the sketch alone, so no previous feature is fetched.
        /// NewTimelineWarning may first move the sketch into a new block reference.
        /// </summary>
        private void ExtrudeNewOnClick(object sender, EventArgs e)
        {
            IntervalCreationMethod intervalMethod = (featureForm) => featureForm.AmountInterval;
            FeatureCreationMethod<ExtrudeFeatureCreationParams> featureCreationMethod = null;
            if (_brepAvailable)
                featureCreationMethod = (extPar) => new Extrude<Brep>(extPar.SketchEntity, extPar.Interval, true);
            else
                featureCreationMethod = (extPar) => new Extrude<Mesh>(extPar.SketchEntity, extPar.Interval, true);
            this.ExtrudeInternal(intervalMethod, featureCreationMethod, null, this.NewTimelineWarning);
        }

        /// <summary>
        /// Shared path for every extrusion. The selected sketch must convert to a valid region, a
        /// previous feature is fetched when getPrevFeature is given, and the amount comes from the
        /// dialog (default 10). behavior runs only after the dialog is confirmed, so cancelling
        /// never creates a block reference. RemoveFeatureBySketch is given the sketch before the
        /// new feature enters the history; the history is then replayed and the sketch hidden.
        /// </summary>
        private void ExtrudeInternal(IntervalCreationMethod intervalFunc, FeatureCreationMethod<ExtrudeFeatureCreationParams> featureCreationFunc, PrevFeatureMethod getPrevFeature, FeatureBehaviorMethod behavior)
        {
            var sketch = this.CurrentSketchEntity;

            if (_design != null && sketch != null)
            {          
                if (!SketchValidForFeatureCreation(sketch)) return;

                FeatureBase prevFeature = null;
                if (getPrevFeature != null)
                    if (!getPrevFeature(out prevFeature)) return;

                var featureForm = new FeatureForm(false, Convert.ToDecimal(DefaultInput));
                if (featureForm.ShowDialog(this) == DialogResult.OK)
                {
                    var amount = intervalFunc(featureForm);

                    if (behavior != null)
                        if (!behavior(sketch)) return;

                    var feature = featureCreationFunc(new ExtrudeFeatureCreationParams(prevFeature, sketch, amount));
                    _designHistory.RemoveFeatureBySketch(sketch);

                    AddToHistory(feature);

                    if (!ReloadHistory()) return;

                    // workaround, make the entities to disappear
                    sketch.Visible = false;

                    // Call solid entire regeneration, otherwise, new Extrude op. 
                    // won't be added to the blockReference collections, though it exists at the _designHistory collections.
                    _design.Entities.Regen();
                }
                _design.Invalidate();
            }
        }

        private void Mirror(object sender, EventArgs e)
        {
            this.MirrorInternal(this.GetLastAddedFeature);
        }

        /// <summary>
        /// Brep only. The previous feature is the last one in the history. A sketch is hidden
        /// afterwards only when the selected node's tag is a SketchEntity. An axis from the dialog
        /// gives a plane built from the world origin and that axis; otherwise a face pick supplies
        /// the plane.
        /// </summary>
        private void MirrorInternal(PrevFeatureMethod getLastAddedFeature)
        {
            if (!_brepAvailable) return;

            FeatureBase prevFeature = null;

            getLastAddedFeature(out prevFeature);

            var sketch = SelectedNode?.Tag as SketchEntity;

            // Prompts the user to select an axis from FeatureForm
            var mirForm = new FeatureForm(true, new decimal(90), true) {AxisChoiceText = "Mir. Axis"};

            if (mirForm.ShowDialog(this) == DialogResult.OK)
            {
                // Mirror Axis Based (Axis / Origin)
                if (mirForm.Axis != null)
                {
                    var axis = mirForm.Axis;
                    var origin = Point3D.Origin;

                    CreateMirrorFeature(prevFeature, sketch, new Plane(origin, axis));
                }
                else
                {
                    this.BrepSubItemSelection<SelectedFace, Brep>("Select a face to use as mirror plane.", "Mirror",
                        selectedFace =>
                        {
                            var face = ((Brep)selectedFace.Item).Faces[selectedFace.Index];
                            CreateMirrorFeature(prevFeature, sketch, face.GetSketchPlane());
                        });
                }
            }
        }

        /// <summary>
        /// Appends a MirrorFeature on prevFeature and replays. The constructed feature is never
        /// null, so the method returns false only when the replay fails.
        /// </summary>
        private bool CreateMirrorFeature(FeatureBase prevFeature, SketchEntity sketch, Plane plane)
        {
            Feature<Brep> feature = new MirrorFeature<Brep>(prevFeature, plane);

            if (feature != null)
            {
                AddToHistory(feature);

                if (!ReloadHistory()) return false;

                // workaround, make the entities to disappear
                if (sketch != null)
                    sketch.Visible = false;

                // Call solid entire regeneration, otherwise, new Extrude op. 
                // won't be added to the blockReference collections, though it exists at the _designHistory collections.
                _design.Entities.Regen();

                _design.Invalidate();
            }
            return true;
        }

        /// <summary>
        /// Performs a revolve action on the given sketch.
        /// </summary>
        /// <param name="sketch"> <see cref="SketchEntity" /> is the scope.</param>
        /// <param name="axis"> <see cref="Vector3D" /> where the revolve action will happen.</param>
        /// <param name="center"> <see cref="Point3D" />  is the axis center.</param>
        /// <param name="axisSketchEntity"> <see cref="SketchEntity" /> is the revolve axis, if defined</param>
        /// <param name="axisSketchIndex"> <see cref="int" /> indicates the axis sketch entity profile (-1 undefined). </param>
        /// <param name="deltaAngle"> <see cref="Interval" /> indicates the angle to rotate the revolve</param>
        /// <param name="revolveBehavior"> The revolve operation to be performed. </param>
        /// <param name="featureBehavior"> A function to be executed before the revolve function.  </param>
        private void RevolveSketch(SketchEntity sketch, Vector3D axis, Point3D center, SketchEntity axisSketchEntity, int axisSketchIndex, Interval deltaAngle, 
            FeatureCreationMethod<RevolveFeatureCreationParams> revolveBehavior, FeatureBehaviorMethod featureBehavior)
        {
            if (featureBehavior != null)
                if (!featureBehavior(sketch)) return;

            FeatureBase prevFeature = null;
            GetLastAddedFeature(out prevFeature);
            var revolveParams = new RevolveFeatureCreationParams(prevFeature, sketch, deltaAngle.Low, deltaAngle.Length, deltaAngle.High, axis, center, axisSketchEntity, axisSketchIndex);
            var feature = revolveBehavior(revolveParams);

            if (feature != null)
            {
                _designHistory.RemoveFeatureBySketch(sketch);
                AddToHistory(feature);

                if (!ReloadHistory()) return;

                // workaround, make the entities to disappear
                sketch.Visible = false;

                // Call solid entire regeneration, otherwise, new Extrude op. 
                // won't be added to the blockReference collections, though it exists at the _designHistory collections.
                _design.Entities.Regen();

                _design.Invalidate();
            }
        }

        /// <summary>
        /// The revolve variants differ in the class built. Each uses the sketch-axis constructor
        /// when AxisSketchEntity is set and the vector-axis one otherwise. Only New runs
        /// NewTimelineWarning and also supports Mesh.
        /// </summary>
        private void RevolveNew(object sender, EventArgs e)
        {
            // Converts the dialog's degrees into a radian interval, with the second amount as the
            // start angle.
            IntervalCreationMethod intervalMethod = (featureForm) => new Interval(Utility.DegToRad(featureForm.SecondAmount), Utility.DegToRad(featureForm.Amount));
            FeatureCreationMethod<RevolveFeatureCreationParams> featureCreationMethod = (revolvePar) => 
            {
                if (_brepAvailable)
                {
                    if (revolvePar.AxisSketchEntity != null)
                        return new Revolve<Brep>(revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.AxisSketchEntity, revolvePar.AxisSketchIndex);
                    else
                        return new Revolve<Brep>(revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.Axis, revolvePar.Center);
                }
                else
                {
                    if (revolvePar.AxisSketchEntity != null)
                        return new Revolve<Mesh>(revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.AxisSketchEntity, revolvePar.AxisSketchIndex);
                    else
                        return new Revolve<Mesh>(revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.Axis, revolvePar.Center);
                }
            };
            this.RevolveInternal(intervalMethod, this.NewTimelineWarning, featureCreationMethod);
        }

        private void RevolveAdd(object sender, EventArgs e)
        {
            IntervalCreationMethod intervalMethod = (featureForm) => new Interval(Utility.DegToRad(featureForm.SecondAmount), Utility.DegToRad(featureForm.Amount));
            FeatureCreationMethod<RevolveFeatureCreationParams> featureCreationMethod = (revolvePar) => 
            {
                if (revolvePar.AxisSketchEntity != null)
                    return new RevolveAdd<Brep>(revolvePar.PrevFeature, revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.AxisSketchEntity, revolvePar.AxisSketchIndex);
                else
                    return new RevolveAdd<Brep>(revolvePar.PrevFeature, revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.Axis, revolvePar.Center);
            };
            this.RevolveInternal(intervalMethod, null, featureCreationMethod);
        }

        private void RevolveRemove(object sender, EventArgs e)
        {
            IntervalCreationMethod intervalMethod = (featureForm) => new Interval(Utility.DegToRad(featureForm.SecondAmount), Utility.DegToRad(featureForm.Amount));
            FeatureCreationMethod<RevolveFeatureCreationParams> featureCreationMethod = (revolvePar) => 
            {
                if (revolvePar.AxisSketchEntity != null)
                    return new RevolveRemove<Brep>(revolvePar.PrevFeature, revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.AxisSketchEntity, revolvePar.AxisSketchIndex);
                else
                    return new RevolveRemove<Brep>(revolvePar.PrevFeature, revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.Axis, revolvePar.Center);
            };
            this.RevolveInternal(intervalMethod, null, featureCreationMethod);
        }

        private void RevolveIntersect(object sender, EventArgs e)
        {
            IntervalCreationMethod intervalMethod = (featureForm) => new Interval(Utility.DegToRad(featureForm.SecondAmount), Utility.DegToRad(featureForm.Amount));
            FeatureCreationMethod<RevolveFeatureCreationParams> featureCreationMethod = (revolvePar) => 
            {
                if (revolvePar.AxisSketchEntity != null)
                    return new RevolveIntersect<Brep>(revolvePar.PrevFeature, revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.AxisSketchEntity, revolvePar.AxisSketchIndex);
                else
                    return new RevolveIntersect<Brep>(revolvePar.PrevFeature, revolvePar.SketchEntity, revolvePar.Low, revolvePar.High, revolvePar.Axis, revolvePar.Center);
            };
            this.RevolveInternal(intervalMethod, null, featureCreationMethod);
        }

        /// <summary>
        /// Validates the selected sketch, then asks for angles and an axis. A vector axis revolves
        /// about the world origin at once. With no vector, the user picks a sketch curve, and the
        /// revolve goes ahead only if the angle interval has positive length.
        /// </summary>
        private void RevolveInternal(IntervalCreationMethod intervalFunc, FeatureBehaviorMethod behavior, FeatureCreationMethod<RevolveFeatureCreationParams> revolveMethod)
        {
            var currentSketchEntity = CurrentSketchEntity;

            if (_design != null && _design != null && currentSketchEntity != null)
            {
                if (!SketchValidForFeatureCreation(currentSketchEntity)) return;

                // Prompts the user to select an axis from FeatureForm
                var feaForm = new FeatureForm(true, new decimal(90), true, true) {EnableCheckboxText = "Set start angle"};

                if (feaForm.ShowDialog(this) == DialogResult.OK)
                {
                    var deltaAngle = intervalFunc(feaForm);

                    // Revolve Axis Based (Axis / Origin)
                    if (feaForm.Axis != null)
                    {
                        var axis = feaForm.Axis;
                        var origin = Point3D.Origin;

                        this.RevolveSketch(currentSketchEntity, axis, origin, null, -1, deltaAngle, revolveMethod, behavior);
                    }
                    else // Revolve Sketch Based
                    {
                        this.BrepSubItemSelection<SelectedSketchCurve, SketchEntity>("Select a linear sketch segment.", "Revolve",
                                selCurve =>
                                {
                                    if (deltaAngle.Length > 0)
                                    {
                                        var axisFormSketch = (SketchEntity)selCurve.Item;                                       

                                        // Only a Line at the picked index can serve as the axis;
                                        // any other curve type is refused with a message.
                                        if (axisFormSketch.CurveList[selCurve.Index] is Line == false)
                                        {
                                            MessageBox.Show("Axis must be a line.", "Wrong axis choice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        else
                                            this.RevolveSketch(currentSketchEntity, null, null, (SketchEntity)selCurve.Item, selCurve.Index, deltaAngle, revolveMethod, behavior);

                                    }
                                    else
                                    {
                                        MessageBox.Show("Wrong delta angle given by the chosen axis.", "Wrong axis choice", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                });
                    }
                }
            }
        }

        /// <summary>
        /// The sweep variants differ only in the class built. New runs NewTimelineWarning and
        /// supports Mesh; the boolean variants are Brep-only and need a previous feature.
        /// </summary>
        private void SweepNew(object sender, EventArgs e)
        {
            FeatureCreationMethod<SweepFeatureCreationParams> featureCreationMethod = null;
            if (_brepAvailable)
                featureCreationMethod = (sweepPar) => new Sweep<Brep>(sweepPar.SketchEntity, sweepPar.Rail, sweepPar.Tolerance, sweepPar.Gap);
            else
                featureCreationMethod = (sweepPar) => new Sweep<Mesh>(sweepPar.SketchEntity, sweepPar.Rail, sweepPar.Tolerance, sweepPar.Gap);

            this.SweepInternal(featureCreationMethod, null, this.NewTimelineWarning);
        }

        private void SweepAdd(object sender, EventArgs e)
        {
            FeatureCreationMethod<SweepFeatureCreationParams> featureCreationMethod = (sweepPar) => 
            {
                return new SweepAdd<Brep>(sweepPar.PrevFeature, sweepPar.SketchEntity, sweepPar.Rail, sweepPar.Tolerance, sweepPar.Gap);
            };
            this.SweepBooleanInternal(featureCreationMethod);
        }

        private void SweepRemove(object sender, EventArgs e)
        {
            FeatureCreationMethod<SweepFeatureCreationParams> featureCreationMethod = (sweepPar) => 
            {
                return new SweepRemove<Brep>(sweepPar.PrevFeature, sweepPar.SketchEntity, sweepPar.Rail, sweepPar.Tolerance, sweepPar.Gap);
            };
            this.SweepBooleanInternal(featureCreationMethod);
        }

        private void SweepIntersect(object sender, EventArgs e)
        {
            FeatureCreationMethod<SweepFeatureCreationParams> featureCreationMethod = (sweepPar) => 
            {
                return new SweepIntersect<Brep>(sweepPar.PrevFeature, sweepPar.SketchEntity, sweepPar.Rail, sweepPar.Tolerance, sweepPar.Gap);
            };
            this.SweepBooleanInternal(featureCreationMethod);
        }

        private void SweepBooleanInternal(FeatureCreationMethod<SweepFeatureCreationParams> featureCreationFunc)
        {
            this.SweepInternal(featureCreationFunc, this.GetLastAddedFeature, null);
        }

        /// <summary>
        /// Checks the profile region, fetches a previous feature if asked, and runs behavior, all
        /// before the rail is picked. The sweep itself is built in the pick handler with a fixed
        /// tolerance and gap of 0.001. Regeneration and redraw come from BrepSubItemSelection after
        /// the handler's action returns.
        /// </summary>
        private void SweepInternal(FeatureCreationMethod<SweepFeatureCreationParams> featureCreationFunc, PrevFeatureMethod getPrevFeature, FeatureBehaviorMethod behavior)
        {
            var currentSketchEntity = CurrentSketchEntity;

            if (_design != null && _design != null && currentSketchEntity != null)
            {
                if (!SketchValidForFeatureCreation(currentSketchEntity)) return;

                FeatureBase prevFeature = null;
                if (getPrevFeature != null)
                    if (!getPrevFeature(out prevFeature)) return;

                if (behavior != null)
                    if (!behavior(currentSketchEntity)) return;

                this.BrepSubItemSelection<SelectedSketchCurve, SketchEntity>("Select a sketch to sweep along.", "Sweep",
                        selSketchCurve =>
                        {
                            var rail = (SketchEntity)selSketchCurve.Item;
                            var tolerance = 0.001;
                            var gap = 0.001;
                            var feature = featureCreationFunc(new SweepFeatureCreationParams(prevFeature, currentSketchEntity, rail, tolerance, gap));

                            if (feature != null)
                            {
                                _designHistory.RemoveFeatureBySketch(currentSketchEntity);
                                AddToHistory(feature);

                                if (!ReloadHistory()) return;

                                currentSketchEntity.Visible = false;
                            }
                        });
            }
        }

        /// <summary>
        /// A sketch qualifies only if ConvertToRegion gives a non-null, valid region; otherwise the
        /// user is told and false is returned.
        /// </summary>
        private bool SketchValidForFeatureCreation(SketchEntity sketch)
        {
            var region = sketch.ConvertToRegion();

            var sketchRegionValid = region != null && region.IsValid();
            if (!sketchRegionValid) MessageBox.Show("The selected sketch is not valid for the selected operation.");

            return sketchRegionValid;
        }

        /// <summary>
        /// Adds a feature to _designHistory, does not rebuild: used to add a normal PlaneFeature!
        /// </summary>
        /// <param name="feature"> A <see cref="FeatureBase" /> instance to add to the designHistory </param>
        public void AddToHistory(FeatureBase feature)
        {
            if (_designHistory == null) return;

            _designHistory.AddFeature(feature);
        }


        /// <summary>
        /// Opens the selected sketch for editing after replaying the history up to its feature. The
        /// feature is the selected node's own tag, or, when a child "Sketch" node is selected, the
        /// root child whose first child holds that sketch. With no match, lastFeature stays null
        /// and the whole history is replayed.
        /// </summary>
        private void EditSketchOnClick(object sender, EventArgs e)
        {
            if (_design != null && CurrentSketchEntity != null)
            {
                var lastFeature = SelectedNode != null ? SelectedNode.Tag as FeatureBase : null;
                if (lastFeature == null)
                {
                    foreach (TreeNode subNode in Nodes[0].Nodes)
                        if (subNode.Nodes.Count > 0 && subNode.Nodes[0] != null && subNode.Nodes[0].Tag == CurrentSketchEntity)
                        {
                            lastFeature = (FeatureBase)subNode.Tag;
                        }
                }
                ReloadHistory(null, lastFeature);
                CurrentSketchEntity.Edit(_design, SketchCameraSettings);
                OnEnterEdit();

                _design.Invalidate();
            }
        }


        /// <summary>
        /// The sketch is kept in a local before Exit so its feature can be looked up afterwards.
        /// The history is then replayed from that feature, or from the first feature when the
        /// sketch has none.
        /// </summary>
        private void ExitSketchOnClick(object sender, EventArgs e)
        {
            if (_design.CurrentSketch != null)
            {
                var currSketchEntity = _design.CurrentSketch;
                _design.CurrentSketch.Exit(true, SketchCameraSettings);
                OnExitEdit();

                _design.Entities.Regen();

                _design.Invalidate();

                // Looked up with the edition's type argument; the result is null when no feature
                // uses this sketch.
                FeatureBase skFeature = _brepAvailable ? _designHistory.GetFeatureFromSketch<Brep>(currSketchEntity) : (FeatureBase)_designHistory.GetFeatureFromSketch<Mesh>(currSketchEntity);
                var lFeature = skFeature ?? _designHistory.Features.FirstOrDefault();

                ReloadHistory(lFeature);
            }
        }

        /// <summary>
        /// Gets the selected item in tree, if it is a FeatureBase it allows editing the specific
        /// </summary>
        private void EditFeatureOnClick(object sender, EventArgs e)
        {
            if (_brepAvailable)
                this.EditFeatureValues<Brep>();
            else
                this.EditFeatureValues<Mesh>();
        }
        private void DeleteOnClick(object sender, EventArgs e)
        {
            DeleteInternal();
        }
        private void SaveHistoryOnClick(object sender, EventArgs e)
        {
            _designHistory.Save();
        }
        /// <summary>
        /// Load yields a history and the sketches it needs, or null, in which case nothing changes.
        /// Otherwise the current block is emptied, and the loaded history is stored in both the
        /// field and the block's CustomData so SetHistory finds it later. The tree is then rebuilt,
        /// the sketches are added hidden, and the replay regenerates the geometry.
        /// </summary>
        private void LoadHistoryOnClick(object sender, EventArgs e)
        {
            SketchEntity[] sketches;
            var designHistory = _brepAvailable ? DesignHistory.Load<Brep>(_design, out sketches) : DesignHistory.Load<Mesh>(_design, out sketches);

            if (designHistory != null)
            {
                Clear();
                ClearTempEntitiesAndResetBoundingBox();
                _design.CurrentBlock.Entities.Clear();

                _designHistory = designHistory;
                _design.CurrentBlock.CustomData = designHistory;
                PopulateTree();

                if (sketches != null)
                {
                    foreach (var sketch in sketches)
                    {
                        sketch.Visible = false;
                        _design.CurrentBlock.Entities.Add(sketch);
                    }
                }

                ReloadHistory();
                _design.Invalidate();
            }
        }
        /// <summary>
        /// Checked already holds the new state here, since CheckOnClick flips it before the click
        /// event. Checked replays up to and including the selected feature and shows the feature's
        /// name in the item text; unchecked replays everything and restores the text.
        /// </summary>
        private void ReloadHistoryToFeatureOnClick(object sender, EventArgs e)
        {
            ToolStripMenuItem sen = (ToolStripMenuItem)sender;
            if (sen.Checked)
            {
                // Needs a feature node selected; the menu enables this item only for a non-default
                // feature or while the item is already checked.
                ReloadHistory(null, (FeatureBase)SelectedNode.Tag, true);
                sen.Text = "History to: " + SelectedNode.Text;
            }
            else
            {
                ReloadHistory();
                sen.Text = "Reload to this feature";
            }
            Design.Invalidate();
        }

        /// <summary>
        /// Flips the selected sketch's visibility, passing _design.Parents to both the read and the
        /// write, then refreshes the box, the visible selection and both controls.
        /// </summary>
        private void ChangeVisibilityOnClick(object sender, EventArgs eventArgs)
        {
            var skEnt = CurrentSketchEntity;

            if (skEnt != null)
            {
                var currentVisibility = skEnt.GetVisibility(_design.Parents);
                skEnt.SetVisibility(!currentVisibility, this._design.Parents);

                _design.UpdateBoundingBox();
                _design.UpdateVisibleSelection();
                _design.Invalidate();
                this.Invalidate();
            }
        }

        #endregion

        #region generic methods

        // events
        public delegate void EnterEditEventHandler(object source, EventArgs e);

        /// <summary>
        /// Raised after a sketch is opened for editing by CreateSketchFromBrep,
        /// CreateSketchFromPlaneFeature or EditSketchOnClick.
        /// </summary>
        public event EnterEditEventHandler EnterEdit;

        private void OnEnterEdit()
        {
            EnterEdit?.Invoke(this, EventArgs.Empty);
        }

        // events
        public delegate void ExitEditEventHandler(object source, EventArgs e);

        /// <summary>
        /// Raised when a sketch is left through Exit Sketch or Cancel Sketch.
        /// </summary>
        public event ExitEditEventHandler ExitEdit;

        private void OnExitEdit()
        {
            ExitEdit?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised only when a replay succeeds.
        /// </summary>
        public event EventHandler<HistoryReloadedEventArgs> HistoryReloaded;

        protected void OnHistoryReloaded(HistoryReloadedEventArgs e)
        {
            HistoryReloaded?.Invoke(this, e);
        }


        /// <summary>
        /// Selects all <see cref="Entities"/> in the visualization area (model) if their correspondent <see cref="TreeNode"/> is selected.
        /// </summary>
        public void SynchTreeSelection()
        {
            // Tags that are neither an Entity nor a sketch feature, such as other feature types,
            // leave the viewport selection untouched.
            if (SelectedNode != null)
            {
                if (SelectedNode.Tag == null) return;

                var entity = SelectedNode.Tag as Entity;

                if (entity == null)
                {

                    entity = _brepAvailable ? (SelectedNode.Tag as SketchFeature<Brep>)?.SketchEntity : (SelectedNode.Tag as SketchFeature<Mesh>)?.SketchEntity;

                    if (entity == null) return;
                }
                   

                // The list is replaced and the viewport selection cleared, so only the selected
                // node's entity stays selected; the SelectedItem is built with _design.Parents.
                SelectedItems = new List<SelectedItem>();
                _design.Entities.ClearSelection();
                var si = new SelectedItem(_design.Parents, entity);
                si.Select(true);
                entity.Selected = true;
                SelectedItems.Add(si);
            }
        }

        /// <summary>
        /// Selects the <see cref="TreeNode"/> if its correspondent <see cref="Entity"/> is selected in the visualization area (model) .
        /// </summary>
        public void SynchScreenSelection()
        {
            // TreeModify stops OnAfterSelect from pushing the node back to the viewport. Clearing
            // SelectedNode first leaves nothing selected when no sketch matches.
            TreeModify = true;
            this.SelectedNode = null;

            // Only direct children of the root are checked, and the first node whose sketch is
            // selected wins; child "Sketch" nodes are not visited.
            foreach (TreeNode node in this.Nodes[0].Nodes)
            {
                if (node.Tag is SketchEntity)
                {

                    var ent = node.Tag as Entity;
                    if (ent != null && ent.Selected)
                    {
                        this.SelectedNode = node;
                        break;
                    }
                }
                else
                {
                    var sketchE = _brepAvailable ? (node.Tag as SketchFeature<Brep>)?.SketchEntity : (node.Tag as SketchFeature<Mesh>)?.SketchEntity;
                    if (sketchE != null && sketchE.Selected)
                    {
                        this.SelectedNode = node;
                        break;
                    }
                }
            }

            TreeModify = false;
        }

        /// <summary>
        /// Starts a fresh history for the current Design and removes all nodes. The block's
        /// CustomData is not touched, so SetHistory can still restore a stored history.
        /// </summary>
        public void Clear()
        {
            _designHistory = new DesignHistory(_design);

            Nodes.Clear();
        }


        /// <summary>
        /// If the <see cref="Entities.Block.CustomData"/> is null (new model, reset or files imported)
        /// the <see cref="DesignHistory"/> is expected to have the main <see cref="FeatureBase"/> as <see cref="PlaneFeature{T}"/> 
        /// and all the <see cref="Entity"/> type as <see cref="SketchFeature{T}"/> type. 
        /// This method will handle any other needed <see cref="SetHistory"/> modifications.  
        /// </summary>
        public void SetHistory()
        {
            // A block without a stored history gets a new one built from its contents. In Brep
            // mode the first Brep found becomes an Imported feature, and each SketchEntity becomes
            // a SketchFeature with no previous feature.
            if (_design.CurrentBlock.CustomData == null)
            {
                _design.CurrentBlock.CustomData = new DesignHistory(_design);

                _designHistory = _design.CurrentBlock.CustomData as DesignHistory;

                if (_brepAvailable)
                {
                    var brep = (Brep)_design.CurrentBlock.Entities.FirstOrDefault(x => x is Brep);
                    if (brep != null)
                        _designHistory?.AddFeature(new Imported<Brep>(brep));
                }

                var sketches = (_design.CurrentBlock.Entities.Where(x => x is SketchEntity)).Cast<SketchEntity>().ToArray();
                foreach (var sketchEntity in sketches)
                {
                    if (_brepAvailable)
                        _designHistory?.AddFeature(new SketchFeature<Brep>(null, sketchEntity));
                    else
                        _designHistory?.AddFeature(new SketchFeature<Mesh>(null, sketchEntity));
                }
            }
            else if (_design.CurrentBlock.CustomData is DesignHistory)
            {
                // A stored history is adopted as is; CustomData of any other type leaves the
                // current history in place.
                _designHistory = _design.CurrentBlock.CustomData as DesignHistory;
            }
            // The tree is rebuilt in every case.
            PopulateTree();
        }

        #endregion

        #region Feature Creation Functions

        /// <summary>
        /// Carries the inputs gathered by the shared command paths to the creation delegates, so
        /// one method serves the New, Add, Remove and Intersect variants.
        /// </summary>
        internal abstract class FeatureCreationParams
        {
            public FeatureBase PrevFeature { get; set; }

            public SketchEntity SketchEntity { get; set; }

            public FeatureCreationParams(FeatureBase prevFeature, SketchEntity sketch)
            {
                this.PrevFeature = prevFeature;
                this.SketchEntity = sketch;
            }
        }

        internal class ExtrudeFeatureCreationParams : FeatureCreationParams
        {
            public Interval Interval { get; set; }

            public ExtrudeFeatureCreationParams(FeatureBase prevFeature, SketchEntity sketch, Interval interval) : base(prevFeature, sketch)
            {
                this.Interval = interval;
            }
        }

        /// <summary>
        /// Axis and Center are set for a vector axis; AxisSketchEntity and AxisSketchIndex are set
        /// for a sketch-line axis, with -1 as the index when unused.
        /// </summary>
        internal class RevolveFeatureCreationParams : FeatureCreationParams
        {
            public Vector3D Axis;
            public Point3D Center;

            public double Low { get; set; }

            public double High { get; set; }

            public SketchEntity AxisSketchEntity { get; set; }

            public int AxisSketchIndex { get; set; }

            public RevolveFeatureCreationParams(FeatureBase prevFeature, SketchEntity sketch, 
                double lowValue, double length, double high, Vector3D axis, Point3D center, SketchEntity axisSketchEntity, int axisSketchIndex) : base(prevFeature, sketch)
            {
                this.Low = lowValue;
                this.High = high;
                this.Axis = axis;
                this.Center = center;
                this.AxisSketchEntity = axisSketchEntity;
                this.AxisSketchIndex = axisSketchIndex;
            }
        }

        /// <summary>
        /// Has no sketch; the base constructor receives null for it.
        /// </summary>
        internal class FilletChamferFeatureCreationParams : FeatureCreationParams
        {
            public int EdgeIx { get; set; }

            public double Radius { get; set; }

            public FilletChamferFeatureCreationParams(FeatureBase prevFeature, int edgeIx, double radius) : base(prevFeature, null)
            {
                this.EdgeIx = edgeIx;
                this.Radius = radius;
            }
        }

        /// <summary>
        /// Rail is the sketch the profile is swept along.
        /// </summary>
        internal class SweepFeatureCreationParams : FeatureCreationParams
        {
            public SketchEntity Rail { get; set; }

            public double Gap { get; set; }

            public double Tolerance { get; set; }

            public SweepFeatureCreationParams(FeatureBase prevFeature, SketchEntity sketch, SketchEntity rail, double tolerance, double gap) : base(prevFeature, sketch)
            {
                this.Rail = rail;
                this.Gap = gap;
                this.Tolerance = tolerance;
            }
        }

        #endregion

        /// <summary>
        /// Carries no data; it only signals a successful replay.
        /// </summary>
        public class HistoryReloadedEventArgs : EventArgs
        {
            public HistoryReloadedEventArgs() : base() { }
        }


        #region Methods types

        /// <summary>
        /// Method type intended to be used when using MessageBoxes and few actions in <see cref="BrepSubItemSelection{U,V}"/>
        /// </summary>
        private delegate void ActionOnSelection(SelectedSubItem selItem);


        /// <summary>
        /// Method type intended to define ask (MessageBox) actions for a certain <see cref="SketchEntity"/>
        /// </summary>
        /// <param name="currSketchEntity"></param>
        /// <returns></returns>
        private delegate bool FeatureBehaviorMethod(SketchEntity currSketchEntity);

        /// <summary>
        /// Method type intended to encapsulate the define (and get) an object of type <see cref="FeatureCreationParams"/>
        /// depending several features outputs, like: Extrude.New, Extrude.Add, Extrude.Remove
        /// This allows the use of a single base method where these similar operations are not repeated.
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="featureCreationParams"></param>
        /// <returns></returns>
        private delegate FeatureBase FeatureCreationMethod<in U>(U featureCreationParams) where U : FeatureCreationParams;


        /// <summary>
        /// Method type as featureCreationParams, but for <see cref="Interval"/> definition
        /// </summary>
        /// <param name="featureForm"></param>
        /// <returns></returns>
        private delegate Interval IntervalCreationMethod(FeatureForm featureForm);


        /// <summary>
        /// Method type intended as base types for retrieving a <see cref="FeatureBase"/>
        /// </summary>
        /// <param name="prevFeature"></param>
        /// <returns></returns>
        private delegate bool PrevFeatureMethod(out FeatureBase prevFeature);

        #endregion
    }
}
