/*
 * Provides a sketch-editing viewport on top of the Eyeshot Design control. Mouse and keyboard
 * input is routed to the current State object, which draws the rubber-band overlay and cursor and
 * builds geometry. The Add and Extend helpers then put lines, circles and polygons into
 * CurrentSketch and attach join and horizontal/vertical constraints. Value constraints are edited
 * through an InputValue dialog, opened by double-click or by callers. SetState publishes this
 * control as the static State.Design before each new state's Init runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using devDept.CustomControls.Forms;
using devDept.CustomControls.Controls.Simulation;
using Point = devDept.Eyeshot.Entities.Point;

namespace devDept.CustomControls.Controls.Sketch
{
	public class SketcherDesign : Eyeshot.Control.Design
	{
		/// <summary>
		/// Active interaction mode; stays null until OnHandleCreated installs a SelectState, so
		/// members that read State need the handle to exist.
		/// </summary>
		State _state;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public State State
		{
			get => _state;
			set
			{
				// Reassigning the same instance is ignored here, so Stop and Init are not run
				// twice on it; SetState itself has no such check.
				if (value == _state) return;
				SetState(value);
			}
		}
		/// <summary>
		/// Order matters: the old state is stopped first, and State.Design is set before s.Init so
		/// the new state can reach this control while initializing. s must be non-null, since Init
		/// is called on it.
		/// </summary>
		public void SetState(State s)
		{
			_state?.Stop();
			devDept.CustomControls.Controls.Sketch.State.Design = this;
			s.Init();
			_state = s;
			Entities.ClearSelection();
			if (CurrentSketch != null) Entities.Regen(null);
			Invalidate();
		}

		protected override void DrawOverlay(DrawSceneParams data)
		{
			// At design time nothing custom is drawn, not even the base overlay.
			if (IsDesignMode()) return;
			if (State == null || !State.IsDrawing)
			{
				base.DrawOverlay(data);
				return;
			}
			// While a state is drawing, its overlay is drawn in black at 2 px and its cursor at
			// 1.5 px, before the base overlay is added on top.
			RenderContext.SetColorWireframe(Color.Black);
			RenderContext.SetLineSize(2, true);
			State.DrawOverlay();
			RenderContext.SetLineSize(1.5f, true);
			State.DrawCursor();
			base.DrawOverlay(data);
		}

		public override void Clear()
		{
			base.Clear();
			// Sets the backing field directly, so Cursor.Show is not called; the flag only records
			// that the cursor counts as visible.
			cursorShown = true;

			SetState(new SelectState());
		}

		internal bool cursorShown;

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			devDept.CustomControls.Controls.Sketch.State.Design = this;
			SetState(new SelectState());
			WaitCursorMode = Eyeshot.Control.waitCursorType.Disabled;
			// Clear calls SetState again with a fresh SelectState after the base reset.
			Clear();
		}
		public SketcherDesign()
		{
			// In the designer the control gets no document and no double-click handler.
			if (IsDesignMode()) return;
			LoadDocument(new SketcherDesignDocument());
			MouseDoubleClick += design1_MouseDoubleClick;
		}

		void design1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click only opens the value dialog when the entity under the mouse belongs
			// to a ValueVisualConstraint in the current sketch.
			var ent = GetEntityByPosition(e.Location);
			ValueVisualConstraint valueCon;
			if (CurrentSketch != null && ent != null && (valueCon = CurrentSketch.GetConstraint(ent) as ValueVisualConstraint) != null)
			{
				UserValueUpdate(valueCon);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool CursorShown
		{
			get => cursorShown;
			set
			{
				// Windows keeps a show/hide counter for the cursor, so skipping same-value sets
				// keeps Show and Hide calls paired.
				if (value == cursorShown) return;

				if (value)
					Cursor.Show();
				else
					Cursor.Hide();
				cursorShown = value;
			}
		}

		public string Help
		{
			get { return State.UIMessage; }
		}

		public int DOF
		{
			get { return CurrentSketch?.DOF ?? 0; }
		}

		/// <summary>
		/// Converts a stored value to the form the user sees: angles go from radians to degrees
		/// (π/2 gives 90) and radial dimensions are halved (10 gives 5). UserValueUpdate only uses
		/// the sign of this result, for angles.
		/// </summary>
		private double PrepareValue(ValueVisualConstraint valueCon)
		{
			if (valueCon == null) return 0;

			var actualValue = valueCon.Value;
			if (valueCon is AngleVisualConstraint)
				actualValue = 180 * actualValue / Math.PI;
			if (valueCon.ConstraintDimension is RadialDim)
				actualValue /= 2;
			return actualValue;
		}

		public void UpdateAndInvalidate()
		{
			if (CurrentSketch == null) return;
			CurrentSketch.UpdateAndInvalidate();
		}

		/// <summary>
		/// Shows the dialog with the absolute value, converted to degrees for angles, and returns
		/// null on cancel without touching the constraint. On OK an angle is turned back to radians
		/// with the sign of the old value: old value -0.5 rad and input 30 give -π/6. The Reference
		/// flag also picks the dimension colour.
		/// </summary>
		public InputValue UserValueUpdate(decimal defaultInput, ValueVisualConstraint valueCon = null, bool isOrientationVisible = false)
		{
			var oldValue = PrepareValue(valueCon);
			if (valueCon is AngleVisualConstraint)
				defaultInput = (decimal)devDept.Geometry.Utility.RadToDeg((double)defaultInput);
			var input = new InputValue(Math.Abs(defaultInput), true, isOrientationVisible);
			if (valueCon != null)
				input.Reference = valueCon.Reference;
			if (input.ShowDialog(this) != DialogResult.OK) return null;

			if (valueCon != null)
			{
				var newValue = input.InputNumber;
				var referenceValue = input.Reference;
				if (valueCon is AngleVisualConstraint)
					newValue = (oldValue > 0 ? 1 : -1) * Math.PI * newValue / 180;
				valueCon.Value = newValue;
				valueCon.Reference = referenceValue;
				var dim = valueCon.ConstraintDimension;
				dim.Color = referenceValue ? SketchEntity.DimensionsReferenceColor : SketchEntity.DimensionsColor;
			}

			UpdateAndInvalidate();
			return input;
		}

		public InputValue UserValueUpdate(ValueVisualConstraint valueCon = null)
		{
			// Without a constraint the dialog starts at AssemblyTreeView.DefaultInput; otherwise
			// it starts at the raw stored value.
			return UserValueUpdate(valueCon == null ? AssemblyTreeView.DefaultInput : (decimal)valueCon.Value, valueCon);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (CurrentSketch != null)
				State.OnMouseUp(e);
			base.OnMouseUp(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A right click always clears temporary entities, even when the base control handles
			// the click.
			if (e.Button == MouseButtons.Right)
			{
				TempEntities.Clear();
			}
			System.Drawing.Point location = e.Location;
			// Toolbar clicks and any action mode other than None or the visible-selection modes go
			// straight to the base control.
			if (CurrentSketch == null || ToolBar.Contains(location) || IsActionModeForToolBarInteraction())
			{
				base.OnMouseDown(e);
			}
			else if (e.Button == MouseButtons.Right)
			{

				// With a sketch active, a right click cancels the current tool by returning to a
				// fresh SelectState.
				State = new SelectState();
				UpdateAndInvalidate();
			}
			else if (e.Button == MouseButtons.Middle)
			{
				base.OnMouseDown(e);
			}
			else
			{
				State.OnMouseDown(e);
				// The state handles a left click before the base control does; the sketch is
				// updated only for states other than SelectState.
				if (!(State is SelectState))
					UpdateAndInvalidate();
				base.OnMouseDown(e);
			}
		}

		private bool IsActionModeForToolBarInteraction()
		{
			// True for every ActionMode except None and the six SelectVisible modes.
			return ActionMode != actionType.None
				&& ActionMode != actionType.SelectVisibleByPick
				&& ActionMode != actionType.SelectVisibleByPickAdvanced
				&& ActionMode != actionType.SelectVisibleByPickBox
				&& ActionMode != actionType.SelectVisibleWindow
				&& ActionMode != actionType.SelectVisibleWindowCrossing
				&& ActionMode != actionType.SelectVisibleByPickLabel;
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (IsActionModeForToolBarInteraction() || CurrentSketch == null)
			{
				base.OnMouseMove(e);
				return;
			}
			State.OnMouseMove(e);
			base.OnMouseMove(e);

			// While drawing, the back buffer is repainted and swapped at once, so the rubber-band
			// preview follows the mouse.
			if (State.IsDrawing)
			{
				PaintBackBuffer();
				SwapBuffers();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (CurrentSketch != null)
			{
				var isDelete = e.KeyCode == Keys.Delete;
				if (isDelete)
				{
					if (ActionMode == actionType.SelectVisibleByPickLabel)
					{
						if (MessageBox.Show("Do you want to delete the selected constraint?", string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							// When a constraint label is deleted, i is stepped back so the same
							// index is checked again.
							for (int i = 0; i < Labels.Count; i++)
							{
								if (Labels[i].GetSelection())
								{
									if (Labels[i] is StackedLabel slabel)
									{
										CurrentSketch.DeleteConstraint(slabel.Constraint);
										i--;
									}
								}
							}
						}
					}
					else
					{
						// The selection is copied to a list before deleting, so removals do not
						// disturb the enumeration. Dimensions lose only their constraint; other
						// entities are removed as well.
						List<Entity> selecteds = Entities.Where(ent => ent.GetSelection()).ToList();
						if (selecteds.Count > 0)
						{
							if (MessageBox.Show("Do you want to delete the selected entities?", string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								foreach (Entity ent in selecteds)
								{
									CurrentSketch.DeleteConstraint(ent);

									if (!(ent is Dimension))
										CurrentSketch.DeleteEntity(ent);
								}
							}
						}
					}
					// Runs after any Delete key press, even when the dialog was declined.
					UpdateAndInvalidate();
				}
				else
				{
					// Keys other than Delete go to the state and then to the base control; with no
					// sketch active, all keys go to the base control.
					State.OnKeyDown(e);
					base.OnKeyDown(e);
				}
			}
			else
				base.OnKeyDown(e);
		}

		private Point3D ScreenPoint(Point3D point, bool isOnScreen)
		{
			return isOnScreen ? point : WorldToScreen(point);
		}

		private Point3D[] ScreenPoint(Point3D[] point, bool isOnScreen)
		{
			return isOnScreen ? point : WorldToScreen(point);
		}

		/// <summary>
		/// Sets a point size for Point curves and a line size for all others, plus the wire colour,
		/// only when those arguments are given. It restores only what it changed, and always
		/// restores the shader. LinearPath is drawn as a closed loop, and composite curves are
		/// drawn piece by piece.
		/// </summary>
		public void Draw(ICurve curve, float? lineSize = null, Color? color = null, bool screenCoords = false)
		{
			float? oldLineSize = null;
			float? oldPointSize = null;
			Color? oldColor = null;

			var oldShader = RenderContext.CurrentShader;

			if (lineSize != null)
			{
				if (curve is Point)
					oldPointSize = RenderContext.SetPointSize(lineSize.Value);
				else
					oldLineSize = RenderContext.SetLineSize(lineSize.Value);
			}
			if (color != null)
			{
				oldColor = RenderContext.CurrentWireColor;
				RenderContext.SetColorWireframe(color.Value);
			}
			if (curve is Line)
			{
				RenderContext.DrawLine(ScreenPoint(curve.StartPoint, screenCoords), ScreenPoint(curve.EndPoint, screenCoords));
			}
			else if (curve is LinearPath)
			{
				RenderContext.DrawLineLoop(ScreenPoint(((LinearPath)curve).Vertices, screenCoords));
			}
			else if (curve is Point)
			{
				RenderContext.DrawPoints(new[] { ScreenPoint(((Point)curve).Position, screenCoords) });
			}
			else if (curve is CompositeCurve)
			{
				foreach (ICurve c in ((CompositeCurve)curve).Explode().Cast<ICurve>())
					DrawScreenCurve(c, screenCoords);
			}
			else
			{
				DrawScreenCurve(curve, screenCoords);
			}

			if (oldPointSize != null)
				RenderContext.SetPointSize(oldPointSize.Value);
			if (oldLineSize != null)
				RenderContext.SetLineSize(oldLineSize.Value);
			if (oldColor != null)
				RenderContext.SetColorWireframe(oldColor.Value);

			RenderContext.SetShader(oldShader);
		}
		/// <summary>
		/// Builds a notched arrowhead pointing along +X with its tip at the origin. With the
		/// defaults (4, 10, 2) the vertices are (0,0), (-12,4), (-10,0) and (-12,-4), split into
		/// two triangles.
		/// </summary>
		static Mesh PlainArrow(double height, double width, double mWidth)
		{
			var arrowPoints = new[]
{
				Point3D.Origin,
				new Point3D(-width - mWidth, height), new Point3D(-width, 0),
				new Point3D(-width - mWidth, -height) };

			var arrowIndices = new[]
			{
				new devDept.Geometry.IndexTriangle(0, 1, 2),
				new devDept.Geometry.IndexTriangle(0, 2, 3) };

			return new Mesh(arrowPoints, arrowIndices);
		}
		public void DrawArrow(Point3D position, Vector2D tangent, bool flip = false, int height = 4, int width = 10, int mWidth = 2)
		{
			var mesh = PlainArrow(height, width, mWidth);
			// The mesh is rotated by the tangent angle (plus π when flipped) and moved to the
			// projected point, so its sizes are in pixels.
			mesh.Rotate(tangent.Angle + (flip ? Math.PI : 0), Vector3D.AxisZ);
			mesh.Translate(WorldToScreen(position).AsVector);
			RenderContext.DrawPlainTriangles(mesh.Triangles, mesh.Vertices);
		}
		public void DrawArrow(ICurve curve, double t, bool flip = false, int height = 4, int width = 10, int mWidth = 2)
		{
			// The tangent is taken in screen space by projecting the point and the point minus the
			// tangent, so the arrow follows the curve as it appears on screen.
			var tangent2d = WorldToScreen(curve.PointAt(t)) - WorldToScreen(curve.PointAt(t) - curve.TangentAt(t));
			var tangent = tangent2d.AsVector;
			tangent.Normalize();
			DrawArrow(curve.PointAt(t).AsVector.AsPoint, tangent, flip, height, width, mWidth);
		}

		void DrawScreenCurve(ICurve curve, bool screen)
		{
			// Only curves that are Entities are drawn: each is regenerated at 0.01 tolerance and
			// drawn as a line strip.
			if (curve is Entity)
			{
				var b = (Entity)curve;
				b.Regen(0.01);
				RenderContext.DrawLineStrip(ScreenPoint(b.Vertices, screen));
			}
		}

		public Entity GetEntityByPosition(System.Drawing.Point location)
		{
			var ret = GetItemUnderMouseCursor(location, true);
			return ret?.Item as Entity;
		}
		public Line ExtendLine(Line other, UClick end)
		{
			// The new line runs from the other line's end, projected onto the sketch plane, to the
			// clicked end; the two lines are joined there.
			Line line = CurrentSketch.AddLine(CurrentSketch.Plane.Project(other.EndPoint), end.Position);
			CurrentSketch.CreateJoinConstraint(CurrentSketch.EndPoint(other), CurrentSketch.StartPoint(line));
			if (end.Entity != null)
				CurrentSketch.CreateJoinConstraint(CurrentSketch.EndPoint(line), end.Entity);
			AddHorVerAutomatic(line);
			return line;
		}

		private void AddHorVerAutomatic(Line line)
		{
			Point2D start = CurrentSketch.Plane.Project(line.StartPoint);
			Point2D end = CurrentSketch.Plane.Project(line.EndPoint);
			// Coordinates within 1e-9 on the sketch plane count as equal, so a zero-length line
			// gets both the vertical and the horizontal constraint.
			if (Math.Abs(start.X - end.X) < 1e-9)
				CurrentSketch.CreateVerticalConstraint(line);
			if (Math.Abs(start.Y - end.Y) < 1e-9)
				CurrentSketch.CreateHorizontalConstraint(line);
		}

		public Line AddLine(UClick begin, UClick end)
		{
			Line line = CurrentSketch.AddLine(begin.Position, end.Position);
			if (begin.Entity != null)
				CurrentSketch.CreateJoinConstraint(CurrentSketch.StartPoint(line), begin.Entity);
			if (end.Entity != null)
				CurrentSketch.CreateJoinConstraint(CurrentSketch.EndPoint(line), end.Entity);
			// Automatic horizontal/vertical constraints are added only when at least one end is
			// not attached to an entity.
			if (begin.Entity == null || end.Entity == null)
				AddHorVerAutomatic(line);
			return line;
		}

		public void AddCircle(UClick center, UClick point)
		{
			Circle circle = CurrentSketch.AddCircle(center.Position, point.Position);
			if (center.Entity != null)
				CurrentSketch.CreateJoinConstraint(CurrentSketch.CenterPoint(circle), center.Entity);
			// The rim click is joined to the circle only when it hit a Point entity.
			if (point.Entity != null && point.Entity is Point)
				CurrentSketch.CreateJoinConstraint((Point)point.Entity, circle);
		}

		public void AddPolygon(UClick center, UClick firstVertex, int numOfVertices)
		{
			var centerToVertex = (firstVertex.Position - center.Position).AsVector;
			var centerToX = (Vector2D.AxisX - center.Position).AsVector;
			centerToVertex.Normalize();
			centerToX.Normalize();
			// The rotation is the signed angle from the X axis to the direction of the first
			// vertex: center (0,0) and vertex (0,2) give π/2 with radius 2.
			double angle = Vector2D.SignedAngleBetween(Vector2D.AxisX, centerToVertex);
			CurrentSketch.AddPolygon(center.Position, center.Position.DistanceTo(firstVertex.Position), numOfVertices, out var firstPoint, out var lastPoint, angle);
			if (center.Entity != null)
				CurrentSketch.CreateJoinConstraint(firstPoint, center.Entity);
			if (firstVertex.Entity != null)
				CurrentSketch.CreateJoinConstraint(lastPoint, firstVertex.Entity);
		}
	}

	/// <summary>
	/// A click resolved onto the sketch plane, with the entity it hit (used for join constraints)
	/// and whether it snapped.
	/// </summary>
	public class UClick
	{
		public Point2D Position;
		public Entity Entity;
		public bool Snapped;
		public UClick(Point2D position, Entity entity = null, bool snapped = false)
		{
			Position = position;
			Entity = entity;
			Snapped = snapped;
		}
		public UClick(double x, double y)
		{
			Position = new Point2D(x, y);
			Entity = null;
			Snapped = false;
		}
	}
}
