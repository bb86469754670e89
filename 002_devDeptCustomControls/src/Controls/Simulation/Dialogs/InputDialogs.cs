using System;
using System.Drawing;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Simulation.Dialogs {
    /// <summary>
    /// OK/Cancel dialog with one row per input, laid out top to bottom.
    /// </summary>
    public class RowsDialog : Form {
        private readonly TableLayoutPanel _table;

        public RowsDialog(string title) {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            Controls.Add(_table);
        }

        protected T AddRow<T>(string caption, T control) where T : Control {
            _table.RowCount++;
            _table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, _table.RowCount - 1);
            _table.Controls.Add(control, 1, _table.RowCount - 1);
            return control;
        }

        protected NumericUpDown AddAmountRow(string caption) =>
            AddRow(caption, new NumericUpDown { Minimum = -1000000, Maximum = 1000000, DecimalPlaces = 3, Width = 120 });

        /// <summary>Adds the OK and Cancel buttons as the last row.</summary>
        protected void AddButtons() {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var panel = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            _table.RowCount++;
            _table.Controls.Add(panel, 1, _table.RowCount - 1);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    /// <summary>
    /// Asks which directions a constraint fixes and, optionally, the displacements it prescribes.
    /// </summary>
    public class ConstraintInputDialog : RowsDialog {
        private readonly CheckBox _fixX, _fixY, _fixZ, _hasAmount;
        private readonly NumericUpDown _amountX, _amountY, _amountZ;

        public ConstraintInputDialog() : base("Constraint") {
            _fixX = AddRow("Fix X", new CheckBox { Checked = true });
            _fixY = AddRow("Fix Y", new CheckBox { Checked = true });
            _fixZ = AddRow("Fix Z", new CheckBox { Checked = true });
            _hasAmount = AddRow("Prescribed displacement", new CheckBox());
            _amountX = AddAmountRow("Displacement X");
            _amountY = AddAmountRow("Displacement Y");
            _amountZ = AddAmountRow("Displacement Z");
            AddButtons();
            // Displacements are entered only when asked for, and only for fixed directions.
            _hasAmount.CheckedChanged += (s, e) => UpdateAmounts();
            _fixX.CheckedChanged += (s, e) => UpdateAmounts();
            _fixY.CheckedChanged += (s, e) => UpdateAmounts();
            _fixZ.CheckedChanged += (s, e) => UpdateAmounts();
            UpdateAmounts();
        }

        private void UpdateAmounts() {
            _amountX.Enabled = _hasAmount.Checked && _fixX.Checked;
            _amountY.Enabled = _hasAmount.Checked && _fixY.Checked;
            _amountZ.Enabled = _hasAmount.Checked && _fixZ.Checked;
        }

        public bool FixX => _fixX.Checked;
        public bool FixY => _fixY.Checked;
        public bool FixZ => _fixZ.Checked;
        public bool HasAmount => _hasAmount.Checked;
        // A direction that is not fixed gets no displacement.
        public double AmountX => _amountX.Enabled ? (double)_amountX.Value : 0;
        public double AmountY => _amountY.Enabled ? (double)_amountY.Value : 0;
        public double AmountZ => _amountZ.Enabled ? (double)_amountZ.Value : 0;
    }

    /// <summary>
    /// Asks the vector of a force or a pressure load.
    /// </summary>
    public class LoadsInputDialog : RowsDialog {
        private readonly NumericUpDown _amountX, _amountY, _amountZ;

        public LoadsInputDialog(LoadNode.loadType loadMode) : base(loadMode + " load") {
            // Forces are in newtons, pressures in megapascals (N/mm², the model being in millimetres).
            var unit = loadMode == LoadNode.loadType.Pressure ? " (MPa)" : " (N)";
            _amountX = AddAmountRow("X" + unit);
            _amountY = AddAmountRow("Y" + unit);
            _amountZ = AddAmountRow("Z" + unit);
            AddButtons();
        }

        public double AmountX => (double)_amountX.Value;
        public double AmountY => (double)_amountY.Value;
        public double AmountZ => (double)_amountZ.Value;
    }
}
