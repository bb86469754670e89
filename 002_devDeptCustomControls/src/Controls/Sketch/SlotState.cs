/*
 * Adds a straight slot from three clicks. The first two clicks fix the start, length and angle of
 * its axis, and the third sets its radius as that click's distance to the axis segment.
 * DrawOverlay previews the slot through ThreePointsSlot, with the cursor as the third point.
 * OnMouseDown adds the slot to the sketch and joins its end centers to snapped entities.
 */
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    public class SlotState : SnapState
    {
        private static CompositeCurve ThreePointsSlot(Point2D start, Point2D end, Point2D radial)
        {
            var rad = SlotRad(start, end, radial);
            // The slot angle is the direction from start to end.
            return CompositeCurve.CreateSlot(State.Design.CurrentSketch.DrawingPlane, start.X, start.Y,
                start.DistanceTo(end), rad, (end - start).AsVector.Angle, false);
        }

        /// <summary>
        /// Distance from radial to its closest point on the start-end segment, e.g. start (0,0),
        /// end (4,0) and radial (1,2) give 2.
        /// </summary>
        private static double SlotRad(Point2D start, Point2D end, Point2D radial)
        {
            var seg = new Segment2D(start, end);
            var pointOnLine = seg.PointAt(seg.ClosestPointTo(radial));

            var rad = radial.DistanceTo(pointOnLine);
            return rad;
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            if (Clicks.Count == 3)
            {
                var firstClick = Clicks[0].Position;
                var secondClick = Clicks[1].Position;
                var thirdClick = Clicks[2].Position;

                var slot = State.Design.CurrentSketch.AddSlot(firstClick.X, firstClick.Y, firstClick.DistanceTo(secondClick), SlotRad(firstClick, secondClick, thirdClick), (secondClick - firstClick).AsVector.Angle);
                // The centers of circles 3 and 1 go with the first and second clicks.
                var c4 = slot[3] as Circle;
                var c2 = slot[1] as Circle;

                if (Clicks[0].Entity != null)
                    State.Design.CurrentSketch.CreateJoinConstraint(State.Design.CurrentSketch.CenterPoint(c4), Clicks[0].Entity);

                if (Clicks[1].Entity != null)
                    State.Design.CurrentSketch.CreateJoinConstraint(State.Design.CurrentSketch.CenterPoint(c2), Clicks[1].Entity);
                
                Init();
                return;
            }

            if (Clicks.Count == 2)
            {
                UIMessage = "Click again to define the slot radius";
                return;
            }

            // Reached with a single click.
            UIMessage = "Click again to add the second point of the slot";
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();
            if (Clicks.Count == 0)
                return;

            if (Clicks.Count == 1)
            {
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, Clicks[0].Position, mousePlnLoc),
                    screenCoords: false);
                return;
            }

            // No preview while the cursor sits exactly on the second click.
            if (Clicks[1].Position.DistanceTo(mousePlnLoc) > 0.0)
            {
                var slot = ThreePointsSlot(Clicks[0].Position, Clicks[1].Position, mousePlnLoc);
                State.Design.Draw(slot, screenCoords: false);
            }
        }

        public override void Init()
        {
            base.Init();
            IsDrawing = true;
            UIMessage = "Click to add the first rectangle point";
        }
    }
}
