/*
 * Toggles the construction flag of each sketch entity the user selects and refreshes the sketch
 * after every toggle.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class ConstructionState : MultipleSelectionState
    {
        /// <summary>
        /// Holds the sketch that is current when the state is created, not whichever is current
        /// later.
        /// </summary>
        private readonly SketchEntity _sketchEntity = State.Design.CurrentSketch;

        protected override bool EntitySelected(Entity en, int index)
        {
            _sketchEntity.SetConstruction(en, !_sketchEntity.IsConstruction(en));
            _sketchEntity.UpdateAndInvalidate(true);
            return true;
        }
    }
}
