/*
 * Deletes whatever the user picks in the current sketch. A picked sketch entity goes to
 * DeleteEntity, and any other picked entity goes to DeleteConstraint. A click that hits nothing
 * does nothing.
 */
using devDept.Eyeshot;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// State used to delete entities and constraints
    /// </summary>
    public class DeleteState : State
    {
        public override void OnMouseDown(MouseEventArgs mea)
        {
            var mpoint = mea.Location;
            var en = State.Design.GetEntityByPosition(mpoint);

            if (en == null)
                return;

            if (!State.Design.CurrentSketch.IsSketchEntity(en))
                State.Design.CurrentSketch.DeleteConstraint(en);
            else
                State.Design.CurrentSketch.DeleteEntity(en);
        }

        public override void Stop() => State.Design.ActionMode = actionType.None;

        public override void Init()
        {
            // Advanced visible picking lets clicks hit entities through GetEntityByPosition, and
            // Stop sets the viewport back to mode None.
            State.Design.ActionMode = actionType.SelectVisibleByPickAdvanced;
            this.UIMessage = "Select an entity to delete it";
        }
    }
}
