using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Designer;

namespace DesignerExample
{
    /// <summary>
    /// Hosts a Design control on a forms design surface and runs its designer verb, which opens the
    /// visual control designer. Given a PNG path, it drives the editor's jobs through the editor's
    /// own buttons and menus, prints what each gave, saves a picture of the editor and closes it.
    /// </summary>
    public static class Program
    {
        /// <summary>The forms designer's part: the surface's root form hosts a sited Design control.</summary>
        public static Design HostDesign(DesignSurface surface)
        {
            // The library names the designer of its controls; the stand-in control does not, so it is named here.
            TypeDescriptor.AddAttributes(typeof(Design), new DesignerAttribute(typeof(DesignControlDesignerGeneric<Design>)));
            surface.BeginLoad(typeof(Form));
            var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            var design = (Design)host.CreateComponent(typeof(Design), "design1");
            ((Form)host.RootComponent).Controls.Add(design);
            // The editor copies a control with viewports through the hidden string table, which this
            // build cannot read; a control without viewports opens.
            design.Viewports.Clear();
            return design;
        }

        /// <summary>
        /// Runs the designer verb; onShown gets the editor once it is on screen, then the editor
        /// closes. What onShown throws is thrown again once the verb has returned.
        /// </summary>
        public static void RunVerb(DesignSurface surface, Design design, Action<VisualControlDesigner> onShown)
        {
            var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            ExceptionDispatchInfo failure = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var editor = Application.OpenForms.OfType<VisualControlDesigner>().FirstOrDefault();
                if (editor == null || !editor.Visible) return;
                timer.Stop();
                try { onShown(editor); }
                catch (Exception ex) { failure = ExceptionDispatchInfo.Capture(ex); }
                finally { editor.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            host.GetDesigner(design).Verbs[0].Invoke();
            timer.Dispose();
            failure?.Throw();
        }

        public static TreeNode Node(Form editor, string path)
        {
            var tree = (TreeView)editor.Controls.Find("treeView1", true)[0];
            TreeNode node = tree.Nodes[0];
            foreach (string text in path.Split('/').Skip(1))
                node = node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
            tree.SelectedNode = node;
            return node;
        }

        /// <summary>Selects the node and clicks the editor's button of that name.</summary>
        public static void Button(Form editor, string path, string button)
        {
            Node(editor, path);
            ((Button)editor.Controls.Find(button, true)[0]).PerformClick();
        }

        /// <summary>
        /// Selects the node and clicks its context menu item; a dialog that item opens is answered
        /// with OK (a preset dialog picks the given preset first).
        /// </summary>
        public static void Menu(Form editor, string path, string item, int preset = -1)
        {
            var closer = new Timer { Interval = 100 };
            closer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f != editor);
                if (dialog == null) return;
                if (dialog is PresetManager presets) presets.SelectedPreset = preset;
                dialog.DialogResult = DialogResult.OK;
            };
            closer.Start();
            try { Node(editor, path).ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick(); }
            finally { closer.Dispose(); }
        }

        static void Job(string name, Action action)
        {
            try { action(); Console.WriteLine("ok     " + name); }
            catch (Exception e) { Console.WriteLine("FAILS  " + name + ": " + e.GetType().Name + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name); }
        }

        static void RunJobs(VisualControlDesigner editor, Design design, string picture)
        {
            const string vp1 = "Workspace/Viewport 1";
            Job("add viewports", () => { Button(editor, "Workspace", "addButton"); Button(editor, "Workspace", "addButton"); });
            Job("copy viewport", () => Button(editor, vp1, "copyButton"));
            Job("edit viewport", () => Menu(editor, vp1, "Edit..."));
            Job("add tool bar", () => Button(editor, vp1 + "/ToolBars", "addButton"));
            Job("copy tool bar", () => Button(editor, vp1 + "/ToolBars/Tool bar 2", "copyButton"));
            Job("edit tool bar", () => Menu(editor, vp1 + "/ToolBars/Tool bar 1", "Edit..."));
            Job("delete tool bar", () => Button(editor, vp1 + "/ToolBars/Tool bar 3", "deleteButton"));
            Job("add origin symbol", () => Button(editor, vp1 + "/OriginSymbols", "addButton"));
            Job("copy origin symbol", () => Button(editor, vp1 + "/OriginSymbols/Symbol 1", "copyButton"));
            Job("edit origin symbol", () => Menu(editor, vp1 + "/OriginSymbols/Symbol 2", "Edit..."));
            Job("delete origin symbol", () => Button(editor, vp1 + "/OriginSymbols/Symbol 3", "deleteButton"));
            Job("add legend", () => Button(editor, vp1 + "/Legends", "addButton"));
            Job("edit legend", () => Menu(editor, vp1 + "/Legends/Legend 2", "Edit..."));
            Job("copy legend", () => Button(editor, vp1 + "/Legends/Legend 2", "copyButton"));
            Job("delete legend", () => Button(editor, vp1 + "/Legends/Legend 2", "deleteButton"));
            Job("add grid", () => Button(editor, vp1 + "/Layouts", "addButton"));
            Job("edit grid", () => Menu(editor, vp1 + "/Layouts/Grid 2", "Edit..."));
            Job("copy grid", () => Button(editor, vp1 + "/Layouts/Grid 2", "copyButton"));
            Job("delete grid", () => Button(editor, vp1 + "/Layouts/Grid 2", "deleteButton"));
            foreach (string overlay in new[] { "ViewCubeIcon", "CoordinateSystemIcon", "Histogram", "ScaleBar" })
                Job("edit " + overlay, () => Menu(editor, vp1 + "/" + overlay, "Edit..."));
            Job("edit progress bar", () => Menu(editor, "Workspace/ProgressBar", "Edit..."));
            Job("delete viewport", () => Button(editor, "Workspace/Viewport 2", "deleteButton"));
            Job("load preset (four viewports)", () => Menu(editor, "Workspace", "Load preset...", 4));
            Job("save with viewports", () => ((Button)editor.Controls.Find("okButton", true)[0]).PerformClick());
            Console.WriteLine("preview: " + editor.Design.Viewports.Count + " viewports, layout " + editor.Design.LayoutMode);
            Application.DoEvents();
            // The part of the editor that is on the screen.
            var shown = Rectangle.Intersect(editor.Bounds, Screen.PrimaryScreen.Bounds);
            using (var bitmap = new Bitmap(shown.Width, shown.Height))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    graphics.CopyFromScreen(shown.Location, Point.Empty, shown.Size);
                bitmap.Save(picture, ImageFormat.Png);
            }
            Job("save without viewports", () =>
            {
                while (editor.Design.Viewports.Count > 0) Button(editor, "Workspace/Viewport 1", "deleteButton");
                ((Button)editor.Controls.Find("okButton", true)[0]).PerformClick();
            });
            Console.WriteLine("design1: " + design.Viewports.Count + " viewports");
        }

        [STAThread]
        public static void Main(string[] args)
        {
            using (var surface = new DesignSurface())
            {
                var design = HostDesign(surface);
                if (args.Length == 0)
                    ((IDesignerHost)surface.GetService(typeof(IDesignerHost))).GetDesigner(design).Verbs[0].Invoke();
                else
                    RunVerb(surface, design, editor => RunJobs(editor, design, args[0]));
            }
        }
    }
}
