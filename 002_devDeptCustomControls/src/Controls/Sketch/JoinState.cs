/*
 * Joins a sketch point to another selected entity; the two can be picked in either order.
 */
using devDept.Eyeshot.Entities;

namespace devDept.CustomControls.Controls.Sketch
{
    public class JoinState : DoubleSelectionState
    {
        protected override void FirstEntity(Entity en)
        {
            UIMessage = en is Point ? "Click another point or entity" : "Click a point";
        }

        protected override void SecondEntity(Entity en)
        {
            // The second selection is tried as the point first, then the first one; nothing is
            // joined if neither is a Point.
            var p = en as Point;
            if (p == null)
                p = firstEntity as Point;
            else
                en = firstEntity;

            if (p != null && en != null)
                State.Design.CurrentSketch.CreateJoinConstraint(p, en);
        }

        public override void Init()
        {
            UIMessage = "Click an entity";
            base.Init();
        }
    }
}
