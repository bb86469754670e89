/*
 * Static helpers shared by the simulation controls. The Simulation, SimulationPanel and
 * AssemblyTreeView fields must be assigned before most methods run, since they are used without
 * null checks. The usual flow is: LoadInitialGeometry loads materials and sample geometry,
 * ExecuteMeshing picks a single BRep and starts meshing, ExecuteSimulation starts a static or
 * modal solver on a FemMesh, and SimulationCompleted either compiles an unsolved mesh or plots
 * results and updates the legend.
 */
using devDept.CustomControls.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Meshing;
using devDept.Geometry;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using System;
using System.Reflection.Emit;

namespace devDept.CustomControls.Controls.Simulation
{
    /// <summary>
    /// Cette classe contient les méthodes utilitaires pour les différentes simulations. Elle permet de ne pas répéter le code et d'avoir un seul endroit pour les modifications.
    /// </summary>
    public class SimulationUtils
    {
        const double VISUAL_ENTITIES_TOL = 0.01;
        public const double REGEN_PRECISION = 0.01;

        public delegate void LogDelegate(string title, string message);

        private static LogDelegate _log = null;

        /// <summary>
        /// The getter never returns null: when unset, or set to null, it lazily installs a no-op
        /// delegate, so callers can invoke Log without checking.
        /// </summary>
        public static LogDelegate Log
        {
            get
            {
                if (_log == null)
                    _log = (string x, string y) => { };
                return _log;
            }

            set => _log = value;
        }

        /// <summary>
        /// ModalMeshNode toggles Enabled on every control in this list as its instance count
        /// changes.
        /// </summary>
        public static List<Control> ClippingControls = new List<Control>();
        public static devDept.Eyeshot.Entities.Entity ActiveEntity;
        public static devDept.Eyeshot.Control.Simulation Simulation;
        public static SimulationPanel SimulationPanel;
        public static AssemblyTreeView AssemblyTreeView;
        /// <summary>
        /// A relative path that GetDefaultMaterials appends to the application base directory.
        /// </summary>
        const string Textures = "..\\..\\..\\..\\..\\..\\..\\Common\\Assets\\Textures\\";
        public static void LoadInitialGeometry()
        {
            Simulation.Clear();
            SimulationPanel.Clear();
            // Materials are loaded before the entities are named after them below.
            LoadDefaultMaterials();
            var entities = devDept.CustomControls.Geometry.Builder.GetDrawing129();
            string[] materials = {
                "Aluminium",
                "Copper",
                "PolishedBronze"
            };

            for (int i = 0; i < entities.Length; i++)
            {
                // Materials are assigned by index, so the builder must return no more than three
                // entities.
                entities[i].MaterialName = materials[i];
                entities[i].ColorMethod = colorMethodType.byLayer;
                entities[i].Regen(REGEN_PRECISION);
            }
            // The entities are merged into one BRep that keeps their faces, and the result is
            // registered with the panel alongside the source entities.
            Brep breps = Brep.MergeAndKeepFaces(entities, Simulation.Materials);
            Simulation.Entities.Add(breps, System.Drawing.Color.Blue);
            SimulationPanel.RegisterEntity(Simulation, breps, entities);
            Refresh();
        }

        public static void Refresh()
        {
            // The bounding box is updated before ZoomFit so the fit uses the current extents.
            Simulation.UpdateBoundingBox();
            Simulation.Invalidate();
            Simulation.ZoomFit();
            AssemblyTreeView.PopulateTree(Simulation.Entities, null);
        }

