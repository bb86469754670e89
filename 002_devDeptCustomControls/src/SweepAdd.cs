using devDept.Eyeshot.Entities;
using System.Drawing;

namespace devDept.CustomControls {
    /// <summary>
    /// Carries the previous feature; the sweep itself comes from Sweep.
    /// </summary>
    public class SweepAdd<T> : Sweep<T> where T : Entity {
        protected override string ElementName => "SweepAdd";
        protected override Color VisualRepresentationColor => Color.Green;

        public SweepAdd() : base() { }
        public SweepAdd(FeatureBase prevFeature, SketchEntity sketchEntity, SketchEntity rail, double sweepTolerance, double curveGap) :
            base(sketchEntity, rail, sweepTolerance, curveGap) {
                // Stores the previous feature, which the base constructor sets to null.
                this.prevFeature = prevFeature;
        }

        protected override void UseSweepResult(T parentBody, T sweepedBrep) {
            // The parent body combined with the swept one is the result; a parent that is not a Brep gives none.
            Result = Brep.Add(parentBody as Brep, sweepedBrep as Brep)?[0] as T;
        }
    }
}
