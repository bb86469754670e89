/*
 * Revolve variant that also carries an offset amount, which it writes to and reads from the same
 * XML element as the other revolve settings. Building the body is inherited unchanged from
 * Revolve, and GetResult does not read the offset.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace devDept.CustomControls {
    public class RevolveThin<T> : Revolve<T> where T : Entity {
        /// <summary>
        /// Kept in a field rather than a property; both constructors set it after the base has
        /// stored the sketch and angles.
        /// </summary>
        protected double offsetAmount;

        protected override string ElementName => "RevolveThin";

        public RevolveThin() : base() { 
            
        }

        public RevolveThin(SketchEntity sketchEntity, double offsetAmount, double angleInRad, Vector3D axis, Point3D center) :
            base(sketchEntity, angleInRad, axis, center) {
            this.offsetAmount = offsetAmount;
        }

        /// <summary>
        /// Without a center, the revolve is about an axis through the origin.
        /// </summary>
        public RevolveThin(SketchEntity sketchEntity, double offsetAmount, double angleInRad, Vector3D axis) :
            base(sketchEntity, angleInRad, axis) {
            this.offsetAmount = offsetAmount;
        }
        public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement revolve, string outputFolder) {
            base.AsXmlElementInternal(doc, sketches, ref revolve, outputFolder);

            var amount = doc.CreateAttribute(AMOUNT_ATTRIBUTE);
            // Written with the invariant culture, so ParseNumber reads it back the same way under
            // any culture.
            amount.Value = this.offsetAmount.ToString(CultureInfo.InvariantCulture);
            revolve.Attributes.Append(amount);
        }

        protected override void FromXmlElementInternal(XmlElement element, string inputFolder,
                                                       Dictionary<string, SketchEntity> rootSketchEntityById,
                                                       Dictionary<string, Feature<T>> featureById,
                                                       Dictionary<Feature<T>, SketchEntity> sketchByFeature,
                                                       List<SketchEntity> sketchEntities) {
            // The whole element is passed on because Revolve's override picks out the Sketch child
            // itself; passing only that child would make it look for the sketch inside the sketch.
            base.FromXmlElementInternal(element, inputFolder, rootSketchEntityById,
                        featureById, sketchByFeature, sketchEntities);

            this.offsetAmount = ParseNumber(element.GetAttribute(AMOUNT_ATTRIBUTE));
        }

    }
}
