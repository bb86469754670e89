/*
 * Tracks the mouse in three frames (raw control pixels, bottom-up screen coordinates, and a point
 * on the current sketch's drawing plane in both world and plane coordinates) and draws a crosshair
 * there. OnMouseMove fills all three from a mouse event, while SetMouseLocation fills them from a
 * given world point.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Windows.Forms;
using Point = System.Drawing.Point;
using Point3D = devDept.Geometry.Point3D;
using Point2D = devDept.Geometry.Point2D;
using Vector2D = devDept.Geometry.Vector2D;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace devDept.CustomControls.Controls.Sketch
{
    public class OverlayState : State
    {
        protected System.Drawing.Point mouseloc;
        protected Point3D mouseWorldLoc = Point3D.Origin;
        protected Point2D mouseScreenLoc = new Point2D();
        protected Point2D mousePlnLoc = new Point2D();

        public OverlayState() : base() { }


        public override void OnMouseMove(MouseEventArgs mea)
        {
            mouseloc = mea.Location;
            // Y is flipped to count from the bottom, matching WorldToScreen output; with height
            // 600, a mouse Y of 100 becomes 500.
            mouseScreenLoc = new Point2D(mea.Location.X, Design.Height - mea.Location.Y);

            // Get the 3D location on the current drawing plane
            System.Drawing.Point screenPoint = mea.Location;
            Design.ScreenToPlane(screenPoint, Design.CurrentSketch.DrawingPlane, out mouseWorldLoc);
            // Fallback to origin if screen-to-plane returned null
            mouseWorldLoc = mouseWorldLoc ?? Point3D.Origin;
            mousePlnLoc = Design.CurrentSketch.DrawingPlane.Project(mouseWorldLoc);
            base.OnMouseMove(mea);
        }

        public override void DrawCursor()
        {
            // Each crosshair arm reaches 10 pixels either side of the cursor, so each line spans
            // 20 pixels.
            double r = 10;
            Design.Draw(new Line(mouseScreenLoc.X, mouseScreenLoc.Y - r, mouseScreenLoc.X, mouseScreenLoc.Y + r), 1.5f);
            Design.Draw(new Line(mouseScreenLoc.X - r, mouseScreenLoc.Y, mouseScreenLoc.X + r, mouseScreenLoc.Y), 1.5f);

            base.DrawCursor();
        }

        /// <summary>
        /// Updates all three location fields together so the crosshair and plane point stay in
        /// step.
        /// </summary>
        protected void SetMouseLocation(Point3D worldLocation)
        {
            mouseWorldLoc = worldLocation;
            mouseScreenLoc = Design.WorldToScreen(worldLocation);
            mousePlnLoc = Design.CurrentSketch.DrawingPlane.Project(worldLocation);
        }

        /// <summary>
        /// Z component of the 3D cross product; for (1,0) and (0,1) it gives 1, positive when vec2
        /// turns counterclockwise from vec1.
        /// </summary>
        protected static double XyCross(Vector2D vec1, Vector2D vec2)
        {
            return vec1.X * vec2.Y - vec1.Y * vec2.X;
        }
    }
}
