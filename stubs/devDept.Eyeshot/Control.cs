// Stand-in for the CAD library's workspace controls (devDept.Eyeshot.Control): a plain UserControl that
// keeps the scene's entities, blocks, labels and viewports; rendering is not rebuilt (nothing is drawn
// but the control's background), screen/world mapping is a plain top view scaled 1:1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public enum actionType { None, SelectByPick, SelectByBox, SelectVisibleByPick, SelectVisibleByPickBox, SelectVisibleWindow, SelectVisibleWindowCrossing, SelectVisibleByPickLabel, SelectByPickLabels, SelectVisibleByPickAdvanced, RectangleZoom, Zoom, Pan, Rotate }
    public enum selectionFilterType { Default, Entity, Face, Edge, Vertex, Curve, Point, SketchCurve }
    public enum rendererType { OpenGL, Direct3D, Native }
    public enum viewType { Top, Bottom, Front, Rear, Left, Right, Isometric, Trimetric, Dimetric }
    public enum projectionType { Perspective, Parallel }
    public enum viewportLayoutType { SingleViewport, TwoViewportsVertical, TwoViewportsHorizontal, ThreeViewports, FourViewports, Stacked }
    public enum importFormats { All }
    public interface IWorkspaceInternal { void SuspendUpdate(bool value); }
    public class EyeshotCollection<T> : List<T> { }
    public enum exportFormats { All }

    /// <summary>Entities of a scene or block, in insertion order.</summary>
    public class EntityList : List<Entity>
    {
        public void Add(Entity e, string layerName) { e.LayerName = layerName; Add(e); }
        public void Add(Entity e, Color color) { e.Color = color; e.ColorMethod = colorMethodType.byEntity; Add(e); }
        public void ClearSelection() { foreach (var e in this) e.Selected = false; }
        public void DeleteSelected() => RemoveAll(e => e.Selected);
        public void Regen() { foreach (var e in this) e.Regen(0.1); }
        public void Regen(RegenParams data) { foreach (var e in this) e.Regen(data?.Deviation ?? 0.1); }
        public Point3D BoxMin { get; private set; }
        public Point3D BoxMax { get; private set; }
        public void UpdateBoundingBox()
        {
            var pts = this.Where(e => e.Visible).SelectMany(e => e.Vertices).ToArray();
            BoxMin = pts.Length == 0 ? null : new Point3D(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z));
            BoxMax = pts.Length == 0 ? null : new Point3D(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z));
        }
    }

    public class BlockKeyedCollection : List<Block>
    {
        public string RootBlockName = "RootBlock";
        public Block this[string name] => this.First(b => b.Name == name);
        public bool Contains(string name) => this.Any(b => b.Name == name);
    }

    public class Layer
    {
        public string Name; public Color Color; public float LineWeight = 1;
        public Layer(string name, Color color) { Name = name; Color = color; }
    }

    public class LayerKeyedCollection : List<Layer>
    {
        public void Add(string name, Color color) => Add(new Layer(name, color));
    }

    public class LineType
    {
        public string Name; public float[] Pattern;
        public LineType(string name, float[] pattern) { Name = name; Pattern = pattern; }
    }

    public class Material
    {
        public string Name; public Color Diffuse; public double Young, Poisson, Density;
        public byte[] Texture;
        public Material(string name, Color diffuse) { Name = name; Diffuse = diffuse; }
        public Material(string name, byte[] texture) { Name = name; Texture = texture; }
        public double YieldStrength, TextureLength;
        public linearUnitsType LinearUnits;
        // Common engineering values: Young's modulus and yield strength in MPa, density in kg/m3.
        public static Material Aluminium => new Material("Aluminium", Color.Silver) { Young = 70000, Poisson = 0.33, Density = 2700, YieldStrength = 95 };
        public static Material Copper => new Material("Copper", Color.Chocolate) { Young = 110000, Poisson = 0.34, Density = 8960, YieldStrength = 70 };
        public static Material PolishedBronze => new Material("PolishedBronze", Color.Goldenrod) { Young = 100000, Poisson = 0.34, Density = 8800, YieldStrength = 125 };
        public static Material Steel => new Material("Steel", Color.SlateGray) { Young = 200000, Poisson = 0.3, Density = 7850, YieldStrength = 250 };
    }

    public class MaterialCollection : List<Material>
    {
        public Material this[string name] => this.First(m => m.Name == name);
    }

    /// <summary>What a design keeps: entities, layers, line types, blocks and materials.</summary>
    public class DesignDocument
    {
        public EntityList Entities = new EntityList();
        public LayerKeyedCollection Layers = new LayerKeyedCollection { new Layer("Default", Color.Black) };
        public List<LineType> LineTypes = new List<LineType>();
        public BlockKeyedCollection Blocks;
        /// <summary>The root block holds the document's top-level entities.</summary>
        public DesignDocument() { Blocks = new BlockKeyedCollection { new Block("RootBlock") { Entities = Entities } }; }
        public MaterialCollection Materials = new MaterialCollection();
    }

    public class BoundingBox
    {
        public Point3D Min, Max;
        public bool OverrideSceneExtents;
    }

    public class Camera : ICloneable
    {
        public projectionType ProjectionMode;
        public object Clone() => MemberwiseClone();
    }

    /// <summary>Drawing parameters of the dimension previews.</summary>
    public class DimensionPreviewDrawParams
    {
        public Color Color; public float LineSize = 1; public double WidthFactor = 1;
        public DimensionPreviewDrawParams(Color color) { Color = color; }
    }
}

