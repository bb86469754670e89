/*
 * Holds one set of named 2-D points in PointF form, plus a water flag and five double values, as a
 * value-type record that other code fills and reads. The point members are public fields. The flag
 * and the doubles go through plain properties whose backing fields are hidden from the debugger.
 * Copy overwrites a fixed subset of this instance's points from another instance and leaves every
 * other member unchanged, so it is not a full clone. Plain assignment of one struct to another
 * copies every member, including the flag and the doubles.
 */
using System.Drawing;
using System.Diagnostics;

namespace CydaZo
{
    /// <summary>
    /// As a struct, each assignment, method argument or return value copies every field, so
    /// changing a copy leaves the original as it was. A default instance has every point at (0, 0),
    /// water set to false and each double at 0.0.
    /// </summary>
    public struct GeometryPoints
    {
        /// <summary>
        /// PointF stores X and Y as float, so a double coordinate placed here is rounded to single
        /// precision. For example, 0.1 is held as about 0.100000001, which matters when comparing
        /// points for equality.
        /// </summary>
        public PointF BottomFront;
        public PointF BottomBack;
        public PointF GradeTopFront;
        public PointF GradeTop;
        public PointF GradeTopBackHt;
        public PointF GradeZeroPt;
        public PointF Embed;
        public PointF SlopeToe;
        public PointF SlopeInt;
        public PointF SlopeOff;
        public PointF FailurePlaneEnter;
        public PointF FailurePlaneExit;
        public PointF LLWidth;
        public PointF LL2Width;
        public PointF DLWidth;
        public PointF DL2Width;
        public PointF UniformWidth;
        public PointF UniformWidth2;
        public PointF UniformWidth3;
        public PointF LLOffset;
        public PointF LL2Offset;
        public PointF DLOffset;
        public PointF DL2Offset;
        public PointF UniformOffset;
        public PointF UniformOffset2;
        public PointF UniformOffset3;
        public PointF MaxXTop;
        public PointF MaxXBottom;
        public PointF MinXBottom;
        public PointF ToeSlopeOffset;
        public PointF ToeSlopeBench;
        public PointF ToeMinimum;
        public PointF Pts8;
        public PointF ReinEndTop;
        public PointF ReinEndBottom;
        public PointF CalcVertBack;
        public PointF TwoHMarker;
        public PointF CalcBottomFront;
        public PointF CalcReinEndBottom;
        public PointF CalcReinEndTop;
        public PointF CalcSlopeInt;
        public PointF FPLinesInt;
        public PointF FPLinesExt;
        public PointF BottomFrontLvlPd;
        public PointF BottomBackLvlPd;
        public PointF R_BottomBack;
        public PointF R_BottomBackOffset;
        public PointF R_SlopeIntercept;
        public PointF R_SlopeOffset;
        public PointF R_SlopeToe;
        public PointF R_GradeTopOffset;
        public PointF P_Origin;
        public PointF P_TopFront;
        public PointF P_TopBack;
        public PointF P_OriginBack;
       
        /// <summary>
        /// DebuggerBrowsableState.Never keeps the backing field out of the debugger's variable
        /// windows, so only the public property appears there. It has no effect at run time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool s_water;
        /// <summary>
        /// These properties only pass values through, with no range check. A negative depth, or
        /// elevations in any order, are stored exactly as given.
        /// </summary>
        public bool water { get { return s_water; } set { s_water = value; } }
       
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double s_ElevFront;
        public double ElevFront { get { return s_ElevFront; } set { s_ElevFront = value; } }
       
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double s_ElevBack;
        public double ElevBack { get { return s_ElevBack; } set { s_ElevBack = value; } }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double s_ElevMSEBack;
        public double ElevMSEBack { get { return s_ElevMSEBack; } set { s_ElevMSEBack = value; } }
       
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double s_DepthDrain;
        public double DepthDrain { get { return s_DepthDrain; } set { s_DepthDrain = value; } }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double s_DepthMSEBack;
        public double DepthMSEBack { get { return s_DepthMSEBack; } set { s_DepthMSEBack = value; } }

