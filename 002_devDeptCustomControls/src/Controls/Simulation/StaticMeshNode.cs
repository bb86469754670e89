/*
 * Owns one FemMesh kept in a named block: it assembles constraints and loads, runs the solver,
 * puts the mesh back into view and marks where the plotted value peaks. Solve clears every
 * vertex's loads and restraints, applies each ConstraintNode and LoadNode under the category
 * roots, runs the simulation, and records this node in static fields shared by all instances.
 * FindMinMax, run by a click or by UpdateMinMaxLabels, places Min and Max arrow labels at the
 * deformed position of the extreme vertex or element face. Construction adds shape-quality
 * histogram children and shows the first of them. The static instance count turns the clipping
 * controls on and off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Fem;
using devDept.Geometry;
using Point = System.Drawing.Point;

namespace devDept.CustomControls.Controls.Simulation
{
    public class StaticMeshNode : SimulationNode
    {
        /// <summary>
        /// These statics are shared by every node: solving any node sets _isSolved, and removing
        /// any node clears it and the active node.
        /// </summary>
        static int _instancesCount;
        static StaticMeshNode _activeResolvedStaticMeshNode;
        static bool _isSolved;

        public FemMesh FemMesh { get; private set; }
        /// <summary>
        /// The count is clamped at zero, so a decrement from 0 stays 0. Clipping controls are
        /// enabled only while the count is above zero.
        /// </summary>
        public static int InstancesCount
        {
            private set
            {
                _instancesCount = Math.Max(0, value);
                foreach (var c in SimulationUtils.ClippingControls)
                {
                    c.Enabled = _instancesCount != 0;
                }
            }
            get { return _instancesCount; }
        }

        /// <summary>
        /// These are the labels this node last added, kept so RemoveMinMaxLabels removes exactly
        /// these and no others.
        /// </summary>
        ImageOnly minLabel, maxLabel;
        string _femBlockName;
        BaseCategoryNode _constraintsRoot;
        BaseCategoryNode _loadsRoot;
        public bool StaticAnalysis { get; private set; }
        public int KeyGeometry { get; private set; }
        /// <summary>
        /// Font size multiplier for the Min/Max tags: a 9pt simulation font becomes 16.2pt.
        /// </summary>
        const float scaleFactor = 1.8f;

        public double AmplificationFactor
        {
            get { return FemMesh.AmplificationFactor; }
            set { FemMesh.AmplificationFactor = value; }
        }
        /// <summary>
        /// Pass-through setters change the mesh only. Existing min/max labels move only when
        /// FindMinMax runs again.
        /// </summary>
        public FemMesh.plotType PlotMode
        {
            get { return FemMesh.PlotMode; }
            set { FemMesh.PlotMode = value; }
        }
        public bool NodalAverages
        {
            get { return FemMesh.NodalAverages; }
            set { FemMesh.NodalAverages = value; }
        }

        /// <summary>
        /// Draws text on an arrow-shaped tag. A 1x1 bitmap is used only to measure the string. The
        /// final image is 10% wider than the text plus half its height for the pointed tip, and 20%
        /// taller. For text measured at 40x20, the image is 54x24 with the tip at (52, 12).
        /// </summary>
        Image TextBitmap(string text, Font font, Color textColor, Color backColor)
        {
            Image img = new Bitmap(1, 1);
            System.Drawing.Graphics drawing = System.Drawing.Graphics.FromImage(img);

            //measure the string to see how big the image needs to be
            SizeF textSize = drawing.MeasureString(text, font);
            img.Dispose();
            drawing.Dispose();

            img = new Bitmap((int)(textSize.Width * 1.1 + textSize.Height * 0.5), (int)(textSize.Height * 1.2));
            drawing = System.Drawing.Graphics.FromImage(img);

            // A rectangle from x=2 to 110% of the text width, closed by a point at the right
            // middle that forms the tip.
            Point[] shape = new Point[]
            {
                new Point(2, 2),
                new Point((int) (textSize.Width * 1.1), 2),
                new Point(img.Width - 2, img.Height / 2),
                new Point((int) (textSize.Width * 1.1), img.Height - 2),
                new Point(2, img.Height - 2)
            };

            drawing.FillPolygon(new SolidBrush(backColor), shape);
            drawing.DrawPolygon(new Pen(Color.Black, 2), shape);

            Brush textBrush = new SolidBrush(textColor);
            drawing.DrawString(text, font, textBrush, (int)(textSize.Width * .1), (int)(textSize.Height * .125));

            drawing.Save();

            textBrush.Dispose();
            drawing.Dispose();

            return img;
        }

        Bitmap _minBitmap;
        Bitmap _maxBitmap;

        /// <summary>
        /// Created once per node on first use and then reused. The font size comes from the
        /// simulation font at that moment, so later font changes do not affect it.
        /// </summary>
        Bitmap MinBitmap
        {
            get
            {
                if (_minBitmap == null)
                {
                    _minBitmap = (Bitmap)TextBitmap("Min", new Font(SimulationUtils.Simulation.Font.FontFamily.Name,
                        SimulationUtils.Simulation.Font.Size * scaleFactor),
                        Color.White, Color.Blue);
                }

                return _minBitmap;
            }
        }
        Bitmap MaxBitmap
        {
            get
            {
                if (_maxBitmap == null)
                {
                    _maxBitmap = (Bitmap)TextBitmap("Max", new Font(SimulationUtils.Simulation.Font.FontFamily.Name,
                        SimulationUtils.Simulation.Font.Size * scaleFactor),
                        Color.White, Color.Red);
                }

                return _maxBitmap;
            }
        }

        public string MaterialName => FemMesh.MaterialName;

        /// <summary>
        /// Increments the shared instance count, which also enables clipping. The element quality
        /// node is always the first child, and RetrieveMeshing relies on that through Nodes[0]. The
        /// edge quality node is added only when its histogram exists. The element histogram is
        /// shown straight away.
        /// </summary>
        public StaticMeshNode(FemMesh femMesh, int keyGeometry, string femBlockName, int nodeId, Eyeshot.Control.Simulation simulation,
            EntityNode entityNode, BaseCategoryNode constraintsRoot, BaseCategoryNode loadsRoot, bool staticAnalysis) :
            base(GetName(nodeId, entityNode), simulation)
        {
            FemMesh = femMesh;
            KeyGeometry = keyGeometry;
            InstancesCount++;
            _femBlockName = femBlockName;
            _constraintsRoot = constraintsRoot;
            _loadsRoot = loadsRoot;
            StaticAnalysis = staticAnalysis;

            MySimulationAction = Behavior;

            // Text is already set by the base constructor from GetName, so both titles embed the
            // meshing name.
            HistogramQualityNode elementShapeQualityNode =
                new HistogramQualityNode(simulation, femMesh.ElementShapeQualities, "Element shape quality",
                    "Element shape quality [" + Text + "]");
            elementShapeQualityNode.SelectedImageIndex = 6;
            elementShapeQualityNode.ImageIndex = 6;

            HistogramQualityNode edgeShapeQualityNode =
                new HistogramQualityNode(simulation, femMesh.EdgeShapeQualities, "Edge shape quality",
                    "Edge shape quality [" + Text + "]");
            edgeShapeQualityNode.SelectedImageIndex = 6;
            edgeShapeQualityNode.ImageIndex = 6;

            Nodes.Add(elementShapeQualityNode);
            if (edgeShapeQualityNode.IsValid)
                Nodes.Add(edgeShapeQualityNode);

            elementShapeQualityNode.ShowHistogram();
        }

        /// <summary>
        /// An empty VertexSizeInfo means a uniform mesh: nodeId 3 with Size 2.5 gives "Meshing #3
        /// [Uniform size 2.50]".
        /// </summary>
        static string GetName(int nodeId, EntityNode entityNode)
        {
            string meshTypeDesc = string.IsNullOrEmpty(entityNode.VertexSizeInfo)
                ? "[Uniform size " + entityNode.Size.ToString("0.00") + "]"
                : "[Variable size]";
            return $"Meshing #{nodeId} {meshTypeDesc}";
        }

        /// <summary>
        /// The context menu is rebuilt on each click with Solve and Remove entries.
        /// </summary>
        void Behavior(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            this.ContextMenuStrip = new ContextMenuStrip();
            this.ContextMenuStrip.Items.Add("Solve", null, Solve);
            sender.ContextMenuStrip.Items.Add("Remove", null, Remove);
        }

        /// <summary>
        /// Takes the mesh out of its block, detaches the node and lowers the count. It then clears
        /// the viewport histogram, the shared solved state and every label, not only this node's
        /// own.
        /// </summary>
        void Remove(object sender, EventArgs eA)
        {
            ((Eyeshot.Control.Workspace)SimulationUtils.Simulation).Blocks[_femBlockName].Entities.Remove(FemMesh);
            Parent.Nodes.Remove(this);
            InstancesCount--;
            ((Eyeshot.Control.Design)SimulationUtils.Simulation).ActiveViewport.Histogram = null;
            _isSolved = false;
            _activeResolvedStaticMeshNode = null;
            ((Eyeshot.Control.Design)SimulationUtils.Simulation).Labels.Clear();

            SimulationUtils.Refresh();
        }

        /// <summary>
        /// Loads and restraints are cleared first so that those from an earlier solve, or from
        /// nodes removed since, are not applied again. _constraintsRoot must be non-null, while
        /// _loadsRoot may be null when there are no loads. Each child of either root must be of the
        /// cast type, or the foreach throws InvalidCastException.
        /// </summary>
        public void Solve(object sender, EventArgs eA)
        {
            SimulationUtils.SimulationPanel.ShowInfo(this, true);

            foreach (Eyeshot.Fem.Node node in FemMesh.Vertices)
            {
                node.ClearAllLoads();
                node.ClearAllRestrains();
            }

            foreach (ConstraintNode constraint in _constraintsRoot.Nodes)
            {
                constraint.Apply(FemMesh);
            }

            if (_loadsRoot != null)
            {
                foreach (LoadNode loadNode in _loadsRoot.Nodes)
                {
                    loadNode.Apply(FemMesh);
                }
            }

            ConstraintSimulationInfo.ClearSelection();

            SimulationUtils.ExecuteSimulation(FemMesh, StaticAnalysis);

            // Marking this node active only after the run lets UpdateMinMaxLabels place labels
            // from fresh results.
            _activeResolvedStaticMeshNode = this;
            _isSolved = true;
        }

        /// <summary>
        /// Puts this node's mesh back into view. It makes sure the named block exists, replaces any
        /// FemMesh already in it with this one and publishes the mesh as the simulation result.
        /// Animation frames are prepared only when the mesh is solved. Finally the element quality
        /// histogram in Nodes[0] is shown.
        /// </summary>
        public void RetrieveMeshing()
        {
            this.Simulation.Entities.ClearSelection();

            if (!this.Simulation.Blocks.Contains(_femBlockName))
            {
                var block = new Block(_femBlockName);
                this.Simulation.Blocks.Add(block);
            }

            // The loop runs backwards so RemoveAt does not shift indices that are still to be
            // visited.
            for (var i = this.Simulation.Blocks[_femBlockName].Entities.Count - 1; i >= 0; i--)
            {
                if (this.Simulation.Blocks[_femBlockName].Entities[i] is FemMesh)
                    this.Simulation.Blocks[_femBlockName].Entities.RemoveAt(i);
            }

            this.Simulation.Blocks[_femBlockName].Entities.Add(FemMesh);

            SimulationUtils.SimulationCompleted(FemMesh);
            SimulationUtils.Simulation.SimulationResult = FemMesh;
            if (FemMesh.Solved)
                FemMesh.PrepareAnimation(SimulationUtils.Simulation.SimulationFrames, SimulationUtils.Simulation,
                    ((Eyeshot.Control.Workspace)SimulationUtils.Simulation).Legend);

            ((HistogramQualityNode)Nodes[0]).ShowHistogram();

            this.Simulation.Invalidate();
        }
        #region minMax

        public override void OnClick()
        {
            FindMinMax();
        }

        /// <summary>
        /// Label positions get their own copy of the transformation. With no current
        /// transformation, the identity leaves points unchanged.
        /// </summary>
        protected Transformation CurrentTransformation()
        {
            return this.Simulation.CurrentTransformation == null ? new Identity() : (Transformation)this.Simulation.CurrentTransformation.Clone();
        }

        /// <summary>
        /// A linear scan seeded with the first vertex, where ties keep the earlier vertex. Since
        /// min and max start equal, a value that sets a new minimum cannot also exceed max, so
        /// else-if loses nothing. Each label sits at the rest position plus the mode's displacement
        /// times AmplificationFactor: a node at (1,0,0) with displacement (0.01,0,0) and factor 100
        /// lands at (2,0,0).
        /// </summary>
        void FindVerticesMinMax(int mode = 0)
        {
            if (FemMesh.Vertices.Length == 0 || PlotMode == FemMesh.plotType.NoPlot)
                return;

            LabelList labels = this.Simulation.Labels;
            Eyeshot.Fem.Node minNode = (Eyeshot.Fem.Node)FemMesh.Vertices[0];
            Eyeshot.Fem.Node maxNode = minNode;

            float min = minNode.PlotValue;
            float max = min;

            for (int i = 1; i < FemMesh.Vertices.Length; i++)
            {
                var currentNode = (Eyeshot.Fem.Node)FemMesh.Vertices[i];
                float plotValue = currentNode.PlotValue;

                if (plotValue < min)
                {
                    minNode = currentNode;
                    min = plotValue;
                }
                else if (plotValue > max)
                {
                    maxNode = currentNode;
                    max = plotValue;
                }
            }

            Transformation transformation = CurrentTransformation();

            minLabel = new ImageOnly(
                transformation * (minNode + new Point3D(minNode.Unknowns[mode][0], minNode.Unknowns[mode][1], minNode.Unknowns[mode][2]) * FemMesh.AmplificationFactor),
                MinBitmap, MinBitmap.Width, (int)(MinBitmap.Height * .5));

            maxLabel = new ImageOnly(
                transformation * (maxNode + new Point3D(maxNode.Unknowns[mode][0], maxNode.Unknowns[mode][1], maxNode.Unknowns[mode][2]) * FemMesh.AmplificationFactor),
                MaxBitmap, MaxBitmap.Width, (int)(MaxBitmap.Height * .5));

            labels.Add(minLabel);
            labels.Add(maxLabel);
        }

        /// <summary>
        /// Averages three face corners, each moved by its amplified displacement. Face indices go
        /// through the element's connection array to reach global vertices. Only Indices[0..2] are
        /// used. Corners (0,0,0), (3,0,0) and (0,3,0) with no displacement give (1,1,0).
        /// </summary>
        Point3D amplificatedCentroid(Eyeshot.Fem.Element.Face f, Point3D[] vertices, int[] conn, int mode = 0)
        {
            var f0 = (Eyeshot.Fem.Node)vertices[conn[f.Indices[0]]];
            var f1 = (Eyeshot.Fem.Node)vertices[conn[f.Indices[1]]];
            var f2 = (Eyeshot.Fem.Node)vertices[conn[f.Indices[2]]];

            double f0_Ux = f0.Unknowns[mode][0];
            double f1_Ux = f1.Unknowns[mode][0];
            double f2_Ux = f2.Unknowns[mode][0];
            double f0_Uy = f0.Unknowns[mode][1];
            double f1_Uy = f1.Unknowns[mode][1];
            double f2_Uy = f2.Unknowns[mode][1];
            double f0_Uz = f0.Unknowns[mode][2];
            double f1_Uz = f1.Unknowns[mode][2];
            double f2_Uz = f2.Unknowns[mode][2];

            Point3D start = f0 + f1 + f2 + new Point3D(
                x: f0_Ux + f1_Ux + f2_Ux,
                y: f0_Uy + f1_Uy + f2_Uy,
                z: f0_Uz + f1_Uz + f2_Uz
                ) * FemMesh.AmplificationFactor;

            // One division covers both the summed positions and the summed displacements.
            return (start / 3);
        }

        /// <summary>
        /// PlotValues[j] is read as the value of Faces[j]. Starting from infinities lets the first
        /// face set both extremes, and the two independent tests let one face be both min and max.
        /// Elements[0] must have at least one face.
        /// </summary>
        void FindElementsMinMax(int mode = 0)
        {
            if (FemMesh.Elements.Length == 0 || PlotMode == FemMesh.plotType.NoPlot)
                return;

            LabelList labels = this.Simulation.Labels;
            var minElement = FemMesh.Elements[0];
            var maxElement = minElement;
            var minFace = FemMesh.Elements[0].Faces[0];
            var maxFace = minFace;

            float min = float.PositiveInfinity;
            float max = float.NegativeInfinity;

            for (int i = 0; i < FemMesh.Elements.Length; i++)
            {
                for (int j = 0; j < FemMesh.Elements[i].Faces.Length; j++)
                {
                    Eyeshot.Fem.Element.Face currentFace = FemMesh.Elements[i].Faces[j];
                    float plotValue = FemMesh.Elements[i].PlotValues[j];

                    if (plotValue < min)
                    {
                        minElement = FemMesh.Elements[i];
                        minFace = currentFace;
                        min = plotValue;
                    }

                    if (plotValue > max)
                    {
                        maxElement = FemMesh.Elements[i];
                        maxFace = currentFace;
                        max = plotValue;
                    }
                }
            }

            Transformation transformation = CurrentTransformation();
            minLabel = new ImageOnly(transformation * amplificatedCentroid(minFace, FemMesh.Vertices, minElement.Connection, mode), MinBitmap, MinBitmap.Width, (int)(MinBitmap.Height * .5));
            maxLabel = new ImageOnly(transformation * amplificatedCentroid(maxFace, FemMesh.Vertices, maxElement.Connection, mode), MaxBitmap, MaxBitmap.Width, (int)(MaxBitmap.Height * .5));

            labels.Add(minLabel);
            labels.Add(maxLabel);
        }

        /// <summary>
        /// Removes this node's previous labels first. It acts only when the mesh is in the current
        /// block. When solved, it uses vertex values if nodal averages are on or the plot mode
        /// requires them, and element faces otherwise. When not solved, it clears the active node.
        /// It repaints in every case.
        /// </summary>
        public void FindMinMax()
        {
            RemoveMinMaxLabels(this.Simulation);

            if (this.Simulation.CurrentBlock.Entities.Contains(FemMesh))
            {
                _activeResolvedStaticMeshNode = this;
                if (_isSolved)
                {
                    _activeResolvedStaticMeshNode = this;
                    if (FemMesh.NodalAverages || CantUseElementPlotValues())
                        FindVerticesMinMax();
                    else
                        FindElementsMinMax();
                }
                else
                    _activeResolvedStaticMeshNode = null;
            }

            this.Simulation.Invalidate();
        }

        /// <summary>
        /// These plot modes always take vertex values, whether or not nodal averages are on.
        /// </summary>
        bool CantUseElementPlotValues()
        {
            return PlotMode == FemMesh.plotType.MinimumPrincipalStress || PlotMode == FemMesh.plotType.MaximumPrincipalStress ||
                PlotMode == FemMesh.plotType.SafetyFactor || PlotMode == FemMesh.plotType.Displacement;
        }

        /// <summary>
        /// Re-places labels on the last active node, for example after a plot setting changes. It
        /// does nothing when no node is active.
        /// </summary>
        public static void UpdateMinMaxLabels()
        {
            if (_activeResolvedStaticMeshNode != null)
                _activeResolvedStaticMeshNode.FindMinMax();
        }

        /// <summary>
        /// Removes only this node's own labels and nulls the fields, so repeated calls do nothing.
        /// </summary>
        public void RemoveMinMaxLabels(Eyeshot.Control.Simulation s)
        {
            if (minLabel != null)
            {
                s.Labels.Remove(minLabel);
                minLabel = null;
            }

            if (maxLabel != null)
            {
                s.Labels.Remove(maxLabel);
                maxLabel = null;
            }
        }
        #endregion
    }
}
