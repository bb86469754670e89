/*
 * Modal dialog that collects one decimal value, a polygon vertex count and a reference flag, and
 * hands them back through public properties. The constructor chooses which inputs are active.
 * OnShown applies any Reference value the caller set beforehand. Confirm copies the controls into
 * InputNumber, Reference and NumberOfVertices and closes with OK. Cancel closes without touching
 * those properties, so callers should read them only after an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class InputValue : Form
    {
        #region Members 

        private Button confirmButton;
        private Button cancelButton;
        private NumericUpDown inputNumeric;
        private CheckBox referenceCheckBox;
        private GroupBox polygonGroupBox;
        private NumericUpDown verticesNumericUpDown;
        private Label verticesLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public double InputNumber { get; set; }

        public int NumberOfVertices { get; set; }

        public bool Reference { get; set; }

        #endregion


        #region [Constructor]

        /// <summary>
        /// Polygon mode disables the value box and enables the vertex spinner; otherwise it is the
        /// reverse.
        /// </summary>
        public InputValue(decimal defaultValue = 0, bool isReferenceBoxVEnabled = false, bool isPolygonVerticesEnabled = false)
        {
            InitializeComponent();

            inputNumeric.Enabled = !isPolygonVerticesEnabled;
            verticesNumericUpDown.Enabled = isPolygonVerticesEnabled;

            // Maximum is raised before Value is set because NumericUpDown throws when Value falls
            // outside Minimum and Maximum. defaultValue must still be at or above the Minimum set
            // in InitializeComponent.
            inputNumeric.Maximum = decimal.MaxValue;
            inputNumeric.Value = defaultValue;
            // Selecting all the text lets the first keystroke replace the default.
            inputNumeric.Select(0, inputNumeric.Text.Length);
            referenceCheckBox.Enabled = isReferenceBoxVEnabled;
        }

        #endregion


        #region [Methods]

        protected override void OnShown(EventArgs e)
        {
            referenceCheckBox.Checked = Reference;
            // This is re-evaluated here because Reference may be set after construction. A checked
            // reference or polygon mode keeps the value box disabled.
            inputNumeric.Enabled = !Reference && !verticesNumericUpDown.Enabled;

            base.OnShown(e);
        }

        private void Confirm()
        {
            InputNumber = Convert.ToDouble(inputNumeric.Value);
            Reference = referenceCheckBox.Checked;

            DialogResult = DialogResult.OK;
            // The spinner is limited to 3 through 20, so the Int16 conversion cannot overflow.
            NumberOfVertices = Convert.ToInt16(verticesNumericUpDown.Value);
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

        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                Confirm();
        }

        private void ReferenceCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            Reference = referenceCheckBox.Checked;
            inputNumeric.Enabled = !Reference;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            confirmButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            inputNumeric = new System.Windows.Forms.NumericUpDown();
            referenceCheckBox = new System.Windows.Forms.CheckBox();
            polygonGroupBox = new System.Windows.Forms.GroupBox();
            verticesNumericUpDown = new System.Windows.Forms.NumericUpDown();
            verticesLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)inputNumeric).BeginInit();
            polygonGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)verticesNumericUpDown).BeginInit();
            SuspendLayout();
            // 
            // confirmButton
            // 
            confirmButton.Location = new System.Drawing.Point(88, 90);
            confirmButton.Name = "confirmButton";
            confirmButton.Size = new System.Drawing.Size(75, 23);
            confirmButton.TabIndex = 3;
            confirmButton.Text = "Confirm";
            confirmButton.UseVisualStyleBackColor = true;
            confirmButton.Click += confirmButton_Click;
            // 
            // cancelButton
            // 
            cancelButton.Location = new System.Drawing.Point(168, 90);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += cancelButton_Click;
            // 
            // inputNumeric
            // 
            inputNumeric.DecimalPlaces = 2;
            inputNumeric.Location = new System.Drawing.Point(8, 11);
            inputNumeric.Minimum = new decimal(new int[] { 400, 0, 0, int.MinValue });
            inputNumeric.Name = "inputNumeric";
            inputNumeric.Size = new System.Drawing.Size(241, 20);
            inputNumeric.TabIndex = 0;
            inputNumeric.KeyDown += KeyDownHandler;
            // 
            // referenceCheckBox
            // 
            referenceCheckBox.AutoSize = true;
            referenceCheckBox.Location = new System.Drawing.Point(167, 63);
            referenceCheckBox.Name = "referenceCheckBox";
            referenceCheckBox.Size = new System.Drawing.Size(76, 17);
            referenceCheckBox.TabIndex = 4;
            referenceCheckBox.Text = "Reference";
            referenceCheckBox.UseVisualStyleBackColor = true;
            referenceCheckBox.CheckedChanged += ReferenceCheckBox_CheckedChanged;
            // 
            // polygonGroupBox
            // 
            polygonGroupBox.Controls.Add(verticesNumericUpDown);
            polygonGroupBox.Controls.Add(verticesLabel);
            polygonGroupBox.Location = new System.Drawing.Point(8, 37);
            polygonGroupBox.Name = "polygonGroupBox";
            polygonGroupBox.Size = new System.Drawing.Size(155, 47);
            polygonGroupBox.TabIndex = 6;
            polygonGroupBox.TabStop = false;
            polygonGroupBox.Text = "Polygon";
            // 
            // verticesNumericUpDown
            // 
            verticesNumericUpDown.Location = new System.Drawing.Point(98, 23);
            verticesNumericUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            verticesNumericUpDown.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            verticesNumericUpDown.Name = "verticesNumericUpDown";
            verticesNumericUpDown.Size = new System.Drawing.Size(48, 20);
            verticesNumericUpDown.TabIndex = 1;
            verticesNumericUpDown.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // verticesLabel
            // 
            verticesLabel.AutoSize = true;
            verticesLabel.Location = new System.Drawing.Point(6, 25);
            verticesLabel.Name = "verticesLabel";
            verticesLabel.Size = new System.Drawing.Size(84, 13);
            verticesLabel.TabIndex = 0;
            verticesLabel.Text = "Num. of vertices";
            // 
            // InputValue
            // 
            AcceptButton = confirmButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(257, 123);
            Controls.Add(polygonGroupBox);
            Controls.Add(referenceCheckBox);
            Controls.Add(inputNumeric);
            Controls.Add(cancelButton);
            Controls.Add(confirmButton);
            MaximizeBox = false;
            Name = "InputValue";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Insert Value";
            ((System.ComponentModel.ISupportInitialize)inputNumeric).EndInit();
            polygonGroupBox.ResumeLayout(false);
            polygonGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)verticesNumericUpDown).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
