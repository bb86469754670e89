/*
 * A single-click tool that adds a new sketch point at the middle of the picked line, circle or
 * ellipse and ties it there with a midpoint constraint.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class MidPointState : SingleSelectionState
    {
        protected override bool ValidForSelection(Entity en, int index)
        {
            return en is Circle || en is Line || en is Ellipse;
        }

        protected override void EntitySelected(Entity en)
        {
            Point3D pnt = null;

            if (en is ICurve)
            {
                ICurve c = (ICurve)en;
                // Uses the middle of the curve's parameter domain as the start position for the
                // new point.
                pnt = c.PointAt(c.Domain.Mid);                
            }

            // If the entity is not an ICurve, the point starts at the plane origin and the
            // constraint alone places it.
            Point pMid = State.Design.CurrentSketch.AddPoint(pnt != null ? State.Design.CurrentSketch.Plane.Project(pnt) : Point2D.Origin);
            State.Design.CurrentSketch.CreateMidPointConstraint(pMid, en);
        }

        public override void Init()
        {
            UIMessage = "Select an entity";
            base.Init();
        }
    }
}
