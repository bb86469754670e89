/*
 * Base tree node for a simulation tree that holds its simulation, a right-click menu for
 * subclasses, and an optional click action.
 */
using devDept.Eyeshot.Entities;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Simulation
{
	public abstract class SimulationNode : TreeNode
	{
		public delegate int[] FemNodeOperationDelegate(FemMesh fm, int ix);
		public delegate void FemOperationDelegate(FemMesh fm);

		public delegate void SimulationAction(SimulationNode sender, TreeNodeMouseClickEventArgs tea);

		/// <summary>
		/// Null unless a subclass assigns it, in which case ExecuteAction does nothing.
		/// </summary>
		protected SimulationAction MySimulationAction;

		public Eyeshot.Control.Simulation Simulation { get; protected set; }

		protected readonly ContextMenuStrip _rightClickContextMenu = new ContextMenuStrip();

		public SimulationNode(string text, Eyeshot.Control.Simulation simulation)
		{
			Text = text;
			Simulation = simulation;
		}

		public virtual void ShowTempSelection()
		{
			ConstraintSimulationInfo.ClearSelection();
			// Works on the shared SimulationUtils.Simulation, not this node's Simulation;
			// Invalidate redraws so the cleared temporary entities disappear.
			SimulationUtils.Simulation.TempEntities.Clear();
			SimulationUtils.Simulation.Invalidate();
		}

		public virtual void ExecuteAction(TreeNodeMouseClickEventArgs tea)
		{
			MySimulationAction?.Invoke(this, tea);
		}

		public virtual void OnClick()
		{
		}
	}
}
