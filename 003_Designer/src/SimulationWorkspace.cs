using System;
using System.Drawing;
using devDept.Eyeshot.Control;

/// <summary>Preview control of the visual control designer for a Simulation workspace.</summary>
[System.ComponentModel.Designer(typeof(devDept.Eyeshot.Designer.DesignControlDesignerGeneric<SimulationWorkspace>))]
internal sealed class SimulationWorkspace : devDept.Eyeshot.Control.Simulation, DesignWorkspace {

    private NotifyHandler viewportsChanged;

    private NotifyHandler layoutChanged;

    public void __nfd322cfce2b18292b6f26335(NotifyHandler handler) => viewportsChanged += handler;

    public void AddLayoutChangedHandler(NotifyHandler handler) => layoutChanged += handler;

    public void SetSuspendUpdate(bool suspend) => ((devDept.Eyeshot.IWorkspaceInternal)this).SuspendUpdate(suspend);

    ViewportList DesignWorkspace.__n2e106843698c61b004240af2() => base.Viewports;

    void DesignWorkspace.__n9656220c1d9a371bff86a61d(ViewportList value) => base.Viewports = value;

    devDept.Eyeshot.viewportLayoutType DesignWorkspace.__nb1b96c8017c2e8c6f1617caa() => base.GetDefaultLayoutMode();

    Viewport DesignWorkspace.__n78f23e1d8c9d332a658c3ab4() => base.ActiveViewport;

    int DesignWorkspace.__n1a00161b7979e6bb2aaa05f1() => base.ActiveViewportIndex;

    void DesignWorkspace.__ne2f4ee563821ad717a8d2d70(int value) => base.ActiveViewportIndex = value;

    devDept.Eyeshot.Control.ProgressBar DesignWorkspace.__n5cdf8a1082e50151e551baa7() => base.ProgressBar;

    void DesignWorkspace.__nece78f8463367deace972d71(devDept.Eyeshot.Control.ProgressBar value) => base.ProgressBar = value;

    Size DesignWorkspace.__ned58a4bf4d86fce5123bb078() => base.Size;

    void DesignWorkspace.__n73343149eeaea1dfccb26c83(Size value) => base.Size = value;

    System.Windows.Forms.Control DesignWorkspace.__n4dfbf1d12a1df5ba2cb1cbec() => base.Parent;

    void DesignWorkspace.__n4cca918392749a10234100a4(System.Windows.Forms.Control value) => base.Parent = value;

    void DesignWorkspace.__n7e4301e113ae6013b3486771(EventHandler handler) => this.SizeChanged += handler;

    void DesignWorkspace.__n1eb5e3290c08c4a81d768303(EventHandler handler) => this.SizeChanged -= handler;
}
