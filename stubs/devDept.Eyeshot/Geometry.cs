// Stand-in for devDept.Geometry (the CAD library's math types): plain 2D/3D point, vector, plane,
// interval, quaternion and transformation arithmetic, written for this project's callers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace devDept.Geometry
{
    public class Point2D : ICloneable
    {
        public double X, Y;
        public Point2D() { }
        public Point2D(double x, double y) { X = x; Y = y; }
        public static Point2D Origin => new Point2D(0, 0);
        public Vector2D AsVector => new Vector2D(X, Y);
        public virtual object Clone() => new Point2D(X, Y);
        public double DistanceTo(Point2D p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));
        public static Point2D operator +(Point2D a, Point2D b) => new Point2D(a.X + b.X, a.Y + b.Y);
        public static Point2D operator -(Point2D a, Point2D b) => new Point2D(a.X - b.X, a.Y - b.Y);
        public override string ToString() => $"{X}, {Y}";
    }

    public class Point3D : Point2D
    {
        public double Z;
        public Point3D() { }
        public Point3D(double x, double y) : base(x, y) { }
        public Point3D(double x, double y, double z) : base(x, y) { Z = z; }
        public new static Point3D Origin => new Point3D(0, 0, 0);
        public new Vector3D AsVector => new Vector3D(X, Y, Z);
        public override object Clone() => new Point3D(X, Y, Z);
        public double DistanceTo(Point3D p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y) + (Z - p.Z) * (Z - p.Z));
        public void TransformBy(Transformation t) { var p = t * this; X = p.X; Y = p.Y; Z = p.Z; }
        public static Point3D MidPoint(Point3D a, Point3D b) => new Point3D((a.X + b.X) / 2, (a.Y + b.Y) / 2, (a.Z + b.Z) / 2);
        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3D operator -(Point3D a, Point3D b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator *(Point3D a, double s) => new Point3D(a.X * s, a.Y * s, a.Z * s);
        public static Point3D operator /(Point3D a, double s) => new Point3D(a.X / s, a.Y / s, a.Z / s);
        public static Point3D operator +(Point3D a, Vector3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3D operator -(Point3D a, Vector3D b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public override string ToString() => $"{X}, {Y}, {Z}";
    }

    public class Point4D : Point3D
    {
        public double W = 1;
        public Point4D() { }
        public Point4D(double x, double y, double z, double w) : base(x, y, z) { W = w; }
        public override object Clone() => new Point4D(X, Y, Z, W);
    }

    public class Vector2D : Point2D
    {
        public Vector2D() { }
        public Vector2D(double x, double y) : base(x, y) { }
        public static Vector2D AxisX => new Vector2D(1, 0);
        public double Length => Math.Sqrt(X * X + Y * Y);
        public double Angle { get { var a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public bool Normalize() { var l = Length; if (l == 0) return false; X /= l; Y /= l; return true; }
        public override object Clone() => new Vector2D(X, Y);
        public static double SignedAngleBetween(Vector2D a, Vector2D b) => Math.Atan2(a.X * b.Y - a.Y * b.X, a.X * b.X + a.Y * b.Y);
        public static bool AreOpposite(Vector2D a, Vector2D b, double tol = 1e-9)
        {
            var u = (Vector2D)a.Clone(); var v = (Vector2D)b.Clone(); u.Normalize(); v.Normalize();
            return Math.Abs(u.X + v.X) < tol && Math.Abs(u.Y + v.Y) < tol;
        }
        public static Vector2D operator *(Vector2D a, double s) => new Vector2D(a.X * s, a.Y * s);
    }

    public class UnitVector2D : Vector2D
    {
        public UnitVector2D(double x, double y) : base(x, y) { Normalize(); }
    }

    public class Vector3D : Point3D
    {
        public Vector3D() { }
        public Vector3D(double x, double y, double z) : base(x, y, z) { }
        public Vector3D(Point3D from, Point3D to) : base(to.X - from.X, to.Y - from.Y, to.Z - from.Z) { }
        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Point3D AsPoint => new Point3D(X, Y, Z);
        public bool Normalize() { var l = Length; if (l == 0) return false; X /= l; Y /= l; Z /= l; return true; }
        public override object Clone() => new Vector3D(X, Y, Z);
        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        public static Vector3D Cross(Vector3D a, Vector3D b) => new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        public static double AngleBetween(Vector3D a, Vector3D b)
        {
            var c = Dot(a, b) / (a.Length * b.Length);
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }
        public static bool AreParallel(Vector3D a, Vector3D b, double tol = 1e-9) => Cross(a, b).Length <= tol * a.Length * b.Length;
        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator *(Vector3D a, double s) => new Vector3D(a.X * s, a.Y * s, a.Z * s);
        public static Vector3D operator *(double s, Vector3D a) => a * s;
        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);
        public static implicit operator Vector2D(Vector3D v) => new Vector2D(v.X, v.Y);
    }

    /// <summary>A point with the curve tangent wanted there.</summary>
    public class PointTangent : Point3D
    {
        public Vector3D Tangent;
        public PointTangent(double x, double y, double z, double tx, double ty, double tz) : base(x, y, z) { Tangent = new Vector3D(tx, ty, tz); }
    }

    public class UnitVector3D : Vector3D
    {
        public UnitVector3D(double x, double y, double z) : base(x, y, z) { Normalize(); }
    }

    public class Interval
    {
        public double Low, High;
        public Interval(double low, double high) { Low = low; High = high; }
        public double Length => High - Low;
        public double t0 => Low;
        public double Mid => (Low + High) / 2;
        public bool Includes(double v, bool closed = true) => closed ? v >= Low && v <= High : v > Low && v < High;
        public override string ToString() => $"[{Low}, {High}]";
    }

    public struct IndexTriangle
    {
        public int V1, V2, V3;
        public IndexTriangle(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }
        public int[] ToArray() => new[] { V1, V2, V3 };
    }

    public class Segment2D
    {
        public Point2D P0, P1;
        public Segment2D(Point2D p0, Point2D p1) { P0 = p0; P1 = p1; }
        public Point2D PointAt(double t) => new Point2D(P0.X + (P1.X - P0.X) * t, P0.Y + (P1.Y - P0.Y) * t);
        /// <summary>Parameter (0..1) of the segment point nearest to p.</summary>
        public double ClosestPointTo(Point2D p)
        {
            double dx = P1.X - P0.X, dy = P1.Y - P0.Y, l2 = dx * dx + dy * dy;
            return l2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - P0.X) * dx + (p.Y - P0.Y) * dy) / l2));
        }
        /// <summary>Intersection of the two infinite lines through the segments; false when parallel.</summary>
        public static bool IntersectionLine(Segment2D a, Segment2D b, out Point2D pt)
        {
            double d1x = a.P1.X - a.P0.X, d1y = a.P1.Y - a.P0.Y, d2x = b.P1.X - b.P0.X, d2y = b.P1.Y - b.P0.Y;
            var den = d1x * d2y - d1y * d2x;
            pt = null;
            if (Math.Abs(den) < 1e-12) return false;
            var t = ((b.P0.X - a.P0.X) * d2y - (b.P0.Y - a.P0.Y) * d2x) / den;
            pt = a.PointAt(t);
            return true;
        }
    }

    public class Quaternion
    {
        public double X, Y, Z, W;
        public Quaternion(double x, double y, double z, double w) { X = x; Y = y; Z = z; W = w; }
        public Quaternion() : this(0, 0, 0, 1) { }
    }

    public class Plane : ICloneable
    {
        public Point3D Origin;
        public Vector3D AxisX, AxisY, AxisZ;
        public Plane() : this(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY) { }
        public Plane(Point3D origin, Vector3D axisX, Vector3D axisY)
        {
            Origin = origin; AxisX = (Vector3D)axisX.Clone(); AxisX.Normalize();
            AxisZ = Vector3D.Cross(AxisX, axisY); AxisZ.Normalize();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = origin; AxisZ = (Vector3D)normal.Clone(); AxisZ.Normalize();
            var helper = Math.Abs(AxisZ.Z) < 0.9 ? Vector3D.AxisZ : Vector3D.AxisX;
            AxisX = Vector3D.Cross(helper, AxisZ); AxisX.Normalize();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }
        public Plane(Point3D p1, Point3D p2, Point3D p3) : this(p1, new Vector3D(p1, p2), new Vector3D(p1, p3)) { }
        public static Plane XY => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY);
        public static Plane XZ => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);
        public static Plane YZ => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);
        public static Plane ZX => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisX);
        public object Clone() => new Plane((Point3D)Origin.Clone(), AxisX, AxisY);
        public Point3D PointAt(double u, double v) => Origin + AxisX * u + AxisY * v;
        public Point3D PointAt(Point2D p) => PointAt(p.X, p.Y);
        public Point2D Project(Point3D p)
        {
            var d = new Vector3D(Origin, p);
            return new Point2D(Vector3D.Dot(d, AxisX), Vector3D.Dot(d, AxisY));
        }
        public double DistanceTo(Point3D p) => Vector3D.Dot(new Vector3D(Origin, p), AxisZ);
        public void Flip() { AxisZ = -AxisZ; AxisY = -AxisY; }
        public Plane Offset(double amount) { var p = (Plane)Clone(); p.Origin = Origin + AxisZ * amount; return p; }
        public void Rotate(double angle, Vector3D axis, Point3D center) => TransformBy(new Rotation(angle, axis, center));
        public void Rotate(double angle, Vector3D axis) => TransformBy(new Rotation(angle, axis));
        public void TransformBy(Transformation t)
        {
            Origin = t * Origin; AxisX = t * AxisX; AxisY = t * AxisY; AxisZ = t * AxisZ;
            AxisX.Normalize(); AxisY.Normalize(); AxisZ.Normalize();
        }
    }

    /// <summary>A 4x4 affine matrix; Identity, Translation, Rotation, Scaling, Mirror and Align3D fill it.</summary>
    public class Transformation : ICloneable
    {
        public double[,] Matrix = new double[4, 4];
        public Transformation() { for (int i = 0; i < 4; i++) Matrix[i, i] = 1; }
        public object Clone() { var t = new Transformation(); Array.Copy(Matrix, t.Matrix, 16); return t; }
        public void Invert()
        {
            var a = (double[,])Matrix.Clone(); var inv = new double[4, 4];
            for (int i = 0; i < 4; i++) inv[i, i] = 1;
            for (int c = 0; c < 4; c++)
            {
                int p = c; for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                for (int k = 0; k < 4; k++) { (a[c, k], a[p, k]) = (a[p, k], a[c, k]); (inv[c, k], inv[p, k]) = (inv[p, k], inv[c, k]); }
                var d = a[c, c]; if (d == 0) return;
                for (int k = 0; k < 4; k++) { a[c, k] /= d; inv[c, k] /= d; }
                for (int r = 0; r < 4; r++) if (r != c) { var f = a[r, c]; for (int k = 0; k < 4; k++) { a[r, k] -= f * a[c, k]; inv[r, k] -= f * inv[c, k]; } }
            }
            Matrix = inv;
        }
        public static Transformation operator *(Transformation a, Transformation b)
        {
            var t = new Transformation();
            for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) { double s = 0; for (int k = 0; k < 4; k++) s += a.Matrix[r, k] * b.Matrix[k, c]; t.Matrix[r, c] = s; }
            return t;
        }
        public static Point3D operator *(Transformation t, Point3D p)
        {
            var m = t.Matrix;
            return new Point3D(m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3],
                               m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3],
                               m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3]);
        }
        public static Vector3D operator *(Transformation t, Vector3D v)
        {
            var m = t.Matrix;
            return new Vector3D(m[0, 0] * v.X + m[0, 1] * v.Y + m[0, 2] * v.Z,
                                m[1, 0] * v.X + m[1, 1] * v.Y + m[1, 2] * v.Z,
                                m[2, 0] * v.X + m[2, 1] * v.Y + m[2, 2] * v.Z);
        }
    }

    public class Identity : Transformation { }

    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz) { Matrix[0, 3] = dx; Matrix[1, 3] = dy; Matrix[2, 3] = dz; }
        public Translation(Vector3D v) : this(v.X, v.Y, v.Z) { }
    }

    public class Scaling : Transformation
    {
        public Scaling(Point3D c, double s) { for (int i = 0; i < 3; i++) Matrix[i, i] = s; Matrix[0, 3] = c.X * (1 - s); Matrix[1, 3] = c.Y * (1 - s); Matrix[2, 3] = c.Z * (1 - s); }
    }

    public class Rotation : Transformation
    {
        public Rotation(double angle, Vector3D axis) : this(angle, axis, Point3D.Origin) { }
        public Rotation(double angle, Vector3D axis, Point3D center)
        {
            var u = (Vector3D)axis.Clone(); u.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c, x = u.X, y = u.Y, z = u.Z;
            double[,] r = { { t * x * x + c, t * x * y - s * z, t * x * z + s * y }, { t * x * y + s * z, t * y * y + c, t * y * z - s * x }, { t * x * z - s * y, t * y * z + s * x, t * z * z + c } };
            for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) Matrix[i, j] = r[i, j];
            var cv = new[] { center.X, center.Y, center.Z };
            for (int i = 0; i < 3; i++) Matrix[i, 3] = cv[i] - (r[i, 0] * cv[0] + r[i, 1] * cv[1] + r[i, 2] * cv[2]);
        }
    }

    public class Mirror : Transformation
    {
        public Mirror(Plane p)
        {
            var n = p.AxisZ; var nv = new[] { n.X, n.Y, n.Z }; var d = Vector3D.Dot(n, p.Origin.AsVector);
            for (int i = 0; i < 3; i++) { for (int j = 0; j < 3; j++) Matrix[i, j] = (i == j ? 1 : 0) - 2 * nv[i] * nv[j]; Matrix[i, 3] = 2 * d * nv[i]; }
        }
    }

    /// <summary>Maps plane <c>from</c>'s frame onto plane <c>to</c>'s frame.</summary>
    public class Align3D : Transformation
    {
        public Align3D(Plane from, Plane to)
        {
            var a = Frame(to); var b = Frame(from); b.Invert();
            Matrix = (a * b).Matrix;
        }
        static Transformation Frame(Plane p)
        {
            var t = new Transformation(); var ax = new[] { p.AxisX, p.AxisY, p.AxisZ };
            for (int c = 0; c < 3; c++) { t.Matrix[0, c] = ax[c].X; t.Matrix[1, c] = ax[c].Y; t.Matrix[2, c] = ax[c].Z; }
            t.Matrix[0, 3] = p.Origin.X; t.Matrix[1, 3] = p.Origin.Y; t.Matrix[2, 3] = p.Origin.Z;
            return t;
        }
    }
}
