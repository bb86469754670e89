/*
 * Holds the parameters of a patterned extrusion, runs it and serializes it, leaving the actual
 * Brep operation to subclasses. Both layouts share one set of public fields, with NaN and -1
 * marking unset values. Each constructor fills only its own layout's fields and sets PatternType,
 * which ExtrudeAddPattern and ExtrudeRemovePattern switch on. ExecuteInternal passes the previous
 * body to Extrude and keeps the same object as Result. Saving writes each field only when it is
 * set, always adding PatternType, and loading reads back only what is present, so unset fields
 * keep their markers across a round trip.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace devDept.CustomControls
{
    #region Enum
    /// <summary>
    /// Chooses which group of pattern fields Extrude uses; Rectangular is the zero value, so a
    /// parameterless instance is Rectangular until it is loaded.
    /// </summary>
    public enum extrudePatternType
    {
        Rectangular,
        Circular
    }
    #endregion

    public abstract class ExtrudePattern<T> : Extrude<T> where T : Entity
    {
        #region Constants

        /// <summary>
        /// These tags and attribute names form the saved format. Reading looks them up by the same
        /// strings, so renaming one makes files saved earlier lose that value.
        /// </summary>
        private const string PATTERN_PLANE_ELEMENT = "Plane";

        private const string SPACING_X_ATTRIBUTE = "SpacingX";
        private const string SPACING_Y_ATTRIBUTE = "SpacingY";
        private const string NUMBER_X_ATTRIBUTE = "NumberX";
        private const string NUMBER_Y_ATTRIBUTE = "NumberY";

        private const string DRAFT_ANGLE_ATTRIBUTE = "DraftAngleRed";
        private const string NUMBER_ATTRIBUTE = "Number";

        private const string PATTERN_ATTRIBUTE = "Pattern";

        #endregion

        #region Properties
        protected override string ElementName => "ExtrudePattern";
        #endregion

        #region public Fields
        /// <summary>
        /// Rectangular layout uses PatternPlane plus a spacing and a count per direction; these
        /// stay null or unset for circular instances.
        /// </summary>
        public Plane PatternPlane;
        /// <summary>
        /// NaN marks an unset spacing; both spacings are saved and loaded only together.
        /// </summary>
        public double SpacingX = double.NaN;
        public double SpacingY = double.NaN;
        /// <summary>
        /// -1 marks an unset count; as with the spacings, both counts are written only when neither
        /// is -1.
        /// </summary>
        public int NumberX = -1;
        public int NumberY = -1;
        /// <summary>
        /// Used by both layouts. It defaults to 0, not NaN, so it is saved even when no constructor
        /// set it.
        /// </summary>
        public double AngleInRad;

        /// <summary>
        /// Circular layout fields; every circular constructor sets the draft angle, to 0.0 when
        /// none is given.
        /// </summary>
        public double DraftAngleInRad = double.NaN;
        /// <summary>
        /// Axis and Center stay null for rectangular instances, which is how saving skips them.
        /// </summary>
        public Vector3D Axis;
        public Point3D Center;
        public int Number = -1;

        /// <summary>
        /// Set by every non-default constructor and restored from the Pattern attribute on load.
        /// </summary>
        public extrudePatternType PatternType;
        #endregion

        #region Protected Constructors

        public ExtrudePattern()
        { 
        }

        /// <summary>
        /// Runs after the base constructor, so SketchEntity and Amount end up as the arguments
        /// passed, whatever the base assigned.
        /// </summary>
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, Plane patternPlane, double angleInRad, double spacingX, double spacingY, int numberX, int numberY, bool preprocessAmount = false) : base(sketchEntity, amount, preprocessAmount)
        {
            this.prevFeature = previous;
            this.SketchEntity = sketchEntity;
            this.Amount = amount;
            this.PatternPlane = patternPlane;
            this.SpacingX = spacingX;
            this.SpacingY = spacingY;
            this.NumberX = numberX;
            this.NumberY = numberY;
            this.AngleInRad = angleInRad;
            this.PatternType = extrudePatternType.Rectangular;
        }
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, Plane patternPlane, double angleInRad, double spacingX, double spacingY, int numberX, int numberY, bool preprocessAmount = false) : base(sketchEntity, amount, preprocessAmount)
        {
            this.prevFeature = previous;
            this.SketchEntity = sketchEntity;
            // A single amount becomes an Interval from zero: 12 gives [0,12] and -3 gives [-3,0].
            // An amount of 0 falls to the else branch, giving [0,0].
            this.Amount = amount > 0 ? new Interval(0, amount) : new Interval(amount, 0);            
            this.PatternPlane = patternPlane;            
            this.SpacingX = spacingX;
            this.SpacingY = spacingY;
            this.NumberX = numberX;
            this.NumberY = numberY;
            this.AngleInRad = angleInRad;
            this.PatternType = extrudePatternType.Rectangular;
        }
        /// <summary>
        /// Circular layout; PatternPlane, the spacings and the X/Y counts keep their unset markers.
        /// </summary>
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, double draftAngleInRad, Vector3D axis, Point3D center, double angleInRad, int number, bool preprocessAmount = false) : base(sketchEntity, amount, preprocessAmount)
        {
            this.prevFeature = previous;
            this.SketchEntity = sketchEntity;
            this.Amount = amount;           
            this.DraftAngleInRad = draftAngleInRad;
            this.Axis = axis;
            this.Center = center;
            this.AngleInRad = angleInRad;
            this.Number = number;
            this.PatternType = extrudePatternType.Circular;
        }
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, double draftAngleInRad, Vector3D axis, Point3D center, double angleInRad, int number, bool preprocessAmount = false) : base(sketchEntity, amount, preprocessAmount)
        {
            this.prevFeature = previous;
            this.SketchEntity = sketchEntity;
            this.Amount = amount > 0 ? new Interval(0, amount) : new Interval(amount, 0);            
            this.DraftAngleInRad = draftAngleInRad;
            this.Axis = axis;
            this.Center = center;
            this.AngleInRad = angleInRad;
            this.Number = number;
            this.PatternType = extrudePatternType.Circular;
        }
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, Vector3D axis, Point3D center, double angleInRadians, int number, bool preprocessAmount = false) : this(previous, sketchEntity, amount, 0.0, axis, center, angleInRadians, number, preprocessAmount)
        {
        }
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, Vector3D axis, Point3D center, double angleInRadians, int number, bool preprocessAmount = false) : this(previous, sketchEntity, amount, 0.0, axis, center, angleInRadians, number, preprocessAmount)
        {
        }
        /// <summary>
        /// With no axis given, the sketch plane's Z axis is used, and a null sketchEntity throws
        /// while the chained arguments are evaluated.
        /// </summary>
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, Point3D center, double angleInRad, int number, bool preprocessAmount = false) : this(previous, sketchEntity, amount, 0.0, sketchEntity.Plane.AxisZ, center, angleInRad, number, preprocessAmount)
        {
        }
        protected ExtrudePattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, Point3D center, double angleInRad, int number, bool preprocessAmount = false) : this(previous, sketchEntity, amount, 0.0, sketchEntity.Plane.AxisZ, center, angleInRad, number, preprocessAmount)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Must change parentBody in place: ExecuteInternal stores that same object as Result and
        /// has no other way to receive a new body.
        /// </summary>
        protected abstract void Extrude(T parentBody);

        /// <summary>
        /// Returns true whatever Extrude did, including when a subclass skipped a non-Brep body.
        /// </summary>
        protected override Boolean ExecuteInternal(T previousResult)
        {
            Extrude(previousResult);
            Result = previousResult;

            return true;
        }

        // Serialization

        public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement extrude, string outputFolder)
        {
            // Base data is written first, and the pattern fields are then added to the same
            // element.
            base.AsXmlElementInternal(doc, sketches, ref extrude, outputFolder);

            if(PatternPlane != null)
            {
                XmlElement patternPlane = XmlElementPlane(doc, PATTERN_PLANE_ELEMENT, PatternPlane);
                extrude.AppendChild(patternPlane);
            }

            // AngleInRad defaults to 0, so this is written for every instance unless it was set to
            // NaN.
            if (!double.IsNaN(AngleInRad))
            {
                XmlAttribute angle = doc.CreateAttribute(ANGLE_ATTRIBUTE);
                // The invariant culture keeps '.' as the decimal separator on every machine: 0.5
                // is saved as "0.5", never "0,5".
                angle.Value = AngleInRad.ToString(CultureInfo.InvariantCulture);
                extrude.Attributes.Append(angle);
            }

            if(!double.IsNaN(SpacingX) && !double.IsNaN(SpacingY))
            {
                XmlAttribute spacingX = doc.CreateAttribute(SPACING_X_ATTRIBUTE);
                spacingX.Value = SpacingX.ToString(CultureInfo.InvariantCulture);
                XmlAttribute spacingY = doc.CreateAttribute(SPACING_Y_ATTRIBUTE);
                spacingY.Value = SpacingY.ToString(CultureInfo.InvariantCulture);

                extrude.Attributes.Append(spacingX);
                extrude.Attributes.Append(spacingY);
            }

            // Counts are written as a pair: NumberX = 3 with NumberY = -1 writes neither.
            if(NumberX != -1 && NumberY != -1)
            {
                XmlAttribute numberX = doc.CreateAttribute(NUMBER_X_ATTRIBUTE);
                numberX.Value = NumberX.ToString();
                XmlAttribute numberY = doc.CreateAttribute(NUMBER_Y_ATTRIBUTE);
                numberY.Value = NumberY.ToString();

                extrude.Attributes.Append(numberX);
                extrude.Attributes.Append(numberY);
            }

            if (!double.IsNaN(DraftAngleInRad))
            {
                XmlAttribute draftAngle = doc.CreateAttribute(DRAFT_ANGLE_ATTRIBUTE);
                draftAngle.Value = DraftAngleInRad.ToString(CultureInfo.InvariantCulture);
                extrude.Attributes.Append(draftAngle);
            }

            if (Axis != null)
            {
                XmlElement axis = XmlElementVector3D(doc, AXIS_ELEMENT, Axis);
                extrude.AppendChild(axis);
            }

            if(Center != null)
            {
                XmlElement center = XmlElementPoint3D(doc, CENTER_ELEMENT, Center);
                extrude.AppendChild(center);
            }

            if(Number != -1)
            {
                XmlAttribute number = doc.CreateAttribute(NUMBER_ATTRIBUTE);
                number.Value = Number.ToString();
                extrude.Attributes.Append(number);
            }

            // Always written, as the enum name such as "Circular", so loading can restore the
            // layout.
            XmlAttribute pattern = doc.CreateAttribute(PATTERN_ATTRIBUTE);
            pattern.Value = this.PatternType.ToString();
            extrude.Attributes.Append(pattern);
        }

        //Deserialization
        protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
        {
            // Base fields are read first, mirroring the save order.
            base.FromXmlElementInternal(element, inputFolder, rootSketchEntityById, featureById, sketchByFeature, sketchEntities);

            // XmlNodeList's indexer returns null when nothing matches, so a missing element leaves
            // PatternPlane null instead of throwing.
            XmlElement planeElement = (XmlElement)element.GetElementsByTagName(PATTERN_PLANE_ELEMENT)[0];
            if (planeElement != null)
            {
                this.PatternPlane = FromXmlElementPlane(planeElement);
            }

            // GetAttribute returns an empty string for a missing attribute, so absent values leave
            // the field at its current value.
            string angleItem = element.GetAttribute(ANGLE_ATTRIBUTE);
            if (!String.IsNullOrEmpty(angleItem))
            {
                // Values are parsed with the invariant culture, as they are written on save;
                // older files written with the current culture still load.
                this.AngleInRad = ParseNumber(angleItem);
            }

            string spacingXItem = element.GetAttribute(SPACING_X_ATTRIBUTE);
            string spacingYItem = element.GetAttribute(SPACING_Y_ATTRIBUTE);
            if (!String.IsNullOrEmpty(spacingXItem) && !String.IsNullOrEmpty(spacingYItem))
            {
                this.SpacingX = ParseNumber(spacingXItem);
                this.SpacingY = ParseNumber(spacingYItem);
            }

            string numberXItem = element.GetAttribute(NUMBER_X_ATTRIBUTE);
            string numberYItem = element.GetAttribute(NUMBER_Y_ATTRIBUTE);
            // Read only as a pair, matching how they are written; if either is missing, both keep
            // their current values.
            if (!String.IsNullOrEmpty(numberXItem) && !String.IsNullOrEmpty(numberYItem))
            {
                // int.Parse throws on text that is not a whole number, and the exception leaves
                // this method.
                this.NumberX = int.Parse(numberXItem);
                this.NumberY = int.Parse(numberYItem);
            }

            string draftAngleItem = element.GetAttribute(DRAFT_ANGLE_ATTRIBUTE);
            if (!String.IsNullOrEmpty(draftAngleItem))
            {
                this.DraftAngleInRad = ParseNumber(draftAngleItem);
            }

            // A missing axis element leaves Axis null, so a later save skips it again.
            XmlElement axisElement = (XmlElement)element.GetElementsByTagName(AXIS_ELEMENT)[0];
            if (axisElement != null)
            {
                this.Axis = FromXmlElementVector3D(axisElement);
            }

            XmlElement centerElement = (XmlElement)element.GetElementsByTagName(CENTER_ELEMENT)[0];
            if (centerElement != null)
            {
                this.Center = FromXmlElementPoint3D(centerElement);
            }

            string numberItem = element.GetAttribute(NUMBER_ATTRIBUTE);
            if (!String.IsNullOrEmpty(numberItem))
            {
                this.Number = int.Parse(numberItem);
            }

            string patternItem = element.GetAttribute(PATTERN_ATTRIBUTE);
            extrudePatternType patternType;
            // TryParse is case-sensitive here and also accepts numeric text: "Circular" or "1"
            // gives Circular, while a missing or unknown value keeps the current PatternType.
            if (Enum.TryParse(patternItem, out patternType))
            {
                this.PatternType = patternType;
            }
        }
        #endregion
    }
}
