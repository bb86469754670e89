/*
 * A tree node that describes one force, pressure or gravity load and later writes it into a
 * FemMesh. The constructor chooses a delegate once, from the load mode and the selection filter.
 * Apply runs that delegate on the mesh handed in at solve time. The delegate reads the current
 * amounts, so edits made through the properties after construction still take effect. Each amount
 * setter rebuilds the node text, and the context menu offers removal from the parent node.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Simulation
{
    public class LoadNode : HighlightableNode
    {
        private SimulationNode.FemOperationDelegate _femLoad;
        private double _amountX;
        private double _amountY;
        private double _amountZ;
        private string _selectedItemType;
        private int _selectedItemIx;
        private Brep _selectedBrep;

        public loadType LoadMode { get; set; }
        public double AmountX
        {
            set
            {
                _amountX = value;
                Update();
            }
            get { return _amountX; }
        }
        public double AmountY
        {
            set
            {
                _amountY = value;
                Update();
            }
            get { return _amountY; }
        }
        public double AmountZ
        {
            set
            {
                _amountZ = value;
                Update();
            }
            get { return _amountZ; }
        }

        /// <summary>
        /// Shows the vector's magnitude with one decimal: amounts (3, 4, 0) give "5.0". Gravity is
        /// labelled in m/s² and the other modes in N. With all amounts zero, the "#.0" format drops
        /// the leading digit and yields ".0".
        /// </summary>
        private static string GetName(loadType loadMode, string selectedItemType, int selectedItemIx, double amountX,
            double amountY, double amountZ)
        {
            string dim =
                Math.Sqrt(Math.Pow(amountX, 2) + Math.Pow(amountY, 2) + Math.Pow(amountZ, 2)).ToString("#.0");
            string um = loadMode == loadType.Gravity ? "m/s²" : "N";

            return $"Load [{dim} {um} {loadMode} on {selectedItemType} #{selectedItemIx}]";
        }

        public LoadNode(selectionFilterType filterType, loadType loadMode, double amountX, double amountY, double amountZ,
            Entity entityForSelection, string selectedItemType, int selectedItemIx, Brep selectedBrep) :
            base(GetName(loadMode, selectedItemType, selectedItemIx, amountX, amountY, amountZ), null)
        {

            // LoadMode and the selected item must be set before the amounts, because each amount
            // setter calls Update, which reads them.
            LoadMode = loadMode;
            _selectedItemType = selectedItemType;
            _selectedItemIx = selectedItemIx;
            AmountX = amountX;
            AmountY = amountY;
            AmountZ = amountZ;
            _selectedBrep = selectedBrep;

            // Exactly one delegate is attached per mode, so Apply adds the load once per call.
            switch (loadMode)
            {
                case loadType.Force:
                    // Force dispatches on the filter type captured from the constructor. Any
                    // filter other than vertex, edge or face makes this delegate do nothing.
                    _femLoad += delegate (FemMesh fm)
                    {
                        // The amounts are read when the delegate runs, not when it is created, so
                        // Apply uses the latest property values.
                        var loadVector = new Vector3D(AmountX, AmountY, AmountZ);
                        switch (filterType)
                        {
                            case selectionFilterType.Vertex:
                                fm.SetForceOnVertex(loadVector, _selectedItemIx, _selectedBrep);
                                break;
                            case selectionFilterType.Edge:
                                fm.SetForceOnEdge(loadVector, _selectedItemIx, _selectedBrep);
                                break;
                            case selectionFilterType.Face:
                                fm.SetForceOnFace(loadVector, _selectedItemIx, _selectedBrep);
                                break;
                        }
                    };
                    break;
                case loadType.Pressure:
                    // Pressure always targets a face by index, whatever the filter type is.
                    _femLoad += delegate (FemMesh fm)
                    {
                        var loadVector = new Vector3D(AmountX, AmountY, AmountZ);
                        fm.SetPressureOnFace(loadVector, _selectedItemIx, _selectedBrep);
                    };
                    break;

                case loadType.Gravity:
                    _femLoad += delegate (FemMesh fm)
                    {
                        // Gravity ignores the selected item and Brep and acts on the whole mesh.
                        fm.SetGravity(new Vector3D(AmountX, AmountY, AmountZ));
                    };
                    break;
                default:
                    // Throwing here means _femLoad is never left null for Apply to invoke.
                    throw new ArgumentOutOfRangeException(nameof(loadMode), loadMode, "This loadMode is unknown.");
            }

            // Clicking the node runs Behavior. The stored entity is what the highlightable base
            // node highlights.
            MySimulationAction = Behavior;
            _entityToHighlight = entityForSelection;
        }

        /// <summary>
        /// Builds a new context menu on each click. Its single Remove item detaches this node from
        /// its parent, so StaticMeshNode.Solve no longer finds it among the loads it iterates.
        /// </summary>
        void Behavior(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            sender.ContextMenuStrip = new ContextMenuStrip();
            sender.ContextMenuStrip.Items.Add("Remove", null, delegate (object s, EventArgs e)
            {
                Parent.Nodes.Remove(this);
            });
        }

        public void Apply(FemMesh fm)
        {
            _femLoad(fm);
        }

        /// <summary>
        /// Called by each amount setter so the node text always matches the current vector.
        /// </summary>
        void Update()
        {
            Text = GetName(LoadMode, _selectedItemType, _selectedItemIx, _amountX, _amountY, _amountZ);
        }

        public enum loadType
        {
            Force,
            Pressure,
            Gravity
        }
    }
}
