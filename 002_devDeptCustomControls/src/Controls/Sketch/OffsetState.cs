/*
 * Offsets a picked curve by a typed distance about a given axis, adds the result to the sketch,
 * and ties it to the original with constraints. Lines get distance and parallel constraints;
 * circles and arcs share the original's centre and get a concentric distance; other curves are
 * added as a spline without constraints. A cancelled prompt or a non-curve pick does nothing.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class OffsetState : SingleSelectionState
    {
        /// <summary>
        /// The axis is passed to every offset call as the direction the offset is measured around.
        /// </summary>
        public OffsetState(Vector3D axis)
        {
            this.axis = axis;
        }

        private ICurve c1;
        private ICurve c1Off;
        private Vector3D axis;
        private double offSetTolerance = 0.1;

        protected override void EntitySelected(Entity en)
        {
            c1 = en as ICurve;
            if (c1 == null)
                return;

            // No initial value is given, so the user must type the distance.
            InputValue input = State.Design.UserValueUpdate();
            if(input == null)
                return;

            // Only the first curve that Offset returns is used; a null result leaves c1Off null
            // and no branch runs.
            c1Off = c1.Offset(input.InputNumber, axis, false)?[0];
            
            if (c1Off is Line)
            {
                Line l = c1Off as Line;
                State.Design.CurrentSketch.AddLine(l);
                State.Design.CurrentSketch.CreateLinesDistanceConstraint(c1 as Line, l, input.InputNumber, input.Reference);                
                State.Design.CurrentSketch.CreateParallelLinesConstraint(c1 as Line, l);
            }
            else if (c1Off is Circle)
            {
                Circle c = c1Off as Circle;

                if (c is Arc)
                {
                    Arc a = (Arc)c;
                    State.Design.CurrentSketch.AddArc(a);
                    // Joining the two centre points keeps the offset arc concentric with the
                    // original when either one moves.
                    State.Design.CurrentSketch.CreateJoinConstraint(State.Design.CurrentSketch.CenterPoint(a), State.Design.CurrentSketch.CenterPoint(c1 as Arc));
                }
                else
                {
                    State.Design.CurrentSketch.AddCircle(c);
                    State.Design.CurrentSketch.CreateJoinConstraint(State.Design.CurrentSketch.CenterPoint(c), State.Design.CurrentSketch.CenterPoint(c1 as Circle));
                }

                State.Design.CurrentSketch.CreateConcentricDistanceConstraint(c, c1 as Circle, input.Reference);                
            }
            else if (Utility.ProductEdition != licenseType.Maintenance && c1Off is Curve)
            {
                State.Design.CurrentSketch.AddSketchSplineFromCurveEntity(c1Off as Curve);
            }
        }

        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;
            IsDrawing = false;
            UIMessage = "Click a curve";
            base.Init();
        }
    }
}
