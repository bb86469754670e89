/*
 * Revolve feature that cuts the revolved sketch out of the previous Brep and is drawn red. Like
 * the other boolean revolves, it takes an explicit axis and center, with or without a start angle,
 * or an axis read from a sketch line that RevolveBoolean refreshes before each cut.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Drawing;

namespace devDept.CustomControls {
    public class RevolveRemove<T> : RevolveBoolean<T> where T : Entity {
        protected override string ElementName => "RevolveRemove";
        protected override Color VisualRepresentationColor => Color.Red;

        public RevolveRemove() : base() { }

        public RevolveRemove(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double deltaAngleInRad, Vector3D axis, Point3D center) :
            base(previous, sketchEntity, startAngleInRad, deltaAngleInRad, axis, center) {

        }

        public RevolveRemove(FeatureBase previous, SketchEntity sketchEntity, double angleInRad, Vector3D axis, Point3D center) :
            base(previous, sketchEntity, angleInRad, axis, center) {

        }

        public RevolveRemove(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double angleInRad, SketchEntity axisSketchEntity, int axisSketchIndex) :
            base(previous, sketchEntity, startAngleInRad, angleInRad, axisSketchEntity, axisSketchIndex) {

        }
        protected override bool RevolveMethod(T parentBody) {
            // Uses StartAngle and Angle in radians. A parent that is null or not a Brep gives
            // false, so ExecuteInternal leaves Result unchanged.
            return (parentBody as Brep)?.RevolveRemove(SketchEntity, StartAngle, Angle, Axis, Center) ?? false;
        }
    }
}
