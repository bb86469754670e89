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

        protected override void UseSweepResult(T parentBody, T sweepedBrep) {
            // The overlap of the parent body and the swept one is the result; a parent that is not a Brep gives none.
            Result = Brep.Intersection(parentBody as Brep, sweepedBrep as Brep)?[0] as T;
        }
    }
}
