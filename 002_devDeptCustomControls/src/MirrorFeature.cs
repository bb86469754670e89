using System;
using System.Collections.Generic;
using System.Xml;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;

namespace devDept.CustomControls {
    /// <summary>
    /// Feature that mirrors the previous body about a plane.
    /// </summary>
    public class MirrorFeature<T> : Feature<T> where T : Entity {
        #region Properties
        protected override string ElementName => "Mirror";

        /// <summary>
        /// Get or set the mirror plane
        /// </summary>
        public Plane Plane { get; set; }        
        #endregion

        #region Constructors
        /// <summary>
        /// Create an empty mirror feature
        /// </summary>
        public MirrorFeature() : base(null){
        }

        /// <summary>
        /// Create a mirror feature that mirrors the previous body about a mirror plane
        /// </summary>
        /// <param name="mirror">Mirror plane</param>
        /// <param name="previous">Feature executed previously</param>
        public MirrorFeature(FeatureBase previous, Plane mirror) : base(previous) {
            this.Plane = mirror;
        }
        #endregion

        #region Methods
        public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException) {
            // The previous body (or the given one), mirrored about the plane, becomes the result.
            T previousResult = currentBody == null ? GetPreviousResult() : (T)currentBody.Clone();
            if (previousResult == null || this.Plane == null)
                return false;

            previousResult.TransformBy(new Mirror(this.Plane));
            this.Result = previousResult;
            return true;
        }

        protected override Entity[] GetVisualReferenceInternal() {
            if (typeof(T) != typeof(Brep))
                return Array.Empty<Entity>();

            Brep sourceBody = GetPreviousResult() as Brep;
            if (sourceBody != null) {
                // GetPreviousResult returns a copy, so transforming it leaves the previous
                // feature's body as it is.
                Transformation mt = new Mirror(this.Plane);
                sourceBody.TransformBy(mt);
                // The arrow starts 90 units behind the plane along its normal and points along
                // that normal, showing which way the plane faces; its sizes are fixed and do not
                // scale with the body.
                Mesh arrow = Mesh.CreateArrow(this.Plane.Origin - 90.0 * this.Plane.AxisZ, Plane.AxisZ, 10.0, 65.0, 15.0, 20.0, 30, Mesh.natureType.RichSmooth, Mesh.edgeStyleType.None);
                return new Entity[] { sourceBody, arrow };
            }
            else
                return Array.Empty<Entity>();
        }

        public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement mirror, string outputFolder) {
            XmlElement plane = XmlElementPlane(doc, PLANE_ELEMENT, Plane);
            mirror.AppendChild(plane);
        }

        protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities) {
            // Expects a plane element to be present. If none is found, a null element is passed to
            // FromXmlElementPlane.
            this.Plane = FromXmlElementPlane((XmlElement)element.GetElementsByTagName(PLANE_ELEMENT)[0]);
        }
        #endregion
    }
}
