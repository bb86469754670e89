// Stand-in for the sketch entity, dimensions and the constraint solver of the CAD library.
// Constraints are recorded with their entities and values; solving is kernel work and keeps the
// geometry as drawn (Solve reports success).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using devDept.Geometry;
using devDept.Geometry.ConstraintSolver;

namespace devDept.Eyeshot.Entities
{
    public enum elementPositionType { alwaysInside, alwaysOutside, auto }

    public class Dimension : Entity
    {
        public Plane Plane;
        public double TextHeight;
        public elementPositionType ArrowsLocation;
        public bool TrimLeader;
        public double CenterMarkSize;
        protected Dimension(Plane plane, double textHeight) { Plane = plane; TextHeight = textHeight; }
    }

    public class LinearDim : Dimension
    {
        public Point3D ExtLine1, ExtLine2, DimLinePosition;
        public LinearDim(Plane plane, Point2D p1, Point2D p2, Point2D location, double textHeight) : base(plane, textHeight)
        { ExtLine1 = plane.PointAt(p1); ExtLine2 = plane.PointAt(p2); DimLinePosition = plane.PointAt(location); Vertices = new[] { ExtLine1, ExtLine2, DimLinePosition }; }
        public LinearDim(Plane plane, Point3D p1, Point3D p2, Point3D location, double textHeight) : base(plane, textHeight)
        { ExtLine1 = p1; ExtLine2 = p2; DimLinePosition = location; Vertices = new[] { p1, p2, location }; }
    }

    public class RadialDim : Dimension
    {
        public Arc Arc;
        public RadialDim(Arc arc, Point2D location, double textHeight) : base(arc.Plane, textHeight)
        { Arc = arc; Vertices = new[] { arc.Center, arc.Plane.PointAt(location) }; }
    }

    public class DiametricDim : RadialDim
    {
        public DiametricDim(Arc arc, Point2D location, double textHeight) : base(arc, location, textHeight) { }
    }

    public class AngularDim : Dimension
    {
        public AngularDim(Plane plane, Point3D center, Point3D p1, Point3D p2, Point3D location, double textHeight) : base(plane, textHeight)
        { Vertices = new[] { center, p1, p2, location }; }
    }

    /// <summary>The sketch entity: a drawing plane, its curves and the constraints set on them.</summary>
    public class SketchEntity : Entity
    {
        public enum zoomFitType { None, Fit, FitSketch }

        public class CameraSettings : ICloneable
        {
            public bool SetView, Animate;
            public zoomFitType ZoomFit;
            public double Padding;
            public object Camera;
            public int ViewportIndex;
            public Brep Brep;
            public int FaceIndex = -1;
            public CameraSettings(bool setView, zoomFitType zoomFit, bool animate, double padding, object camera, int viewportIndex)
            { SetView = setView; ZoomFit = zoomFit; Animate = animate; Padding = padding; Camera = camera; ViewportIndex = viewportIndex; }
            public object Clone() => MemberwiseClone();
        }

        public static Color DimensionsColor = Color.FromArgb(0, 0, 200);
        public static Color DimensionsReferenceColor = Color.Gray;
        public static float CurvesThickness = 2, PointsThickness = 6;

        public Plane Plane;
        public Plane DrawingPlane;
        public Sketch Sketch;
        public regenType RegenMode = regenType.SolveConstrainsAndSynchSketchEntity;
        public List<Entity> Entities { get; } = new List<Entity>();
        readonly List<SketchConstraint> _constraints = new List<SketchConstraint>();
        readonly List<VisualConstraint> _visual = new List<VisualConstraint>();
        readonly HashSet<Entity> _construction = new HashSet<Entity>();
        internal Control.Design _design;

        public SketchEntity(Plane plane) { Plane = (Plane)plane.Clone(); DrawingPlane = (Plane)plane.Clone(); Sketch = new Sketch(); }
        /// <summary>A sketch entity on XY showing the solver sketch's items.</summary>
        public SketchEntity(Sketch sketch) : this(Plane.XY)
        {
            Sketch = sketch;
            foreach (var item in sketch.Entities) Entities.Add((Entity)item.GetGeometricEntity());
        }

