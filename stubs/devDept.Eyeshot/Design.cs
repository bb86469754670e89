// Stand-in for the CAD library's Design control and its Manufacture and Simulation kinds. The scene is
// kept (entities, blocks, labels, selection); rendering is not rebuilt: the screen mapping is a plain top
// view (world X right, Y up, 1 unit = 1 pixel, origin at the control's centre).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot.Control
{
    public class Design : Workspace, IWorkspaceInternal
    {
        public Design() { Viewports.Add(new Viewport()); }

        public EntityList Entities => Document.Entities;
        public EntityList TempEntities { get; } = new EntityList();
        public LabelList Labels => ActiveViewport.Labels;
        public MaterialCollection Materials => Document.Materials;
        public actionType ActionMode { get; set; }
        public selectionFilterType SelectionFilterMode { get; set; } = selectionFilterType.Entity;
        public waitCursorType WaitCursorMode { get; set; }
        public Camera Camera => ActiveViewport.Camera;
        public Grid Grid => ActiveViewport.Grids[0];
        public OriginSymbol OriginSymbol => ActiveViewport.OriginSymbols[0];
        public ToolBar ToolBar => ActiveViewport.ToolBars[0];
        public BoundingBox BoundingBox { get; } = new BoundingBox();
        public RenderContextBase RenderContext { get; } = new RenderContextBase();
        public int PickBoxSize { get; set; } = 8;
        public bool MultipleSelection { get; set; } = true;
        public SketchEntity CurrentSketch { get; set; }
        Block _currentBlock;
        /// <summary>The block of the current block reference, the root block when there is none.</summary>
        public Block CurrentBlock => _currentBlock ?? RootBlock;
        public BlockReference CurrentBlockReference { get; private set; }
        /// <summary>The current block reference's transformation; null at the root.</summary>
        public Transformation CurrentTransformation { get; private set; }
        public BlockReference[] Parents { get; private set; } = new BlockReference[0];
        public Block RootBlock => Blocks.Contains(Blocks.RootBlockName) ? Blocks[Blocks.RootBlockName] : null;

        public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
        public event SelectionChangedEventHandler SelectionChanged;
        protected virtual void OnSelectionChanged(SelectionChangedEventArgs e) => SelectionChanged?.Invoke(this, e);

        public bool IsDesignMode() => DesignMode || (Site?.DesignMode ?? false);
        public void LoadDocument(DesignDocument doc) { Document = doc; }
        public virtual void Clear() { Entities.Clear(); TempEntities.Clear(); Labels.Clear(); CurrentSketch = null; }

        // Rendering is not rebuilt: these keep the control's state and repaint the background.
        protected virtual void DrawOverlay(DrawSceneParams data) { }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); DrawOverlay(new DrawSceneParams()); }
        public void PaintBackBuffer() { }
        public void SwapBuffers() { }
        /// <summary>
        /// Does nothing in this stub; Eyeshot's SetView moves the camera to the given standard
        /// view.
        /// </summary>
        public void SetView(viewType view) { }
        /// <summary>
        /// Does nothing in this stub; Eyeshot's ZoomFit moves the camera so the scene fits the
        /// viewport.
        /// </summary>
        public void ZoomFit() { }
        public void UpdateVisibleSelection() { }
        public double GetVisualRefinement() => 0.1;
        public void SetCursor(Cursor c) { Cursor = c; }

        public void UpdateBoundingBox()
        {
            Entities.UpdateBoundingBox();
            if (!BoundingBox.OverrideSceneExtents) { BoundingBox.Min = Entities.BoxMin; BoundingBox.Max = Entities.BoxMax; }
        }

        /// <summary>Makes the block reference current (the scene shows its block), or the root when null.</summary>
        public void SetCurrent(BlockReference br, bool keepSelection = false)
        {
            CurrentBlockReference = br;
            _currentBlock = br == null ? null : Blocks[br.BlockName];
            CurrentTransformation = br == null ? null : (Transformation)br.Transformation.Clone();
            Parents = br == null ? new BlockReference[0] : new[] { br };
        }

        public Point3D WorldToScreen(Point3D p) => new Point3D(Width / 2.0 + p.X, Height / 2.0 - p.Y, 0);
        public Point3D[] WorldToScreen(Point3D[] pts) => pts.Select(WorldToScreen).ToArray();

        /// <summary>Intersects the view ray through the screen point (a top view: along -Z) with the plane.</summary>
        public bool ScreenToPlane(System.Drawing.Point screen, Plane plane, out Point3D world)
        {
            double x = screen.X - Width / 2.0, y = Height / 2.0 - screen.Y;
            var n = plane.AxisZ;
            world = null;
            if (Math.Abs(n.Z) < 1e-12) return false;
            var z = plane.Origin.Z - (n.X * (x - plane.Origin.X) + n.Y * (y - plane.Origin.Y)) / n.Z;
            world = new Point3D(x, y, z);
            return true;
        }

        double ScreenDistance(Entity e, System.Drawing.Point p)
        {
            e.Regen(0.1);
            var pts = WorldToScreen(e.Vertices.Length > 0 ? e.Vertices : new Point3D[0]);
            if (pts.Length == 0) return double.MaxValue;
            if (pts.Length == 1) return pts[0].DistanceTo(new Point3D(p.X, p.Y, 0));
            double best = double.MaxValue;
            for (int i = 1; i < pts.Length; i++)
                { var s = new Segment2D(pts[i - 1], pts[i]); best = Math.Min(best, s.PointAt(s.ClosestPointTo(new Point2D(p.X, p.Y))).DistanceTo(new Point2D(p.X, p.Y))); }
            return best;
        }

        /// <summary>The nearest visible, selectable entity within the pick box; the sketch in edit is picked by its curves.</summary>
        public SelectedItem GetItemUnderMouseCursor(System.Drawing.Point p, bool firstOnly = false)
        {
            var hit = Entities.Concat(TempEntities).Where(e => e.Visible && e.Selectable && e != CurrentSketch)
                .Select(e => (e, d: ScreenDistance(e, p))).Where(x => x.d <= PickBoxSize / 2.0).OrderBy(x => x.d).FirstOrDefault();
            return hit.e == null ? null : new SelectedItem(hit.e);
        }

        /// <summary>Indices of the given entities that cross the screen rectangle (a point or segment of the tessellation inside it).</summary>
        public bool GetCrossingEntities(Rectangle r, IList<Entity> entities, bool firstOnly, out int[] indices)
        {
            var res = new List<int>();
            var box = new[] { new Point2D(r.Left, r.Top), new Point2D(r.Right, r.Top), new Point2D(r.Right, r.Bottom), new Point2D(r.Left, r.Bottom) };
            for (int i = 0; i < entities.Count && !(firstOnly && res.Count > 0); i++)
            {
                var e = entities[i]; e.Regen(0.1);
                if (!e.Visible) continue;
                var pts = WorldToScreen(e.Vertices);
                bool inside = pts.Any(s => r.Contains((int)s.X, (int)s.Y));
                for (int k = 1; k < pts.Length && !inside; k++)
                    for (int j = 0; j < 4 && !inside; j++)
                        inside = Segment2D.IntersectionLine(new Segment2D(pts[k - 1], pts[k]), new Segment2D(box[j], box[(j + 1) % 4]), out var x)
                            && OnSegment(pts[k - 1], pts[k], x) && OnSegment(box[j], box[(j + 1) % 4], x);
                if (inside) res.Add(i);
            }
            indices = res.ToArray();
            return indices.Length > 0;
        }
        static bool OnSegment(Point2D a, Point2D b, Point2D p) => p.X >= Math.Min(a.X, b.X) - 1e-9 && p.X <= Math.Max(a.X, b.X) + 1e-9 && p.Y >= Math.Min(a.Y, b.Y) - 1e-9 && p.Y <= Math.Max(a.Y, b.Y) + 1e-9;

        /// <summary>Index of the label at the screen point, -1 when none.</summary>
        public int GetLabelUnderMouseCursor(System.Drawing.Point p, bool selectable = false)
        {
            for (int i = 0; i < Labels.Count; i++)
            {
                var l = Labels[i];
                if (l.Visible && l.Position != null && WorldToScreen(l.Position).DistanceTo(new Point3D(p.X, p.Y, 0)) <= PickBoxSize) return i;
            }
            return -1;
        }

        protected override void OnHandleCreated(EventArgs e) => base.OnHandleCreated(e);

        /// <summary>
        /// In the pick-selection modes a left click selects what is under the mouse (Ctrl toggles and keeps
        /// the rest), clears the rest, and raises SelectionChanged. With the sketch-curve filter the pick is
        /// a curve of a sketch entity.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || !(ActionMode == actionType.SelectByPick || ActionMode == actionType.SelectVisibleByPick
                || ActionMode == actionType.SelectVisibleByPickAdvanced || ActionMode == actionType.SelectVisibleByPickBox)) return;
            bool ctrl = (ModifierKeys & Keys.Control) == Keys.Control;
            SelectedItem hit = SelectionFilterMode == selectionFilterType.SketchCurve ? PickSketchCurve(e.Location) : GetItemUnderMouseCursor(e.Location);
            var added = new List<SelectedItem>(); var removed = new List<SelectedItem>();
            if (!ctrl)
                foreach (var en in Entities.Where(en => en.Selected && (hit == null || en != hit.Item)).ToList())
                { en.Selected = false; removed.Add(new SelectedItem(en)); }
            if (hit != null)
            {
                var target = hit is SelectedSubItem ? null : hit.Item as Entity;
                if (ctrl && target != null && target.Selected) { target.Selected = false; removed.Add(hit); }
                else { hit.Select(true); added.Add(hit); }
            }
            if (added.Count + removed.Count > 0) OnSelectionChanged(new SelectionChangedEventArgs(added, removed));
        }

        SelectedItem PickSketchCurve(System.Drawing.Point p)
        {
            var best = (d: double.MaxValue, s: (SketchEntity)null, i: -1);
            foreach (var se in Entities.OfType<SketchEntity>())
            {
                var curves = se.CurveList;
                for (int i = 0; i < curves.Count; i++)
                {
                    var d = ScreenDistance((Entity)curves[i], p);
                    if (d < best.d) best = (d, se, i);
                }
            }
            return best.s != null && best.d <= PickBoxSize / 2.0 ? new SelectedSketchCurve(best.s, best.i) : null;
        }

        // Designer side (used by the workspace visual editor).
        public void InitializeViewports() { if (Viewports.Count == 0) Viewports.Add(new Viewport()); }
        public void UpdateDesignModeScene() => Invalidate();
        public void UpdateUserInterfaceElements() => Invalidate();
        public void UpdateViewportsSizeAndLocation()
        {
            for (int i = 0; i < Viewports.Count; i++)
            {
                var w = LayoutMode == viewportLayoutType.SingleViewport || Viewports.Count == 1 ? Width : Width / 2;
                var h = Viewports.Count > 2 ? Height / 2 : Height;
                Viewports[i].Size = new System.Drawing.Size(w, h);
                Viewports[i].Location = new System.Drawing.Point(i % 2 * w, i / 2 * h);
            }
        }
        protected virtual viewportLayoutType GetDefaultLayoutMode() => viewportLayoutType.SingleViewport;
        bool _suspended;
        public void SuspendUpdate(bool value) => _suspended = value;
    }
}
