/*
 * Builds a solid or mesh by sweeping a sketch region along the curves of another sketch, the rail,
 * and saves or loads the sweep settings as XML. ExecuteInternal builds the swept body with
 * CreateBaseResult, then hands it together with the previous body to UseSweepResult. Here
 * UseSweepResult simply takes the swept body, and combining subclasses override it. The display
 * reference is the swept body on its own, rebuilt on each request.
 */
using devDept.Eyeshot.Entities;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace devDept.CustomControls {
    public class Sweep<T> : SketchFeature<T> where T : Entity {
        private const string RAIL_ELEMENT = "Rail";
        private const string TOL_ATTRIBUTE = "tolerance";
        private const string GAP_ATTRIBUTE = "gap";

        protected override string ElementName => "Sweep";
        /// <summary>
        /// Sketch whose curve list is the path; a null or empty one makes the sweep fail.
        /// </summary>
        public SketchEntity Rail { get; set; }
        /// <summary>
        /// Passed to the sweep call as its tolerance.
        /// </summary>
        public double Tolerance { get; set; }
        public double CurveGap { get; set; }

        public Sweep() : base() { }

        public Sweep(SketchEntity sketchEntity, SketchEntity rail, double sweepTolerance, double curveGap) :
             base(null, sketchEntity) {
            this.Rail = rail;
            Tolerance = sweepTolerance;
            CurveGap = curveGap;
        }

        protected override bool ExecuteInternal(T previousResult) {
            // Without a swept body nothing is built, and Result is not assigned.
            if (!CreateBaseResult(out var sweepedBrep))
                return false;

            // The swept body is made first in every case, so subclasses only decide how it
            // combines with the previous body.
            UseSweepResult(previousResult, sweepedBrep);

            return true;
        }

        /// <summary>
        /// Subclasses replace this to combine parentBody with the swept body; the base ignores the
        /// parent.
        /// </summary>
        protected virtual void UseSweepResult(T parentBody, T sweepedBrep) {
            Result = sweepedBrep;
        }

        /// <summary>
        /// Sweeps the sketch's region along the rail's curves joined in order; false when the rail has no
        /// curve or the sweep gives no body. T = Brep gives a solid, T = Mesh a mesh.
        /// </summary>
        protected bool CreateBaseResult(out T result) {
            result = null;
            // The null-conditional turns a missing rail into the same failure as an empty curve
            // list.
            var railCurves = Rail?.CurveList;
            if (railCurves == null || railCurves.Count == 0)
                return false;

            // A single curve is used as it is; several are joined in list order into one composite
            // path.
            ICurve rail = railCurves.Count == 1 ? railCurves[0] : new CompositeCurve(railCurves);
            var region = SketchEntity.ConvertToRegion();
            Entity body = typeof(T) == typeof(Mesh)
                ? (Entity)region.SweepAsMesh(rail, Tolerance, MESH_NATURE)
                : region.SweepAsBrep(rail, Tolerance);
            // A body whose type is not T becomes null, which reports failure.
            result = body as T;
            return result != null;
        }

        protected override Entity[] GetVisualReferenceInternal() {
            if (Result != null) {
                // Shows only the swept tool body, not the combined result that the subclasses
                // produce.
                return this.CreateBaseResult(out var result) ? new Entity[] { result } : new Entity[0];
            }
            return new Entity[0];
        }

        public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement sweep, string outputFolder) {
            base.AsXmlElementInternal(doc, sketches, ref sweep, outputFolder);

            var railElem = doc.CreateElement(RAIL_ELEMENT);
            var id = doc.CreateAttribute(ID_ATTRIBUTE);
            // The rail's id is read without a check, so the rail sketch must already have a save
            // id when this runs.
            id.Value = DesignHistory.SketchesBySaveId[Rail];

            var tol = doc.CreateAttribute(TOL_ATTRIBUTE);
            tol.Value = Tolerance.ToString(CultureInfo.InvariantCulture);

            var gap = doc.CreateAttribute(GAP_ATTRIBUTE);
            gap.Value = CurveGap.ToString(CultureInfo.InvariantCulture);

            // The id goes on a Rail child element, while tolerance and gap are attributes of the
            // sweep element itself.
            railElem.Attributes.Append(id);
            sweep.Attributes.Append(tol);
            sweep.Attributes.Append(gap);
            sweep.AppendChild(railElem);
        }


        protected override void FromXmlElementInternal(XmlElement element, string inputFolder,
                                     Dictionary<string, SketchEntity> rootSketchEntityById,
                                     Dictionary<string, Feature<T>> featureById,
                                     Dictionary<Feature<T>, SketchEntity> sketchByFeature,
                                     List<SketchEntity> sketchEntities) {
            // Only the first Sketch child is passed to the base, for the profile sketch.
            base.FromXmlElementInternal((XmlElement)element.GetElementsByTagName(SKETCH_ELEMENT)[0], inputFolder,
                                        rootSketchEntityById, featureById, sketchByFeature, sketchEntities);
            var rail = (XmlElement)element.GetElementsByTagName(RAIL_ELEMENT)[0];

            string id = rail.GetAttribute(ID_ATTRIBUTE);
            // A rail that is a root sketch is found by its own id; otherwise the id names a
            // feature, and the rail is that feature's sketch.
            if (rootSketchEntityById.ContainsKey(id)) {
                Rail = rootSketchEntityById[id];
            } else {
                Rail = sketchByFeature[featureById[id]];
            }

            // Tolerance and gap are parsed with the invariant culture, matching how they are
            // written; older files written with the current culture are still accepted.
            this.Tolerance = ParseNumber(element.GetAttribute(TOL_ATTRIBUTE));
            this.CurveGap = ParseNumber(element.GetAttribute(GAP_ATTRIBUTE));
        }
    }
}