namespace devDept.Eyeshot
{
    /// <summary>An item under the mouse: the entity and, for sub items, the face/edge/vertex index.</summary>
    public class SelectedItem
    {
        public object Item;
        public IList<BlockReference> Parents = new List<BlockReference>();
        public SelectedItem(object item) { Item = item; }
        public SelectedItem(IList<BlockReference> parents, object item) { Parents = parents; Item = item; }
        public virtual void Select(bool value = true) { if (Item is ISelectableItem s) s.Selected = value; }
    }
    public class SelectedSubItem : SelectedItem
    {
        public int Index;
        public SelectedSubItem(object item, int index) : base(item) { Index = index; }
    }
    public class SelectedFace : SelectedSubItem { public SelectedFace(object item, int index) : base(item, index) { } }
    public class SelectedEdge : SelectedSubItem { public SelectedEdge(object item, int index) : base(item, index) { } }
    public class SelectedVertex : SelectedSubItem { public SelectedVertex(object item, int index) : base(item, index) { } }
    public class SelectedSketchCurve : SelectedSubItem { public SelectedSketchCurve(object item, int index) : base(item, index) { } }

    public class SelectionChangedEventArgs : EventArgs
    {
        public List<SelectedItem> AddedItems, RemovedItems;
        public SelectionChangedEventArgs(List<SelectedItem> added, List<SelectedItem> removed) { AddedItems = added; RemovedItems = removed; }
    }
}

namespace devDept.Eyeshot.Control
{
    public enum waitCursorType { Automatic, Disabled }

    public class DrawSceneParams { }


    public interface IUserInterfaceElement { Rectangle GetBounds(Viewport viewport); }

    public abstract class UserInterfaceBase : IUserInterfaceElement
    {
        public bool Visible { get; set; } = true;
        public virtual Rectangle GetBounds(Viewport viewport) => new Rectangle(System.Drawing.Point.Empty, viewport?.Size ?? System.Drawing.Size.Empty);
    }

    public class Grid : UserInterfaceBase { public double Step = 10; public Grid() { } }
    public class OriginSymbol : UserInterfaceBase { public static OriginSymbol GetDefaultOriginSymbol() => new OriginSymbol(); }
    public class CoordinateSystemIcon : UserInterfaceBase { }
    public class ViewCubeIcon : UserInterfaceBase { }
    public class ScaleBar : UserInterfaceBase { }
    public class Legend : UserInterfaceBase
    {
        public string Subtitle;
        public double Min, Max;
        public Legend() { }
    }
    /// <summary>Values counted in bins: each bin is (low, high, count).</summary>
    public class HistogramData
    {
        public double Min, Max; public (double, double, int)[] Bins;
        public HistogramData(double[] values, int binCount)
        {
            Min = values.Length == 0 ? 0 : values.Min(); Max = values.Length == 0 ? 0 : values.Max();
            var w = (Max - Min) / Math.Max(1, binCount);
            Bins = Enumerable.Range(0, binCount).Select(i => (Min + i * w, Min + (i + 1) * w,
                values.Count(v => w == 0 ? i == 0 : (v >= Min + i * w && (v < Min + (i + 1) * w || i == binCount - 1))))).ToArray();
        }
    }
    public class Histogram : UserInterfaceBase
    {
        public HistogramData Data;
        public string Title, ValuesFormatString;
        public Histogram() { }
        public Histogram(HistogramData histogram, int decimalsCount, float titleFontSize, string title, Color barsColor, Color barsOutlineColor,
            Color minMaxLinesColor, Color limitsLinesColor, Color outboundBarsColor, bool showOutBoundsValues, bool showMinMaxValues, bool singleInterval, string valuesFormatString)
        { Data = histogram; Title = title; ValuesFormatString = valuesFormatString; }
        public static Histogram DefaultHistogram => new Histogram { Visible = false };
    }
    public class ProgressBar : UserInterfaceBase
    {
        public int ViewportIndex; public int Value; public string Text;
    }

