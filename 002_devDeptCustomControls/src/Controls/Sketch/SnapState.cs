/*
 * Provides mouse snapping and click recording for the drawing states. While IsDrawing is set, each
 * mouse move changes the working mouse location in one of three ways. It moves to the nearest
 * point entity within SnappingRadius pixels. Failing that, it moves to the closest point of a
 * curve under the pick box. Failing that, and only when the grid is visible, it moves to the
 * nearest grid node if that node is within the radius. OnMouseDown stores the resulting location,
 * the entity hit and the snap flag as a UClick, and subclasses read Clicks until Init clears it.
 * The file also holds base classes for states that pick one or two sketch entities in turn.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace devDept.CustomControls.Controls.Sketch
{
    public class SnapState : OverlayState
    {
        /// <summary>
        /// Snap tolerance in screen pixels; it is static, so it is shared by every snap state.
        /// </summary>
        public static int SnappingRadius = 5;
        private static int UIRadius = 6; //half of the size (to make equal to SnappingRadius when resizing the rect)
        /// <summary>
        /// One entry per mouse down, in order; subclasses index it directly, so Init must run
        /// before a new shape starts.
        /// </summary>
        protected List<UClick> Clicks = new List<UClick>();

        private Eyeshot.Entities.Point _snappingPoint;
        private bool _snapping;
        private ICurve _snappingEntity;

        public override void OnMouseDown(MouseEventArgs mea)
        {
            // The entity is looked up at the raw cursor position. The stored location is
            // mousePlnLoc, which OnMouseMove may have moved with SetMouseLocation.
            var entity = State.Design.GetEntityByPosition(mea.Location);
            Clicks.Add(new UClick(mousePlnLoc, entity, _snapping));
            base.OnMouseDown(mea);
        }

        private double ScreenDistance(Point3D pointPos, Point3D mosuePos, bool transform)
        {
            // Distance is measured in pixels. The point is cloned so the optional
            // CurrentTransformation does not alter the entity's own position, then both points go
            // through WorldToScreen.
            Point3D pp = pointPos.Clone() as Point3D;
            if(transform && State.Design.CurrentTransformation != null)
                pp.TransformBy(State.Design.CurrentTransformation);

            return State.Design.WorldToScreen(pp).DistanceTo(State.Design.WorldToScreen(mosuePos));
        }

        public override void OnMouseMove(MouseEventArgs mea)
        {
            base.OnMouseMove(mea);

            if(!IsDrawing)
                return;

            // The candidates are Point entities within SnappingRadius pixels of the mouse, and the
            // nearest wins. With points 3 and 4 pixels away, the 3-pixel one is used.
            _snappingPoint = State.Design.Entities.OfType<Eyeshot.Entities.Point>()
                .Where(p => ScreenDistance(p.Position, mouseWorldLoc, true) <= SnappingRadius)
                .OrderBy(p => ScreenDistance(p.Position, mouseWorldLoc, true))
                .FirstOrDefault();

            // Reset on every move and set again only by a point or grid snap; DrawOverlay shows
            // the square marker only while it is true.
            _snapping = false;

            if(_snappingPoint != null)
            {
                _snapping = _snappingPoint != null;

                var point = _snappingPoint.Position.Clone() as Point3D;
                if (State.Design.CurrentTransformation != null)
                    point.TransformBy(State.Design.CurrentTransformation);
                SetMouseLocation(point);
            }
            else
            {
                // The pick box is a square PickBoxSize pixels wide centered on the cursor. Only
                // the first crossing entity is used, and only when it is a curve.
                State.Design.GetCrossingEntities(new Rectangle((mouseloc.X - State.Design.PickBoxSize / 2), (mouseloc.Y - State.Design.PickBoxSize / 2), State.Design.PickBoxSize, State.Design.PickBoxSize),
                    (IList<Entity>)State.Design.Entities, true, out var selectedIndices);

                if (selectedIndices.Length > 0 && State.Design.Entities[selectedIndices[0]] is ICurve)
                {
                    _snappingEntity = (ICurve)State.Design.Entities[selectedIndices[0]];

                    double par = 0;
                    // The mouse moves to the curve's closest point to the cursor on the sketch
                    // plane, transformed like a snapped point, with no pixel limit.
                    _snappingEntity.ClosestPointTo(State.Design.CurrentSketch.Plane.PointAt(mousePlnLoc), out par);
                    var point = _snappingEntity.PointAt(par);
                    if(State.Design.CurrentTransformation != null)
                        point.TransformBy(State.Design.CurrentTransformation);

                    SetMouseLocation(point);

                    return;
                }

                if (!State.Design.Grid.Visible)
                    return;

                //if grid snapping...
                double step = State.Design.Grid.Step;
                // Each coordinate is rounded to the nearest multiple of the grid step. With step
                // 10 and the mouse at (23, -7), the node is (20, -10).
                Point2D point2D = new Point2D((int)Math.Round(mousePlnLoc.X / step) * step, (int)Math.Round(mousePlnLoc.Y / step) * step);

                // The grid node is used only when it lies within SnappingRadius pixels of the
                // mouse, measured with the transform flag off.
                _snapping = ScreenDistance(State.Design.CurrentSketch.DrawingPlane.PointAt(point2D), mouseWorldLoc, false) <= SnappingRadius;
                if (_snapping)
                    SetMouseLocation(State.Design.CurrentSketch.DrawingPlane.PointAt(point2D));
            }
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();

            if (_snapping)
            {
                // The marker is a square with side 2·UIRadius pixels, built from offsets around
                // mouseScreenLoc.
                State.Design.Draw(new LinearPath(Plane.XY, new Point2D[] { mouseScreenLoc + new Point2D(-UIRadius, -UIRadius), mouseScreenLoc + new Point2D(-UIRadius, UIRadius), mouseScreenLoc + new Point2D(UIRadius, UIRadius), mouseScreenLoc + new Point2D(UIRadius, -UIRadius), mouseScreenLoc + new Point2D(-UIRadius, -UIRadius) }), 1, Color.CornflowerBlue, true);
            }

            // The first entity under the pick box is highlighted as a curve in blue at width 2,
            // whether or not a snap happened.
            State.Design.GetCrossingEntities(new Rectangle((mouseloc.X - State.Design.PickBoxSize / 2), (mouseloc.Y - State.Design.PickBoxSize / 2), State.Design.PickBoxSize, State.Design.PickBoxSize),
                    (IList<Entity>)State.Design.Entities, true, out var sel);

            if (sel.Length > 0)
            {
                State.Design.Draw((State.Design.Entities[sel[0]] as ICurve), 2f, Color.Blue, false);
            }
        }

        public override void Init()
        {
            // Clicks is cleared before the base Init, so every subclass restarts its shape just by
            // calling Init.
            Clicks.Clear();
            base.Init();
        }
    }

    /// <summary>
    /// Collects sketch entities clicked one after another. A click counts only when it hits a
    /// sketch entity that ValidForSelection accepts. Accepted entities are appended and passed to
    /// EntitySelected with their index, and a false result resets the collection through Init.
    /// Escape or Return also resets it.
    /// </summary>
    public abstract class MultipleSelectionState : State
    {
        protected List<Entity> entities = new List<Entity>();

        /// <summary>
        /// The constructor calls Init, so the list starts empty and the viewport is already in
        /// visible picking mode.
        /// </summary>
        public MultipleSelectionState() => this.Init();

        public override void OnMouseDown(MouseEventArgs mea)
        {
            Point location = mea.Location;
            Entity entityByPosition = State.Design.GetEntityByPosition(location);
            if (entityByPosition == null || !State.Design.CurrentSketch.IsSketchEntity(entityByPosition) || !this.ValidForSelection(entityByPosition, entities.Count))
                return;
            this.entities.Add(entityByPosition);
            // A true result means more entities are wanted, so the list is kept as it is.
            if (EntitySelected(entityByPosition, this.entities.Count - 1))
                return;
            this.Init();
        }

        public override void OnKeyDown(KeyEventArgs kea)
        {
            bool flag = kea.KeyCode == Keys.Escape || kea.KeyCode == Keys.Return;
            if (!flag)
                return;
            this.Init();
        }

        protected abstract bool EntitySelected(Entity en, int index);

        /// <summary>
        /// The index passed is the count of entities accepted so far, which is the index the
        /// candidate would get.
        /// </summary>
        protected virtual bool ValidForSelection(Entity en, int index) => true;

        public override void Stop() => State.Design.ActionMode = actionType.None;

        public override void Init()
        {
            this.entities.Clear();
            State.Design.ActionMode = actionType.SelectVisibleByPick;
        }
    }

    /// <summary>
    /// Handles a single pick: each accepted entity goes to the one-argument EntitySelected, and the
    /// false result resets the list at once.
    /// </summary>
    public abstract class SingleSelectionState : MultipleSelectionState
    {
        protected abstract void EntitySelected(Entity en);

        protected override bool EntitySelected(Entity en, int index)
        {
            this.EntitySelected(en);
            return false;
        }
    }

    /// <summary>
    /// Handles two picks in turn. Clicking A then B calls FirstEntity(A), stores A in firstEntity
    /// and returns true to wait. B then goes to SecondEntity, and the false result resets the list
    /// through Init.
    /// </summary>
    public abstract class DoubleSelectionState : MultipleSelectionState
    {
        protected Entity firstEntity;

        protected abstract void FirstEntity(Entity en);

        protected abstract void SecondEntity(Entity en);

        protected override bool EntitySelected(Entity en, int index)
        {
            if(index == 0)
            {
                this.firstEntity = en;
                this.FirstEntity(en);
                return true;
            }

            this.SecondEntity(en);
            return false;
        }
    }
}
