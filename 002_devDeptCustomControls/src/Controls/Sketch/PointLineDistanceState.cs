/*
 * A dimension tool for the distance from a sketch point to a sketch line. The point and line may
 * be clicked in either order; each click fills the still-empty slot matching its type, and once
 * both are set, the foot of the point on the line is computed and drawing starts. The next click
 * asks for the distance, starting from the current one, and creates the constraint at the clicked
 * plane location.
 */
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class PointLineDistanceState : OverlayState 
    {
        private Point p;
        /// <summary>
        /// Foot of the perpendicular from the point onto the line, used both as the initial value
        /// and as the preview segment's end.
        /// </summary>
        private Point3D projection;
        private Line l;
        private Plane dimPlane;
        
        public override void OnMouseDown(MouseEventArgs mea)
        {
            if (IsDrawing)
            {
                
                InputValue input = State.Design.UserValueUpdate((decimal) p.Position.DistanceTo(projection)); 
                if (input != null)
                {
                    // Math.Abs turns a negative entry such as -4 into a distance of 4; a cancelled
                    // prompt creates nothing but still resets.
                    State.Design.CurrentSketch.CreatePointLineDistanceConstraint(p, l, Math.Abs(input.InputNumber), input.Reference, mousePlnLoc);
                    State.Design.CurrentSketch.UpdateAndInvalidate(true);
                }
                Init();
            }
                
            System.Drawing.Point location = mea.Location;
            Entity ent = State.Design.GetEntityByPosition(location);

            if (ent == null || !(State.Design.CurrentSketch.IsSketchEntity(ent)))
                return;

            // A second point click while a point is already held is ignored, as is a second line
            // click.
            if (p == null && ent is Point)
            {
                p = ent as Point;
                
                if (l == null)
                    UIMessage = "Click a line";
            }
            else if (l == null && ent is Line)
            {
                l = ent as Line;
                
                if (p == null)
                    UIMessage = "Click a point";
            }


            if(p != null && l != null)
            {
                // Projecting gives the line parameter of the nearest location, which PointAt turns
                // into the foot point.
                l.Project(p.Position, out var domainVar);
                projection = l.PointAt(domainVar);

                p.Selected = l.Selected = false;
                IsDrawing = true;
                State.Design.ActionMode = actionType.None;
            }

            base.OnMouseDown(mea);
        }

        public override void DrawCursor()
        {            
        }

        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;            
            IsDrawing = false;
            p = null;
            l = null;
            UIMessage = "Click a point or a line";
            base.Init();
        }

        public override void DrawOverlay()
        {
            if (IsDrawing && p != null && l != null)
            {
                // The preview is a linear dimension along the segment from the point to its foot.
                dimPlane = UtilityEx.DrawLinearDimPreview(State.Design, State.Design.CurrentSketch.Plane, new Line(p.Position, projection), mouseloc, PreviewDrawParams).Plane;
            }
            
            base.DrawOverlay();
        }
    }
}
