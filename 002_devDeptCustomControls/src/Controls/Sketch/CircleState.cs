/*
 * Draws a circle in the current sketch from two clicks: a center, then a point whose distance from
 * the center sets the radius. The snapping base class records the clicks. Both the live preview
 * and the final AddCircle call read them, and Init resets the prompt and clears the clicks for the
 * next circle.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using System.Windows.Forms;
using System.Linq;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// State used to add circles
    /// </summary>
    public class CircleState : SnapState
    {
        public CircleState() => IsDrawing = true;
        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            // The base call has just recorded this click, so a count above one means the center
            // and the radius point are both known.
            if (Clicks.Count > 1)
            {
                var point = Clicks.First().Position;
                var distance = point.DistanceTo(mousePlnLoc);

                // No circle is added while the second point lies within 0.001 of the center.
                if (distance > 0.001)
                {
                    State.Design.AddCircle(Clicks[0], Clicks[1]);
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
                    State.Design.Draw(new Circle(State.Design.CurrentSketch.DrawingPlane, point, distance));
            }
        }

        public override void Init()
        {
            UIMessage = "Click to add the center point";
            base.Init();
        }
    }
}
