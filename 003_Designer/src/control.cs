/*
 * Supports design-time editing of Eyeshot workspace controls by drawing hover and selection marks
 * over viewports and the progress bar, and by hit-testing the mouse against them. The base glyph
 * converts element bounds into adorner-window coordinates, shrinks them by a margin, and tracks
 * which viewport is hovered and which is active. It ignores points while a designer context menu
 * is showing, points outside the grandparent's client area and points over sibling controls. Two
 * workspace control subclasses expose their state to the designer through the DesignWorkspace
 * interface and raise change notifications. Static helpers resolve assemblies for this assembly
 * from an encoded alias list and open a transformed manifest resource stream.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;
using devDept.Eyeshot.Control;
#pragma warning disable 1591

internal sealed class ProgressBarGlyph<T0> : WorkspaceGlyphBase<T0, WorkspaceDesigner<T0>> where T0 : Workspace {
    
    /// <summary>
    /// True while the pointer lies within the progress bar's inflated bounds; GetHitTest sets it
    /// and Paint reads it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool isHovered;
    
    /// <summary>
    /// The margin of 5 shrinks the progress bar's drawn and hit-tested rectangle by 5 pixels on
    /// every side.
    /// </summary>
    public ProgressBarGlyph(BehaviorService behaviorService, IComponentChangeService changeService, ISelectionService selectionService, IDesigner designer, Adorner adorner) : 
            base(behaviorService, changeService, selectionService, designer, adorner) {
        this.SetMargin(5);
    }
    
    /// <summary>
    /// Draws only while hovered: a dashed frame when the workspace is not selected, otherwise the
    /// full selection outline and icon.
    /// </summary>
    public override void Paint(PaintEventArgs e) {
        if (this.isHovered) {
            System.Drawing.Rectangle frame;
            if (!this.isSelected) {
                frame = this.GetElementBounds(((Workspace)workspaceDesign).ProgressBar, workspaceDesign.Viewports[((Workspace)workspaceDesign).ProgressBar.ViewportIndex]);
                WorkspaceGlyphBase<T0, WorkspaceDesigner<T0>>.DrawDashedFrame(e, frame);
                return;
            }
            // The progress bar's own ViewportIndex chooses the viewport used for its bounds, not
            // the active viewport.
            Viewport viewport = workspaceDesign.Viewports[((Workspace)workspaceDesign).ProgressBar.ViewportIndex];
            System.Drawing.Rectangle bounds = this.GetElementBounds(((Workspace)workspaceDesign).ProgressBar, viewport);
            this.DrawSelection(e, bounds, ((Workspace)workspaceDesign).ProgressBar, viewport);
        }
    }
    
    public override System.Windows.Forms.Cursor GetHitTest(Point point) {
        System.Windows.Forms.Cursor cursor = null;
        // The old state is kept so that a repaint happens only on a change, and clearing it first
        // means every early return below leaves the glyph unhovered.
        bool wasHovered = this.isHovered;
        this.isHovered = false;
        if (this.ShouldIgnoreHit(point)) {
            return null;
        }
        // A progress bar pointing past the last viewport cannot be measured, so the hit is
        // dropped.
        if (((Workspace)this.workspaceDesign).ProgressBar.ViewportIndex >= ((System.Collections.CollectionBase)this.workspaceDesign.Viewports).Count) {
            return null;
        }
        // Inflated bounds add 4 pixels on each side, so the hover zone reaches slightly past the
        // drawn frame.
        if (this.GetInflatedBounds(((Workspace)this.workspaceDesign).ProgressBar, workspaceDesign.Viewports[((Workspace)workspaceDesign).ProgressBar.ViewportIndex]).Contains(point)) {
            cursor = hoverCursor;
            this.isHovered = true;
        }
        // Invalidating only on an enter or leave keeps ordinary mouse moves from repainting the
        // whole workspace.
        if ((wasHovered != this.isHovered)) {
            ((Workspace)workspaceDesign).Invalidate();
        }
        return cursor;
    }
}

internal partial class WorkspaceGlyphBase<T0, T1> : Glyph where T0 : Workspace where T1 : GlyphFactory<T0>, new() {
    
    /// <summary>
    /// Cursor that GetHitTest returns when the pointer is over a hit element; a null return means
    /// the glyph does not claim the point.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    protected System.Windows.Forms.Cursor hoverCursor;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private BehaviorService behaviorService;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private IComponentChangeService componentChangeService;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private ISelectionService selectionService;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private IDesigner designer;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private Adorner adorner;
    
    /// <summary>
    /// Workspace being designed; every bounds, viewport and parent lookup in this class goes
    /// through it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    protected devDept.Eyeshot.Control.Design workspaceDesign;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private int auxIndex;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private Rectangle savedBounds;
    
    /// <summary>
    /// Pixels removed from each side of an element's bounds in GetElementBounds; zero unless a
    /// subclass calls SetMargin.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private int margin;
    
    /// <summary>
    /// Index of the selected viewport, with -1 meaning none; OnComponentChanged resets it to -1
    /// when it falls outside the viewport list.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int activeViewportIndex;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    protected internal bool isSelected;
    
    /// <summary>
    /// Viewport under the pointer, with -1 meaning none; GetHitTest updates it and Paint uses it
    /// for the dashed frame.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private int hoverViewportIndex;
    
    /// <summary>
    /// Rectangle at the origin with the grandparent's client size; needs both Parent and
    /// Parent.Parent to be non-null.
    /// </summary>
    private System.Drawing.Rectangle GetParentClientBounds() {
        return new System.Drawing.Rectangle(new System.Drawing.Point(), ((System.Windows.Forms.Control)this.workspaceDesign).Parent.Parent.ClientSize);
    }
    
    protected internal System.Drawing.Rectangle GetInflatedBounds(IUserInterfaceElement element, Viewport viewport) {
        System.Drawing.Rectangle bounds = this.GetElementBounds(element, viewport);
        bounds.Inflate(4, 4);
        return bounds;
    }
    
    /// <summary>
    /// Offsets the element's viewport-relative bounds by the workspace's position in the adorner
    /// window, then removes the margin from each side. Example: bounds (10, 20, 100, 50), origin
    /// (30, 40), margin 5 give (45, 65, 90, 40).
    /// </summary>
    public System.Drawing.Rectangle GetElementBounds(IUserInterfaceElement element, Viewport viewport) {
        System.Drawing.Rectangle bounds = element.GetBounds(viewport);
        Point origin = this.behaviorService.ControlToAdornerWindow((System.Windows.Forms.Control)this.workspaceDesign);
        return new System.Drawing.Rectangle(origin.X+bounds.X+GetMargin(), origin.Y+bounds.Y+GetMargin(), bounds.Width-2*GetMargin(), bounds.Height-2*GetMargin());
    }
    
    protected int GetMargin() {
        return this.margin;
    }
    
    protected void SetMargin(int value) {
        this.margin = value;
    }
    
    public override void Paint(PaintEventArgs e) {
        // A hover index of -1, or one left stale after viewports were removed, draws nothing.
        if (((this.hoverViewportIndex < 0) 
                    || (this.hoverViewportIndex >= ((System.Collections.CollectionBase)this.workspaceDesign.Viewports).Count))) {
            return;
        }
        // The dashed frame is skipped only when the hovered viewport is also the selected active
        // one, because that viewport gets the solid outline below.
        if ((!this.isSelected || (this.hoverViewportIndex != this.activeViewportIndex))) {
            System.Drawing.Rectangle frame = this.GetElementBounds(this.workspaceDesign.Viewports[this.hoverViewportIndex], this.workspaceDesign.Viewports[this.hoverViewportIndex]);
            WorkspaceGlyphBase<T0, T1>.DrawDashedFrame(e, frame);
        }
        if ((this.isSelected && (this.activeViewportIndex >= 0))) {
            System.Drawing.Rectangle bounds = this.GetElementBounds(this.workspaceDesign.Viewports[this.activeViewportIndex], this.workspaceDesign.Viewports[this.activeViewportIndex]);
            // The outline rectangle comes from the active index, while the icon position is
            // computed from the ActiveViewport property.
            this.DrawSelection(e, bounds, this.workspaceDesign.ActiveViewport, this.workspaceDesign.ActiveViewport);
        }
    }
    
    /// <summary>
    /// Drawing a 3-pixel white rectangle and then a 1-pixel black one on the same bounds gives a
    /// black line with a white halo that stays visible on light and dark scenes.
    /// </summary>
    protected void DrawSelection(PaintEventArgs e, System.Drawing.Rectangle bounds, IUserInterfaceElement element, Viewport viewport) {
        Pen outerPen = new Pen(System.Drawing.Color.White, 3);
        e.Graphics.DrawRectangle(outerPen, bounds);
        Pen innerPen = new Pen(System.Drawing.Color.Black);
        e.Graphics.DrawRectangle(innerPen, bounds);
        System.Drawing.Rectangle imageRect = this.GetImageRect(element, viewport);
        e.Graphics.DrawImage((Image)IconCatalog.bpl(), imageRect);
    }
    
    protected static void DrawDashedFrame(PaintEventArgs e, System.Drawing.Rectangle bounds) {
        Pen pen = new Pen(System.Drawing.Color.Blue);
        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        e.Graphics.DrawRectangle(pen, bounds);
    }
    
    /// <summary>
    /// Returns an empty rectangle when no viewport is active, so the icon is drawn with no size.
    /// </summary>
    internal System.Drawing.Rectangle GetImageRect(IUserInterfaceElement element, Viewport viewport) {
        if ((this.activeViewportIndex < 0)) {
            return System.Drawing.Rectangle.Empty;
        }
        return global::devDept.Eyeshot.Designer.WorkspaceControlDesigner.ceo(this.GetElementBounds(element, viewport));
    }
    
    /// <summary>
    /// Shifts the point by the parent's location and tests it against the grandparent's client
    /// rectangle.
    /// </summary>
    protected bool IsInsideParent(Point point) {
        System.Drawing.Rectangle clientBounds = this.GetParentClientBounds();
        System.Drawing.Point location = new System.Drawing.Point((point.X+((System.Windows.Forms.Control)this.workspaceDesign).Parent.Location.X), (point.Y+((System.Windows.Forms.Control)this.workspaceDesign).Parent.Location.Y));
        return clientBounds.Contains(location);
    }
    
    /// <summary>
    /// Tests every viewport in order, so when inflated bounds overlap, the highest matching index
    /// becomes the hovered one.
    /// </summary>
    public override System.Windows.Forms.Cursor GetHitTest(Point point) {
        System.Windows.Forms.Cursor cursor = null;
        if (this.ShouldIgnoreHit(point)) {
            return null;
        }
        int hitIndex = -1;
        int index = 0;
        for (; (index < ((System.Collections.CollectionBase)this.workspaceDesign.Viewports).Count); index++) {
            Viewport viewport = this.workspaceDesign.Viewports[index];
            if (this.GetInflatedBounds(viewport, viewport).Contains(point)) {
                // A visible progress bar in this viewport takes the point for itself: this glyph
                // repaints and returns without changing hoverViewportIndex, returning null unless
                // an earlier viewport already matched.
                if (((((Workspace)this.workspaceDesign).ProgressBar.Visible && (((Workspace)this.workspaceDesign).ProgressBar.ViewportIndex == index)) 
                            && GetInflatedBounds(((Workspace)this.workspaceDesign).ProgressBar, viewport).Contains(point))) {
                    ((Workspace)this.workspaceDesign).Invalidate();
                    return cursor;
                }
                cursor = hoverCursor;
                hitIndex = index;
            }
        }
        // Invalidates before storing the new index, and only when the hovered viewport actually
        // changes.
        if ((hitIndex != this.hoverViewportIndex)) {
            ((Workspace)this.workspaceDesign).Invalidate();
            this.hoverViewportIndex = hitIndex;
        }
        return cursor;
    }
    
    /// <summary>
    /// Checks run in order and the first match wins: an open designer context menu, a point outside
    /// the parent area, then a point over a sibling control.
    /// </summary>
    protected bool ShouldIgnoreHit(Point point) {
        if (((DesignBehavior.contextMenu != null) 
                    && DesignBehavior.contextMenu.Visible)) {
            return true;
        }
        if (!this.IsInsideParent(point)) {
            return true;
        }
        if (this.IsOverSiblingControl(point)) {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Any sibling whose rectangle contains the point counts, whatever its z-order relative to the
    /// workspace; sibling size comes from ClientRectangle, so borders are not included.
    /// </summary>
    private bool IsOverSiblingControl(Point point) {
        int index = 0;
        for (; (index < ((System.Windows.Forms.Control)this.workspaceDesign).Parent.Controls.Count); index++) {
            System.Windows.Forms.Control sibling = ((System.Windows.Forms.Control)this.workspaceDesign).Parent.Controls[index];
            if (((object)sibling != (object)this.workspaceDesign)) {
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(this.behaviorService.ControlToAdornerWindow(sibling), sibling.ClientRectangle.Size);
                if (bounds.Contains(point)) {
                    return true;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// The adorner is enabled only while the workspace is the primary selection, which hides all
    /// its glyphs when another component is selected.
    /// </summary>
    private void OnSelectionChanged(object sender, EventArgs e) {
        if ((this.selectionService.PrimarySelection == (object)workspaceDesign)) {
            this.adorner.Enabled = true;
            return;
        }
        this.adorner.Enabled = false;
    }
    
    private void OnComponentChanged(object sender, ComponentChangedEventArgs e) {
        // A change to one of several workspace members only needs the adorner repainted.
        if (((e.Component == (object)workspaceDesign) 
                    && ((e.Member != null) 
                    && (((e.Member.Name == StringDecoder.Decode(871567636)) 
                    || (e.Member.Name == StringDecoder.Decode(871567625))) 
                    || (((e.Member.Name == StringDecoder.Decode(871567868)) 
                    || (e.Member.Name == StringDecoder.Decode(871567857))) 
                    || (e.Member.Name == StringDecoder.Decode(871567845))))))) {
            this.adorner.Invalidate();
            return;
        }
        // A change to this member can shrink the viewport list, so stored indices are clamped.
        // Example: with three viewports and activeViewportIndex 2, dropping to two viewports sets
        // it to -1.
        if (((e.Component == (object)workspaceDesign) 
                    && ((e.Member != null) 
                    && (e.Member.Name == StringDecoder.Decode(871567828))))) {
            if ((this.activeViewportIndex >= ((System.Collections.CollectionBase)this.workspaceDesign.Viewports).Count)) {
                this.activeViewportIndex = -1;
            }
            if ((this.hoverViewportIndex >= ((System.Collections.CollectionBase)this.workspaceDesign.Viewports).Count)) {
                this.hoverViewportIndex = -1;
            }
        }
    }
}

internal static class MessageTexts {
    
    /// <summary>
    /// Five decoded lines joined with Environment.NewLine; built once when the type is initialized.
    /// </summary>
    public static string BodyText = StringDecoder.Decode(871565595) + System.Environment.NewLine + 
        StringDecoder.Decode(871565800) + System.Environment.NewLine + 
        StringDecoder.Decode(871565757) + System.Environment.NewLine + 
        StringDecoder.Decode(871565702) + System.Environment.NewLine + 
        StringDecoder.Decode(871565390);

    /// <summary>
    /// Same body with one more decoded line placed in front.
    /// </summary>
    public static string FullText = StringDecoder.Decode(871565375)+System.Environment.NewLine+BodyText;
}

/// <summary>
/// The attribute makes the designer host use the generic designer for this control type.
/// </summary>
[System.ComponentModel.Designer(typeof(devDept.Eyeshot.Designer.DesignControlDesignerGeneric<DesignWorkspaceControl>))]
internal sealed class DesignWorkspaceControl : devDept.Eyeshot.Control.Design, DesignWorkspace {
    
    /// <summary>
    /// Multicast handler list updated by the lock-free add and remove methods below.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private NotifyHandler viewportsChanged;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private NotifyHandler layoutChanged;
    
    public DesignWorkspaceControl() {
    }
    
    /// <summary>
    /// Raises with no arguments and does nothing when no handler is attached.
    /// </summary>
    public void OnLayoutChanged() {
        if ((this.layoutChanged != null)) {
            this.layoutChanged();
        }
    }
    
    public void OnViewportsChanged() {
        if ((this.viewportsChanged != null)) {
            this.viewportsChanged();
        }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void __nfd322cfce2b18292b6f26335(NotifyHandler handler) {
        // Compare-and-swap loop: builds a combined delegate from the value just read and publishes
        // it only if the field still holds that value. Otherwise it retries, so concurrent adds
        // are not lost.
        NotifyHandler current = this.viewportsChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Combine(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.viewportsChanged, combined, original);
        }
        while ((current != original));
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveViewportsChangedHandler(NotifyHandler handler) {
        // Delegate.Remove leaves the list unchanged when the handler is absent, and yields null
        // when the last handler is removed.
        NotifyHandler current = this.viewportsChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Remove(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.viewportsChanged, combined, original);
        }
        while ((current != original));
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void AddLayoutChangedHandler(NotifyHandler handler) {
        NotifyHandler current = this.layoutChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Combine(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.layoutChanged, combined, original);
        }
        while ((current != original));
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveLayoutChangedHandler(NotifyHandler handler) {
        NotifyHandler current = this.layoutChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Remove(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.layoutChanged, combined, original);
        }
        while ((current != original));
    }
    
    public void __n1363fffa4af0d48e035ab533() {
        base.UpdateDesignModeScene();
    }
    
    public void SetSuspendUpdate(bool suspend) {
        ((devDept.Eyeshot.IWorkspaceInternal)this).SuspendUpdate(suspend);
    }
    
    /// <summary>
    /// These explicit DesignWorkspace members each forward one get, set or call to the base
    /// control, so designer code can drive either workspace type through the interface.
    /// </summary>
    ViewportList DesignWorkspace.__n2e106843698c61b004240af2() {
        return base.Viewports;
    }
    
    void DesignWorkspace.__n9656220c1d9a371bff86a61d(ViewportList value) {
        base.Viewports = value;
    }
    
    devDept.Eyeshot.viewportLayoutType DesignWorkspace.__nb1b96c8017c2e8c6f1617caa() {
        return base.GetDefaultLayoutMode();
    }
    
    Viewport DesignWorkspace.__n78f23e1d8c9d332a658c3ab4() {
        return base.ActiveViewport;
    }
    
    int DesignWorkspace.__n1a00161b7979e6bb2aaa05f1() {
        return base.ActiveViewportIndex;
    }
    
    void DesignWorkspace.__ne2f4ee563821ad717a8d2d70(int value) {
        base.ActiveViewportIndex = value;
    }
    
    devDept.Eyeshot.Control.ProgressBar DesignWorkspace.__n5cdf8a1082e50151e551baa7() {
        return base.ProgressBar;
    }
    
    void DesignWorkspace.__nece78f8463367deace972d71(devDept.Eyeshot.Control.ProgressBar value) {
        base.ProgressBar = value;
    }
    
    global::System.Drawing.Size DesignWorkspace.__ned58a4bf4d86fce5123bb078() {
        return base.Size;
    }
    
    void DesignWorkspace.__n73343149eeaea1dfccb26c83(global::System.Drawing.Size value) {
        base.Size = value;
    }
    
    global::System.Windows.Forms.Control DesignWorkspace.__n4dfbf1d12a1df5ba2cb1cbec() {
        return base.Parent;
    }
    
    void DesignWorkspace.__n4cca918392749a10234100a4(global::System.Windows.Forms.Control value) {
        base.Parent = value;
    }
    
    /// <summary>
    /// Attaches the caller's handler directly to the control's SizeChanged event; the next member
    /// detaches it.
    /// </summary>
    void DesignWorkspace.__n7e4301e113ae6013b3486771(System.EventHandler handler) {
        this.SizeChanged += handler;
    }
    
    void DesignWorkspace.__n1eb5e3290c08c4a81d768303(System.EventHandler handler) {
        this.SizeChanged -= handler;
    }
}

/// <summary>
/// Same designer bridge as DesignWorkspaceControl, built over the Manufacture workspace base
/// instead.
/// </summary>
[System.ComponentModel.Designer(typeof(devDept.Eyeshot.Designer.DesignControlDesignerGeneric<ManufactureWorkspaceControl>))]
internal sealed class ManufactureWorkspaceControl : devDept.Eyeshot.Control.Manufacture, DesignWorkspace {
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private NotifyHandler viewportsChanged;
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    private NotifyHandler layoutChanged;
    
    public ManufactureWorkspaceControl() {
    }
    
    public void OnLayoutChanged() {
        if ((this.layoutChanged != null)) {
            this.layoutChanged();
        }
    }
    
    public void OnViewportsChanged() {
        if ((this.viewportsChanged != null)) {
            this.viewportsChanged();
        }
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void __nfd322cfce2b18292b6f26335(NotifyHandler handler) {
        NotifyHandler current = this.viewportsChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Combine(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.viewportsChanged, combined, original);
        }
        while ((current != original));
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveViewportsChangedHandler(NotifyHandler handler) {
        NotifyHandler current = this.viewportsChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Remove(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.viewportsChanged, combined, original);
        }
        while ((current != original));
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void AddLayoutChangedHandler(NotifyHandler handler) {
        NotifyHandler current = this.layoutChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Combine(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.layoutChanged, combined, original);
        }
        while ((current != original));
    }
    
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveLayoutChangedHandler(NotifyHandler handler) {
        NotifyHandler current = this.layoutChanged;
        NotifyHandler original;
        do {
            original = current;
            NotifyHandler combined = ((NotifyHandler)(global::System.Delegate.Remove(original, handler)));
            current = global::System.Threading.Interlocked.CompareExchange(ref this.layoutChanged, combined, original);
        }
        while ((current != original));
    }
    
    public void __n1363fffa4af0d48e035ab533() {
        base.UpdateDesignModeScene();
    }
    
    public void SetSuspendUpdate(bool suspend) {
        ((devDept.Eyeshot.IWorkspaceInternal)this).SuspendUpdate(suspend);
    }
    
    ViewportList DesignWorkspace.__n2e106843698c61b004240af2() {
        return base.Viewports;
    }
    
    void DesignWorkspace.__n9656220c1d9a371bff86a61d(ViewportList value) {
        base.Viewports = value;
    }
    
    devDept.Eyeshot.viewportLayoutType DesignWorkspace.__nb1b96c8017c2e8c6f1617caa() {
        return base.GetDefaultLayoutMode();
    }
    
    Viewport DesignWorkspace.__n78f23e1d8c9d332a658c3ab4() {
        return base.ActiveViewport;
    }
    
    int DesignWorkspace.__n1a00161b7979e6bb2aaa05f1() {
        return base.ActiveViewportIndex;
    }
    
    void DesignWorkspace.__ne2f4ee563821ad717a8d2d70(int value) {
        base.ActiveViewportIndex = value;
    }
    
    devDept.Eyeshot.Control.ProgressBar DesignWorkspace.__n5cdf8a1082e50151e551baa7() {
        return base.ProgressBar;
    }
    
    void DesignWorkspace.__nece78f8463367deace972d71(devDept.Eyeshot.Control.ProgressBar value) {
        base.ProgressBar = value;
    }
    
    global::System.Drawing.Size DesignWorkspace.__ned58a4bf4d86fce5123bb078() {
        return base.Size;
    }
    
    void DesignWorkspace.__n73343149eeaea1dfccb26c83(global::System.Drawing.Size value) {
        base.Size = value;
    }
    
    global::System.Windows.Forms.Control DesignWorkspace.__n4dfbf1d12a1df5ba2cb1cbec() {
        return base.Parent;
    }
    
    void DesignWorkspace.__n4cca918392749a10234100a4(global::System.Windows.Forms.Control value) {
        base.Parent = value;
    }
    
    void DesignWorkspace.__n7e4301e113ae6013b3486771(System.EventHandler handler) {
        this.SizeChanged += handler;
    }
    
    void DesignWorkspace.__n1eb5e3290c08c4a81d768303(System.EventHandler handler) {
        this.SizeChanged -= handler;
    }
}

/// <summary>
/// Supplies assemblies for resolve requests made by this assembly, using a lazily built table that
/// maps requested names to shared entries.
/// </summary>
internal static class EmbeddedAssemblyResolver {
    
    private static readonly System.Reflection.Assembly ownAssembly;
    
    /// <summary>
    /// Volatile so that the unlocked null check in EnsureEntries sees a fully built dictionary
    /// published by another thread.
    /// </summary>
    private static volatile System.Collections.Generic.Dictionary<string, AssemblyEntry> entries;
    
    /// <summary>
    /// Per-thread flag that blocks re-entry while a resolve on the same thread is already loading
    /// an assembly.
    /// </summary>
    [global::System.ThreadStatic]
    private static bool isResolving;

    static EmbeddedAssemblyResolver() {
        EmbeddedAssemblyResolver.ownAssembly = typeof(EmbeddedAssemblyResolver).Assembly;
    }
    
    /// <summary>
    /// Each call attaches another handler; the handler captures nothing and only forwards to
    /// OnResourceResolve.
    /// </summary>
    internal static void RegisterResolver() {
        System.AppDomain.CurrentDomain.ResourceResolve += (sender, e)=>OnResourceResolve(sender, e);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static System.Reflection.Assembly OnResourceResolve(object sender, System.ResolveEventArgs args) {
        // Requests from any other assembly are left to other handlers by returning null.
        if (((object)args.RequestingAssembly != (object)EmbeddedAssemblyResolver.ownAssembly)) {
            return null;
        }
        if (EmbeddedAssemblyResolver.isResolving) {
            return null;
        }
        return EmbeddedAssemblyResolver.Resolve(args.Name);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static System.Reflection.Assembly Resolve(string name) {
        // Set before the lookup and cleared in finally, so an exception from loading still
        // releases the guard for later requests.
        EmbeddedAssemblyResolver.isResolving = true;
        try {
            EmbeddedAssemblyResolver.EnsureEntries();
            AssemblyEntry entry;
            // Lookup is ordinal, so the requested name must match an alias exactly, including
            // case.
            if (!EmbeddedAssemblyResolver.entries.TryGetValue(name, out entry)) {
                return null;
            }
            return entry.GetAssembly();
        }
        finally {
            EmbeddedAssemblyResolver.isResolving = false;
        }
    }
    
    private static void EnsureEntries() {
        // Double-checked locking on this assembly's object: the table is built once, and threads
        // arriving during the build wait and then see it finished.
        if ((EmbeddedAssemblyResolver.entries == null)) {
            System.Reflection.Assembly lockObject = EmbeddedAssemblyResolver.ownAssembly;
            System.Threading.Monitor.Enter(lockObject);
            try {
                if ((EmbeddedAssemblyResolver.entries == null)) {
                    // The decoded text holds entries separated by ':', and each entry holds names
                    // separated by '|'.
                    string[] entryTexts = StringDecoder.Decode(871573322).Split(':');
                    int entryCount = entryTexts.Length;
                    System.Collections.Generic.Dictionary<string, AssemblyEntry> map = new System.Collections.Generic.Dictionary<string, AssemblyEntry>(4, System.StringComparer.Ordinal);
                    for (int entryIndex = 0; (entryIndex != entryCount); entryIndex++) {
                        string entryText = entryTexts[entryIndex];
                        string[] names = entryText.Split('|');
                        // The first name of an entry is the assembly to load; only the names after
                        // it become lookup keys, all sharing one entry.
                        AssemblyEntry entry = new AssemblyEntry(names[0]);
                        int nameCount = names.Length;
                        int nameIndex;
                        for (nameIndex = 1; (nameIndex != nameCount); nameIndex++) {
                            string alias = names[nameIndex];
                            // Dictionary.Add throws on a repeated alias, which would abort the
                            // whole table build.
                            map.Add(alias, entry);
                        }
                    }
                    // Assigned only after the table is complete, so readers never see a partly
                    // filled map.
                    EmbeddedAssemblyResolver.entries = map;
                }
            }
            finally {
                System.Threading.Monitor.Exit(lockObject);
            }
        }
    }
    
    private sealed class AssemblyEntry {
        
        private readonly string assemblyName;
        
        private volatile System.Reflection.Assembly assembly;
        
        internal AssemblyEntry(string name) {
            this.assemblyName = name;
        }
        
        /// <summary>
        /// Loads at most once per entry using the same double-checked pattern, so aliases sharing
        /// an entry return the same Assembly.
        /// </summary>
        internal System.Reflection.Assembly GetAssembly() {
            if ((this.assembly == null)) {
                EmbeddedAssemblyResolver.AssemblyEntry lockObject = this;
                System.Threading.Monitor.Enter(lockObject);
                try {
                    if ((this.assembly == null)) {
                        this.assembly = EmbeddedAssemblyResolver.AssemblyEntry.Load(this.assemblyName);
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(lockObject);
                }
            }
            return this.assembly;
        }
        
        private static System.Reflection.Assembly Load(string name) {
            // Tries AssemblyLocator first and falls back to Assembly.Load by name only when that
            // returns null; Assembly.Load throws if the assembly cannot be found.
            return AssemblyLocator.bub(name) ?? System.Reflection.Assembly.Load(name);
        }
    }
}

/// <summary>
/// Allowed once per module and not inherited; carries a single integer.
/// </summary>
[AttributeUsage(AttributeTargets.Module, AllowMultiple=false, Inherited=false)]
internal sealed class ModuleVersionAttribute : Attribute {
    
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public readonly int Version;

    public ModuleVersionAttribute(int version) { 
        this.Version = version;
    }
}

/// <summary>
/// Opens the assembly's transformed resource stream and runs an initializer against it when the
/// shared service container is first created.
/// </summary>
internal static class ResourceStreamProvider {
    
    private static ServiceContainer services;
    
    /// <summary>
    /// Thread-static, so each thread opens and keeps its own stream.
    /// </summary>
    [global::System.ThreadStatic]
    private static System.IO.Stream resourceStream;
    
    public static string GetResourceName() {
        return StringDecoder.Decode(871567104);
    }
    
    public static System.IO.Stream OpenResourceStream() {
        if ((ResourceStreamProvider.resourceStream == null)) {
            // GetManifestResourceStream returns null when no resource has that name; the stream is
            // passed with a byte array and GetResourceName to StreamTransformer.alo, and the
            // result is cached for this thread.
            ResourceStreamProvider.resourceStream = StreamTransformer.alo(typeof(ResourceStreamProvider).Assembly.GetManifestResourceStream("45f4e01ca6f047f1b7d36113e33ac9e8"), new System.Byte[] {
                    0 /* KEY_PLACEHOLDER */}, ResourceStreamProvider.GetResourceName());
        }
        return ResourceStreamProvider.resourceStream;
    }
    
    /// <summary>
    /// Passes the invoker wrapped in a one-element argument array together with the stream and a
    /// decoded string.
    /// </summary>
    internal static void InvokeInitializer(Invoker invoker) {
        object[] args = new object[1] {invoker};
        ResourceStreamProvider.GetServiceHandle().ue(ResourceStreamProvider.OpenResourceStream(), StringDecoder.Decode(871567389), args);
    }

    /// <summary>
    /// Synchronized on a static method locks on the type, so only one thread can create the
    /// container. The lock is re-entrant: when InvokeInitializer calls back in on the same thread,
    /// services is already set, created stays false, and no second initialization runs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public static Invoker GetServiceHandle() {
        bool created = default;
        if ((ResourceStreamProvider.services == null)) {
            ResourceStreamProvider.services = new ServiceContainer();
            created = true;
        }
        // Every call returns a new Invoker, all of them wrapping the one shared container.
        Invoker invoker = new Invoker(ResourceStreamProvider.services);
        if (created) {
            ResourceStreamProvider.InvokeInitializer(invoker);
        }
        return invoker;
    }
}

#pragma warning restore 1591
