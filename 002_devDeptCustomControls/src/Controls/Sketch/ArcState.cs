/*
 * Builds a chain of arcs on the current sketch from mouse clicks. The first arc takes three clicks
 * and each later arc two more, reusing the previous arc's last click as its first point.
 * OnMouseDown adds the arc and joins it to snapped entities and to the previous arc. DrawOverlay
 * previews the next line or arc under the cursor. Both use EvaluateArc to reject degenerate
 * triples, and _prevEnd carries the last arc's end between clicks until Init clears it.
 */
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    public class ArcState : SnapState
    {
        /// <summary>
        /// End point of the most recent arc in the chain, joined to the next arc's start; null
        /// before the first arc is built.
        /// </summary>
        private Point _prevEnd;

        /// <summary>
        /// Returns false when p3 lies on p2, or when p1-p2 and p3-p2 point in opposite directions,
        /// e.g. (0,0),(1,0),(2,0). flip takes the sign of XyCross and is set even when false is
        /// returned.
        /// </summary>
        private static bool EvaluateArc(Point2D p1, Point2D p2, Point2D p3, out bool flip)
        {
            var v1 = (p1 - p2).AsVector;
            var v2 = (p3 - p2).AsVector;

            flip = XyCross(v1, v2) > 0;
            if (v2.Length < 1.0e-6)
                return false;

            v1.Normalize();
            v2.Normalize();

            return !Vector2D.AreOpposite(v1, v2);
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            // Arcs are built at 3, 5, 7, ... clicks. At 5 clicks the triple is Clicks[2..4], so
            // the previous arc's third point starts the new one.
            if (Clicks.Count < 3 || (Clicks.Count-3) % 2 != 0)
            {
                UIMessage = "Click again to add another point";
                return;
            }

            var p1 = Clicks[Clicks.Count - 3];
            var p2 = Clicks[Clicks.Count - 2];
            var p3 = Clicks[Clicks.Count - 1];

            if (!EvaluateArc(p1.Position, p2.Position, p3.Position, out var flip))
            {
                UIMessage = "Invalid arc provided!";
                Init();
                return;
            }

            try
            {
                var newArc = new Arc(State.Design.CurrentSketch.Plane, p1.Position, p2.Position, p3.Position, flip);
                State.Design.CurrentSketch.AddArc(newArc);

                var ep1 = State.Design.CurrentSketch.StartPoint(newArc);
                var ep2 = State.Design.CurrentSketch.EndPoint(newArc);

                // The sketch arc's start may sit at p3 rather than p1, so the end nearer to p1 is
                // taken as the chain start.
                var reversed = newArc.StartPoint.DistanceTo(State.Design.CurrentSketch.Plane.PointAt(p1.Position))>newArc.StartPoint.DistanceTo(State.Design.CurrentSketch.Plane.PointAt(p3.Position));
                var snapStart = reversed ? ep2 : ep1;
                var snapEnd = reversed ? ep1 : ep2;

                if (_prevEnd != null)
                    State.Design.CurrentSketch.CreateJoinConstraint(_prevEnd, snapStart);

                _prevEnd = snapEnd;

                // Only the first arc joins its start to a snapped entity; later starts are already
                // tied to the previous arc through _prevEnd.
                if (p1.Entity != null && Clicks.Count == 3)
                    State.Design.CurrentSketch.CreateJoinConstraint(snapStart, p1.Entity);

                if (p2.Entity is Point)
                    State.Design.CurrentSketch.CreateJoinConstraint((Point)p2.Entity, newArc);

                if (p3.Entity != null)
                    State.Design.CurrentSketch.CreateJoinConstraint(snapEnd, p3.Entity);
            }
            catch
            {
                // ignored
            }
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (Clicks.Count == 0)
                return;

            // 1 means a rubber-band line from the last click (counts 1, 3, 5) and 2 means an arc
            // preview from the last two clicks to the cursor (counts 2, 4), matching the triples
            // OnMouseDown will use.
            var nextIndexingPoint = Clicks.Count < 3 ? Clicks.Count : (Clicks.Count - 3) % 2 + 1;

            if (Clicks.Count == 1 || Clicks.Count == 2)
                State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, Clicks[0].Position), 8, screenCoords: false);

            if (nextIndexingPoint == 1)
            {
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, Clicks.Last().Position, mousePlnLoc), screenCoords: false);
            }
            else
            {
                try
                {
                    var p1 = Clicks[Clicks.Count - 2].Position;
                    var p2 = Clicks[Clicks.Count - 1].Position;

                    State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, p2), 8, screenCoords: false);

                    if (EvaluateArc(p1, p2, mousePlnLoc, out var flip))
                        State.Design.Draw(new Arc(State.Design.CurrentSketch.DrawingPlane, p1, p2, mousePlnLoc, flip), screenCoords: false);
                    else
                        State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, p1, mousePlnLoc), screenCoords: false);
                }
                catch
                {
                }
            }
        }

        public override void Init()
        {
            IsDrawing = true;
            // Clearing the end keeps the next chain from joining the previous one.
            _prevEnd = null;
            UIMessage = "Click to add the first arc point";
            base.Init();
        }
    }
}
