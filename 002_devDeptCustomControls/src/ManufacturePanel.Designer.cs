namespace devDept.CustomControls;

partial class ManufacturePanel
{
    public ManufactureTreeView treeView1;
    public System.Windows.Forms.ProgressBar progressBar1;
    public System.Windows.Forms.TrackBar speedTrackBar;
    public System.Windows.Forms.ToolStripMenuItem runToolStripMenuItem;
    public System.Windows.Forms.ToolStripMenuItem simulateToolStripMenuItem;
    public System.Windows.Forms.ToolStripMenuItem simulateToEndToolStripMenuItem;
    public System.Windows.Forms.ToolStripMenuItem postProcessToolStripMenuItem;
    public System.Windows.Forms.ContextMenuStrip operationContextMenuStrip;
    public System.Windows.Forms.ContextMenuStrip stockContextMenuStrip;
    public System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
    public System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
    public System.Windows.Forms.CheckBox showAllPlanesCheckBox;
    public System.Windows.Forms.ContextMenuStrip setupContextMenuStrip;
    public System.Windows.Forms.ToolStripMenuItem runAllToolStripMenuItem;
    public System.Windows.Forms.ToolStripMenuItem simulateAllToolStripMenuItem;
    public System.Windows.Forms.CheckBox showToolCheckBox;
    public System.Windows.Forms.CheckBox showStockCheckBox;
    public System.Windows.Forms.CheckBox showClearanceCheckBox;
    public System.Windows.Forms.CheckBox showRetractCheckBox;
    public System.Windows.Forms.CheckBox showTopCheckBox;
    public System.Windows.Forms.CheckBox showBottomCheckBox;
    public System.Windows.Forms.CheckBox showPointsCheckBox;
    private System.Windows.Forms.Label xLabel;
    public System.Windows.Forms.TextBox xTextBox;
    public System.Windows.Forms.TextBox yTextBox;
    private System.Windows.Forms.Label yLabel;
    public System.Windows.Forms.TextBox zTextBox;
    private System.Windows.Forms.Label zLabel;
    public System.Windows.Forms.TextBox codeTextBox;
    private System.Windows.Forms.Label codeLabel;
    public System.Windows.Forms.TextBox speedTextBox;
    private System.Windows.Forms.Label speedLabel;
    public System.Windows.Forms.TextBox feedTextBox;
    private System.Windows.Forms.Label feedLabel;
    public System.Windows.Forms.TextBox toolTextBox;
    private System.Windows.Forms.Label toolLabel;
    public System.Windows.Forms.CheckBox showGeometryCheckBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    public System.Windows.Forms.CheckBox showToolpathCheckBox;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox3;

    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.operationContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.runToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.simulateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.simulateToEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.postProcessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.progressBar1 = new System.Windows.Forms.ProgressBar();
        this.speedTrackBar = new System.Windows.Forms.TrackBar();
        this.showToolCheckBox = new System.Windows.Forms.CheckBox();
        this.showStockCheckBox = new System.Windows.Forms.CheckBox();
        this.showClearanceCheckBox = new System.Windows.Forms.CheckBox();
        this.showRetractCheckBox = new System.Windows.Forms.CheckBox();
        this.showTopCheckBox = new System.Windows.Forms.CheckBox();
        this.showBottomCheckBox = new System.Windows.Forms.CheckBox();
        this.showPointsCheckBox = new System.Windows.Forms.CheckBox();
        this.xLabel = new System.Windows.Forms.Label();
        this.xTextBox = new System.Windows.Forms.TextBox();
        this.yTextBox = new System.Windows.Forms.TextBox();
        this.yLabel = new System.Windows.Forms.Label();
        this.zTextBox = new System.Windows.Forms.TextBox();
        this.zLabel = new System.Windows.Forms.Label();
        this.codeTextBox = new System.Windows.Forms.TextBox();
        this.codeLabel = new System.Windows.Forms.Label();
        this.speedTextBox = new System.Windows.Forms.TextBox();
        this.speedLabel = new System.Windows.Forms.Label();
        this.feedTextBox = new System.Windows.Forms.TextBox();
        this.feedLabel = new System.Windows.Forms.Label();
        this.toolTextBox = new System.Windows.Forms.TextBox();
        this.toolLabel = new System.Windows.Forms.Label();
        this.showGeometryCheckBox = new System.Windows.Forms.CheckBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.stockContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.showToolpathCheckBox = new System.Windows.Forms.CheckBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.showAllPlanesCheckBox = new System.Windows.Forms.CheckBox();
        this.setupContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.runAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.simulateAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.treeView1 = new ManufactureTreeView();
        this.operationContextMenuStrip.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar)).BeginInit();
        this.stockContextMenuStrip.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.setupContextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // operationContextMenuStrip
        this.operationContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.operationContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runToolStripMenuItem,
            this.simulateToolStripMenuItem,
            this.simulateToEndToolStripMenuItem,
            this.postProcessToolStripMenuItem});
        this.operationContextMenuStrip.Name = "contextMenuStrip1";
        this.operationContextMenuStrip.Size = new System.Drawing.Size(184, 100);
        // runToolStripMenuItem
        this.runToolStripMenuItem.Name = "runToolStripMenuItem";
        this.runToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
        this.runToolStripMenuItem.Text = "Run";
        // simulateToolStripMenuItem
        this.simulateToolStripMenuItem.Name = "simulateToolStripMenuItem";
        this.simulateToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
        this.simulateToolStripMenuItem.Text = "Simulate";
        // simulateToEndToolStripMenuItem
        this.simulateToEndToolStripMenuItem.Name = "simulateToEndToolStripMenuItem";
        this.simulateToEndToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
        this.simulateToEndToolStripMenuItem.Text = "Simulate to end";
        // postProcessToolStripMenuItem
        this.postProcessToolStripMenuItem.Name = "postProcessToolStripMenuItem";
        this.postProcessToolStripMenuItem.Size = new System.Drawing.Size(183, 24);
        this.postProcessToolStripMenuItem.Text = "Post process";
        // progressBar1
        this.progressBar1.Location = new System.Drawing.Point(0, 682);
        this.progressBar1.Name = "progressBar1";
        this.progressBar1.Size = new System.Drawing.Size(258, 18);
        this.progressBar1.TabIndex = 174;
        // speedTrackBar
        this.speedTrackBar.Location = new System.Drawing.Point(0, 728);
        this.speedTrackBar.Maximum = 20;
        this.speedTrackBar.Minimum = 1;
        this.speedTrackBar.Name = "speedTrackBar";
        this.speedTrackBar.Size = new System.Drawing.Size(258, 56);
        this.speedTrackBar.TabIndex = 175;
        this.speedTrackBar.TickFrequency = 25;
        this.speedTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
        this.speedTrackBar.Value = 1;
        // showToolCheckBox
        this.showToolCheckBox.AutoSize = true;
        this.showToolCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showToolCheckBox.Checked = true;
        this.showToolCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showToolCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showToolCheckBox.Location = new System.Drawing.Point(3, 56);
        this.showToolCheckBox.Name = "showToolCheckBox";
        this.showToolCheckBox.Size = new System.Drawing.Size(69, 25);
        this.showToolCheckBox.TabIndex = 176;
        this.showToolCheckBox.Text = "Tool";
        this.showToolCheckBox.UseVisualStyleBackColor = false;
        // showStockCheckBox
        this.showStockCheckBox.AutoSize = true;
        this.showStockCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showStockCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showStockCheckBox.Location = new System.Drawing.Point(3, 11);
        this.showStockCheckBox.Name = "showStockCheckBox";
        this.showStockCheckBox.Size = new System.Drawing.Size(76, 25);
        this.showStockCheckBox.TabIndex = 178;
        this.showStockCheckBox.Text = "Stock";
        this.showStockCheckBox.UseVisualStyleBackColor = false;
        // showClearanceCheckBox
        this.showClearanceCheckBox.AutoSize = true;
        this.showClearanceCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showClearanceCheckBox.Checked = true;
        this.showClearanceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showClearanceCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showClearanceCheckBox.Location = new System.Drawing.Point(3, 37);
        this.showClearanceCheckBox.Name = "showClearanceCheckBox";
        this.showClearanceCheckBox.Size = new System.Drawing.Size(105, 25);
        this.showClearanceCheckBox.TabIndex = 179;
        this.showClearanceCheckBox.Text = "Clearance";
        this.showClearanceCheckBox.UseVisualStyleBackColor = false;
        // showRetractCheckBox
        this.showRetractCheckBox.AutoSize = true;
        this.showRetractCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showRetractCheckBox.Checked = true;
        this.showRetractCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showRetractCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showRetractCheckBox.Location = new System.Drawing.Point(3, 61);
        this.showRetractCheckBox.Name = "showRetractCheckBox";
        this.showRetractCheckBox.Size = new System.Drawing.Size(87, 25);
        this.showRetractCheckBox.TabIndex = 180;
        this.showRetractCheckBox.Text = "Retract";
        this.showRetractCheckBox.UseVisualStyleBackColor = false;
        // showTopCheckBox
        this.showTopCheckBox.AutoSize = true;
        this.showTopCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showTopCheckBox.Checked = true;
        this.showTopCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showTopCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showTopCheckBox.Location = new System.Drawing.Point(3, 85);
        this.showTopCheckBox.Name = "showTopCheckBox";
        this.showTopCheckBox.Size = new System.Drawing.Size(65, 25);
        this.showTopCheckBox.TabIndex = 181;
        this.showTopCheckBox.Text = "Top";
        this.showTopCheckBox.UseVisualStyleBackColor = false;
        // showBottomCheckBox
        this.showBottomCheckBox.AutoSize = true;
        this.showBottomCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showBottomCheckBox.Checked = true;
        this.showBottomCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showBottomCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showBottomCheckBox.Location = new System.Drawing.Point(3, 109);
        this.showBottomCheckBox.Name = "showBottomCheckBox";
        this.showBottomCheckBox.Size = new System.Drawing.Size(90, 25);
        this.showBottomCheckBox.TabIndex = 182;
        this.showBottomCheckBox.Text = "Bottom";
        this.showBottomCheckBox.UseVisualStyleBackColor = false;
        // showPointsCheckBox
        this.showPointsCheckBox.AutoSize = true;
        this.showPointsCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showPointsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showPointsCheckBox.Location = new System.Drawing.Point(3, 34);
        this.showPointsCheckBox.Name = "showPointsCheckBox";
        this.showPointsCheckBox.Size = new System.Drawing.Size(79, 25);
        this.showPointsCheckBox.TabIndex = 183;
        this.showPointsCheckBox.Text = "Points";
        this.showPointsCheckBox.UseVisualStyleBackColor = false;
        // xLabel
        this.xLabel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.xLabel.Location = new System.Drawing.Point(3, 515);
        this.xLabel.Name = "xLabel";
        this.xLabel.Size = new System.Drawing.Size(99, 20);
        this.xLabel.TabIndex = 184;
        this.xLabel.Text = "X";
        this.xLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // xTextBox
        this.xTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        this.xTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.xTextBox.Location = new System.Drawing.Point(105, 515);
        this.xTextBox.Name = "xTextBox";
        this.xTextBox.ReadOnly = true;
        this.xTextBox.Size = new System.Drawing.Size(153, 20);
        this.xTextBox.TabIndex = 185;
        this.xTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // yTextBox
        this.yTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        this.yTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.yTextBox.Location = new System.Drawing.Point(105, 539);
        this.yTextBox.Name = "yTextBox";
        this.yTextBox.ReadOnly = true;
        this.yTextBox.Size = new System.Drawing.Size(153, 20);
        this.yTextBox.TabIndex = 187;
        this.yTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // yLabel
        this.yLabel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.yLabel.Location = new System.Drawing.Point(3, 539);
        this.yLabel.Name = "yLabel";
        this.yLabel.Size = new System.Drawing.Size(99, 20);
        this.yLabel.TabIndex = 186;
        this.yLabel.Text = "Y";
        this.yLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // zTextBox
        this.zTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        this.zTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.zTextBox.Location = new System.Drawing.Point(105, 563);
        this.zTextBox.Name = "zTextBox";
        this.zTextBox.ReadOnly = true;
        this.zTextBox.Size = new System.Drawing.Size(153, 20);
        this.zTextBox.TabIndex = 189;
        this.zTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // zLabel
        this.zLabel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.zLabel.Location = new System.Drawing.Point(3, 563);
        this.zLabel.Name = "zLabel";
        this.zLabel.Size = new System.Drawing.Size(99, 20);
        this.zLabel.TabIndex = 188;
        this.zLabel.Text = "Z";
        this.zLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // codeTextBox
        this.codeTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        this.codeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.codeTextBox.Location = new System.Drawing.Point(105, 586);
        this.codeTextBox.Name = "codeTextBox";
        this.codeTextBox.ReadOnly = true;
        this.codeTextBox.Size = new System.Drawing.Size(153, 20);
        this.codeTextBox.TabIndex = 191;
        this.codeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // codeLabel
        this.codeLabel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.codeLabel.Location = new System.Drawing.Point(3, 586);
        this.codeLabel.Name = "codeLabel";
        this.codeLabel.Size = new System.Drawing.Size(99, 20);
        this.codeLabel.TabIndex = 190;
        this.codeLabel.Text = "Code";
        this.codeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // speedTextBox
        this.speedTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        this.speedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.speedTextBox.Location = new System.Drawing.Point(105, 610);
        this.speedTextBox.Name = "speedTextBox";
        this.speedTextBox.ReadOnly = true;
        this.speedTextBox.Size = new System.Drawing.Size(153, 20);
        this.speedTextBox.TabIndex = 193;
        this.speedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // speedLabel
        this.speedLabel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.speedLabel.Location = new System.Drawing.Point(3, 610);
        this.speedLabel.Name = "speedLabel";
        this.speedLabel.Size = new System.Drawing.Size(99, 20);
        this.speedLabel.TabIndex = 192;
        this.speedLabel.Text = "Speed";
        this.speedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // feedTextBox
        this.feedTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        this.feedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.feedTextBox.Location = new System.Drawing.Point(105, 634);
        this.feedTextBox.Name = "feedTextBox";
        this.feedTextBox.ReadOnly = true;
        this.feedTextBox.Size = new System.Drawing.Size(153, 20);
        this.feedTextBox.TabIndex = 195;
        this.feedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // feedLabel
        this.feedLabel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.feedLabel.Location = new System.Drawing.Point(3, 634);
        this.feedLabel.Name = "feedLabel";
        this.feedLabel.Size = new System.Drawing.Size(99, 20);
        this.feedLabel.TabIndex = 194;
        this.feedLabel.Text = "Feed";
        this.feedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // toolTextBox
        this.toolTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        this.toolTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.toolTextBox.Location = new System.Drawing.Point(105, 491);
        this.toolTextBox.Name = "toolTextBox";
        this.toolTextBox.ReadOnly = true;
        this.toolTextBox.Size = new System.Drawing.Size(153, 20);
        this.toolTextBox.TabIndex = 197;
        this.toolTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // toolLabel
        this.toolLabel.BackColor = System.Drawing.Color.WhiteSmoke;
        this.toolLabel.Location = new System.Drawing.Point(3, 491);
        this.toolLabel.Name = "toolLabel";
        this.toolLabel.Size = new System.Drawing.Size(99, 20);
        this.toolLabel.TabIndex = 196;
        this.toolLabel.Text = "Tool";
        this.toolLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // showGeometryCheckBox
        this.showGeometryCheckBox.AutoSize = true;
        this.showGeometryCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showGeometryCheckBox.Checked = true;
        this.showGeometryCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showGeometryCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showGeometryCheckBox.Location = new System.Drawing.Point(3, 33);
        this.showGeometryCheckBox.Name = "showGeometryCheckBox";
        this.showGeometryCheckBox.Size = new System.Drawing.Size(105, 25);
        this.showGeometryCheckBox.TabIndex = 198;
        this.showGeometryCheckBox.Text = "Geometry";
        this.showGeometryCheckBox.UseVisualStyleBackColor = false;
        // label1
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(3, 707);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(51, 20);
        this.label1.TabIndex = 199;
        this.label1.Text = "Speed";
        // label2
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(3, 660);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(65, 20);
        this.label2.TabIndex = 200;
        this.label2.Text = "Progress";
        // stockContextMenuStrip
        this.stockContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.stockContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetToolStripMenuItem,
            this.exportToolStripMenuItem});
        this.stockContextMenuStrip.Name = "stockContextMenuStrip";
        this.stockContextMenuStrip.Size = new System.Drawing.Size(122, 52);
        // resetToolStripMenuItem
        this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
        this.resetToolStripMenuItem.Size = new System.Drawing.Size(121, 24);
        this.resetToolStripMenuItem.Text = "Reset";
        // exportToolStripMenuItem
        this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
        this.exportToolStripMenuItem.Size = new System.Drawing.Size(121, 24);
        this.exportToolStripMenuItem.Text = "Export";
        // showToolpathCheckBox
        this.showToolpathCheckBox.AutoSize = true;
        this.showToolpathCheckBox.BackColor = System.Drawing.SystemColors.Control;
        this.showToolpathCheckBox.Checked = true;
        this.showToolpathCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showToolpathCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.showToolpathCheckBox.Location = new System.Drawing.Point(3, 11);
        this.showToolpathCheckBox.Name = "showToolpathCheckBox";
        this.showToolpathCheckBox.Size = new System.Drawing.Size(99, 25);
        this.showToolpathCheckBox.TabIndex = 177;
        this.showToolpathCheckBox.Text = "Toolpath";
        this.showToolpathCheckBox.UseVisualStyleBackColor = false;
        // groupBox1
        this.groupBox1.Controls.Add(this.showStockCheckBox);
        this.groupBox1.Controls.Add(this.showGeometryCheckBox);
        this.groupBox1.Controls.Add(this.showToolCheckBox);
        this.groupBox1.Location = new System.Drawing.Point(0, 203);
        this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(261, 82);
        this.groupBox1.TabIndex = 201;
        this.groupBox1.TabStop = false;
        // groupBox2
        this.groupBox2.Controls.Add(this.showToolpathCheckBox);
        this.groupBox2.Controls.Add(this.showPointsCheckBox);
        this.groupBox2.Location = new System.Drawing.Point(0, 285);
        this.groupBox2.Margin = new System.Windows.Forms.Padding(0);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(261, 60);
        this.groupBox2.TabIndex = 202;
        this.groupBox2.TabStop = false;
        // groupBox3
        this.groupBox3.Controls.Add(this.showAllPlanesCheckBox);
        this.groupBox3.Controls.Add(this.showClearanceCheckBox);
        this.groupBox3.Controls.Add(this.showRetractCheckBox);
        this.groupBox3.Controls.Add(this.showTopCheckBox);
        this.groupBox3.Controls.Add(this.showBottomCheckBox);
        this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        this.groupBox3.Location = new System.Drawing.Point(0, 345);
        this.groupBox3.Margin = new System.Windows.Forms.Padding(0);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(261, 136);
        this.groupBox3.TabIndex = 203;
        this.groupBox3.TabStop = false;
        // showAllPlanesCheckBox
        this.showAllPlanesCheckBox.AutoSize = true;
        this.showAllPlanesCheckBox.Checked = true;
        this.showAllPlanesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.showAllPlanesCheckBox.ForeColor = System.Drawing.Color.Black;
        this.showAllPlanesCheckBox.Location = new System.Drawing.Point(3, 14);
        this.showAllPlanesCheckBox.Name = "showAllPlanesCheckBox";
        this.showAllPlanesCheckBox.Size = new System.Drawing.Size(73, 24);
        this.showAllPlanesCheckBox.TabIndex = 183;
        this.showAllPlanesCheckBox.Text = "Planes";
        this.showAllPlanesCheckBox.UseVisualStyleBackColor = true;
        // setupContextMenuStrip
        this.setupContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.setupContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.runAllToolStripMenuItem,
            this.simulateAllToolStripMenuItem});
        this.setupContextMenuStrip.Name = "setupContextMenuStrip";
        this.setupContextMenuStrip.Size = new System.Drawing.Size(157, 52);
        // runAllToolStripMenuItem
        this.runAllToolStripMenuItem.Name = "runAllToolStripMenuItem";
        this.runAllToolStripMenuItem.Size = new System.Drawing.Size(156, 24);
        this.runAllToolStripMenuItem.Text = "Run all";
        // simulateAllToolStripMenuItem
        this.simulateAllToolStripMenuItem.Name = "simulateAllToolStripMenuItem";
        this.simulateAllToolStripMenuItem.Size = new System.Drawing.Size(156, 24);
        this.simulateAllToolStripMenuItem.Text = "Simulate all";
        // treeView1
        this.treeView1.BackColor = System.Drawing.Color.WhiteSmoke;
        this.treeView1.ImageIndex = 0;
        this.treeView1.Location = new System.Drawing.Point(0, 0);
        this.treeView1.Name = "treeView1";
        this.treeView1.SelectedImageIndex = 0;
        this.treeView1.Size = new System.Drawing.Size(261, 202);
        this.treeView1.TabIndex = 3;
        // ManufacturePanel
        this.Controls.Add(this.groupBox3);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.toolTextBox);
        this.Controls.Add(this.toolLabel);
        this.Controls.Add(this.feedTextBox);
        this.Controls.Add(this.feedLabel);
        this.Controls.Add(this.speedTextBox);
        this.Controls.Add(this.speedLabel);
        this.Controls.Add(this.codeTextBox);
        this.Controls.Add(this.codeLabel);
        this.Controls.Add(this.zTextBox);
        this.Controls.Add(this.zLabel);
        this.Controls.Add(this.yTextBox);
        this.Controls.Add(this.yLabel);
        this.Controls.Add(this.xTextBox);
        this.Controls.Add(this.xLabel);
        this.Controls.Add(this.progressBar1);
        this.Controls.Add(this.speedTrackBar);
        this.Controls.Add(this.treeView1);
        this.Name = "ManufacturePanel";
        this.Size = new System.Drawing.Size(261, 800);
        this.operationContextMenuStrip.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar)).EndInit();
        this.stockContextMenuStrip.ResumeLayout(false);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.setupContextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
