using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.CustomControls;
using devDept.CustomControls.Controls.Manufacture;
using devDept.CustomControls.Controls.Simulation;
using devDept.CustomControls.LoadableSamples;
using devDept.CustomControls.Controls.Sketch;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Builder = devDept.CustomControls.Geometry.Builder;

namespace CustomControlsExample
{
    /// <summary>A sketcher whose mouse can be driven: a click is a move then a press and a release.</summary>
    public class Sketcher : SketcherDesign
    {
        public void Click(int x, int y)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            OnMouseMove(e);
            OnMouseDown(e);
            OnMouseUp(e);
        }
    }

    /// <summary>A sample any edition may load.</summary>
    [EyeshotSample("Hello sample", licenseType.Shaded)]
    public class HelloSample : SampleControl { }

    /// <summary>A sample tagged with the top edition (no edition given).</summary>
    [EyeshotSample("Top edition sample")]
    public class TopEditionSample : SampleControl { }

    /// <summary>
    /// Puts each control on a form and runs its job through the control's own code; every job returns
    /// the lines it prints.
    /// </summary>
    public static class Jobs
    {
        public static Form Host = new Form { Width = 800, Height = 600 };

        static T OnHost<T>(T control, bool fill = true) where T : Control
        {
            // Controls get their handles (and run their handle-created set-up) on a shown form.
            if (!Host.Visible) Host.Show();
            if (fill) control.Dock = DockStyle.Fill;
            Host.Controls.Add(control);
            control.BringToFront();
            control.CreateControl();
            return control;
        }

        /// <summary>Browse an IFC object's properties: one tab per property set, beside the fixed tabs.</summary>
        public static List<string> IfcProperties(IfcObject ifc)
        {
            var tabs = OnHost(new PropertyGridTabs());
            tabs.IfcObject = ifc;
            var lines = new List<string>();
            foreach (var page in All(tabs).OfType<TabPage>())
            {
                var grid = All(page).OfType<PropertyGrid>().FirstOrDefault();
                var props = grid?.SelectedObject == null ? new string[0] :
                    TypeDescriptor(grid.SelectedObject).Select(p => p.Name + "=" + p.GetValue(grid.SelectedObject));
                lines.Add(page.Text + ": " + string.Join(", ", props));
            }
            return lines;
        }

        static IEnumerable<System.ComponentModel.PropertyDescriptor> TypeDescriptor(object o) =>
            System.ComponentModel.TypeDescriptor.GetProperties(o, new Attribute[] { System.ComponentModel.BrowsableAttribute.Yes }).Cast<System.ComponentModel.PropertyDescriptor>();

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        /// <summary>A sketcher with a new sketch on XY in edit, 400 x 300 pixels (world origin at the centre).</summary>
        public static Sketcher NewSketcher()
        {
            var sketcher = OnHost(new Sketcher { Width = 400, Height = 300 }, false);
            var sketch = new SketchEntity(Plane.XY);
            sketcher.Entities.Add(sketch);
            sketch.Edit(sketcher, new SketchEntity.CameraSettings(false, SketchEntity.zoomFitType.None, false, 0, null, -1));
            return sketcher;
        }

        /// <summary>Sketch a profile: draw with the line, rectangle and circle states, then constrain and select.</summary>
        public static List<string> Sketch(Sketcher sketcher)
        {
            var lines = new List<string>();
            sketcher.State = new LineState();
            sketcher.Click(200, 150); sketcher.Click(260, 150); sketcher.Click(260, 110);
            sketcher.State = new RectangleState();
            sketcher.Click(100, 100); sketcher.Click(140, 60);
            sketcher.State = new CircleState();
            sketcher.Click(300, 200); sketcher.Click(310, 200);
            var sketch = sketcher.CurrentSketch;
            lines.Add("curves: " + string.Join(", ", sketch.CurveList.Select(c => c.GetType().Name + " " + Fmt(c.StartPoint) + " " + Fmt(c.EndPoint))));
            lines.Add("DOF: " + sketcher.DOF);
            sketcher.State = new SelectState();
            sketcher.Click(230, 150);
            lines.Add("selected: " + string.Join(", ", sketcher.Entities.Where(e => e.Selected).Select(e => e.GetType().Name)));
            // Edit: the delete tool on the circle's rim.
            sketcher.State = new DeleteState();
            sketcher.Click(310, 200);
            lines.Add("after delete: " + string.Join(", ", sketch.CurveList.Select(c => c.GetType().Name).Distinct()));
            // Constrain: the horizontal/vertical tool on the second line; dimension: 80 long for the first.
            sketcher.State = new HVState();
            sketcher.Click(260, 130);
            sketcher.State = new LengthState();
            sketcher.Click(230, 150);
            Answer<InputValue>(dialog => Confirm(dialog, "inputNumeric", 80));
            sketcher.Click(230, 180);
            var last = sketch.Constraints.Skip(sketch.Constraints.Count - 2).Select(c => c.Kind + (c.Value != 0 ? " " + c.Value : ""));
            lines.Add("last constraints: " + string.Join(", ", last));
            return lines;
        }

        /// <summary>Acts on the next dialog of type T once it is on screen.</summary>
        public static void Answer<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Stop();
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
        }

        /// <summary>Types the value in the named number box and presses the dialog's confirm button.</summary>
        static void Confirm(Form dialog, string numberBox, decimal value)
        {
            All(dialog).OfType<NumericUpDown>().First(n => n.Name == numberBox).Value = value;
            All(dialog).OfType<Button>().First(b => b.Name == "confirmButton").PerformClick();
        }

        static string Fmt(Point3D p) => $"({p.X:0.##}, {p.Y:0.##})";

        /// <summary>Build a feature history: the bushing's revolve, planes, extrudes and revolve cut.</summary>
        public static List<string> FeatureHistory(out Design design)
        {
            design = OnHost(new Design());
            var tree = OnHost(new FeatureTreeView());
            tree.Design = design;
            // The history lives in the current block, where the tree keeps it.
            tree.SetHistory();
            Builder.CreateBushing(design, tree, new TreeNode("Bushing"));
            var lines = new List<string>();
            foreach (TreeNode node in tree.Nodes)
                Walk(node, 0, lines);
            lines.Add("bodies: " + design.Entities.OfType<Brep>().Count());
            return lines;
        }

        static void Walk(TreeNode node, int depth, List<string> lines)
        {
            lines.Add(new string(' ', 2 * depth) + node.Text);
            foreach (TreeNode child in node.Nodes) Walk(child, depth + 1, lines);
        }

        /// <summary>
        /// A feature made through the tree's menu: New Sketch (on the top plane), a rectangle drawn in the
        /// sketcher, Exit Sketch, then Extrude / New with 15 typed in the feature dialog.
        /// </summary>
        public static List<string> ExtrudeFromMenu()
        {
            var sketcher = OnHost(new Sketcher { Width = 400, Height = 300 }, false);
            var tree = OnHost(new FeatureTreeView());
            tree.Design = sketcher;
            tree.InitializeContextMenu();
            Menu(tree, "New Sketch");
            sketcher.State = new RectangleState();
            sketcher.Click(100, 100); sketcher.Click(140, 60);
            Menu(tree, "Exit Sketch");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Last();
            Answer<FeatureForm>(dialog => Confirm(dialog, "firstAmountNumericUpDown", 15));
            Menu(tree, "Extrude", "New");
            var body = sketcher.Entities.OfType<Brep>().Single();
            var lines = new List<string>();
            foreach (TreeNode node in tree.Nodes) Walk(node, 0, lines);
            lines.Add($"body {Fmt3(body.BoxMin)}-{Fmt3(body.BoxMax)}");
            return lines;
        }

        /// <summary>Opens the tree's context menu and clicks the item at the given path.</summary>
        static void Menu(FeatureTreeView tree, params string[] path)
        {
            var strip = tree.ContextMenuStrip;
            strip.Show(tree, new System.Drawing.Point(10, 10));
            var item = strip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == path[0]);
            foreach (var name in path.Skip(1))
                item = item.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == name);
            strip.Close();
            item.PerformClick();
        }

        /// <summary>
        /// The other feature kinds, replayed by a design history: an imported box, mirrored, cut by a
        /// parallel plane, filleted, chamfered, then a swept circle along a line.
        /// </summary>
        public static List<string> MoreFeatures()
        {
            var design = OnHost(new Design());
            var history = new DesignHistory(design);
            var box = Region.CreateRectangle(Plane.XY, 0, 0, 40, 20).ExtrudeAsBrep(new Interval(0, 10));
            var imported = new Imported<Brep>(box);
            var mirror = new MirrorFeature<Brep>(imported, Plane.YZ);
            var plane = new PlaneParallel<Brep>(mirror, Plane.XY, 5);
            var cut = new CutByPlane<Brep>(plane, plane, false);
            var fillet = new Fillet<Brep>(cut, 0, 2);
            var chamfer = new Chamfer<Brep>(fillet, 0, 1);
            var profile = new SketchEntity(Plane.YZ);
            profile.AddCircle(new Circle(Plane.YZ, new Point2D(10, 5), 2));
            var rail = new SketchEntity(Plane.XY);
            rail.AddLine(new Point2D(0, 10), new Point2D(-30, 10));
            var sweep = new SweepAdd<Brep>(chamfer, profile, rail, 0.01, 0.01);
            foreach (var feature in new FeatureBase[] { imported, mirror, plane, cut, fillet, chamfer, sweep })
                history.AddFeature(feature);
            var ok = history.Reload(typeof(Brep), out var wrong, null, null, false);
            var lines = new List<string> { $"reload {ok}, wrong {wrong.Length}" };
            foreach (var f in history.Features)
            {
                var result = (f as Feature<Brep>)?.Result;
                lines.Add(f.GetLabel() + (result == null ? "" : $" {Fmt3(result.BoxMin)}-{Fmt3(result.BoxMax)}"));
            }
            return lines;
        }

        static string Fmt3(Point3D p) => $"({p.X:0.##}, {p.Y:0.##}, {p.Z:0.##})";

        /// <summary>Save the bushing's history as XML in the folder and load it into a new design.</summary>
        public static List<string> HistorySaveLoad(string folder)
        {
            FeatureHistory(out var design);
            // The tree's Save menu asks for the file name in a dialog; the example saves the block's
            // history under a known name instead.
            var history = (DesignHistory)design.CurrentBlock.CustomData;
            var file = Path.Combine(folder, "bushing.xml");
            history.Save(file);
            var loaded = DesignHistory.Load<Brep>(file, OnHost(new Design()), out var sketches);
            return new List<string>
            {
                "files: " + string.Join(", ", Directory.GetFiles(folder).Select(Path.GetFileName).Select(n => n.StartsWith("Sketch") ? "Sketch*.xml" : n).Distinct().OrderBy(n => n)),
                "saved: " + string.Join(", ", history.Features.Select(f => f.GetLabel())),
                "loaded: " + string.Join(", ", loaded.Features.Select(f => f.GetLabel())),
                "sketches: " + sketches.Length
            };
        }

        /// <summary>Input dialogs: a value (with the reference box) and a feature's amounts.</summary>
        public static List<string> Dialogs()
        {
            var input = new InputValue(5, true);
            Answer<InputValue>(dialog => Confirm(dialog, "inputNumeric", 7.5m));
            var inputResult = input.ShowDialog(Host);
            var feature = new FeatureForm(false, new Interval(-3, 10));
            Answer<FeatureForm>(dialog => Confirm(dialog, "firstAmountNumericUpDown", 12));
            var featureResult = feature.ShowDialog(Host);
            return new List<string>
            {
                $"value: {inputResult} {input.InputNumber} reference {input.Reference}",
                $"feature: {featureResult} amount {feature.Amount}, second {feature.SecondAmount}, interval {feature.AmountInterval.Low}..{feature.AmountInterval.High}"
            };
        }

        /// <summary>
        /// Simulation study: a steel bar in the study tree, meshed for a static analysis and solved; the
        /// host registers the mesh when the mesher completes and shows the results when the solver does.
        /// </summary>
        public static List<string> Simulation()
        {
            var simulation = OnHost(new devDept.Eyeshot.Control.Simulation());
            var panel = OnHost(new devDept.CustomControls.Controls.Simulation.SimulationPanel());
            SimulationUtils.Simulation = simulation;
            SimulationUtils.SimulationPanel = panel;
            SimulationUtils.AssemblyTreeView = panel.assemblyTreeView1;
            panel.InitializeAssemblyTree(simulation);
            SimulationUtils.LoadDefaultMaterials();

            var bar = Region.CreateRectangle(Plane.XY, 0, 0, 100, 20).ExtrudeAsBrep(new Interval(0, 10));
            bar.MaterialName = "Steel";
            simulation.Entities.Add(bar);
            panel.RegisterEntity(simulation);
            panel.RefreshAssemblyTree(simulation);
            // The host hands the control's selection to the panel: the bar's bottom face is fixed and pulled down by 100.
            panel.RegisterSelection(simulation, new List<SelectedItem> { new SelectedFace(bar, 0) }, new List<SelectedItem>());
            panel.RegisterConstraintNode(true, true, true, true);
            panel.RegisterLoadNode(LoadNode.loadType.Force, 0, 0, -100, true, true, true);

            StaticMeshNode meshNode = null;
            simulation.WorkCompleted += (s, e) =>
            {
                if (e.WorkUnit is devDept.Eyeshot.Meshing.VolumeMesher mesher)
                    meshNode = (StaticMeshNode)panel.RegisterMeshNode(simulation, bar.GetHashCode(), "FEM", mesher.Result);
                else if (e.WorkUnit is devDept.Eyeshot.Fem.Solver)
                    meshNode.RetrieveMeshing();
            };
            SimulationUtils.ExecuteMeshing(true, false, 5);
            meshNode.Solve(null, EventArgs.Empty);

            var lines = new List<string>();
            foreach (TreeNode node in All(panel).OfType<TreeView>().First(t => t.Name == "simulationTree").Nodes)
                Walk(node, 0, lines);
            var fem = meshNode.FemMesh;
            lines.Add($"mesh nodes {fem.Vertices.Length}, fixed {fem.Vertices.Count(n => ((devDept.Eyeshot.Fem.Node)n).Restraints != null)}, loads {string.Join(", ", fem.Loads.Select(l => l.kind + " " + l.load.Z))}, material {fem.MaterialName}, solved {fem.Solved}");
            lines.Add("assembly: " + string.Join(", ", panel.assemblyTreeView1.Nodes.Cast<TreeNode>().Select(n => n.Text)));
            return lines;
        }

        /// <summary>
        /// Load and run a sample: the selector lists the tagged samples, filters them by name, loads the one
        /// picked into the target panel and titles the window; a sample above the edition is refused.
        /// </summary>
        public static List<string> Samples()
        {
            var window = new Form { Text = "Samples" };
            var target = new Panel();
            var list = new ListBox();
            var search = new TextBox();
            var description = new RichTextBox();
            window.Controls.AddRange(new Control[] { target, list, search, description });
            window.Show();
            SampleSelectorUtility.Init(window, target);
            SampleSelectorUtility.InitializeSampleList(list, search, description);
            var lines = new List<string> { "listed: " + string.Join(", ", list.Items.Cast<object>().OrderBy(o => o.ToString())) };
            var refused = new List<string>();
            AnswerMessage(refused);
            list.SelectedItem = list.Items.Cast<object>().First(o => o.ToString() == "Top edition sample");
            lines.Add($"top edition sample: {string.Join(", ", refused)}, loaded {target.Controls.Count}");
            list.SelectedItem = list.Items.Cast<object>().First(o => o.ToString() == "Hello sample");
            lines.Add($"hello sample: loaded {target.Controls.Cast<Control>().Single().GetType().Name}, title {window.Text}");
            search.Text = "hello";
            lines.Add("filtered: " + string.Join(", ", list.Items.Cast<object>()));
            window.Close();
            return lines;
        }

        /// <summary>Notes the caption of the next message box and closes it.</summary>
        static void AnswerMessage(List<string> captions)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                if (box == null) return;
                timer.Stop();
                timer.Dispose();
                captions.Add(box.Text);
                box.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        /// <summary>Configure a milling tool: the end mill follows the dialog's numbers.</summary>
        public static List<string> Tool()
        {
            var design = OnHost(new Design());
            var tool = OnHost(new ToolConfigurator());
            tool.Design = design;
            var diameter = All(tool).OfType<NumericUpDown>().First(n => n.Name == "diameterNumericUpDown");
            diameter.Value = 12;
            var c = tool.Cutter;
            var lines = new List<string> { $"diameter {c.Diameter}, corner radius {c.CornerRadius}, flute {c.FluteLength}, shaft {c.ShaftLength}", "entities: " + design.Entities.Count };
            // A diameter of 4 leaves no room for the 2.5 corner radius: the configurator shows the error and keeps the last tool.
            diameter.Value = 4;
            var error = All(tool).OfType<Label>().First(l => l.Name == "configErrorLabel");
            lines.Add($"diameter 4: {(error.Visible ? error.Text : "no error")}, tool diameter {tool.Cutter.Diameter}");
            return lines;
        }

        /// <summary>Configure a stock: a box from the corner and height numbers, then a cylinder of radius 40.</summary>
        public static List<string> Stock()
        {
            var design = OnHost(new Design());
            var stock = OnHost(new StockConfigurator());
            stock.Design = design;
            var s = stock.CreateStock();
            var lines = new List<string> { $"box {Fmt(stock.BoxMin)}-{Fmt(stock.BoxMax)}", $"stock points {s.Vertices.Length}, z {s.Height.Low}..{s.Height.High}", "entities: " + design.Entities.Count };
            All(stock).OfType<RadioButton>().First(r => r.Name == "cylRadioButton").Checked = true;
            All(stock).OfType<NumericUpDown>().First(n => n.Name == "radiusUpDown").Value = 40;
            var cylinder = (devDept.Eyeshot.Milling.Stock)design.Entities.Single();
            lines.Add($"cylinder: {cylinder.Profile.GetType().Name} {Fmt(cylinder.BoxMin)}-{Fmt(cylinder.BoxMax)}, z {cylinder.Height.Low}..{cylinder.Height.High}");
            return lines;
        }

        /// <summary>Toggle manufacturing visibility: the panel's check boxes drive the switches, the stock and the tool follow.</summary>
        public static List<string> Visibility()
        {
            var manufacture = OnHost(new devDept.Eyeshot.Control.Manufacture());
            manufacture.SimulationStock = new devDept.Eyeshot.Milling.Stock(new LinearPath(0, 0, 10, 10), new Interval(0, 5));
            manufacture.ToolBlockRef = new BlockReference("Tool");
            manufacture.Entities.Add(manufacture.SimulationStock);
            var visibility = new VisibilityControl(manufacture);
            visibility.Refresh();
            var panel = OnHost(new ManufacturePanel());
            panel.showStockCheckBox.Checked = visibility.Stock.Value;
            panel.showToolCheckBox.Checked = visibility.Tool.Value;
            panel.showStockCheckBox.CheckedChanged += (s, e) => visibility.Stock.Value = panel.showStockCheckBox.Checked;
            panel.showToolCheckBox.CheckedChanged += (s, e) => visibility.Tool.Value = panel.showToolCheckBox.Checked;
            var before = $"stock {manufacture.SimulationStock.Visible}, tool {manufacture.ToolBlockRef.Visible}";
            panel.showStockCheckBox.Checked = true;
            panel.showToolCheckBox.Checked = false;
            return new List<string> { "before: " + before, $"after: stock {manufacture.SimulationStock.Visible}, tool {manufacture.ToolBlockRef.Visible}" };
        }

        /// <summary>Block list: one row per block with its unit, base point and whether a reference uses it.</summary>
        public static List<string> BlockList()
        {
            var design = OnHost(new Design());
            design.Blocks.Add(new Block("Bolt"));
            design.Blocks.Add(new Block("Nut"));
            design.Entities.Add(new BlockReference("Bolt"));
            var list = OnHost(new BlockListView());
            list.Environment = design;
            return list.Items.Cast<ListViewItem>().Select(i => string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
        }

        [STAThread]
        public static void Main()
        {
            Print("IFC properties", IfcProperties(SampleIfc()));
            Print("Sketch", Sketch(NewSketcher()));
            Print("Feature history", FeatureHistory(out _));
            Print("More features", MoreFeatures());
            Print("Extrude from the menu", ExtrudeFromMenu());
            Print("History save and load", HistorySaveLoad(NewFolder("CustomControlsExample")));
            Print("Input dialogs", Dialogs());
            Print("Simulation study", Simulation());
            Print("Samples", Samples());
            Print("Milling tool", Tool());
            Print("Stock", Stock());
            Print("Manufacturing visibility", Visibility());
            Print("Block list", BlockList());
        }

        /// <summary>An empty folder of that name in the temporary folder.</summary>
        public static string NewFolder(string name)
        {
            var folder = Path.Combine(Path.GetTempPath(), name);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static IfcObject SampleIfc()
        {
            var beam = new IfcBeam { Name = "Beam 1", Description = "Main beam" };
            beam.PropertySets["Pset_BeamCommon"] = new IfcObjectPropertySet { Name = "Pset_BeamCommon", Properties = new Dictionary<string, string> { { "Span", "6000" }, { "LoadBearing", "True" } } };
            return beam;
        }

        static void Print(string job, List<string> lines)
        {
            Console.WriteLine("== " + job);
            foreach (var l in lines) Console.WriteLine("  " + l);
        }
    }
}
