/*
 * Extrude feature that intersects the previous Brep with the extruded sketch. It keeps the
 * inherited display color and mirrors the range toward the negative side.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;

namespace devDept.CustomControls {
    public class ExtrudeIntersect<T> : ExtrudeBoolean<T> where T: Entity {
        protected override string ElementName => "ExtrudeIntersect";

        /// <summary>
        /// Negates the high end and orders the pair: Amount (0, 10) gives (-10, 0), and (-5, 0)
        /// stays (-5, 0).
        /// </summary>
        protected override Interval ActualAmountInternal => new Interval(Math.Min(-this.Amount.High, this.Amount.Low), 
                                                    Math.Max(-this.Amount.High, this.Amount.Low));

        public ExtrudeIntersect() : base() { }

        public ExtrudeIntersect(FeatureBase previous, SketchEntity sketchEntity, Interval amount, bool preprocessAmount = false) :
            base(previous, sketchEntity, amount, preprocessAmount) {

        }

        protected override bool ExtrusionMethod(T parentBody) {
            // A parent that is null or not a Brep gives false.
            return (parentBody as Brep)?.ExtrudeIntersect(SketchEntity, ActualAmount) ?? false;
        }
    }
}
