using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.CustomControls.Controls.Simulation;
using devDept.CustomControls.Controls.Simulation.Infos;
using devDept.CustomControls.Controls.Simulation.Dialogs;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;

namespace devDept.CustomControls.Controls.Simulation
{
    /// <summary>
    /// Custom panel that encapsulates all the most significant controls that take part in <see cref="Eyeshot.Control.Simulation"/>'s definition.
    /// </summary>
    public class SimulationPanel : UserControl
    {
        /// <summary>
        /// With this constant we define which will be the base acceleration modulus, coherent with our model's measurement unit being mt (def: 9.80665 mt/s^2).
        /// O giving the option to dynamically calculate the acceleration with other measurement units.
        /// </summary>
        private const double GRAVITY_ACCELERATION_MODULUS = 9.80665;

        /// <summary>
        /// Register the last <see cref="Eyeshot.Entities.Mesh"/>(-derived) node that was clicked on: to be used inside <see cref="ShowInfo"/>
        /// to show information about the mesh and, eventually retrieve the <see cref="Eyeshot.Entities.FemMesh"/> if it hasn't before.
        /// </summary>
        private System.Windows.Forms.TreeNode _prevMeshNode;

        #region Base tree category nodes and structures to keep track of user choices

        /// <summary>
        /// Reference to the <see cref="StaticCategoryNode"/> that it's the root node for every simulation related to static analysis.
        /// </summary>
        private StaticCategoryNode StaticAnalysisNode;

        /// <summary>
        /// Reference to the <see cref="ModalCategoryNode"/> that it's the root node for every simulation related to modal/frequency analysis.
        /// </summary>
        private ModalCategoryNode ModalAnalysisNode;

        /// <summary>
        /// Reference to the <see cref="StaticCategoryNode"/> that contains every <see cref="EntityNode"/> that has been created, used in static analysis.
        /// </summary>
        private StaticCategoryNode StaticEntityNodes;

        /// <summary>
        /// Reference to the <see cref="StaticCategoryNode"/> that contains every <see cref="ConstraintNode"/> entry created.
        /// </summary>
        private StaticCategoryNode StaticConstraintNodes;

        /// <summary>
        /// Reference to the <see cref="StaticCategoryNode"/> that contains every <see cref="LoadNode"/> node that has been created.
        /// </summary>
        private StaticCategoryNode StaticLoadNodes;

        /// <summary>
        /// Reference to the <see cref="StaticCategoryNode"/> that contains every <see cref="Eyeshot.Entities.Mesh"/>(-derived) node that has been performed.
        /// </summary>
        private StaticCategoryNode StaticMeshNodes;

        /// <summary>
        /// Reference to the <see cref="ModalCategoryNode"/> that contains every <see cref="EntityNode"/> that has been created, used in modal/frequency analysis.
        /// </summary>
        private ModalCategoryNode ModalEntityNodes;

        /// <summary>
        /// Reference to the <see cref="ModalCategoryNode"/> that contains every <see cref="ConstraintNode"/> entry created.
        /// </summary>
        private ModalCategoryNode ModalConstraintNodes;

        /// <summary>
        /// Reference to the <see cref="ModalCategoryNode"/> that contains every <see cref="Eyeshot.Entities.Mesh"/>(-derived) node that has been performed.
        /// </summary>
        private ModalCategoryNode ModalMeshNodes;


        /// <summary>
        /// Dictionary used to keep track of every <see cref="EntityNode"/> that is created, with the <see cref="Entity"/>'s <see cref="object.GetHashCode"/>
        /// hash key with the 2 different <see cref="EntityNode"/>'s items, to be used for <see cref="Entity"/>s that undergo, in the same study,
        /// both static and non-static analyses.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, Tuple<EntityNode, EntityNode>> _entityNodesByOriginalEntity =
            new System.Collections.Generic.Dictionary<int, Tuple<EntityNode, EntityNode>>();

        /// <summary>
        /// Dictionary used to keep track of every relation between <see cref="EntityNode"/> that is created and its related <see cref="Eyeshot.Entities.Mesh"/>
        /// derived <see cref="SimulationNode"/> that has been performed. We use the <see cref="object.GetHashCode"/> for the keeping track, because in this way
        /// we implicitly achieve the <see cref="Eyeshot.Control.Simulation"/> structural constraint that is having a bijection between the <see cref="EntityNode"/>
        /// and each one of its <see cref="Eyeshot.Entities.Mesh"/>(-derived) that has been performed.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, SimulationNode> _femNodesByFeMesh =
            new System.Collections.Generic.Dictionary<int, SimulationNode>();

        #region Sub-categories of the various node types that are static for the specific Entity

        /// <summary>
        /// Dictionary that keeps track of the association to the <see cref="StaticCategoryNode"/> and <see cref="ModalCategoryNode"/> sub-categories
        /// of <see cref="Eyeshot.Entities.Mesh"/>(-derived) specific nodes.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, Tuple<BaseCategoryNode, BaseCategoryNode>> _meshSubcategoryByOriginalEntity =
            new System.Collections.Generic.Dictionary<int, Tuple<BaseCategoryNode, BaseCategoryNode>>();

        /// <summary>
        /// Dictionary that keeps track of the association to the <see cref="StaticCategoryNode"/> and <see cref="ModalCategoryNode"/> sub-categories
        /// of <see cref="ConstraintNode"/> specific nodes.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, Tuple<BaseCategoryNode, BaseCategoryNode>> _constraintSubcategoryByOriginalEntity =
            new System.Collections.Generic.Dictionary<int, Tuple<BaseCategoryNode, BaseCategoryNode>>();

        /// <summary>
        /// Dictionary that keeps track of the association to the <see cref="LoadNode"/> sub-category specific node.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, BaseCategoryNode> _loadSubcategoryByOriginalEntity =
            new System.Collections.Generic.Dictionary<int, BaseCategoryNode>();

        #endregion
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor of the panel. It initializes the components and the tree structure (found in the <see cref="simulationTree"/>).
        /// </summary>
        public SimulationPanel()
        {
            InitializeComponent();
            // The fixed tree is built after InitializeComponent creates simulationTree, and the
            // click handlers are attached only once that tree exists.
            CreateSections();

            //insert sim_tree mouse click listener
            simulationTree.NodeMouseClick += SimulationTreeOnNodeMouseClick;
            simulationTree.AfterSelect += SimulationTreeOnAfterSelect;
        }