        public static double ExecuteMeshing(bool staticAnalysis, bool quadratic, double maxSize, double maxGradation = 0.5,
            double shapeQualityWeight = 0.6, bool computeEdgeQuality = false,
            Dictionary<int, double> verticesToSpecificSize = null,
            Brep brepToMesh = null, Workspace workspace = null)
        {
            Simulation.TempEntities.Clear();

            // Selection order: an explicit brepToMesh, else the only entity when exactly one
            // exists (of any type), else every selected Brep. Returns NaN when this yields zero or
            // several entities.
            var selectedEntities = brepToMesh != null ?
                new Entity[] { brepToMesh } :
                    Simulation.Entities.Count == 1 ? new Entity[] { Simulation.Entities[0] } :
                        Simulation.Entities.Where(ent => ent.Selected && ent is Brep).ToArray();

            if (selectedEntities.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("No BRep is selected to be meshed");
                return double.NaN;
            }
            if (selectedEntities.Length > 1)
            {
                System.Windows.Forms.MessageBox.Show("Just a single BRep at a time can be meshed");
                return double.NaN;
            }

            double[] vertexSizes = null;
            ActiveEntity = selectedEntities[0];

            if (ActiveEntity is Brep brep)
            {
                // FixTopology() is called below because VolumeMesh was crashing when trying to mesh a non valid DeCastelJau solid.
                Brep bCopy = (Brep)brep.Clone();
                // Repairing a clone leaves the original BRep untouched; the copy only feeds the
                // size estimate and vertex count.
                bCopy.FixTopology();

                bool onlyVerticesSpecific = verticesToSpecificSize != null;

                if (maxSize == 0 && onlyVerticesSpecific)
                {
                    // With no global size but specific vertex sizes, a size is estimated for the
                    // count of 20000 passed here.
                    maxSize = VolumeMesher.EstimateSizeByNumber(20000, bCopy);
                }

                vertexSizes = Enumerable.Repeat(maxSize, bCopy.Vertices.Length).ToArray();

                if (onlyVerticesSpecific)
                {
                    foreach (var kvp in verticesToSpecificSize)
                    {
                        vertexSizes[kvp.Key] = kvp.Value;
                    }
                }

                // Avoids generating the notification Some values within the size tolerance were not meshed
                brep.Rebuild(0, false);
            }
            else
            {
                vertexSizes = new double[] { maxSize };
            }

            // Records which kind of analysis the pending mesh is for, readable through the
            // property.
            MeshingForStaticAnalysis = staticAnalysis;

            SimulationPanel.RegisterEntity(Simulation, ActiveEntity, null);

            Simulation.Mesh(Simulation.CurrentBlock, Simulation.Blocks, Simulation.Materials, maxSize, quadratic);
            // Returns the size actually passed to Mesh, which may be the estimate rather than the
            // argument.
            return maxSize;
        }

        public static bool MeshingForStaticAnalysis { get; private set; } = false;

        public static void ExecuteSimulation(FemMesh fm, bool staticAnalysis)
        {
            Simulation.TempEntities.Clear();

            fm.SymbolSize = 0.25;

            double tol = 1e-6; // There was a crash with 1e-3 when solving. 

            // Both solvers use the 1e-6 tolerance. The static branch passes twice the total DOF
            // count and the modal branch five times it; with 3 DOF per node and 1000 vertices that
            // gives 6000 and 15000.
            devDept.Eyeshot.Fem.Solver solver = staticAnalysis ? new devDept.Eyeshot.Fem.Solver(fm, tol, 2 * GetDof(fm)) : new devDept.Eyeshot.Fem.Solver(fm, 4, tol, 5 * GetDof(fm), 0.001, 1, false);

            Simulation.StartWork(solver);


        }

        private static int GetDof(FemMesh fm)
        {
            // Per-node degrees of freedom times vertex count gives the total system size.
            return fm.NumberOfDegreesOfFreedom * fm.Vertices.Length;
        }

        public static void SimulationCompleted(FemMesh femMesh)
        {
            // An unsolved mesh is only regenerated and compiled for display. A solved one is
            // plotted with the first legend and the current mode, then the legend, panel node and
            // min/max labels are refreshed.
            if (!femMesh.Solved)
            {
                femMesh.Regen(0);
                femMesh.Compile(new CompileParams(Simulation));
            }
            else
            {
                femMesh.ComputePlot(Simulation, Simulation.Legends[0], Simulation.ModeIndex);
                SimulationUtils.ShowLegend(femMesh);

                SimulationUtils.SimulationPanel.RefreshNode<FemMesh>(femMesh);

                StaticMeshNode.UpdateMinMaxLabels();

                Simulation.Invalidate();
            }
        }

