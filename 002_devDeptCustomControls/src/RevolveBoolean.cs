/*
 * Base for revolves that change the previous feature's body. ExecuteInternal refreshes the axis
 * and runs the subclass's Brep operation on the previous body; on success it passes that same
 * object on as Result. Subclasses supply the element name, and the green color is kept unless a
 * subclass overrides it.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Drawing;

namespace devDept.CustomControls {
    public abstract class RevolveBoolean<T> : Revolve<T> where T : Entity {
        protected override string ElementName => "RevolveBool";
        protected override Color VisualRepresentationColor => Color.Green;
        protected abstract bool RevolveMethod(T parentBody);
        public RevolveBoolean() : base() { }
        public RevolveBoolean(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double angleInRad, Vector3D axis, Point3D center) :
            base(sketchEntity, startAngleInRad, angleInRad, axis, center) {
            // Links the feature to the one whose body it will modify.
            this.prevFeature = previous;
            this.SketchEntity = sketchEntity;
        }

        public RevolveBoolean(FeatureBase previous, SketchEntity sketchEntity, double angleInRad, Vector3D axis, Point3D center) :
            this(previous, sketchEntity, 0, angleInRad, axis, center) {

        }
        public RevolveBoolean(FeatureBase previous, SketchEntity sketchEntity, double startAngleInRad, double angleInRad, SketchEntity axisSketchEntity, int axisSketchIndex) :
            base(sketchEntity, startAngleInRad, angleInRad, axisSketchEntity, axisSketchIndex) {
            this.prevFeature = previous;
            this.SketchEntity = sketchEntity;
        }

        protected override bool ExecuteInternal(T previousResult) {
            // RevolveMethod reads Axis and Center directly rather than through GetResult, so the
            // sketch-line axis must be copied in here first.
            UpdateAxisCenter();
            // There is no check on T here; a Mesh parent fails inside the Brep cast in
            // RevolveMethod.
            if (!this.RevolveMethod(previousResult))
                return false;

            this.Result = previousResult;
            return true;
        }
    }
}