        void SimulationTreeOnAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node is SimulationNode)
            {
                SimulationNode simulationNode = (SimulationNode)e.Node;
                ShowInfo(simulationNode);
            }
        }

        /// <summary>
        /// Initialize <see cref="assemblyTreeView1"/> with the given <see cref="Eyeshot.Control.Simulation"/>.
        /// </summary>
        /// <param name="simulation">The <see cref="Eyeshot.Control.Simulation"/> the assembly tree will be created for.</param>
        public void InitializeAssemblyTree(Eyeshot.Control.Simulation simulation)
        {
            assemblyTreeView1.Workspace = simulation;
            assemblyTreeView1.InitializeContextMenu();
        }

        /// <summary>
        /// Refresh the assembly tree for the given <see cref="Eyeshot.Control.Simulation"/>.
        /// </summary>
        /// <param name="simulation">The <see cref="Eyeshot.Control.Simulation"/> the assembly tree will be re-populated for.</param>
        public void RefreshAssemblyTree(Eyeshot.Control.Simulation simulation)
        {
            assemblyTreeView1.PopulateTree(simulation.Entities);
        }

        /// <summary>
        /// Handler that is triggered when a node in <see cref="simulationTree"/> has been clicked by the user.
        /// </summary>
        /// <param name="sender">The control that raised the event.</param>
        /// <param name="e">Arguments passed by the raising event.</param>
        private void SimulationTreeOnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Clear the temporary entities in simulation.
            SimulationUtils.Simulation.TempEntities.Clear();
            // Temporary entities are cleared before ShowInfo, because ShowInfo and OnClick may add
            // a new temporary selection that must survive this click.
            SimulationUtils.Simulation.Invalidate();

            // Check if the clicked node is a simulation node.
            if(e.Node is SimulationNode)
            {
                // Cast it into a generic simulation node.
                SimulationNode sn = (SimulationNode)e.Node;

                // Set its specific information.
                ShowInfo(sn);

                // Call the click method.
                sn.OnClick();

                bool isEntityNode = e.Node is EntityNode;

                // Clicking an entity node while no face, edge or vertex is picked selects the
                // whole entity.
                if (isEntityNode && ConstraintSimulationInfo.NoFacesEdgesVerticesSelected())
                    ((EntityNode)e.Node).SelectEntity(null, null);

                // Check if the clicked node was an entity node and it was clicked with right mouse button.
                bool shouldExecuteAction = e.Button == MouseButtons.Right
                    && (isEntityNode || sn is StaticMeshNode || sn is ModalMeshNode
                    || (e.Node.Parent is BaseCategoryNode && e.Node.Level == 1));

                // Level 1 holds the Entities, Constraints, Loads and Meshes categories directly
                // under the two analysis roots. The roots (level 0) and the per-entity
                // subcategories (level 2) get no action.
                if (shouldExecuteAction)
                {
                    // Call the action method to build the context menu.
                    sn.ExecuteAction(e);
                }
            }
        }

        /// <summary>
        /// Shows the <see cref="SimulationNode"/>'s specific information in the <see cref="SimulationInfoDisplay.MainPanel"/> area that belongs to
        /// the general information tab, called <see cref="SimulationInfoDisplay.tabControlInfos"/>.
        /// </summary>
        /// <param name="simulationNode">The <see cref="SimulationNode"/> related to the information to show in the <see cref="SimulationInfoDisplay"/>'s
        /// general information panel.</param>
        internal void ShowInfo(SimulationNode simulationNode, bool resetValues = false)
        {
            // The casts below assume the page returned for a node type is the matching info
            // control. With resetValues, the page must be a BaseInfo.
            UserControl infoType = simulationInfoDisplay1.ShowPageIfPresent(simulationNode.GetType(), simulationNode);

            if (resetValues)
            {
                ((BaseInfo)infoType).Reset();
            }

            // The switch matches the exact runtime type's simple name. A class derived from one of
            // these node types falls through every case and only gets the page returned above.
            switch (simulationNode.GetType().Name)
            {
                case nameof(EntityNode):

                    EntityNode entityNode = (EntityNode)simulationNode;
                    ((EntityNodeInfo)infoType).EntityNode = entityNode;
                    break;

                case nameof(VertexSizeNode):

                    // The owning EntityNode's page is filled in as well; if the parent is not an
                    // EntityNode, null is assigned.
                    VertexSizeNode vertexSizeNode = (VertexSizeNode)simulationNode;

                    // automatically select parenting EntityNode as well
                    EntityNode owningNode = vertexSizeNode.Parent as EntityNode;
                    ((EntityNodeInfo)infoType).EntityNode = owningNode;

                    vertexSizeNode.ShowTempSelection();
                    break;

                case nameof(ConstraintNode):

                    ConstraintNode constraintNode = (ConstraintNode)simulationNode;
                    ((ConstraintNodeInfo)infoType).ConstraintNode = constraintNode;
                    simulationNode.ShowTempSelection();
                    break;

                case nameof(LoadNode):

                    LoadNode loadNode = (LoadNode)simulationNode;
                    ((LoadNodeInfo)infoType).LoadNode = loadNode;
                    simulationNode.ShowTempSelection();
                    break;

                case nameof(StaticMeshNode):

                    StaticMeshNode staticMeshNode = (StaticMeshNode)simulationNode;
                    ((StaticMeshNodeInfo)infoType).StaticMeshNode = staticMeshNode;

                    // Check if the NamedArray containing the FemMesh information has already been retrieved for the currently clicked Mesh node.
                    if (ShouldRetrieveFemMesh(staticMeshNode))
                    {
                        staticMeshNode.RetrieveMeshing();
                    }

                    break;

                case nameof(ModalMeshNode):

                    ModalMeshNode modalMeshNode = (ModalMeshNode)simulationNode;
                    ((ModalMeshNodeInfo)infoType).ModalMeshNode = modalMeshNode;

                    // Check if the NamedArray containing the FemMesh information has already been retrieved for the currently clicked Mesh node.
                    if (ShouldRetrieveFemMesh(modalMeshNode))
                    {
                        // Natural frequencies are refreshed only when the FemMesh is actually
                        // retrieved, that is, on a switch between mesh nodes.
                        modalMeshNode.RetrieveMeshing();
                        ((ModalMeshNodeInfo)infoType).PopulateFrequencies(modalMeshNode.FemMesh.NaturalFrequencies);
                    }

                    break;

                case nameof(HistogramQualityNode):

                    // show the histogram
                    HistogramQualityNode histogramQualityNode = (HistogramQualityNode)simulationNode;
                    histogramQualityNode.ShowHistogram();

                    // The histogram node shows its parent mesh's page. If the parent is neither
                    // mesh type, the page obtained for the histogram node stays.
                    TreeNode parentMeshNode = histogramQualityNode.Parent;

                    switch (parentMeshNode)
                    {
                        case StaticMeshNode parentStaticMeshNode:

                            infoType = simulationInfoDisplay1.ShowPageIfPresent(typeof(StaticMeshNode), parentStaticMeshNode);
                            ((StaticMeshNodeInfo)infoType).StaticMeshNode = parentStaticMeshNode;
                            break;

                        case ModalMeshNode parentModalMeshNode:

                            infoType = simulationInfoDisplay1.ShowPageIfPresent(typeof(ModalMeshNode), parentModalMeshNode);
                            ((ModalMeshNodeInfo)infoType).ModalMeshNode = parentModalMeshNode;
                            break;
                    }

                    break;

                case nameof(EntitySubpartNode):

                    // automatically select parenting EntityNode as well
                    EntitySubpartNode multimaterialEntityNode = (EntitySubpartNode)simulationNode;
                    // A subpart node must sit directly under an EntityNode, or this cast throws.
                    // The EntityNode page is requested with the subpart node and then given the
                    // parent entity.
                    EntityNode parentEntityNode = (EntityNode)multimaterialEntityNode.Parent;
                    infoType = simulationInfoDisplay1.ShowPageIfPresent(typeof(EntityNode), multimaterialEntityNode);
                    ((EntityNodeInfo)infoType).EntityNode = parentEntityNode;

                    simulationNode.ShowTempSelection();
                    break;
            }
        }

        /// <summary>
        /// Asserts if it's necessary to retrieve the <see cref="FemMesh"/> again
        /// or if it has already been retrieved in a previous iteration, but the clicked <see cref="Entity"/> has changed in the middle.
        /// </summary>
        /// <param name="mn">The clicked <see cref="Mesh"/> TreeNode.</param>
        /// <returns>A <see cref="bool"/> stating if <see cref="SimulationNode"/> should be calculated or the <see cref="FemMesh"/> has already been retrieved.</returns>
        private bool ShouldRetrieveFemMesh(SimulationNode mn)
        {
            // The first mesh node ever shown returns false, showing the same node again returns
            // false, and only a switch to a different mesh node returns true. Clicks on A, A, B, B
            // give false, false, true, false. ShowInfo can run twice for one selection
            // (AfterSelect plus NodeMouseClick, or RefreshNodeInternal), and the second run sees
            // the same node and does not retrieve again.
            if (_prevMeshNode == null || _prevMeshNode == mn)
            {
                _prevMeshNode = mn;
                return false;
            }
            else
            {
                _prevMeshNode = mn;
                return true;
            }
        }

        /// <summary>
        /// Create the structure for the simulation tree.
        /// </summary>
        private void CreateSections()
        {
            // BeginUpdate and EndUpdate suppress repainting while the fixed nodes are added.
            simulationTree.BeginUpdate();

            StaticAnalysisNode = new StaticCategoryNode("Static Analysis", null, null);
            // Only these category nodes carry actions. Static and modal categories share the same
            // delegates, and ConstraintAction tells them apart by the sender's type.
            StaticEntityNodes = new StaticCategoryNode("Entities", null, EntityAction);
            StaticConstraintNodes = new StaticCategoryNode("Constraints", null, ConstraintAction);
            StaticLoadNodes = new StaticCategoryNode("Loads", null, LoadAction);
            StaticMeshNodes = new StaticCategoryNode("Meshes", null, MeshAction);

            simulationTree.Nodes.Add(StaticAnalysisNode);
            StaticAnalysisNode.Nodes.Add(StaticEntityNodes);
            StaticAnalysisNode.Nodes.Add(StaticConstraintNodes);
            StaticAnalysisNode.Nodes.Add(StaticLoadNodes);
            StaticAnalysisNode.Nodes.Add(StaticMeshNodes);
            // Only the static branch starts expanded; modal categories expand when nodes are later
            // added under them.
            StaticAnalysisNode.ExpandAll();

            ModalAnalysisNode = new ModalCategoryNode("Modal Analysis", null, null);
            ModalEntityNodes = new ModalCategoryNode("Entities", null, EntityAction);
            ModalConstraintNodes = new ModalCategoryNode("Constraints", null, ConstraintAction);
            ModalMeshNodes = new ModalCategoryNode("Meshes", null, MeshAction);

            simulationTree.Nodes.Add(ModalAnalysisNode);
            ModalAnalysisNode.Nodes.Add(ModalEntityNodes);
            ModalAnalysisNode.Nodes.Add(ModalConstraintNodes);
            ModalAnalysisNode.Nodes.Add(ModalMeshNodes);

            simulationTree.EndUpdate();
        }

        /// <summary>
        /// <see cref="SimulationNode.SimulationAction"/> for pressing down a right-click button on an <see cref="EntityNode"/>.
        /// </summary>
        /// <param name="sender">The clicked <see cref="SimulationNode"/>.</param>
        /// <param name="tea">The arguments that describe the click event.</param>
        private void EntityAction(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            // The menu is rebuilt on every right-click, so its handlers capture the current
            // sender.
            sender.ContextMenuStrip = new ContextMenuStrip();
            sender.ContextMenuStrip.Items.Add("Register selected entity", null, (s, e) =>
            {
                // Registration accepts only a single selected Brep.
                if (ConstraintSimulationInfo.GetCurrentSelection(out Entity ent) && ent is Brep)
                {
                    RegisterEntity(sender.Simulation, ent);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Select a single BRep entity to register.");
                }
            });
            sender.ContextMenuStrip.Items.Add("Merge selection into multimaterial BRep", null, (s, e) =>
            {
                Brep[] selectedBreps = ConstraintSimulationInfo.GetCurrentSelectedBreps();
                // Merging needs at least two BReps.
                if (selectedBreps.Length >= 2)
                {
                    DialogResult dr = System.Windows.Forms.MessageBox.Show($"Inside the selection there are {selectedBreps.Length} BReps: proceed with merging?",
                        "Merge polymaterial BRep", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        // MergeAndKeepFaces can return null, which is reported instead of
                        // registered.
                        Brep multimaterialBrep = Brep.MergeAndKeepFaces(selectedBreps, SimulationUtils.Simulation.Materials);
                        if (multimaterialBrep != null)
                        {
                            multimaterialBrep.Regen(0.001);
                            // The merged Brep is registered under its own hash, with the source
                            // BReps passed along as subparts.
                            RegisterEntity(SimulationUtils.Simulation, multimaterialBrep, selectedBreps);

                            // reflect that the original entities have been merged into a brand new polymaterial piece
                            foreach (Brep previousPart in selectedBreps)
                            {
                                // The source parts are only hidden; they stay in Entities, and any
                                // EntityNodes they already had remain in the tree.
                                previousPart.Visible = false;
                            }
                            // The merged Brep is added to Entities before the assembly tree is
                            // repopulated, so the tree lists it.
                            SimulationUtils.Simulation.Entities.Add(multimaterialBrep);

                            RefreshAssemblyTree(SimulationUtils.Simulation);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("It wasn't possible to merge the selected BReps.");
                        }
                    }
                    // The selection is cleared whether or not the user confirmed the merge.
                    ConstraintSimulationInfo.ClearSelection();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Select at least two BReps in order to merge them.");
                }
            });
        }

        private void ConstraintAction(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            sender.ContextMenuStrip = new ContextMenuStrip
            {
                Items = {
                    new ToolStripMenuItem("Add Constraint...", null, (s, e) =>
                    {
                        // The exact type is compared, so a node derived from StaticCategoryNode
                        // would be treated as modal.
                        bool isStaticAnalysis = sender.GetType() == typeof(StaticCategoryNode);

                        ConstraintInputDialog constraintInputDlg = new ConstraintInputDialog();
                        // Check if the user clicked on the ok button.
                        if (constraintInputDlg.ShowDialog() == DialogResult.OK)
                        {
                            // Check if the user entered the optional amount parameters.
                            if (constraintInputDlg.HasAmount)
                            {
                                // Both branches differ only in the staticAnalysis flag.
                                if (isStaticAnalysis)
                                    RegisterConstraintNode(constraintInputDlg.FixX, constraintInputDlg.FixY, constraintInputDlg.FixZ, true,
                                                           constraintInputDlg.AmountX, constraintInputDlg.AmountY, constraintInputDlg.AmountZ);
                                else
                                    RegisterConstraintNode(constraintInputDlg.FixX, constraintInputDlg.FixY, constraintInputDlg.FixZ, false,
                                                           constraintInputDlg.AmountX, constraintInputDlg.AmountY, constraintInputDlg.AmountZ);
                            }
                            else
                            {
                                // Without amounts, the defaults of zero are used, so the node gets
                                // the plain constraint image.
                                if (isStaticAnalysis)
                                    RegisterConstraintNode(constraintInputDlg.FixX, constraintInputDlg.FixY, constraintInputDlg.FixZ, true);
                                else
                                    RegisterConstraintNode(constraintInputDlg.FixX, constraintInputDlg.FixY, constraintInputDlg.FixZ, false);
                            }
                        }
                    })
                }
            };
            // tea.Location is in simulationTree client coordinates, so the menu opens at the
            // clicked point.
            sender.ContextMenuStrip.Show(simulationTree, tea.Location);
        }

        private void LoadAction(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            // create a LoadNode of the specific load of the model and insert it into the simulationTree
            ToolStripMenuItem loads = new ToolStripMenuItem("Add Load");
            ToolStripItem[] loadCommands = {
                new ToolStripMenuItem("Force...", null, (s, e) =>
                {
                    // Force may be applied through vertices, edges or faces.
                    RegisterLoadNode(LoadNode.loadType.Force, true, true, true);
                }),
                new ToolStripMenuItem("Pressure...", null, (s, e) =>
                {
                    // Pressure is accepted on faces only.
                    RegisterLoadNode(LoadNode.loadType.Pressure, false, false, true);
                }),
                new ToolStripMenuItem("Gravity", null, (s, e) =>
                {
                    // Gravity passes false for all three selection kinds; whether a selection is
                    // accepted then depends on ConstraintSimulationInfo.GetConstraintNeededInfo.
                    RegisterLoadNode(LoadNode.loadType.Gravity, false, false, false);
                })
            };
            loads.DropDownItems.AddRange(loadCommands);
            sender.ContextMenuStrip = new ContextMenuStrip { Items = { loads } };
            sender.ContextMenuStrip.Show(simulationTree, tea.Location);
        }

        /// <summary>
        /// This four-argument overload asks for the amounts; cancelling the dialog registers
        /// nothing. Gravity skips the dialog.
        /// </summary>
        private void RegisterLoadNode(LoadNode.loadType loadMode, bool vertexIsValid, bool edgeIsValid, bool faceIsValid)
        {
            switch (loadMode)
            {
                case LoadNode.loadType.Force:
                case LoadNode.loadType.Pressure:

                    // create a definition dialog for the load amount
                    LoadsInputDialog loadInputDlg = new LoadsInputDialog(loadMode);
                    // Check if the user clicked on the ok button.
                    if (loadInputDlg.ShowDialog() == DialogResult.OK)
                        RegisterLoadNode(loadMode, loadInputDlg.AmountX, loadInputDlg.AmountY, loadInputDlg.AmountZ,
                                         vertexIsValid, edgeIsValid, faceIsValid);
                    break;
                case LoadNode.loadType.Gravity:
                    // Gravity becomes the vector (0, 0, -9.80665), pointing down the Z axis, so
                    // the model's Z axis is taken as up.
                    RegisterLoadNode(LoadNode.loadType.Gravity, 0d, 0d, -GRAVITY_ACCELERATION_MODULUS,
                                     vertexIsValid, edgeIsValid, faceIsValid);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(loadMode), loadMode, "This loadMode is unknown.");
            }
        }

        private void MeshAction(SimulationNode sender, TreeNodeMouseClickEventArgs tea)
        {
            // Button for performing the analysis-based meshing operation in our Simulation case.
            ToolStripMenuItem meshing = new ToolStripMenuItem("Meshing current selection");
            // When no Brep is selected, the method returns before building a menu, leaving
            // whatever ContextMenuStrip the node already had.
            ConstraintSimulationInfo.GetCurrentSelection(out Entity selectedEntity);

            if (!(selectedEntity is Brep))
            {
                System.Windows.Forms.MessageBox.Show("Select an entity to perform meshing.");
                return;
            }

            int entityKey = selectedEntity.GetHashCode();
            // An unknown entity is registered on demand, so the lookup below always finds the key.
            // RegisterEntity also changes the tree selection and expands the tree.
            if (!_entityNodesByOriginalEntity.ContainsKey(entityKey)) // register *this* entity
            {
                RegisterEntity(SimulationUtils.Simulation, selectedEntity);
            }
            EntityNode entitySender = _entityNodesByOriginalEntity[entityKey].Item1;

            ToolStripItem[] meshCommands = {
                new ToolStripMenuItem("Linear", null, (s, e) =>
                {
                    // entitySender is always the static EntityNode (Item1), even when the menu was
                    // opened from the modal Meshes category. Whether the result becomes a
                    // StaticMeshNode or a ModalMeshNode is decided later in RegisterMeshNode from
                    // SimulationUtils.MeshingForStaticAnalysis, not from the clicked category.
                    EntityNode.ExecuteMeshing(entitySender, false);
                }),
                new ToolStripMenuItem("Quadratic", null, (s, e) =>
                {
                    EntityNode.ExecuteMeshing(entitySender, true);
                })
            };
            meshing.DropDownItems.AddRange(meshCommands);
            sender.ContextMenuStrip = new ContextMenuStrip { Items = { meshing } };
        }

        /// <summary>
        /// Register the whole <see cref="Simulation"/> as an <see cref="EntityNode"/> if there is only one entity in <see cref="Workspace.Entities"/>.
        /// </summary>
        /// <param name="simulation">The <see cref="Eyeshot.Control.Simulation"/> to be registered, and whose <see cref="Workspace.Entities"/> will be checked.</param>
        public void RegisterEntity(Eyeshot.Control.Simulation simulation)
        {
            // A Simulation is registered automatically only when it holds exactly one entity and
            // that entity is a Brep. The selection is cleared in every case.
            if (simulation.Entities.Count == 1 && simulation.Entities[0] is Brep brepEntity)
            {
                RegisterEntity(simulation, simulation.Entities[0]);
            }

            // clear selection
            ConstraintSimulationInfo.ClearSelection();
        }

        /// <summary>
        /// Register the given <see cref="Eyeshot.Entities.Entity"/> as an <see cref="EntityNode"/>.
        /// </summary>
        /// <param name="simulation">The <see cref="Eyeshot.Control.Simulation"/> associated with this registering event.</param>
        /// <param name="ent">The <see cref="Eyeshot.Entities.Entity"/> to be registered.</param>
        /// <param name="subparts">If not null, this entity refers to a multimaterial brep part which has been merged with the herein given subparts.</param>
        public void RegisterEntity(Eyeshot.Control.Simulation simulation, Entity ent, Brep[] subparts = null)
        {
            // Every mapping is keyed by GetHashCode, so two entities that return the same hash
            // share one EntityNode pair and one set of subcategories. Registering an entity a
            // second time adds nothing and only reselects and expands.
            int hashCode = ent.GetHashCode();
            if (!_entityNodesByOriginalEntity.ContainsKey(hashCode))
            {
                // create a new EntityNode for that entity
                EntityNode staticEnt = new EntityNode(ent, SimulationUtils.GetNodeId(StaticEntityNodes), simulation, subparts)
                    { SelectedImageIndex = 1, ImageIndex = 1 };
                EntityNode modalEnt = new EntityNode(ent, SimulationUtils.GetNodeId(ModalEntityNodes), simulation, subparts)
                    { SelectedImageIndex = 1, ImageIndex = 1 };

                // insert the EntityNode into the tree
                StaticEntityNodes.Nodes.Add(staticEnt);
                ModalEntityNodes.Nodes.Add(modalEnt);

                // register the original nodes using for key the object hash
                _entityNodesByOriginalEntity[hashCode] = new Tuple<EntityNode, EntityNode>(staticEnt, modalEnt);

                // create and register the mesh, constraint and load subcategory nodes too
                BaseCategoryNode staticEntityNodeSubcategoryMeshes = new BaseCategoryNode(staticEnt.Text, null, null) { SelectedImageIndex = 1, ImageIndex = 1 };
                BaseCategoryNode modalEntityNodeSubcategoryMeshes = new BaseCategoryNode(modalEnt.Text, null, null) { SelectedImageIndex = 1, ImageIndex = 1 };
                // Clone copies the text and image indexes of the meshes subcategory. It is taken
                // before any child is added, so the copies start empty, and every subcategory is
                // labelled with the entity node's text.
                BaseCategoryNode staticEntityNodeSubcategoryConstraints = (BaseCategoryNode)staticEntityNodeSubcategoryMeshes.Clone();
                staticEntityNodeSubcategoryConstraints.SelectedImageIndex = 1;
                staticEntityNodeSubcategoryConstraints.ImageIndex = 1;
                BaseCategoryNode modalEntityNodeSubcategoryConstraints = (BaseCategoryNode)staticEntityNodeSubcategoryMeshes.Clone();
                modalEntityNodeSubcategoryConstraints.SelectedImageIndex = 1;
                modalEntityNodeSubcategoryConstraints.ImageIndex = 1;
                BaseCategoryNode staticEntityNodeSubcategoryLoads = (BaseCategoryNode)staticEntityNodeSubcategoryMeshes.Clone();
                staticEntityNodeSubcategoryLoads.SelectedImageIndex = 1;
                staticEntityNodeSubcategoryLoads.ImageIndex = 1;

                // insert the subcategories under the respective category nodes.
                StaticMeshNodes.Nodes.Add(staticEntityNodeSubcategoryMeshes);
                StaticConstraintNodes.Nodes.Add(staticEntityNodeSubcategoryConstraints);
                // The loads subcategory is created only for the static analysis; the modal tree
                // has no Loads category.
                StaticLoadNodes.Nodes.Add(staticEntityNodeSubcategoryLoads);
                ModalMeshNodes.Nodes.Add(modalEntityNodeSubcategoryMeshes);
                ModalConstraintNodes.Nodes.Add(modalEntityNodeSubcategoryConstraints);

                // register subcategory nodes into the dictionaries for later access
                _meshSubcategoryByOriginalEntity[hashCode] = new Tuple<BaseCategoryNode, BaseCategoryNode>(
                    staticEntityNodeSubcategoryMeshes,
                    modalEntityNodeSubcategoryMeshes);

                // All these dictionaries receive the same key together. RegisterMeshNode and the
                // constraint and load delegates index them without checks, so any key in
                // _entityNodesByOriginalEntity must also be present here.
                _constraintSubcategoryByOriginalEntity[hashCode] = new Tuple<BaseCategoryNode, BaseCategoryNode>(
                    staticEntityNodeSubcategoryConstraints,
                    modalEntityNodeSubcategoryConstraints);

                _loadSubcategoryByOriginalEntity[hashCode] = staticEntityNodeSubcategoryLoads;
            }

            // Selecting the static node raises AfterSelect, which shows its info page.
            simulationTree.SelectedNode = _entityNodesByOriginalEntity[hashCode].Item1;
            simulationTree.ExpandAll();
        }

        /// <summary>
        /// Register a <see cref="Mesh"/>(-derived) as a <see cref="SimulationNode"/>.
        /// </summary>
        /// <param name="simulation">The <see cref="Eyeshot.Control.Simulation"/> associated with this registering event.</param>
        /// <param name="keyGeometry">The <c>int</c> key that has been used to retrieve the geometrical part of the <see cref="FemMesh"/>, i.e. the <see cref="Entity"/> to
        /// which it is a finite element discretization/approximation.</param>
        /// <param name="femBlockName">The name of the <see cref="FemPart.PartName"/> printed inside the combobox.</param>
        /// <param name="femMesh">The <see cref="FemMesh"/> created.</param>
        /// <returns>The <see cref="Mesh"/>(-derived) generated via <see cref="FemMesh.ToMesh"/>.</returns>
        public SimulationNode RegisterMeshNode(Eyeshot.Control.Simulation simulation, int keyGeometry, string femBlockName, FemMesh femMesh)
        {
            // Check the register context, i.e. if this node has been generated with a static analysis or with a modal analysis.
            bool staticAnalysis = SimulationUtils.MeshingForStaticAnalysis;
            // The analysis kind comes from the global SimulationUtils flag at call time, not from
            // any argument.
            SimulationNode newSimulationNode; // this holds either a StaticMeshNode or a ModalMeshNode
            if (staticAnalysis)
            {
                // keyGeometry must already have been registered through RegisterEntity, or these
                // dictionary indexers throw KeyNotFoundException. A static mesh node is tied to
                // the static EntityNode, the static constraint subcategory and the load
                // subcategory.
                newSimulationNode = new StaticMeshNode(femMesh, keyGeometry, femBlockName, SimulationUtils.GetNodeId(StaticMeshNodes),
                                                       simulation, _entityNodesByOriginalEntity[keyGeometry].Item1,
                                                       _constraintSubcategoryByOriginalEntity[keyGeometry].Item1,
                                                       _loadSubcategoryByOriginalEntity[keyGeometry], staticAnalysis)
                    { SelectedImageIndex = 2, ImageIndex = 2 };
                _meshSubcategoryByOriginalEntity[keyGeometry].Item1.Nodes.Add((StaticMeshNode)newSimulationNode);
                StaticMeshNodes.ExpandAll();
            }
            else // modal/frequency analysis
            {
                // A modal mesh node gets the modal (Item2) EntityNode and constraint subcategory
                // and no load subcategory, because loads exist only under the static analysis.
                newSimulationNode = new ModalMeshNode(femMesh, keyGeometry, femBlockName, SimulationUtils.GetNodeId(StaticMeshNodes),
                                                      simulation, _entityNodesByOriginalEntity[keyGeometry].Item2,
                                                      _constraintSubcategoryByOriginalEntity[keyGeometry].Item2)
                    { SelectedImageIndex = 2, ImageIndex = 2 };
                _meshSubcategoryByOriginalEntity[keyGeometry].Item2.Nodes.Add((ModalMeshNode)newSimulationNode);
                ModalMeshNodes.ExpandAll();
            }

            // register the original FemMesh in a Dictionary for tracking this relationship
            _femNodesByFeMesh[femMesh.GetHashCode()] = newSimulationNode;
            // Selecting the new node raises AfterSelect, so ShowInfo and the FemMesh retrieval
            // rule run for it right away.
            simulationTree.SelectedNode = newSimulationNode;

            return newSimulationNode;
        }

        private bool RegisterConstraintOrLoad(ConstraintLoadCreationDelegate constraintLoadCreationDelegate,
            bool vertexIsValid, bool edgeIsValid, bool faceIsValid)
        {
            // The return value is true only when a usable selection was gathered; otherwise the
            // user is told and nothing is created.
            bool constraintNeededInfoGathered = ConstraintSimulationInfo.GetConstraintNeededInfo(
                vertexIsValid, edgeIsValid, faceIsValid,
                out SimulationNode.FemNodeOperationDelegate[] femNodeSelection,
                out selectionFilterType[] selectionFilterType,
                out Brep[] ents,
                out Entity[] entityForSelection,
                out string[] selectedItemType,
                out int[] selectedItemIx
                );

            if(constraintNeededInfoGathered)
            {
                // The out arrays are parallel and indexed by defIx, with one constraint or load
                // created per selected item. Each owning Brep is registered first (a no-op if
                // already known), so the subcategory lookups inside the delegate find their key.
                for (int defIx = 0; defIx < femNodeSelection.Length; ++defIx)
                {
                    // This uses the Simulation stored by RegisterSelection, not a parameter. Each
                    // call also moves the tree selection to that entity's static node.
                    RegisterEntity(ConstraintSimulationInfo.ConstraintSimulation, ents[defIx]);

                    // we kind of need a key for storing the previous type
                    int keyGeometry = ents[defIx].GetHashCode();

                    constraintLoadCreationDelegate.Invoke(
                       keyGeometry, femNodeSelection[defIx], selectionFilterType[defIx], entityForSelection[defIx],
                       selectedItemType[defIx], selectedItemIx[defIx], ents[defIx]);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Perform a valid selection to add constraints or loads.");
            }

            return constraintNeededInfoGathered;
        }

        /// <summary>
        /// Registers a <see cref="ConstraintNode"/> with the given constraint details.
        /// </summary>
        /// <param name="x">If <c>true</c> a constraint will be applied on x variable.</param>
        /// <param name="y">If <c>true</c> a constraint will be applied on y variable.</param>
        /// <param name="z">If <c>true</c> a constraint will be applied on z variable.</param>
        /// <param name="staticAnalysis">If <c>true</c> the constraint will be applied to a static analysis, otherwise it will be applied to a modal/frequency one.</param>
        /// <param name="amountX">The constraint amount on x variable.</param>
        /// <param name="amountY">The constraint amount on y variable.</param>
        /// <param name="amountZ">The constraint amount on z variable.</param>
        public void RegisterConstraintNode(bool x, bool y, bool z, bool staticAnalysis,
            double amountX = 0, double amountY = 0, double amountZ = 0)
        {
            ConstraintLoadCreationDelegate constraintLoadCreationDelegate =
                delegate (int keyGeometry, SimulationNode.FemNodeOperationDelegate femNodeSelection,
                                        selectionFilterType selectionFilterType, Entity entityForSelection,
                                        string selectedItemType, int selectedItemIx, Brep selectedBrep)
                    {
                        // The image marks whether any amount is set: amounts (0, 0, 0) give image
                        // 3, while (0, 0.5, 0) give image 7. A dialog with amounts that are all
                        // entered as zero also ends up with image 3.
                        ConstraintNode constraintNode = new ConstraintNode(femNodeSelection, x, y, z, amountX, amountY, amountZ, entityForSelection,
                                                                           selectedItemType, selectedItemIx)
                        {
                            SelectedImageIndex = amountX == 0 && amountY == 0 && amountZ == 0 ? 3 : 7,
                            ImageIndex = amountX == 0 && amountY == 0 && amountZ == 0 ? 3 : 7
                        };
                        // staticAnalysis is captured from the enclosing call, so the category the
                        // menu was opened from decides which subcategory receives the node.
                        TreeNode constraintSubcategoryNode = staticAnalysis ? _constraintSubcategoryByOriginalEntity[keyGeometry].Item1
                                                                            : _constraintSubcategoryByOriginalEntity[keyGeometry].Item2;
                        constraintSubcategoryNode.Nodes.Add(constraintNode);
                        if (staticAnalysis)
                            StaticConstraintNodes.ExpandAll();
                        else
                            ModalConstraintNodes.ExpandAll();
                    };

            // Constraints accept vertices, edges and faces.
            RegisterConstraintOrLoad(constraintLoadCreationDelegate, true, true, true);
        }

        /// <summary>
        /// Registers a <see cref="LoadNode"/> with the given constraint details.
        /// </summary>
        /// <param name="loadMode">The type of load inserted: see <see cref="LoadNode.loadType"/>.</param>
        /// <param name="amountX">If <paramref name="loadMode"/> is <see cref="LoadNode.loadType.Force"/> this specifies the load amount on the X axis.</param>
        /// <param name="amountY">If <paramref name="loadMode"/> is <see cref="LoadNode.loadType.Force"/> this specifies the load amount on the Y axis.</param>
        /// <param name="amountZ">If <paramref name="loadMode"/> is <see cref="LoadNode.loadType.Force"/> this specifies the load amount on the Z axis and
        /// the <see cref="LoadNode.loadType.Gravity"/> acceleration: e.g. 9.81m/s^2 will have amountZ set to -9.81 (with reversed direction than the Z axis).</param>
        /// <param name="vertexIsValid">If <c>true</c> the load can be applied via a vertex.</param>
        /// <param name="edgeIsValid">If <c>true</c> the load can be applied via an edge.</param>
        /// <param name="faceIsValid">If <c>true</c> the load can be applied via a face.</param>
        public void RegisterLoadNode(LoadNode.loadType loadMode, double amountX, double amountY, double amountZ,
                                     bool vertexIsValid, bool edgeIsValid, bool faceIsValid = true)
        {
            ConstraintLoadCreationDelegate constraintLoadCreationDelegate =
                delegate (int keyGeometry, SimulationNode.FemNodeOperationDelegate femNodeSelection,
                                        selectionFilterType filterType, Entity entityForSelection,
                                        string selectedItemType, int selectedItemIx, Brep selectedBrep)
                {
                    // An unknown loadMode throws here, at invocation time for each selected item,
                    // after RegisterEntity has already run for that item.
                    int imageIndex;
                    switch (loadMode)
                    {
                        case LoadNode.loadType.Force:
                            imageIndex = 4;
                            break;
                        case LoadNode.loadType.Pressure:
                            imageIndex = 5;
                            break;
                        case LoadNode.loadType.Gravity:
                            imageIndex = 9;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(loadMode), loadMode, "Unknown loadType.");
                    }

                    LoadNode loadNode = new LoadNode(filterType, loadMode, amountX, amountY, amountZ, entityForSelection,
                                                     selectedItemType, selectedItemIx, selectedBrep)
                    { SelectedImageIndex = imageIndex, ImageIndex = imageIndex };
                    // Loads always go to the static load subcategory, whatever analysis the
                    // selected part is also used in.
                    TreeNode loadSubcategoryNode = _loadSubcategoryByOriginalEntity[keyGeometry];
                    loadSubcategoryNode.Nodes.Add(loadNode);
                    StaticLoadNodes.ExpandAll();
                    // With several selected items, each load is selected in turn and the last one
                    // stays selected.
                    simulationTree.SelectedNode = loadNode;
                };

            RegisterConstraintOrLoad(constraintLoadCreationDelegate, vertexIsValid, edgeIsValid, faceIsValid);
        }

        private System.Collections.Generic.List<SelectedItem> GetBrepsFromSelection(System.Collections.Generic.List<SelectedItem> selection)
        {
            // Null items are dropped and only Brep items are kept.
            return selection.Where(ns => ns != null && ns.Item is Brep).ToList();
        }

        /// <summary>
        /// Registers the <see cref="Eyeshot.Control.Simulation"/> selection by updating the node selection tracking helper class.
        /// </summary>
        /// <param name="simulation">The <see cref="Eyeshot.Control.Simulation"/> this selection comes from.</param>
        /// <param name="newSelection">The <see cref="SelectedItem"/> collection that has been added to the selection.</param>
        /// <param name="removedSelection">The <see cref="SelectedItem"/> collection that has been removed from the selection.</param>
        public void RegisterSelection(Eyeshot.Control.Simulation simulation, System.Collections.Generic.List<SelectedItem> newSelection,
            System.Collections.Generic.List<SelectedItem> removedSelection)
        {
            // The Simulation is stored before the selection is replaced, because later constraint
            // and load registration reads it from ConstraintSimulationInfo.
            ConstraintSimulationInfo.ConstraintSimulation = simulation;
            ConstraintSimulationInfo.ReplaceSelection(newSelection, removedSelection);
            ConstraintSimulationInfo.RegisterBrepsSelection(GetBrepsFromSelection(newSelection), GetBrepsFromSelection(removedSelection), false);
        }

        /// <summary>
        /// This is called when an <see cref="Entity"/> or a <see cref="FemMesh"/> has been changed: if so, the <see cref="SimulationNode"/> is refreshed.
        /// </summary>
        /// <typeparam name="T">Either <see cref="Entity"/> or <see cref="FemMesh"/>.</typeparam>
        /// <param name="nodeItem">The changed <see cref="Entity"/> or <see cref="FemMesh"/>.</param>
        public void RefreshNode<T>(T nodeItem)
        {
            // Types other than FemMesh and Entity are ignored. An item that was never registered
            // makes the dictionary indexer throw KeyNotFoundException.
            switch (nodeItem)
            {
                case FemMesh femMesh:
                    RefreshNodeInternal(_femNodesByFeMesh[femMesh.GetHashCode()]);
                    break;

                case Entity entity:
                    // The static node is refreshed first and the modal node second, so the modal
                    // node ends up selected with its page shown.
                    RefreshNodeInternal(_entityNodesByOriginalEntity[entity.GetHashCode()].Item1);
                    RefreshNodeInternal(_entityNodesByOriginalEntity[entity.GetHashCode()].Item2);
                    break;

                default:
                    // let it be
                    break;
            }
        }

        private void RefreshNodeInternal(SimulationNode simulationNode)
        {
            // Setting SelectedNode raises AfterSelect, which calls ShowInfo as well. The second
            // call finds the same mesh node in ShouldRetrieveFemMesh, so the FemMesh is not
            // retrieved twice.
            simulationTree.SelectedNode = simulationNode; // this triggers an AfterSelect event
            ShowInfo(simulationNode);
        }

        public void RemoveNode<T>(T nodeItem)
        {
            switch (nodeItem)
            {
                case FemMesh femMesh:
                    // Only the mapping is removed; the tree node stays where it is.
                    _femNodesByFeMesh.Remove(femMesh.GetHashCode());
                    break;

                case Entity entity:
                    // Only the EntityNode pair mapping is removed; the subcategory mappings and
                    // tree nodes remain, and a new RegisterEntity for the same key overwrites
                    // them.
                    _entityNodesByOriginalEntity.Remove(entity.GetHashCode());
                    break;

                default:
                    // let it be
                    break;
            }
        }

        /// <summary>
        /// Clear the entries inside the simulation tree and the relative mappings, i.e. every subnode of <see cref="StaticAnalysisNode"/> and <see cref="ModalAnalysisNode"/>.
        /// </summary>
        public void Clear()
        {
            // Remove Static nodes.
            StaticEntityNodes.Nodes.Clear();
            StaticConstraintNodes.Nodes.Clear();
            StaticLoadNodes.Nodes.Clear();
            StaticMeshNodes.Nodes.Clear();

            // Remove Modal nodes.
            ModalEntityNodes.Nodes.Clear();
            ModalConstraintNodes.Nodes.Clear();
            ModalMeshNodes.Nodes.Clear();

            // Only these two mappings are emptied. _femNodesByFeMesh and the constraint and load
            // subcategory mappings keep their entries until RegisterEntity or RegisterMeshNode
            // overwrites the same key.
            _entityNodesByOriginalEntity.Clear();
            _meshSubcategoryByOriginalEntity.Clear();

            Invalidate();
        }

        /// <summary>
        /// Set the eigen modes (natural frequencies, i.e. the eigenvalues of the differential equation) inside <see cref="simulationInfoDisplay1"/>
        /// </summary>
        /// <param name="eigenfrequencies"></param>
        public void SetEigenModes(double[] eigenfrequencies)
        {
            simulationInfoDisplay1.SetModes(eigenfrequencies);
        }

        /// <summary>
        /// Forcibly enable or disable the call to <see cref="FemMesh.AmplificationFactor"/> inside <c>SimulationInfoDisplay.SetProtectionOnAmplificationFactor(bool)</c>.
        /// </summary>
        /// <param name="ampFactorEnable">The <c>enable</c> flag, passed to the <see cref="Control.Enabled"/> property.</param>
        public void ToggleAmpFactorEnable(bool ampFactorEnable)
        {
            simulationInfoDisplay1.ToggleAmpFactorEnable(ampFactorEnable);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.simulationTree = new devDept.CustomControls.Controls.Simulation.StudyTreeView();
            this.simulationInfoDisplay1 = new devDept.CustomControls.Controls.Simulation.Infos.SimulationInfoDisplay();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpStudy = new System.Windows.Forms.TabPage();
            this.tpAssemblyTree = new System.Windows.Forms.TabPage();
            this.assemblyTreeView1 = new devDept.CustomControls.Controls.Simulation.AssemblyTreeView();
            this.frequencyAnalysisGroupbox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpStudy.SuspendLayout();
            this.tpAssemblyTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.simulationInfoDisplay1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.simulationTree, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(326, 742);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // simulationTree
            // 
            this.simulationTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simulationTree.Location = new System.Drawing.Point(3, 3);
            this.simulationTree.Name = "simulationTree";
            this.simulationTree.Size = new System.Drawing.Size(320, 365);
            this.simulationTree.TabIndex = 0;
            // 
            // simulationInfoDisplay1
            // 
            this.simulationInfoDisplay1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simulationInfoDisplay1.Location = new System.Drawing.Point(3, 374);
            this.simulationInfoDisplay1.Name = "simulationInfoDisplay1";
            this.simulationInfoDisplay1.Size = new System.Drawing.Size(320, 365);
            this.simulationInfoDisplay1.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpStudy);
            this.tabControl1.Controls.Add(this.tpAssemblyTree);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(340, 774);
            this.tabControl1.TabIndex = 1;
            // 
            // tpStudy
            // 
            this.tpStudy.Controls.Add(this.tableLayoutPanel1);
            this.tpStudy.Location = new System.Drawing.Point(4, 22);
            this.tpStudy.Name = "tpStudy";
            this.tpStudy.Padding = new System.Windows.Forms.Padding(3);
            this.tpStudy.Size = new System.Drawing.Size(332, 748);
            this.tpStudy.TabIndex = 0;
            this.tpStudy.Text = "Study";
            this.tpStudy.UseVisualStyleBackColor = true;
            // 
            // tpAssemblyTree
            // 
            this.tpAssemblyTree.Controls.Add(this.assemblyTreeView1);
            this.tpAssemblyTree.Location = new System.Drawing.Point(4, 22);
            this.tpAssemblyTree.Name = "tpAssemblyTree";
            this.tpAssemblyTree.Padding = new System.Windows.Forms.Padding(3);
            this.tpAssemblyTree.Size = new System.Drawing.Size(332, 748);
            this.tpAssemblyTree.TabIndex = 1;
            this.tpAssemblyTree.Text = "Assembly Tree";
            this.tpAssemblyTree.UseVisualStyleBackColor = true;
            // 
            // assemblyTreeView1
            // 
            this.assemblyTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assemblyTreeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.assemblyTreeView1.Workspace = null;
            this.assemblyTreeView1.HideSelection = false;
            this.assemblyTreeView1.ImageIndex = 0;
            this.assemblyTreeView1.Location = new System.Drawing.Point(3, 3);
            this.assemblyTreeView1.Name = "assemblyTreeView1";
            this.assemblyTreeView1.SelectedImageIndex = 0;
            this.assemblyTreeView1.Size = new System.Drawing.Size(326, 742);
            this.assemblyTreeView1.SuspendPopulate = false;
            this.assemblyTreeView1.TabIndex = 0;
            // 
            // SimulationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "SimulationPanel";
            this.Size = new System.Drawing.Size(340, 774);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpStudy.ResumeLayout(false);
            this.tpAssemblyTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Fields

        private TableLayoutPanel tableLayoutPanel1;
        private StudyTreeView simulationTree;
        private GroupBox frequencyAnalysisGroupbox;
        private SimulationInfoDisplay simulationInfoDisplay1;
        private TabControl tabControl1;
        private TabPage tpStudy;
        private TabPage tpAssemblyTree;
        public AssemblyTreeView assemblyTreeView1;

        #endregion

        /// <summary>
        /// Invoked once per selected item, with keyGeometry being the hash of the Brep that owns
        /// that item.
        /// </summary>
        private delegate void ConstraintLoadCreationDelegate(int keyGeometry, SimulationNode.FemNodeOperationDelegate femNodeSelection, selectionFilterType filterType, Entity entityForSelection,
                                           string selectedItemType, int selectedItemIx, Brep selectedBrep);
    }
}
