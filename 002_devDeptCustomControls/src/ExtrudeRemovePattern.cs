/*
 * Removes material from a Brep body by cutting a sketch extrusion repeatedly, either in a
 * rectangular grid on a pattern plane or around an axis. The constructors only forward to
 * ExtrudePattern, which stores the parameters and sets PatternType. Extrude is called from
 * ExtrudePattern.ExecuteInternal and passes those parameters to the matching
 * Brep.ExtrudeRemovePattern overload, changing the body in place.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls
{
    public class ExtrudeRemovePattern<T> : ExtrudePattern<T> where T : Entity 
    {
        #region Properties
        protected override string ElementName => "ExtrudeRemovePattern";
        #endregion

        #region Constructors
        public ExtrudeRemovePattern() : base()
        {
        }

        /// <summary>
        /// Takes the counts interleaved with the spacings (spacingX, numberX, spacingY, numberY)
        /// and reorders them for the base, which expects both spacings first. ExtrudeAddPattern's
        /// matching constructor already takes the base order.
        /// </summary>
        public ExtrudeRemovePattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, Plane patternPlane, double angleInRad, double spacingX, int numberX, double spacingY, int numberY, bool preprocessAmount = false) 
            : base(previous, sketchEntity, amount, patternPlane, angleInRad, spacingX, spacingY, numberX, numberY, preprocessAmount)
        {
        }

        /// <summary>
        /// The base turns the amount into an Interval from zero: 8 gives [0,8], -8 gives [-8,0] and
        /// 0 gives [0,0].
        /// </summary>
        public ExtrudeRemovePattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, Plane patternPlane, double angleInRad, double spacingX, int numberX, double spacingY, int numberY, bool preprocessAmount = false)
            : base(previous, sketchEntity, amount, patternPlane, angleInRad, spacingX, spacingY, numberX, numberY, preprocessAmount)
        {
        }
        public ExtrudeRemovePattern(SketchFeature<T> previous, SketchEntity sketchEntity, Interval amount, double draftAngleInRad, Vector3D axis, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : base(previous, sketchEntity, amount, draftAngleInRad, axis, center, angleInRad, number, preprocessAmount)
        {
        }
        public ExtrudeRemovePattern(SketchFeature<T> previous, SketchEntity sketchEntity, double amount, double draftAngleInRad, Vector3D axis, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : base(previous, sketchEntity, amount, draftAngleInRad, axis, center, angleInRad, number, preprocessAmount)
        {
        }

        /// <summary>
        /// Unlike the earlier overloads and ExtrudeAddPattern, these four constructors take
        /// sketchEntity before previous; they chain with a draft angle of 0.0.
        /// </summary>
        public ExtrudeRemovePattern(SketchEntity sketchEntity, SketchFeature<T> previous, Interval amount, Vector3D axis, Point3D center, double angleInRadians, int number, bool preprocessAmount = false) 
            : this(previous, sketchEntity, amount, 0.0, axis, center, angleInRadians, number, preprocessAmount) 
        {
        }

        public ExtrudeRemovePattern(SketchEntity sketchEntity, SketchFeature<T> previous, double amount, Vector3D axis, Point3D center, double angleInRadians, int number, bool preprocessAmount = false)
            : this(previous, sketchEntity, amount, 0.0, axis, center, angleInRadians, number, preprocessAmount)
        {
        }
        /// <summary>
        /// Uses the sketch plane's Z axis as the pattern axis; a null sketchEntity throws before
        /// the chained constructor runs.
        /// </summary>
        public ExtrudeRemovePattern(SketchEntity sketchEntity, SketchFeature<T> previous, Interval amount, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : this(previous, sketchEntity, amount, 0.0, sketchEntity.Plane.AxisZ, center, angleInRad, number, preprocessAmount)
        {
        }
        public ExtrudeRemovePattern(SketchEntity sketchEntity, SketchFeature<T> previous, double amount, Point3D center, double angleInRad, int number, bool preprocessAmount = false)
            : this(previous, sketchEntity, amount, 0.0, sketchEntity.Plane.AxisZ, center, angleInRad, number, preprocessAmount)
        {
        }
        #endregion

        #region Methods
        protected override void Extrude(T parentBody)
        {
            // A non-Brep body is skipped silently; the base still stores it as Result and reports
            // success.
            Brep extrudedBody = parentBody as Brep;
            if (extrudedBody == null)
                return;
            switch(this.PatternType)
            {
                case extrudePatternType.Circular:
                    // The circular overload takes the draft angle, axis, centre, AngleInRad and
                    // copy count.
                    extrudedBody.ExtrudeRemovePattern(this.SketchEntity, this.ActualAmount, this.DraftAngleInRad, this.Axis, this.Center, this.AngleInRad, this.Number);
                    break;
                case extrudePatternType.Rectangular:
                    // The rectangular overload takes spacing and count per direction interleaved,
                    // matching this class's rectangular constructors.
                    extrudedBody.ExtrudeRemovePattern(this.SketchEntity, this.ActualAmount, this.AngleInRad, this.PatternPlane, this.SpacingX, this.NumberX, this.SpacingY, this.NumberY);
                    break;
                default:
                    // Reached only if PatternType holds a value outside the enum, such as one cast
                    // from an integer.
                    throw new EyeshotException("Invalid pattern type!");
            }
        }
        #endregion
    }
}
