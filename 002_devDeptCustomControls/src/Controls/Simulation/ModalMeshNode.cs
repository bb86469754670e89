/*
 * Wraps one finite-element mesh as a node of the simulation tree and runs its meshing, solving and
 * removal. The constructor stores the mesh, its block name and the root of the constraint nodes.
 * It also raises a static instance count, which enables or disables the registered clipping
 * controls, and adds child histogram nodes for element quality and, when valid, edge quality.
 * Behavior, the node's simulation action, builds the context menu. Its Solve item clears and
 * reapplies every load and restraint and then starts a modal solve, while Remove takes the mesh
 * out of its block and the node out of the tree. Two static fields, shared by all instances,
 * record the last solved node and whether a solve has run.
 */
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Fem;
using devDept.Geometry;
using System;
using System.Windows.Forms;
using devDept.Eyeshot;
using System.Drawing;
using FileDialog = System.Windows.Forms.FileDialog;
using devDept.Eyeshot.Control;

namespace devDept.CustomControls.Controls.Simulation
{
    public class ModalMeshNode : SimulationNode
    {
        /// <summary>
        /// Shared by every ModalMeshNode, so the clipping controls reflect whether any mesh node
        /// exists, not just this one.
        /// </summary>
        private static int _instancesCount = 0;

        public static int InstancesCount
        {
            get => _instancesCount; private set
            {
                // Clamping keeps the count at zero or above. For example, a single node counts 1
                // and the controls are enabled; after Remove the count is 0 and every control in
                // the list is disabled.
                _instancesCount = Math.Max(0, value);
                foreach (Control controlElement in SimulationUtils.ClippingControls)
                {
                    controlElement.Enabled = _instancesCount != 0;
                }
            }
        }

        public FemMesh FemMesh { get; private set; }
        public int KeyGeometry { get; private set; }

        /// <summary>
        /// These three properties keep no state of their own: each read and write goes straight to
        /// the wrapped mesh.
        /// </summary>
        public double AmplificationFactor { get => FemMesh.AmplificationFactor; set => FemMesh.AmplificationFactor = value; }
        public FemMesh.plotType PlotMode { get => FemMesh.PlotMode; set => FemMesh.PlotMode = value; }
        public bool NodalAverages { get => FemMesh.NodalAverages; set => FemMesh.NodalAverages = value; }

        private string _femBlockName;
        private BaseCategoryNode _constraintsRoot;

        ImageOnly minLabel, maxLabel;

        const float scaleFactor = 1.8f;

        /// <summary>
        /// Measures the text on a throwaway 1x1 bitmap, then draws it on a right-pointing tag
        /// shape. For a 40x20 text size the bitmap is (int)(44+10)=54 by 24, the pentagon runs
        /// (2,2),(44,2),(52,12),(44,22),(2,22), and the text starts at (4,2). The caller owns the
        /// returned image.
        /// </summary>
        private Image TextBitmap(string text, System.Drawing.Font font, Color textColor, Color backColor)
        {
            Image img = new Bitmap(1, 1);

            System.Drawing.Graphics drawing = System.Drawing.Graphics.FromImage(img);
            SizeF textSize = drawing.MeasureString(text, font);
            img.Dispose();
            drawing.Dispose();

            // Width is 110% of the text plus half its height, leaving room for the arrow tip;
            // height gets 20% padding.
            img = new Bitmap((int)(textSize.Width * 1.1 + textSize.Height * 0.5), (int)(textSize.Height * 1.2));

            drawing = System.Drawing.Graphics.FromImage(img);

            var points = new System.Drawing.Point[] {
                new System.Drawing.Point(2, 2),
                new System.Drawing.Point((int)(textSize.Width * 1.1), 2),
                new System.Drawing.Point(img.Width - 2, img.Height / 2),
                new System.Drawing.Point((int)(textSize.Width * 1.1), img.Height - 2),
                new System.Drawing.Point(2, img.Height - 2)
            };

            drawing.FillPolygon(new System.Drawing.SolidBrush(backColor), points);
            drawing.DrawPolygon(new System.Drawing.Pen(System.Drawing.Color.Black, 2f), points);

            System.Drawing.Brush textBrush = new System.Drawing.SolidBrush(textColor);

            drawing.DrawString(text, font, textBrush, (int)(textSize.Width * 0.1), (int)(textSize.Height * 0.125));

            drawing.Save();

            textBrush.Dispose();

            drawing.Dispose();

            return img;
        }

