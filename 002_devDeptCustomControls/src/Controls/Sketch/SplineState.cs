/*
 * Draws a spline through clicked points and finishes it when the user clicks back on the first
 * point, or when Stop is called. The first click records _firstPoint, either a snapped Point or a
 * helper point added to the sketch so later clicks can snap back onto it. CreateSpline removes
 * that helper, adds the spline and joins each piece's start, plus the last end, to snapped
 * entities. DrawOverlay previews the interpolated curve and its control points, switching to a
 * closed loop when only two points are set and the cursor sits on the first one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Point = devDept.Eyeshot.Entities.Point;

namespace devDept.CustomControls.Controls.Sketch
{
    public class SplineState : SnapState
    {
        private Point _firstPoint;

        private void CreateSpline()
        {
            // Only a helper point created by OnMouseDown is deleted; a snapped Point is kept.
            if (_firstPoint != null && _firstPoint != Clicks[0].Entity)
                State.Design.CurrentSketch.DeleteEntity(_firstPoint);

            // Two clicks or fewer give no spline, though the helper is still removed.
            if (Clicks.Count <= 2)
                return;

            var curves = State.Design.CurrentSketch.AddSpline(Clicks.Select(x => x.Position).ToList());

            for (var i = 0; i < curves.Length; i++)
            {
                var start = State.Design.CurrentSketch.StartPoint(curves[i]);

                // Curve i starts at click i, so its start is joined to whatever that click snapped
                // to.
                if (Clicks[i].Entity != null)
                {
                    State.Design.CurrentSketch.CreateJoinConstraint(start, Clicks[i].Entity);
                }
            }

            var lastClick = Clicks.Last();
            // A last click on _firstPoint is skipped. Either the loop already joined it to the
            // first curve's start, or it is the helper point just deleted.
            if (lastClick.Entity == null || lastClick.Entity == _firstPoint)
                return;

            var lastEnd = State.Design.CurrentSketch.EndPoint(curves.Last());

            State.Design.CurrentSketch.CreateJoinConstraint(lastEnd, lastClick.Entity);
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            if (Clicks.Count == 1)
            {
                _firstPoint = Clicks[0].Entity as Point ?? State.Design.CurrentSketch.AddPoint(Clicks[0].Position);
                return;
            }

            // Only a click placed exactly on the first point's position ends the spline.
            if (Clicks.Last().Position != _firstPoint.Position)
                return;

            CreateSpline();

            Init();
        }

        private List<Point4D> ControlPoints(Curve curve) => curve.Decompose().SelectMany(x => x.ControlPoints).ToList();
        private List<Point3D> CurrentPoints() => new List<Point3D>(Clicks.Select(c => State.Design.CurrentSketch.DrawingPlane.PointAt(c.Position)));

        private Curve InterpolateTwoPoints()
        {
            var p1 = State.Design.CurrentSketch.DrawingPlane.PointAt(Clicks[0].Position);
            var p2 = State.Design.CurrentSketch.DrawingPlane.PointAt(Clicks[1].Position);

            var v1 = (p2 - p1).AsVector;
            // The tangent at p2 is perpendicular to p1-p2 within the drawing plane, and p1 is
            // repeated with the reversed tangent to close the loop.
            var v2 = Vector3D.Cross(State.Design.CurrentSketch.DrawingPlane.AxisZ, v1);

            var curve = Curve.LocalInterpolation(new[]
            {
                new PointTangent(p1.X,p1.Y,p1.Z,v1.X,v1.Y,v1.Z),
                new PointTangent(p2.X,p2.Y,p2.Z,v2.X,v2.Y,v2.Z),
                new PointTangent(p1.X,p1.Y,p1.Z,-v1.X,-v1.Y,-v1.Z),
            });

            return curve;
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (Clicks.Count > 1)
            {
                var points = CurrentPoints();
                points.Add(mouseWorldLoc);

                var curve = Clicks.Count == 2 && mouseWorldLoc == _firstPoint.Position
                    ? InterpolateTwoPoints()
                    : Curve.CubicSplineInterpolation(points, false);

                State.Design.Draw(curve, screenCoords: false);

                var controlPoints = ControlPoints(curve);

                foreach (var point in controlPoints)
                    State.Design.Draw(new Point(point), 3, screenCoords: false);

                // Control points are linked in pairs, 0-1, 2-3 and so on, by gray lines.
                for (var i = 0; i < controlPoints.Count - 1; i += 2)
                    State.Design.Draw(new Line(controlPoints[i], controlPoints[i + 1]), 1, Color.Gray, false);
            }
            else if (Clicks.Count == 1)
            {
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, Clicks[0].Position, mousePlnLoc), screenCoords: false);
            }

            foreach (var c in Clicks)
            {
                State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, c.Position), 8, screenCoords: false);
            }
        }

        public override void Stop()
        {
            CreateSpline();
        }

        public override void Init()
        {
            IsDrawing = true;
            UIMessage = "Click to add the first spline point";
            _firstPoint = null;

            base.Init();
        }
    }
}
