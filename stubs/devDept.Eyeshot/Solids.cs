// Stand-in for the solid, mesh, surface, block and dimension entities of devDept.Eyeshot.Entities.
// Kernel work (Brep booleans, extrusion, revolution, meshing) is not rebuilt: a Brep keeps the profile
// it was made from, and boolean calls keep the body as it was.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    using devDept.Eyeshot.Entities;
    public class Block
    {
        public string Name;
        public EntityList Entities = new EntityList();
        public object CustomData;
        public linearUnitsType Units = linearUnitsType.Millimeters;
        public Point3D BasePoint = Point3D.Origin;
        public Block(string name) { Name = name; }
    }

}

namespace devDept.Eyeshot.Entities
{
    public enum skipActionType { ThrowException, Skip, SkipToTheEnd, KeepDragged, UserInput, refreshRegen }
    public enum regenType { RegenOnly, SolveConstrainsAndSynchSketchEntity, CompileOnly }

    /// <summary>A planar region bounded by closed curves.</summary>
    public class Region : Entity
    {
        public Plane Plane;
        public List<ICurve> ContourList;
        public Region(params ICurve[] contours) : this(contours, null) { }
        public static Region CreateCircle(double x, double y, double radius) => CreateCircle(Plane.XY, new Point2D(x, y), radius);
        /// <summary>Extrusion keeps the region's outline at both ends (base and top) as the body's points.</summary>
        public Brep ExtrudeAsBrep(Interval amount) => Prism(Plane.AxisZ * amount.Low, Plane.AxisZ * amount.High);
        public Brep ExtrudeAsBrep(Vector3D distance) => Prism(new Vector3D(0, 0, 0), distance);
        public Mesh ExtrudeAsMesh(Interval amount, double tolerance, Mesh.natureType nature) => new Mesh(ExtrudeAsBrep(amount).Vertices, new IndexTriangle[0]) { MeshNature = nature };
        public Mesh ExtrudeAsMesh(Vector3D distance, double tolerance, Mesh.natureType nature) => new Mesh(ExtrudeAsBrep(distance).Vertices, new IndexTriangle[0]) { MeshNature = nature };
        /// <summary>Sweeping is kernel work: the body keeps the region moved to the rail's start and to its end.</summary>
        public Brep SweepAsBrep(ICurve rail, double tolerance) => Prism(new Vector3D(Plane.Origin, rail.StartPoint), new Vector3D(Plane.Origin, rail.EndPoint));
        public Mesh SweepAsMesh(ICurve rail, double tolerance, Mesh.natureType nature) => new Mesh(SweepAsBrep(rail, tolerance).Vertices, new IndexTriangle[0]) { MeshNature = nature };
        public Brep RevolveAsBrep(double startAngle, double angle, Vector3D axis, Point3D center, double tolerance)
        {
            var b = new Brep(this);
            b.Vertices = Vertices.Select(v => new Rotation(startAngle, axis, center) * v).Concat(Vertices.Select(v => new Rotation(startAngle + angle, axis, center) * v)).ToArray();
            return b;
        }
        public Mesh RevolveAsMesh(double startAngle, double angle, Vector3D axis, Point3D center, int slices, double tolerance, Mesh.natureType nature)
            => new Mesh(RevolveAsBrep(startAngle, angle, axis, center, tolerance).Vertices, new IndexTriangle[0]) { MeshNature = nature };
        Brep Prism(Vector3D low, Vector3D high)
        {
            var b = new Brep(this);
            b.Vertices = Vertices.Select(v => v + low).Concat(Vertices.Select(v => v + high)).ToArray();
            return b;
        }
        public Region(ICurve contour, Plane plane) : this(new[] { contour }, plane) { }
        public Region(IList<ICurve> contours, Plane plane)
        {
            ContourList = contours.ToList();
            Plane = plane ?? PlaneOf(contours);
            Vertices = contours.OfType<Entity>().SelectMany(c => { c.Regen(0.1); return c.Vertices; }).ToArray();
        }
        static Plane PlaneOf(IList<ICurve> contours)
        {
            var c = contours.FirstOrDefault();
            if (c is Arc a) return (Plane)a.Plane.Clone();
            if (c is EllipticalArc e) return (Plane)e.Plane.Clone();
            var pts = contours.OfType<CurveBase>().SelectMany(x => x.Sample(8)).ToArray();
            for (int i = 2; i < pts.Length; i++)
            {
                var n = Vector3D.Cross(new Vector3D(pts[0], pts[1]), new Vector3D(pts[0], pts[i]));
                if (n.Length > 1e-9) return new Plane(pts[0], n);
            }
            return Plane.XY;
        }
        public static Region CreateCircle(Plane plane, Point2D center, double radius) => new Region(new Circle(plane, center, radius), plane);
        public static Region CreateRectangle(Plane plane, double x, double y, double width, double height)
            => new Region(new LinearPath(plane, new Point2D(x, y), new Point2D(x + width, y), new Point2D(x + width, y + height), new Point2D(x, y + height), new Point2D(x, y)), plane);
        public override void TransformBy(Transformation t) { base.TransformBy(t); Plane.TransformBy(t); foreach (var c in ContourList.OfType<Entity>()) c.TransformBy(t); }
        public Brep ExtrudeAsBrep(double amount, double draftAngle = 0, double tolerance = 0) => ExtrudeAsBrep(new Interval(Math.Min(0, amount), Math.Max(0, amount)));
        public override object Clone() { var r = new Region(ContourList.Select(c => (ICurve)((Entity)c).Clone()).ToList(), (Plane)Plane.Clone()); return r; }
    }

