/*
 * Lets the user pick two entities in turn and adds a tangent constraint between them to the
 * current sketch.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Creates a tangent entities constraint.
    /// </summary>
    public class TangentState : DoubleSelectionState
    {
        protected override bool ValidForSelection(Entity en, int index)
        {
            // Any entity except a point can be picked.
            return !(en is Point);
        }
        
        protected override void FirstEntity(Entity en)
        {
            UIMessage = "Select another entity";
        }

        protected override void SecondEntity(Entity en)
        {
            // The second pick is passed first and the earlier pick second.
            State.Design.CurrentSketch.CreateTangentConstraint(en, firstEntity);
        }

        public override void Init()
        {
            UIMessage = "Select an entity";
            base.Init();
        }
    }
}
