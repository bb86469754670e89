/*
 * Lets the user pick two entities in turn and adds an equal constraint between them to the current
 * sketch; the constructor's flag, false by default, is passed through to ask for equal radius.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Creates an equal length constraint.
    /// </summary>
    public class EqualState : DoubleSelectionState
    {
        private bool eqRadius;

        public EqualState(bool radius = false)
        {
            eqRadius = radius;
        }
        
        protected override bool ValidForSelection(Entity en, int index)
        {
            // Rejects ellipses, points, a repeat of the first pick, and any curve unless the
            // product edition is Advanced; everything else is accepted.
            bool b = (en is Ellipse || (en is Point || firstEntity == en)) || 
                        (Utility.ProductEdition != licenseType.Advanced && en is Curve);
            return !b;
        }

        protected override void FirstEntity(Entity en)
        {
            UIMessage = "Select another entity";
        }

        protected override void SecondEntity(Entity en)
        {
            State.Design.CurrentSketch.CreateEqualConstraint(en, firstEntity, eqRadius);
        }

        public override void Init()
        {
            UIMessage = "Select an entity";
            base.Init();
        }
    }
}
