/*
 * Extrude feature that cuts the extruded sketch out of the previous Brep and is drawn red. Unlike
 * the add and intersect variants, it can also be built from a single signed amount.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using System.Linq;

namespace devDept.CustomControls {
    public class ExtrudeRemove<T>: ExtrudeBoolean<T> where T: Entity {
        protected override string ElementName => "ExtrudeRemove";
        protected override Color VisualRepresentationColor => Color.Red;

        /// <summary>
        /// This is the same mirroring as the intersect variant: with preprocessing on, Amount (0,
        /// 10) becomes (-10, 0), so a positive depth lies on the negative side of the sketch
        /// normal.
        /// </summary>
        protected override Interval ActualAmountInternal => new Interval(Math.Min(-this.Amount.High, this.Amount.Low),
                                                                         Math.Max(-this.Amount.High, this.Amount.Low));

        public ExtrudeRemove() : base() { }
        public ExtrudeRemove(FeatureBase previous, SketchEntity sketchEntity, Interval amount, bool preprocessAmount = false) :
            base(previous, sketchEntity, amount, preprocessAmount) {
        }
        /// <summary>
        /// A positive amount becomes (0, amount) and anything else becomes (amount, 0), as in
        /// Extrude.
        /// </summary>
        public ExtrudeRemove(FeatureBase previous, SketchEntity sketchEntity, double amount, bool preprocessAmount = false) :
            base(previous, sketchEntity, amount, preprocessAmount) {
        }

        protected override bool ExtrusionMethod(T parentBody) {
            // A parent that is null or not a Brep gives false, so no result is set.
            return (parentBody as Brep)?.ExtrudeRemove(SketchEntity, ActualAmount) ?? false;
        }
    }
}