    public class ToolBarButton
    {
        public string Name; public bool Enabled = true, Visible = true;
        public ToolBarButton() { }
        public ToolBarButton(string name) { Name = name; }
    }
    public class DefaultToolBarButton : ToolBarButton { public DefaultToolBarButton() { } public DefaultToolBarButton(string name) : base(name) { } }
    public class ToolBarButtonList : List<ToolBarButton>
    {
        public ToolBar ParentToolBar;
        public ToolBarButtonList(ToolBar parent) { ParentToolBar = parent; }
    }
    public class ToolBar : UserInterfaceBase
    {
        public ToolBarButtonList Buttons;
        public Rectangle Bounds;
        public ToolBar() { Buttons = new ToolBarButtonList(this); }
        public bool Contains(System.Drawing.Point p) => Visible && Bounds.Contains(p);
        public static ToolBar GetDefaultToolBar()
        {
            var t = new ToolBar();
            foreach (var n in new[] { "Home", "Magnifying glass", "Zoom window", "Zoom", "Pan", "Rotate", "Zoom fit" }) t.Buttons.Add(new DefaultToolBarButton(n));
            return t;
        }
    }

    /// <summary>One view of the workspace with its overlays.</summary>
    public class Viewport : UserInterfaceBase
    {
        public ToolBar[] ToolBars = { ToolBar.GetDefaultToolBar() };
        public OriginSymbol[] OriginSymbols = { OriginSymbol.GetDefaultOriginSymbol() };
        public Legend[] Legends = { new Legend { Visible = false } };
        public Grid[] Grids = { new Grid() };
        public ScaleBar ScaleBar = new ScaleBar();
        public Histogram Histogram = Histogram.DefaultHistogram;
        public CoordinateSystemIcon CoordinateSystemIcon = new CoordinateSystemIcon();
        public ViewCubeIcon ViewCubeIcon = new ViewCubeIcon();
        public Camera Camera = new Camera();
        public viewType InitialView = viewType.Trimetric;
        public System.Drawing.Size Size;
        public System.Drawing.Point Location;
        public Labels.LabelList Labels { get; set; }
        public Viewport() { Labels = new Labels.LabelList(this); }
        public override Rectangle GetBounds(Viewport viewport) => new Rectangle(Location, Size);
        public void ZoomFit(int margin = 0) { }
    }

    public class ViewportList : CollectionBase
    {
        public Viewport this[int index] { get => (Viewport)List[index]; set => List[index] = value; }
        public int Add(Viewport v) => List.Add(v);
    }

    /// <summary>Base of the library's workspace controls.</summary>
    public class Workspace : UserControl
    {
        public ProgressBar ProgressBar { get; set; } = new ProgressBar();
        public BlockKeyedCollection Blocks => Document.Blocks;
        public Legend Legend => ActiveViewport.Legends[0];
        internal DesignDocument Document = new DesignDocument();
        public ViewportList Viewports { get; set; } = new ViewportList();
        public int ActiveViewportIndex { get; set; }
        public Viewport ActiveViewport => Viewports.Count == 0 ? DefaultViewport : Viewports[Math.Min(ActiveViewportIndex, Viewports.Count - 1)];
        readonly Viewport DefaultViewport = new Viewport();
        public viewportLayoutType LayoutMode { get; set; } = viewportLayoutType.SingleViewport;

        /// <summary>Name and version of the library assembly.</summary>
        public static void GetAssembly(out string title, out string company, out string copyright, out Version version)
        {
            var a = typeof(Workspace).Assembly.GetName();
            title = a.Name; company = string.Empty; copyright = string.Empty; version = a.Version;
        }
    }
}
