// Stand-in for the CAD library's simulation (FEM) and manufacturing (milling) parts. Meshing and
// solving are not rebuilt: the mesher gives a FemMesh over the body's own points with no elements,
// and the solver leaves every result at zero.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Fem;
using devDept.Eyeshot.Control;
using devDept.Geometry;

namespace devDept.Eyeshot.Fem
{
    public class Node : Point3D
    {
        public bool[] Restraints;
        public double[] Displacement = new double[3];
        public double[][] Unknowns = { new double[3] };
        public float PlotValue;
        public double[] Loads = new double[3];
        public Node(double x, double y, double z) : base(x, y, z) { }
        public void SetRestraint(bool x, bool y, bool z, double dx, double dy, double dz)
        { Restraints = new[] { x, y, z }; Displacement = new[] { dx, dy, dz }; }
        public void ClearAllRestrains() { Restraints = null; Displacement = new double[3]; }
        public void ClearAllLoads() { Loads = new double[3]; }
    }

    public class Element
    {
        public class Face { public int[] Indices = new int[0]; }
        public int[] Connection = new int[0];
        public Face[] Faces = new Face[0];
        public float[] PlotValues = new float[0];
    }

    /// <summary>FEM solver work unit: solving is not rebuilt; it marks the mesh solved with zero results.</summary>
    public class Solver : WorkUnit
    {
        public FemMesh Mesh;
        public Solver(FemMesh mesh, double tolerance, int maxIterations) { Mesh = mesh; }
        public Solver(FemMesh mesh, int modes, double tolerance, int maxIterations, double shift, int a, bool b) { Mesh = mesh; Mesh.NaturalFrequencies = new double[modes]; }
        public override void DoWork() { Mesh.Solved = true; }
    }
}

namespace devDept.Eyeshot.Entities
{
    public class Toolpath : Entity { public bool ShowPoints; }

    public class CompileParams { public object Workspace; public CompileParams(object workspace) { Workspace = workspace; } }

    public class FemMesh : Entity
    {
        public enum plotType { none, NoPlot, U, Ux, Uy, Uz, Displacement, VonMises, MaximumPrincipalStress, MinimumPrincipalStress, SafetyFactor }
        public Element[] Elements = new Element[0];
        public double AmplificationFactor = 1;
        public bool NodalAverages = true;
        public plotType PlotMode = plotType.NoPlot;
        public bool Solved;
        public double SymbolSize = 1;
        public int NumberOfDegreesOfFreedom = 3;
        public double[] NaturalFrequencies = new double[0];
        public HistogramData ElementShapeQualities;
        public HistogramData EdgeShapeQualities;
        public Vector3D Gravity;
        public readonly List<(string kind, Vector3D load, int index, Brep brep)> Loads = new List<(string, Vector3D, int, Brep)>();
        public FemMesh(Point3D[] vertices, Element[] elements, string materialName)
        { Vertices = vertices.Select(v => (Point3D)new Node(v.X, v.Y, v.Z)).ToArray(); Elements = elements; MaterialName = materialName; }

        public void Compile(CompileParams data) { }
        public void ComputePlot(object workspace, Legend legend, int modeIndex = 0)
        {
            foreach (Node n in Vertices) n.PlotValue = 0;
            if (legend != null) { legend.Min = 0; legend.Max = 0; }
        }
        public void PrepareAnimation(int frames, object workspace, Legend legend, int modeIndex = 0) { }
        /// <summary>The nodes lying on the face's plane.</summary>
        public int[] GetNodesByFace(int faceIndex, Brep brep)
            => Enumerable.Range(0, Vertices.Length).Where(i => Math.Abs(brep.Faces[faceIndex].SketchPlane.DistanceTo(Vertices[i])) < 1e-9).ToArray();
        // Mapping Brep edges/vertices to mesh nodes is meshing work: the body keeps no such map here.
        public int[] GetNodesByEdge(int edgeIndex, Brep brep) => new int[0];
        public int[] GetNodesByVertex(int vertexIndex, Brep brep) => new int[0];
        public void SetForceOnFace(Vector3D v, int index, Brep brep) => Loads.Add(("ForceOnFace", v, index, brep));
        public void SetForceOnEdge(Vector3D v, int index, Brep brep) => Loads.Add(("ForceOnEdge", v, index, brep));
        public void SetForceOnVertex(Vector3D v, int index, Brep brep) => Loads.Add(("ForceOnVertex", v, index, brep));
        public void SetPressureOnFace(Vector3D v, int index, Brep brep) => Loads.Add(("PressureOnFace", v, index, brep));
        public void SetGravity(Vector3D g) { Gravity = g; }
    }
}