        /// <summary>
        /// These fields sit after the properties but are ordinary public points and take part in
        /// whole-struct assignment. CrackEnter and CrackExit are not among the members that Copy
        /// assigns.
        /// </summary>
        public PointF CrackEnter;
        public PointF CrackExit;
        public PointF W_Origin;
        public PointF W_ElevFront;
        public PointF W_ElevBack;
        public PointF W_ElevDrain;
        public PointF W_ElevMSEBack;
        public PointF W_Extent;


        /// <summary>
        /// Because the struct is a value type, source arrives as a copy, and this method changes
        /// only the variable it is called on. Calling it on a temporary, such as a struct returned
        /// from a property, changes that temporary and the result is lost. Members it does not
        /// assign keep their previous values in this instance: BottomFront, the water flag and the
        /// five double properties are among them.
        /// </summary>
        public void Copy(GeometryPoints source)
        {
            // Each line copies one point with no dependence on any other line, so the order of
            // these assignments does not affect the result.
            this.R_BottomBack = source.R_BottomBack; 
            this.BottomBack = source.BottomBack; 
            this.BottomFrontLvlPd = source.BottomFrontLvlPd;
            this.BottomBackLvlPd = source.BottomBackLvlPd; 
            this.GradeTop = source.GradeTop;
            this.GradeTopFront = source.GradeTopFront; 
            this.SlopeToe = source.SlopeToe;
            this.SlopeInt = source.SlopeInt; 
            this.SlopeOff = source.SlopeOff; 
            this.LLWidth = source.LLWidth;
            this.DLWidth = source.DLWidth;
            this.LL2Width = source.LL2Width; 
            this.UniformWidth = source.UniformWidth; 
            this.UniformWidth2 = source.UniformWidth2; 
            this.UniformWidth3 = source.UniformWidth3; 
            this.FPLinesInt = source.FPLinesInt; 
            this.FPLinesExt = source.FPLinesExt;
            this.LLOffset = source.LLOffset; 
            this.DLOffset = source.DLOffset;
            this.LL2Offset = source.LL2Offset; 
            this.UniformOffset = source.UniformOffset;
            this.UniformOffset2 = source.UniformOffset2; 
            this.UniformOffset3 = source.UniformOffset3;
            this.Embed = source.Embed; 
            this.MaxXTop = source.MaxXTop; 
            this.MaxXBottom = source.MaxXBottom; 
            this.MinXBottom = source.MinXBottom;
            this.Pts8 = source.Pts8; 
            this.ReinEndTop = source.ReinEndTop; 
            this.ReinEndBottom = source.ReinEndBottom; 
            this.CalcVertBack = source.CalcVertBack; 
            this.TwoHMarker = source.TwoHMarker;
            this.CalcBottomFront = source.CalcBottomFront; 
            this.CalcReinEndBottom = source.CalcReinEndBottom; 
            this.CalcReinEndTop = source.CalcReinEndTop;
            this.CalcSlopeInt = source.CalcSlopeInt; 
            this.FPLinesInt = source.FPLinesInt; 
            this.FPLinesExt = source.FPLinesExt; 
            this.ToeSlopeBench = source.ToeSlopeBench;
            this.ToeSlopeOffset = source.ToeSlopeOffset; 
            this.R_BottomBack = source.R_BottomBack; 
            this.R_BottomBackOffset = source.R_BottomBackOffset; 
            this.R_SlopeIntercept = source.R_SlopeIntercept;
            this.R_SlopeOffset = source.R_SlopeOffset; 
            this.R_SlopeToe = source.R_SlopeToe; 
            this.R_GradeTopOffset = source.R_GradeTopOffset;
            this.P_Origin = source.P_Origin; 
            this.P_TopFront = source.P_TopFront; 
            this.P_TopBack = source.P_TopBack; 
            this.P_OriginBack = source.P_OriginBack;
            this.W_Origin = source.W_Origin; 
            this.W_ElevFront = source.W_ElevFront; 
            this.W_ElevBack = source.W_ElevBack; 
            this.W_ElevDrain = source.W_ElevDrain; 
            this.W_ElevMSEBack = source.W_ElevMSEBack; 
            this.W_Extent = source.W_Extent;
        }
    }
}
