/*
 * Fills the paired X and Y arrays in the wall's result data with points or lever distances, one
 * slot per index, taken from the wall's geometry points and geometry values. Each slot is written
 * directly from those inputs, except that slots 19 and 20 copy values already written to slots 8,
 * 9 and 10, so those three must be set first. Slots 4, 5 and 6 are written only when their
 * geometric condition holds; otherwise they keep whatever they held before the call. Slots not
 * named here are left untouched.
 */
using System;
using System.Drawing;
namespace CydaZo
{
    public partial class ReinforcedDesign : GravityDesign
    {
        public override void CalcLengths()
        {
            // Vertical distance from the bottom-back point up to the grade top, reused below as
            // the height for slots 0 to 3.
            float ytmp = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y;
            // Slots 0 and 1 get identical values: half the horizontal span between the two
            // grade-top points, not offset by either point, and half of ytmp.
            WallStructureRef.ResultData.LenX[0] = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.GradeTopFront.X) / 2.0f;
            WallStructureRef.ResultData.LenY[0] = (float)(0.5 * ytmp);
            WallStructureRef.ResultData.LenX[1] = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.GradeTopFront.X) / 2.0f;
            WallStructureRef.ResultData.LenY[1] = (float)(0.5 * ytmp);
            // Two thirds of the same span and one third of ytmp, so with a span of 3 and ytmp of 6
            // this gives (2, 2).
            WallStructureRef.ResultData.LenX[2] = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.GradeTopFront.X) * 2.0f / 3.0f;
            WallStructureRef.ResultData.LenY[2] = (float)(1.0f / 3.0f * ytmp);
            // Unlike slots 0 to 2, this X is a position, not a width: it is the midpoint between
            // GradeTop.X and CalcReinEndBottom.X.
            WallStructureRef.ResultData.LenX[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2.0f + WallStructureRef.GeoPts.GradeTop.X;
            WallStructureRef.ResultData.LenY[3] = (float)(ytmp / 2.0);
            // Written only when the top reinforcement end lies to the right of the bottom end. The
            // point sits one third of the way across from the bottom end and two thirds of the way
            // up; with bottom X 4 and top X 10, X is 4 + 2 = 6.
            if (WallStructureRef.GeoPts.CalcReinEndTop.X > WallStructureRef.GeoPts.CalcReinEndBottom.X)
            {
                WallStructureRef.ResultData.LenX[4] = 1.0f / 3.0f * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X;
                WallStructureRef.ResultData.LenY[4] = 2.0f / 3.0f * (WallStructureRef.GeoPts.CalcReinEndTop.Y - WallStructureRef.GeoPts.CalcReinEndBottom.Y) + WallStructureRef.GeoPts.CalcReinEndBottom.Y;
            }
            // Skipped when the slope-off point is level with the grade top.
            if (WallStructureRef.GeoPts.SlopeOff.Y != WallStructureRef.GeoPts.GradeTop.Y)
            {
                // The three angles passed (SlopeAngle, π − SlopeAngle − Alpha, Alpha) always add
                // up to π, as a triangle's do. Math.Tan elsewhere in this method also takes
                // radians, so these angles are in radians.
                PointF pt = Util.FindCentroid(WallStructureRef.GeoPts.SlopeToe, WallStructureRef.GeoPts.CalcSlopeInt, WallStructureRef.GeoPts.ReinEndTop, WallStructureRef.Geometry.SlopeAngle, (Math.PI - WallStructureRef.Geometry.SlopeAngle - WallStructureRef.Geometry.Alpha), WallStructureRef.Geometry.Alpha);
                // Only the X coordinate depends on this test. Left of ReinEndTop, X lies two
                // thirds of the way from SlopeToe to SlopeOff; otherwise X comes from the
                // centroid. Y is always the centroid's Y.
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    WallStructureRef.ResultData.LenX[5] = 2.0f / 3.0f * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X;
                }
                else
                {
                    WallStructureRef.ResultData.LenX[5] = pt.X;
                }
                WallStructureRef.ResultData.LenY[5] = pt.Y;
            }
            // Needs a non-zero slope angle and the slope-off point left of the slope intersection.
            if (WallStructureRef.Geometry.SlopeAngle != 0.0 && WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.CalcSlopeInt.X)
            {
                // X is halfway from SlopeOff.X to the average of CalcReinEndTop.X and
                // CalcSlopeInt.X; with 2, 6 and 10 this gives 5.
                WallStructureRef.ResultData.LenX[6] = 1.0f / 2.0f * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2.0f - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X;
                WallStructureRef.ResultData.LenY[6] = 1.0f / 2.0f * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            // The load strip's horizontal span is cut off at CalcReinEndTop.X. With offset 2 and
            // end-top 8, a width of 12 gives X = 5 (first branch), while a width of 6 gives X = 4
            // (second branch). In both branches Y is midway between CalcReinEndTop.Y and
            // CalcSlopeInt.Y. Slots 26, 8 and 29 repeat this pattern with their own offset and
            // width points.
            if (WallStructureRef.GeoPts.LLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[7] = 1.0f / 2.0f * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X;
                WallStructureRef.ResultData.LenY[7] = 1.0f / 2.0f * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[7] = (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2.0f;
                WallStructureRef.ResultData.LenY[7] = (float)(0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y);
            }
            if (WallStructureRef.GeoPts.LL2Width.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[26] = (float)(0.5 * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X);
                WallStructureRef.ResultData.LenY[26] = (float)(0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y);
            }
            else
            {
                WallStructureRef.ResultData.LenX[26] = (float)((WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2.0f);
                WallStructureRef.ResultData.LenY[26] = (float)(0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y);
            }
            if (WallStructureRef.GeoPts.DLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[8] = 1.0f / 2.0f * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X;
                WallStructureRef.ResultData.LenY[8] = 1.0f / 2.0f * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[8] = (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2.0f;
                WallStructureRef.ResultData.LenY[8] = (float)(0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y);
            }
            if (WallStructureRef.GeoPts.DL2Width.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[29] = 1.0f / 2.0f * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DL2Offset.X) + WallStructureRef.GeoPts.DL2Offset.X;
                WallStructureRef.ResultData.LenY[29] = 1.0f / 2.0f * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[29] = (WallStructureRef.GeoPts.DL2Width.X + WallStructureRef.GeoPts.DL2Offset.X) / 2.0f;
                WallStructureRef.ResultData.LenY[29] = (float)(0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y);
            }
            // Takes half the span from UniformOffset.X to CalcReinEndTop.X, but adds GradeTop.X
            // rather than UniformOffset.X. Y is copied from slot 8, so slot 8 must already be set.
            WallStructureRef.ResultData.LenX[20] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2.0f + WallStructureRef.GeoPts.GradeTop.X;
            WallStructureRef.ResultData.LenY[20] = WallStructureRef.ResultData.LenY[8];
            // Moves one third of the slope-intersection height up a line leaning by Batter + Tilt,
            // starting from the bottom reinforcement end.
            WallStructureRef.ResultData.LenX[9] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3.0f * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
            WallStructureRef.ResultData.LenY[9] = (float)(WallStructureRef.GeoPts.CalcSlopeInt.Y / 3.0);
            // Slots 10, 11, 30 and 25 all use the X midway between ReinEndBottom.X and
            // CalcSlopeInt.X. They differ only in Y.
            WallStructureRef.ResultData.LenX[10] = (float)(WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0f);
            WallStructureRef.ResultData.LenY[10] = (float)(WallStructureRef.GeoPts.CalcSlopeInt.Y / 2.0);
            WallStructureRef.ResultData.LenX[11] = (float)(WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0f);
            // Half the height left after subtracting the dead-load embedment; slot 30 does the
            // same with the second embedment.
            WallStructureRef.ResultData.LenY[11] = 0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.Geometry.DeadLoadEmbedment);
            WallStructureRef.ResultData.LenX[30] = (float)(WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0f);
            WallStructureRef.ResultData.LenY[30] = 0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.Geometry.DeadLoad2Embedment);
            // Slots 12 and 13 share X, a quarter of the mechanical height. Their Y values are half
            // the design height and half the mechanical height.
            WallStructureRef.ResultData.LenX[12] = WallStructureRef.GetMechanicalHt() / 2.0 / 2.0;
            WallStructureRef.ResultData.LenY[12] = 0.5 * WallStructureRef.Geometry.DesignHt;
            WallStructureRef.ResultData.LenX[13] = WallStructureRef.GetMechanicalHt() / 2.0 / 2.0;
            WallStructureRef.ResultData.LenY[13] = 0.5 * WallStructureRef.GetMechanicalHt();
            WallStructureRef.ResultData.LenX[14] = 0.6f * (0.5 * WallStructureRef.GetMechanicalHt());
            // Design height plus one third of half the mechanical height, raised by the tangent of
            // the slope angle.
            WallStructureRef.ResultData.LenY[14] = 1.0f / 3.0f * (0.5 * WallStructureRef.GetMechanicalHt()) * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.Geometry.DesignHt;
            WallStructureRef.ResultData.LenX[15] = 0.5 * WallStructureRef.GetMechanicalHt();
            WallStructureRef.ResultData.LenY[15] = WallStructureRef.GetMechanicalHt();
            // Midpoint of the uniform-load offset and width points, in both coordinates.
            WallStructureRef.ResultData.LenX[18] = (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2.0f;
            WallStructureRef.ResultData.LenY[18] = (WallStructureRef.GeoPts.UniformOffset.Y + WallStructureRef.GeoPts.UniformWidth.Y) / 2.0f;
            // Copies slots 9 and 10, so it must run after them.
            WallStructureRef.ResultData.LenX[19] = WallStructureRef.ResultData.LenX[9];
            WallStructureRef.ResultData.LenY[19] = WallStructureRef.ResultData.LenY[10];
            WallStructureRef.ResultData.LenX[25] = (float)(WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0);
            WallStructureRef.ResultData.LenY[25] = (float)(WallStructureRef.GeoPts.CalcSlopeInt.Y / 2.0);
        }
    }
}
