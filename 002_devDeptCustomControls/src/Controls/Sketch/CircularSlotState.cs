/*
 * Draws a circular slot from four clicks: two points that fix a guide arc, a third that sets the
 * arc's extent, and a fourth that sets the slot radius. DrawOverlay computes the guide arc (_arc),
 * the slot radius (_slotRad) and the orientation (_clockwise) from the clicks and the cursor.
 * OnMouseDown builds the slot from those fields on the fourth click, so it relies on the preview
 * having run with three clicks. The slot's circle centers are then joined to whatever the first
 * three clicks snapped to, and Init starts over.
 */
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    public class CircularSlotState : SnapState
    {
        private Arc _arc;
        private double _slotRad;
        /// <summary>
        /// Records which argument order built _arc, so OnMouseDown joins the second and third
        /// clicks to the matching circles.
        /// </summary>
        private bool _clockwise;

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            switch (Clicks.Count)
            {
                case 1:
                    UIMessage = "Select the slot start point";
                    break;

                case 2:
                    UIMessage = "Select the slot end point";
                    break;

                case 3:
                    UIMessage = "Select the slot radius";
                    break;
            }

            // Only the fourth click creates the slot, using _arc and _slotRad as DrawOverlay last
            // set them.
            if (Clicks.Count != 4)
                return;

            var center = State.Design.CurrentSketch.DrawingPlane.Project(_arc.Center);
            var slot = State.Design.CurrentSketch.AddCircularSlot(
                center.X,
                center.Y,
                _arc.Domain.t0,
                _arc.Domain.Length,
                _arc.Radius,
                _slotRad);

            // Circles 3, 0 and 2 of the returned slot supply the centers joined below; c4 goes
            // with the first click.
            var c4 = State.Design.CurrentSketch.CenterPoint(slot[3] as Circle);
            var c2 = State.Design.CurrentSketch.CenterPoint(slot[0] as Circle);
            var c3 = State.Design.CurrentSketch.CenterPoint(slot[2] as Circle);

            if (Clicks[0].Entity != null)
                State.Design.CurrentSketch.CreateJoinConstraint(c4, Clicks[0].Entity);

            // The c3/c2 swap mirrors the start/end swap made when _arc was built.
            if (Clicks[1].Entity != null)
                State.Design.CurrentSketch.CreateJoinConstraint(_clockwise?c3:c2, Clicks[1].Entity);

            if (Clicks[2].Entity != null)
                State.Design.CurrentSketch.CreateJoinConstraint(_clockwise?c2:c3, Clicks[2].Entity);

            Init();
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (Clicks.Count == 0)
                return;

            var start = Clicks[0].Position;

            if (Clicks.Count == 1)
            {
                State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, start), 8, screenCoords: false);
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, start, mousePlnLoc), screenCoords: false);
                return;
            }

            var end = Clicks[1].Position;

            // The third point, fixed or the cursor, only gives a direction: it is moved onto the
            // circle through end that is centered at start. For example, start (0,0), end (3,4)
            // and cursor (10,0) give (5,0).
            var center = Clicks.Count == 3 ? Clicks[2].Position : mousePlnLoc;

            var v = (center - start).AsVector;
            v.Normalize();

            center = start + v*end.DistanceTo(start);

            // The sign of the cross product picks the argument order for the Arc constructor;
            // _clockwise keeps that choice for the joins.
            _clockwise = XyCross((end - start).AsVector, (center - start).AsVector) < 0;
            _arc = _clockwise ? new Arc(State.Design.CurrentSketch.DrawingPlane, start, center, end) : new Arc(State.Design.CurrentSketch.DrawingPlane, start, end, center);

            if (Clicks.Count == 2)
            {
                State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, start), 8, screenCoords: false);
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, start, mousePlnLoc), .5f, System.Drawing.Color.Gray, false);
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, start, end), screenCoords: false);
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, start, center), screenCoords: false);
            }

            State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, center), 8, screenCoords: false);
            State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, end), 8, screenCoords: false);
            State.Design.Draw(_arc, screenCoords: false);

            if (Clicks.Count != 3)
                return;

            // With three clicks, the cursor's distance to the guide arc sets the slot radius. A
            // failed projection or a near-zero distance leaves no slot preview.
            if (!ArcDistance(_arc, mouseWorldLoc, out _slotRad))
                return;

            if (_slotRad < 1.0e-9)
                return;

            // Capped at 90% of the arc radius, so an arc of radius 5 allows at most 4.5.
            if (_slotRad > _arc.Radius * 0.9)
                _slotRad = _arc.Radius * 0.9;

            var slotCenter = State.Design.CurrentSketch.DrawingPlane.Project(_arc.Center);
            var slot = CompositeCurve.CreateCircularSlot(
                State.Design.CurrentSketch.DrawingPlane,
                slotCenter.X,
                slotCenter.Y,
                _arc.Domain.t0,
                _arc.Domain.Length,
                _arc.Radius,
                _slotRad);

            State.Design.Draw(slot, screenCoords: false);
        }

        /// <summary>
        /// Measures to the projected point when its parameter lies in the arc's domain, and
        /// otherwise to the nearer endpoint. Returns false only when the projection fails, leaving
        /// distance at -1.
        /// </summary>
        private static bool ArcDistance(Arc arc, Point3D point, out double distance)
        {
            distance = -1;

            if (!arc.Project(point, out var t))
                return false;

            if (!arc.Domain.Includes(t, true))
            {
                var d1 = arc.StartPoint.DistanceTo(point);
                var d2 = arc.EndPoint.DistanceTo(point);
                distance = d1 < d2 ? d1 : d2;

                return true;
            }

            distance = arc.PointAt(t).DistanceTo(point);

            return true;
        }

        public override void Init()
        {
            base.Init();
            UIMessage = "Select the slot center";
            IsDrawing = true;
            // Cleared so a stale arc is not reused; DrawOverlay rebuilds it once there are two
            // clicks.
            _arc = null;
        }
    }
}
