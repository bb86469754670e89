/*
 * Adds an elliptical arc to the current sketch from three clicks. The first click is the center.
 * The second is a point whose X and Y offsets from the center become the two radii and where the
 * arc starts. The third is the point where the arc ends. EvaluateArc rejects degenerate input
 * before the arc is built. The overlay previews the whole ellipse while the second point is chosen
 * and the arc while the third is. A successful arc ends with Init, which clears the clicks and
 * _prevEnd.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Windows.Forms;
using System.Linq;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// State used to add elliptical arcs
    /// </summary>

    public class EllipticalArcState : SnapState
    {
        /// <summary>
        /// Sketch point at the end of the last arc added; when it is set, the next arc's start
        /// point is joined to it.
        /// </summary>
        Point _prevEnd;

        /// <summary>
        /// Takes p2 as the common corner: v1 points from it to p1 and v2 to p3. The result is false
        /// when p3 is within 1e-6 of p2 or the two directions are exactly opposite. For example,
        /// center (0,0), start (2,0) and end (4,0) give v1 (-2,0) and v2 (2,0), which are opposite,
        /// so the arc is rejected.
        /// </summary>
        static bool EvaluateArc(Point2D p1, Point2D p2, Point2D p3, out bool flip)
        {
            Vector2D v1 = (p1 - p2).AsVector;
            Vector2D v2 = (p3 - p2).AsVector;
            flip = XyCross(v1, v2) > 0;

            if (v2.Length < 1e-6)
                return false;

            v1.Normalize();
            v2.Normalize();

            return !Vector2D.AreOpposite(v1, v2);
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            // An arc is built only at three clicks or three plus a multiple of two, from the three
            // most recent clicks; any other count just prompts for another point.
            if (Clicks.Count < 3 || (Clicks.Count - 3) % 2 != 0)
            {
                UIMessage = "Click again to add another point";
                return;
            }

            var def1 = Clicks[Clicks.Count - 3];
            var def2 = Clicks[Clicks.Count - 2];
            var def3 = Clicks[Clicks.Count - 1];

            if (!EvaluateArc(def1.Position, def2.Position, def3.Position, out var flip))
            {
                UIMessage = "Invalid arc provided!";
                Init();
                return;
            }

            try
            {
                // Radii are the absolute X and Y offsets of the second click from the center. For
                // example, center (0,0) and second click (4,-2) give radii 4 and 2. The arc runs
                // from the second click to the current mouse location, which is the third click.
                var arc = new EllipticalArc(
                    State.Design.CurrentSketch.Plane,
                    State.Design.CurrentSketch.Plane.PointAt(def1.Position),
                    System.Math.Abs(def1.Position.X - def2.Position.X),
                    System.Math.Abs(def1.Position.Y - def2.Position.Y),
                    State.Design.CurrentSketch.Plane.PointAt(def2.Position),
                    State.Design.CurrentSketch.Plane.PointAt(mousePlnLoc), false);

                State.Design.CurrentSketch.AddEllipticalArc(arc);

                var p1 = State.Design.CurrentSketch.StartPoint(arc);
                var p2 = State.Design.CurrentSketch.EndPoint(arc);

                // The sketch's start and end points are swapped when the built arc's start lies
                // farther from the center than from the third click, so startpoint and endpoint
                // follow the clicked order.
                var revert = arc.StartPoint.DistanceTo(
                    State.Design.CurrentSketch.Plane.PointAt(def1.Position)) >
                    arc.StartPoint.DistanceTo(State.Design.CurrentSketch.Plane.PointAt(def3.Position));
                
                var startpoint = revert ? p2 : p1;
                var endpoint = revert ? p1 : p2;

                if (_prevEnd != null)
                    State.Design.CurrentSketch.CreateJoinConstraint(_prevEnd, startpoint);
                _prevEnd = endpoint;

                // When the center click was taken on an existing entity, the new arc's center
                // point is joined to that entity, but only for the first arc.
                if (def1.Entity != null && Clicks.Count == 3)
                    State.Design.CurrentSketch.CreateJoinConstraint(State.Design.CurrentSketch.CenterPoint(arc), def1.Entity);

                Init();
            }
            catch
            {
            }
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (Clicks.Count == 0)
                return;

            // The step within the current arc: counts 1 and 2 map to themselves, 3 maps to 1 and 4
            // to 2. Step 1 previews an ellipse, and any other step previews an arc.
            var currentClick = Clicks.Count < 3 ? Clicks.Count : (Clicks.Count - 3) % 2 + 1;
            if (Clicks.Count == 1 || Clicks.Count == 2)
                State.Design.Draw(new Point(State.Design.CurrentSketch.DrawingPlane, Clicks[0].Position), 8);
            if(currentClick == 1)
            {
                var point1 = Clicks.First().Position;
                // The horizontal and vertical distances from the center to the mouse act as the
                // ellipse's two radii, and both must exceed 0.001 to draw.
                var visibleWidth = point1.DistanceTo(new Point3D(mousePlnLoc.X, point1.Y));
                var vibsibleHeight = point1.DistanceTo(new Point3D(point1.X, mousePlnLoc.Y));
                if (visibleWidth > 0.001 && vibsibleHeight > 0.001)
                    State.Design.Draw(new Ellipse(State.Design.CurrentSketch.DrawingPlane, point1, visibleWidth, vibsibleHeight));
            }
            else
            {
                try
                {
                    // The last two clicks serve as center and start point, the mouse as end point,
                    // and the arc is drawn only when EvaluateArc accepts them.
                    var p1 = Clicks[Clicks.Count - 2].Position;
                    var p2 = Clicks[Clicks.Count - 1].Position;
                    if(EvaluateArc(p1, p2, mousePlnLoc, out var flip))
                    {
                        var width = System.Math.Abs(p2.X - p1.X);
                        var height = System.Math.Abs(p2.Y - p1.Y);
                        var arc = new EllipticalArc(State.Design.CurrentSketch.DrawingPlane,
                            State.Design.CurrentSketch.DrawingPlane.PointAt(p1),
                            width,
                            height,
                            State.Design.CurrentSketch.DrawingPlane.PointAt(p2),
                            State.Design.CurrentSketch.DrawingPlane.PointAt(mousePlnLoc), false);
                        State.Design.Draw(arc);
                    }

                }
                catch
                {
                }
            }
        }

        public override void Init()
        {
            // IsDrawing is set on each reset because SnapState skips all snapping while it is
            // false.
            IsDrawing = true;
            _prevEnd = null;
            UIMessage = "Click to add the first arc point";
            base.Init();
        }
    }
}
