/*
 * Adds a distance constraint between two parallel sketch lines. The first click picks a line and
 * remembers its start point; the second picks another line and projects that point onto it, and
 * non-parallel lines reset the state. The pair then previews a linear dimension that follows the
 * cursor, and the next click asks for the value and places the constraint at the cursor.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Creates a linear distance constraint between two lines.
    /// </summary>
    public class LinesDistanceState : OverlayState
    {
        private Line _firstLine, _secondLine;
        /// <summary>
        /// Endpoints of the previewed dimension: the first line's start point and its projection
        /// onto the second line.
        /// </summary>
        private Point3D _firstPoint, _secondPoint;
        private LinearDim currentDimension;

        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;
            IsDrawing = false;
            _firstLine = null;
            _secondLine = null;
            UIMessage = "Click a line";
            base.Init();
        }
        
        /// <summary>
        /// Left empty so no cursor is drawn during this operation.
        /// </summary>
        public override void DrawCursor()
        {
        }
        
        public override void DrawOverlay()
        {
            if (IsDrawing)
            {
                currentDimension = UtilityEx.DrawLinearDimPreview(State.Design, State.Design.CurrentSketch.Plane,
                    new Line(_firstPoint, _secondPoint), mouseloc, PreviewDrawParams);
            }
            base.DrawOverlay();
        }

        protected double Distance(Line l1, Line l2)
        {
            // Takes the smallest of four distances, each from an endpoint of one line to its
            // closest point on the other; for lines along y=0 and y=3 lying over each other this
            // gives 3.
            double param;
            l1.ClosestPointTo(l2.StartPoint, out param);
            var p = l1.PointAt(param);
            double d = p.DistanceTo(l2.StartPoint);
            l1.ClosestPointTo(l2.EndPoint, out param);
            p = l1.PointAt(param);
            d = Math.Min(d, p.DistanceTo(l2.EndPoint));
            l2.ClosestPointTo(l1.StartPoint, out param);
            p = l2.PointAt(param);
            d = Math.Min(d, p.DistanceTo(l1.StartPoint));
            l2.ClosestPointTo(l1.EndPoint, out param);
            p = l2.PointAt(param);
            d = Math.Min(d, p.DistanceTo(l1.EndPoint));
            return d;
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            if (IsDrawing)
            {
                var line = _firstLine;
                var line2 = _secondLine;
                // The dialog starts from the measured distance; a null result means it was
                // cancelled and nothing is added.
                var userValue = State.Design.UserValueUpdate((decimal)Distance(line, line2), null);
                if (userValue != null)
                {
                    // The entered value is made non-negative and the dimension is placed at the
                    // cursor's plane location.
                    State.Design.CurrentSketch.CreateLinesDistanceConstraint(line, line2, Math.Abs(userValue.InputNumber),
                        userValue.Reference, mousePlnLoc);
                    State.Design.CurrentSketch.UpdateAndInvalidate(true);
                }
                Init();
            }
            else
            {
                var ploc = mea.Location;
                var en = State.Design.GetEntityByPosition(ploc);
                // Clicks on nothing, on non-lines or on entities outside the sketch are ignored.
                if (en == null || !(en is Line) || !State.Design.CurrentSketch.IsSketchEntity(en))
                    return;
                var l = en as Line;
                if (_firstLine == null)
                {
                    _firstLine = l;
                    _firstPoint = l.StartPoint;
                }
                else
                {
                    _secondLine = l;
                    double param;
                    _secondLine.Project(_firstPoint, out param);
                    _secondPoint = _secondLine.PointAt(param);
                    if (!Vector3D.AreParallel(_firstLine.StartTangent, _secondLine.StartTangent))
                    {
                        Init();
                    }
                    else
                    {
                        _secondLine.Selected = false;
                        IsDrawing = true;
                        State.Design.ActionMode = actionType.None;
                        base.OnMouseDown(mea);
                    }
                }
            }
        }
    }
}
