/*
 * A single-click tool that fixes the position of the picked sketch point with a fixed-point
 * constraint.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class FixState : SingleSelectionState
    {
        /// <summary>
        /// Restricts picking to point entities, which is why the cast below holds.
        /// </summary>
        protected override bool ValidForSelection(Entity en, int index)
        {
            return en is Point;
        }

        public override void Init()
        {
            UIMessage = "Click a point";
            base.Init();
        }

        protected override void EntitySelected(Entity en)
        {
            State.Design.CurrentSketch.CreatePointFixedConstraint((Point)en);
        }
    }
}
