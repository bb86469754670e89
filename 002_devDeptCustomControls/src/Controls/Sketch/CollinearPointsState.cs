/*
 * A three-click tool that makes three sketch points collinear: the first two picks are stored and
 * the third creates the constraint.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class CollinearPointsState : MultipleSelectionState
    {
        private Entity _p1, _p2;

#region Overrides

        /// <summary>
        /// Only point entities can be picked.
        /// </summary>
        protected override bool ValidForSelection(Entity en, int index)
        {
            return en is Point;
        }

        protected override bool EntitySelected(Entity en, int index)
        {
            switch (index)
            {
                case 0:
                    _p1 = en;
                    UIMessage = "Select the second point";
                    return true;
                case 1:
                    _p2 = en;
                    UIMessage = "Select the third point";
                    return true;
            }
                // Reached for any index past 1, which is the third pick, so the constraint uses
                // the two stored points plus this one.
                State.Design.CurrentSketch.CreateCollinearPointsConstraint(_p1 as Point, _p2 as Point, en as Point);

            return false;
        }
        public override void Init()
        {
            UIMessage = "Select the first point";
            base.Init();
        }
#endregion
    }
}
