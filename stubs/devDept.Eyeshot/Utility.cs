// Stand-in for the CAD library's labels, render context and utility helpers. The render context does
// not draw (rendering is not rebuilt); it keeps the colour, sizes and shader it is given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;

namespace devDept.Eyeshot.Control.Labels
{
    public class Label : ISelectableItem
    {
        public Point3D Position;
        public bool Visible { get; set; } = true;
        public bool Selected { get; set; }
        public bool GetSelection() => Selected;
        public Label() { }
        public Label(Point3D position) { Position = position; }
    }

    public class StackedLabel : Label
    {
        public SketchConstraint Constraint;
        public StackedLabel(Point3D position, SketchConstraint constraint) : base(position) { Constraint = constraint; }
    }

    public class ImageOnly : Label
    {
        public Bitmap Image; public int AnchorX, AnchorY;
        public ImageOnly(Point3D position, Bitmap image, int anchorX, int anchorY) : base(position) { Image = image; AnchorX = anchorX; AnchorY = anchorY; }
    }

    public class LabelList : List<Label>
    {
        public Viewport Owner;
        public LabelList(Viewport owner) { Owner = owner; }
        public void ClearSelection() { foreach (var l in this) l.Selected = false; }
    }
}

namespace devDept.Graphics
{
    public enum shaderType { NoLights, Default, Flat }

    /// <summary>The render context: keeps the drawing state; draws nothing (rendering is not rebuilt).</summary>
    public class RenderContextBase
    {
        public Color CurrentWireColor { get; private set; } = Color.Black;
        public shaderType CurrentShader { get; private set; } = shaderType.Default;
        public float LineSize { get; private set; } = 1;
        public float PointSize { get; private set; } = 1;
        public void SetColorWireframe(Color c) => CurrentWireColor = c;
        public void SetShader(shaderType s) => CurrentShader = s;
        /// <summary>Sets the line size and returns the previous one.</summary>
        public float SetLineSize(float size, bool scaled = false) { var old = LineSize; LineSize = size; return old; }
        public float SetPointSize(float size) { var old = PointSize; PointSize = size; return old; }
        public void DrawLine(Point3D a, Point3D b) { }
        public void DrawLineLoop(Point3D[] pts) { }
        public void DrawLineStrip(Point3D[] pts) { }
        public void DrawPoints(Point3D[] pts) { }
        public void DrawPlainTriangles(IndexTriangle[] tris, Point3D[] vertices) { }
    }
}

namespace devDept.Geometry
{
    public static class Utility
    {
        public static double DegToRad(this double deg) => deg * Math.PI / 180;
        public static double RadToDeg(this double rad) => rad * 180 / Math.PI;
        public static string GetDisplayName(this linearUnitsType u) => u.ToString();
        public static licenseType ProductEdition => devDept.LicenseManager.ProductEdition;

        public static Point3D[] Intersection(ICurve a, ICurve b) => ((CurveBase)a).IntersectWith(b);

        /// <summary>The outer tangent lines of two coplanar circles (XY of the first circle's plane).</summary>
        public static Line[] GetLinesTangentToTwoCircles(Arc c1, Arc c2)
        {
            var pl = c1.Plane; var p1 = pl.Project(c1.Center); var p2 = pl.Project(c2.Center);
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y, d = Math.Sqrt(dx * dx + dy * dy), r1 = c1.Radius, r2 = c2.Radius;
            var res = new List<Line>();
            foreach (var sign in new[] { 1, -1 })
            {
                var c = (r1 - r2) / d; if (Math.Abs(c) > 1) continue;
                var h = Math.Sqrt(1 - c * c);
                double nx = (dx / d) * c - sign * h * (dy / d), ny = (dy / d) * c + sign * h * (dx / d);
                res.Add(new Line(pl, new Point2D(p1.X + r1 * nx, p1.Y + r1 * ny), new Point2D(p2.X + r2 * nx, p2.Y + r2 * ny)));
            }
            return res.ToArray();
        }
    }

