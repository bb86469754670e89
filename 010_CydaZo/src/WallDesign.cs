/*
 * Builds the ground outline of a wall section as an "OutLine" layer of ordered points taken from
 * the wall structure's geometry points: toe side, grade top, then over the slope behind the wall
 * to the maximum-x bottom point.
 */
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using UL = CydaZo.Routines.Routines;

namespace CydaZo
{
    public abstract class WallDesign : Design
    {
        public WallDesign() : base()
        {

        }
        public WallDesign(Section section) : base(section)
        {

        }

        public DSNLayerData DevelopTopLine()
        {
            DSNLayerData retValue = new DSNLayerData(0, "OutLine", WallStructureRef.ZeroSoil);
            // Points 0 to 4 are fixed. Each later point takes its index from FacePt.Count, so it
            // is numbered after the last one, with Count-1 and Count+1 as its other two values.
            retValue.FacePt = new List<FacePts>()
                {
                    new FacePts(0, -1, 1, WallStructureRef.GeoPts.MinXBottom),
                    new FacePts(1, 0, 2, WallStructureRef.GeoPts.ToeSlopeOffset),
                    new FacePts(2, 1, 3, WallStructureRef.GeoPts.ToeSlopeBench),
                    new FacePts(3, 2, 4, WallStructureRef.GeoPts.Embed),
                    new FacePts(4, 3, 5, WallStructureRef.GeoPts.GradeTopFront) 
            };

            // Adds a point one unit right of GradeTop (1 ft, or 0.3048 m in SI via ft_mt) when the
            // slope toe lies beyond that point or the slope is within 0.001 of level. Otherwise
            // GradeTop itself is used.
            if (WallStructureRef.GeoPts.SlopeToe.X > WallStructureRef.GeoPts.GradeTop.X + Util.ft_mt(1.0) || System.Math.Abs(WallStructureRef.Geometry.SlopeAngle) < 0.001)
            {
                retValue.FacePt.Add(new FacePts(5, 4, 6, new PointF((float)(WallStructureRef.GeoPts.GradeTop.X + Util.ft_mt(1.0)), WallStructureRef.GeoPts.GradeTop.Y)));
            }
            else
            {
                retValue.FacePt.Add(new FacePts(5, 4, 6, WallStructureRef.GeoPts.GradeTop));
            }

            if (WallStructureRef.GeoPts.SlopeToe.X > WallStructureRef.GeoPts.GradeTop.X)
            {
                retValue.FacePt.Add(new FacePts(retValue.FacePt.Count, retValue.FacePt.Count - 1, retValue.FacePt.Count + 1, WallStructureRef.GeoPts.SlopeToe));
            }

            if (WallStructureRef.GeoPts.SlopeOff.X > WallStructureRef.GeoPts.SlopeToe.X)
            {
                retValue.FacePt.Add(new FacePts(retValue.FacePt.Count, retValue.FacePt.Count - 1, retValue.FacePt.Count + 1, WallStructureRef.GeoPts.SlopeOff));
            }

            // The last point's third value is 0, pointing back to the first point.
            retValue.FacePt.Add(new FacePts(retValue.FacePt.Count, retValue.FacePt.Count - 1, 0, WallStructureRef.GeoPts.MaxXBottom));

            return retValue;
        }
    }
}
