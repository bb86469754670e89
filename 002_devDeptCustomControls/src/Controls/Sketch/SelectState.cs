/*
 * Lets the user pick and drag sketch items. On mouse down, UpdateTarget finds the entity or
 * constraint label under the cursor. An empty spot switches to rectangle zoom, and a label
 * switches to label picking. An entity starts a sketch drag, of itself alone, or of every selected
 * entity when it is already selected. Mouse move either updates the hover or, while dragging,
 * passes the position to DragTo. Mouse up calls DragEnd.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// State used to modify entities using dragging
    /// </summary>
    public class SelectState : State
    {
        /// <summary>
        /// The item found by the last UpdateTarget call, either an Entity or a StackedLabel, or
        /// null.
        /// </summary>
        ISelectableItem _target;
        /// <summary>
        /// Last drag position in sketch plane coordinates; it is updated on every move while
        /// dragging.
        /// </summary>
        Point2D _start;
        /// <summary>
        /// True from a mouse down on an entity until the following mouse up.
        /// </summary>
        bool _dragging;
        public override void OnMouseDown(MouseEventArgs mea)
        {
            var mousePos = mea.Location;

            //first search for entity or label
            UpdateTarget(mousePos);

            if (_target is Eyeshot.Entities.Dimension)
                this.IsDrawing = true;

            //now check the current action mode and act accordingly
            if (_target == null)
            {
                State.Design.Labels.ClearSelection();
                State.Design.ActionMode = actionType.RectangleZoom;
                State.Design.Cursor = Cursors.Default;
                return;
            }

            if (_target is StackedLabel)
            {
                // The mode is changed only when it differs, and entity selection is cleared so the
                // switch to label picking leaves no entities selected.
                if (State.Design.ActionMode != actionType.SelectByPickLabels)
                {
                    State.Design.Entities.ClearSelection();
                    State.Design.ActionMode = actionType.SelectByPickLabels;
                    State.Design.Cursor = Cursors.Default;
                }

                return;
            }

            if (!(_target is Entity target))
                return;

            // The same switch in the other direction: label selection is cleared before advanced
            // visible entity picking is restored.
            if (State.Design.ActionMode != actionType.SelectVisibleByPickAdvanced)
            {
                State.Design.Labels.ClearSelection();
                State.Design.ActionMode = actionType.SelectVisibleByPickAdvanced;
                State.Design.Cursor = Cursors.Default;
            }

            //if we have an entity select it for drag and drop
            State.Design.ScreenToPlane(mousePos, State.Design.CurrentSketch.DrawingPlane, out var pPt);
            // The screen point is mapped onto the drawing plane and projected to 2D sketch
            // coordinates, the form DragStart and DragTo take.
            _start = State.Design.CurrentSketch.DrawingPlane.Project(pPt);
            _dragging = true;
            // An unselected entity is dragged alone. An already selected one drags every selected
            // entity, with the action mode set to None for the drag.
            if (!_target.Selected)
            {
                State.Design.CurrentSketch.DragStart(_start, new Entity[] {target});
            }
            else
            {
                State.Design.ActionMode = actionType.None;
                State.Design.CurrentSketch.DragStart(_start, State.Design.Entities.Where(en => en.Selected).ToArray());
            }
        }

        public override void OnMouseMove(MouseEventArgs mea)
        {
            Point mousePoint = mea.Location;
            // Without a drag, a move only refreshes the hover. The cursor becomes a hand over a
            // target, temporary entities are cleared, and a hovered label shows its constraint's
            // entities.
            if (!_dragging)
            {
                UpdateTarget(mousePoint);
                State.Design.Cursor = _target == null ? Cursors.Default : Cursors.Hand;
                State.Design.TempEntities.Clear();
                if (_target is StackedLabel lbl)
                {
                    State.Design.CurrentSketch.DisplayConstraintEntities(lbl.Constraint);
                }
                State.Design.Invalidate();
            }
            else //If _dragging
            {
                State.Design.ScreenToPlane(mousePoint, State.Design.CurrentSketch.DrawingPlane, out var pPt);
                var mousePos = State.Design.CurrentSketch.DrawingPlane.Project(pPt);

                if (_target is Entity)
                {
                    State.Design.CurrentSketch.DragTo(mousePos);
                }

                _start = mousePos;

                //Regenerate and refresh the control.
                if ((mea.Button & MouseButtons.Left) != MouseButtons.None)
                {
                    // With the left button held, a dragged dimension is deselected and all
                    // entities are regenerated. Otherwise the design is updated only while the
                    // sketch still has degrees of freedom.
                    if (_target is Dimension)
                    {
                        _target.Selected = false;
                        State.Design.Entities.Regen();
                        State.Design.Invalidate();
                    }
                    else if(State.Design.CurrentSketch.DOF > 0)
                        State.Design.UpdateAndInvalidate();
                }
            }
        }

        private void UpdateTarget(Point location)
        {
            // A StackedLabel under the cursor replaces the entity hit unless that hit is a Point
            // entity. The label index must be at least zero before Labels is indexed.
            _target = State.Design.GetEntityByPosition(location);

            int item = State.Design.GetLabelUnderMouseCursor(location, false);

            if (!(_target is Eyeshot.Entities.Point) && item >= 0 && State.Design.Labels[item] is StackedLabel lbl)
            {
                _target = lbl;
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // A mouse up with no drag in progress does nothing, so DragEnd is called only after
            // DragStart.
            if (!_dragging)
            {
                return;
            }

            State.Design.CurrentSketch.DragEnd();
            _dragging = false;
        }

        public override void Init()
        {
            // Resets the drag state and restores advanced visible picking; Stop instead leaves the
            // viewport in mode None.
            _dragging = false;
            _start = null;
            State.Design.ActionMode = actionType.SelectVisibleByPickAdvanced;
            State.Design.Cursor = Cursors.Default;
        }

        public override void Stop()
        {
            State.Design.ActionMode = actionType.None;
            State.Design.Cursor = Cursors.Default;
        }
    }
}
