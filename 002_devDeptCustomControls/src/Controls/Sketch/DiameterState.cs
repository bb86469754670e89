/*
 * A dimension tool for circles and arcs: the first click picks a sketch circle or arc, and the
 * second asks for a value and creates the constraint at the clicked plane location. Arcs are
 * prompted with, and previewed as, a radius; full circles with and as a diameter. After a
 * constraint is made, Init returns the tool to picking.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class DiameterState : OverlayState
    {
        private Circle _circle;

        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;
            IsDrawing = false;
            _circle = null;
            UIMessage = "Click a circle or an arc";
            base.Init();
        }

        public override void DrawCursor()
        {
        }

        public override void Stop()
        {
            State.Design.ActionMode = actionType.None;
            base.Stop();
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            if (IsDrawing)
            {
                InputValue input;
                // Arc is tested first because an arc is also a Circle; a typed value is passed
                // through Math.Abs, so -10 becomes 10.
                if (_circle is Arc)
                    input = State.Design.UserValueUpdate((decimal)((Arc)_circle).Radius); 
                else if (_circle != null)
                {
                    input = State.Design.UserValueUpdate((decimal)_circle.Diameter); 
                } 
                else
                    input = null;

                if(input != null)
                {
                    State.Design.CurrentSketch.CreateDiameterConstraint(_circle, Math.Abs(input.InputNumber), input.Reference, mousePlnLoc);
                    State.Design.CurrentSketch.UpdateAndInvalidate(true);

                    // A cancelled prompt skips this reset, and the click then falls through to the
                    // picking code below.
                    Init();
                    return;
                }
            }

            System.Drawing.Point location = mea.Location;
            Entity ent = State.Design.GetEntityByPosition(location);


            // Only a circle or arc that belongs to the current sketch starts a dimension.
            if (!(ent != null && ent is Circle) || !State.Design.CurrentSketch.IsSketchEntity(ent))
                return;

            _circle = ent as Circle;
                       
            _circle.Selected = false;
            IsDrawing = true;
            State.Design.ActionMode = actionType.None;
            base.OnMouseDown(mea);
        }

        public override void DrawOverlay()
        {
            if (IsDrawing)
            {
                if (_circle is Arc)
                    UtilityEx.DrawRadialDimPreview(State.Design, State.Design.CurrentSketch.Plane, _circle, mouseloc, PreviewDrawParams);
                else
                    UtilityEx.DrawDiametricDimPreview(State.Design, State.Design.CurrentSketch.Plane, _circle, mouseloc, PreviewDrawParams);
            }            
            else
                base.DrawOverlay();
        }
    }
}
