/*
 * Builds a solid or mesh by extruding a sketch region, and saves or loads those settings as XML.
 * The extrusion is held either as a direction vector or as a range along the sketch normal.
 * Setting one clears the other, so exactly one of them drives GetResult and the XML output.
 * ExecuteInternal stores a fresh body built by GetResult, and GetVisualReferenceInternal rebuilds
 * that same body for display once a result exists. The XML pair writes and reads the vector or
 * range, plus the preprocessing flag.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Xml;

namespace devDept.CustomControls {
    public class Extrude<T>:
        SketchFeature<T> where T : Entity {

        private const string EXTRUDE_AMOUNT_ELEMENT = "Amount";
        private const string PREPROCESSED_ATTRIBUTE = "preprocessed";
        /// <summary>
        /// Direction and length of the extrusion; when it is not null it takes precedence over the
        /// range, both in GetResult and when saving.
        /// </summary>
        private Vector3D _distance;
        private Interval _amount;
        protected override string ElementName => "Extrude";

        public Vector3D Distance {
            get => this._distance;
            set {
                this._distance = value;
                // Clearing the range keeps Distance as the only extrusion setting.
                this._amount = default;
            }
        }
        public Interval Amount {
            get => this._amount;
            set {
                _amount = value;
                // Nulling the vector makes GetResult and saving fall back to the range.
                _distance = null;
            }
        }

        /// <summary>
        /// Example with Amount (-5, 0): with preprocessing on, ActualAmountInternal gives (0, 5);
        /// with it off, the range (-5, 0) is used as stored.
        /// </summary>
        protected Interval ActualAmount => this.PreprocessAmount ? ActualAmountInternal : this.Amount;
        /// <summary>
        /// Negates the low end and orders the pair so that Low ≤ High: (0, 10) stays (0, 10), (2,
        /// 10) becomes (-2, 10), and (-5, 0) becomes (0, 5). Subclasses override this to mirror the
        /// range the other way.
        /// </summary>
        protected virtual Interval ActualAmountInternal => new Interval(Math.Min(-this.Amount.Low, this.Amount.High), 
                                                                        Math.Max(-this.Amount.Low, this.Amount.High));

        public bool PreprocessAmount { get; private set; } = false;

        public Extrude() : base() { }

        public Extrude(SketchEntity sketchEntity, double amount, bool preprocessAmount = false) : base(null, sketchEntity) {
            // A positive amount extrudes from 0 up to it, and zero or a negative amount from it up
            // to 0: 10 gives (0, 10), -3 gives (-3, 0) and 0 gives (0, 0).
            Amount = amount > 0 ? new Interval(0, amount) : new Interval(amount, 0);
            PreprocessAmount = preprocessAmount;
        }
        public Extrude(SketchEntity sketchEntity, Interval amount, bool preprocessAmount = false) : base(null, sketchEntity) {
            Amount = amount;
            PreprocessAmount = preprocessAmount;
        }

        public Extrude(SketchEntity sketchEntity, Vector3D distance, bool preprocessAmount = false) : base(null, sketchEntity) {
            Distance = distance;
            PreprocessAmount = preprocessAmount;
        }

        protected override bool ExecuteInternal(T previousResult) {
            // The previous body is not used, since the extrusion is a new body, and the method
            // reports success in every case.
            this.Result = GetResult();
            return true;
        }

        /// <summary>
        /// Builds the extruded body from the sketch's region: along Distance when it is set, otherwise over
        /// ActualAmount along the sketch normal. T = Brep gives a solid, T = Mesh a mesh.
        /// </summary>
        protected T GetResult() {
            // The region is rebuilt from the sketch on every call, so later sketch edits show up
            // in the next result.
            var region = SketchEntity.ConvertToRegion();
            Entity body;
            if (typeof(T) == typeof(Mesh))
                body = _distance != null ? region.ExtrudeAsMesh(_distance, MESH_TOLERANCE, MESH_NATURE) : region.ExtrudeAsMesh(ActualAmount, MESH_TOLERANCE, MESH_NATURE);
            else
                body = _distance != null ? region.ExtrudeAsBrep(_distance) : region.ExtrudeAsBrep(ActualAmount);
            // A body whose type is not T comes out as null.
            return body as T;
        }

        protected override Entity[] GetVisualReferenceInternal() {
            var reference = new Entity[0];
            // Before the feature has run there is nothing to show, so an empty array is returned;
            // afterwards a new body is built rather than handing out Result itself.
            if (Result != null) {
                reference = new Entity[] { GetResult() };
            }
            return reference;
        }

        public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement extrude, string outputFolder) {
            // The base writes the shared feature content first, and the extrude-specific child and
            // attribute are then added to the same element.
            base.AsXmlElementInternal(doc, sketches, ref extrude, outputFolder);
            if (this._distance != null) {
                var dist = XmlElementVector3D(doc, DISTANCE_ELEMENT, this._distance);
                extrude.AppendChild(dist);
            } else {
                var amount = XmlElementInterval(doc, EXTRUDE_AMOUNT_ELEMENT, this._amount);
                extrude.AppendChild(amount);
            }
            var preprocessed = doc.CreateAttribute(PREPROCESSED_ATTRIBUTE);
            // bool.ToString writes "True" or "False", which bool.Parse reads back on load.
            preprocessed.Value = this.PreprocessAmount.ToString();
            extrude.Attributes.Append(preprocessed);
        }

        protected override void FromXmlElementInternal(XmlElement element, string inputFolder,
                                                       Dictionary<string, SketchEntity> rootSketchEntityById,
                                                       Dictionary<string, Feature<T>> featureById,
                                                       Dictionary<Feature<T>, SketchEntity> sketchByFeature,
                                                       List<SketchEntity> sketchEntities) {
            // Only the first Sketch child is passed to the base, which reads the sketch reference
            // from it.
            base.FromXmlElementInternal((XmlElement)element.GetElementsByTagName(SKETCH_ELEMENT)[0], inputFolder,
                                        rootSketchEntityById, featureById, sketchByFeature, sketchEntities);

            // The XmlNodeList indexer returns null when no element matches; the next check relies
            // on this to choose between the vector and the range.
            XmlElement dist = (XmlElement)element.GetElementsByTagName(DISTANCE_ELEMENT)[0];

            if (dist != null) {
                this.Distance = FromXmlElementVector3D(dist);
            } else {
                XmlElement amount = (XmlElement)element.GetElementsByTagName(EXTRUDE_AMOUNT_ELEMENT)[0];
                this.Amount = FromXmlElementInterval(amount);
            }

            var preprocessed = element.Attributes[PREPROCESSED_ATTRIBUTE];
            // Files without the attribute load with preprocessing off.
            this.PreprocessAmount = preprocessed != null && bool.Parse(preprocessed.Value);
        }
    }
}
