namespace devDept.CustomControls
{
    partial class PropertyGridTabs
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
            if (disposing && ( components != null ))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyGridTabs));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tpIdentification = new System.Windows.Forms.TabPage();
            this.pnlIdentification = new System.Windows.Forms.Panel();
            this.pgIdentification = new System.Windows.Forms.PropertyGrid();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pgGeneral = new System.Windows.Forms.PropertyGrid();
            this.tpLocation = new System.Windows.Forms.TabPage();
            this.pnlLocation = new System.Windows.Forms.Panel();
            this.pgLocation = new System.Windows.Forms.PropertyGrid();
            this.tpTransformations = new System.Windows.Forms.TabPage();
            this.pnlTransformations = new System.Windows.Forms.Panel();
            this.pgTransformations = new System.Windows.Forms.PropertyGrid();
            this.pnlMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tpIdentification.SuspendLayout();
            this.pnlIdentification.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.tpLocation.SuspendLayout();
            this.pnlLocation.SuspendLayout();
            this.tpTransformations.SuspendLayout();
            this.pnlTransformations.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.tabControl);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(507, 366);
            this.pnlMain.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpIdentification);
            this.tabControl.Controls.Add(this.tpGeneral);
            this.tabControl.Controls.Add(this.tpLocation);
            this.tabControl.Controls.Add(this.tpTransformations);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = ((System.Drawing.Font)(resources.GetObject("tabControl.Font")));
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(507, 366);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControl_SelectedIndexChanged);
            // 
            // tpIdentification
            // 
            this.tpIdentification.Controls.Add(this.pnlIdentification);
            this.tpIdentification.Font = ((System.Drawing.Font)(resources.GetObject("tpIdentification.Font")));
            this.tpIdentification.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tpIdentification.Location = new System.Drawing.Point(4, 22);
            this.tpIdentification.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpIdentification.Name = "tpIdentification";
            this.tpIdentification.Padding = new System.Windows.Forms.Padding(3, 5, 5, 4);
            this.tpIdentification.Size = new System.Drawing.Size(499, 340);
            this.tpIdentification.TabIndex = 0;
            this.tpIdentification.Text = "Identification";
            this.tpIdentification.UseVisualStyleBackColor = true;
            // 
            // pnlIdentification
            // 
            this.pnlIdentification.Controls.Add(this.pgIdentification);
            this.pnlIdentification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIdentification.Location = new System.Drawing.Point(3, 5);
            this.pnlIdentification.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlIdentification.Name = "pnlIdentification";
            this.pnlIdentification.Size = new System.Drawing.Size(491, 331);
            this.pnlIdentification.TabIndex = 0;
            // 
            // pgIdentification
            // 
            this.pgIdentification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgIdentification.Location = new System.Drawing.Point(0, 0);
            this.pgIdentification.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pgIdentification.Name = "pgIdentification";
            this.pgIdentification.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.pgIdentification.Size = new System.Drawing.Size(491, 331);
            this.pgIdentification.TabIndex = 0;
            this.pgIdentification.ToolbarVisible = false;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.pnlGeneral);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3, 5, 5, 4);
            this.tpGeneral.Size = new System.Drawing.Size(499, 340);
            this.tpGeneral.TabIndex = 1;
            this.tpGeneral.Text = "General";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Controls.Add(this.pgGeneral);
            this.pnlGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGeneral.Location = new System.Drawing.Point(3, 5);
            this.pnlGeneral.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(491, 331);
            this.pnlGeneral.TabIndex = 0;
            // 
            // pgGeneral
            // 
            this.pgGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgGeneral.Location = new System.Drawing.Point(0, 0);
            this.pgGeneral.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pgGeneral.Name = "pgGeneral";
            this.pgGeneral.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.pgGeneral.Size = new System.Drawing.Size(491, 331);
            this.pgGeneral.TabIndex = 0;
            this.pgGeneral.ToolbarVisible = false;
            // 
            // tpLocation
            // 
            this.tpLocation.Controls.Add(this.pnlLocation);
            this.tpLocation.Location = new System.Drawing.Point(4, 22);
            this.tpLocation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpLocation.Name = "tpLocation";
            this.tpLocation.Padding = new System.Windows.Forms.Padding(3, 5, 5, 4);
            this.tpLocation.Size = new System.Drawing.Size(499, 340);
            this.tpLocation.TabIndex = 2;
            this.tpLocation.Text = "Location";
            this.tpLocation.UseVisualStyleBackColor = true;
            // 
            // pnlLocation
            // 
            this.pnlLocation.Controls.Add(this.pgLocation);
            this.pnlLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLocation.Location = new System.Drawing.Point(3, 5);
            this.pnlLocation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlLocation.Name = "pnlLocation";
            this.pnlLocation.Size = new System.Drawing.Size(491, 331);
            this.pnlLocation.TabIndex = 0;
            // 
            // pgLocation
            // 
            this.pgLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgLocation.Location = new System.Drawing.Point(0, 0);
            this.pgLocation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pgLocation.Name = "pgLocation";
            this.pgLocation.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgLocation.Size = new System.Drawing.Size(491, 331);
            this.pgLocation.TabIndex = 0;
            this.pgLocation.ToolbarVisible = false;
            // 
            // tpTransformations
            // 
            this.tpTransformations.Controls.Add(this.pnlTransformations);
            this.tpTransformations.Location = new System.Drawing.Point(4, 22);
            this.tpTransformations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tpTransformations.Name = "tpTransformations";
            this.tpTransformations.Padding = new System.Windows.Forms.Padding(3, 5, 5, 4);
            this.tpTransformations.Size = new System.Drawing.Size(499, 340);
            this.tpTransformations.TabIndex = 3;
            this.tpTransformations.Text = "Transformations";
            this.tpTransformations.UseVisualStyleBackColor = true;
            // 
            // pnlTransformations
            // 
            this.pnlTransformations.Controls.Add(this.pgTransformations);
            this.pnlTransformations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTransformations.Location = new System.Drawing.Point(3, 5);
            this.pnlTransformations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlTransformations.Name = "pnlTransformations";
            this.pnlTransformations.Size = new System.Drawing.Size(491, 331);
            this.pnlTransformations.TabIndex = 0;
            // 
            // pgTransformations
            // 
            this.pgTransformations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgTransformations.Location = new System.Drawing.Point(0, 0);
            this.pgTransformations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pgTransformations.Name = "pgTransformations";
            this.pgTransformations.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgTransformations.Size = new System.Drawing.Size(491, 331);
            this.pgTransformations.TabIndex = 0;
            this.pgTransformations.ToolbarVisible = false;
            // 
            // PropertyGridTabs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "PropertyGridTabs";
            this.Size = new System.Drawing.Size(507, 366);
            this.pnlMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tpIdentification.ResumeLayout(false);
            this.pnlIdentification.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.pnlGeneral.ResumeLayout(false);
            this.tpLocation.ResumeLayout(false);
            this.pnlLocation.ResumeLayout(false);
            this.tpTransformations.ResumeLayout(false);
            this.pnlTransformations.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tpIdentification;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpLocation;
        private System.Windows.Forms.Panel pnlIdentification;
        private System.Windows.Forms.PropertyGrid pgIdentification;
        private System.Windows.Forms.Panel pnlGeneral;
        private System.Windows.Forms.PropertyGrid pgGeneral;
        private System.Windows.Forms.Panel pnlLocation;
        private System.Windows.Forms.PropertyGrid pgLocation;
        private System.Windows.Forms.TabPage tpTransformations;
        private System.Windows.Forms.Panel pnlTransformations;
        private System.Windows.Forms.PropertyGrid pgTransformations;
    }
}
