/*
 * Builds the tree nodes of a simulation panel: category nodes group entities by analysis kind,
 * entity nodes carry meshing settings and per-vertex edge sizes, and constraint nodes turn a
 * picked vertex, edge or face into FEM restraints. Each node sets MySimulationAction to a handler
 * that rebuilds its context menu on click, so menu text reflects the state at that moment.
 * Highlightable nodes keep an entity that ShowTempSelection clones into the viewport's temporary
 * entities. Edge-size and selection work goes through ConstraintSimulationInfo's shared selection
 * lists, and meshing through SimulationUtils.ExecuteMeshing. The parent category decides the
 * meshing mode: a StaticCategoryNode parent means static, anything else does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.CustomControls.Controls.Simulation.Dialogs;
using devDept.CustomControls.Forms;

namespace devDept.CustomControls.Controls.Simulation
{
    /// <summary>
    /// Category node for static simulations.
    /// </summary>
    public class StaticCategoryNode : BaseCategoryNode
    {
        /// <summary>
        /// Passes the action to the base constructor and assigns it again;
        /// EntityNode.ExecuteMeshing tests a parent against this type to choose static meshing.
        /// </summary>
        public StaticCategoryNode(string text, Eyeshot.Control.Simulation simulation, SimulationAction simulationAction) : base(text, simulation, simulationAction)
            => this.MySimulationAction = simulationAction;

        /// <summary>
        /// Copies only the text, simulation and action into a new node; child nodes are not carried
        /// over.
        /// </summary>
        public override object Clone()
        {
            return new StaticCategoryNode(this.Text, this.Simulation, this.MySimulationAction);
        }
    }

    /// <summary>
    /// Category node for modal simulations.
    /// </summary>
    public class ModalCategoryNode : BaseCategoryNode
    {
        /// <summary>
        /// Parent node for modal analyses; because it is not a StaticCategoryNode, meshing under it
        /// runs with isStatic false.
        /// </summary>
        public ModalCategoryNode(string text, Eyeshot.Control.Simulation simulation, SimulationAction simulationAction) : base(text, simulation, simulationAction)
            => this.MySimulationAction = simulationAction;

        public override object Clone()
        {
            return new ModalCategoryNode(this.Text, this.Simulation, this.MySimulationAction);
        }
    }

    /// <summary>
    /// Category node.
    /// </summary>
    public class BaseCategoryNode : SimulationNode
    {
        #region Constructors

        /// <summary>
        /// Stores the click action that the tree uses to build this node's context menu.
        /// </summary>
        public BaseCategoryNode(string text, Eyeshot.Control.Simulation simulation, SimulationAction simulationAction)
            : base(text, simulation)
            => this.MySimulationAction = simulationAction;

        public override object Clone()
        {
            return new BaseCategoryNode(this.Text, this.Simulation, this.MySimulationAction);
        }

        #endregion
    }



    /// <summary>
    /// Class to show the modified vertices
    /// in edge meshing
    /// </summary>
    public class VertexSizeNode : HighlightableNode
    {
        /// <summary>
        /// Index into the Brep's Vertices, also used as the key in the shared size dictionary.
        /// </summary>
        private int _vertexIx;
        private Brep _brep;
        /// <summary>
        /// The same dictionary instance owned by the parent EntityNode, so removing a key here
        /// changes what that node's meshing and VertexSizeInfo see.
        /// </summary>
        private Dictionary<int, double> _vertexSizes;

        /// <summary>
        /// The label is fixed when the node is built, e.g. vertex 4 with size 2.5 gives "Vertex #4:
        /// 2.5"; it is not refreshed if the dictionary value changes later.
        /// </summary>
        public VertexSizeNode(Brep brep, int vertexIx, double edgeSize, Dictionary<int, double> vertexSizes) : base($"Vertex #{vertexIx}: {edgeSize}", null)
        {
            this.MySimulationAction = Behavior;
            _brep = brep;
            _vertexIx = vertexIx;
            _vertexSizes = vertexSizes;
            // The highlight entity has to be built after _brep and _vertexIx are set, because
            // InitSelectionVertex reads both.
            _entityToHighlight = InitSelectionVertex();
        }

        private void Behavior(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            sender.ContextMenuStrip = new ContextMenuStrip();
            sender.ContextMenuStrip.Items.Add("Remove", null, this.Remove);
        }

        /// <summary>
        /// Deletes the vertex's size from the shared dictionary and then detaches this node, so
        /// later meshing no longer uses that size.
        /// </summary>
        private void Remove(object sender, EventArgs e)
        {
            this._vertexSizes.Remove(this._vertexIx);
            this.Parent.Nodes.Remove(this);
        }

        /// <summary>
        /// Builds a point entity at the vertex position to serve as the highlight.
        /// </summary>
        private Entity InitSelectionVertex()
        {
            var d = new Point(this._brep.Vertices[this._vertexIx], 24);
            return d;
        }
    }

    /// <summary>
    /// Shows a sub-part of a multimaterial entity
    /// </summary>
    public class EntitySubpartNode : HighlightableNode
    {
        private Brep _brep;
        private Brep _multiPart;

        /// <summary>
        /// The name is computed from the part index and material before the base constructor runs,
        /// which is why GetName is static.
        /// </summary>
        public EntitySubpartNode(int partId, Brep brep, Brep multiPart) : base(GetName(partId, brep), null)
        {
            _brep = brep;
            _multiPart = multiPart;
            // Meshes the subpart once at construction so that highlighting later only has to clone
            // this mesh.
            _entityToHighlight = _brep.ConvertToMesh(0, 0, Mesh.natureType.Smooth, true);
        }

        private static string GetName(int partId, Brep brep)
        {
            // Adds the material in brackets only when one is set, e.g. part 2 with material
            // "Steel" gives "Component #2 [Steel]" and with no material gives "Component #2".
            var matName = brep.MaterialName == null ? "" : " [" + brep.MaterialName + "]";
            var result = $"Component #{partId}{matName}";
            return result;
        }
    }

    /// <summary>
    /// Entity node.
    /// </summary>
    public class EntityNode : SimulationNode
    {
        private Entity _entity;
        private bool _isBrep;

        /// <summary>
        /// Maps Brep vertex indices to a user-set mesh size; created only for Brep entities, so it
        /// stays null otherwise.
        /// </summary>
        private Dictionary<int, double> _vertexSizes;

        public double MaxGradation { get; set; } = 0.5;
        public double ShapeQualityWeight { get; set; } = 0.6;
        public bool ComputeEdgeQuality { get; set; } = false;
        public bool IsMultimaterial { get; private set; } = false;
        public double Size { get; set; } = 0;

        /// <summary>
        /// Derived from the entity's hash code, so it identifies the entity object rather than the
        /// node number shown in the label.
        /// </summary>
        public int ID => this._entity.GetHashCode();
        public Type Type => this._entity.GetType();
        public bool Valid => this._entity.IsValid();
        public int NumVertices => (this._entity.Vertices == null ? 0 : this._entity.Vertices.Length);
        /// <summary>
        /// Non-Brep entities report zero faces.
        /// </summary>
        public int NumFaces => _isBrep ? ((Brep)_entity).Faces.Length : 0;
        public string VertexSizeInfo
        {
            get
            {
                // "-" marks a non-Brep entity, which has no size dictionary.
                if (_vertexSizes == null) return "-";

                var sb = new System.Text.StringBuilder();
                // Keys are sorted so the list reads in vertex order, e.g. sizes set on vertices 7
                // and 2 print "Vertex 2" first.
                var keys = _vertexSizes.Keys.ToArray();
                Array.Sort(keys);
                foreach (var ix in keys)
                {
                    sb.AppendLine($"Vertex {ix}: {_vertexSizes[ix]}");
                }
                return sb.ToString();
            }
        }

        public string MaterialName
        {
            get
            {
                return _entity.MaterialName;
            }
            // Switches the entity to per-entity coloring so the new material shows, then
            // regenerates and redraws the viewport.
            set
            {
                _entity.ColorMethod = colorMethodType.byEntity; 
                _entity.MaterialName = value; 
                SimulationUtils.Simulation.Entities.Regen(); 
                SimulationUtils.Simulation.Invalidate();
            }
        }

        public double Mass
        {
            get
            {
                // Mass needs both a Brep and a material name; it is looked up in the simulation's
                // material table and computed in millimeters and kilograms, and NaN is returned
                // otherwise.
                if (_isBrep && !string.IsNullOrEmpty(_entity.MaterialName))
                {
                    var material = SimulationUtils.Simulation.Materials[_entity.MaterialName];
                    return ((Brep)_entity).GetMass(material, linearUnitsType.Millimeters, massUnitsType.Kilograms, out double _);
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        public double Volume
        {
            get
            {
                if (_isBrep)
                {
                    // The volume centroid output is discarded; non-Brep entities give NaN.
                    return ((Brep)_entity).GetVolume(out Point3D _);
                }
                else
                {
                    return double.NaN;
                }
            }
        }

        public EntityNode(Entity ent, int nodeId, Eyeshot.Control.Simulation simulation, Brep[] subparts = null) : base($"Entity #{nodeId}", simulation)
        {
            _entity = ent;
            this.MySimulationAction = Behavior;
            _isBrep = _entity is Brep;

            // The capacity equals the Brep's vertex count, the most keys the dictionary can hold.
            if (_isBrep)
                _vertexSizes = new Dictionary<int, double>(((Brep)_entity).Vertices.Length);

            // Passing subparts marks the entity as multimaterial and adds one child per part,
            // numbered by its position in the array.
            if (subparts != null)
            {
                IsMultimaterial= true;
                for (var i = 0; i < subparts.Length; i++)
                {
                    Nodes.Add(new EntitySubpartNode(i, subparts[i], (Brep)_entity)
                    {
                        SelectedImageIndex = 1, 
                        ImageIndex = 1,
                    });
                }
            }
        }

        /// <summary>
        /// Runs on every click, so the menu is rebuilt each time and the Show/Hide label and the
        /// value it sets match the entity's visibility at that moment.
        /// </summary>
        private void Behavior(SimulationNode senderNode, TreeNodeMouseClickEventArgs tea)
        {
            this.ContextMenuStrip = new ContextMenuStrip();

            string showText = "Show";
            bool newValueShowHide = !_entity.Visible;
            if (_entity.Visible)
                showText = "Hide";

            this.ContextMenuStrip.Items.Add(showText, null, (object sender, EventArgs args) =>
            {
                _entity.Visible = newValueShowHide;
                // The bounding box is updated because hiding or showing an entity changes the
                // extents of what is visible.
                SimulationUtils.Simulation.UpdateBoundingBox();
                SimulationUtils.Simulation.Invalidate();
            });

            this.ContextMenuStrip.Items.Add("Select", null, this.SelectEntity);

            // Edge sizes and meshing need Brep topology, so only Brep entities get these entries.
            if (_entity is Brep)
            {
                this.ContextMenuStrip.Items.Add("Set edge size", null, this.SetEdgeSize);
            }

            var subMenu = new ToolStripMenuItem("Meshing");
            ToolStripItem[] ctxItems = {
                new ToolStripMenuItem("Linear", null, (s,e) => ExecuteMeshing(senderNode, false)), 
                new ToolStripMenuItem("Quadratic", null, (s,e) => ExecuteMeshing(senderNode, true)),
            };
            subMenu.DropDownItems.AddRange(ctxItems);
            if (_entity is Brep)
                this.ContextMenuStrip.Items.Add(subMenu);
        }

        /// <summary>
        /// Clears the viewport selection, selects this entity, and resets the shared selection
        /// lists to this one entity so later edge-size or constraint commands work on it alone.
        /// </summary>
        internal void SelectEntity(object sender, EventArgs eventArgs)
        {
            SimulationUtils.Simulation.Entities.ClearSelection();

            _entity.Selected = true;

            // Update ConstraintSimulationInfo Model Selection
            var selectedList = new List<SelectedItem> { new SelectedItem(_entity) };
            // completeClean empties the registered Brep list first, so it ends up holding only
            // this entity.
            ConstraintSimulationInfo.RegisterBrepsSelection(selectedList, null, completeClean:true);
            ConstraintSimulationInfo.ReplaceSelection(selectedList, null);
            SimulationUtils.Simulation.Invalidate();
        }

        /// <summary>
        /// Static so the menu lambdas can pass the clicked node; the node's Size, gradation,
        /// quality weight, edge-quality flag and vertex sizes are all forwarded.
        /// </summary>
        internal static void ExecuteMeshing(SimulationNode senderNode, bool quadratic)
        {
            SimulationUtils.Simulation.Entities.ClearSelection();

            var node = (EntityNode)senderNode;
            node._entity.Selected = true;
            // Static or modal is taken from the parent category rather than stored on the node.
            var isStatic = senderNode.Parent is StaticCategoryNode;

            var newSize = SimulationUtils.ExecuteMeshing(isStatic, quadratic, node.Size, node.MaxGradation, 
                                                         node.ShapeQualityWeight, node.ComputeEdgeQuality, 
                                                         node._vertexSizes, (Brep)node._entity, null);
            // A NaN result leaves the previous Size unchanged; any other value becomes the node's
            // new Size.
            if (!double.IsNaN(newSize))
                node.Size = newSize;
        }

        /// <summary>
        /// Turns the current edge or face selection into a set of Brep vertex indices, asks for one
        /// size and gives that size to every vertex in the set.
        /// </summary>
        private void SetEdgeSize(object sender, EventArgs eventArgs)
        {
            int[] pIx = null;
            // Edges are checked before faces; this is the array overload, which is true when at
            // least one selected item is a SelectedEdge.
            if (ConstraintSimulationInfo.GetCurrentSelection(out SelectedEdge[] edgesSel))
            {
                var currentBrep = (Brep)_entity;
                // A set removes shared endpoints, e.g. edges (1,2) and (2,3) give vertices
                // {1,2,3}.
                var vertexIxs = new HashSet<int>();
                foreach (var e in edgesSel)
                {
                    var edge = currentBrep.Edges[e.Index];
                    vertexIxs.Add(edge.StartPointIndex);
                    vertexIxs.Add(edge.EndPointIndex);
                }

                pIx = vertexIxs.ToArray();
            }
            else if (ConstraintSimulationInfo.GetCurrentSelection(out SelectedFace[] facesSel))
            {
                var currentBrep = (Brep)_entity;
                var edges = new List<int>();

                foreach (SelectedFace f in facesSel)
                {
                    var face = currentBrep.Faces[f.Index];
                    // Every loop segment's CurveIndex is used as an index into the Brep's edges,
                    // so the face's boundary edges, holes included, are collected.
                    foreach (var loop in face.Loops)
                    {
                        foreach (var edge in loop.Segments)
                        {
                            edges.Add(edge.CurveIndex);
                        }
                    }
                }

                var vertexIxs = new HashSet<int>();
                foreach (var eix in edges) { vertexIxs.Add(currentBrep.Edges[eix].StartPointIndex); vertexIxs.Add(currentBrep.Edges[eix].EndPointIndex); }

                pIx = vertexIxs.ToArray();
            }
            else
            {
                MessageBox.Show("Select edges or faces in order to assign a specific size");
            }

            if (pIx != null)
            {
                var getValueDlg = new InputBox("Size value", "Set the value to assign to selected edge (mm)");
                if (getValueDlg.ShowDialog() == DialogResult.OK)
                {
                    // Input that cannot be parsed in the current culture falls back to a size of
                    // 1.
                    if (!double.TryParse(getValueDlg.Value, System.Globalization.NumberStyles.Any,
                                         System.Globalization.CultureInfo.CurrentCulture, out var val))
                        val = 1;

                    foreach (var pX in pIx)
                    {
                        // An index that already has a size is overwritten with the new value, and
                        // another child node is added for it.
                        _vertexSizes[pX] = val;
                        Nodes.Add(new VertexSizeNode((Brep)_entity, pX, val, _vertexSizes) { SelectedImageIndex = 8, ImageIndex = 8 });
                        Expand();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Node that can be highlighted
    /// </summary>
    public abstract class HighlightableNode : SimulationNode
    {
        /// <summary>
        /// Set by derived classes; ShowTempSelection clones it, so the stored entity itself is
        /// never transformed.
        /// </summary>
        protected Entity _entityToHighlight;

        /// <summary>
        /// Name of the block that was current when the node was made; it stays null when there was
        /// no current block.
        /// </summary>
        private string _parentBlockName;

        public HighlightableNode(string text, Eyeshot.Control.Simulation simulation) : base(text, simulation)
        {
            // Reads the block from SimulationUtils.Simulation rather than from the simulation
            // argument, which derived nodes pass as null.
            var currentBlock = SimulationUtils.Simulation.CurrentBlock;
            if (currentBlock != null)
            {
                _parentBlockName = currentBlock.Name;
            }
        }

        public override void ShowTempSelection()
        {
            base.ShowTempSelection();

            var sim = SimulationUtils.Simulation;
            sim.Entities.ClearSelection();

            // Highlighting is skipped when the viewport shows a different block than the one the
            // node was made in, since the stored geometry would not line up.
            if (_parentBlockName != sim.CurrentBlock.Name)
                return;

            Transformation transform = new Identity();
            // Inside a nested block the clone is moved by the reference's accumulated parent
            // transform so it appears where that block is drawn; at root level the identity is
            // kept.
            if (sim.CurrentBlock != sim.RootBlock)
            {
                if (sim.CurrentBlockReference != null)
                {
                    transform = sim.CurrentBlockReference.AccumulatedParentsTransform;
                }
            }

            var entcp = (Entity)this._entityToHighlight.Clone();
            entcp.TransformBy(transform);
            // Curves get a thicker line weight and are regenerated so the highlight stands out
            // from the model edges.
            if (entcp is ICurve)
            {
                entcp.LineWeight = 6;
                entcp.LineWeightMethod = colorMethodType.byEntity;
                entcp.Regen(0.1);
            }

            sim.TempEntities.Add(entcp, System.Drawing.Color.FromArgb(150, System.Drawing.Color.DarkCyan));
        }
    }

    /// <summary>
    /// Fem constraint node.
    /// </summary>
    public class ConstraintNode : HighlightableNode
    {
        /// <summary>
        /// Applies this constraint to a FEM mesh; built in the constructor and run by Apply.
        /// </summary>
        private FemOperationDelegate _femConstraint;

        private bool _x;
        private bool _y;
        private bool _z;
        private double _amountX;
        private double _amountY;
        private double _amountZ;

        
        private string _selectedItemType;
        private int _selectedItemIx;

        public bool X 
        { 
            get { return _x; } 
            set { _x = value; Update(); } 
        }
        public bool Y
        {
            get { return _y; }
            set { _y = value; Update(); }
        }
        public bool Z
        {
            get { return _z; }
            set { _z = value; Update(); }
        }

        public double AmountX
        {
            get { return _amountX; }
            set { _amountX = value; Update(); }
        }
        public double AmountY
        {
            get { return _amountY; }
            set { _amountY = value; Update(); }
        }
        public double AmountZ
        {
            get { return _amountZ; }
            set { _amountZ = value; Update(); }
        }

        /// <summary>
        /// Names the constraint from its state: any nonzero amount means a prescribed displacement,
        /// otherwise at least one fixed axis means "Fixed", e.g. X true with zero amounts on edge 3
        /// gives "Fixed [Edge #3]", AmountY 2 gives "Prescribed displacement [Edge #3]", and no
        /// axes with zero amounts gives the invalid marker.
        /// </summary>
        private static string GetName(bool x, bool y, bool z, double amountX, double amountY, double amountZ, string selectedItemType, int selectedItemIx)
        {
            var prescribedDisp = (amountX != 0 || amountY != 0 || amountZ != 0);

            if (!prescribedDisp)
                if (!x && !y && !z)
                    return "!!!INVALID!!!";

            var restrTxt = prescribedDisp ? "Prescribed displacement" : "Fixed";

            return $"{restrTxt} [{selectedItemType} #{selectedItemIx}]";
        }

        public ConstraintNode(FemNodeOperationDelegate femNodeSelection, bool x, bool y, bool z, double amountX, double amountY, double amountZ, Entity entityForSelection, 
                              string selectedItemType, int selectedItemIx) : base(GetName(x, y, z, amountX, amountY, amountZ, selectedItemType, selectedItemIx), null) 
        {
            _x = x;
            _y = y;
            _z = z;
            _amountX = amountX;
            _amountY = amountY;
            _amountZ = amountZ;

            _selectedItemType = selectedItemType;
            _selectedItemIx = selectedItemIx;
            // The lambda reads X, Y, Z and the amounts when it runs, so property changes made
            // after construction still reach the mesh.
            _femConstraint = (fm) =>
            {
                var selectedNodes = femNodeSelection(fm, selectedItemIx);
                foreach (var nIx in selectedNodes)
                {
                    var node = (Eyeshot.Fem.Node)fm.Vertices[nIx];

                    // A node with no restraints gets zeroed ones first so the indexed writes below
                    // have arrays to write into.
                    if (node.Restraints == null)
                        node.SetRestraint(false, false, false, 0, 0, 0);

                    // Restraints are OR-ed, so one constraint never frees an axis that another
                    // constraint on the same FEM node has fixed.
                    node.Restraints[0] |= this.X;
                    node.Restraints[1] |= this.Y;
                    node.Restraints[2] |= this.Z;

                    // Displacements are overwritten, so when several constraints reach the same
                    // FEM node the last one applied sets its values.
                    node.Displacement[0] = AmountX;
                    node.Displacement[1] = AmountY;
                    node.Displacement[2] = AmountZ;
                }
            };

            this.MySimulationAction = Behavior;

            this._entityToHighlight = entityForSelection;
        }

        private void Behavior(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            sender.ContextMenuStrip = new ContextMenuStrip();
            sender.ContextMenuStrip.Items.Add("Remove", null, (s, e) => this.Parent.Nodes.Remove(this));
        }

        public void Apply(FemMesh fm)
        {
            _femConstraint(fm);
        }

        /// <summary>
        /// Called from every property setter so the label follows the current restraint and
        /// displacement values.
        /// </summary>
        private void Update()
        {
            Text = GetName(_x, _y, _z, _amountX, _amountY, _amountZ, _selectedItemType, _selectedItemIx);
        }
    }
}
