/*
 * While active, limits selection to vertices and edges and enables edge selection on the current
 * sketch, so solid edges and vertices can be picked for projection. Stop restores the default
 * filter and disables edge selection.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class ProjectVertexEdgeState : MultipleSelectionState
    {
        private readonly SketchEntity _sketchEntity = State.Design.CurrentSketch;

        public override void Init()
        {
            UIMessage = "Select an edge or a vertex";            
            State.Design.SelectionFilterMode = selectionFilterType.Vertex | selectionFilterType.Edge;
            _sketchEntity.EnableEdgeSelection();
            base.Init();
        }
        protected override bool EntitySelected(Entity en, int index)
        {
            return true;
        }

        public override void Stop()
        {
            State.Design.SelectionFilterMode = selectionFilterType.Default;
            _sketchEntity.DisableEdgeSelection();
            base.Stop();
        }
    }
}
