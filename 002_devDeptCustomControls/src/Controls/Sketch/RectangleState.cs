/*
 * Adds an axis-aligned rectangle to the sketch from two opposite corner clicks and previews its
 * four edges against the cursor. After the rectangle is created, GetIndices picks which border
 * line's start lies at each clicked corner. AddCornerJoint then joins that start to any entity the
 * corner snapped to.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls.Controls.Sketch
{
    public class RectangleState : SnapState
    {
        public RectangleState()
        {
            IsDrawing = true;
            Init();
        }

        public override void OnMouseDown(MouseEventArgs mea)
        {
            base.OnMouseDown(mea);

            if (Clicks.Count < 2)
            {
                UIMessage = "Click again to add a rectangle";
                return;
            }

            var firstPoint = Clicks[0].Position;
            var secondPoint = Clicks[1].Position;

            // A second corner that shares X or Y with the first would give zero width or height,
            // so that click is dropped and the first corner kept.
            if (firstPoint.X == secondPoint.X || firstPoint.Y == secondPoint.Y)
            {
                Clicks.RemoveAt(1);
                return;
            }

            var lx = Math.Abs(firstPoint.X - secondPoint.X);
            var ly = Math.Abs(firstPoint.Y - secondPoint.Y);
            // The rectangle is passed as its minimum corner and positive sizes, whatever order the
            // corners were clicked in.
            var xMin = Math.Min(firstPoint.X, secondPoint.X);
            var yMin = Math.Min(firstPoint.Y, secondPoint.Y);

            var borders = State.Design.CurrentSketch.AddRectangle(xMin, yMin, lx, ly, 0, false);
            
            GetIndices(firstPoint, secondPoint, out var ixS0, out var ixS1);
               
            AddCornerJoint(Clicks[0].Entity, borders, ixS0);
            AddCornerJoint(Clicks[1].Entity, borders, ixS1);

            Init();
        }

        /// <summary>
        /// The border entry is cast to Line to take its start point; nothing is joined when the
        /// corner snapped to nothing.
        /// </summary>
        private static void AddCornerJoint(Entity point, Entity[] lines, int ixS)
        {
            if (point != null)
                State.Design.CurrentSketch.CreateJoinConstraint(State.Design.CurrentSketch.StartPoint((Line)lines[ixS]) , point);
        }

        /// <summary>
        /// Maps the corners' relative position to border indices. First (0,0) and second (2,1) give
        /// 0 and 2; (0,1) and (2,0) give 3 and 1; (2,0) and (0,1) give 1 and 3; any other order
        /// gives 2 and 0.
        /// </summary>
        private static void GetIndices(Point2D first, Point2D second, out int ixS0, out int ixS1)
        {
            var dx = first.X < second.X;
            var dy = first.Y < second.Y;

            if (dx && dy)
            {
                ixS0 = 0;
                ixS1 = 2;
                return;
            }

            if (dx)
            {
                ixS0 = 3;
                ixS1 = 1;
                return;
            }

            if (dy)
            {
                ixS0 = 1;
                ixS1 = 3;
                return;
            }

            ixS0 = 2;
            ixS1 = 0;
        }

        public override void DrawOverlay()
        {
            base.DrawOverlay();
            
            if (Clicks.Count < 1)
                return;

            var firstClick = Clicks.First();
            var rectCorner = firstClick.Position;

            State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, rectCorner.X, rectCorner.Y, mousePlnLoc.X, rectCorner.Y), screenCoords: false);
            State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, mousePlnLoc.X, rectCorner.Y, mousePlnLoc.X, mousePlnLoc.Y), screenCoords: false);
            State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, mousePlnLoc.X, mousePlnLoc.Y, rectCorner.X, mousePlnLoc.Y), screenCoords: false);
            State.Design.Draw(new Line(State.Design.CurrentSketch.DrawingPlane, rectCorner.X, mousePlnLoc.Y, rectCorner.X, rectCorner.Y), screenCoords: false);
        }

        public override void Init()
        {
            UIMessage = "Click to add the first rectangle point";
            base.Init();
        }
    }
}
