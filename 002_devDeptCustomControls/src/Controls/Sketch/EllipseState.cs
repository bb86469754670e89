/*
 * Adds an axis-aligned ellipse to the sketch from two clicks: a center, then a point whose X and Y
 * offsets from the center give width and height. DrawOverlay previews the same ellipse using the
 * cursor. The constructor calls Init to set the first prompt.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    public class EllipseState : SnapState
    {
        public EllipseState()
        {
            IsDrawing = true;
            Init();
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            if (Clicks.Count <= 1)
            {
                UIMessage = "Click again to add an ellipse";
                return;
            }

            var firstClick = Clicks.First();
            var ellipseCenter = firstClick.Position;

            // Width and height are the absolute offsets, e.g. center (0,0) and click (3,-2) give 3
            // and 2. An offset of 0.001 or less on either axis adds nothing, but the state still
            // resets.
            var width = ellipseCenter.DistanceTo(new Point2D(Clicks[1].Position.X, ellipseCenter.Y));
            var height = ellipseCenter.DistanceTo(new Point2D(ellipseCenter.X, Clicks[1].Position.Y));

            if (width > 0.001 && height > 0.001)
            {
                var newEllipse = State.Design.CurrentSketch.AddEllipse(ellipseCenter, width, height);

                // A center that snapped to an entity is joined to the new ellipse's center point.
                if (firstClick.Entity != null)
                    State.Design.CurrentSketch.CreateJoinConstraint(State.Design.CurrentSketch.CenterPoint(newEllipse), firstClick.Entity);
            }
            Init();
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (Clicks.Count < 1)
                return;

            var firstClick = Clicks.First();
            var ellipseCenter = firstClick.Position;

            var width = ellipseCenter.DistanceTo((Point2D)new Point3D(mousePlnLoc.X, ellipseCenter.Y));
            var height = ellipseCenter.DistanceTo((Point2D)new Point3D(ellipseCenter.X, mousePlnLoc.Y));

            if (width > 0.001 && height > 0.001)
                State.Design.Draw(new Ellipse(State.Design.CurrentSketch.DrawingPlane, ellipseCenter, width, height), screenCoords: false);
        }

        public override void Init()
        {
            UIMessage = "Click to add the ellipse center";
            base.Init();
        }
    }
}
