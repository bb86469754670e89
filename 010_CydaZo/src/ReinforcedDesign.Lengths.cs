using System;

namespace CydaZo
{
    public partial class ReinforcedDesign
    {
        /// <summary>
        /// Lengthens the base reinforcement (FreinLength) by Increment until the sliding factor
        /// of safety reaches the required one (the seismic one too when seismic is on); stops
        /// once the length passes twice the grade-top height, or when a longer base no longer
        /// raises the factor (the length found before is kept).
        /// </summary>
        public virtual void SetSlidingLength()
        {
            double length = WallStructureRef.ResultData.FreinLength;
            double previous = double.MinValue;
            while (true)
            {
                CalcReactions(0, length);
                CalcWeights();
                CalcVerticals();
                CalcHorizontals();
                CalcLengths();
                CalcLengthsCenter();
                SumForces();
                CalcSliding();
                bool ok = Math.Round(WallStructureRef.OFoS.Sliding, 2) >= WallStructureRef.IFoS.Sliding;
                if (WallStructureRef.Seismic.SeismicOn)
                    ok = ok && Math.Round(WallStructureRef.seisOFoS.Sliding, 2) >= WallStructureRef.seisIFoS.Sliding;
                if (ok || WallStructureRef.Geometry.Increment <= 0) return;
                if (!Routines.Routines.GT(WallStructureRef.OFoS.Sliding, previous))
                {
                    WallStructureRef.ResultData.FreinLength = length - WallStructureRef.Geometry.Increment;
                    return;
                }
                previous = WallStructureRef.OFoS.Sliding;
                length += WallStructureRef.Geometry.Increment;
                WallStructureRef.ResultData.FreinLength = length;
                if (length > 2 * WallStructureRef.GeoPts.GradeTop.Y) return;
            }
        }

        /// <summary>
        /// Lengthens FreinLength by Increment until the overturning factor of safety reaches the
        /// required one; a fixed length passes as it is. Returns whether the factor is met; the
        /// search ends unmet past twice the grade-top height or when a longer base no longer
        /// raises the factor.
        /// </summary>
        public virtual bool SetOverturningLength()
        {
            if (WallStructureRef.Geometry.FixedLen > 0) return true;
            double length = WallStructureRef.ResultData.FreinLength;
            double previous = double.MinValue;
            while (true)
            {
                CalcReactions(0, length);
                CalcWeights();
                CalcVerticals();
                CalcHorizontals();
                CalcLengths();
                CalcLengthsCenter();
                SumForces();
                CalcMoments();
                CalcMomentsCenter();
                SumMoments();
                SumMomentsCenter();
                CalcOverturning();
                if (WallStructureRef.OFoS.Overturning >= WallStructureRef.IFoS.Overturning)
                {
                    WallStructureRef.ResultData.FreinLength = length;
                    return true;
                }
                if (WallStructureRef.Geometry.Increment <= 0 || length > 2 * WallStructureRef.GeoPts.GradeTop.Y) return false;
                if (!Routines.Routines.GT(WallStructureRef.OFoS.Overturning, previous)) return false;
                previous = WallStructureRef.OFoS.Overturning;
                length += WallStructureRef.Geometry.Increment;
            }
        }

        /// <summary>
        /// Peak connection capacity of layer Idx under the normal load, from its connection
        /// record; the normal load is kept on the layer.
        /// </summary>
        public virtual double GetConnection(double normal)
        {
            double tult = GetPeakConnection(normal);
            WallStructureRef.Reinforcing[Idx].Tultconn = tult;
            WallStructureRef.Reinforcing[Idx].Normal = normal;
            return tult;
        }

        /// <summary>
        /// The bilinear peak connection envelope of layer Idx: intercept plus normal times the
        /// tangent of the slope, the first line up to the break normal and the second above it;
        /// a normal above the maximum tested normal is taken at that maximum.
        /// </summary>
        public virtual double GetPeakConnection(double normal)
        {
            ConnectionRec conn = WallStructureRef.Reinforcing[Idx].ConnRec;
            if (conn.MaxNormal_M > 0 && normal > conn.MaxNormal_M) normal = conn.MaxNormal_M;
            if (conn.PeakBreak_M > 0 && normal > conn.PeakBreak_M)
                return conn.PeakIntercept2_M + normal * Math.Tan(conn.PeakSlope2);
            return conn.PeakIntercept1_M + normal * Math.Tan(conn.PeakSlope1);
        }
    }
}