        public static void ShowLegend(FemMesh femMesh)
        {
            // Hides the histogram first so that it and the legend are never shown together.
            if (Simulation.ActiveViewport.Histogram != null)
                Simulation.ActiveViewport.Histogram.Visible = false;

            if (Simulation.Legends[0] == null)
                return; // For unit test coverage due to Eyeshot bug

            if (femMesh.PlotMode == FemMesh.plotType.none)
            {
                Simulation.Legends[0].Visible = false;
            }
            else
            {
                Simulation.Legends[0].Visible = true;

                var udm = UdmByPlotType(femMesh.PlotMode);
                // For example, plot type Ux yields the subtitle "(mm)", while none hides the
                // legend entirely.
                Simulation.Legends[0].Subtitle = string.IsNullOrEmpty(udm) ? "" : "(" + udm + ")";
            }

        }

        private static string UdmByPlotType(FemMesh.plotType plotMode)
        {
            string udm = "";

            // Displacement plots map to "mm", none maps to an empty string, and every other plot
            // type maps to "MPa".
            switch (plotMode)
            {
                case FemMesh.plotType.none:
                    break;
                case FemMesh.plotType.Ux:
                case FemMesh.plotType.Uy:
                case FemMesh.plotType.Uz:
                case FemMesh.plotType.U:
                    udm = "mm";
                    break;
                default:
                    udm = "MPa";
                    break;

            }
            return udm;
        }

        public static int GetNodeId(BaseCategoryNode bcn)
        {
            // Passing true counts nodes in all subtrees, not only direct children.
            return bcn.GetNodeCount(true);
        }
        public static Material[] GetDefaultMaterials()
        {
            // Collects Material's public static properties by reflection, invokes each getter, and
            // keeps only materials whose Young and Poisson values are both nonzero.
            PropertyInfo[] piArr = typeof(Material).GetProperties(BindingFlags.Static | BindingFlags.Public);

            List<Material> list = piArr.Select(mat => mat.GetGetMethod().Invoke(null, null))
                    .Where(mat => ((Material)mat).Young != 0 && ((Material)mat).Poisson != 0)
                    .Cast<Material>().ToList();
            // If the texture file can't be loaded, the error goes to the console and the list is
            // returned without Wood.
            try
            {
                var exePath = AppDomain.CurrentDomain.BaseDirectory;
                var ic = new System.Drawing.ImageConverter();

                list.Add(new Material("Wood",
                    devDept.Geometry.UtilityEx.ConvertImageToBytes(new System.Drawing.Bitmap(Path.GetFullPath(exePath + Textures) + "Maple.jpg")))
                {
                    Poisson = 0.3,
                    Young = 10000,
                    YieldStrength = 250,
                    Density = 550,
                    TextureLength = 100,
                    LinearUnits = linearUnitsType.Millimeters

                });
            }
            catch (Exception e)
            {
                Console.WriteLine("Path not available in precompiled setup sample." + Environment.NewLine + e.Message);
            }

            // Sorted by name using the culture-sensitive string comparison of CompareTo.
            list.Sort((m1, m2) => m1.Name.CompareTo(m2.Name));

            Material[] materials = list.ToArray();
            return materials;
        }

        public static void LoadDefaultMaterials()
        {
            Material[] materials = GetDefaultMaterials();
            foreach (Material m in materials)
            {
                // Skips materials the collection already reports as contained, so repeated calls
                // don't add duplicates.
                if (!Simulation.Materials.Contains(m))
                    Simulation.Materials.Add(m);
            }
        }
    }
}
