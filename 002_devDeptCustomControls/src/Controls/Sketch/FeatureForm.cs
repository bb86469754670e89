/*
 * Shows a dialog that collects an amount, an optional opposite amount and a choice of revolution
 * axis, then copies them into public properties when confirmed. The constructors fill the controls
 * from an Interval: a Low of zero means one amount, anything else also turns on the second amount.
 * Confirm, reached from the Confirm button or the Return key in either numeric box, reads the
 * controls, sets Axis, and closes with DialogResult.OK. Callers read Amount, SecondAmount,
 * AmountInterval, Axis and IsAxisUnchanged after the dialog closes with OK.
 */
using System;
using System.Windows.Forms;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    public partial class FeatureForm : Form
    {
        #region Constructors

        /// <summary>
        /// Wraps a single amount as the interval 0..l, so the default of 90 fills the first box
        /// with 90 and leaves the second amount off.
        /// </summary>
        public FeatureForm(bool axisGroupNeeded, decimal l = 90, bool isAxisGroupBoxEnabled = false, bool isRangeGroupBoxEnabled = true, bool absOnSecondAmount = false)
            : this(axisGroupNeeded, new Interval(0, (double)l), isAxisGroupBoxEnabled, isRangeGroupBoxEnabled, absOnSecondAmount)
        {
        }

        public FeatureForm(bool axisGroupNeeded, Interval interval, bool isAxisGroupBoxEnabled = false, bool isRangeGroupBoxEnabled = true, bool absOnSecondAmount = false)
        {
            InitializeComponent();

            if (axisGroupNeeded)
            {
                // "Keep as is" can only be chosen when the axis group is not enabled, and it then
                // starts checked; otherwise the designer's default "Select axis" stays checked.
                keepAsIsRadio.Enabled = !isAxisGroupBoxEnabled;
                if (keepAsIsRadio.Enabled) keepAsIsRadio.Checked = true;
            }
            else
            {
                revAxisGroupBox.Enabled = false;
            }

            rangeGroupBox.Enabled = isRangeGroupBoxEnabled;

            // A nonzero Low is shown as the opposite amount, for example (-10, 90) fills 90 and
            // -10, or 90 and 10 when absOnSecondAmount is set.
            if (interval.Low == 0)
            {
                firstAmountNumericUpDown.Value = (decimal)interval.High;
                firstAmountNumericUpDown.Enabled = true;
            }
            else
            {
                firstAmountNumericUpDown.Value = (decimal)interval.High;
                firstAmountNumericUpDown.Enabled = true;
                // Checking the box also raises CheckedChanged, which enables the second box as
                // well.
                enableSecondamountCheckBox.Checked = true;
                seocondAmoutnNumericUpDown.Value = absOnSecondAmount ? (decimal)Math.Abs(interval.Low) : (decimal)interval.Low;
                seocondAmoutnNumericUpDown.Enabled = true;
            }
            CompletelySelect(firstAmountNumericUpDown);

            firstAmountNumericUpDown.KeyDown += (s, e) => OnKeyDown(e);
            seocondAmoutnNumericUpDown.KeyDown += (s, e) => OnKeyDown(e);
        }

        #endregion

        #region Public Properties

        public Vector3D Axis { get; set; }
        public double Amount { get; set; }

        public bool IsSeconAmountEnabled => enableSecondamountCheckBox.Checked;
        public double SecondAmount { get; set; }

        /// <summary>
        /// Uses SecondAmount as the low end, so Amount 90 with SecondAmount -10 gives (-10, 90);
        /// with the box unchecked it gives (0, 90).
        /// </summary>
        public Interval AmountInterval => IsSeconAmountEnabled
            ? new Interval(SecondAmount, Amount)
            : new Interval(0, Amount);

        public bool IsAxisUnchanged => keepAsIsRadio.Checked;

        public string MainText
        {
            get { return rangeGroupBox.Text; }
            set { rangeGroupBox.Text = value; }
        }

        public string EnableCheckboxText
        {
            get { return enableSecondamountCheckBox.Text; }
            set { enableSecondamountCheckBox.Text = value; }
        }

        public string AxisChoiceText
        {
            get { return revAxisGroupBox.Text; }
            set { revAxisGroupBox.Text = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// When "Keep as is" is checked, no branch matches and Axis keeps its earlier value;
        /// "Select axis" sets it to null.
        /// </summary>
        private void SetRevolutionAxis()
        {
            if (axisXRadioButton.Checked) Axis = Vector3D.AxisX;
            else if (axisYRadioButton.Checked) Axis = Vector3D.AxisY;
            else if (axisZRadioButton.Checked) Axis = Vector3D.AxisZ;
            else if (selecetAxisRadioButton.Checked) Axis = null;
        }

        #endregion

        /// <summary>
        /// Selects all the text on a NumericInput
        /// </summary>
        /// <param name="numericUpDown">NumericUpDown on which to set selection state</param>
        static void CompletelySelect(UpDownBase numericUpDown)
        {
            if (numericUpDown == null) return;
            // Select() gives the box focus, and Select(0, length) then highlights all its text, so
            // typing replaces the value.
            numericUpDown.Select();
            // Select the text from beginning to end
            numericUpDown.Select(0, numericUpDown.Text.Length);
        }


        private void Confirm()
        {
            SetRevolutionAxis();

            Amount = Convert.ToDouble(firstAmountNumericUpDown.Value);
            // Reads the second box even when its check box is off, so SecondAmount holds whatever
            // that box shows.
            SecondAmount = Convert.ToDouble(seocondAmoutnNumericUpDown.Value);

            DialogResult = DialogResult.OK;

            Close();
        }

        private void confirmButton_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Return confirms before the base handler runs, so KeyDown subscribers see the key after
        /// the properties are already set.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Confirm();
            }

            base.OnKeyDown(e);
        }

        private void EnableSecondAmountCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            seocondAmoutnNumericUpDown.Enabled = enableSecondamountCheckBox.Checked;
        }

        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Confirm();
            }
        }
    }
}
