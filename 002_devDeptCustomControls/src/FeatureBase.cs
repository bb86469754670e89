/*
 * Provides the common base for a chain of features, where each feature keeps a link to the one
 * before it, can hand out tinted display entities, and writes and reads its geometry as XML.
 * Subclasses supply the result check, the element name, their raw display entities and the XML
 * writer, while this class adds the shared styling and the conversion helpers. Planes, vectors,
 * points and intervals become elements whose numbers are written in the invariant culture and
 * parsed back through ParseNumber. The ID string is used both for a feature's own id attribute and
 * for the reference a later feature writes to its predecessor.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace devDept.CustomControls
{
    public abstract class FeatureBase
    {
        // Meshing parameters
        protected const int MESH_SLICES = 20;
        protected const double MESH_TOLERANCE = 0.001;
        protected const Mesh.natureType MESH_NATURE = Mesh.natureType.RichSmooth;

        // Attributes on the Xml element
        protected const string PREV_FEATURE_ID = "Prev";
        protected const string ID_ATTRIBUTE = "id";
        protected const string ORIGIN_ELEMENT = "Origin";
        protected const string AXIS_X_ELEMENT = "AxisX";
        protected const string AXIS_Y_ELEMENT = "AxisY";
        protected const string AXIS_ELEMENT = "Axis";
        protected const string CENTER_ELEMENT = "Center";
        protected const string X_ATTRIBUTE = "x";
        protected const string Y_ATTRIBUTE = "y";
        protected const string Z_ATTRIBUTE = "z";
        protected const string LOW_VALUE_ATTRIBUTE = "low";
        protected const string HIGH_VALUE_ATTRIBUTE = "high";
        protected const string ANGLE_ATTRIBUTE = "angle";
        protected const string AMOUNT_ATTRIBUTE = "Amount";
        protected const string DISTANCE_ELEMENT = "Distance";
        protected const string EDGE_ATTRIBUTE = "Edge";
        protected const string RADIUS_ATTIRBUTE = "Radius";
        protected const string PLANE_ELEMENT = "Plane";
        protected const string TRUE = "True";
        protected const string FALSE = "False";

        /// <summary>
        /// Link to the preceding feature, set by the constructor or SetPreviousFeature; null marks
        /// the start of the chain.
        /// </summary>
        protected FeatureBase prevFeature;

        /// <summary>
        /// Decimal text of GetHashCode, for example a hash of 12345 gives "12345"; AddIdAttribute
        /// and XmlElementPrevious both write this string, so a stored previous reference matches
        /// the predecessor's own id value.
        /// </summary>
        public string ID => GetHashCode().ToString();

        public abstract bool HasResult(); 
        /// <summary>
        /// Closed SketchFeature&lt;T&gt; types are labelled "Sketch"; otherwise the label is cut
        /// from ToString, first at the backtick of a generic arity suffix and then after the last
        /// dot, so devDept.CustomControls.Foo`1[System.Double] gives "Foo". A subclass that
        /// overrides ToString changes this result.
        /// </summary>
        virtual public string GetLabel() => GetType().GetGenericTypeDefinition() == typeof(SketchFeature<>) ? "Sketch" : ToString().Split('`').First().Split('.').Last();

        protected FeatureBase(FeatureBase previous = null)
        {
            prevFeature = previous;
        }

        public void SetPreviousFeature(FeatureBase feature)
        {
            prevFeature = feature;
        }

        public FeatureBase PreviousFeature
        {
            get
            {
                return prevFeature;
            }
        }

        /// <summary>
        /// Subclasses may change the hue, but the alpha below is fixed at 125 of 255, so every
        /// feature's entities are drawn about half transparent.
        /// </summary>
        protected virtual Color VisualRepresentationColor => Color.Blue;
        protected int VisualRepresentationAlpha => 125;

        /// <summary>
        /// Styles whatever GetVisualReferenceInternal returns and gives back the same array; a null
        /// result passes through untouched and the default empty array skips the loop.
        /// </summary>
        public virtual Entity[] GetVisualReference()
        {
            var entList = GetVisualReferenceInternal();
            if (entList != null)
            {
                foreach (Entity ent in entList)
                {
                    // byEntity makes the renderer use the colour set on the entity itself instead
                    // of one inherited from its layer.
                    ent.ColorMethod = colorMethodType.byEntity;
                    ent.Color = Color.FromArgb(VisualRepresentationAlpha, VisualRepresentationColor);
                    // Only curve entities get the thicker line weight, so edges and sketches stand
                    // out against surfaces.
                    if (ent is ICurve)
                    {
                        ent.LineWeightMethod = colorMethodType.byEntity;
                        ent.LineWeight = 4f;
                    }
                    // Regenerates the entity's display data after the changes above, using 0.1 as
                    // the tolerance.
                    ent.Regen(0.1);
                }
            }

            return entList;
        }

        /// <summary>
        /// Get the currect visual representation of this feature
        /// </summary>
        /// <returns>Array of Entity representing this feature</returns>
        protected virtual Entity[] GetVisualReferenceInternal() => Array.Empty<Entity>();

        protected void AddIdAttribute(XmlDocument doc, XmlElement nodeElement)
        {
            XmlAttribute attrID = doc.CreateAttribute(ID_ATTRIBUTE);
            attrID.Value = ID;
            nodeElement.Attributes.Append(attrID);
        }

        /// <summary>
        /// Stores a plane as its origin plus two axis vectors in child elements, and
        /// FromXmlElementPlane finds them again by the same tag names.
        /// </summary>
        protected XmlElement XmlElementPlane(XmlDocument doc, string elementName, Plane plane)
        {
            XmlElement planeElement = doc.CreateElement(elementName);
            XmlElement originElement = XmlElementPoint3D(doc, ORIGIN_ELEMENT, plane.Origin);
            XmlElement axisXElement = XmlElementVector3D(doc, AXIS_X_ELEMENT, plane.AxisX);
            XmlElement axisYElement = XmlElementVector3D(doc, AXIS_Y_ELEMENT, plane.AxisY);
            planeElement.AppendChild(originElement);
            planeElement.AppendChild(axisXElement);
            planeElement.AppendChild(axisYElement);
            return planeElement;
        }

        protected XmlElement XmlElementVector3D(XmlDocument doc, string elementName, Vector3D vector)
        {
            XmlElement vectorElement = doc.CreateElement(elementName);
            XmlAttribute xAttr = doc.CreateAttribute(X_ATTRIBUTE);
            // Values are written with the invariant culture, and FromXmlElementVector3D reads
            // them with the invariant culture too, so a file reads back under any culture.
            xAttr.Value = vector.X.ToString(CultureInfo.InvariantCulture);
            XmlAttribute yAttr = doc.CreateAttribute(Y_ATTRIBUTE);
            yAttr.Value = vector.Y.ToString(CultureInfo.InvariantCulture);
            XmlAttribute zAttr = doc.CreateAttribute(Z_ATTRIBUTE);
            zAttr.Value = vector.Z.ToString(CultureInfo.InvariantCulture);
            vectorElement.Attributes.Append(xAttr);
            vectorElement.Attributes.Append(yAttr);
            vectorElement.Attributes.Append(zAttr);
            return vectorElement;
        }

        /// <summary>
        /// Writes an interval as low and high attributes on a single element, read back by
        /// FromXmlElementInterval.
        /// </summary>
        protected XmlElement XmlElementInterval(XmlDocument doc, string elementName, Interval interval)
        {
            XmlElement intervalElement = doc.CreateElement(elementName);
            XmlAttribute lowAttr = doc.CreateAttribute(LOW_VALUE_ATTRIBUTE);
            lowAttr.Value = interval.Low.ToString(CultureInfo.InvariantCulture);
            XmlAttribute highAttr = doc.CreateAttribute(HIGH_VALUE_ATTRIBUTE);
            highAttr.Value = interval.High.ToString(CultureInfo.InvariantCulture);
            intervalElement.Attributes.Append(lowAttr);
            intervalElement.Attributes.Append(highAttr);
            return intervalElement;
        }

        protected XmlElement XmlElementPoint3D(XmlDocument doc, string elementName, Point3D point)
        {
            XmlElement pointElement = doc.CreateElement(elementName);
            XmlAttribute xAttr = doc.CreateAttribute(X_ATTRIBUTE);
            xAttr.Value = point.X.ToString(CultureInfo.InvariantCulture);
            XmlAttribute yAttr = doc.CreateAttribute(Y_ATTRIBUTE);
            yAttr.Value = point.Y.ToString(CultureInfo.InvariantCulture);
            XmlAttribute zAttr = doc.CreateAttribute(Z_ATTRIBUTE);
            zAttr.Value = point.Z.ToString(CultureInfo.InvariantCulture);
            pointElement.Attributes.Append(xAttr);
            pointElement.Attributes.Append(yAttr);
            pointElement.Attributes.Append(zAttr);
            return pointElement;
        }

        /// <summary>
        /// Reads ID from the given feature, so the caller must pass a non-null predecessor; the
        /// name of the wrapping element is chosen by the caller.
        /// </summary>
        protected XmlElement XmlElementPrevious(XmlDocument doc, string prevElementName, FeatureBase prevFeature)
        {
            var previousElement = doc.CreateElement(prevElementName);
            var prevID = doc.CreateAttribute(ID_ATTRIBUTE);
            prevID.Value = prevFeature.ID;
            previousElement.Attributes.Append(prevID);
            return previousElement;
        }

        protected Plane FromXmlElementPlane(XmlElement planeElement)
        {
            // GetElementsByTagName searches all descendants and the first match is used; if a
            // child is missing, the cast yields null and the following attribute read throws a
            // NullReferenceException.
            Point3D origin = FromXmlElementPoint3D((XmlElement)planeElement.GetElementsByTagName(ORIGIN_ELEMENT)[0]);
            Vector3D axisX = FromXmlElementVector3D((XmlElement)planeElement.GetElementsByTagName(AXIS_X_ELEMENT)[0]);
            Vector3D axisY = FromXmlElementVector3D((XmlElement)planeElement.GetElementsByTagName(AXIS_Y_ELEMENT)[0]);
            return new Plane(origin, axisX, axisY);
        }

        protected Vector3D FromXmlElementVector3D(XmlElement vectorElement)
        {
            double x = ParseNumber(vectorElement.GetAttribute(X_ATTRIBUTE));
            double y = ParseNumber(vectorElement.GetAttribute(Y_ATTRIBUTE));
            double z = ParseNumber(vectorElement.GetAttribute(Z_ATTRIBUTE));
            return new Vector3D(x, y, z);
        }
        protected Interval FromXmlElementInterval(XmlElement intervalElement)
        {
            double low = ParseNumber(intervalElement.GetAttribute(LOW_VALUE_ATTRIBUTE));
            double high = ParseNumber(intervalElement.GetAttribute(HIGH_VALUE_ATTRIBUTE));
            return new Interval(low, high);
        }

        protected Point3D FromXmlElementPoint3D(XmlElement pointElement)
        {
            double x = ParseNumber(pointElement.GetAttribute(X_ATTRIBUTE));
            double y = ParseNumber(pointElement.GetAttribute(Y_ATTRIBUTE));
            double z = ParseNumber(pointElement.GetAttribute(Z_ATTRIBUTE));
            return new Point3D(x, y, z);
        }

        // Reads invariant-culture values; files written earlier with the current culture still load.
        protected static double ParseNumber(string text)
        {
            // Tries the invariant culture first, so "1.5" gives 1.5. NumberStyles.Float does not
            // allow group separators, so text such as "1,000" or "1,5" fails that attempt and
            // falls back to the current culture, where double.Parse throws a FormatException if
            // that also fails.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)
                ? value
                : double.Parse(text);
        }
        /// <summary>
        /// Subclasses append their own element here. currElement is passed by ref so an
        /// implementation can give the caller back a different element to continue from.
        /// </summary>
        public abstract void AsXmlElementInternal(XmlDocument doc, XmlElement sketches,
            ref XmlElement currElement, string outputFolder);
        /// <summary>
        /// The XML element name each subclass uses for itself.
        /// </summary>
        protected abstract string ElementName { get;  }
    }
}