    /// <summary>A boundary representation solid. The stand-in keeps the entities it was made from.</summary>
    public class Brep : Entity
    {
        public class Vertex { public Point3D Position; }
        public class Edge
        {
            public ICurve Curve;
            public int StartPointIndex, EndPointIndex;
        }
        public class Segment { public int CurveIndex; }
        public class Loop { public Segment[] Segments = new Segment[0]; }
        public class Face
        {
            public Color Color;
            public Loop[] Loops = new Loop[0];
            public int[] Triangles = new int[0];
            public Plane SketchPlane;
            public Surface Surface;
            public bool Sense = true;
            public Mesh Tessellation = new Mesh(new Point3D[0], new IndexTriangle[0]);
            public Plane GetSketchPlane() => SketchPlane == null ? null : (Plane)SketchPlane.Clone();
        }
        public Face[] Faces = new Face[0];
        public Edge[] Edges = new Edge[0];
        public IndexTriangle[] Triangles = new IndexTriangle[0];
        public regenType RegenMode;
        public Entity Source;

        public Brep(Entity source)
        {
            Source = source;
            if (source is Region r)
            {
                Faces = new[] { new Face { SketchPlane = (Plane)r.Plane.Clone(), Surface = new PlanarSurf((Plane)r.Plane.Clone()) } };
                Edges = r.ContourList.Select(c => new Edge { Curve = c }).ToArray();
            }
            source.Regen(0.1);
            Vertices = source.Vertices.ToArray();
        }
        protected Brep() { }

        // Solid modelling is kernel work: each call keeps the body as it is and reports success.
        public bool ExtrudeAdd(Region region, double amount) => true;
        public bool ExtrudeAdd(Entity profile, Interval amount) => true;
        public bool ExtrudeRemove(Region region, double amount) => true;
        public bool ExtrudeRemove(Entity profile, Interval amount) => true;
        public bool ExtrudeAddPattern(Entity profile, Interval amount, double angle, Plane plane, double spacingX, int numberX, double spacingY, int numberY) => true;
        public bool ExtrudeAddPattern(Entity profile, Interval amount, double draftAngle, Vector3D axis, Point3D center, double angle, int number) => true;
        public bool ExtrudeRemovePattern(Entity profile, Interval amount, double angle, Plane plane, double spacingX, int numberX, double spacingY, int numberY) => true;
        public bool ExtrudeRemovePattern(Entity profile, Interval amount, double draftAngle, Vector3D axis, Point3D center, double angle, int number) => true;
        public bool ExtrudeIntersect(Entity profile, Interval amount) => true;
        public bool RevolveAdd(Entity profile, double startAngle, double angle, Vector3D axis, Point3D center) => true;
        public bool RevolveRemove(Entity profile, double startAngle, double angle, Vector3D axis, Point3D center) => true;
        public bool RevolveIntersect(Entity profile, double startAngle, double angle, Vector3D axis, Point3D center) => true;
        public static Brep[] Add(Brep body, Brep tool) => new[] { body };
        public static Brep[] Difference(Brep body, Brep tool) => new[] { body };
        public static Brep[] Intersection(Brep body, Brep tool) => new[] { body };
        public bool Fillet(int[] edges, double radius) => true;
        public bool Chamfer(int[] edges, double distance) => true;
        public bool CutBy(Plane plane) => true;
        public void SubdivideBy(Plane plane) { }
        public void SubdivideBy(int faceIndex, ICurve[] curves) { }
        public int GetPlanarFaceIndex(Plane plane)
        {
            for (int i = 0; i < Faces.Length; i++)
            {
                var sp = Faces[i].SketchPlane;
                if (sp != null && Vector3D.AreParallel(sp.AxisZ, plane.AxisZ) && Math.Abs(plane.DistanceTo(sp.Origin)) < 1e-9) return i;
            }
            return -1;
        }
        public void FixTopology() { }
        public void Rebuild(double tolerance, bool keepFaces) { }
        public Mesh ConvertToMesh(double tol = 0, double angle = 0, Mesh.natureType nature = Mesh.natureType.Plain, bool weld = false)
            => new Mesh(Vertices.ToArray(), new IndexTriangle[0]);
        /// <summary>Volume of the stored points' bounding box (the stand-in has no real solid).</summary>
        public double GetVolume(out Point3D centroid)
        {
            centroid = Vertices.Length == 0 ? Point3D.Origin : Point3D.MidPoint(BoxMin, BoxMax);
            if (Vertices.Length == 0) return 0;
            var s = BoxSize; return s.X * s.Y * s.Z;
        }
        public double GetMass(Material material, linearUnitsType lu, massUnitsType mu, out double volume)
        {
            volume = GetVolume(out _);
            // Density is in kg/m3 and the model in millimetres: 1 mm3 = 1e-9 m3.
            return volume * 1e-9 * (material?.Density ?? 0);
        }
        public static Brep MergeAndKeepFaces(IList<Brep> breps, MaterialCollection materials) => breps.FirstOrDefault();
        public override object Clone()
        {
            var b = (Brep)base.Clone();
            b.Faces = Faces.ToArray(); b.Edges = Edges.ToArray();
            return b;
        }
    }

