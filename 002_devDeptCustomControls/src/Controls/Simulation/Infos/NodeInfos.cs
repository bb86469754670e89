using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;

namespace devDept.CustomControls.Controls.Simulation.Infos {
    /// <summary>
    /// Info page laid out as caption/value rows; the derived pages fill the rows from their node and write
    /// edits back to it.
    /// </summary>
    public class NodeInfoBase : BaseInfo {
        protected TableLayoutPanel table;
        // Set while a page fills its controls from the node, so that filling writes nothing back.
        protected bool filling;

        protected override void InitializeComponent() {
            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55));
            Controls.Add(table);
        }

        protected T AddRow<T>(string caption, T control) where T : Control {
            control.Dock = DockStyle.Fill;
            table.RowCount++;
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, table.RowCount - 1);
            table.Controls.Add(control, 1, table.RowCount - 1);
            return control;
        }

        protected Label AddValueRow(string caption) => AddRow(caption, new Label { AutoSize = true });

        protected ComboBox AddComboRow(string caption, object[] items = null) {
            var cmb = AddRow(caption, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            InitCmb(cmb, items);
            return cmb;
        }

        protected NumericUpDown AddNumberRow(string caption, decimal min, decimal max, int decimals) =>
            AddRow(caption, new NumericUpDown { Minimum = min, Maximum = max, DecimalPlaces = decimals, Increment = decimals == 0 ? 1 : (decimal)Math.Pow(10, -decimals + 1) });

        protected static decimal Clamp(NumericUpDown n, double value) =>
            double.IsNaN(value) ? n.Minimum : Math.Max(n.Minimum, Math.Min(n.Maximum, (decimal)value));

        protected static void Redraw() {
            SimulationUtils.Simulation?.Entities.Regen();
            SimulationUtils.Simulation?.Invalidate();
        }
    }

    /// <summary>Shows an entity node: type, validity, counts, mass and volume; edits material and meshing sizes.</summary>
    public class EntityNodeInfo : NodeInfoBase {
        private EntityNode _entityNode;
        private Label lblType, lblValid, lblVertices, lblFaces, lblMass, lblVolume, lblVertexSizes;
        private ComboBox cmbMaterial, cmbEdgeQuality;
        private NumericUpDown numSize, numGradation, numQualityWeight;

        public EntityNode EntityNode {
            get => _entityNode;
            set { _entityNode = value; Fill(); }
        }

        protected override void InitializeComponent() {
            base.InitializeComponent();
            lblType = AddValueRow("Type");
            lblValid = AddValueRow("Valid");
            lblVertices = AddValueRow("Vertices");
            lblFaces = AddValueRow("Faces");
            cmbMaterial = AddRow("Material", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            lblMass = AddValueRow("Mass (kg)");
            lblVolume = AddValueRow("Volume (mm³)");
            numSize = AddNumberRow("Mesh size", 0, 100000, 3);
            numGradation = AddNumberRow("Max gradation", 0, 1, 2);
            numQualityWeight = AddNumberRow("Shape quality weight", 0, 1, 2);
            cmbEdgeQuality = AddComboRow("Compute edge quality");
            lblVertexSizes = AddValueRow("Vertex sizes");
        }

        protected override void InitializeEvents() {
            cmbMaterial.SelectedIndexChanged += (s, e) => {
                if (filling || _entityNode == null || cmbMaterial.SelectedItem == null) return;
                _entityNode.MaterialName = cmbMaterial.SelectedItem.ToString();
                Fill();
            };
            numSize.ValueChanged += (s, e) => { if (!filling && _entityNode != null) _entityNode.Size = (double)numSize.Value; };
            numGradation.ValueChanged += (s, e) => { if (!filling && _entityNode != null) _entityNode.MaxGradation = (double)numGradation.Value; };
            numQualityWeight.ValueChanged += (s, e) => { if (!filling && _entityNode != null) _entityNode.ShapeQualityWeight = (double)numQualityWeight.Value; };
            cmbEdgeQuality.SelectedIndexChanged += (s, e) => { if (!filling && _entityNode != null) _entityNode.ComputeEdgeQuality = GetBoolValue(cmbEdgeQuality); };
        }

        private void Fill() {
            if (_entityNode == null) return;
            filling = true;
            lblType.Text = _entityNode.Type.Name;
            lblValid.Text = _entityNode.Valid ? "Yes" : "No";
            lblVertices.Text = _entityNode.NumVertices.ToString();
            lblFaces.Text = _entityNode.NumFaces.ToString();
            cmbMaterial.Items.Clear();
            var materials = SimulationUtils.Simulation?.Materials.Select(m => (object)m.Name).ToArray() ?? new object[0];
            cmbMaterial.Items.AddRange(materials);
            cmbMaterial.SelectedItem = _entityNode.MaterialName;
            lblMass.Text = GetAmountString(_entityNode.Mass);
            lblVolume.Text = GetAmountString(_entityNode.Volume);
            numSize.Value = Clamp(numSize, _entityNode.Size);
            numGradation.Value = Clamp(numGradation, _entityNode.MaxGradation);
            numQualityWeight.Value = Clamp(numQualityWeight, _entityNode.ShapeQualityWeight);
            SetCmbItem(cmbEdgeQuality, _entityNode.ComputeEdgeQuality);
            lblVertexSizes.Text = _entityNode.VertexSizeInfo;
            filling = false;
        }

        internal override void Reset() {
            _entityNode = null;
        }
    }

    /// <summary>Shows and edits a constraint node: the fixed directions and the prescribed displacements.</summary>
    public class ConstraintNodeInfo : NodeInfoBase {
        private ConstraintNode _constraintNode;
        private ComboBox cmbX, cmbY, cmbZ;
        private NumericUpDown numX, numY, numZ;

        public ConstraintNode ConstraintNode {
            get => _constraintNode;
            set { _constraintNode = value; Fill(); }
        }

        protected override void InitializeComponent() {
            base.InitializeComponent();
            cmbX = AddComboRow("Fixed X");
            cmbY = AddComboRow("Fixed Y");
            cmbZ = AddComboRow("Fixed Z");
            numX = AddNumberRow("Displacement X", -100000, 100000, 3);
            numY = AddNumberRow("Displacement Y", -100000, 100000, 3);
            numZ = AddNumberRow("Displacement Z", -100000, 100000, 3);
        }

        protected override void InitializeEvents() {
            cmbX.SelectedIndexChanged += (s, e) => { if (!filling && _constraintNode != null) _constraintNode.X = GetBoolValue(cmbX); };
            cmbY.SelectedIndexChanged += (s, e) => { if (!filling && _constraintNode != null) _constraintNode.Y = GetBoolValue(cmbY); };
            cmbZ.SelectedIndexChanged += (s, e) => { if (!filling && _constraintNode != null) _constraintNode.Z = GetBoolValue(cmbZ); };
            numX.ValueChanged += (s, e) => { if (!filling && _constraintNode != null) _constraintNode.AmountX = (double)numX.Value; };
            numY.ValueChanged += (s, e) => { if (!filling && _constraintNode != null) _constraintNode.AmountY = (double)numY.Value; };
            numZ.ValueChanged += (s, e) => { if (!filling && _constraintNode != null) _constraintNode.AmountZ = (double)numZ.Value; };
        }

        private void Fill() {
            if (_constraintNode == null) return;
            filling = true;
            SetCmbItem(cmbX, _constraintNode.X);
            SetCmbItem(cmbY, _constraintNode.Y);
            SetCmbItem(cmbZ, _constraintNode.Z);
            numX.Value = Clamp(numX, _constraintNode.AmountX);
            numY.Value = Clamp(numY, _constraintNode.AmountY);
            numZ.Value = Clamp(numZ, _constraintNode.AmountZ);
            filling = false;
        }

        internal override void Reset() {
            _constraintNode = null;
        }
    }

    /// <summary>Shows and edits a load node: its kind and its vector components.</summary>
    public class LoadNodeInfo : NodeInfoBase {
        private LoadNode _loadNode;
        private Label lblMode;
        private NumericUpDown numX, numY, numZ;

        public LoadNode LoadNode {
            get => _loadNode;
            set { _loadNode = value; Fill(); }
        }

        protected override void InitializeComponent() {
            base.InitializeComponent();
            lblMode = AddValueRow("Load type");
            numX = AddNumberRow("X", -1000000, 1000000, 3);
            numY = AddNumberRow("Y", -1000000, 1000000, 3);
            numZ = AddNumberRow("Z", -1000000, 1000000, 3);
        }

        protected override void InitializeEvents() {
            numX.ValueChanged += (s, e) => { if (!filling && _loadNode != null) _loadNode.AmountX = (double)numX.Value; };
            numY.ValueChanged += (s, e) => { if (!filling && _loadNode != null) _loadNode.AmountY = (double)numY.Value; };
            numZ.ValueChanged += (s, e) => { if (!filling && _loadNode != null) _loadNode.AmountZ = (double)numZ.Value; };
        }

        private void Fill() {
            if (_loadNode == null) return;
            filling = true;
            lblMode.Text = _loadNode.LoadMode.ToString();
            numX.Value = Clamp(numX, _loadNode.AmountX);
            numY.Value = Clamp(numY, _loadNode.AmountY);
            numZ.Value = Clamp(numZ, _loadNode.AmountZ);
            filling = false;
        }

        internal override void Reset() {
            _loadNode = null;
        }
    }

    /// <summary>
    /// Result page of a mesh node: plot type, amplification factor and nodal averages, written back to the
    /// node; a solved mesh recomputes its plot.
    /// </summary>
    public abstract class MeshResultInfo : NodeInfoBase {
        protected ComboBox cmbPlot, cmbAverages;
        protected NumericUpDown numAmplification;

        protected abstract FemMesh Mesh { get; }
        protected abstract FemMesh.plotType PlotMode { get; set; }
        protected abstract double AmplificationFactor { get; set; }
        protected abstract bool NodalAverages { get; set; }

        protected void AddResultRows() {
            cmbPlot = AddComboRow("Plot", Enum.GetValues(typeof(FemMesh.plotType)).Cast<object>().ToArray());
            numAmplification = AddNumberRow("Amplification factor", 0, 1000000, 1);
            cmbAverages = AddComboRow("Nodal averages");
        }

        protected override void InitializeEvents() {
            cmbPlot.SelectedIndexChanged += (s, e) => { if (filling || Mesh == null) return; PlotMode = (FemMesh.plotType)cmbPlot.SelectedItem; Replot(); };
            numAmplification.ValueChanged += (s, e) => { if (filling || Mesh == null) return; AmplificationFactor = (double)numAmplification.Value; Replot(); };
            cmbAverages.SelectedIndexChanged += (s, e) => { if (filling || Mesh == null) return; NodalAverages = GetBoolValue(cmbAverages); Replot(); };
        }

        protected virtual void Replot() {
            if (Mesh != null && Mesh.Solved)
                Mesh.ComputePlot(SimulationUtils.Simulation, SimulationUtils.Simulation.Legends[0], SimulationUtils.Simulation.ModeIndex);
            Redraw();
        }

        protected void FillResultRows() {
            SetCmbItem(cmbPlot, PlotMode);
            numAmplification.Value = Clamp(numAmplification, AmplificationFactor);
            SetCmbItem(cmbAverages, NodalAverages);
        }

        public void ToggleAmpFactorEnable(bool ampFactorEnable) {
            numAmplification.Enabled = ampFactorEnable;
        }
    }

    /// <summary>Result page of a static analysis; the min/max labels follow a replot.</summary>
    public class StaticMeshNodeInfo : MeshResultInfo {
        private StaticMeshNode _staticMeshNode;
        private Label lblSolved;

        public StaticMeshNode StaticMeshNode {
            get => _staticMeshNode;
            set { _staticMeshNode = value; Fill(); }
        }

        protected override FemMesh Mesh => _staticMeshNode?.FemMesh;
        protected override FemMesh.plotType PlotMode { get => _staticMeshNode.PlotMode; set => _staticMeshNode.PlotMode = value; }
        protected override double AmplificationFactor { get => _staticMeshNode.AmplificationFactor; set => _staticMeshNode.AmplificationFactor = value; }
        protected override bool NodalAverages { get => _staticMeshNode.NodalAverages; set => _staticMeshNode.NodalAverages = value; }

        protected override void InitializeComponent() {
            base.InitializeComponent();
            lblSolved = AddValueRow("Solved");
            AddResultRows();
        }

        protected override void Replot() {
            if (Mesh.Solved) {
                Mesh.ComputePlot(SimulationUtils.Simulation, SimulationUtils.Simulation.Legends[0], SimulationUtils.Simulation.ModeIndex);
                _staticMeshNode.FindMinMax();
            }
            Redraw();
        }

        private void Fill() {
            if (_staticMeshNode == null) return;
            filling = true;
            lblSolved.Text = _staticMeshNode.FemMesh.Solved ? "Yes" : "No";
            FillResultRows();
            filling = false;
        }

        internal override void Reset() {
            _staticMeshNode = null;
        }
    }

    /// <summary>Result page of a modal analysis: the natural frequencies (the shown mode) beside the result rows.</summary>
    public class ModalMeshNodeInfo : MeshResultInfo {
        private ModalMeshNode _modalMeshNode;
        private ComboBox cmbMode;

        public ModalMeshNode ModalMeshNode {
            get => _modalMeshNode;
            set { _modalMeshNode = value; Fill(); }
        }

        protected override FemMesh Mesh => _modalMeshNode?.FemMesh;
        protected override FemMesh.plotType PlotMode { get => _modalMeshNode.PlotMode; set => _modalMeshNode.PlotMode = value; }
        protected override double AmplificationFactor { get => _modalMeshNode.AmplificationFactor; set => _modalMeshNode.AmplificationFactor = value; }
        protected override bool NodalAverages { get => _modalMeshNode.NodalAverages; set => _modalMeshNode.NodalAverages = value; }

        protected override void InitializeComponent() {
            base.InitializeComponent();
            cmbMode = AddRow("Mode (frequency, Hz)", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            AddResultRows();
        }

        protected override void InitializeEvents() {
            base.InitializeEvents();
            cmbMode.SelectedIndexChanged += (s, e) => {
                if (filling || SimulationUtils.Simulation == null || cmbMode.SelectedIndex < 0) return;
                SimulationUtils.Simulation.ModeIndex = cmbMode.SelectedIndex;
                Replot();
            };
        }

        /// <summary>One row per mode, numbered from 1, with its frequency; the current mode stays selected.</summary>
        public void PopulateFrequencies(double[] frequencies) {
            filling = true;
            cmbMode.Items.Clear();
            for (int i = 0; i < (frequencies?.Length ?? 0); i++)
                cmbMode.Items.Add($"{i + 1}: {frequencies[i].ToString("0.000", CultureInfo.InvariantCulture)}");
            var mode = SimulationUtils.Simulation?.ModeIndex ?? 0;
            if (cmbMode.Items.Count > 0)
                cmbMode.SelectedIndex = Math.Min(mode, cmbMode.Items.Count - 1);
            filling = false;
        }

        private void Fill() {
            if (_modalMeshNode == null) return;
            filling = true;
            FillResultRows();
            filling = false;
        }

        internal override void Reset() {
            _modalMeshNode = null;
        }
    }
}