        Bitmap _minBitmap, _maxBitmap;
        /// <summary>
        /// Built on first read from the simulation's font scaled by scaleFactor, then cached, so
        /// later font changes don't reach an existing bitmap.
        /// </summary>
        private Bitmap MinBitmap
        {
            get
            {
                if (_minBitmap == null)
                {
                    _minBitmap = (Bitmap)TextBitmap("Min",
                        new System.Drawing.Font(
                            SimulationUtils.Simulation.Font.FontFamily.Name,
                            SimulationUtils.Simulation.Font.Size * scaleFactor),
                        Color.White,
                        Color.Blue
                    );
                }
                return _minBitmap;
            }
        }
        private Bitmap MaxBitmap
        {
            get
            {
                if (_maxBitmap == null)
                {
                    _maxBitmap = (Bitmap)TextBitmap("Max",
                        new System.Drawing.Font(
                            SimulationUtils.Simulation.Font.FontFamily.Name,
                            SimulationUtils.Simulation.Font.Size * scaleFactor),
                        Color.White,
                        Color.Red
                    );
                }
                return _maxBitmap;
            }
        }

        public string MaterialName => FemMesh.MaterialName;

        /// <summary>
        /// The base constructor receives the name from GetName before this body runs.
        /// </summary>
        public ModalMeshNode(FemMesh femMesh, int keyGeometry, string femBlockName, int nodeId, devDept.Eyeshot.Control.Simulation simulation, EntityNode entityNode, BaseCategoryNode constraintsRoot) : base(GetName(nodeId, entityNode), simulation)
        {
            this.FemMesh = femMesh;
            this.KeyGeometry = keyGeometry;
            InstancesCount++;
            this._femBlockName = femBlockName;
            _constraintsRoot = constraintsRoot;
            MySimulationAction = Behavior;

            HistogramQualityNode eleQualityHistNode = new HistogramQualityNode(simulation, femMesh.ElementShapeQualities, "Element shape quality", "Element shape quality [" + Text + "]");
            // Set to Histogram icon - or remove for no icon at all
            eleQualityHistNode.SelectedImageIndex = eleQualityHistNode.ImageIndex = 6;
            
            HistogramQualityNode edgeQualityHistNode = new HistogramQualityNode(simulation, femMesh.EdgeShapeQualities, "Edge shape quality", "Edge shape quality [" + Text + "]");
            // Set to Histogram icon - or remove for no icon at all
            edgeQualityHistNode.SelectedImageIndex = edgeQualityHistNode.ImageIndex = 6;

            // Insert the quality histogram as a child node
            Nodes.Add(eleQualityHistNode);
            // The element-quality node is always added first, so it stays at Nodes[0], where
            // RetrieveMeshing expects it.
            if (edgeQualityHistNode.IsValid)
                Nodes.Add(edgeQualityHistNode);

            eleQualityHistNode.ShowHistogram();
        }

        static string GetName(int nodeId, EntityNode entityNode)
        {
            // For example, an empty VertexSizeInfo, Size 2.5 and id 3 give "Meshing #3 [Uniform
            // size 2.50]".
            var sizeString = string.IsNullOrEmpty(entityNode.VertexSizeInfo) ? "[Uniform size " + entityNode.Size.ToString("0.00") + "]" : "[Variable size]";

            return $"Meshing #{nodeId} {sizeString}";
        }

        void Behavior(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            // A fresh menu is made on each call, so Solve never appears twice; when sender is this
            // node, Remove lands on that same new menu.
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add("Solve", null, Solve);

            sender.ContextMenuStrip.Items.Add("Remove", null, Remove);
        }

        void Remove(object sender, EventArgs eA)
        {
            // The mesh must still be in the block named _femBlockName, or the indexer lookup
            // cannot find it.
            SimulationUtils.Simulation.Blocks[_femBlockName].Entities.Remove(FemMesh);
            // Parent is read here before the node is detached, since it is no longer reachable
            // from the tree afterwards.
            this.Parent.Nodes.Remove(this);
            InstancesCount--;

            SimulationUtils.Simulation.ActiveViewport.Histogram = null;
            // These statics are shared, so removing any node resets the solved state, whichever
            // node was solved.
            _isSolved = false;

            _activeResolvedMeshNode = null;

            SimulationUtils.Simulation.Labels.Clear();

            SimulationUtils.Refresh();
        }

