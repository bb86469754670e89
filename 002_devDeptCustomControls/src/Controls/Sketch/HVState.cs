/*
 * Adds a horizontal or vertical constraint to the current sketch, either on one line in a single
 * click or between two picked points. The constructor's flag forces horizontal (true) or vertical
 * (false); when it is null the choice follows the angle with the X axis.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;

namespace devDept.CustomControls.Controls.Sketch
{
    /// <summary>
    /// Creates a horizontal or vertical constraint.
    /// </summary>
    public class HVState : DoubleSelectionState
    {
        private bool? _horizontal;

        public HVState(bool? horizontal = null)
        {
            _horizontal = horizontal;
        }

        protected override bool ValidForSelection(Entity en, int index)
        {
            // A line is accepted only when index is 0; points are accepted at either position.
            return (index == 0 && en is Line) || en is Point;
        }

        protected override void FirstEntity(Entity en)
        {
            if (en is Line line)
            {
                double angle = Math.Abs(Vector3D.AngleBetween(Vector3D.AxisX, line.Tangent));
                // With no forced direction, angles under 45° or over 135° mean horizontal: a line
                // at 30° (0.52 rad) becomes horizontal, one at 100° (1.75 rad) vertical.
                if (_horizontal ?? angle < Math.PI / 4 || angle > Math.PI * 3 / 4)
                    State.Design.CurrentSketch.CreateHorizontalConstraint(line);
                else
                    State.Design.CurrentSketch.CreateVerticalConstraint(line);
                // A line needs no second pick, so the state restarts straight away.
                Init();
            }
            else
                UIMessage = "Click another point";
        }

        protected override void SecondEntity(Entity en)
        {
            var firstPoint = firstEntity as Point;
            var secondPoint = en as Point;
            var v = new Vector3D(firstPoint.Position, secondPoint.Position);
            v.Normalize();
            double angle = Math.Abs(Vector3D.AngleBetween(Vector3D.AxisX, v));
            if (_horizontal ?? angle < Math.PI / 4 || angle > Math.PI * 3.0 / 4.0)
                State.Design.CurrentSketch.CreateHorizontalConstraint(firstPoint, secondPoint);
            else
                State.Design.CurrentSketch.CreateVerticalConstraint(firstPoint, secondPoint);
        }

        public override void Init()
        {
            UIMessage = "Click a point or a line";
            base.Init();
        }
    }
}
