/*
 * Revolve feature that intersects the previous Brep with the revolved sketch. It has no color of
 * its own, so it is drawn in RevolveBoolean's green. Angles are in radians, the short form starts
 * at 0, and the third constructor takes the axis from a line in another sketch.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls {
    public class RevolveIntersect<T> : RevolveBoolean<T> where T: Entity {
        protected override string ElementName => "RevolveIntersect";

        public RevolveIntersect() : base() { }

        public RevolveIntersect(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double deltaAngleInRad, Vector3D axis, Point3D center) :
            base(previous, sketchEntity, startAngleInRad, deltaAngleInRad, axis, center) {

        }

        public RevolveIntersect(FeatureBase previous, SketchEntity sketchEntity, double angleInRad, Vector3D axis, Point3D center) :
            base(previous, sketchEntity, angleInRad, axis, center) {

        }

        public RevolveIntersect(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double angleInRad, SketchEntity axisSketchEntity, int axisSketchIndex) :
            base(previous, sketchEntity, startAngleInRad, angleInRad, axisSketchEntity, axisSketchIndex) {

        }

        protected override bool RevolveMethod(T parentBody) {
            // A parent that is null or not a Brep gives false, and the previous body is then not
            // passed on.
            return (parentBody as Brep)?.RevolveIntersect(SketchEntity, StartAngle, Angle, Axis, Center) ?? false;
        }
    }
}
