/*
 * Extrude feature that joins the extruded sketch onto the previous Brep, using the range as
 * ActualAmount gives it. It is drawn green and takes no direction vector.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Drawing;

namespace devDept.CustomControls {
    public class ExtrudeAdd<T> : ExtrudeBoolean<T> where T : Entity {
        protected override string ElementName => "ExtrudeAdd";
        protected override Color VisualRepresentationColor => Color.Green;

        public ExtrudeAdd() : base() { }
        public ExtrudeAdd(FeatureBase previous, SketchEntity sketchEntity, Interval amount, bool preprocessAmount = false) :
            base(previous, sketchEntity, amount, preprocessAmount) {

        }

        protected override bool ExtrusionMethod(T parentBody) {
            // A parent that is null or not a Brep gives false, which makes ExecuteInternal fail.
            return (parentBody as Brep)?.ExtrudeAdd(SketchEntity, ActualAmount) ?? false;
        }
    }
}
