/*
 * Adds a distance constraint between two sketch points. Two clicks pick the points, then the state
 * previews a linear dimension that follows the cursor; DrawOverlay stores the preview's plane, and
 * the next click uses it to choose a horizontal, vertical or aligned constraint before asking for
 * the value.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Creates a linear distance constraint between two points.
    /// </summary>
    public class PointsDistanceState : OverlayState
    {
        private Point _firstPoint, _secondPoint;
        /// <summary>
        /// Plane of the last previewed dimension; the confirming click relies on DrawOverlay having
        /// set it after both points were picked.
        /// </summary>
        private Plane dimPlane;

        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;
            IsDrawing = false;
            _firstPoint = null;
            _secondPoint = null;
            UIMessage = "Click a point";
            base.Init();
        }

        /// <summary>
        /// Left empty so no cursor is drawn during this operation.
        /// </summary>
        public override void DrawCursor()
        {
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            if (IsDrawing)
            {
                InputValue userValue = null;
                // A preview axis along the sketch X axis means a horizontal distance, along Y a
                // vertical one, and anything else an aligned one; for points (0,0) and (3,4) the
                // dialog starts from 3, 4 or 5 respectively.
                if (Vector3D.AreParallel(dimPlane.AxisX, State.Design.CurrentSketch.Plane.AxisX))
                {
                    // Both positions are projected into sketch coordinates so the difference is
                    // measured along the sketch's own axes.
                    userValue = State.Design.UserValueUpdate((decimal) Math.Abs(State.Design.CurrentSketch.Plane.Project(_firstPoint.Position).X - 
                        State.Design.CurrentSketch.Plane.Project(_secondPoint.Position).X), null);
                    // A null result means the dialog was cancelled; otherwise the absolute value
                    // is used and the dimension is placed at the cursor.
                    if (userValue != null)
                        State.Design.CurrentSketch.CreateHorizontalPointsDistanceConstraint(_firstPoint, _secondPoint, 
                            Math.Abs(userValue.InputNumber), userValue.Reference, mousePlnLoc);
                }
                else if (Vector3D.AreParallel(dimPlane.AxisX, State.Design.CurrentSketch.Plane.AxisY))
                {
                    userValue = State.Design.UserValueUpdate((decimal) Math.Abs(State.Design.CurrentSketch.Plane.Project(_firstPoint.Position).Y -
                        State.Design.CurrentSketch.Plane.Project(_secondPoint.Position).Y), null);
                    if (userValue != null)
                        State.Design.CurrentSketch.CreateVerticalPointsDistanceConstraint(_firstPoint, _secondPoint, 
                            Math.Abs(userValue.InputNumber), userValue.Reference, mousePlnLoc);
                }
                else
                {
                    userValue = State.Design.UserValueUpdate((decimal) _firstPoint.Position.DistanceTo(_secondPoint.Position), null);
                    if (userValue != null)
                        State.Design.CurrentSketch.CreateAlignedPointsDistanceConstraint(_firstPoint, _secondPoint,
                            Math.Abs(userValue.InputNumber), userValue.Reference, mousePlnLoc);
                }
                State.Design.CurrentSketch.UpdateAndInvalidate(true);
                Init();
            }
            else
            {
                var ploc = mea.Location;
                var en = State.Design.GetEntityByPosition(ploc);
                // Clicks on nothing, on non-points or on entities outside the sketch are ignored.
                if (en == null || !(en is Point) || !State.Design.CurrentSketch.IsSketchEntity(en) )
                    return;
                var p = en as Point;
                if (_firstPoint == null)
                {
                    _firstPoint = p;
                }
                else
                {
                    _secondPoint = p;
                    _secondPoint.Selected = false;
                    IsDrawing = true;
                    // Picking is turned off once both points are known, so later clicks only
                    // confirm the dimension.
                    State.Design.ActionMode = actionType.None;
                    
                }
                base.OnMouseDown(mea);
            }
        }

        public override void DrawOverlay()
        {
            if (IsDrawing)
            {
                dimPlane = UtilityEx.DrawLinearDimPreview(State.Design, State.Design.CurrentSketch.Plane,
                    _firstPoint.Position, _secondPoint.Position, mouseloc, PreviewDrawParams).Plane;
            }
            base.DrawOverlay();
        }
    }
}
