namespace devDept.CustomControls.Controls.Sketch
{
    partial class FeatureForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rangeGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.enableSecondamountCheckBox = new System.Windows.Forms.CheckBox();
            this.seocondAmoutnNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.firstAmountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.revAxisGroupBox = new System.Windows.Forms.GroupBox();
            this.keepAsIsRadio = new System.Windows.Forms.RadioButton();
            this.selecetAxisRadioButton = new System.Windows.Forms.RadioButton();
            this.axisZRadioButton = new System.Windows.Forms.RadioButton();
            this.axisYRadioButton = new System.Windows.Forms.RadioButton();
            this.axisXRadioButton = new System.Windows.Forms.RadioButton();
            this.cancelButton = new System.Windows.Forms.Button();
            this.confirmButton = new System.Windows.Forms.Button();
            this.rangeGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seocondAmoutnNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstAmountNumericUpDown)).BeginInit();
            this.revAxisGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // rangeGroupBox
            // 
            this.rangeGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.rangeGroupBox.Location = new System.Drawing.Point(2, 2);
            this.rangeGroupBox.Name = "rangeGroupBox";
            this.rangeGroupBox.Size = new System.Drawing.Size(150, 139);
            this.rangeGroupBox.TabIndex = 0;
            this.rangeGroupBox.TabStop = false;
            this.rangeGroupBox.Text = "Amount";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.enableSecondamountCheckBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.seocondAmoutnNumericUpDown, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.firstAmountNumericUpDown, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(144, 120);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // enableSecondamountCheckBox
            // 
            this.enableSecondamountCheckBox.AutoSize = true;
            this.enableSecondamountCheckBox.Location = new System.Drawing.Point(3, 51);
            this.enableSecondamountCheckBox.Name = "enableSecondamountCheckBox";
            this.enableSecondamountCheckBox.Size = new System.Drawing.Size(107, 17);
            this.enableSecondamountCheckBox.TabIndex = 13;
            this.enableSecondamountCheckBox.Text = "Opposite Amount";
            this.enableSecondamountCheckBox.UseVisualStyleBackColor = true;
            this.enableSecondamountCheckBox.CheckedChanged += new System.EventHandler(this.EnableSecondAmountCheckBox_CheckedChanged);
            // 
            // seocondAmoutnNumericUpDown
            // 
            this.seocondAmoutnNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.seocondAmoutnNumericUpDown.DecimalPlaces = 2;
            this.seocondAmoutnNumericUpDown.Enabled = false;
            this.seocondAmoutnNumericUpDown.Location = new System.Drawing.Point(3, 85);
            this.seocondAmoutnNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.seocondAmoutnNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.seocondAmoutnNumericUpDown.Name = "seocondAmoutnNumericUpDown";
            this.seocondAmoutnNumericUpDown.Size = new System.Drawing.Size(138, 20);
            this.seocondAmoutnNumericUpDown.TabIndex = 14;
            // 
            // firstAmountNumericUpDown
            // 
            this.firstAmountNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.firstAmountNumericUpDown.DecimalPlaces = 2;
            this.firstAmountNumericUpDown.Location = new System.Drawing.Point(3, 14);
            this.firstAmountNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.firstAmountNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.firstAmountNumericUpDown.Name = "firstAmountNumericUpDown";
            this.firstAmountNumericUpDown.Size = new System.Drawing.Size(138, 20);
            this.firstAmountNumericUpDown.TabIndex = 7;
            this.firstAmountNumericUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownHandler);
            // 
            // revAxisGroupBox
            // 
            this.revAxisGroupBox.Controls.Add(this.keepAsIsRadio);
            this.revAxisGroupBox.Controls.Add(this.selecetAxisRadioButton);
            this.revAxisGroupBox.Controls.Add(this.axisZRadioButton);
            this.revAxisGroupBox.Controls.Add(this.axisYRadioButton);
            this.revAxisGroupBox.Controls.Add(this.axisXRadioButton);
            this.revAxisGroupBox.Location = new System.Drawing.Point(158, 2);
            this.revAxisGroupBox.Name = "revAxisGroupBox";
            this.revAxisGroupBox.Size = new System.Drawing.Size(156, 140);
            this.revAxisGroupBox.TabIndex = 9;
            this.revAxisGroupBox.TabStop = false;
            this.revAxisGroupBox.Text = "Rev. Axis";
            // 
            // keepAsIsRadio
            // 
            this.keepAsIsRadio.AutoSize = true;
            this.keepAsIsRadio.Location = new System.Drawing.Point(6, 112);
            this.keepAsIsRadio.Name = "keepAsIsRadio";
            this.keepAsIsRadio.Size = new System.Drawing.Size(74, 17);
            this.keepAsIsRadio.TabIndex = 7;
            this.keepAsIsRadio.Text = "Keep as is";
            this.keepAsIsRadio.UseVisualStyleBackColor = true;
            // 
            // selecetAxisRadioButton
            // 
            this.selecetAxisRadioButton.AutoSize = true;
            this.selecetAxisRadioButton.Checked = true;
            this.selecetAxisRadioButton.Location = new System.Drawing.Point(6, 19);
            this.selecetAxisRadioButton.Name = "selecetAxisRadioButton";
            this.selecetAxisRadioButton.Size = new System.Drawing.Size(76, 17);
            this.selecetAxisRadioButton.TabIndex = 6;
            this.selecetAxisRadioButton.TabStop = true;
            this.selecetAxisRadioButton.Text = "Select axis";
            this.selecetAxisRadioButton.UseVisualStyleBackColor = true;
            // 
            // axisZRadioButton
            // 
            this.axisZRadioButton.AutoSize = true;
            this.axisZRadioButton.Location = new System.Drawing.Point(6, 90);
            this.axisZRadioButton.Name = "axisZRadioButton";
            this.axisZRadioButton.Size = new System.Drawing.Size(51, 17);
            this.axisZRadioButton.TabIndex = 5;
            this.axisZRadioButton.Text = "AxisZ";
            this.axisZRadioButton.UseVisualStyleBackColor = true;
            // 
            // axisYRadioButton
            // 
            this.axisYRadioButton.AutoSize = true;
            this.axisYRadioButton.Location = new System.Drawing.Point(6, 65);
            this.axisYRadioButton.Name = "axisYRadioButton";
            this.axisYRadioButton.Size = new System.Drawing.Size(51, 17);
            this.axisYRadioButton.TabIndex = 4;
            this.axisYRadioButton.Text = "AxisY";
            this.axisYRadioButton.UseVisualStyleBackColor = true;
            // 
            // axisXRadioButton
            // 
            this.axisXRadioButton.AutoSize = true;
            this.axisXRadioButton.Location = new System.Drawing.Point(6, 42);
            this.axisXRadioButton.Name = "axisXRadioButton";
            this.axisXRadioButton.Size = new System.Drawing.Size(51, 17);
            this.axisXRadioButton.TabIndex = 3;
            this.axisXRadioButton.Text = "AxisX";
            this.axisXRadioButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(239, 148);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // confirmButton
            // 
            this.confirmButton.Location = new System.Drawing.Point(158, 148);
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.Size = new System.Drawing.Size(75, 23);
            this.confirmButton.TabIndex = 11;
            this.confirmButton.Text = "Confirm";
            this.confirmButton.UseVisualStyleBackColor = true;
            this.confirmButton.Click += new System.EventHandler(this.confirmButton_Click);
            // 
            // FeatureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 183);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.confirmButton);
            this.Controls.Add(this.revAxisGroupBox);
            this.Controls.Add(this.rangeGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FeatureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Feature";
            this.rangeGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seocondAmoutnNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstAmountNumericUpDown)).EndInit();
            this.revAxisGroupBox.ResumeLayout(false);
            this.revAxisGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox rangeGroupBox;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.NumericUpDown firstAmountNumericUpDown;
        private System.Windows.Forms.GroupBox revAxisGroupBox;
        private System.Windows.Forms.RadioButton selecetAxisRadioButton;
        private System.Windows.Forms.RadioButton axisZRadioButton;
        private System.Windows.Forms.RadioButton axisYRadioButton;
        private System.Windows.Forms.RadioButton axisXRadioButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button confirmButton;
        private System.Windows.Forms.NumericUpDown seocondAmoutnNumericUpDown;
        private System.Windows.Forms.CheckBox enableSecondamountCheckBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.RadioButton keepAsIsRadio;
    }
}
