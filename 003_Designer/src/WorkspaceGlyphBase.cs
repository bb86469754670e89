using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using devDept.Eyeshot.Control;

internal partial class WorkspaceGlyphBase<T0, T1> {

    /// <summary>
    /// Frames the viewports of the designed workspace. The glyph follows the selection and the
    /// component changes of the designer host; nothing is hovered until the pointer moves.
    /// </summary>
    public WorkspaceGlyphBase(BehaviorService behaviorService, IComponentChangeService changeService, ISelectionService selectionService, IDesigner designer, Adorner adorner) : base(null) {
        this.behaviorService = behaviorService;
        this.componentChangeService = changeService;
        this.selectionService = selectionService;
        this.designer = designer;
        this.adorner = adorner;
        this.workspaceDesign = (Design)designer.Component;
        this.hoverCursor = Cursors.Hand;
        this.hoverViewportIndex = -1;
        this.activeViewportIndex = this.workspaceDesign.ActiveViewportIndex;
        this.isSelected = selectionService.PrimarySelection == (object)this.workspaceDesign;
        selectionService.SelectionChanged += this.OnSelectionChanged;
        changeService.ComponentChanged += this.OnComponentChanged;
    }
}

/// <summary>Makes the glyphs that frame a workspace of type T in the forms designer.</summary>
internal abstract class GlyphFactory<T> where T : Workspace {

    public abstract Glyph[] CreateGlyphs(BehaviorService behaviorService, IComponentChangeService changeService, ISelectionService selectionService, IDesigner designer, Adorner adorner);
}

/// <summary>The glyphs of a workspace: one framing its viewports, one framing its progress bar.</summary>
internal sealed class WorkspaceDesigner<T> : GlyphFactory<T> where T : Workspace {

    public override Glyph[] CreateGlyphs(BehaviorService behaviorService, IComponentChangeService changeService, ISelectionService selectionService, IDesigner designer, Adorner adorner) {
        return new Glyph[] {
            new WorkspaceGlyphBase<T, WorkspaceDesigner<T>>(behaviorService, changeService, selectionService, designer, adorner),
            new ProgressBarGlyph<T>(behaviorService, changeService, selectionService, designer, adorner)
        };
    }
}
