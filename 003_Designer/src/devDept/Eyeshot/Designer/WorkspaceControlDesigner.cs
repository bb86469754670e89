using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using devDept.Eyeshot.Control;

namespace devDept.Eyeshot.Designer
{
    /// <summary>
    /// Forms designer of the workspace controls. Its verb opens the visual control designer on the
    /// control; where the host has a behavior service, an adorner frames the viewports and the
    /// progress bar.
    /// </summary>
    public abstract class WorkspaceControlDesigner : ControlDesigner
    {
        private Adorner adorner;

        private BehaviorService behaviorService;

        public override DesignerVerbCollection Verbs => new DesignerVerbCollection { new DesignerVerb("Edit viewports...", (sender, e) => ShowVisualControlDesigner()) };

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            behaviorService = (BehaviorService)GetService(typeof(BehaviorService));

            // Hosts without a behavior service get no frames.
            if (behaviorService == null)
                return;

            adorner = new Adorner();
            adorner.Glyphs.AddRange(CreateGlyphs(behaviorService, (IComponentChangeService)GetService(typeof(IComponentChangeService)), (ISelectionService)GetService(typeof(ISelectionService)), adorner));
            behaviorService.Adorners.Add(adorner);
        }

        protected abstract Glyph[] CreateGlyphs(BehaviorService behaviorService, IComponentChangeService changeService, ISelectionService selectionService, Adorner adorner);

        private void ShowVisualControlDesigner()
        {
            using (var form = new VisualControlDesigner((Design)Component))
                form.ShowDialog();
        }

        /// <summary>Where the selection icon goes: 16 x 16 in the top right corner of the frame.</summary>
        public static Rectangle ceo(Rectangle bounds)
        {
            return new Rectangle(bounds.Right - 18, bounds.Top + 2, 16, 16);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && adorner != null)
                behaviorService.Adorners.Remove(adorner);

            base.Dispose(disposing);
        }
    }

    /// <summary>Designer of a workspace control of type T, framing it with T's glyphs.</summary>
    public class DesignControlDesignerGeneric<T> : WorkspaceControlDesigner where T : Workspace
    {
        protected override Glyph[] CreateGlyphs(BehaviorService behaviorService, IComponentChangeService changeService, ISelectionService selectionService, Adorner adorner)
        {
            return new WorkspaceDesigner<T>().CreateGlyphs(behaviorService, changeService, selectionService, this, adorner);
        }
    }
}
