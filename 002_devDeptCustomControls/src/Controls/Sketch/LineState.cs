/*
 * Draws a chain of connected lines. The first two clicks add a line through State.Design.AddLine,
 * and each later click extends the line kept in _prevLine to the new point through ExtendLine. The
 * returned line is stored for the next extension. The overlay draws a rubber-band segment from the
 * last click to the mouse.
 */
using devDept.Eyeshot.Entities;
using System.Linq;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// State used to add lines
    /// </summary>
    public class LineState : SnapState
    {
        private Line _prevLine;

        public LineState()
        {
            IsDrawing = true;
            // Init runs here so the first prompt is set and the click list is empty as soon as the
            // state exists.
            Init();
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);
            if (Clicks.Count < 2)
                return;

            UIMessage = "Click again to add a new line";
            if(Clicks.Count == 2)
            {
                _prevLine = State.Design.AddLine(Clicks[0], Clicks[1]);
            }
            else
            {
                _prevLine = State.Design.ExtendLine(_prevLine, Clicks.Last());
            }
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (Clicks.Count > 0)
                State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, 
                    Clicks.Last().Position, mousePlnLoc));
        }

        public override void Init()
        {
            UIMessage = "Click to add the first point of the line";
            base.Init();
        }
    }
}
