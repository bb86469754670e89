/*
 * Drives an Eyeshot Manufacture control through the operations of the loaded setup, either
 * computing toolpaths (run) or replaying them on a simulation stock (simulate). Each public entry
 * point goes through ResetAllOperations, which stops the simulation, cancels any busy work and
 * then calls a step method. Each step takes the next queued operation, loads its entities,
 * subscribes to the control's events and starts work; the matching event handler unsubscribes and
 * calls the step again, so the chain advances one operation per event. VisibilityControl turns
 * flag changes into entity visibility, and its Refresh reapplies every flag after entities are
 * replaced.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Milling;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Manufacture
{
	/// <summary>
	/// Boolean that calls onUpdate only when an assigned value differs from the current one. The
	/// constructor does not call onUpdate, so a default takes effect on the entities only after a
	/// later change or a VisibilityControl.Refresh.
	/// </summary>
	public class OBool
	{
		bool value;
		readonly System.Action onUpdate;

		public OBool(System.Action onUpdate, bool defaultValue = false)
		{
			this.onUpdate = onUpdate;
			value = defaultValue;
		}

		public bool Value
		{
			get { return this.value; }
			set
			{
				if (this.value == value) return;
				this.value = value;
				onUpdate();
			}
		}
	}

	public class VisibilityControl
	{
		public OBool Stock;
		public OBool Tool;
		public OBool Geometry;
		public OBool ToolPath;
		public OBool Points;
		public OBool BottomPlane;
		public OBool TopPlane;
		public OBool ClearancePlane;
		public OBool RetractPlane;
		public OBool AllPlanes;

		readonly Eyeshot.Manufacture manufacture;

		/// <summary>
		/// Callbacks in registration order, so Refresh applies AllPlanes last; when it is false it
		/// hides all four planes after the individual plane flags have run.
		/// </summary>
		readonly List<System.Action> handlers = new List<System.Action>();

		/// <summary>
		/// Returns its argument unchanged so registration can happen inline in each OBool
		/// constructor call.
		/// </summary>
		System.Action Watch(System.Action ac)
		{
			handlers.Add(ac);
			return ac;
		}

		public void Refresh()
		{
			handlers.ForEach(ac => ac());
		}

		public VisibilityControl(Eyeshot.Manufacture manufacture)
		{
			this.manufacture = manufacture;
			Stock = new OBool(Watch(ShowStock), false);
			Tool = new OBool(Watch(ShowTool), true);
			Geometry = new OBool(Watch(ShowGeometry), true);
			ToolPath = new OBool(Watch(ShowToolPath), true);
			Points = new OBool(Watch(ShowPoints), false);
			BottomPlane = new OBool(Watch(ShowBottomPlane), true);
			TopPlane = new OBool(Watch(ShowTopPlane), true);
			ClearancePlane = new OBool(Watch(ShowClearancePlane), true);
			RetractPlane = new OBool(Watch(ShowRetractPlane), true);
			AllPlanes = new OBool(Watch(ShowAllPlanes), true);
		}

		/// <summary>
		/// A null entity, such as a stock not built yet, is skipped. Otherwise every call
		/// regenerates and redraws, so Refresh regenerates once per flag.
		/// </summary>
		private void ShowEntity(Entity en, bool visible)
		{
			if (en == null) return;
			en.Visible = visible;

			manufacture.Entities.Regen();
			manufacture.Invalidate();
		}

		private void ShowStock()
		{
			ShowEntity(manufacture.SimulationStock, Stock.Value);
		}

		private void ShowTool()
		{
			ShowEntity(manufacture.SimulationTool, Tool.Value);
		}

		private void ShowGeometry()
		{
			if (manufacture.Geometry == null) return;

			foreach (var en in manufacture.Geometry)
			{
				en.Visible = Geometry.Value;
			}

			manufacture.Entities.Regen();
			manufacture.Invalidate();
		}

		private void ShowToolPath()
		{
			manufacture.Entities
				.Where(el => el is Toolpath)
				.ToList()
				.ForEach(el => el.Visible = ToolPath.Value);

			manufacture.Entities.Regen();
			manufacture.Invalidate();
		}

		/// <summary>
		/// Only toggles point display on existing toolpaths, so a redraw is enough and no Regen is
		/// done.
		/// </summary>
		private void ShowPoints()
		{
			manufacture.Entities
				.OfType<Toolpath>()
				.ToList()
				.ForEach(tp => tp.ShowPoints = Points.Value);

			manufacture.Invalidate();
		}

		private void ShowBottomPlane()
		{
			ShowEntity(manufacture.BottomPlane, BottomPlane.Value);
		}

		private void ShowTopPlane()
		{
			ShowEntity(manufacture.TopPlane, TopPlane.Value);
		}

		private void ShowClearancePlane()
		{
			ShowEntity(manufacture.ClearancePlane, ClearancePlane.Value);
		}

		private void ShowRetractPlane()
		{
			ShowEntity(manufacture.RetractPlane, RetractPlane.Value);
		}

		/// <summary>
		/// When true, each plane gets its own flag again, so a plane switched off by itself stays
		/// hidden. When false, all four are hidden without changing their flags, so switching back
		/// on restores the earlier state. Null planes are skipped.
		/// </summary>
		private void ShowAllPlanes()
		{
			if (AllPlanes.Value)
			{
				ShowClearancePlane();
				ShowRetractPlane();
				ShowTopPlane();
				ShowBottomPlane();
			}
			else
			{
				foreach (var plane in new Entity[]
				{
					manufacture.BottomPlane,
					manufacture.TopPlane,
					manufacture.ClearancePlane,
					manufacture.RetractPlane
				})
					if (plane != null) plane.Visible = false;
				manufacture.Invalidate();
			}
		}
	}

	public class FlowControl
	{
		public VisibilityControl Visibility;

		/// <summary>
		/// Passed to GetSimulationStock each time the stock is rebuilt.
		/// </summary>
		public int StockResolution;
		readonly Eyeshot.Manufacture manufacture;

		/// <summary>
		/// Step to resume once cancelled work has stopped; set by ResetAllOperations, then run once
		/// and cleared by the cancel/fail handler.
		/// </summary>
		System.Action _onWorkCancelled;

		/// <summary>
		/// Current Setup.
		/// </summary>
		public MySetup Setup { get; private set; }

		/// <summary>
		/// Raised when the status of a visibility parameter changes.
		/// </summary>
		public event System.EventHandler VisibilityChanged;

		/// <summary>
		/// Raised when some progress relevant to the process is made.
		/// </summary>
		public event System.EventHandler ProgressUpdate;

		/// <summary>
		/// Raised when the active operation changes.
		/// </summary>
		public event System.EventHandler OperationChanged;

		/// <summary>
		/// Raised when all operations are computed.
		/// </summary>
		public event System.EventHandler WorkCompleted;

		/// <summary>
		/// Raises the event with this instance as sender; does nothing when there are no
		/// subscribers.
		/// </summary>
		private void Invoke(System.EventHandler eventHandler)
		{
			if (eventHandler == null) return;
			eventHandler(this, new System.EventArgs());
		}

		public List<MySetup> SetupList { get; set; } = new List<MySetup>();

		public FlowControl(Eyeshot.Manufacture manufacture, int stockResolution = 100000)
		{
			this.manufacture = manufacture;
			Visibility = new VisibilityControl(manufacture);
			StockResolution = stockResolution;
		}

		/// <summary>
		/// ResetSimulationStock returns early when the new setup has no stock, leaving the control
		/// empty.
		/// </summary>
		public void LoadSetup(MySetup newSetup)
		{
			Setup = newSetup;

			manufacture.Clear();
			manufacture.Setup = newSetup;
			ResetSimulationStock();
		}

		/// <summary>Runs all operations.</summary>
		public void RunAllOperations()
		{
			// Clears entities and rebuilds the stock and timeline, whereas RunFrom keeps the
			// current entities.
			manufacture.Clear();
			ResetSimulationStock();
			Setup.InitQueue();
			ResetAllOperations(RunOperation);
			manufacture.ResetTimeLine();
		}

		/// <summary>Runs all operations starting from operation <paramref name="start"/>.</summary>
		public void RunFrom(Operation start)
		{
			Setup.InitQueue(start, start);
			ResetAllOperations(RunOperation);
			manufacture.ResetTimeLine();
		}

		/// <summary>
		/// Switches the view to stock and tool only. Each assignment fires its callback only if the
		/// value changes. Does nothing when no simulation stock exists, because there would be
		/// nothing to watch.
		/// </summary>
		private void DisplaySimulationElements()
		{
			if (manufacture.SimulationStock == null) return;
			Visibility.Stock.Value = true;
			Visibility.Tool.Value = true;
			Visibility.AllPlanes.Value = false;
			Visibility.Geometry.Value = false;
			Visibility.ToolPath.Value = false;
			Invoke(VisibilityChanged);
		}

		/// <summary>Simulates all operations</summary>
		public void SimulateAllOperations()
		{
			Setup.InitQueue();
			// Rebuilds the stock but leaves the timeline alone.
			ResetSimulationStock(false);
			DisplaySimulationElements();
			ResetAllOperations(SimulateOperation);
		}

		/// <summary>Simulates all operations starting from <paramref name="start"/></summary>
		public void SimulateFrom(Operation start)
		{
			Setup.InitQueue(start, start);
			// Keeps the current stock and builds one only when none exists.
			if (manufacture.SimulationStock == null) ResetSimulationStock();
			DisplaySimulationElements();
			ResetAllOperations(SimulateOperation);
		}

		/// <summary>Simulates to the end of the specified operation.</summary>
		public void SimulateToEnd(Operation operation)
		{
			Setup.InitQueue(operation, operation);
			ResetAllOperations(SimulateToEndOp);
		}

		/// <summary>
		/// Same as SimulateOperation but asks the control to jump to the end instead of starting
		/// playback.
		/// </summary>
		private void SimulateToEndOp()
		{
			SimulateOperation(true);
		}

		/// <summary>
		/// One step of the run chain. keepToolPath true keeps earlier toolpath entities visible,
		/// and updateToolPath false leaves the simulation toolpath alone until the completion
		/// handler sets it from the computed result. With an empty queue WorkCompleted is raised;
		/// ProgressUpdate is raised either way.
		/// </summary>
		private void RunOperation()
		{
			if (Setup.Ready()) Invoke(OperationChanged);
			Operation operation;
			if (Setup.Next(out operation))
			{
				Visibility.Points.Value = false;
				LoadOperation(operation, true, false);
					manufacture.Invalidate();
				// Subscribes before starting work so the completion event is not missed. Subscribe
				// removes the handlers first, so they are never attached twice.
				Subscribe();
				manufacture.StartWork(operation.Machining);
			}
			else
			{
				Invoke(WorkCompleted);
			}

			Invoke(ProgressUpdate);
		}

		private void SimulateOperation()
		{
			SimulateOperation(false);
		}

		/// <summary>
		/// One step of the simulation chain. keepToolPath false removes all toolpath entities, and
		/// the operation's stored toolpath becomes the simulation toolpath. With an empty queue
		/// nothing is subscribed, so the chain stops after ProgressUpdate.
		/// </summary>
		private void SimulateOperation(bool simulateToEnd)
		{
			if (Setup.Ready()) Invoke(OperationChanged);
			Operation operation;
			if (Setup.Next(out operation))
			{
				LoadOperation(operation, false);
				Subscribe();
				if (simulateToEnd)
					manufacture.SimulateToEnd();
				else
					manufacture.SimulationStart();
			}

			Invoke(ProgressUpdate);
		}

		/// <summary>
		/// An operation without geometry leaves the scene unchanged. All entities except the
		/// simulation stock (and, if keepToolPath, toolpaths) are removed. Geometry and planes are
		/// copied only when the operation has machining; otherwise the previous ones stay. Refresh
		/// then applies the current flags to the new entities.
		/// </summary>
		private void LoadOperation(Operation operation, bool keepToolPath, bool updateToolPath = true)
		{
			if (operation.Geometry == null) return;
			manufacture.Entities.RemoveAll(en =>
											!(en is SimulationStock) &&
											!(en is Toolpath && keepToolPath));
			manufacture.Tool = operation.Tool;
			if (operation.Machining != null)
			{
				manufacture.Geometry = operation.Geometry;
				manufacture.BottomPlane = operation.BottomPlane;
				manufacture.TopPlane = operation.TopPlane;
				manufacture.RetractPlane = operation.RetractPlane;
				manufacture.ClearancePlane = operation.ClearancePlane;
			}

			if (operation.Toolpath != null & updateToolPath)
				manufacture.SimulationToolpath = operation.Toolpath;
			Visibility.Refresh();
		}

		/// <summary>
		/// Stops or cancels current work first, then shows the operation without earlier toolpaths.
		/// </summary>
		public void LoadOperation(Operation operation)
		{
			ResetAllOperations(() => LoadOperation(operation, false));
		}

		/// <summary>
		/// While the control is busy, onReady is parked and run by the WorkCancelled or WorkFailed
		/// handler that Subscribe attached before the work began. Only one step can be parked; a
		/// second call during cancellation replaces the first.
		/// </summary>
		private void ResetAllOperations(System.Action onReady)
		{
			manufacture.PauseSimulation();
			manufacture.ResetSimulation();
			
			if (manufacture.IsBusy)
			{
				_onWorkCancelled = onReady;
				manufacture.CancelWork();
			}
			else onReady();
		}

		/// <summary>
		/// Cancellation and failure are treated alike. With nothing parked the chain just stops.
		/// </summary>
		private void Manufacture1_WorkCancelledOrFailed(object sender, System.EventArgs e)
		{
			Unsubscribe();
			_onWorkCancelled?.Invoke();
			_onWorkCancelled = null;
		}

		/// <summary>
		/// Non-machining work units are ignored. Every toolpath entity is replaced by the result,
		/// so only the latest result is shown, drawn in blue. After Refresh applies the flags,
		/// RunOperation starts the next operation.
		/// </summary>
		private void Manufacture1_WorkCompleted(object sender, WorkCompletedEventArgs e)
		{
			if (e.WorkUnit is Machining)
			{
				Unsubscribe();

				Machining m = (Machining)e.WorkUnit;
				manufacture.Entities.RemoveAll(en => en is Toolpath);
				manufacture.Entities.Add(m.Result, System.Drawing.Color.Blue);
				manufacture.SimulationToolpath = m.Result;
				Visibility.Refresh();
				RunOperation();
			}
		}

		private void Manufacture1_SimulationEnded(object sender, System.EventArgs e)
		{
			Unsubscribe();
			// SimulateOperation subscribes again only if another operation is queued.
			SimulateOperation();
		}

		private void Subscribe()
		{
			Unsubscribe();
			manufacture.WorkCompleted += Manufacture1_WorkCompleted;
			manufacture.WorkCancelled += Manufacture1_WorkCancelledOrFailed;
			manufacture.WorkFailed += Manufacture1_WorkCancelledOrFailed;
			manufacture.SimulationEnded += Manufacture1_SimulationEnded;
		}

		/// <summary>
		/// Removing a handler that is not attached does nothing, so this can be called at any time.
		/// </summary>
		private void Unsubscribe()
		{
			manufacture.WorkCompleted -= Manufacture1_WorkCompleted;
			manufacture.WorkCancelled -= Manufacture1_WorkCancelledOrFailed;
			manufacture.WorkFailed -= Manufacture1_WorkCancelledOrFailed;
			manufacture.SimulationEnded -= Manufacture1_SimulationEnded;
		}

		/// <summary>
		/// Requires a loaded Setup; with no stock it returns without changes. Old stock entities
		/// are removed before the new one is built so only one remains.
		/// </summary>
		public void ResetSimulationStock(bool resetTimeline = true)
		{
			if (Setup.Stock == null) return;
			manufacture.Entities.RemoveAll(en => en is SimulationStock);
			manufacture.SimulationStock = Setup.Stock.GetSimulationStock(StockResolution);
			if (resetTimeline) manufacture.ResetTimeLine();
			Visibility.Refresh();
		}

		public bool AllSimulationsReady()
		{
			// True for an empty operation list.
			return Setup.OperationList.All(op => op.Toolpath != null);
		}

		public bool IsSimulationReady(Operation op)
		{
			return op.Toolpath != null;
		}

		/// <summary>
		/// Truncated percentage; with index 1 of 3 operations, 100.0 * 1 / 3 = 33.3, giving 33. An
		/// empty list reports 100.
		/// </summary>
		public int OperationProgress()
		{
			return Setup.OperationList.Count == 0
				? 100
				: (int)(100.0 * Setup.CurrentOperationIndex / Setup.OperationList.Count);
		}

		/// <summary>
		/// Leaves one setup in millimetres on the XY plane with no geometry or stock, and loads it.
		/// </summary>
		public void ClearSetups(string defaultSetupName = "Default setup")
		{
			SetupList.Clear();
			SetupList.Add(new MySetup(defaultSetupName, linearUnitsType.Millimeters, Plane.XY, (GeometryBase)null, (Stock)null));
			LoadSetup(SetupList[0]);
		}

		/// <summary>
		/// Rebuilds all nodes from SetupList. Each node's Tag gets a TreeNodeOptions holding its
		/// context menu and target setup or operation, and each operation keeps references to its
		/// node and time node. Needs at least one setup because Nodes[0] is read. It ends by
		/// rebuilding the stock and timeline.
		/// </summary>
		public void RebuildTree(ManufacturePanel manPanel)
		{
			manPanel.treeView1.Nodes.Clear();
			foreach (MySetup setup in SetupList)
			{
				string abbreviation = Machining.GetUnitsAbbreviation(setup.Units);
				TreeNode setupNode = manPanel.treeView1.Nodes.Add(setup.Name + " (" + abbreviation + ")");
				SetOptions(setupNode, new TreeNodeOptions(manPanel.setupContextMenuStrip, setup));
				if (setup.Stock != null)
				{
					SetOptions(
						setupNode.Nodes.Add("Stock"),
						new TreeNodeOptions(manPanel.stockContextMenuStrip));
				}

				foreach (Operation op in setup.OperationList)
				{
					op.TreeNode = setupNode.Nodes.Add(op.Description);
					op.TreeNode.Nodes.Add("Tool: " + op.Tool);
					if (op.Machining != null)
					{
						op.TreeNode.Nodes.Add("Direction: " + op.Machining.CutDirectionMode);
						op.TreeNode.Nodes.Add("Step over: " + op.Machining.StepOver.ToString("g3"));
						op.TreeNode.Nodes.Add("Step down: " + op.Machining.StepDown.ToString("g3"));
						op.TreeNode.Nodes.Add("Items: " + CountItems(op.Geometry));
						op.TimeNode = op.TreeNode.Nodes.Add(OpTime(op));
					}
					SetOptions(op.TreeNode, new TreeNodeOptions(manPanel.operationContextMenuStrip, setup, op));
				}
			}

			manPanel.treeView1.ExpandAll();
			manPanel.treeView1.Nodes[0].EnsureVisible();
			ResetSimulationStock();
		}

		static void SetOptions(TreeNode treeNode, TreeNodeOptions options)
		{
			treeNode.Tag = options;
		}

		/// <summary>
		/// Counts by the type of the first entity: if it is an IFace, every entity is cast to Mesh
		/// and its triangles are summed. Otherwise each entity adds its vertex count minus one, so
		/// 5 vertices add 4. An empty list gives 0.
		/// </summary>
		private int CountItems(IList<Entity> entList)
		{
			int count = 0;
			if (entList.Count > 0)
			{
				if (entList.First() is IFace)
				{
					foreach (Entity ent in entList)
					{
						Mesh m = (Mesh)ent;
						count += m.Triangles.Length;
					}
				}
				else
				{
					foreach (Entity ent in entList)
					{
						count += ent.Vertices.Length - 1;
					}
				}
			}

			return count;
		}

		/// <summary>
		/// Divides ExecutionTime by 1000 for the seconds label; zero or negative shows pending.
		/// </summary>
		private string OpTime(Operation op)
		{
			return "Time: " + (op.ExecutionTime > 0
				? (op.ExecutionTime / 1000).ToString() + " sec"
				: "pending");
		}

	}
}
