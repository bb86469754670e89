using devDept.Eyeshot.Entities;

namespace devDept.CustomControls {
    /// <summary>
    /// Keeps the previous feature; the sweep itself comes from Sweep.
    /// </summary>
    public class SweepIntersect<T> : Sweep<T> where T: Entity {
        protected override string ElementName => "SweepIntersect";

        public SweepIntersect() : base() { }
        public SweepIntersect(FeatureBase prevFeature, SketchEntity sketchEntity, SketchEntity rail, double sweepTolerance, double curveGap) :
            base(sketchEntity, rail, sweepTolerance, curveGap) {
                // Stores the previous feature, which the base constructor sets to null.
                this.prevFeature = prevFeature;
        }
    }
}
