// Stand-in for the curve entities of devDept.Eyeshot.Entities: plain parametric lines, arcs, circles,
// ellipses, polylines, composite curves and splines (a spline runs through its control points).
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>Common plain work of the stand-in curves: sampling, closest point, offset, intersection.</summary>
    public abstract class CurveBase : Entity, ICurve
    {
        public abstract Interval Domain { get; }
        public abstract Point3D PointAt(double t);
        /// <summary>Setting an end trims or extends the curve to the given point.</summary>
        public Point3D StartPoint { get => GetStart(); set => TrimBy(value, true); }
        public Point3D EndPoint { get => GetEnd(); set => TrimBy(value, false); }
        protected virtual Point3D GetStart() => PointAt(Domain.Low);
        protected virtual Point3D GetEnd() => PointAt(Domain.High);
        public Point3D MidPoint => PointAt((Domain.Low + Domain.High) / 2);
        public virtual bool IsClosed => StartPoint.DistanceTo(EndPoint) < 1e-9;
        public Vector3D StartTangent => TangentAt(Domain.Low);
        public virtual Vector3D TangentAt(double t)
        {
            var h = Math.Max(Domain.Length, 1e-9) * 1e-6;
            var v = new Vector3D(PointAt(Math.Max(Domain.Low, t - h)), PointAt(Math.Min(Domain.High, t + h)));
            v.Normalize();
            return v;
        }
        protected virtual int Samples => 128;
        public Point3D[] Sample(int n = 0)
        {
            n = n <= 0 ? Samples : n;
            return Enumerable.Range(0, n + 1).Select(i => PointAt(Domain.Low + Domain.Length * i / n)).ToArray();
        }
        public virtual double Length()
        {
            var p = Sample(); double l = 0;
            for (int i = 1; i < p.Length; i++) l += p[i - 1].DistanceTo(p[i]);
            return l;
        }
        public override void Regen(double chordalErr) { Vertices = Sample(); }
        public virtual bool ClosestPointTo(Point3D p, out double t)
        {
            int n = Samples; double best = double.MaxValue; t = Domain.Low;
            for (int i = 0; i <= n; i++) { var u = Domain.Low + Domain.Length * i / n; var d = PointAt(u).DistanceTo(p); if (d < best) { best = d; t = u; } }
            double a = Math.Max(Domain.Low, t - Domain.Length / n), b = Math.Min(Domain.High, t + Domain.Length / n);
            for (int k = 0; k < 60; k++)
            {
                double m1 = a + (b - a) / 3, m2 = b - (b - a) / 3;
                if (PointAt(m1).DistanceTo(p) < PointAt(m2).DistanceTo(p)) b = m2; else a = m1;
            }
            t = (a + b) / 2;
            return true;
        }
        public bool Project(Point3D p, out double t) => ClosestPointTo(p, out t);
        /// <summary>Offset as a polyline of the sampled points moved along the in-plane normal.</summary>
        public virtual ICurve[] Offset(double amount, Vector3D planeNormal, double tolerance = 0, bool simplify = false)
        {
            var pts = Enumerable.Range(0, Samples + 1).Select(i => Domain.Low + Domain.Length * i / Samples)
                .Select(u => { var side = Vector3D.Cross(TangentAt(u), planeNormal); side.Normalize(); return PointAt(u) + side * amount; }).ToArray();
            return new ICurve[] { new LinearPath(pts) };
        }
        public ICurve[] Offset(double amount, Vector3D planeNormal, bool simplify) => Offset(amount, planeNormal, 0, simplify);
        public abstract void Reverse();
        public virtual bool TrimBy(Point3D p, bool trimStart) => false;
        public Point3D[] IntersectWith(ICurve other, double tolerance = 0, bool extend = false) => CurveMath.Intersect(this, other);
        public virtual Curve GetNurbsForm() => new Curve(3, Curve.P4(Sample(16)));
        public override void TransformBy(Transformation t) { Transform(t); if (Vertices.Length > 0) Regen(0.1); }
        protected abstract void Transform(Transformation t);
    }

    static class CurveMath
    {
        /// <summary>
        /// Common points of two curves: local minima of the distance from points of a to curve b that reach
        /// zero (crossings and tangencies alike), each refined by a ternary search on a's parameter.
        /// </summary>
        public static Point3D[] Intersect(ICurve a, ICurve b)
        {
            const int n = 256;
            var d = a.Domain; var res = new List<Point3D>();
            double Dist(double t) { var p = a.PointAt(t); b.ClosestPointTo(p, out var u); return p.DistanceTo(b.PointAt(u)); }
            var ts = Enumerable.Range(0, n + 1).Select(i => d.Low + d.Length * i / n).ToArray();
            var ds = ts.Select(Dist).ToArray();
            var pts = ts.Select(a.PointAt).ToArray();
            double scale = Math.Max(1, pts.Max(p => Math.Max(Math.Abs(p.X), Math.Max(Math.Abs(p.Y), Math.Abs(p.Z)))));
            for (int i = 0; i <= n; i++)
            {
                if ((i > 0 && ds[i - 1] < ds[i]) || (i < n && ds[i + 1] < ds[i])) continue;
                double lo = ts[Math.Max(0, i - 1)], hi = ts[Math.Min(n, i + 1)];
                for (int k = 0; k < 100; k++)
                {
                    double m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
                    if (Dist(m1) < Dist(m2)) hi = m2; else lo = m1;
                }
                var t = (lo + hi) / 2;
                if (Dist(t) > 1e-6 * scale) continue;
                var p = a.PointAt(t);
                if (!res.Any(r => r.DistanceTo(p) < 1e-6 * scale)) res.Add(p);
            }
            return res.ToArray();
        }
    }

    public class Line : CurveBase
    {
        Point3D _start, _end;
        public Line(Point3D start, Point3D end) { _start = start; _end = end; Vertices = new[] { start, end }; }
        public Line(double x1, double y1, double x2, double y2) : this(new Point3D(x1, y1), new Point3D(x2, y2)) { }
        public Line(Plane plane, Point2D start, Point2D end) : this(plane.PointAt(start), plane.PointAt(end)) { }
        public Line(Plane plane, double x1, double y1, double x2, double y2) : this(plane.PointAt(x1, y1), plane.PointAt(x2, y2)) { }
        protected override Point3D GetStart() => _start;
        protected override Point3D GetEnd() => _end;
        public override Interval Domain => new Interval(0, _start.DistanceTo(_end));
        public override Point3D PointAt(double t) { var l = Domain.High; return l == 0 ? _start : _start + new Vector3D(_start, _end) * (t / l); }
        public override Vector3D TangentAt(double t) { var v = new Vector3D(_start, _end); v.Normalize(); return v; }
        public Vector3D Tangent => TangentAt(0);
        public override double Length() => _start.DistanceTo(_end);
        public override void Regen(double chordalErr) { Vertices = new[] { _start, _end }; }
        public override ICurve[] Offset(double amount, Vector3D planeNormal, double tolerance = 0, bool simplify = false)
        {
            var side = Vector3D.Cross(Tangent, planeNormal); side.Normalize();
            return new ICurve[] { new Line(_start + side * amount, _end + side * amount) };
        }
        public override void Reverse() { (_start, _end) = (_end, _start); Regen(0); }
        public override bool TrimBy(Point3D p, bool trimStart) { if (trimStart) _start = p; else _end = p; Regen(0); return true; }
        protected override void Transform(Transformation t) { _start = t * _start; _end = t * _end; Vertices = new[] { _start, _end }; }
        public override object Clone() { var l = new Line((Point3D)_start.Clone(), (Point3D)_end.Clone()); l.CopyFrom(this); l.LineTypeMethod = LineTypeMethod; l.LineTypeName = LineTypeName; return l; }
        public colorMethodType LineTypeMethod;
        public string LineTypeName;
    }

    public class Arc : CurveBase
    {
        public Plane Plane;
        public double Radius;
        protected double _start, _end;
        public Arc(Plane plane, Point3D center, double radius, double startAngle, double endAngle)
        {
            Plane = (Plane)plane.Clone(); Plane.Origin = center; Radius = radius; _start = startAngle; _end = endAngle;
            if (_end < _start) { _start = endAngle; _end = startAngle; }
        }
        public Arc(Plane plane, Point3D center, double radius, double endAngle) : this(plane, center, radius, 0, endAngle) { }
        public Arc(Plane plane, Point2D center, double radius, double startAngle, double endAngle) : this(plane, plane.PointAt(center), radius, startAngle, endAngle) { }
        public Arc(Point3D center, double radius, double startAngle, double endAngle) : this(Plane.XY, center, radius, startAngle, endAngle) { }
        public Arc(Point3D center, double radius, double endAngle) : this(Plane.XY, center, radius, 0, endAngle) { }
        /// <summary>Arc through three points (2D on the plane); flip takes the other way round.</summary>
        public Arc(Plane plane, Point2D p1, Point2D p2, Point2D p3, bool flip = false)
        {
            double ax = p1.X, ay = p1.Y, bx = p2.X, by = p2.Y, cx = p3.X, cy = p3.Y;
            double d = 2 * (ax * (by - cy) + bx * (cy - ay) + cx * (ay - by));
            double ux = ((ax * ax + ay * ay) * (by - cy) + (bx * bx + by * by) * (cy - ay) + (cx * cx + cy * cy) * (ay - by)) / d;
            double uy = ((ax * ax + ay * ay) * (cx - bx) + (bx * bx + by * by) * (ax - cx) + (cx * cx + cy * cy) * (bx - ax)) / d;
            Plane = (Plane)plane.Clone(); Plane.Origin = plane.PointAt(ux, uy); Radius = Math.Sqrt((ax - ux) * (ax - ux) + (ay - uy) * (ay - uy));
            double a1 = Norm(Math.Atan2(ay - uy, ax - ux)), a2 = Norm(Math.Atan2(by - uy, bx - ux)), a3 = Norm(Math.Atan2(cy - uy, cx - ux));
            // the arc from p1 to p3 that passes by p2 (counter-clockwise when a2 lies between)
            bool ccw = Norm(a2 - a1) < Norm(a3 - a1);
            if (flip) ccw = !ccw;
            if (ccw) { _start = a1; _end = a1 + Norm(a3 - a1); } else { _start = a3; _end = a3 + Norm(a1 - a3); }
        }
        /// <summary>Arc from start to end around center, counter-clockwise.</summary>
        public Arc(Plane plane, Point2D center, Point2D start, Point2D end)
        {
            Plane = (Plane)plane.Clone(); Plane.Origin = plane.PointAt(center); Radius = center.DistanceTo(start);
            _start = Norm(Math.Atan2(start.Y - center.Y, start.X - center.X));
            _end = _start + Norm(Math.Atan2(end.Y - center.Y, end.X - center.X) - _start);
        }
        protected Arc() { }
        static double Norm(double a) { a %= 2 * Math.PI; return a < 0 ? a + 2 * Math.PI : a; }
        public Point3D Center { get => Plane.Origin; set => Plane.Origin = value; }
        public double AngleInRadians => _end - _start;
        public double Diameter => 2 * Radius;
        public override Interval Domain => new Interval(_start, _end);
        public override Point3D PointAt(double t) => Plane.Origin + Plane.AxisX * (Radius * Math.Cos(t)) + Plane.AxisY * (Radius * Math.Sin(t));
        public override double Length() => Radius * (_end - _start);
        public override ICurve[] Offset(double amount, Vector3D planeNormal, double tolerance = 0, bool simplify = false)
        {
            var sign = Vector3D.Dot(planeNormal, Plane.AxisZ) >= 0 ? 1 : -1;
            var r = Radius + sign * amount;
            if (r <= 0) return new ICurve[0];
            return new ICurve[] { new Arc(Plane, Plane.Origin, r, _start, _end) };
        }
        public override void Reverse() { Plane.Flip(); var s = _start; _start = -_end; _end = -s; }
        public override bool TrimBy(Point3D p, bool trimStart)
        {
            var q = Plane.Project(p); var a = Math.Atan2(q.Y, q.X);
            while (a < _start) a += 2 * Math.PI; while (a > _start + 2 * Math.PI) a -= 2 * Math.PI;
            if (trimStart) _start = a; else _end = a;
            if (_end < _start) _end += 2 * Math.PI;
            return true;
        }
        protected override void Transform(Transformation t) => Plane.TransformBy(t);
        public override object Clone() { var a = (Arc)MemberwiseClone(); a.Plane = (Plane)Plane.Clone(); a.Vertices = Vertices.ToArray(); return a; }
    }

    public class Circle : Arc
    {
        public Circle(Plane plane, Point3D center, double radius) : base(plane, center, radius, 0, 2 * Math.PI) { }
        public Circle(Plane plane, Point2D center, double radius) : base(plane, plane.PointAt(center), radius, 0, 2 * Math.PI) { }
        public Circle(Point3D center, double radius) : this(Plane.XY, center, radius) { }
        public Circle(double x, double y, double z, double radius) : this(new Point3D(x, y, z), radius) { }
        public override bool IsClosed => true;
    }

    public class EllipticalArc : CurveBase
    {
        public Plane Plane;
        public double RadiusX, RadiusY;
        protected double _start, _end;
        public EllipticalArc(Plane plane, Point3D center, double radiusX, double radiusY, double startAngle, double endAngle)
        { Plane = (Plane)plane.Clone(); Plane.Origin = center; RadiusX = radiusX; RadiusY = radiusY; _start = startAngle; _end = endAngle; }
        public EllipticalArc(Plane plane, Point2D center, double radiusX, double radiusY, double startAngle, double endAngle)
            : this(plane, plane.PointAt(center), radiusX, radiusY, startAngle, endAngle) { }
        /// <summary>From the start point to the end point, counter-clockwise (clockwise when flipped).</summary>
        public EllipticalArc(Plane plane, Point3D center, double radiusX, double radiusY, Point3D start, Point3D end, bool flip)
        {
            Plane = (Plane)plane.Clone(); Plane.Origin = center; RadiusX = radiusX; RadiusY = radiusY;
            double A(Point3D p) { var q = Plane.Project(p); var a = Math.Atan2(q.Y / (RadiusY == 0 ? 1 : RadiusY), q.X / (RadiusX == 0 ? 1 : RadiusX)); return a < 0 ? a + 2 * Math.PI : a; }
            double a0 = A(start), a1 = A(end);
            if (flip) (a0, a1) = (a1, a0);
            _start = a0; _end = a1 < a0 ? a1 + 2 * Math.PI : a1;
        }
        public Point3D Center => Plane.Origin;
        public override Interval Domain => new Interval(_start, _end);
        public override Point3D PointAt(double t) => Plane.Origin + Plane.AxisX * (RadiusX * Math.Cos(t)) + Plane.AxisY * (RadiusY * Math.Sin(t));
        public override void Reverse() { Plane.Flip(); var s = _start; _start = -_end; _end = -s; }
        protected override void Transform(Transformation t) => Plane.TransformBy(t);
        public override object Clone() { var a = (EllipticalArc)MemberwiseClone(); a.Plane = (Plane)Plane.Clone(); return a; }
    }

    public class Ellipse : EllipticalArc
    {
        public Ellipse(Plane plane, Point2D center, double radiusX, double radiusY) : base(plane, center, radiusX, radiusY, 0, 2 * Math.PI) { }
        public override bool IsClosed => true;
    }

    public class LinearPath : CurveBase
    {
        public LinearPath(params Point3D[] points) { Vertices = points; }
        public LinearPath(Plane plane, params Point2D[] points) { Vertices = points.Select(plane.PointAt).ToArray(); }
        /// <summary>Closed rectangle on XY: corner (x, y), then width and height.</summary>
        public LinearPath(double x, double y, double width, double height)
            : this(new Point3D(x, y), new Point3D(x + width, y), new Point3D(x + width, y + height), new Point3D(x, y + height), new Point3D(x, y)) { }
        public override Interval Domain => new Interval(0, Math.Max(0, Vertices.Length - 1));
        public override Point3D PointAt(double t)
        {
            if (Vertices.Length == 1) return Vertices[0];
            int i = Math.Min(Vertices.Length - 2, Math.Max(0, (int)Math.Floor(t)));
            var f = t - i;
            return Vertices[i] + new Vector3D(Vertices[i], Vertices[i + 1]) * f;
        }
        protected override int Samples => Math.Max(1, Vertices.Length - 1) * 16;
        public override double Length() { double l = 0; for (int i = 1; i < Vertices.Length; i++) l += Vertices[i - 1].DistanceTo(Vertices[i]); return l; }
        public override void Regen(double chordalErr) { }
        public override void Reverse() { Vertices = Vertices.Reverse().ToArray(); }
        protected override void Transform(Transformation t) { Vertices = Vertices.Select(v => t * v).ToArray(); }
        public override void TransformBy(Transformation t) => Transform(t);
        /// <summary>Revolution is kernel work: the stand-in returns a Brep that keeps this profile.</summary>
        public Brep RevolveAsBrep(double startAngle, double endAngle, Vector3D axis, Point3D center, double tolerance) => new Brep(this);
    }

    public class CompositeCurve : CurveBase
    {
        public List<ICurve> CurveList;
        public CompositeCurve(params ICurve[] curves) { CurveList = curves.ToList(); }
        public CompositeCurve(IEnumerable<ICurve> curves) { CurveList = curves.ToList(); }
        public override Interval Domain => new Interval(0, CurveList.Count);
        public override Point3D PointAt(double t)
        {
            int i = Math.Min(CurveList.Count - 1, Math.Max(0, (int)Math.Floor(t)));
            var c = CurveList[i]; var d = c.Domain;
            return c.PointAt(d.Low + d.Length * (t - i));
        }
        protected override int Samples => Math.Max(1, CurveList.Count) * 32;
        public override double Length() => CurveList.Sum(c => c.Length());
        public Entity[] Explode() => CurveList.Cast<Entity>().ToArray();
        public override void Reverse() { CurveList.Reverse(); foreach (var c in CurveList.OfType<CurveBase>()) c.Reverse(); }
        protected override void Transform(Transformation t) { foreach (var c in CurveList.OfType<Entity>()) c.TransformBy(t); }
        public override object Clone() { var c = new CompositeCurve(CurveList.Select(x => (ICurve)((Entity)x).Clone())); c.CopyFrom(this); return c; }
        public static CompositeCurve CreateSlot(Plane plane, double x, double y, double length, double radius, double angle, bool construction)
            => CreateSlot(plane, x + Math.Cos(angle) * length / 2, y + Math.Sin(angle) * length / 2, length, radius, angle);
        /// <summary>Slot centred on (x, y), its axis at angle.</summary>
        public static CompositeCurve CreateSlot(Plane plane, double x, double y, double length, double radius, double angle = 0)
        {
            var pl = (Plane)plane.Clone(); pl.Origin = plane.PointAt(x, y); pl.Rotate(angle, pl.AxisZ, pl.Origin);
            double h = length / 2;
            return new CompositeCurve(new Line(pl, -h, -radius, h, -radius), new Arc(pl, new Point2D(h, 0), radius, -Math.PI / 2, Math.PI / 2),
                new Line(pl, h, radius, -h, radius), new Arc(pl, new Point2D(-h, 0), radius, Math.PI / 2, 3 * Math.PI / 2));
        }
        public static CompositeCurve CreateCircularSlot(Plane plane, double cx, double cy, double startAngle, double angle, double radius, double slotRadius)
        {
            var center = plane.PointAt(cx, cy);
            var pl = (Plane)plane.Clone(); pl.Origin = center;
            double a0 = startAngle, a1 = startAngle + angle;
            Point3D P(double a, double r) => pl.PointAt(r * Math.Cos(a), r * Math.Sin(a));
            return new CompositeCurve(new Arc(pl, center, radius + slotRadius, a0, a1),
                new Arc(pl, P(a1, radius), slotRadius, a1, a1 + Math.PI),
                new Arc(pl, center, radius - slotRadius, a0, a1),
                new Arc(pl, P(a0, radius), slotRadius, a0 + Math.PI, a0 + 2 * Math.PI));
        }
    }

    /// <summary>A NURBS curve in the library; the stand-in runs a polyline through its control points.</summary>
    public class Curve : CurveBase
    {
        public int Degree;
        public Point4D[] ControlPoints;
        public Curve(int degree, IList<Point4D> controlPoints) { Degree = degree; ControlPoints = controlPoints.ToArray(); }
        internal static Point4D[] P4(IEnumerable<Point3D> pts) => pts.Select(p => new Point4D(p.X, p.Y, p.Z, 1)).ToArray();
        LinearPath Path => new LinearPath(ControlPoints.Select(p => new Point3D(p.X, p.Y, p.Z)).ToArray());
        public override Interval Domain => new Interval(0, Math.Max(0, ControlPoints.Length - 1));
        public override Point3D PointAt(double t) => Path.PointAt(t);
        public Curve[] Decompose() => new[] { this };
        public override void Reverse() { ControlPoints = ControlPoints.Reverse().ToArray(); }
        protected override void Transform(Transformation t) { ControlPoints = ControlPoints.Select(p => { var q = t * p; return new Point4D(q.X, q.Y, q.Z, p.W); }).ToArray(); }
        public override object Clone() { var c = new Curve(Degree, ControlPoints.Select(p => (Point4D)p.Clone()).ToList()); c.CopyFrom(this); return c; }
        public static Curve CubicSplineInterpolation(IList<Point3D> points, bool closed = false) => new Curve(3, P4(points));
        public static Curve LocalInterpolation(PointTangent[] points) => new Curve(3, P4(points));
        /// <summary>
        /// Corner of two lines: their crossing and the directions of the kept parts. The first line runs
        /// into the corner and the second out of it; a flip takes the other side of that line.
        /// </summary>
        static bool Corner(ICurve first, ICurve second, bool flip1, bool flip2, out Point3D corner, out Vector3D u1, out Vector3D u2)
        {
            corner = null; u1 = u2 = null;
            if (!(first is Line l1) || !(second is Line l2)) return false;
            Vector3D d1 = l1.Tangent, d2 = l2.Tangent, w = new Vector3D(l2.StartPoint, l1.StartPoint);
            double b = Vector3D.Dot(d1, d2), den = 1 - b * b;
            if (den < 1e-12) return false;
            double s = (b * Vector3D.Dot(d2, w) - Vector3D.Dot(d1, w)) / den;
            corner = l1.StartPoint + d1 * s;
            u1 = flip1 ? d1 : -d1; u2 = flip2 ? -d2 : d2;
            return true;
        }
        static void TrimAt(Line l, Point3D corner, Point3D p)
        {
            if (l.StartPoint.DistanceTo(corner) < l.EndPoint.DistanceTo(corner)) l.TrimBy(p, true); else l.TrimBy(p, false);
        }
        /// <summary>Fillet arc of the given radius between two lines; other curves get none (false).</summary>
        public static bool Fillet(ICurve first, ICurve second, double radius, bool flip1, bool flip2, bool trim1, bool trim2, out Arc fillet)
        {
            fillet = null;
            if (!Corner(first, second, flip1, flip2, out var c, out var u1, out var u2)) return false;
            double theta = Vector3D.AngleBetween(u1, u2);
            if (theta < 1e-9 || Math.PI - theta < 1e-9) return false;
            double t = radius / Math.Tan(theta / 2);
            Point3D t1 = c + u1 * t, t2 = c + u2 * t;
            var bis = u1 + u2; bis.Normalize();
            var center = c + bis * (radius / Math.Sin(theta / 2));
            var normal = Vector3D.Cross(new Vector3D(center, t1), new Vector3D(center, t2)); normal.Normalize();
            var plane = new Plane(center, new Vector3D(center, t1), Vector3D.Cross(normal, new Vector3D(center, t1)));
            fillet = new Arc(plane, center, radius, 0, Math.PI - theta);
            if (trim1) TrimAt((Line)first, c, t1);
            if (trim2) TrimAt((Line)second, c, t2);
            return true;
        }
        /// <summary>Chamfer line cutting both lines at the given distance from their corner; other curves get none (false).</summary>
        public static bool Chamfer(ICurve first, ICurve second, double distance, bool flip1, bool flip2, bool trim1, bool trim2, out Line chamfer)
        {
            chamfer = null;
            if (!Corner(first, second, flip1, flip2, out var c, out var u1, out var u2)) return false;
            Point3D t1 = c + u1 * distance, t2 = c + u2 * distance;
            chamfer = new Line(t1, t2);
            if (trim1) TrimAt((Line)first, c, t1);
            if (trim2) TrimAt((Line)second, c, t2);
            return true;
        }
    }

    public class Point : CurveBase
    {
        public Point3D Position;
        public Point(Point3D position) { Position = position; Vertices = new[] { position }; }
        public Point(double x, double y, double z = 0) : this(new Point3D(x, y, z)) { }
        public double Size;
        public Point(Point3D position, double size) : this(position) { Size = size; }
        public Point(Plane plane, Point2D position) : this(plane.PointAt(position)) { }
        public override Interval Domain => new Interval(0, 0);
        public override Point3D PointAt(double t) => Position;
        public override void Regen(double chordalErr) { Vertices = new[] { Position }; }
        public override void Reverse() { }
        protected override void Transform(Transformation t) { Position = t * Position; Vertices = new[] { Position }; }
        public override object Clone() { var p = new Point((Point3D)Position.Clone()); p.CopyFrom(this); return p; }
    }
}
