/*
 * Cuts a Brep body with the plane of a referenced PlaneFeature, reversing a clone of that plane
 * when Flip is set, and stores the cut body as Result. Execute returns false and leaves Result
 * alone when the body is not a Brep, the plane is missing or the cut fails. The preview is a
 * rectangle on that plane, sized from the previous body's bounding box.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Xml;

namespace devDept.CustomControls
{
    public class CutByPlane<T> : Feature<T> where T : Entity 
    {
        #region Constants
        /// <summary>
        /// FromXmlElementInternal looks up the reference child element by this same tag, so writing
        /// and reading must share it.
        /// </summary>
        private const string PLANE_FEATURE_ATTRIBUTE = "PlaneFeature";
        private const string FLIP_ATTRIBUTE = "flip";
        #endregion

        #region Properties
        protected override string ElementName => "CutByPlane";
        #endregion

        #region public Fields
        public PlaneFeature<T> PlaneFeature { get; set; }
        public bool Flip { get; set; }
        #endregion

        #region public Constructors
        /// <summary>
        /// Leaves PlaneFeature null, so Execute returns false until one is assigned, for example by
        /// FromXmlElementInternal.
        /// </summary>
        public CutByPlane() : base(null)
        {
        }

        public CutByPlane(FeatureBase previous, PlaneFeature<T> pf, bool flip) : base(previous)
        {
            PlaneFeature = pf;
            Flip = flip;
        }

        #endregion

        #region Methods

        public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException)
        {
            // The previous body (or the given one) is cut by the plane feature's plane; Flip keeps
            // the other side. The cut body becomes the result.
            T previousResult = currentBody == null ? GetPreviousResult() : (T)currentBody.Clone();
            Brep brep = previousResult as Brep;
            if (brep == null || PlaneFeature?.Plane == null)
                return false;

            // Cloned so that flipping leaves the PlaneFeature's own plane unchanged; the preview
            // also reads that plane.
            Plane plane = (Plane)PlaneFeature.Plane.Clone();
            if (Flip)
                plane.Flip();

            if (!brep.CutBy(plane))
                return false;

            Result = previousResult;
            return true;
        }

        protected override Entity[] GetVisualReferenceInternal()
        {
            if (typeof(T) != typeof(Brep))
                return Array.Empty<Entity>();

            Brep brep = GetPreviousResult() as Brep;
            if (brep != null)
            {
                // Regenerated so that the bounding box values used below match the body's current
                // geometry.
                brep.Regen(0.1);

                Plane plane = PlaneFeature.Plane;

                // The box centre, projected onto the plane, centres the quad. A box from (0,0,0)
                // to (10,4,2) on the world XY plane gives p = (5,2), width 10 and height 4, so the
                // quad spans 0..10 by 0..4.
                Point2D p = plane.Project(Point3D.MidPoint(brep.BoxMin, brep.BoxMax));
                double width = brep.BoxSize.X;
                double height = brep.BoxSize.Y;
                return new Entity[] { new Quad(plane, p.X - (.5 * width), p.Y - (.5 * height), width, height) };
            }
            else
                return Array.Empty<Entity>();
        }

        public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement cutByPlane, string outputFolder)
        {
            XmlElement previousCutFeature = XmlElementPrevious(doc, PLANE_FEATURE_ATTRIBUTE, PlaneFeature);

            cutByPlane.AppendChild(previousCutFeature);

            XmlAttribute flipAttribute = doc.CreateAttribute(FLIP_ATTRIBUTE);
            flipAttribute.Value = Flip ? TRUE : FALSE;

            cutByPlane.Attributes.Append(flipAttribute);
        }

        protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
        {
            // The referenced plane feature's id is on the child element AsXmlElementInternal wrote;
            // that feature must already be in featureById when this element is read.
            PlaneFeature = (PlaneFeature<T>)featureById[((XmlElement)element.GetElementsByTagName(PLANE_FEATURE_ATTRIBUTE)[0]).GetAttribute(ID_ATTRIBUTE)];
            // A missing attribute reads as an empty string, so it gives false, as does any value
            // other than TRUE.
            Flip = element.GetAttribute(FLIP_ATTRIBUTE) == TRUE;
        }

        #endregion
    }
}
