/*
 * Computes the moment-arm coordinates of the wall's loads for the LRFD reinforced design and
 * stores them in numbered slots of WallStructureRef.ResultData. CalcLengths writes absolute x and
 * y positions into LenX and LenY. Each position is a fraction along a segment, a midpoint or a
 * triangle centroid, built from points in WallStructureRef.GeoPts and values in
 * WallStructureRef.Geometry. CalcLengthsCenter runs the base version first and then fills LenXC
 * and LenYC with the same kinds of points, but most x values are measured from the middle of the
 * base width between BottomFront and CalcReinEndBottom. Both methods only read the geometry, so
 * GeoPts and Geometry must already describe the current wall before either is called. Slots
 * written under a condition keep their previous contents when that condition is false.
 */
using System;
using System.Drawing;
// needed for PointF

namespace CydaZo
{
	public partial class ReinforcedDesignLRFD : ReinforcedDesign
	{
        #region Calculates the moment arms

        /// <summary>
        /// Overrides the base hook and fills LenX/LenY slots 2 to 15, 18, 19, 20, 25 and 26 with
        /// absolute coordinates. Nothing is cleared first, so the guarded slots 4, 5 and 6 keep
        /// whatever they held before when their conditions fail.
        /// </summary>
        public override void CalcLengths()
        {
            float CalcReinEndX = WallStructureRef.GeoPts.GradeTop.X;
            float Toe = WallStructureRef.GeoPts.BottomBack.X;
            // TempY is the vertical rise from BottomBack up to GradeTop and feeds arms d1 and d2.
            // For example, GradeTop.Y 12 and BottomBack.Y 0 give 12.
            double TempY = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y;
            PointF CoMFaceReinSegment;

            // arm d1
            WallStructureRef.ResultData.LenX[2] = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2 / 3 + WallStructureRef.GeoPts.BottomBack.X;
            // Arm d1 (slot 2): x lies two thirds of the way from BottomBack.X toward GradeTop.X,
            // and y is one third of TempY. For example, BottomBack.X 2, GradeTop.X 8 and TempY 12
            // give x = 6 and y = 4.
            WallStructureRef.ResultData.LenY[2] = Convert.ToSingle(1.0f / 3 * TempY);
            // arm d2

            WallStructureRef.ResultData.LenX[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.GeoPts.GradeTop.X;
            // Arm d2 (slot 3): x is the midpoint between GradeTop.X and CalcReinEndBottom.X, and y
            // is half of TempY. For example, GradeTop.X 8, CalcReinEndBottom.X 14 and TempY 12
            // give (11, 6).
            WallStructureRef.ResultData.LenY[3] = Convert.ToSingle(TempY / 2);

            // arm d4
            if (WallStructureRef.GeoPts.CalcReinEndTop.X > WallStructureRef.GeoPts.CalcReinEndBottom.X)
            {
                // Arm d4 (slot 4) is set only when CalcReinEndTop lies right of CalcReinEndBottom.
                // Its x is one third of that horizontal offset from the bottom point, and its y is
                // two thirds of the rise. For example, bottom (10, 0) and top (13, 12) give (11,
                // 8).
                WallStructureRef.ResultData.LenX[4] = (1.0f / 3) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X;
                WallStructureRef.ResultData.LenY[4] = (2.0f / 3) * (WallStructureRef.GeoPts.CalcReinEndTop.Y - WallStructureRef.GeoPts.CalcReinEndBottom.Y) + WallStructureRef.GeoPts.CalcReinEndBottom.Y;
            }

            // arm d6
            if (WallStructureRef.GeoPts.SlopeOff.Y != WallStructureRef.GeoPts.GradeTop.Y)
            {
                // Arm d6 (slot 5) is set only when SlopeOff and GradeTop differ in height. The
                // three angles passed, SlopeAngle, π minus SlopeAngle minus Alpha, and Alpha, add
                // up to π, matching the three corners SlopeToe, CalcSlopeInt and ReinEndTop of one
                // triangle.
                CoMFaceReinSegment = Util.FindCentroid(WallStructureRef.GeoPts.SlopeToe, WallStructureRef.GeoPts.CalcSlopeInt, WallStructureRef.GeoPts.ReinEndTop, WallStructureRef.Geometry.SlopeAngle, (Math.PI - WallStructureRef.Geometry.SlopeAngle - WallStructureRef.Geometry.Alpha), WallStructureRef.Geometry.Alpha);

                // When SlopeOff lies left of ReinEndTop, x is two thirds of the way from
                // SlopeToe.X to SlopeOff.X, so SlopeToe.X 8 and SlopeOff.X 11 give 10. Otherwise
                // the centroid's x is used. The y value always comes from the centroid.
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    WallStructureRef.ResultData.LenX[5] = (2.0f / 3) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X;
                }
                else
                {
                    WallStructureRef.ResultData.LenX[5] = CoMFaceReinSegment.X;
                }
                WallStructureRef.ResultData.LenY[5] = CoMFaceReinSegment.Y;
            }
            // arm d7
            if (WallStructureRef.Geometry.SlopeAngle != 0 && WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.CalcSlopeInt.X)
            {
                // Arm d7 (slot 6) needs a nonzero SlopeAngle and SlopeOff left of CalcSlopeInt.
                // First take the midpoint of CalcReinEndTop.X and CalcSlopeInt.X, then go halfway
                // from SlopeOff.X to it. For example, 14, 20 and 9 give (17 − 9) / 2 + 9 = 13. The
                // y value is halfway from CalcReinEndTop.Y up to CalcSlopeInt.Y.
                WallStructureRef.ResultData.LenX[6] = 1.0f / 2 * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X;
                WallStructureRef.ResultData.LenY[6] = (1.0f / 2) * ((WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y)) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            // Slot 7 covers the strip from LLOffset to LLWidth. When LLWidth.X reaches at least
            // CalcReinEndTop.X, the strip is cut at CalcReinEndTop.X and x is the midpoint of
            // LLOffset.X and CalcReinEndTop.X. For example, 10 and 20 give 15. Otherwise x is the
            // midpoint of LLOffset.X and LLWidth.X, so LLWidth.X 18 gives 14.
            if (WallStructureRef.GeoPts.LLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[7] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X;

                // The y value is the same in both branches: halfway between CalcReinEndTop.Y and
                // CalcSlopeInt.Y. For example, 12 and 16 give 14.
                WallStructureRef.ResultData.LenY[7] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[7] = (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2;
                WallStructureRef.ResultData.LenY[7] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // arm d8
            if (WallStructureRef.GeoPts.LL2Width.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                // Slot 26 (arm d8) applies the slot 7 rule to the LL2Offset to LL2Width strip,
                // with the same cut at CalcReinEndTop.X and the same mid-height y.
                WallStructureRef.ResultData.LenX[26] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X;
                WallStructureRef.ResultData.LenY[26] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[26] = (WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2;
                WallStructureRef.ResultData.LenY[26] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // arm d9
            if (WallStructureRef.GeoPts.DLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                // Slot 8 (arm d9) applies the same rule to the DLOffset to DLWidth strip. Its y is
                // later copied into slot 20, so this block must run before that copy.
                WallStructureRef.ResultData.LenX[8] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X;
                WallStructureRef.ResultData.LenY[8] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[8] = (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2;
                WallStructureRef.ResultData.LenY[8] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            // arm d20

            WallStructureRef.ResultData.LenX[20] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X;
            // Arm d20 (slot 20): x is half the span from UniformOffset.X to CalcReinEndTop.X,
            // added to GradeTop.X. For example, UniformOffset.X 10, CalcReinEndTop.X 20 and
            // GradeTop.X 8 give 13. The y value is taken from slot 8 as just computed.
            WallStructureRef.ResultData.LenY[20] = WallStructureRef.ResultData.LenY[8];
            // arm d10
            WallStructureRef.ResultData.LenX[9] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
            // Arm d10 (slot 9): y is one third of CalcSlopeInt.Y. The x value starts at
            // CalcReinEndBottom.X and shifts by that height times tan(Batter + Tilt), with the
            // angles in radians. For example, CalcSlopeInt.Y 15, an angle sum of 0.1 and
            // CalcReinEndBottom.X 14 give y 5 and x ≈ 14 + 5 × 0.1003 ≈ 14.50.
            WallStructureRef.ResultData.LenY[9] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 3;
            // arm d12

            WallStructureRef.ResultData.LenX[10] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2;

            // Arm d12 (slot 10): x is the midpoint of ReinEndBottom.X and CalcSlopeInt.X, and y is
            // half of CalcSlopeInt.Y. Slot 11 reuses this x, and slot 25 reuses both coordinates.
            WallStructureRef.ResultData.LenY[10] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
            //        arm d16
            WallStructureRef.ResultData.LenX[11] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2;

            // Slot 11 (arm d16) takes slot 10's x, but its y is half of CalcSlopeInt.Y after
            // DeadLoadEmbedment is subtracted. For example, 15 and 3 give 6.
            WallStructureRef.ResultData.LenY[11] = 0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.Geometry.DeadLoadEmbedment);
            //        arm d24
            WallStructureRef.ResultData.LenX[12] = WallStructureRef.GetMechanicalHt() / 2 / 2;
            // Slots 12 and 13 (arm d24) both take x as a quarter of GetMechanicalHt(). Slot 12's y
            // is half of DesignHt, and slot 13's y is half of GetMechanicalHt(). For example, a
            // mechanical height of 16 and DesignHt of 12 give x 4, with y 6 and 8.
            WallStructureRef.ResultData.LenY[12] = 0.5 * WallStructureRef.Geometry.DesignHt;

            WallStructureRef.ResultData.LenX[13] = WallStructureRef.GetMechanicalHt() / 2 / 2;
            WallStructureRef.ResultData.LenY[13] = 0.5 * WallStructureRef.GetMechanicalHt();
            //      arm d14
            WallStructureRef.ResultData.LenX[14] = 0.6f * (0.5 * WallStructureRef.GetMechanicalHt());
            // Arm d14 (slot 14): x is 0.6 of half the mechanical height. The y value is DesignHt
            // plus one third of that half-height times tan(SlopeAngle), so a zero slope leaves
            // exactly DesignHt. For example, height 16, SlopeAngle 0.5 rad and DesignHt 12 give x
            // 4.8 and y ≈ 12 + 8/3 × 0.546 ≈ 13.46.
            WallStructureRef.ResultData.LenY[14] = (1.0f / 3) * (0.5 * WallStructureRef.GetMechanicalHt()) * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.Geometry.DesignHt;
            // Slot 15 places x at half the mechanical height and y at the full mechanical height.
            WallStructureRef.ResultData.LenX[15] = 0.5 * WallStructureRef.GetMechanicalHt();
            WallStructureRef.ResultData.LenY[15] = WallStructureRef.GetMechanicalHt();

            // Slot 18 is the midpoint of the UniformOffset and UniformWidth points, in both x and
            // y.
            WallStructureRef.ResultData.LenX[18] = (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2;
            WallStructureRef.ResultData.LenY[18] = (WallStructureRef.GeoPts.UniformOffset.Y + WallStructureRef.GeoPts.UniformWidth.Y) / 2;
            // Slot 19 combines slot 9's x with slot 10's y, so both of those slots must be written
            // above this point.
            WallStructureRef.ResultData.LenX[19] = WallStructureRef.ResultData.LenX[9];
            WallStructureRef.ResultData.LenY[19] = WallStructureRef.ResultData.LenY[10];
            //      arm d25
            WallStructureRef.ResultData.LenX[25] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2;
            // Slot 25 (arm d25) repeats the slot 10 formulas rather than copying that slot. A
            // change to one must be mirrored in the other to keep them equal.
            WallStructureRef.ResultData.LenY[25] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
        }

        /// <summary>
        /// Runs the base version first and then writes LenXC/LenYC with the same arms. Apart from
        /// the few copied ys, each slot is computed again from the geometry rather than read from
        /// LenX/LenY, so this method does not depend on CalcLengths having run.
        /// </summary>
        public override void CalcLengthsCenter()
        {
            // TotalWidth is the horizontal span from BottomFront.X to CalcReinEndBottom.X, and
            // half of it is the reference for every centred x below. For example, BottomFront.X 0
            // and CalcReinEndBottom.X 10 put the centre at 5.
            double TotalWidth = WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.BottomFront.X;

            // The base call comes before the writes below, so for any slot that both set, the
            // value from this method is the one left in place.
            base.CalcLengthsCenter();

            float CalcReinEndX = WallStructureRef.GeoPts.GradeTop.X;
            float Toe = WallStructureRef.GeoPts.BottomBack.X;
            // TempY is again the rise from BottomBack to GradeTop and supplies the y arms of slots
            // 0 to 3.
            double TempY = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y;

            // arm d1
            if (WallStructureRef.CenterOfMassSoilWedge.X > TotalWidth / 2)
            {
                // Slot 0 measures the soil wedge's centre of mass, held on WallStructureRef, from
                // the centre. Either branch yields the non-negative distance: with the centre at
                // 5, a CoM.X of 7 or 3 gives 2. Its y is half of TempY.
                WallStructureRef.ResultData.LenXC[0] =
                    WallStructureRef.CenterOfMassSoilWedge.X - TotalWidth / 2;
            }
            else
            {
                WallStructureRef.ResultData.LenXC[0] =
                    TotalWidth / 2 - WallStructureRef.CenterOfMassSoilWedge.X;
            }

            WallStructureRef.ResultData.LenYC[0] = Convert.ToSingle(0.5 * TempY);
            // arm d2
            if (WallStructureRef.CenterOfMassBlocks.X > TotalWidth / 2)
            {
                // Slot 1 applies the same non-negative distance rule to the blocks' centre of
                // mass. Its y is also half of TempY.
                WallStructureRef.ResultData.LenXC[1] = WallStructureRef.CenterOfMassBlocks.X - TotalWidth / 2;
            }
            else
            {
                WallStructureRef.ResultData.LenXC[1] = TotalWidth / 2 - WallStructureRef.CenterOfMassBlocks.X;
            }
            WallStructureRef.ResultData.LenYC[1] = Convert.ToSingle(0.5 * TempY);
            // Slot 2 is first filled with the absolute d1 x used in CalcLengths, then replaced by
            // its centred value in the branch below.
            WallStructureRef.ResultData.LenXC[2] = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2.0 / 3 + WallStructureRef.GeoPts.BottomBack.X;
            // From here most slots use this two-branch form. If x lies right of the centre, store
            // the centre minus x; otherwise store x minus the centre. Both branches give minus the
            // distance: with the centre at 5, both x 7 and x 3 give −2.
            if (WallStructureRef.ResultData.LenXC[2] > TotalWidth / 2)
            {
                WallStructureRef.ResultData.LenXC[2] =
                    (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2.0 / 3 + WallStructureRef.GeoPts.BottomBack.X - TotalWidth / 2;
            }
            else
            {
                WallStructureRef.ResultData.LenXC[2] = TotalWidth / 2 - ((WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2.0 / 3 + WallStructureRef.GeoPts.BottomBack.X);
            }
            // The y value stays absolute: one third of TempY, as for d1 in CalcLengths.
            WallStructureRef.ResultData.LenYC[2] = Convert.ToSingle(1.0 / 3 * TempY);
            // arm d2

            WallStructureRef.ResultData.LenXC[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.GeoPts.GradeTop.X;
            if (WallStructureRef.ResultData.LenXC[3] > TotalWidth / 2)
            {
                WallStructureRef.ResultData.LenXC[3] = TotalWidth / 2 - ((WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.GeoPts.GradeTop.X);
            }
            else
            {
                WallStructureRef.ResultData.LenXC[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2.0 + WallStructureRef.GeoPts.GradeTop.X - TotalWidth / 2;
            }

            // Slot 3's y stays absolute, at half of TempY.
            WallStructureRef.ResultData.LenYC[3] = Convert.ToSingle(TempY / 2);

            // arm d4
            if (WallStructureRef.GeoPts.CalcReinEndTop.X > WallStructureRef.GeoPts.CalcReinEndBottom.X)
            {
                // Slot 4 is written only when CalcReinEndTop lies right of CalcReinEndBottom.
                // Otherwise it keeps whatever the base call or an earlier run left there.
                WallStructureRef.ResultData.LenXC[4] = (1.0f / 3) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X;
                if (WallStructureRef.ResultData.LenXC[4] > TotalWidth / 2)
                {
                    WallStructureRef.ResultData.LenXC[4] =
                        TotalWidth / 2 - ((1.0f / 3) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X);
                }
                else
                {
                    WallStructureRef.ResultData.LenXC[4] = (1.0f / 3) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X - TotalWidth / 2;
                }
                // The y value is the absolute two-thirds-of-rise point, unchanged from
                // CalcLengths.
                WallStructureRef.ResultData.LenYC[4] = (2.0f / 3) * (WallStructureRef.GeoPts.CalcReinEndTop.Y - WallStructureRef.GeoPts.CalcReinEndBottom.Y) + WallStructureRef.GeoPts.CalcReinEndBottom.Y;
            }

            // arm d6
            if (WallStructureRef.GeoPts.SlopeOff.Y != WallStructureRef.GeoPts.GradeTop.Y)
            {
                // This is the same centroid call as in CalcLengths. Its x is used only in the else
                // branch, but its y is stored in slot 5 whenever this block runs.
                PointF CoMFaceReinSegment = Util.FindCentroid(WallStructureRef.GeoPts.SlopeToe, WallStructureRef.GeoPts.CalcSlopeInt, WallStructureRef.GeoPts.ReinEndTop, WallStructureRef.Geometry.SlopeAngle, (Math.PI - WallStructureRef.Geometry.SlopeAngle - WallStructureRef.Geometry.Alpha), WallStructureRef.Geometry.Alpha);
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    // The absolute x is computed first and then centred. The ternary-free if/else
                    // re-evaluates the full expression rather than reusing the stored value.
                    WallStructureRef.ResultData.LenXC[5] = (2.0f / 3) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X;
                    if (WallStructureRef.ResultData.LenXC[5] > TotalWidth / 2)
                        WallStructureRef.ResultData.LenXC[5] =
                            TotalWidth / 2 - ((2.0f / 3) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X);
                    else
                        WallStructureRef.ResultData.LenXC[5] = (2.0f / 3) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X - TotalWidth / 2;
                }
                else
                {
                    WallStructureRef.ResultData.LenXC[5] = CoMFaceReinSegment.X;
                    if (WallStructureRef.ResultData.LenXC[5] > TotalWidth / 2)
                        WallStructureRef.ResultData.LenXC[5] = TotalWidth / 2 - CoMFaceReinSegment.X;
                    else
                        WallStructureRef.ResultData.LenXC[5] = CoMFaceReinSegment.X - TotalWidth / 2;

                }
                WallStructureRef.ResultData.LenYC[5] = CoMFaceReinSegment.Y;
            }
            // arm d7
            if (WallStructureRef.Geometry.SlopeAngle != 0 && WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.CalcSlopeInt.X)
            {
                // Slot 6 keeps the CalcLengths conditions, a nonzero SlopeAngle and SlopeOff left
                // of CalcSlopeInt, so it also stays untouched when they fail.
                WallStructureRef.ResultData.LenXC[6] = 1.0f / 2 * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X;
                if (WallStructureRef.ResultData.LenXC[6] > TotalWidth / 2)
                    WallStructureRef.ResultData.LenXC[6] =
                        TotalWidth / 2 - (1.0f / 2 * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X);
                else
                    WallStructureRef.ResultData.LenXC[6] = 1.0f / 2 * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X - TotalWidth / 2;
                WallStructureRef.ResultData.LenYC[6] = (1.0f / 2) * ((WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y)) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // Slots 7, 26 and 8 keep the strip-cut rule from CalcLengths and then centre the
            // resulting x. Their y values remain absolute at mid-height between CalcReinEndTop and
            // CalcSlopeInt.
            if (WallStructureRef.GeoPts.LLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenXC[7] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X;
                if (WallStructureRef.ResultData.LenXC[7] > TotalWidth / 2)
                    WallStructureRef.ResultData.LenXC[7] = TotalWidth / 2 - ((1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X);
                else
                    WallStructureRef.ResultData.LenXC[7] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X - TotalWidth / 2;
                WallStructureRef.ResultData.LenYC[7] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenXC[7] = (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2;
                if (WallStructureRef.ResultData.LenXC[7] > TotalWidth / 2)
                    WallStructureRef.ResultData.LenXC[7] = TotalWidth / 2 - (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2;
                else
                    WallStructureRef.ResultData.LenXC[7] = (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2 - TotalWidth / 2;

                WallStructureRef.ResultData.LenYC[7] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // arm d8
            if (WallStructureRef.GeoPts.LL2Width.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenXC[26] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X;
                if (WallStructureRef.ResultData.LenXC[26] > TotalWidth / 2)
                    WallStructureRef.ResultData.LenXC[26] =
                        TotalWidth / 2 - ((1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X);
                else
                    WallStructureRef.ResultData.LenXC[26] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X - TotalWidth / 2;
                WallStructureRef.ResultData.LenYC[26] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                // In the uncut case the midpoint of LL2Offset.X and LL2Width.X is tested directly,
                // without storing it first. The result matches the store-then-test form used for
                // slot 7.
                if ((WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2 > TotalWidth / 2)
                    WallStructureRef.ResultData.LenXC[26] = TotalWidth / 2 - (WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2;
                else
                    WallStructureRef.ResultData.LenXC[26] = (WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2 - TotalWidth / 2;
                WallStructureRef.ResultData.LenYC[26] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // arm d9
            if (WallStructureRef.GeoPts.DLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenXC[8] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X;
                if (WallStructureRef.ResultData.LenXC[8] > TotalWidth / 2)
                    WallStructureRef.ResultData.LenXC[8] = TotalWidth / 2 - ((1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X);
                else
                    WallStructureRef.ResultData.LenXC[8] = (1.0f / 2) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X - TotalWidth / 2;
                WallStructureRef.ResultData.LenYC[8] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                // The DL strip's uncut midpoint is tested directly, as for slot 26.
                if ((WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2 > TotalWidth / 2)
                    WallStructureRef.ResultData.LenXC[8] = TotalWidth / 2 - (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2;
                else
                    WallStructureRef.ResultData.LenXC[8] = (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2 - TotalWidth / 2;
                WallStructureRef.ResultData.LenYC[8] = 1.0f / 2 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            // arm d20

            WallStructureRef.ResultData.LenXC[20] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X;
            // Slot 20 centres the same x as in CalcLengths: half of CalcReinEndTop.X minus
            // UniformOffset.X, plus GradeTop.X.
            if (WallStructureRef.ResultData.LenXC[20] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[20] =
                    TotalWidth / 2 - ((WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X);
            else
                WallStructureRef.ResultData.LenXC[20] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X - TotalWidth / 2;
            // The y value is copied from LenYC[8], so the slot 8 block above must run first.
            WallStructureRef.ResultData.LenYC[20] = WallStructureRef.ResultData.LenYC[8];
            // arm d10
            WallStructureRef.ResultData.LenXC[9] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
            // Slot 9 centres the x of the point shifted by tan(Batter + Tilt) at one third of
            // CalcSlopeInt.Y.
            if (WallStructureRef.ResultData.LenXC[9] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[9] =
                    TotalWidth / 2 - (WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt));
            else
                WallStructureRef.ResultData.LenXC[9] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) - TotalWidth / 2;
            // The y value stays absolute at one third of CalcSlopeInt.Y.
            WallStructureRef.ResultData.LenYC[9] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 3;
            // arm d12

            WallStructureRef.ResultData.LenXC[10] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0;
            // Slot 10 centres the midpoint of ReinEndBottom.X and CalcSlopeInt.X.
            if (WallStructureRef.ResultData.LenXC[10] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[10] =
                    TotalWidth / 2 - (WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0);
            else
                WallStructureRef.ResultData.LenXC[10] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 - TotalWidth / 2;

            // The y value stays at half of CalcSlopeInt.Y, and slot 19 copies it below.
            WallStructureRef.ResultData.LenYC[10] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
            //        arm d16
            WallStructureRef.ResultData.LenXC[11] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0;
            // Slot 11 centres the same midpoint as slot 10.
            if (WallStructureRef.ResultData.LenXC[11] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[11] = TotalWidth / 2 - (WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0);
            else
                WallStructureRef.ResultData.LenXC[11] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 - TotalWidth / 2;

            // The y value is half of CalcSlopeInt.Y after removing DeadLoadEmbedment, as in
            // CalcLengths.
            WallStructureRef.ResultData.LenYC[11] = 0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.Geometry.DeadLoadEmbedment);
            //        arm d24
            WallStructureRef.ResultData.LenXC[12] = WallStructureRef.GetMechanicalHt() / 2 / 2;
            // Slots 12 and 13 start from the same quarter of the mechanical height, so their
            // centred x values are equal; only their y values differ.
            if (WallStructureRef.ResultData.LenXC[12] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[12] = TotalWidth / 2 - WallStructureRef.GetMechanicalHt() / 2 / 2;
            else
                WallStructureRef.ResultData.LenXC[12] = WallStructureRef.GetMechanicalHt() / 2 / 2 - TotalWidth / 2;
            WallStructureRef.ResultData.LenYC[12] = 0.5 * WallStructureRef.Geometry.DesignHt;
            WallStructureRef.ResultData.LenXC[13] = WallStructureRef.GetMechanicalHt() / 2 / 2;
            if (WallStructureRef.ResultData.LenXC[13] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[13] = TotalWidth / 2 - WallStructureRef.GetMechanicalHt() / 2 / 2;
            else
                WallStructureRef.ResultData.LenXC[13] = WallStructureRef.GetMechanicalHt() / 2 / 2 - TotalWidth / 2;
            // The y value is half the mechanical height, while slot 12 above uses half of
            // DesignHt.
            WallStructureRef.ResultData.LenYC[13] = 0.5 * WallStructureRef.GetMechanicalHt();
            //      arm d14
            WallStructureRef.ResultData.LenXC[14] = 0.6f * (0.5 * WallStructureRef.GetMechanicalHt());
            // Slot 14 centres 0.6 of half the mechanical height. For example, height 16 and a
            // centre of 5 give −0.2.
            if (WallStructureRef.ResultData.LenXC[14] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[14] = TotalWidth / 2 - 0.6f * (0.5 * WallStructureRef.GetMechanicalHt());
            else
                WallStructureRef.ResultData.LenXC[14] = 0.6f * (0.5 * WallStructureRef.GetMechanicalHt()) - TotalWidth / 2;
            // The y value repeats the DesignHt-plus-slope term from CalcLengths, so a zero
            // SlopeAngle yields DesignHt.
            WallStructureRef.ResultData.LenYC[14] = (1.0f / 3) * (0.5 * WallStructureRef.GetMechanicalHt()) * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.Geometry.DesignHt;
            WallStructureRef.ResultData.LenXC[15] = 0.5 * WallStructureRef.GetMechanicalHt();
            // Slot 15 centres half the mechanical height. Its y below is the full mechanical
            // height.
            if (WallStructureRef.ResultData.LenXC[15] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[15] = TotalWidth / 2 - 0.5 * WallStructureRef.GetMechanicalHt();
            else
                WallStructureRef.ResultData.LenXC[15] = 0.5 * WallStructureRef.GetMechanicalHt() - TotalWidth / 2;

            WallStructureRef.ResultData.LenYC[15] = WallStructureRef.GetMechanicalHt();

            WallStructureRef.ResultData.LenXC[18] = (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2;
            // Slot 18 centres the x midpoint of UniformOffset and UniformWidth. Its y midpoint
            // below stays absolute.
            if (WallStructureRef.ResultData.LenXC[18] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[18] = TotalWidth / 2 - (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2;
            else
                WallStructureRef.ResultData.LenXC[18] = (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2 - TotalWidth / 2;

            WallStructureRef.ResultData.LenYC[18] = (WallStructureRef.GeoPts.UniformOffset.Y + WallStructureRef.GeoPts.UniformWidth.Y) / 2;
            // Same arm as slot 9, measured from the same absolute position.
            WallStructureRef.ResultData.LenXC[19] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
            if (WallStructureRef.ResultData.LenXC[19] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[19] = TotalWidth / 2 - (WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt));
            else
                WallStructureRef.ResultData.LenXC[19] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) - TotalWidth / 2;

            // The y value is copied from LenYC[10], so slot 10 must be written above this line.
            WallStructureRef.ResultData.LenYC[19] = WallStructureRef.ResultData.LenYC[10];

            //      arm d25
            WallStructureRef.ResultData.LenXC[25] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0;
            // Slot 25 centres the same midpoint as slots 10 and 11.
            if (WallStructureRef.ResultData.LenXC[25] > TotalWidth / 2)
                WallStructureRef.ResultData.LenXC[25] =
                    TotalWidth / 2 - (WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0);
            else
                WallStructureRef.ResultData.LenXC[25] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 - TotalWidth / 2;

            // The y value stays absolute at half of CalcSlopeInt.Y, equal to slot 10's y.
            WallStructureRef.ResultData.LenYC[25] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
        }

        #endregion
    }
}
