/*
 * Adds material to a Brep body by extruding a sketch repeatedly, either in a rectangular grid on a
 * pattern plane or around an axis. Every constructor only forwards to ExtrudePattern, which stores
 * the parameters and sets PatternType. The shorter circular overloads fill in a zero draft angle
 * and, when no axis is given, the sketch plane's Z axis. ExtrudePattern.ExecuteInternal calls
 * Extrude with the previous body, which is changed in place and then kept as Result.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls
{
    public class ExtrudeAddPattern<T> : ExtrudePattern<T> where T : Entity 
    {
        #region Properties
        protected override string ElementName => "ExtrudeAddPattern";
        #endregion

        #region Constructors
        /// <summary>
        /// Fields keep their defaults (NaN, -1, null) until they are set, for example on load.
        /// </summary>
        public ExtrudeAddPattern() : base()
        {
        }

        /// <summary>
        /// Rectangular layout; the arguments go to the base in the same order, with both spacings
        /// before both counts.
        /// </summary>
        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, Plane patternPlane, double angleInRad, double spacingX, double spacingY, int numberX, int numberY, bool preprocessAmount = false) 
            : base(previous, sketchEntity, amount, patternPlane, angleInRad, spacingX, spacingY, numberX, numberY, preprocessAmount)
        {
        }

        /// <summary>
        /// The base turns a single amount into an Interval from zero: 5 gives [0,5] and -5 gives
        /// [-5,0].
        /// </summary>
        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, Plane patternPlane, double angleInRad, double spacingX, double spacingY, int numberX, int numberY, bool preprocessAmount = false)
            : base(previous, sketchEntity, amount, patternPlane, angleInRad, spacingX, spacingY, numberX, numberY, preprocessAmount)
        {
        }
        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, double draftAngleInRad, Vector3D axis, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : base(previous, sketchEntity, amount, draftAngleInRad, axis, center, angleInRad, number, preprocessAmount)
        {
        }
        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, double draftAngleInRad, Vector3D axis, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : base(previous, sketchEntity, amount, draftAngleInRad, axis, center, angleInRad, number, preprocessAmount)
        {
        }

        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, Vector3D axis, Point3D center, double angleInRadians, int number, bool preprocessAmount = false)
            : this(previous, sketchEntity, amount, 0.0, axis, center, angleInRadians, number, preprocessAmount)
        {
        }

        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, Vector3D axis, Point3D center, double angleInRadians, int number, bool preprocessAmount = false)
            : this(previous, sketchEntity, amount, 0.0, axis, center, angleInRadians, number, preprocessAmount)
        {
        }
        /// <summary>
        /// Reads sketchEntity.Plane while building the chained call, so a null sketchEntity throws
        /// before the chained constructor runs.
        /// </summary>
        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : this(previous, sketchEntity, amount, 0.0, sketchEntity.Plane.AxisZ, center, angleInRad, number, preprocessAmount)
        {
        }
        public ExtrudeAddPattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : this(previous, sketchEntity, amount, 0.0, sketchEntity.Plane.AxisZ, center, angleInRad, number, preprocessAmount)
        {
        }
        #endregion

        #region Methods
        protected override void Extrude(T parentBody)
        {
            // A non-Brep body is left unchanged; ExecuteInternal still stores it as Result and
            // returns true.
            Brep addedExtrudedBody = parentBody as Brep;
            if (addedExtrudedBody == null)
                return;
            switch (this.PatternType)
            {
                case extrudePatternType.Circular:
                    // The circular overload takes the draft angle, axis and centre, then
                    // AngleInRad and the copy count.
                    addedExtrudedBody.ExtrudeAddPattern(this.SketchEntity, this.ActualAmount, this.DraftAngleInRad, this.Axis, this.Center, this.AngleInRad, this.Number);
                    break;
                case extrudePatternType.Rectangular:
                    // The rectangular overload takes spacing and count per direction interleaved
                    // (SpacingX, NumberX, SpacingY, NumberY), unlike the order the constructors
                    // use.
                    addedExtrudedBody.ExtrudeAddPattern(this.SketchEntity, this.ActualAmount, this.AngleInRad, this.PatternPlane, this.SpacingX, this.NumberX, this.SpacingY, this.NumberY);
                    break;
                default:
                    // Reached only when PatternType holds a value outside the enum, such as one
                    // cast from an integer.
                    throw new EyeshotException("Unrecognized pattern type!");
            }
        }
        #endregion
    }
}
