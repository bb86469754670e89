/*
 * Lets the user define a milling stock as either a box, from min and max corner points, or a
 * cylinder, from a centre, radius and height range, and previews it in an Eyeshot Design. Every
 * numeric input is wired to UpdateDesign, which rebuilds the stock through CreateStock and redraws
 * the Design. The radio buttons decide which shape CreateStock builds and which input panel is
 * shown. Nothing is drawn until the Design property is set. After that, any value change or shape
 * switch redraws the preview.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Milling;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.CustomControls.Controls.Manufacture
{
    public class StockConfigurator : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Viewport that receives the preview. It stays null until the Design setter runs, and
        /// UpdateDesign does nothing while it is null.
        /// </summary>
        private Design _design;
        private System.Windows.Forms.NumericUpDown xMinNumericUpDown;
        private System.Windows.Forms.GroupBox minPointGroupBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown zMinNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown yMinNumericUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox maxPointGroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown zMaxNumericUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown yMaxNumericUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown xMaxNumericUpDown;
        /// <summary>
        /// Shows the message of any exception thrown while the stock is built or added. It is
        /// hidden again after the next successful build.
        /// </summary>
        private System.Windows.Forms.Label configErrorLabel;
        private RadioButton boxRadioButton;
        private RadioButton cylRadioButton;
        private Panel boxPanel;
        private Panel cylPanel;
        private GroupBox basePointsGroupBox;
        private Label label8;
        private NumericUpDown yCenterNumericUpDown;
        private Label label9;
        private NumericUpDown xCenterNumericUpDown;
        private GroupBox heightGroupBox;
        private Label label11;
        private NumericUpDown maxHeightNumericUpDown;
        private Label label12;
        private NumericUpDown minHeightNumericUpDown;
        private NumericUpDown radiusUpDown;
        private Label label7;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Handlers are wired before the defaults are assigned, so each default fires UpdateDesign.
        /// Those calls return early because no Design has been attached yet.
        /// </summary>
        public StockConfigurator()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // initValueChangedEvents
            InitValueChangedEvents();

            // default
            xMinNumericUpDown.Value = -100;
            // With these box defaults, CreateStock builds a 200 by 100 rectangle from (-100,-50)
            // with a Z interval of -30 to 0.
            yMinNumericUpDown.Value = -50;
            zMinNumericUpDown.Value = -30;

            xMaxNumericUpDown.Value = 100;
            yMaxNumericUpDown.Value = 50;
            zMaxNumericUpDown.Value = 0;

            // With these cylinder defaults, CreateStock builds a circle of radius 100 at the
            // origin with a height interval of -7 to 3.
            xCenterNumericUpDown.Value = 0;
            yCenterNumericUpDown.Value = 0;
            radiusUpDown.Value = 100;

            minHeightNumericUpDown.Value = -7;
            maxHeightNumericUpDown.Value = 3;
        }

        /// <summary>
        /// Read fresh from the controls on every access and converted from decimal to double. No
        /// value is cached.
        /// </summary>
        public Point3D BoxMin
        {
            get => new Point3D((double)xMinNumericUpDown.Value, (double)yMinNumericUpDown.Value, (double)zMinNumericUpDown.Value);
        }

        public Point3D BoxMax
        {
            get => new Point3D((double)xMaxNumericUpDown.Value, (double)yMaxNumericUpDown.Value, (double)zMaxNumericUpDown.Value);
        }

        public Point2D Center
        {
            get => new Point2D((double)xCenterNumericUpDown.Value, (double)yCenterNumericUpDown.Value);
        }

        public double Radius
        {
            get => (double)radiusUpDown.Value;
        }

        /// <summary>
        /// Assigning a non-null Design changes its camera and view and draws the stock right away.
        /// Assigning null only drops the reference; whatever was already drawn stays on the old
        /// Design.
        /// </summary>
        public Design Design
        {
            get => _design;
            set
            {
                _design = value;

                if (value != null)
                    SetDesignProperties();
            }
        }

        private void SetDesignProperties()
        {
            _design.Camera.ProjectionMode = projectionType.Parallel;
            _design.SetView(viewType.Trimetric);
            _design.Grid.Visible = false;
            _design.OriginSymbol.Visible = false;

            UpdateDesign();
        }

        private void InitValueChangedEvents()
        {
            WrapObserver(xMinNumericUpDown);
            WrapObserver(yMinNumericUpDown);
            WrapObserver(zMinNumericUpDown);

            WrapObserver(xMaxNumericUpDown);
            WrapObserver(yMaxNumericUpDown);
            WrapObserver(zMaxNumericUpDown);

            WrapObserver(xCenterNumericUpDown);
            WrapObserver(yCenterNumericUpDown);
            WrapObserver(radiusUpDown);

            WrapObserver(minHeightNumericUpDown);
            WrapObserver(maxHeightNumericUpDown);
        }

        /// <summary>
        /// Every input shares the same handler, which ignores the sender, so any change rebuilds
        /// the whole stock.
        /// </summary>
        private void WrapObserver(NumericUpDown numericUpDown)
        {
            numericUpDown.ValueChanged += new EventHandler(
                delegate (object ob, EventArgs ea)
                {
                    UpdateDesign();
                }
            );
        }

        /// <summary>
        /// Builds a new Stock from the current control values and does not need a Design. The shape
        /// comes only from boxRadioButton: box when it is checked, cylinder otherwise.
        /// </summary>
        public Stock CreateStock()
        {
            Stock stock;

            if (boxRadioButton.Checked)
            {
                Point3D min = BoxMin;
                Point3D max = BoxMax;

                // The rectangle takes a corner plus a width and height, so width and height are
                // max minus min. Example: min (-100,-50) and max (100,50) give width 200 and
                // height 100. The Z range becomes the extrusion interval.
                stock = new Stock(
                    new LinearPath(
                          min.X,
                          min.Y,
                          max.X - min.X,
                          max.Y - min.Y
                    ),
                    new Interval(
                        min.Z,
                        max.Z
                    )
                );
            }
            else
            {
                Point2D center = Center;
                double radius = Radius;

                // The cylinder's height range is read straight from the two height controls, since
                // no property exposes them.
                stock = new Stock(
                    devDept.Eyeshot.Entities.Region.CreateCircle(
                        center.X,
                        center.Y,
                        radius
                    ),
                    new Interval(
                        (double)minHeightNumericUpDown.Value,
                        (double)maxHeightNumericUpDown.Value
                    )
                );
            }

            return stock;
        }

        /// <summary>
        /// Rebuilds the preview from scratch. Because it clears all entities first, anything else
        /// placed in the same Design is removed as well.
        /// </summary>
        private void UpdateDesign()
        {
            Console.Write(xMaxNumericUpDown.Value);

            if (Design == null)
                return;

            // If CreateStock or Add throws, the entities are already cleared, so the viewport
            // stays empty and the error text is shown instead.
            try
            {
                _design.Entities.Clear();

                _design.Entities.Add(
                    CreateStock(),
                    System.Drawing.Color.DimGray
                );

                configErrorLabel.Visible = false;
            }
            catch (Exception ex)
            {
                configErrorLabel.Visible = true;
                configErrorLabel.Text = ex.Message;
            }
            finally
            {
                // Runs whether or not the build failed, so the view is always refitted and
                // repainted after an update.
                _design.ActiveViewport.ZoomFit(50);
                _design.Invalidate();
            }
        }

        /// <summary>
        /// Unchecking the other button fires that button's handler with Checked false, which hides
        /// its panel. Only the newly checked side calls UpdateDesign, so a switch redraws once.
        /// </summary>
        private void boxRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioBtn = sender as RadioButton;
            if (radioBtn.Checked)
            {
                boxPanel.Visible = true;
                cylRadioButton.Checked = false;
                UpdateDesign();
            }
            else
            {
                boxPanel.Visible = false;
            }
        }

        /// <summary>
        /// Mirror of the box handler. The cylinder panel starts hidden because the box button
        /// starts checked.
        /// </summary>
        private void cylRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioBtn = sender as RadioButton;
            if (radioBtn.Checked)
            {
                cylPanel.Visible = true;
                boxRadioButton.Checked = false;
                UpdateDesign();
            }
            else
            {
                cylPanel.Visible = false;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Control disposal also disposes the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.configErrorLabel = new System.Windows.Forms.Label();
            this.xMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minPointGroupBox = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.zMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.yMinNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.maxPointGroupBox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.zMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.yMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.xMaxNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.boxRadioButton = new System.Windows.Forms.RadioButton();
            this.cylRadioButton = new System.Windows.Forms.RadioButton();
            this.boxPanel = new System.Windows.Forms.Panel();
            this.cylPanel = new System.Windows.Forms.Panel();
            this.basePointsGroupBox = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.radiusUpDown = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.yCenterNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.xCenterNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.heightGroupBox = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.maxHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.minHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.xMinNumericUpDown)).BeginInit();
            this.minPointGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zMinNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yMinNumericUpDown)).BeginInit();
            this.maxPointGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zMaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yMaxNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xMaxNumericUpDown)).BeginInit();
            this.boxPanel.SuspendLayout();
            this.cylPanel.SuspendLayout();
            this.basePointsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radiusUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yCenterNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCenterNumericUpDown)).BeginInit();
            this.heightGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxHeightNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minHeightNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // configErrorLabel
            // 
            this.configErrorLabel.AutoSize = true;
            this.configErrorLabel.ForeColor = System.Drawing.Color.Red;
            this.configErrorLabel.Location = new System.Drawing.Point(5, 164);
            this.configErrorLabel.Name = "configErrorLabel";
            this.configErrorLabel.Size = new System.Drawing.Size(0, 13);
            this.configErrorLabel.TabIndex = 16;
            this.configErrorLabel.Visible = false;
            // 
            // xMinNumericUpDown
            // 
            this.xMinNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.xMinNumericUpDown.Location = new System.Drawing.Point(36, 22);
            this.xMinNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.xMinNumericUpDown.Name = "xMinNumericUpDown";
            this.xMinNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.xMinNumericUpDown.TabIndex = 0;
            // 
            // minPointGroupBox
            // 
            this.minPointGroupBox.Controls.Add(this.label3);
            this.minPointGroupBox.Controls.Add(this.zMinNumericUpDown);
            this.minPointGroupBox.Controls.Add(this.label2);
            this.minPointGroupBox.Controls.Add(this.yMinNumericUpDown);
            this.minPointGroupBox.Controls.Add(this.label1);
            this.minPointGroupBox.Controls.Add(this.xMinNumericUpDown);
            this.minPointGroupBox.Location = new System.Drawing.Point(3, 3);
            this.minPointGroupBox.Name = "minPointGroupBox";
            this.minPointGroupBox.Size = new System.Drawing.Size(163, 105);
            this.minPointGroupBox.TabIndex = 5;
            this.minPointGroupBox.TabStop = false;
            this.minPointGroupBox.Text = "Min Point";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Z";
            // 
            // zMinNumericUpDown
            // 
            this.zMinNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.zMinNumericUpDown.Location = new System.Drawing.Point(36, 75);
            this.zMinNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.zMinNumericUpDown.Name = "zMinNumericUpDown";
            this.zMinNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.zMinNumericUpDown.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Y";
            // 
            // yMinNumericUpDown
            // 
            this.yMinNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.yMinNumericUpDown.Location = new System.Drawing.Point(36, 49);
            this.yMinNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.yMinNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.yMinNumericUpDown.Name = "yMinNumericUpDown";
            this.yMinNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.yMinNumericUpDown.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "X";
            // 
            // maxPointGroupBox
            // 
            this.maxPointGroupBox.Controls.Add(this.label4);
            this.maxPointGroupBox.Controls.Add(this.zMaxNumericUpDown);
            this.maxPointGroupBox.Controls.Add(this.label5);
            this.maxPointGroupBox.Controls.Add(this.yMaxNumericUpDown);
            this.maxPointGroupBox.Controls.Add(this.label6);
            this.maxPointGroupBox.Controls.Add(this.xMaxNumericUpDown);
            this.maxPointGroupBox.Location = new System.Drawing.Point(3, 117);
            this.maxPointGroupBox.Name = "maxPointGroupBox";
            this.maxPointGroupBox.Size = new System.Drawing.Size(163, 114);
            this.maxPointGroupBox.TabIndex = 10;
            this.maxPointGroupBox.TabStop = false;
            this.maxPointGroupBox.Text = "Max Point";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(14, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Z";
            // 
            // zMaxNumericUpDown
            // 
            this.zMaxNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.zMaxNumericUpDown.Location = new System.Drawing.Point(36, 75);
            this.zMaxNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.zMaxNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.zMaxNumericUpDown.Name = "zMaxNumericUpDown";
            this.zMaxNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.zMaxNumericUpDown.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Y";
            // 
            // yMaxNumericUpDown
            // 
            this.yMaxNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.yMaxNumericUpDown.Location = new System.Drawing.Point(36, 49);
            this.yMaxNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.yMaxNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.yMaxNumericUpDown.Name = "yMaxNumericUpDown";
            this.yMaxNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.yMaxNumericUpDown.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 25);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "X";
            // 
            // xMaxNumericUpDown
            // 
            this.xMaxNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.xMaxNumericUpDown.Location = new System.Drawing.Point(36, 22);
            this.xMaxNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.xMaxNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.xMaxNumericUpDown.Name = "xMaxNumericUpDown";
            this.xMaxNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.xMaxNumericUpDown.TabIndex = 3;
            // 
            // boxRadioButton
            // 
            this.boxRadioButton.AutoSize = true;
            this.boxRadioButton.Checked = true;
            this.boxRadioButton.Location = new System.Drawing.Point(6, 7);
            this.boxRadioButton.Name = "boxRadioButton";
            this.boxRadioButton.Size = new System.Drawing.Size(42, 17);
            this.boxRadioButton.TabIndex = 11;
            this.boxRadioButton.TabStop = true;
            this.boxRadioButton.Text = "box";
            this.boxRadioButton.UseVisualStyleBackColor = true;
            this.boxRadioButton.CheckedChanged += new System.EventHandler(this.boxRadioButton_CheckedChanged);
            // 
            // cylRadioButton
            // 
            this.cylRadioButton.AutoSize = true;
            this.cylRadioButton.Location = new System.Drawing.Point(108, 7);
            this.cylRadioButton.Name = "cylRadioButton";
            this.cylRadioButton.Size = new System.Drawing.Size(61, 17);
            this.cylRadioButton.TabIndex = 12;
            this.cylRadioButton.Text = "cylinder";
            this.cylRadioButton.UseVisualStyleBackColor = true;
            this.cylRadioButton.CheckedChanged += new System.EventHandler(this.cylRadioButton_CheckedChanged);
            // 
            // boxPanel
            // 
            this.boxPanel.Controls.Add(this.minPointGroupBox);
            this.boxPanel.Controls.Add(this.maxPointGroupBox);
            this.boxPanel.Location = new System.Drawing.Point(3, 30);
            this.boxPanel.Name = "boxPanel";
            this.boxPanel.Size = new System.Drawing.Size(171, 244);
            this.boxPanel.TabIndex = 13;
            // 
            // cylPanel
            // 
            this.cylPanel.Controls.Add(this.basePointsGroupBox);
            this.cylPanel.Controls.Add(this.heightGroupBox);
            this.cylPanel.Location = new System.Drawing.Point(3, 30);
            this.cylPanel.Name = "cylPanel";
            this.cylPanel.Size = new System.Drawing.Size(171, 224);
            this.cylPanel.TabIndex = 14;
            this.cylPanel.Visible = false;
            // 
            // basePointsGroupBox
            // 
            this.basePointsGroupBox.Controls.Add(this.label7);
            this.basePointsGroupBox.Controls.Add(this.radiusUpDown);
            this.basePointsGroupBox.Controls.Add(this.label8);
            this.basePointsGroupBox.Controls.Add(this.yCenterNumericUpDown);
            this.basePointsGroupBox.Controls.Add(this.label9);
            this.basePointsGroupBox.Controls.Add(this.xCenterNumericUpDown);
            this.basePointsGroupBox.Location = new System.Drawing.Point(3, 3);
            this.basePointsGroupBox.Name = "basePointsGroupBox";
            this.basePointsGroupBox.Size = new System.Drawing.Size(163, 115);
            this.basePointsGroupBox.TabIndex = 5;
            this.basePointsGroupBox.TabStop = false;
            this.basePointsGroupBox.Text = "Base Points";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(10, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "r";
            // 
            // radiusUpDown
            // 
            this.radiusUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.radiusUpDown.Location = new System.Drawing.Point(36, 75);
            this.radiusUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.radiusUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.radiusUpDown.Name = "radiusUpDown";
            this.radiusUpDown.Size = new System.Drawing.Size(121, 20);
            this.radiusUpDown.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(14, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Y";
            // 
            // yCenterNumericUpDown
            // 
            this.yCenterNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.yCenterNumericUpDown.Location = new System.Drawing.Point(36, 49);
            this.yCenterNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.yCenterNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.yCenterNumericUpDown.Name = "yCenterNumericUpDown";
            this.yCenterNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.yCenterNumericUpDown.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(14, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "X";
            // 
            // xCenterNumericUpDown
            // 
            this.xCenterNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.xCenterNumericUpDown.Location = new System.Drawing.Point(36, 22);
            this.xCenterNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.xCenterNumericUpDown.Name = "xCenterNumericUpDown";
            this.xCenterNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.xCenterNumericUpDown.TabIndex = 0;
            // 
            // heightGroupBox
            // 
            this.heightGroupBox.Controls.Add(this.label11);
            this.heightGroupBox.Controls.Add(this.maxHeightNumericUpDown);
            this.heightGroupBox.Controls.Add(this.label12);
            this.heightGroupBox.Controls.Add(this.minHeightNumericUpDown);
            this.heightGroupBox.Location = new System.Drawing.Point(3, 123);
            this.heightGroupBox.Name = "heightGroupBox";
            this.heightGroupBox.Size = new System.Drawing.Size(163, 88);
            this.heightGroupBox.TabIndex = 10;
            this.heightGroupBox.TabStop = false;
            this.heightGroupBox.Text = "Height";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 51);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(27, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Max";
            // 
            // maxHeightNumericUpDown
            // 
            this.maxHeightNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxHeightNumericUpDown.Location = new System.Drawing.Point(36, 49);
            this.maxHeightNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.maxHeightNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.maxHeightNumericUpDown.Name = "maxHeightNumericUpDown";
            this.maxHeightNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.maxHeightNumericUpDown.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(24, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = "Min";
            // 
            // minHeightNumericUpDown
            // 
            this.minHeightNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.minHeightNumericUpDown.Location = new System.Drawing.Point(36, 22);
            this.minHeightNumericUpDown.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.minHeightNumericUpDown.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.minHeightNumericUpDown.Name = "minHeightNumericUpDown";
            this.minHeightNumericUpDown.Size = new System.Drawing.Size(121, 20);
            this.minHeightNumericUpDown.TabIndex = 3;
            // 
            // StockConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.configErrorLabel);
            this.Controls.Add(this.cylPanel);
            this.Controls.Add(this.boxPanel);
            this.Controls.Add(this.cylRadioButton);
            this.Controls.Add(this.boxRadioButton);
            this.Name = "StockConfigurator";
            this.Size = new System.Drawing.Size(178, 282);
            ((System.ComponentModel.ISupportInitialize)(this.xMinNumericUpDown)).EndInit();
            this.minPointGroupBox.ResumeLayout(false);
            this.minPointGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zMinNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yMinNumericUpDown)).EndInit();
            this.maxPointGroupBox.ResumeLayout(false);
            this.maxPointGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zMaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yMaxNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xMaxNumericUpDown)).EndInit();
            this.boxPanel.ResumeLayout(false);
            this.cylPanel.ResumeLayout(false);
            this.basePointsGroupBox.ResumeLayout(false);
            this.basePointsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radiusUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yCenterNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xCenterNumericUpDown)).EndInit();
            this.heightGroupBox.ResumeLayout(false);
            this.heightGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxHeightNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minHeightNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
