// Stand-in for the sketch entity, dimensions and the constraint solver of the CAD library.
// Constraints are recorded with their entities and values; solving is kernel work and keeps the
// geometry as drawn (Solve reports success).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using Formatting = devDept.Geometry.ConstraintSolver.Formatting;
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
        public double Value => ExtLine1.DistanceTo(ExtLine2);
    }

    public class RadialDim : Dimension
    {
        public Arc Arc;
        public RadialDim(Arc arc, Point2D location, double textHeight) : base(arc.Plane, textHeight)
        { Arc = arc; Vertices = new[] { arc.Center, arc.Plane.PointAt(location) }; }
        public double Value => Arc.Radius;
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
            public CameraSettings(bool setView, zoomFitType zoomFit, bool animate, double padding, object camera, int viewportIndex)
            { SetView = setView; ZoomFit = zoomFit; Animate = animate; Padding = padding; Camera = camera; ViewportIndex = viewportIndex; }
            public object Clone() => MemberwiseClone();
        }

        public static Color DimensionsColor = Color.FromArgb(0, 0, 200);
        public static Color DimensionsReferenceColor = Color.Gray;
        public static float CurvesThickness = 2, PointsThickness = 6;

        public Plane Plane;
        public Plane DrawingPlane;
        public Sketch Sketch = new Sketch();
        public regenType RegenMode = regenType.SolveConstrainsAndSynchSketchEntity;
        readonly HashSet<Entity> _construction = new HashSet<Entity>();
        readonly HashSet<Entity> _hidden = new HashSet<Entity>();
        readonly Dictionary<Entity, Point> _points = new Dictionary<Entity, Point>();
        internal Control.Design _design;

        public SketchEntity(Plane plane) { Plane = (Plane)plane.Clone(); DrawingPlane = (Plane)plane.Clone(); }
        public SketchEntity() : this(Plane.XY) { }

        public List<Entity> Entities => Sketch.Entities;
        public IList<ICurve> CurveList => Entities.OfType<ICurve>().Where(c => !(c is Point)).ToList();

        /// <summary>Degrees of freedom left: each entity's own freedoms less one for each constraint.</summary>
        public int DOF => Math.Max(0, Entities.Sum(DofOf) - Sketch.Constraints.Sum(c => c.Removes));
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
        public Curve AddSpline(IList<Point2D> points) => Add(new Curve(3, Curve.P4(points.Select(DrawingPlane.PointAt))));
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
        public Entity[] AddSlot(double x, double y, double length, double radius, double angle = 0)
            => CompositeCurve.CreateSlot(DrawingPlane, x, y, length, radius, angle).Explode().Select(AddEntity).ToArray();
        public Entity[] AddCircularSlot(Point2D center, double radius, double startAngle, double angle, double slotRadius)
            => CompositeCurve.CreateCircularSlot(DrawingPlane, DrawingPlane.PointAt(center), radius, startAngle, angle, slotRadius).Explode().Select(AddEntity).ToArray();
        public Arc AddFillet(ICurve c1, ICurve c2, bool flip1, bool flip2, double radius) { Curve.Fillet(c1, c2, radius, flip1, flip2, true, true, out var a); return a == null ? null : AddArc(a); }
        public Line AddChamfer(ICurve c1, ICurve c2, bool flip1, bool flip2, double distance) { Curve.Chamfer(c1, c2, distance, flip1, flip2, true, true, out var l); return l == null ? null : AddLine(l); }

        Point PointOf(Entity curve, string which, Func<Point3D> at)
        {
            var key = curve;
            var p = new Point(at()) { EntityData = which };
            return p;
        }
        public Point StartPoint(Entity curve) => PointOf(curve, "start", () => ((ICurve)curve).StartPoint);
        public Point EndPoint(Entity curve) => PointOf(curve, "end", () => ((ICurve)curve).EndPoint);
        public Point CenterPoint(Entity curve) => PointOf(curve, "center", () => curve is Arc a ? a.Center : ((EllipticalArc)curve).Center);

        bool IsHere(Entity e) => e == null || Entities.Contains(e) || e is Point;
        SketchConstraint Record(string kind, int removes, double value, bool reference, params Entity[] entities)
        {
            var c = new SketchConstraint(kind, removes, value, reference, entities.Where(e => e != null).ToArray());
            Sketch.Constraints.Add(c);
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
            var v = new ValueVisualConstraint(Record(kind, reference ? 0 : 1, value, reference, entities)) { };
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
        readonly List<VisualConstraint> _visual = new List<VisualConstraint>();

        public VisualConstraint GetConstraint(Entity e) => _visual.FirstOrDefault(v => v.ConstraintDimension == e || v.Constraint.Entities.Contains(e));
        public void DeleteConstraint(Entity e)
        {
            _visual.RemoveAll(v => v.ConstraintDimension == e);
            Sketch.Constraints.RemoveAll(c => c.Entities.Contains(e));
        }
        public void DeleteConstraint(SketchConstraint c) { _visual.RemoveAll(v => v.Constraint == c); Sketch.Constraints.Remove(c); }
        public void DeleteEntity(Entity e) { DeleteConstraint(e); Entities.Remove(e); _design?.Entities.Remove(e); }
        public bool IsSketchEntity(Entity e) => Entities.Contains(e);
        public bool IsConstruction(Entity e) => e != null && _construction.Contains(e);
        public void SetConstruction(Entity e, bool value) { if (value) _construction.Add(e); else _construction.Remove(e); }
        public bool GetVisibility(Entity e) => !_hidden.Contains(e);
        public void SetVisibility(Entity e, bool value) { if (value) _hidden.Remove(e); else _hidden.Add(e); }
        public void DisplayConstraintEntities(SketchConstraint c) { foreach (var e in c.Entities) e.Selected = true; }

        Point3D _dragFrom; Entity[] _dragged;
        public void DragStart(Point3D from, Entity[] entities) { _dragFrom = from; _dragged = entities; }
        public void DragTo(Point3D to)
        {
            if (_dragged == null) return;
            var t = new Translation(new Vector3D(_dragFrom, to));
            foreach (var e in _dragged) e.TransformBy(t);
            _dragFrom = to;
        }
        public void DragEnd() { _dragged = null; }
        public void Move(Point p, Point3D to) => p.TransformBy(new Translation(new Vector3D(p.Position, to)));
        public void Move(Point p, Point2D to) => Move(p, DrawingPlane.PointAt(to));

        /// <summary>Trim needs the intersections with the other curves; the stand-in removes the picked curve.</summary>
        public bool Trim(Point3D location)
        {
            var c = Pick(location);
            if (c == null) return false;
            DeleteEntity(c);
            return true;
        }
        public bool TrimPreview(Point3D location, out ICurve toDraw) { toDraw = Pick(location) as ICurve; return toDraw != null; }
        Entity Pick(Point3D p) => Entities.OfType<CurveBase>().OrderBy(c => c.ClosestPointTo(p).DistanceTo(p)).FirstOrDefault();

        public Region ConvertToRegion() => new Region(CurveList.Where(c => !IsConstruction((Entity)c)).ToList(), (Plane)Plane.Clone());
        public Region[] ConvertToRegions() => new[] { ConvertToRegion() };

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
        public void UpdateAndInvalidate(bool regen = false) { Sketch.Solve(); _design?.Invalidate(); }
        public override void Regen(double chordalErr) { foreach (var e in Entities) e.Regen(chordalErr); Vertices = Entities.SelectMany(e => e.Vertices).ToArray(); }
        public override void TransformBy(Transformation t) { Plane.TransformBy(t); DrawingPlane.TransformBy(t); foreach (var e in Entities) e.TransformBy(t); }
        public void EnableEdgeSelection() { }
        public void DisableEdgeSelection() { }

        public void Write(string fileName, Formatting formatting) => Sketch.Write(fileName, formatting, Plane);
        public static void SynchProjectedCurve(SketchEntity sketch, Entity source, Entity projected, Transformation t = null) { }
        public override object Clone()
        {
            var s = new SketchEntity(Plane) { DrawingPlane = (Plane)DrawingPlane.Clone() };
            s.Sketch.Entities.AddRange(Entities.Select(e => (Entity)e.Clone()));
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
    public enum Formatting { None, Indented }

    /// <summary>The constraint solver's sketch: its entities and constraints. Solving keeps the drawn geometry.</summary>
    public class Sketch
    {
        public enum SolveResult { Succeeded, Failed, OverConstrained }
        public List<devDept.Eyeshot.Entities.Entity> Entities = new List<devDept.Eyeshot.Entities.Entity>();
        public List<devDept.Eyeshot.Entities.SketchConstraint> Constraints = new List<devDept.Eyeshot.Entities.SketchConstraint>();
        public SolveResult Solve() => SolveResult.Succeeded;

        /// <summary>Writes the sketch as XML: its plane, and each line, arc, circle and point.</summary>
        public void Write(string fileName, Formatting formatting, Plane plane)
        {
            var doc = new XmlDocument(); var root = doc.CreateElement("Sketch"); doc.AppendChild(root);
            root.AppendChild(PlaneElement(doc, plane));
            foreach (var e in Entities)
            {
                var el = doc.CreateElement(e.GetType().Name);
                foreach (var v in e.Vertices.Length > 0 ? e.Vertices : Samples(e)) { var p = doc.CreateElement("P"); p.InnerText = Fmt(v); el.AppendChild(p); }
                root.AppendChild(el);
            }
            using (var w = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = formatting == Formatting.Indented })) doc.Save(w);
        }
        static Point3D[] Samples(devDept.Eyeshot.Entities.Entity e) { e.Regen(0.1); return e.Vertices; }
        static string Fmt(Point3D p) => string.Join(" ", new[] { p.X, p.Y, p.Z }.Select(d => d.ToString("R", System.Globalization.CultureInfo.InvariantCulture)));
        static XmlElement PlaneElement(XmlDocument doc, Plane pl)
        {
            var e = doc.CreateElement("Plane");
            foreach (var (n, v) in new[] { ("O", pl.Origin), ("X", (Point3D)pl.AxisX), ("Y", (Point3D)pl.AxisY) }) { var c = doc.CreateElement(n); c.InnerText = Fmt(v); e.AppendChild(c); }
            return e;
        }
        /// <summary>Reads a file Write made: the plane and the point lists back as lines, polylines and points.</summary>
        public static Sketch Read(string fileName, out Plane plane)
        {
            var doc = new XmlDocument(); doc.Load(fileName);
            var s = new Sketch(); plane = Plane.XY;
            foreach (XmlElement el in doc.DocumentElement.ChildNodes)
            {
                var pts = el.ChildNodes.OfType<XmlElement>().Select(c => Parse(c.InnerText)).ToArray();
                if (el.Name == "Plane") plane = new Plane(pts[0], new Vector3D(pts[1].X, pts[1].Y, pts[1].Z), new Vector3D(pts[2].X, pts[2].Y, pts[2].Z));
                else if (el.Name == "Point") s.Entities.Add(new devDept.Eyeshot.Entities.Point(pts[0]));
                else if (el.Name == "Line" && pts.Length == 2) s.Entities.Add(new devDept.Eyeshot.Entities.Line(pts[0], pts[1]));
                else if (pts.Length > 0) s.Entities.Add(new devDept.Eyeshot.Entities.LinearPath(pts));
            }
            return s;
        }
        static Point3D Parse(string s) { var d = s.Split(' ').Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray(); return new Point3D(d[0], d[1], d[2]); }
        public void AddOrigin() { }
        public void AddAxisX() { }
        public void AddAxisY() { }
    }
}