    public class Mesh : Entity
    {
        public enum natureType { Plain, Smooth, RichPlain, RichSmooth, ColorPlain, MulticolorPlain }
        public enum edgeStyleType { None, Free, Sharp }
        public IndexTriangle[] Triangles;
        public class Face { public int[] Triangles = new int[0]; }
        public Face[] Faces = new Face[0];
        public natureType MeshNature;
        public edgeStyleType EdgeStyle;
        public Mesh(Point3D[] vertices, IndexTriangle[] triangles) { Vertices = vertices; Triangles = triangles; }
        public Mesh ConvertToMesh(double tol = 0, double angle = 0, natureType nature = natureType.Plain, bool weld = false) => new Mesh(Vertices.ToArray(), Triangles.ToArray()) { MeshNature = nature };
        public Mesh() : this(new Point3D[0], new IndexTriangle[0]) { }
        public override object Clone() { var m = (Mesh)base.Clone(); m.Triangles = Triangles.ToArray(); return m; }
        /// <summary>An arrow as a plain mesh: shaft line and head tip points along the direction.</summary>
        public static Mesh CreateArrow(Point3D start, Vector3D dir, double stemRadius, double stemLength, double headRadius, double headLength, int slices, natureType nature, edgeStyleType style = edgeStyleType.None)
        {
            var d = (Vector3D)dir.Clone(); d.Normalize();
            var p1 = start + d * stemLength; var p2 = start + d * (stemLength + headLength);
            return new Mesh(new[] { start, p1, p2 }, new IndexTriangle[0]) { MeshNature = nature, EdgeStyle = style };
        }
    }

    public abstract class Surface : Entity
    {
    }

    public class PlanarSurf : Surface
    {
        public Plane Plane;
        public PlanarSurf(Plane plane) { Plane = plane; }
    }

    public class TabulatedSurf : Surface
    {
        public ICurve Directrix;
        public Vector3D Generatrix;
        public TabulatedSurf(ICurve directrix, Vector3D generatrix) { Directrix = directrix; Generatrix = generatrix; }
    }

    public class BlockReference : Entity
    {
        public string BlockName;
        public Transformation Transformation = new Identity();
        public Transformation AccumulatedParentsTransform = new Identity();
        public BlockReference(string blockName) { BlockName = blockName; }
    }

    /// <summary>A planar rectangle: corner (x, y) on the plane, width along X, height along Y.</summary>
    public class Quad : Entity
    {
        public Plane Plane;
        public Quad(Plane plane, double x, double y, double width, double height)
        {
            Plane = plane;
            Vertices = new[] { plane.PointAt(x, y), plane.PointAt(x + width, y), plane.PointAt(x + width, y + height), plane.PointAt(x, y + height) };
        }
    }

    public class Text : Entity
    {
        public string TextString;
        public Text(Point3D insertion, string text, double height) { TextString = text; Vertices = new[] { insertion }; }
    }
}
