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
    }
}
