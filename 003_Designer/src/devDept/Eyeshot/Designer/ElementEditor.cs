using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot.Control;

namespace devDept.Eyeshot.Designer
{
    /// <summary>Edits an element's properties in a property grid; changes apply at once.</summary>
    public class ElementEditor<T> : Form
    {
        protected readonly PropertyGrid propertyGrid;

        public ElementEditor(T element, ISite site)
        {
            Text = typeof(T).Name;
            Size = new Size(400, 500);
            StartPosition = FormStartPosition.CenterParent;
            // The designed control's site lets the grid's type editors reach the designer's services.
            propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, Site = site, SelectedObject = element };
            var okButton = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(propertyGrid);
            Controls.Add(okButton);
            AcceptButton = okButton;
        }
    }

    /// <summary>
    /// Edits an overlay of a viewport: the property grid, and above it a sketch of the viewport with
    /// the overlay's bounds, redrawn when a property changes.
    /// </summary>
    public class UIElementDesignerForm<T> : ElementEditor<T> where T : IUserInterfaceElement
    {
        public UIElementDesignerForm(Viewport viewport, T element, ISite site) : base(element, site)
        {
            var sketch = new Panel { Dock = DockStyle.Top, Height = 150, BackColor = Color.White };
            sketch.Paint += (sender, e) =>
            {
                Rectangle vp = viewport.GetBounds(viewport), el = element.GetBounds(viewport);
                // Both rectangles are in workspace coordinates; the sketch shows the viewport scaled to fit.
                float scale = Math.Min((sketch.Width - 1f) / Math.Max(1, vp.Width), (sketch.Height - 1f) / Math.Max(1, vp.Height));
                e.Graphics.DrawRectangle(Pens.Gray, 0, 0, vp.Width * scale, vp.Height * scale);
                e.Graphics.DrawRectangle(Pens.Blue, (el.X - vp.X) * scale, (el.Y - vp.Y) * scale, el.Width * scale, el.Height * scale);
            };
            propertyGrid.PropertyValueChanged += (sender, e) => sketch.Invalidate();
            Controls.Add(sketch);
        }
    }

    /// <summary>Shows the overlay editors modally.</summary>
    internal static class DialogHost
    {
        public static DialogResult ShowModal<T>(UIElementDesignerForm<T> form) where T : IUserInterfaceElement
        {
            using (form)
                return form.ShowDialog();
        }
    }
}
