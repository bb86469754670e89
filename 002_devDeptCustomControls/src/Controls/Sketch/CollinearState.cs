/*
 * Lets the user pick two lines in turn and adds a collinear constraint between them to the current
 * sketch, prompting for the second line once the first is chosen.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Creates a collinear lines constraint.
    /// </summary>
    public class CollinearState : DoubleSelectionState
    {
        protected override bool ValidForSelection(Entity en, int index)
        {
            return en is Line;
        }

        protected override void FirstEntity(Entity en)
        {
            UIMessage = "Select another entity";
        }

        protected override void SecondEntity(Entity en)
        {
            // The second pick is passed first and the earlier pick second.
            State.Design.CurrentSketch.CreateCollinearConstraint(en as Line, firstEntity as Line);
        }

        public override void Init()
        {
            UIMessage = "Select an entity";
            base.Init();
        }
    }
}