namespace devDept.Eyeshot.Meshing
{
    /// <summary>Meshing work unit: meshing is not rebuilt; the FemMesh has the body's points as nodes and no elements.</summary>
    public class VolumeMesher : WorkUnit
    {
        public Brep Brep; public double MaxSize; public bool Quadratic;
        public FemMesh Result { get; private set; }
        public VolumeMesher(Brep brep, double maxSize, bool quadratic) { Brep = brep; MaxSize = maxSize; Quadratic = quadratic; }
        public override void DoWork()
        {
            Result = new FemMesh(Brep.Vertices, new Element[0], Brep.MaterialName);
            // No elements, so no shape qualities: the histogram has empty bins.
            Result.ElementShapeQualities = new Control.HistogramData(new double[0], 10);
        }
        /// <summary>Element size that gives about n tetrahedra in the body's bounding box.</summary>
        public static double EstimateSizeByNumber(int n, Brep brep)
        {
            var v = brep.GetVolume(out _);
            return v <= 0 ? 1 : Math.Pow(6 * Math.Sqrt(2) * v / n, 1.0 / 3);
        }
    }
}

namespace devDept.Eyeshot.Control
{
    public class Simulation : Design
    {
        public int ModeIndex { get; set; }
        public int SimulationFrames { get; set; } = 20;
        public Entity SimulationResult { get; set; }
        public Legend[] Legends => ActiveViewport.Legends;

        /// <summary>Meshes the block's first Brep as a work unit (see <see cref="Meshing.VolumeMesher"/>); WorkCompleted gives the result.</summary>
        public void Mesh(Block block, BlockKeyedCollection blocks, MaterialCollection materials, double maxSize, bool quadratic)
        {
            var b = block?.Entities.OfType<Brep>().FirstOrDefault() ?? Entities.OfType<Brep>().FirstOrDefault();
            if (b != null) StartWork(new Meshing.VolumeMesher(b, maxSize, quadratic));
        }
        /// <summary>Runs the work unit (synchronously here) and raises WorkCompleted.</summary>
        public void StartWork(WorkUnit work) { work.DoWork(); OnWorkCompleted(new WorkCompletedEventArgs(work)); }
        public event EventHandler<WorkCompletedEventArgs> WorkCompleted;
        protected virtual void OnWorkCompleted(WorkCompletedEventArgs e) => WorkCompleted?.Invoke(this, e);
    }

    public class WorkCompletedEventArgs : EventArgs
    {
        public WorkUnit WorkUnit { get; }
        public WorkCompletedEventArgs(WorkUnit workUnit) { WorkUnit = workUnit; }
    }

    public class Manufacture : Design
    {
        public Entity SimulationStock { get; set; }
        public Entity[] SimulationGeometry { get; set; }
        public BlockReference ToolBlockRef { get; set; }
        public Entity BottomPlane { get; set; }
        public Entity TopPlane { get; set; }
        public Entity ClearancePlane { get; set; }
        public Entity RetractPlane { get; set; }
    }
}

namespace devDept.Eyeshot.Milling
{
    public class EndMill
    {
        public double Diameter, Alpha, CornerRadius, Beta, FluteLength, ShaftLength, Offset;
        public EndMill(double diameter, double alpha, double cornerRadius, double beta, double fluteLength, double shaftLength, double offset)
        {
            // The one size rule the tool's outline needs: the corner fits within the radius.
            if (cornerRadius > diameter / 2) throw new ArgumentException("Corner radius must not exceed half the diameter.");
            Diameter = diameter; Alpha = alpha; CornerRadius = cornerRadius; Beta = beta; FluteLength = fluteLength; ShaftLength = shaftLength; Offset = offset;
        }
        /// <summary>The tool's outline in the XZ plane: flute and shaft as a closed polyline.</summary>
        public Entity GetVisualRep()
        {
            double r = Diameter / 2, h = FluteLength + ShaftLength;
            return new LinearPath(new Point3D(0, 0, 0), new Point3D(r, 0, 0), new Point3D(r, 0, h), new Point3D(-r, 0, h), new Point3D(-r, 0, 0), new Point3D(0, 0, 0));
        }
    }

    /// <summary>A stock: a profile extruded over a height range (kept as given).</summary>
    public class Stock : Entity
    {
        public Entity Profile; public Interval Height;
        public Stock(Entity profile, Interval height)
        {
            Profile = profile; Height = height; profile.Regen(0.1);
            Vertices = profile.Vertices.Select(p => new Point3D(p.X, p.Y, height.Low)).Concat(profile.Vertices.Select(p => new Point3D(p.X, p.Y, height.High))).ToArray();
        }
    }

}
