/*
 * Revolve feature that joins the revolved sketch onto the previous Brep and is drawn green. Its
 * three constructors match the base ones: start and sweep angle with an axis and center, a sweep
 * angle alone starting at 0, or an axis taken from a sketch line.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Drawing;

namespace devDept.CustomControls {
    public class RevolveAdd<T> : RevolveBoolean<T> where T : Entity {
        protected override string ElementName => "RevolveAdd";
        protected override Color VisualRepresentationColor => Color.Green;

        public RevolveAdd() : base() { }

        public RevolveAdd(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double angleInRad, Vector3D axis, Point3D center) :
            base(previous, sketchEntity, startAngleInRad, angleInRad, axis, center) {

        }

        public RevolveAdd(FeatureBase previous, SketchEntity sketchEntity, double angleInRad, Vector3D axis, Point3D center) :
            base(previous, sketchEntity, angleInRad, axis, center) {

        }

        public RevolveAdd(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double angleInRad, SketchEntity axisSketchEntity, int axisSketchIndex) :
            base(previous, sketchEntity, startAngleInRad, angleInRad, axisSketchEntity, axisSketchIndex) {

        }

        protected override bool RevolveMethod(T parentBody) {
            // Passes the sketch, not its region, together with the axis and center that
            // RevolveBoolean refreshed just before. A parent that is null or not a Brep gives
            // false.
            return (parentBody as Brep)?.RevolveAdd(SketchEntity, StartAngle, Angle, Axis, Center) ?? false;
        }
    }
}
