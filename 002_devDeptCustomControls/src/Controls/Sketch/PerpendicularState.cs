/*
 * Lets the user pick two lines in turn and adds a perpendicular constraint between them to the
 * current sketch.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Creates a perpendicular lines constraint.
    /// </summary>
    public class PerpendicularState : DoubleSelectionState
    {
        protected override bool ValidForSelection(Entity en, int index)
        {
            // Only lines can be picked, in either position.
            return en is Line;
        }

        protected override void FirstEntity(Entity en)
        {
            UIMessage = "Select another line";
        }

        protected override void SecondEntity(Entity en)
        {
            // The earlier pick is passed first.
            State.Design.CurrentSketch.CreatePerpendicularConstraint(firstEntity as Line, en as Line);
        }

        public override void Init()
        {
            UIMessage = "Select a line";
            base.Init();
        }
    }
}
