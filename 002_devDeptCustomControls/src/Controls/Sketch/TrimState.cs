/*
 * A trim tool that starts in drawing mode with no picking step. On each mouse move it clones the
 * entity under the cursor and the pieces a trim would leave, moves the clones by the current
 * transformation, and DrawOverlay highlights them. A click trims the picked sketch entity at that
 * location, or deletes it when no trim is possible. Only the clones are transformed, so the sketch
 * itself is not changed by the preview.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class TrimState : OverlayState
    {
        private Entity entToTrim;
        /// <summary>
        /// Pieces that a trim at the cursor would produce; it starts empty and is replaced on every
        /// mouse move.
        /// </summary>
        private List<Entity> leftOvers = new List<Entity>();
        
        public override void Init()
        {
            State.Design.ActionMode = actionType.None;
            IsDrawing = true;
            UIMessage = "Click  an entity to trim";
            State.Design.SetCursor(Cursors.Arrow);
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            System.Drawing.Point location = mea.Location;
            Entity ent = State.Design.GetEntityByPosition(location);

            if (ent == null)
                return;

            // When no intersection allows a trim, the whole entity under the cursor is removed
            // instead.
            bool found = State.Design.CurrentSketch.Trim(location);
            if (!found)
                State.Design.CurrentSketch.DeleteEntity(ent);

            base.OnMouseDown(mea);
        }

        public override void OnMouseMove(MouseEventArgs mea)
        {
            SelectedItem item = State.Design.GetItemUnderMouseCursor(mouseloc, true);

            // Construction entities are never highlighted as the trim target.
            if (item != null && item.Item != null && !State.Design.CurrentSketch.IsConstruction(item.Item as Entity))
            {
                var en = item.Item as Entity;

                // Projected entities, marked by ProjectionInfo data, are not offered as the trim
                // target.
                if(en.EntityData is ProjectionInfo pInfo)
                {
                    entToTrim = null; 
                }
                else
                {                    
                    // Cloned so the transformation below moves only the preview copy.
                    entToTrim = en.Clone() as Entity;
                }

            }
            else
            {
                entToTrim = null;
             }

            List<Entity> toDraw = new List<Entity>();
            State.Design.CurrentSketch.TrimPreview(mouseloc, out toDraw);
            leftOvers = toDraw.Select(ent => ent.Clone() as Entity).ToList();
                  
            foreach (Entity ent in leftOvers)
            {
                if (State.Design.CurrentTransformation != null)
                    ent.TransformBy(State.Design.CurrentTransformation);
            }

            if (entToTrim != null)
            {
                if(State.Design.CurrentTransformation != null)
                    entToTrim.TransformBy(State.Design.CurrentTransformation);
            }            
            base.OnMouseMove(mea);
        }

        public override void DrawOverlay()
        {
            // When leftover pieces exist, the target is drawn in violet and the leftover pieces in
            // blue; otherwise the whole target is drawn in blue.
            if (leftOvers.Count > 0)
            {
                State.Design.Draw(entToTrim as ICurve, 5, Color.BlueViolet);
                foreach (Entity ent in leftOvers)
                {
                    State.Design.Draw(ent as ICurve, 5, Color.DodgerBlue);
                }
            }
            else if (entToTrim != null)
            {
                State.Design.Draw(entToTrim as ICurve, 5, Color.DodgerBlue);
            }
            base.DrawOverlay();
        }
        public override void DrawCursor()
        {
        }
    }
}
