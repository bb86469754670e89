/*
 * A two-click length tool: the first click picks a sketch line, and the second asks for a length,
 * starting from the line's current length, and constrains it at the clicked plane location.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class LengthState : OverlayState
    {
        /// <summary>
        /// The picked line; it is only read while IsDrawing is true, which is set together with it.
        /// </summary>
        private Line line;
                        
        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;
            IsDrawing = false;
            line = null;
            UIMessage = "Click  line";            
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            if (IsDrawing)
            {
                InputValue input = State.Design.UserValueUpdate((decimal)line.Length()); 
                if (input == null)
                    return;

                // The absolute value is used, so entering -20 gives a length of 20.
                State.Design.CurrentSketch.CreateLengthConstraint(line, Math.Abs(input.InputNumber), input.Reference, mousePlnLoc);
                State.Design.CurrentSketch.UpdateAndInvalidate(true);

                // Returns to picking after a constraint; if the prompt is cancelled the tool stays
                // in drawing mode on the same line.
                Init();
            }
            else
            {
                System.Drawing.Point location = mea.Location;
                Entity ent = State.Design.GetEntityByPosition(location);

                // Ignores clicks on empty space, on non-lines and on lines outside the current
                // sketch.
                if (!(ent != null && ent is Line) || !State.Design.CurrentSketch.IsSketchEntity(ent))
                    return;

                line = ent as Line;
                line.Selected = false;
                IsDrawing = true;
                State.Design.ActionMode = actionType.None;
                base.OnMouseDown(mea);
            }
        }

        public override void DrawCursor()
        {
        }

        public override void DrawOverlay()
        {
            
            if (IsDrawing)
            {
                UtilityEx.DrawLinearDimPreview(State.Design, State.Design.CurrentSketch.Plane, line, mouseloc, PreviewDrawParams);                
            }

            base.DrawOverlay();            
        }
    }
}
