/*
 * Adds a sketch point at the snapped mouse location on every click. It does not call the base
 * OnMouseDown, so no clicks are recorded.
 */
using devDept.Eyeshot;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// State used to add points
    /// </summary>
    public class PointState : SnapState
    {
        public PointState()
        {
            IsDrawing = true;
            UIMessage = "Click to add a point";
        }
        public override void OnMouseDown(MouseEventArgs mea)
        {
            State.Design.CurrentSketch.AddPoint(mousePlnLoc);
        }
    }
}
