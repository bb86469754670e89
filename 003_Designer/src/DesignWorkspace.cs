using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot.Control;

/// <summary>Parameterless notification of the preview controls (viewport selected, layout changed).</summary>
internal delegate void NotifyHandler();

/// <summary>
/// What the visual control designer needs from its preview control. The preview controls
/// (DesignWorkspaceControl, ManufactureWorkspaceControl, SimulationWorkspace) implement the
/// members under their short internal names; DesignWorkspaceNames gives them the names the
/// designer calls.
/// </summary>
internal interface DesignWorkspace
{
    ViewportList __n2e106843698c61b004240af2();
    void __n9656220c1d9a371bff86a61d(ViewportList value);
    devDept.Eyeshot.viewportLayoutType __nb1b96c8017c2e8c6f1617caa();
    Viewport __n78f23e1d8c9d332a658c3ab4();
    int __n1a00161b7979e6bb2aaa05f1();
    void __ne2f4ee563821ad717a8d2d70(int value);
    devDept.Eyeshot.Control.ProgressBar __n5cdf8a1082e50151e551baa7();
    void __nece78f8463367deace972d71(devDept.Eyeshot.Control.ProgressBar value);
    Size __ned58a4bf4d86fce5123bb078();
    void __n73343149eeaea1dfccb26c83(Size value);
    System.Windows.Forms.Control __n4dfbf1d12a1df5ba2cb1cbec();
    void __n4cca918392749a10234100a4(System.Windows.Forms.Control value);
    void __n7e4301e113ae6013b3486771(EventHandler handler);
    void __n1eb5e3290c08c4a81d768303(EventHandler handler);
    void __nfd322cfce2b18292b6f26335(NotifyHandler handler);
    void AddLayoutChangedHandler(NotifyHandler handler);
    void SetSuspendUpdate(bool suspend);

    // Members the preview controls inherit from the workspace control.
    devDept.Eyeshot.viewportLayoutType LayoutMode { get; set; }
    DockStyle Dock { get; set; }
    void Invalidate();
    void UpdateUserInterfaceElements();
    void UpdateViewportsSizeAndLocation();
}

/// <summary>The names the designer calls, mapped onto the preview control's internal names.</summary>
internal static class DesignWorkspaceNames
{
    public static ViewportList GetViewports(this DesignWorkspace w) => w.__n2e106843698c61b004240af2();
    public static devDept.Eyeshot.viewportLayoutType GetAutoLayoutMode(this DesignWorkspace w) => w.__nb1b96c8017c2e8c6f1617caa();
    public static int GetActiveViewportIndex(this DesignWorkspace w) => w.__n1a00161b7979e6bb2aaa05f1();
    public static void SetActiveViewportIndex(this DesignWorkspace w, int value) => w.__ne2f4ee563821ad717a8d2d70(value);
    public static devDept.Eyeshot.Control.ProgressBar GetProgressBar(this DesignWorkspace w) => w.__n5cdf8a1082e50151e551baa7();
    public static Size GetDesignSize(this DesignWorkspace w) => w.__ned58a4bf4d86fce5123bb078();
    public static void SetDesignSize(this DesignWorkspace w, Size value) => w.__n73343149eeaea1dfccb26c83(value);
    public static void SetParentControl(this DesignWorkspace w, System.Windows.Forms.Control value) => w.__n4cca918392749a10234100a4(value);
    public static void AddSizeChangedHandler(this DesignWorkspace w, EventHandler handler) => w.__n7e4301e113ae6013b3486771(handler);
    public static void AddViewportSelectedHandler(this DesignWorkspace w, NotifyHandler handler) => w.__nfd322cfce2b18292b6f26335(handler);
}
