using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot.Control;

namespace devDept.Eyeshot.Designer
{
    /// <summary>
    /// Picks a viewport layout preset for a workspace. SetTheme gives the workspace the preset's
    /// layout and number of viewports (keeping the first ones, adding new ones as needed).
    /// </summary>
    public class PresetManager : Form
    {
        private static readonly (string Name, viewportLayoutType Layout, int Count)[] presets =
        {
            ("Single viewport", viewportLayoutType.SingleViewport, 1),
            ("Two viewports, vertical", viewportLayoutType.TwoViewportsVertical, 2),
            ("Two viewports, horizontal", viewportLayoutType.TwoViewportsHorizontal, 2),
            ("Three viewports", viewportLayoutType.ThreeViewports, 3),
            ("Four viewports", viewportLayoutType.FourViewports, 4)
        };

        private readonly ListBox presetList = new ListBox { Dock = DockStyle.Fill };

        public PresetManager(Design design)
        {
            Text = "Load preset";
            Size = new Size(300, 250);
            StartPosition = FormStartPosition.CenterParent;
            foreach (var preset in presets)
            {
                presetList.Items.Add(preset.Name);
                if (preset.Layout == design.LayoutMode && preset.Count == design.Viewports.Count)
                    presetList.SelectedIndex = presetList.Items.Count - 1;
            }
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            presetList.DoubleClick += (sender, e) => okButton.PerformClick();
            Controls.Add(presetList);
            Controls.Add(okButton);
            AcceptButton = okButton;
        }

        /// <summary>Index of the chosen preset, -1 when none.</summary>
        public int SelectedPreset { get => presetList.SelectedIndex; set => presetList.SelectedIndex = value; }

        public void SetTheme(Design design)
        {
            if (SelectedPreset < 0)
                return;

            var preset = presets[SelectedPreset];
            while (design.Viewports.Count > preset.Count)
                design.Viewports.RemoveAt(design.Viewports.Count - 1);
            while (design.Viewports.Count < preset.Count)
                design.Viewports.Add(new Viewport());

            design.LayoutMode = preset.Layout;
            if (design.ActiveViewportIndex >= preset.Count)
                design.ActiveViewportIndex = 0;
            design.UpdateViewportsSizeAndLocation();
        }

        /// <summary>Screen resolution over the 96 dpi the forms are laid out for.</summary>
        public static SizeF ScalingLevel
        {
            get
            {
                using (var graphics = System.Drawing.Graphics.FromHwnd(System.IntPtr.Zero))
                    return new SizeF(graphics.DpiX / 96f, graphics.DpiY / 96f);
            }
        }

        /// <summary>Scales the form by the screen's scaling level.</summary>
        public static void AdjustScalingLevel(Form form)
        {
            form.Scale(ScalingLevel);
        }
    }
}