    public static class UtilityEx
    {
        public static byte[] ConvertImageToBytes(Image image)
        {
            using (var ms = new MemoryStream()) { image.Save(ms, System.Drawing.Imaging.ImageFormat.Png); return ms.ToArray(); }
        }
        // Previews of dimensions being placed: the stand-in builds the dimension entity and draws nothing.
        public static LinearDim DrawLinearDimPreview(Design design, Plane plane, Line line, System.Drawing.Point mouse, DimensionPreviewDrawParams p)
            => new LinearDim(plane, line.StartPoint, line.EndPoint, At(design, plane, mouse), 1);
        static Point3D At(Design d, Plane plane, System.Drawing.Point mouse) => d.ScreenToPlane(mouse, plane, out var w) ? w : plane.Origin;
        public static LinearDim DrawLinearDimPreview(Design design, Plane plane, Point3D p1, Point3D p2, System.Drawing.Point mouse, DimensionPreviewDrawParams p)
            => new LinearDim(plane, p1, p2, At(design, plane, mouse), 1);
        public static AngularDim DrawAngularDimPreview(Design design, Arc arc, System.Drawing.Point mouse, DimensionPreviewDrawParams p)
            => new AngularDim(arc.Plane, arc.Center, arc.StartPoint, arc.EndPoint, At(design, arc.Plane, mouse), 1);
        public static AngularDim DrawAngularDimPreview(Design design, Plane plane, Line l1, Line l2, System.Drawing.Point mouse, DimensionPreviewDrawParams p)
            => new AngularDim(plane, l1.StartPoint, l1.EndPoint, l2.EndPoint, At(design, plane, mouse), 1);
        public static RadialDim DrawRadialDimPreview(Design design, Plane plane, Arc arc, System.Drawing.Point mouse, DimensionPreviewDrawParams p)
            => new RadialDim(arc, plane.Project(At(design, plane, mouse)), 1);
        public static DiametricDim DrawDiametricDimPreview(Design design, Plane plane, Arc arc, System.Drawing.Point mouse, DimensionPreviewDrawParams p)
            => new DiametricDim(arc, plane.Project(At(design, plane, mouse)), 1);
    }

    /// <summary>The four sectors made by two crossing lines, found by the direction of a vector.</summary>
    public class VectorClock
    {
        readonly double[] _angles;
        public VectorClock(Segment2D s1, Segment2D s2)
        {
            double a1 = Math.Atan2(s1.P1.Y - s1.P0.Y, s1.P1.X - s1.P0.X), a2 = Math.Atan2(s2.P1.Y - s2.P0.Y, s2.P1.X - s2.P0.X);
            _angles = new[] { a1, a1 + Math.PI, a2, a2 + Math.PI }.Select(Norm).OrderBy(a => a).ToArray();
        }
        static double Norm(double a) { a %= 2 * Math.PI; return a < 0 ? a + 2 * Math.PI : a; }
        public Interval Locate(Point2D v, out int index)
        {
            var a = Norm(Math.Atan2(v.Y, v.X));
            for (index = 0; index < 3; index++) if (a >= _angles[index] && a < _angles[index + 1]) return new Interval(_angles[index], _angles[index + 1]);
            index = 3;
            return new Interval(_angles[3], _angles[0] + 2 * Math.PI);
        }
    }

    /// <summary>The angular sector from start to end that holds the mid direction.</summary>
    public class CircularSector
    {
        readonly double _start, _span;
        public CircularSector(Vector2D start, Vector2D end, Vector2D mid)
        {
            double s = Norm(start.Angle), e = Norm(end.Angle), m = Norm(mid.Angle);
            if (Norm(m - s) <= Norm(e - s)) { _start = s; _span = Norm(e - s); } else { _start = e; _span = Norm(s - e); }
        }
        static double Norm(double a) { a %= 2 * Math.PI; return a < 0 ? a + 2 * Math.PI : a; }
        public bool Contains(Vector2D v) => Norm(v.Angle - _start) <= _span;
    }
}