        public IList<ICurve> CurveList => Entities.OfType<ICurve>().Where(c => !(c is Point)).ToList();
        public IReadOnlyList<SketchConstraint> Constraints => _constraints;

        /// <summary>Degrees of freedom left: each entity's own freedoms less those the constraints take.</summary>
        public int DOF => Math.Max(0, Entities.Sum(DofOf) - _constraints.Sum(c => c.Removes));
        static int DofOf(Entity e) => e is Point ? 2 : e is Line ? 4 : e is Circle ? 3 : e is Arc ? 5 : e is Ellipse ? 5 : e is EllipticalArc ? 7 : e is Curve c ? 2 * c.ControlPoints.Length : 0;

        T Add<T>(T e) where T : Entity { Entities.Add(e); _design?.Entities.Add(e); return e; }
        public Line AddLine(Point2D start, Point2D end) => Add(new Line(DrawingPlane, start, end));
        public Line AddLine(Line l) => Add(l);
        public Arc AddArc(Arc a) => Add(a);
        public Circle AddCircle(Point2D center, Point2D onCircle) => Add(new Circle(DrawingPlane, center, center.DistanceTo(onCircle)));
        public Circle AddCircle(Circle c) => Add(c);
        public Point AddPoint(Point2D p) => Add(new Point(DrawingPlane, p));
        public Ellipse AddEllipse(Point2D center, double width, double height) => Add(new Ellipse(DrawingPlane, center, width, height));
        public EllipticalArc AddEllipticalArc(EllipticalArc a) => Add(a);
        /// <summary>One curve for each pair of consecutive points.</summary>
        public Curve[] AddSpline(IList<Point2D> points)
            => Enumerable.Range(0, Math.Max(0, points.Count - 1)).Select(i => Add(new Curve(3, Curve.P4(new[] { DrawingPlane.PointAt(points[i]), DrawingPlane.PointAt(points[i + 1]) })))).ToArray();
        public Curve AddSketchSplineFromCurveEntity(Curve c) => Add(c);
        public Entity AddEntity(Entity e) => Add(e);
        public Line[] AddRectangle(double x, double y, double width, double height, double angle, bool centered)
        {
            if (centered) { x -= width / 2; y -= height / 2; }
            var pts = new[] { new Point2D(x, y), new Point2D(x + width, y), new Point2D(x + width, y + height), new Point2D(x, y + height) };
            var lines = Enumerable.Range(0, 4).Select(i => AddLine(pts[i], pts[(i + 1) % 4])).ToArray();
            for (int i = 0; i < 4; i++) CreateJoinConstraint(EndPoint(lines[i]), StartPoint(lines[(i + 1) % 4]));
            return lines;
        }
        public Line[] AddPolygon(Point2D center, double radius, int sides, out Point firstPoint, out Point lastPoint, double angle = 0)
        {
            var pts = Enumerable.Range(0, sides).Select(i => new Point2D(center.X + radius * Math.Cos(angle + 2 * Math.PI * i / sides), center.Y + radius * Math.Sin(angle + 2 * Math.PI * i / sides))).ToArray();
            var lines = Enumerable.Range(0, sides).Select(i => AddLine(pts[i], pts[(i + 1) % sides])).ToArray();
            for (int i = 0; i < sides; i++) CreateJoinConstraint(EndPoint(lines[i]), StartPoint(lines[(i + 1) % sides]));
            firstPoint = AddPoint(center); lastPoint = StartPoint(lines[0]);
            return lines;
        }
        /// <summary>Slot from (x, y) along angle: [0] and [2] the side lines, [1] the end circle at the far end, [3] the one at (x, y).</summary>
        public Entity[] AddSlot(double x, double y, double length, double radius, double angle = 0)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle), nx = -s * radius, ny = c * radius, ex = x + c * length, ey = y + s * length;
            return new Entity[] {
                AddLine(new Point2D(x - nx, y - ny), new Point2D(ex - nx, ey - ny)), AddCircle(new Circle(DrawingPlane, new Point2D(ex, ey), radius)),
                AddLine(new Point2D(ex + nx, ey + ny), new Point2D(x + nx, y + ny)), AddCircle(new Circle(DrawingPlane, new Point2D(x, y), radius)) };
        }
        public Entity[] AddCircularSlot(double cx, double cy, double startAngle, double angle, double radius, double slotRadius)
            => CompositeCurve.CreateCircularSlot(DrawingPlane, cx, cy, startAngle, angle, radius, slotRadius).Explode().Select(AddEntity).ToArray();
        public Arc AddFillet(ICurve c1, ICurve c2, bool flip1, bool flip2, double radius) { Curve.Fillet(c1, c2, radius, flip1, flip2, true, true, out var a); return a == null ? null : AddArc(a); }
        public Line AddChamfer(ICurve c1, ICurve c2, bool flip1, bool flip2, double distance) { Curve.Chamfer(c1, c2, distance, flip1, flip2, true, true, out var l); return l == null ? null : AddLine(l); }

        public Point StartPoint(Entity curve) => new Point(((ICurve)curve).StartPoint) { EntityData = curve };
        public Point EndPoint(Entity curve) => new Point(((ICurve)curve).EndPoint) { EntityData = curve };
        public Point CenterPoint(Entity curve) => new Point(curve is Arc a ? a.Center : ((EllipticalArc)curve).Center) { EntityData = curve };

        SketchConstraint Record(string kind, int removes, double value, bool reference, params Entity[] entities)
        {
            var c = new SketchConstraint(kind, removes, value, reference, entities.Where(e => e != null).ToArray());
            _constraints.Add(c);
            return c;
        }
        public SketchConstraint CreateJoinConstraint(Entity a, Entity b) => Record("Join", 2, 0, false, a, b);
        public SketchConstraint CreateHorizontalConstraint(Entity a, Entity b = null) => Record("Horizontal", 1, 0, false, a, b);
        public SketchConstraint CreateVerticalConstraint(Entity a, Entity b = null) => Record("Vertical", 1, 0, false, a, b);
        public SketchConstraint CreatePointFixedConstraint(Point p) => Record("Fixed", 2, 0, false, p);
        public SketchConstraint CreateMidPointConstraint(Point p, Entity e) => Record("MidPoint", 2, 0, false, p, e);
        public SketchConstraint CreateParallelLinesConstraint(Line a, Line b) => Record("Parallel", 1, 0, false, a, b);
        public SketchConstraint CreatePerpendicularConstraint(Line a, Line b) => Record("Perpendicular", 1, 0, false, a, b);
        public SketchConstraint CreateCollinearConstraint(Line a, Line b) => Record("Collinear", 2, 0, false, a, b);
        public SketchConstraint CreateCollinearPointsConstraint(Point a, Point b, Point c) => Record("CollinearPoints", 1, 0, false, a, b, c);
        public SketchConstraint CreateTangentConstraint(Entity a, Entity b) => Record("Tangent", 1, 0, false, a, b);
        public SketchConstraint CreateEqualConstraint(Entity a, Entity b, bool radius) => Record(radius ? "EqualRadius" : "Equal", 1, 0, false, a, b);
        public SketchConstraint CreateMirrorConstraint(Entity a, Entity b, Line axis) => Record("Mirror", 2, 0, false, a, b, axis);
        public ValueVisualConstraint CreateLengthConstraint(Line l, double value, bool reference, Point2D location) => Value("Length", value, reference, l);
        public ValueVisualConstraint CreateDiameterConstraint(Arc c, double value, bool reference, Point2D location) => Value("Diameter", value, reference, c);
        public ValueVisualConstraint CreateConcentricDistanceConstraint(Arc a, Arc b, bool reference) => Value("ConcentricDistance", Math.Abs(a.Radius - b.Radius), reference, a, b);
        public ValueVisualConstraint CreateLinesDistanceConstraint(Line a, Line b, double value, bool reference, Point2D location = null) => Value("LinesDistance", value, reference, a, b);
        public ValueVisualConstraint CreatePointLineDistanceConstraint(Point p, Line l, double value, bool reference, Point2D location) => Value("PointLineDistance", value, reference, p, l);
        public ValueVisualConstraint CreateAlignedPointsDistanceConstraint(Point a, Point b, double value, bool reference, Point2D location) => Value("AlignedDistance", value, reference, a, b);
        public ValueVisualConstraint CreateHorizontalPointsDistanceConstraint(Point a, Point b, double value, bool reference, Point2D location) => Value("HorizontalDistance", value, reference, a, b);
        public ValueVisualConstraint CreateVerticalPointsDistanceConstraint(Point a, Point b, double value, bool reference, Point2D location) => Value("VerticalDistance", value, reference, a, b);
        public ValueVisualConstraint CreateAngleConstraint(Line a, Line b, Point2D location, double value, bool reference) => Angle(value, reference, a, b);
        public ValueVisualConstraint CreateAngleConstraint(Arc arc, double value, bool reference, Point2D location) => Angle(value, reference, arc);
        ValueVisualConstraint Value(string kind, double value, bool reference, params Entity[] entities)
        {
            var v = new ValueVisualConstraint(Record(kind, reference ? 0 : 1, value, reference, entities));
            v.ConstraintDimension.Color = reference ? DimensionsReferenceColor : DimensionsColor;
            _visual.Add(v);
            return v;
        }
        ValueVisualConstraint Angle(double value, bool reference, params Entity[] entities)
        {
            var v = new AngleVisualConstraint(Record("Angle", reference ? 0 : 1, value, reference, entities));
            _visual.Add(v);
            return v;
        }

        public VisualConstraint GetConstraint(Entity e) => _visual.FirstOrDefault(v => v.ConstraintDimension == e || v.Constraint.Entities.Contains(e));
        public void DeleteConstraint(Entity e)
        {
            _visual.RemoveAll(v => v.ConstraintDimension == e || v.Constraint.Entities.Contains(e));
            _constraints.RemoveAll(c => c.Entities.Contains(e));
        }
        public void DeleteConstraint(SketchConstraint c) { _visual.RemoveAll(v => v.Constraint == c); _constraints.Remove(c); }
        public void DeleteEntity(Entity e) { DeleteConstraint(e); Entities.Remove(e); _design?.Entities.Remove(e); }
        public bool IsSketchEntity(Entity e) => Entities.Contains(e);
        public bool IsConstruction(Entity e) => e != null && _construction.Contains(e);
        public void SetConstruction(Entity e, bool value) { if (value) _construction.Add(e); else _construction.Remove(e); }
        public void DisplayConstraintEntities(SketchConstraint c) { foreach (var e in c.Entities) e.Selected = true; }

        Point2D _dragFrom; Entity[] _dragged;
        public void DragStart(Point2D from, Entity[] entities) { _dragFrom = from; _dragged = entities; }
        /// <summary>Moves the dragged entities by the mouse step on the drawing plane (no solving).</summary>
        public void DragTo(Point2D to)
        {
            if (_dragged == null) return;
            var t = new Translation(new Vector3D(DrawingPlane.PointAt(_dragFrom), DrawingPlane.PointAt(to)));
            foreach (var e in _dragged) e.TransformBy(t);
            _dragFrom = to;
        }
        public void DragEnd() { _dragged = null; }
        public void Move(Point p, Point3D to) => p.TransformBy(new Translation(new Vector3D(p.Position, to)));

        /// <summary>Trimming needs the curves' intersections; the stand-in removes the picked curve whole.</summary>
        public bool Trim(System.Drawing.Point location)
        {
            var c = Pick(location);
            if (c == null) return false;
            DeleteEntity(c);
            return true;
        }
        public bool TrimPreview(System.Drawing.Point location, out List<Entity> toDraw)
        {
            var c = Pick(location);
            toDraw = c == null ? new List<Entity>() : new List<Entity> { c };
            return c != null;
        }
        Entity Pick(System.Drawing.Point p)
        {
            if (_design == null) return null;
            var item = _design.GetItemUnderMouseCursor(p, true)?.Item as Entity;
            return item != null && Entities.Contains(item) && item is ICurve && !(item is Point) ? item : null;
        }

        public Region ConvertToRegion() => new Region(CurveList.Where(c => !IsConstruction((Entity)c)).ToList(), (Plane)Plane.Clone());

        public void Edit(Control.Design design, CameraSettings settings)
        {
            _design = design; design.CurrentSketch = this;
            foreach (var e in Entities) if (!design.Entities.Contains(e)) design.Entities.Add(e);
        }
        public void Exit(bool keepChanges, CameraSettings settings)
        {
            if (_design == null) return;
            foreach (var e in Entities) _design.Entities.Remove(e);
            _design.CurrentSketch = null; _design = null;
        }
        /// <summary>Solving is kernel work: the geometry stays as drawn; the view is refreshed.</summary>
        public void UpdateAndInvalidate(bool regen = false) { Sketch.Solve(); _design?.Invalidate(); }
        public override void Regen(double chordalErr) { foreach (var e in Entities) e.Regen(chordalErr); Vertices = Entities.SelectMany(e => e.Vertices).ToArray(); }
        public override void TransformBy(Transformation t) { Plane.TransformBy(t); DrawingPlane.TransformBy(t); foreach (var e in Entities) e.TransformBy(t); }
        public void EnableEdgeSelection() { }
        public void DisableEdgeSelection() { }

        /// <summary>Writes the plane and each entity's points as XML.</summary>
        public void Write(string fileName, System.Xml.Formatting formatting) => Sketch.Write(fileName, formatting, Plane, Entities);
        /// <summary>Projected curves follow their source when the solver runs; the stand-in keeps them as they are.</summary>
        public static void SynchProjectedCurve(SketchEntity sketch, ICurve source, Entity projected, int patchIndex) { }
        public override object Clone()
        {
            var s = new SketchEntity(Plane) { DrawingPlane = (Plane)DrawingPlane.Clone(), Sketch = Sketch };
            s.Entities.AddRange(Entities.Select(e => (Entity)e.Clone()));
            return s;
        }
    }

    public class SketchConstraint
    {
        public string Kind; public int Removes; public double Value; public bool Reference; public Entity[] Entities;
        public SketchConstraint(string kind, int removes, double value, bool reference, Entity[] entities) { Kind = kind; Removes = removes; Value = value; Reference = reference; Entities = entities; }
    }

    public class VisualConstraint
    {
        public SketchConstraint Constraint;
        public Dimension ConstraintDimension;
        public VisualConstraint(SketchConstraint c) { Constraint = c; }
    }

    public class ValueVisualConstraint : VisualConstraint
    {
        public ValueVisualConstraint(SketchConstraint c) : base(c)
        {
            var pts = c.Entities.SelectMany(e => e.Vertices.Length > 0 ? e.Vertices : (e is ICurve ic ? new[] { ic.StartPoint, ic.EndPoint } : new Point3D[0])).ToArray();
            var p1 = pts.FirstOrDefault() ?? Point3D.Origin; var p2 = pts.LastOrDefault() ?? Point3D.Origin;
            ConstraintDimension = c.Entities.FirstOrDefault() is Arc a ? (Dimension)new RadialDim(a, new Point2D(a.Radius, 0), 1) : new LinearDim(Plane.XY, p1, p2, Point3D.MidPoint(p1, p2), 1);
        }
        public double Value { get => Constraint.Value; set => Constraint.Value = value; }
        public bool Reference { get => Constraint.Reference; set => Constraint.Reference = value; }
    }

    public class AngleVisualConstraint : ValueVisualConstraint
    {
        public AngleVisualConstraint(SketchConstraint c) : base(c) { }
    }
}

