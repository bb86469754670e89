/*
 * Base user control for samples: it wires the open, save, import and export dialogs to a target
 * design and zoom-fits designs once they can render. Designs are found lazily by scanning the
 * parent control's subtree the first time they are needed, then cached. Every file action works on
 * the focused design or, failing that, the first one found. On this control's first paint, each
 * design gets a one-shot paint handler that zoom-fits it after its render context exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;

namespace devDept.CustomControls.LoadableSamples
{
    /// <summary>
    /// Class shared by all Eyeshot samples. 
    /// This class contains reusable methods and handles the open/save button clicks.
    /// </summary>
    public class SampleControl : UserControl
    {
        protected bool DoInitialZoomFit { get; set; } = true;

        bool _firstPaint = true;

        public void Open()
        {
            var open = ImportExportHelper.ShowOpenDialog(out _, true);
            if (open == null) return; // open cancelled

            open.DoWork();
            open.AddTo(_focusedDesign);

            ZoomFitAndInvalidate(_focusedDesign);
        }

        public virtual void New()
        {
            _focusedDesign?.Clear();
            _focusedDesign?.Invalidate();
        }

        public void Save()
        {
            if (_focusedDesign == null) return;
			
            var save = ImportExportHelper.ShowSaveDialog(_focusedDesign, null, null, true, false);
            save?.DoWork();
        }

        public void Import()
        {
            var import = ImportExportHelper.ShowImportDialog(importFormats.All, out _, out _, out _);
            if (import == null) return;

            import.DoWork();
            import.AddTo(_focusedDesign);

            ZoomFitAndInvalidate(_focusedDesign);
        }

        public void Export()
        {
            if (_focusedDesign == null) return;
			
			var export = ImportExportHelper.ShowExportDialog(_focusedDesign, exportFormats.All);
			export?.DoWork();
        }

        Design[] _designsArray;
        /// <summary>
        /// Picks the first focused design, else the first design found, else null when there are
        /// none; for example, with three designs and none focused, the first in scan order is used.
        /// </summary>
        Design _focusedDesign => _designs.FirstOrDefault(d => d.Focused) ?? (_designs.Length != 0 ? _designs[0] : null);

        /// <summary>
        /// The scan runs only on first access, so designs added to the parent afterwards are not
        /// seen.
        /// </summary>
        Design[] _designs
        {
            get
            {
                if (_designsArray == null)
                {
                    _designsArray = GetDesigns(this.Parent);
                }
                return _designsArray;
            }
        }

        public void ZoomFitAndInvalidate(Design design)
        {
            design.ZoomFit();
            design.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // I cannot use the usual Load event because all the setup must be done after the control has initialized properly
            if (_firstPaint)
            {
                _firstPaint = false;
                // Subscribing here rather than earlier relies on the parent and its designs
                // already being in place by the first paint.
                foreach (var d in _designs) d.Paint += DesignOnPaint;
            }
        }

        private void DesignOnPaint(object sender, PaintEventArgs e)
        {
            var d = (Design)sender;
            // A design painted before its render context exists keeps the handler, so a later
            // paint can try again.
            if (d.RenderContext == null) return;

            // Unsubscribing before the zoom fit makes the fit run once per design.
            d.Paint -= DesignOnPaint;
            if (DoInitialZoomFit) ZoomFitAndInvalidate(d);
        }

        /// <summary>
        /// Breadth-first walk over every descendant of root, with root itself excluded; designs
        /// come back in the order met, so shallower ones precede nested ones.
        /// </summary>
        static Design[] GetDesigns(Control root)
        {
            var output = new List<Design>();
            var stack = new Queue<Control>();
            stack.Enqueue(root);

            do
            {
                var item = stack.Dequeue();
                foreach (var child in item.Controls.OfType<Control>())
                {
                    if (child is Design design) output.Add(design);
                    stack.Enqueue(child);
                }
            }
            while (stack.Count > 0);

            return output.ToArray();
        }
    }
}
