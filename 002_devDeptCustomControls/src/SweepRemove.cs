using devDept.Eyeshot.Entities;
using System.Drawing;

namespace devDept.CustomControls {
    /// <summary>
    /// Drawn in red and keeps the previous feature; the sweep itself comes from Sweep.
    /// </summary>
    public class SweepRemove<T> : Sweep<T> where T : Entity {
        protected override string ElementName => "SweepRemove";
        protected override Color VisualRepresentationColor => Color.Red;

        public SweepRemove() : base() { }
        public SweepRemove(FeatureBase prevFeature, SketchEntity sketchEntity, SketchEntity rail, double sweepTolerance, double curveGap) :
            base(sketchEntity, rail, sweepTolerance, curveGap) {
                // Stores the previous feature, which the base constructor sets to null.
                this.prevFeature = prevFeature;
        }

        protected override void UseSweepResult(T parentBody, T sweepedBrep) {
            // The parent body less the swept one is the result; a parent that is not a Brep gives none.
            Result = Brep.Difference(parentBody as Brep, sweepedBrep as Brep)?[0] as T;
        }
    }
}