namespace devDept.Geometry.ConstraintSolver
{
    using System.Xml;
    using devDept.Eyeshot.Entities;

    /// <summary>An item of the solver sketch, in the sketch's 2D coordinates.</summary>
    public abstract class SketchItem
    {
        public bool Construction;
        public abstract ICurve GetGeometricEntity();
    }
    public class SketchPoint : SketchItem
    {
        public double X, Y;
        public SketchPoint(double x, double y) { X = x; Y = y; }
        public override ICurve GetGeometricEntity() => new Point(X, Y);
    }
    public class SketchLine : SketchItem
    {
        public SketchPoint Start, End;
        public SketchLine(SketchPoint start, SketchPoint end) { Start = start; End = end; }
        public override ICurve GetGeometricEntity() => new Line(Start.X, Start.Y, End.X, End.Y);
    }
    public class SketchCircle : SketchItem
    {
        public SketchPoint Center; public double Radius;
        public SketchCircle(SketchPoint center, double radius) { Center = center; Radius = radius; }
        public override ICurve GetGeometricEntity() => new Circle(Plane.XY, new Point2D(Center.X, Center.Y), Radius);
    }

    /// <summary>The constraint solver's sketch: items and constraints. Solving keeps the drawn geometry.</summary>
    public class Sketch
    {
        public enum SolveResult { Succeeded, Failed, OverConstrained }
        readonly List<SketchItem> _items = new List<SketchItem>();
        public readonly List<(string kind, SketchItem[] items, double value)> Constraints = new List<(string, SketchItem[], double)>();
        public IEnumerable<SketchItem> Entities => _items;
        public SolveResult Solve() => SolveResult.Succeeded;