        static ModalMeshNode _activeResolvedMeshNode = null;
        static bool _isSolved = false;

        /// <summary>
        /// Loads and restraints are cleared on every vertex first, so repeated solves don't add
        /// onto earlier ones. Each child of the constraints root must be a ConstraintNode, because
        /// the foreach casts every one of them.
        /// </summary>
        public void Solve(object sender, EventArgs eA)
        {
            SimulationUtils.SimulationPanel.ShowInfo(this, true);

            // Clear loads and restrains for the selected FEM mesh
            foreach (Node n in FemMesh.Vertices)
            {
                n.ClearAllLoads();
                n.ClearAllRestrains();
            }

            // Apply the constraints and loads to the FEM mesh
            foreach (ConstraintNode n in _constraintsRoot.Nodes)
            {
                n.Apply(FemMesh);
            }

            ConstraintSimulationInfo.ClearSelection();

            // Passing false takes the modal solver branch of ExecuteSimulation.
            SimulationUtils.ExecuteSimulation(FemMesh, false);

            _activeResolvedMeshNode = this;
            _isSolved = true;
        }

        public void RetrieveMeshing()
        {
            Simulation.Entities.ClearSelection();
            // The block is created before the mesh goes in, as the comment below explains.
            if (!Simulation.Blocks.Contains(_femBlockName))
            {
                Block b = new Block(_femBlockName);
                Simulation.Blocks.Add(b); // Adding block earlier the meshing is calculated to avoid generating a DatabaseBlock with a timestamp
            }
            // The loop runs from last to first so that RemoveAt doesn't shift entries not yet
            // visited. Afterwards this mesh is the only FemMesh in the block.
            for (int i = Simulation.Blocks[_femBlockName].Entities.Count - 1; i >= 0; i--)
            {
                if (Simulation.Blocks[_femBlockName].Entities[i] is FemMesh)
                    Simulation.Blocks[_femBlockName].Entities.RemoveAt(i);
            }
            Simulation.Blocks[_femBlockName].Entities.Add(FemMesh);

            SimulationUtils.SimulationCompleted(FemMesh);

            SimulationUtils.Simulation.SimulationResult = FemMesh;
            // Animation frames are only prepared once the mesh holds a solution.
            if (FemMesh.Solved)
                FemMesh.PrepareAnimation(SimulationUtils.Simulation.SimulationFrames, SimulationUtils.Simulation,
                    SimulationUtils.Simulation.Legend);

            (Nodes[0] as HistogramQualityNode).ShowHistogram();

            Simulation.Invalidate();
        }

        public override void OnClick()
        {
        }

        protected Transformation CurrentTransformation()
        {
            // Returns an identity when none is set, otherwise a clone, so callers can change it
            // without altering the control's transformation.
            return (Simulation.CurrentTransformation == null ? new Identity() : (Transformation)Simulation.CurrentTransformation.Clone());
        }

        /// <summary>
        /// Calculations.
        /// </summary>
        private Point3D amplificatedCentroid(Element.Face f, Point3D[] vertices, int[] conn, int mode = 0)
        {
            // Averages the first three face nodes after each is moved by its displacement for the
            // given mode, scaled by AmplificationFactor. For nodes (0,0,0), (3,0,0) and (0,3,0),
            // each displaced by (0,0,1), a factor of 2 gives ((3,3,0)+(0,0,6))/3 = (1,1,2). Every
            // vertex used must be a Node.
            Node n1 = (Node)vertices[conn[f.Indices[0]]];
            Node n2 = (Node)vertices[conn[f.Indices[1]]];
            Node n3 = (Node)vertices[conn[f.Indices[2]]];

            double dispX1 = n1.Unknowns[mode][0];
            double dispX2 = n2.Unknowns[mode][0];
            double dispX3 = n3.Unknowns[mode][0];

            double dispY1 = n1.Unknowns[mode][1];
            double dispY2 = n2.Unknowns[mode][1];
            double dispY3 = n3.Unknowns[mode][1];

            double dispZ1 = n1.Unknowns[mode][2];
            double dispZ2 = n2.Unknowns[mode][2];
            double dispZ3 = n3.Unknowns[mode][2];

            return ((Point3D)n1 + (Point3D)n2 + (Point3D)n3 + new Point3D(dispX1 + dispX2 + dispX3, dispY1 + dispY2 + dispY3, dispZ1 + dispZ2 + dispZ3) * FemMesh.AmplificationFactor) / 3.0;
        }
    }
}
