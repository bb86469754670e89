/*
 * A sketch tool that adds an angle constraint, either to an arc's span or between two lines,
 * through two clicks. In pick mode a first click on an arc, or clicks on two lines, store the
 * entities, set IsDrawing and turn off picking. The next click asks for a value in degrees,
 * initialised from the current angle, and creates the constraint at the clicked plane location.
 * Init then clears the stored entities so another angle can be picked. DrawOverlay previews the
 * dimension at the mouse for whichever case is active.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace devDept.CustomControls.Controls.Sketch
{
    public class AngleState : OverlayState
    {
        /// <summary>
        /// First line picked; its start point may be moved onto the second line when the two lines
        /// are parallel.
        /// </summary>
        private Line _l1 = null;
        private Line _l2 = null;
        /// <summary>
        /// Built from the two projected segments once both lines are known; it tells which angular
        /// region around their intersection the mouse lies in.
        /// </summary>
        private VectorClock _clock;
                                                                                                        
        /// <summary>
        /// Projects both lines' endpoints onto the current sketch plane, so angle work is done in
        /// 2D; _l1 and _l2 must both be set.
        /// </summary>
        private Tuple<Segment2D, Segment2D> GetSegments()
        {
            return new Tuple<Segment2D, Segment2D>(new Segment2D(State.Design.CurrentSketch.Plane.Project(_l1.StartPoint), State.Design.CurrentSketch.Plane.Project(_l1.EndPoint)), new Segment2D(State.Design.CurrentSketch.Plane.Project(_l2.StartPoint), State.Design.CurrentSketch.Plane.Project(_l2.EndPoint)));
        }

        public override void DrawCursor()
        {
        }

        /// <summary>
        /// Set when an arc was picked, and it takes priority over the two-line case in both
        /// OnMouseDown and DrawOverlay.
        /// </summary>
        private Arc overlayArc = null;

        public override void OnMouseDown(MouseEventArgs mea)
        {
            if (IsDrawing)
            {
                if (overlayArc != null)
                {

                    // The arc's domain length is in radians and is shown in degrees, e.g. a
                    // quarter arc with length π/2 is offered as 90; a null result means the prompt
                    // was cancelled, so nothing is created.
                    InputValue input1 = State.Design.UserValueUpdate((decimal)overlayArc.Domain.Length.RadToDeg()); 
                    if (input1 == null)
                        return;

                    double res1 = input1.InputNumber.DegToRad();

                    State.Design.CurrentSketch.CreateAngleConstraint(overlayArc, res1, input1.Reference, mousePlnLoc);
                    State.Design.CurrentSketch.UpdateAndInvalidate(true);
                }
                else
                {
                    Tuple<Segment2D, Segment2D> t1 = GetSegments();
                    Segment2D seg1 = t1.Item1;
                    Segment2D seg2 = t1.Item2;
                    Segment2D.IntersectionLine(seg1, seg2, out Point2D intersection);
                    // The vector from the intersection to the mouse picks the region, so which of
                    // the supplementary angles gets constrained depends on where the user clicks.
                    Interval region = _clock.Locate(mousePlnLoc - intersection, out int iRegion);

                    InputValue input = State.Design.UserValueUpdate((decimal)(region.Length.RadToDeg())); 
                    if (input == null)
                        return;

                    double res = input.InputNumber.DegToRad();

                    State.Design.CurrentSketch.CreateAngleConstraint(_l1, _l2, mousePlnLoc, res, input.Reference);
                    State.Design.CurrentSketch.UpdateAndInvalidate(true);
                }

                // Resets to pick mode after the constraint is created; a cancelled prompt returns
                // earlier and keeps the current selection.
                Init();
            }
            else
            {
                System.Drawing.Point location = mea.Location;
                Entity ent = State.Design.GetEntityByPosition(location);

                if (ent == null || !(State.Design.CurrentSketch.IsSketchEntity(ent))) return;
                // Rejects anything that is not a line, except an arc while no line has been picked
                // yet, so arcs and lines are never mixed.
                if (!(ent is Line) && (_l1 != null || !(ent is Arc))) return;

                if (ent is Arc)
                {
                    overlayArc = ent as Arc;
                    IsDrawing = true;
                    State.Design.ActionMode = actionType.None;
                }
                else
                {
                    Line l = ent as Line;
                    if (_l1 == null)
                    {
                        _l1 = l;
                    }
                    else
                    {
                        _l2 = l;

                        #region If lines are parallel, move
                        Tuple<Segment2D, Segment2D> t1 = GetSegments();
                        Segment2D seg1 = t1.Item1;
                        Segment2D seg2 = t1.Item2;

                        // Parallel lines have no intersection, so _l1's start point is moved onto
                        // the nearer endpoint of _l2 and the segments are rebuilt, e.g. distances
                        // 3 to _l2's start and 5 to its end make _l2's start the shared point.
                        if (!Segment2D.IntersectionLine(seg1, seg2, out Point2D intersection))
                        {                            
                            Point3D pnt = _l1.StartPoint.DistanceTo(_l2.StartPoint) < _l1.StartPoint.DistanceTo(_l2.EndPoint) ? _l2.StartPoint.Clone() as Point3D : _l2.EndPoint.Clone() as Point3D;
                            _l1.StartPoint = pnt;
                            // Updates the sketch's own start point of _l1 so the solver agrees
                            // with the entity just edited.
                            State.Design.CurrentSketch.Move(State.Design.CurrentSketch.StartPoint(_l1), pnt);

                            t1 = GetSegments();
                            seg1 = t1.Item1;
                            seg2 = t1.Item2;                            
                        }
                        #endregion                       

                        _clock = new VectorClock(seg1, seg2);
                        _l1.Selected = false;
                        IsDrawing = true;
                        State.Design.ActionMode = actionType.None;
                    }
                }
            }
        }

        public override void DrawOverlay()
        {
            if (overlayArc != null)
            {
                UtilityEx.DrawAngularDimPreview(State.Design, overlayArc, mouseloc, PreviewDrawParams);
            }
            else
            {
                UtilityEx.DrawAngularDimPreview(State.Design, State.Design.CurrentSketch.Plane, _l1, _l2, mouseloc, PreviewDrawParams);
            }
        }

        public override void Stop()
        { 
            State.Design.ActionMode = actionType.None;            
            base.Stop();
        }

        public override void Init()
        {
            State.Design.ActionMode = actionType.SelectVisibleByPick;
            IsDrawing = false;
            _l1 = _l2 = null;
            overlayArc = null;
            UIMessage = "Click an arc or a line";
            base.Init();
        }
    }
}
