/*
 * Adds a regular polygon to the current sketch from two clicks: a center and a point whose
 * distance sets the circumscribed radius. The vertex count is fixed by the constructor. Until the
 * second click, the overlay draws a closed LinearPath on that circle, turned so one vertex follows
 * the mouse. AddPolygon then commits the shape and Init prepares for the next one.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Linq;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// State used to add polygons
    /// </summary>
    public class PolygonState : SnapState
    {
        /// <summary>
        /// Number of polygon corners used both by the preview and by AddPolygon.
        /// </summary>
        private readonly int _numOfVertices = 6;

        public PolygonState(int vertices)
        {
            IsDrawing = true;
            _numOfVertices = vertices;
        }
        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            if (Clicks.Count > 1)
            {
                var point = Clicks.First().Position;
                var distance = point.DistanceTo(mousePlnLoc);

                // No polygon is added while the second point lies within 0.001 of the center.
                if (distance > 0.001)
                {
                    State.Design.AddPolygon(Clicks[0], Clicks[1], _numOfVertices);
                    Init();
                }
            }
            else
                UIMessage = "Click to select the radius";
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (Clicks.Count > 0)
            {
                var point = Clicks.First().Position;
                var distance = point.DistanceTo(mousePlnLoc);

                if (distance > 0.001)
                {
                    DrawPolygon(Clicks[0].Position, mousePlnLoc);
                }
            }
        }

        private void DrawPolygon(Point2D center, Point2D startPoint)
        {
            // The circle's radius is the distance from the center to the mouse on the sketch
            // plane.
            var circle = new Circle(State.Design.CurrentSketch.DrawingPlane, center, center.DistanceTo(mousePlnLoc));

            var points = new Point3D[_numOfVertices + 1];
            // Vertices sit at circle parameters 2π·i/n; with n = 6 they are 60 degrees apart. The
            // extra last slot repeats parameter 0 so the path closes.
            for (var i = 0; i < _numOfVertices; i++)
            {
                points[i] = circle.PointAt(2 * System.Math.PI * i / _numOfVertices);
            }
            points[_numOfVertices] = circle.PointAt(0);

            var linearPath = new LinearPath(points);

            // a2 is the direction from the center to the circle's start point, where vertex 0
            // lies, and a1 is the direction to startPoint. Rotating by the signed angle from a2 to
            // a1 about the plane normal puts vertex 0 toward the mouse.
            var a1 = (startPoint - center).AsVector;
            var a2 = (State.Design.CurrentSketch.DrawingPlane.Project(circle.StartPoint) - center).AsVector;
            a1.Normalize();
            a2.Normalize();

            var angle = Vector2D.SignedAngleBetween(a2, a1);

            linearPath.Rotate(angle, State.Design.CurrentSketch.DrawingPlane.AxisZ, circle.Center);
            // Regen builds the path's display data at the design's visual refinement before it is
            // drawn.
            linearPath.Regen(State.Design.GetVisualRefinement());

            State.Design.Draw(linearPath);
        }

        public override void Init()
        {
            UIMessage = "Click to add the center point";
            base.Init();
        }
    }
}
