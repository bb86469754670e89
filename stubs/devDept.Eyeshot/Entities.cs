// Stand-in for devDept.Eyeshot.Entities (the CAD library's entities): plain geometry kept as given;
// tessellation fills Vertices with sampled points; kernel work (Brep booleans, meshing) keeps its input.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public enum colorMethodType { byLayer, byEntity, byParent }
    public enum linearUnitsType { Millimeters, Centimeters, Meters, Inches, Feet }
    public enum massUnitsType { Kilograms, Grams, Pounds }

    /// <summary>Plain stand-in error type of the library.</summary>
    public class EyeshotException : Exception { public EyeshotException(string message) : base(message) { } }

    public interface ISelectableItem { bool Selected { get; set; } }
}

namespace devDept.Eyeshot.Entities
{
    public interface ICurve
    {
        Point3D StartPoint { get; }
        Point3D EndPoint { get; }
        Interval Domain { get; }
        double Length();
        Point3D PointAt(double t);
        Vector3D TangentAt(double t);
        bool ClosestPointTo(Point3D p, out double t);
        ICurve[] Offset(double amount, Vector3D planeNormal, double tolerance = 0, bool simplify = false);
        ICurve[] Offset(double amount, Vector3D planeNormal, bool simplify);
        Curve GetNurbsForm();
        bool IsClosed { get; }
    }

    public class Entity : ISelectableItem, ICloneable
    {
        public Color Color = Color.Black;
        public colorMethodType ColorMethod = colorMethodType.byLayer;
        public object EntityData;
        public float LineWeight = 1;
        public colorMethodType LineWeightMethod = colorMethodType.byLayer;
        public string MaterialName;
        public string LayerName;
        public bool Selectable { get; set; } = true;
        public bool Selected { get; set; }
        public bool Visible { get; set; } = true;
        public virtual Point3D[] Vertices { get; set; } = new Point3D[0];
        public Point3D BoxMin => Vertices.Length == 0 ? null : new Point3D(Vertices.Min(v => v.X), Vertices.Min(v => v.Y), Vertices.Min(v => v.Z));
        public Point3D BoxMax => Vertices.Length == 0 ? null : new Point3D(Vertices.Max(v => v.X), Vertices.Max(v => v.Y), Vertices.Max(v => v.Z));
        public Point3D BoxSize => Vertices.Length == 0 ? null : BoxMax - BoxMin;
        public virtual bool GetSelection() => Selected;
        public bool GetVisibility(IList<BlockReference> parents) => Visible;
        public void SetVisibility(bool value, IList<BlockReference> parents) => Visible = value;
        public virtual bool IsValid() => true;
        /// <summary>Tessellation: the stand-in keeps the geometry's own points.</summary>
        public virtual void Regen(double chordalErr) { }
        public virtual void TransformBy(Transformation t) { Vertices = Vertices.Select(v => t * v).ToArray(); }
        public void Translate(double dx, double dy, double dz = 0) => TransformBy(new Translation(dx, dy, dz));
        public void Translate(Vector3D v) => TransformBy(new Translation(v));
        public void Rotate(double angle, Vector3D axis) => TransformBy(new Rotation(angle, axis));
        public void Rotate(double angle, Vector3D axis, Point3D center) => TransformBy(new Rotation(angle, axis, center));
        public virtual object Clone() { var e = (Entity)MemberwiseClone(); e.Vertices = Vertices.Select(v => (Point3D)v.Clone()).ToArray(); return e; }
        protected void CopyFrom(Entity e) { Color = e.Color; ColorMethod = e.ColorMethod; LayerName = e.LayerName; MaterialName = e.MaterialName; EntityData = e.EntityData; LineWeight = e.LineWeight; LineWeightMethod = e.LineWeightMethod; }
    }

    public class RegenParams
    {
        public double Deviation;
        public RegenParams(double deviation) { Deviation = deviation; }
    }
}
