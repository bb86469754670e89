/*
 * Builds a solid or mesh by revolving a sketch region about an axis, and saves or loads the
 * revolve settings as XML. The axis is either given as a vector and center point, or taken by
 * index from a line in another sketch. In the second case UpdateAxisCenter copies the line's
 * direction and midpoint into the axis fields before each use, so GetResult and the subclasses
 * call it first. ExecuteInternal and GetVisualReferenceInternal both go through GetResult, which
 * rebuilds the body from the current sketches every time.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using devDept.Eyeshot;

namespace devDept.CustomControls {
    public class Revolve<T> : SketchFeature<T> where T : Entity {
        private const string START_ANGLE_ATTRIBUTE = "StartAngle";
        private const string SKETCH_AXIS_ELEMENT = "SketchAxis";
        private const string INDEX_ATTRIBUTE = "ix";
        /// <summary>
        /// Filled either by the Axis setter or, for a sketch-line axis, by UpdateAxisCenter.
        /// </summary>
        private Vector3D _axis;
        private Point3D _center;
        protected override string ElementName => "Revolve";
        public double Angle { get; set; }
        public Vector3D Axis {
            get => _axis;
            set {
                // Giving an explicit axis drops the sketch-line link, so UpdateAxisCenter no
                // longer overwrites the axis.
                AxisSketchEntity = null;
                _axis = value;
            }
        }
        public Point3D Center {
            get => _center;
            set {
                _center = value;
            }
        }
        /// <summary>
        /// In radians, like Angle, which is the sweep measured from this start.
        /// </summary>
        public double StartAngle { get; set; } = 0;

        /// <summary>
        /// Sketch whose curve at AxisSketchIndex supplies the axis; null when the axis is given
        /// directly.
        /// </summary>
        public SketchEntity AxisSketchEntity { get; set; }
        public int AxisSketchIndex { get; set; }
        public Revolve() { 
            
        }
        public Revolve(SketchEntity sketchEntity, double startAngleInRad, double deltaAngleInRad, Vector3D axis, Point3D center) :
            base(null, sketchEntity) {
            StartAngle = startAngleInRad;
            Angle = deltaAngleInRad;
            Center = center;
            // Axis is set last; its setter clears AxisSketchEntity, which is already null here.
            Axis = axis;
        }

        public Revolve(SketchEntity sketchEntity, double angleInRad, Vector3D axis, Point3D center) :
            this(sketchEntity, 0, angleInRad, axis, center) {

        }

        public Revolve(SketchEntity sketchEntity, double angleInRad, Vector3D axis) :
            this(sketchEntity, 0, angleInRad, axis, Point3D.Origin) {

        }

        public Revolve(SketchEntity sketchEntity, double startAngleInRad, double deltaAngleInRad, SketchEntity axisSketchEntity, int axisSketchIndex) :
            base(null, sketchEntity) {
            StartAngle = startAngleInRad;
            Angle = deltaAngleInRad;
            AxisSketchEntity = axisSketchEntity;
            // Axis and Center stay unset until UpdateAxisCenter reads the line.
            AxisSketchIndex = axisSketchIndex;
        }

        protected void UpdateAxisCenter() {
            if (AxisSketchEntity != null) {
                // The index must be valid for the sketch's curve list.
                var curve = AxisSketchEntity.CurveList[AxisSketchIndex];
                if (curve is Line line) {
                    // The fields are written directly rather than through the Axis setter, because
                    // the setter would clear AxisSketchEntity and break the link after the first
                    // update.
                    this._axis = line.StartTangent;
                    this._center = line.MidPoint;
                } else {
                    // Any curve other than a line gives no single axis, so the feature cannot be
                    // built.
                    throw new EyeshotException("Axis  must be a line.");
                }

            }
        }

        /// <summary>
        /// Makes a new body, the revolved sketch, ignoring the previous result.
        /// </summary>
        protected override bool ExecuteInternal(T previousResult) {
            this.Result = GetResult();
            // A null result reports failure, and this includes a body that is not of type T.
            return this.Result != null;
        }

        /// <summary>
        /// Revolves the sketch's region by Angle from StartAngle about the axis (a sketch line's when one is
        /// set). T = Brep gives a solid, T = Mesh a mesh.
        /// </summary>
        protected T GetResult() {
            // The axis is refreshed from the sketch line first, so edits to that line take effect.
            UpdateAxisCenter();
            var region = SketchEntity.ConvertToRegion();
            Entity body = typeof(T) == typeof(Mesh)
                ? (Entity)region.RevolveAsMesh(StartAngle, Angle, Axis, Center, MESH_SLICES, MESH_TOLERANCE, MESH_NATURE)
                : region.RevolveAsBrep(StartAngle, Angle, Axis, Center, 0);
            return body as T;
        }

        protected override Entity[] GetVisualReferenceInternal() {
            // Returns an empty array before the feature has run; afterwards it returns a freshly
            // built copy, not Result itself.
            return Result != null ? new Entity[] { GetResult() } : new Entity[0];
        }

        public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement revolve, string outputFolder) {
            base.AsXmlElementInternal(doc, sketches, ref revolve, outputFolder);

            var startAngleAttr = doc.CreateAttribute(START_ANGLE_ATTRIBUTE);
            startAngleAttr.Value = this.StartAngle.ToString(CultureInfo.InvariantCulture);

            var angleAttr = doc.CreateAttribute(ANGLE_ATTRIBUTE);
            angleAttr.Value = this.Angle.ToString(CultureInfo.InvariantCulture);

            if (AxisSketchEntity != null) {
                var sketchAxisElem = doc.CreateElement(SKETCH_AXIS_ELEMENT);
                var id = doc.CreateAttribute(ID_ATTRIBUTE);
                // An axis sketch that has not been saved yet is written first, so that the lookup
                // on the next line finds an id for it.
                if (!DesignHistory.SketchesBySaveId.ContainsKey(AxisSketchEntity)) {
                    this.AddSketchElement(AxisSketchEntity, doc, sketches, revolve, outputFolder);
                }
                id.Value = DesignHistory.SketchesBySaveId[AxisSketchEntity];

                var ix = doc.CreateAttribute(INDEX_ATTRIBUTE);
                ix.Value = AxisSketchIndex.ToString();

                sketchAxisElem.Attributes.Append(id);
                sketchAxisElem.Attributes.Append(ix);

                revolve.AppendChild(sketchAxisElem);
            } else {
                // Without a sketch line, the axis vector and center point are stored as child
                // elements instead.
                var revolveAxis = this.XmlElementVector3D(doc, AXIS_ELEMENT, this.Axis);
                var revolveCenter = this.XmlElementPoint3D(doc, CENTER_ELEMENT, this.Center);



                revolve.AppendChild(revolveAxis);
                revolve.AppendChild(revolveCenter);
            }
            // Angles are written with the invariant culture, so saving and loading need not use
            // the same culture.
            revolve.Attributes.Append(startAngleAttr);
            revolve.Attributes.Append(angleAttr);
        }

        protected override void FromXmlElementInternal(XmlElement element, string inputFolder,
                                                       Dictionary<string, SketchEntity> rootSketchEntityById,
                                                       Dictionary<string, Feature<T>> featureById,
                                                       Dictionary<Feature<T>, SketchEntity> sketchByFeature,
                                                       List<SketchEntity> sketchEntities) {
            base.FromXmlElementInternal((XmlElement)element.GetElementsByTagName(SKETCH_ELEMENT)[0], inputFolder,
                                        rootSketchEntityById, featureById, sketchByFeature, sketchEntities);
            // ParseNumber reads back the angles that were written with the invariant culture.
            this.StartAngle = ParseNumber(element.GetAttribute(START_ANGLE_ATTRIBUTE));
            this.Angle = ParseNumber(element.GetAttribute(ANGLE_ATTRIBUTE));

            var axis = (XmlElement)element.GetElementsByTagName(AXIS_ELEMENT)[0];
            // An Axis child means an explicit axis; otherwise the axis comes from a SketchAxis
            // element.
            if (axis != null) {
                this.Axis = this.FromXmlElementVector3D(axis);
                this.Center = this.FromXmlElementPoint3D((XmlElement)element.GetElementsByTagName(CENTER_ELEMENT)[0]);
            } else {
                var sketchElem = (XmlElement)element.GetElementsByTagName(SKETCH_AXIS_ELEMENT)[0];
                // The axis sketch is looked up by id among the root sketches already loaded, and a
                // missing one aborts the load.
                if (!this.GetSketch(sketchElem, rootSketchEntityById, out var axisSketch))
                    throw new EyeshotException("Expected Sketch ID.");

                this.AxisSketchEntity = axisSketch;
                // Axis and Center are left for UpdateAxisCenter to fill when the feature is next
                // built.
                this.AxisSketchIndex = int.Parse(sketchElem.GetAttribute(INDEX_ATTRIBUTE));
            }
        }
    }
}
