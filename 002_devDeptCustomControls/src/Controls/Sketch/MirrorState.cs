/*
 * Mirrors sketch entities across a picked line and links each copy to its original with a mirror
 * constraint. The first valid pick must be a line, which becomes the axis and turns on multiple
 * selection; later picks toggle entities in the pending list. Init mirrors any pending list before
 * resetting, so calling it finishes the operation.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Mirrors entities.
    /// </summary>
    public class MirrorState : MultipleSelectionState
    {
        private Line axis;
        private List<Entity> mirrorEntities;
        
        public MirrorState()
        {
            Init();
        }
        
        protected override bool EntitySelected(Entity en, int index)
        {
            
            // A non-line first pick leaves the axis null, so the prompt stays until a line is
            // chosen.
            if (axis == null)
            {
                axis = en as Line;
                if (axis != null)
                {
                    UIMessage = "Select an entity to mirror";
                    State.Design.Invalidate();
                    State.Design.MultipleSelection = true;
                    mirrorEntities = new List<Entity>();
                }
            }
            else
            {
                if (en != null && en != axis)
                {
                    axis.Selected = false;
                    // An entity that is already selected is removed from the list, otherwise it is
                    // added, so picking it again undoes the pick.
                    if (en.Selected)
                        mirrorEntities.Remove(en);
                    else
                        mirrorEntities.Add(en);
                    UIMessage = "Select another entity (Enter to finish operation)";
                }
            }
            return true;
        }

        public override void Stop()
        {
            State.Design.MultipleSelection = false;
            base.Stop();
        }

        public override void Init()
        {
            State.Design.MultipleSelection = false;
            if (mirrorEntities != null)
            {
                foreach (Entity mirrorEntity in mirrorEntities)
                {
                    // Text entities are never mirrored.
                    if (mirrorEntity is Text)
                        continue;
                    Entity e = mirrorEntity.Clone() as Entity;
                    
                    // The mirror plane passes through the axis start and contains the axis
                    // direction and the sketch normal, so the reflection stays in the sketch
                    // plane.
                    e.TransformBy(new Mirror(new Plane(axis.StartPoint, axis.StartTangent, 
                        State.Design.CurrentSketch.Plane.AxisZ)));
                    e.Regen(0.1);
                    // A reflection reverses an arc's direction of travel, so the copy is reversed
                    // back.
                    if (mirrorEntity is Arc)
                        ((Arc) e).Reverse();
                    State.Design.CurrentSketch.AddEntity(e);
                    State.Design.CurrentSketch.CreateMirrorConstraint(mirrorEntity, e, axis);
                    mirrorEntity.Selected = false;
                    State.Design.Invalidate();
                }
            
                mirrorEntities.Clear();
            }
            axis = null;
            UIMessage = "Select an axis of symmetry";
            base.Init();
        }
    }
}