        T Add<T>(T item) where T : SketchItem { _items.Add(item); return item; }
        SketchPoint P(Point2D p) => Add(new SketchPoint(p.X, p.Y));
        public SketchPoint AddOrigin() => Add(new SketchPoint(0, 0));
        public SketchLine AddAxisX(SketchPoint origin, double length) => Add(new SketchLine(origin, new SketchPoint(origin.X + length, origin.Y)) { Construction = true });
        public SketchLine AddAxisY(SketchPoint origin, double length) => Add(new SketchLine(origin, new SketchPoint(origin.X, origin.Y + length)) { Construction = true });
        /// <summary>Closed polygon: line i runs from point i to point i + 1, the last back to the first.</summary>
        public SketchLine[] AddPolygon(IList<Point2D> points)
        {
            var pts = points.Select(P).ToArray();
            return Enumerable.Range(0, pts.Length).Select(i => Add(new SketchLine(pts[i], pts[(i + 1) % pts.Length]))).ToArray();
        }
        public SketchLine[] AddPolygon(params Point2D[] points) => AddPolygon((IList<Point2D>)points);
        public SketchCircle AddCircle(double x, double y, double radius, bool construction = false) => Add(new SketchCircle(new SketchPoint(x, y), radius) { Construction = construction });
        /// <summary>Slot from (x, y) along angle: [0] and [2] the side lines, [1] the far end circle, [3] the circle at (x, y).</summary>
        public SketchItem[] AddSlot(double x, double y, double length, double radius, double angle, bool construction = false)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle), nx = -s * radius, ny = c * radius, ex = x + c * length, ey = y + s * length;
            return new SketchItem[] {
                Add(new SketchLine(P(new Point2D(x - nx, y - ny)), P(new Point2D(ex - nx, ey - ny)))), AddCircle(ex, ey, radius, construction),
                Add(new SketchLine(P(new Point2D(ex + nx, ey + ny)), P(new Point2D(x + nx, y + ny)))), AddCircle(x, y, radius, construction) };
        }
        void Record(string kind, double value, params SketchItem[] items) => Constraints.Add((kind, items, value));
        public void AddConstraintHorizontal(SketchLine l) => Record("Horizontal", 0, l);
        public void AddConstraintVertical(SketchLine l) => Record("Vertical", 0, l);
        public void AddConstraintCollinear(SketchLine a, SketchLine b) => Record("Collinear", 0, a, b);
        public void AddConstraintLength(SketchLine l) => Record("Length", Math.Sqrt(Math.Pow(l.End.X - l.Start.X, 2) + Math.Pow(l.End.Y - l.Start.Y, 2)), l);
        public void AddConstraintDistance(SketchItem a, SketchItem b) => Record("Distance", double.NaN, a, b);
        public void AddConstraintDistance(SketchItem a, SketchItem b, double value) => Record("Distance", value, a, b);
        public void AddConstraintPointOn(SketchPoint p, SketchItem on) => Record("PointOn", 0, p, on);
        public void AddConstraintConcentric(SketchCircle a, SketchCircle b) => Record("Concentric", 0, a, b);
        public void AddConstraintEqualRadius(SketchCircle a, SketchCircle b) => Record("EqualRadius", 0, a, b);

        static string Fmt(Point3D p) => string.Join(" ", new[] { p.X, p.Y, p.Z }.Select(d => d.ToString("R", System.Globalization.CultureInfo.InvariantCulture)));
        static Point3D Parse(string s) { var d = s.Split(' ').Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray(); return new Point3D(d[0], d[1], d[2]); }

        /// <summary>Writes the plane and, for each entity, its kind and points (in plane coordinates).</summary>
        internal void Write(string fileName, Formatting formatting, Plane plane, IList<Entity> entities)
        {
            var doc = new XmlDocument(); var root = doc.CreateElement("Sketch"); doc.AppendChild(root);
            var pe = doc.CreateElement("Plane");
            foreach (var v in new[] { plane.Origin, plane.AxisX, (Point3D)plane.AxisY }) { var c = doc.CreateElement("P"); c.InnerText = Fmt(v); pe.AppendChild(c); }
            root.AppendChild(pe);
            foreach (var e in entities)
            {
                var el = doc.CreateElement(e is Circle ? "Circle" : e is Line ? "Line" : e is Point ? "Point" : "Path");
                Point3D[] pts;
                if (e is Circle ci) pts = new[] { ci.Center, new Point3D(ci.Radius, 0, 0) };
                else if (e is ICurve cu && e is Line) pts = new[] { cu.StartPoint, cu.EndPoint };
                else { e.Regen(0.1); pts = e.Vertices; }
                foreach (var v in pts) { var p = doc.CreateElement("P"); p.InnerText = Fmt(e is Circle && v != pts[0] ? v : Local(plane, v)); el.AppendChild(p); }
                root.AppendChild(el);
            }
            using (var w = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = formatting == Formatting.Indented })) doc.Save(w);
        }
        static Point3D Local(Plane pl, Point3D p) { var q = pl.Project(p); return new Point3D(q.X, q.Y, 0); }

        /// <summary>Reads a file written by SketchEntity.Write back into items: lines, circles, points, polylines as lines.</summary>
        public void Read(string fileName)
        {
            var doc = new XmlDocument(); doc.Load(fileName);
            foreach (XmlElement el in doc.DocumentElement.ChildNodes)
            {
                var pts = el.ChildNodes.OfType<XmlElement>().Select(c => Parse(c.InnerText)).ToArray();
                switch (el.Name)
                {
                    case "Plane": break;
                    case "Point": P(pts[0]); break;
                    case "Circle": AddCircle(pts[0].X, pts[0].Y, pts[1].X); break;
                    default:
                        for (int i = 1; i < pts.Length; i++) Add(new SketchLine(P(pts[i - 1]), P(pts[i])));
                        break;
                }
            }
        }
    }
}
