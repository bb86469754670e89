/*
 * While active, makes other sketches in the current block selectable and limits selection to
 * curves and points, so their entities can be picked for projection into the current sketch. Stop
 * restores the default filter and makes those sketches unselectable again.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class ProjectSketchCurveState : MultipleSelectionState
    {
        private readonly SketchEntity _sketchEntity = State.Design.CurrentSketch;

        public override void Init()
        {
            UIMessage = "Select a sketch curve or point";
            State.Design.SelectionFilterMode = selectionFilterType.Curve | selectionFilterType.Point;
            SetSelectableSketchEntities(true);
            base.Init();
        }

        /// <summary>
        /// Skips the current sketch, so only entities of other sketches are affected.
        /// </summary>
        private void SetSelectableSketchEntities(bool selectable)
        {
            foreach(Entity ent in State.Design.CurrentBlock.Entities)
            {
                if (ent is SketchEntity && ent != _sketchEntity)
                {
                    ent.Selectable = selectable;
                }
            }
        }

        /// <summary>
        /// Every selection is accepted without further checks.
        /// </summary>
        protected override bool EntitySelected(Entity en, int index)
        {
            return true;
        }

        public override void Stop()
        {
            State.Design.SelectionFilterMode = selectionFilterType.Default;
            SetSelectableSketchEntities(false);
            base.Stop();
        }
    }
}
