/*
 * Computes lever positions for each load component of the wall in WallStructureRef and stores them
 * in ResultData's indexed LenX/LenY and LenXC/LenYC arrays. Both methods only read GeoPts and
 * Geometry, so those points must already be filled when either runs. Most X values are fractions
 * of a span between two points (midpoints, thirds, two-thirds) or a triangle centroid from
 * Util.FindCentroid. CalcLengths stores those positions as they are. CalcLengthsCenter first runs
 * the base class version, then rewrites entries with each X compared against half of femLength,
 * the horizontal span from BottomFront to CalcReinEndBottom. Some entries copy others, so the
 * order of statements matters.
 */
using System;
using System.Drawing;

namespace CydaZo
{
    /// <summary>
    /// AASHTO LRFD 2012 calculation of reinforcement design
    /// </summary>
    public partial class ReinDesignAASHTOLRFD2012 : ReinDesignAASHTO2002
    {
        /// <summary>
        /// Fills the LenX/LenY pair at indices 2–15, 18–20, 25 and 26. Indices 4, 5 and 6 are
        /// written only when their guarding geometry condition holds; otherwise they keep whatever
        /// value they held before the call. Nothing is returned: results live only in
        /// WallStructureRef.ResultData.
        /// </summary>
        public override void CalcLengths()
        {
            //backfill/bottom back geotech
            double LenX = WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X;
            // LenY is the vertical rise from BottomBack to GradeTop, and it is the basis for the Y
            // values of entries 2 and 3 below.
            double LenY = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y;

            // X sits two thirds of the way from BottomBack.X toward GradeTop.X; for BottomBack.X =
            // 1 and GradeTop.X = 4 this gives 1 + 3 · 2/3 = 3.
            WallStructureRef.ResultData.LenX[2] = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2 / 3 + WallStructureRef.GeoPts.BottomBack.X;
            // Y is one third of the rise and is not offset by BottomBack.Y. Convert.ToSingle
            // rounds the product to single precision before it is stored.
            WallStructureRef.ResultData.LenY[2] = Convert.ToSingle((float)(1.0 / 3.0) * LenY);

            //backfill
            WallStructureRef.ResultData.LenX[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.GeoPts.GradeTop.X;
            // The X above is the midpoint between GradeTop.X and CalcReinEndBottom.X; this Y is
            // half the rise, again not offset by BottomBack.Y.
            WallStructureRef.ResultData.LenY[3] = Convert.ToSingle(LenY / 2);

            // Entry 4 is set only when the reinforcement end at the top lies to the right of its
            // bottom end. When the two X values are equal or the top lies further left, LenX[4]
            // and LenY[4] are left untouched.
            if (WallStructureRef.GeoPts.CalcReinEndTop.X > WallStructureRef.GeoPts.CalcReinEndBottom.X)
            {
                // X is one third of the horizontal run from CalcReinEndBottom toward
                // CalcReinEndTop, while Y is two thirds of the vertical run, both offset from
                // CalcReinEndBottom; with bottom (2, 0) and top (5, 9) the point is (3, 6).
                WallStructureRef.ResultData.LenX[4] = (float)(1.0 / 3.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X;
                WallStructureRef.ResultData.LenY[4] = (float)(2.0 / 3.0) * (WallStructureRef.GeoPts.CalcReinEndTop.Y - WallStructureRef.GeoPts.CalcReinEndBottom.Y) + WallStructureRef.GeoPts.CalcReinEndBottom.Y;
            }

            //Backfill Slope
            if (WallStructureRef.GeoPts.SlopeOff.Y != WallStructureRef.GeoPts.GradeTop.Y)
            {
                // The three angles passed are SlopeAngle, Alpha and π minus both, so they add up
                // to π as the interior angles of the triangle SlopeToe, CalcSlopeInt, ReinEndTop,
                // in radians. The centroid's Y is used in both branches, its X only in the else
                // branch.
                PointF cent = Util.FindCentroid(WallStructureRef.GeoPts.SlopeToe, WallStructureRef.GeoPts.CalcSlopeInt, WallStructureRef.GeoPts.ReinEndTop, WallStructureRef.Geometry.SlopeAngle, Math.PI - WallStructureRef.Geometry.SlopeAngle - WallStructureRef.Geometry.Alpha, WallStructureRef.Geometry.Alpha);
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    // When the slope offset lies left of ReinEndTop, X is taken two thirds of the
                    // way from SlopeToe.X to SlopeOff.X instead of the centroid; for SlopeToe.X =
                    // 3 and SlopeOff.X = 9 that is 7.
                    WallStructureRef.ResultData.LenX[5] = (float)(2.0 / 3.0) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X;
                }
                else
                {
                    WallStructureRef.ResultData.LenX[5] = cent.X;
                }
                WallStructureRef.ResultData.LenY[5] = cent.Y;
            }

            //Bakfill slope reduction
            if (WallStructureRef.Geometry.SlopeAngle != 0 && WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.CalcSlopeInt.X)
            {
                // X is halfway between SlopeOff.X and the midpoint of CalcReinEndTop.X and
                // CalcSlopeInt.X. With 2, 6 and 10 the inner midpoint is 8 and the result is 2 +
                // (8 − 2)/2 = 5.
                WallStructureRef.ResultData.LenX[6] = (float)(1.0 / 2.0) * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X;
                // Y is the midpoint between CalcReinEndTop.Y and CalcSlopeInt.Y; the two live-load
                // entries and the dead-load entry below use this same Y in both their branches.
                WallStructureRef.ResultData.LenY[6] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Live Load
            if (WallStructureRef.GeoPts.LLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[7] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X;
                WallStructureRef.ResultData.LenY[7] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[7] = (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2;
                WallStructureRef.ResultData.LenY[7] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Live Load 2
            if (WallStructureRef.GeoPts.LL2Width.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[26] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X;
                WallStructureRef.ResultData.LenY[26] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[26] = (WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2;
                WallStructureRef.ResultData.LenY[26] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Dead Load 
            if (WallStructureRef.GeoPts.DLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenX[8] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X;
                WallStructureRef.ResultData.LenY[8] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenX[8] = (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2;
                WallStructureRef.ResultData.LenY[8] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Uniform Load
            WallStructureRef.ResultData.LenX[20] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X;
            WallStructureRef.ResultData.LenY[20] = WallStructureRef.ResultData.LenY[8];

            //Shear Key
            WallStructureRef.ResultData.LenX[9] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
            WallStructureRef.ResultData.LenY[9] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 3;

            //Soil Pressure

            WallStructureRef.ResultData.LenX[10] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2;
            WallStructureRef.ResultData.LenY[10] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
            //KA
            WallStructureRef.ResultData.LenX[11] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2;
            // Y deducts DeadLoadEmbedment from CalcSlopeInt.Y before halving, so CalcSlopeInt.Y =
            // 10 with an embedment of 2 gives 4.
            WallStructureRef.ResultData.LenY[11] = 0.5 * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.Geometry.DeadLoadEmbedment);

            //wall weight
            WallStructureRef.ResultData.LenX[12] = WallStructureRef.GetMechanicalHt() / 2 / 2;
            WallStructureRef.ResultData.LenY[12] = 0.5 * WallStructureRef.Geometry.DesignHt;
            //Surcharge
            WallStructureRef.ResultData.LenX[13] = WallStructureRef.GetMechanicalHt() / 2 / 2;
            WallStructureRef.ResultData.LenY[13] = 0.5 * WallStructureRef.GetMechanicalHt();
            //Backfill Fill differential
            WallStructureRef.ResultData.LenX[14] = 0.6f * (0.5 * WallStructureRef.GetMechanicalHt());
            WallStructureRef.ResultData.LenY[14] = (float)(1.0 / 3.0) * (0.5 * WallStructureRef.GetMechanicalHt()) * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.Geometry.DesignHt;
            // Entry 15 stands at half the mechanical height horizontally and at the full
            // mechanical height vertically.
            WallStructureRef.ResultData.LenX[15] = 0.5 * WallStructureRef.GetMechanicalHt();
            WallStructureRef.ResultData.LenY[15] = WallStructureRef.GetMechanicalHt();

            //Unit Weight Unifrom Load
            WallStructureRef.ResultData.LenX[18] = (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2;
            WallStructureRef.ResultData.LenY[18] = (WallStructureRef.GeoPts.UniformOffset.Y + WallStructureRef.GeoPts.UniformWidth.Y) / 2;

            //E Axial Soil
            WallStructureRef.ResultData.LenX[19] = WallStructureRef.ResultData.LenX[9];
            WallStructureRef.ResultData.LenY[19] = WallStructureRef.ResultData.LenY[10];

            //Dead Load Backfill
            WallStructureRef.ResultData.LenX[25] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2;
            WallStructureRef.ResultData.LenY[25] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
        }  

        /// <summary>
        /// Rewrites the centred set LenXC/LenYC after the base class version has run. Entries 0–15,
        /// 18–20, 25 and 26 are assigned here, with 4, 5 and 6 under the same conditions as in
        /// CalcLengths, which replaces any value the base call gave them. Other indices keep what
        /// the base call left.
        /// </summary>
        public override void CalcLengthsCenter()
        {
            // femLength is read before the base call, so it reflects the points as they stood on
            // entry. Every X below is compared with its half; BottomFront.X = 0 and
            // CalcReinEndBottom.X = 10 give a reference of 5.
            double femLength = WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.BottomFront.X;
            // The base call runs first so that the assignments below take precedence over whatever
            // it writes into the same entries.
            base.CalcLengthsCenter();
            double LenX = WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X;
            // As in CalcLengths, LenY is the rise from BottomBack to GradeTop and feeds the Y of
            // entries 0 to 3.
            double LenY = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y;
            //wedge = 0

            WallStructureRef.ResultData.LenXC[0] = WallStructureRef.CenterOfMassSoilWedge.X > femLength / 2
                ? WallStructureRef.CenterOfMassSoilWedge.X - femLength / 2
                : (femLength / 2) - WallStructureRef.CenterOfMassSoilWedge.X;
            // LenXC[0] above is the absolute distance between CenterOfMassSoilWedge.X and
            // femLength/2: with a reference of 5, a centre at 7 or at 3 both give 2. Its Y is half
            // the rise.
            WallStructureRef.ResultData.LenYC[0] = Convert.ToSingle(0.5 * LenY);

            //CT = 1
            WallStructureRef.ResultData.LenXC[1] = WallStructureRef.CenterOfMassBlocks.X > femLength / 2
                ? WallStructureRef.CenterOfMassBlocks.X - femLength / 2
                : (femLength / 2) - WallStructureRef.CenterOfMassBlocks.X;
            // LenXC[1] above uses the same absolute distance for CenterOfMassBlocks.X, and its Y
            // is one third of the rise.
            WallStructureRef.ResultData.LenYC[1] = Convert.ToSingle((1.0 / 3.0) * LenY);

            //backfill/bottom back geotech = 2
            WallStructureRef.ResultData.LenXC[2] = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2.0 / 3.0 + WallStructureRef.GeoPts.BottomBack.X > femLength /2
                ? (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2.0 / 3.0 + WallStructureRef.GeoPts.BottomBack.X - femLength / 2
                :(femLength / 2) - ((WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.BottomBack.X) * 2.0 / 3.0 + WallStructureRef.GeoPts.BottomBack.X);

            // LenXC[2] above applies the absolute distance to the two-thirds point of CalcLengths'
            // entry 2; BottomBack.X = 1, GradeTop.X = 4 and a reference of 5 place that point at
            // 3, giving 2.
            WallStructureRef.ResultData.LenYC[2] = Convert.ToSingle((1.0 / 3.0) * LenY);

            //backfill
            WallStructureRef.ResultData.LenXC[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.GeoPts.GradeTop.X > femLength / 2
                ? (femLength / 2) - ((WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.GeoPts.GradeTop.X)
                : (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) / 2.0 + WallStructureRef.GeoPts.GradeTop.X - femLength / 2;
            // Here the ternary subtracts the point from femLength/2 when the point lies past that
            // half, and subtracts femLength/2 from the point otherwise. This is the opposite order
            // from entries 0–2, and every later X ternary in this method uses this order.
            WallStructureRef.ResultData.LenYC[3] = Convert.ToSingle(LenY / 2);

            // This is the same guard as entry 4 in CalcLengths. If it fails, LenXC[4] and LenYC[4]
            // keep the base call's value or whatever was there before.
            if (WallStructureRef.GeoPts.CalcReinEndTop.X > WallStructureRef.GeoPts.CalcReinEndBottom.X)
            {
                WallStructureRef.ResultData.LenXC[4] = (float)(1.0 / 3.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X > femLength / 2
                    ? (femLength / 2) - ((float)(1.0 / 3.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X)
                    : (float)(1.0 / 3.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X) + WallStructureRef.GeoPts.CalcReinEndBottom.X - femLength / 2;
                // The Y is not centred: it is the same two-thirds height as LenY[4].
                WallStructureRef.ResultData.LenYC[4] = (float)(2.0 / 3.0) * (WallStructureRef.GeoPts.CalcReinEndTop.Y - WallStructureRef.GeoPts.CalcReinEndBottom.Y) + WallStructureRef.GeoPts.CalcReinEndBottom.Y;
            }

            //Backfill Slope
            if (WallStructureRef.GeoPts.SlopeOff.Y != WallStructureRef.GeoPts.GradeTop.Y)
            {
                // The centroid is computed exactly as in CalcLengths; its X is centred only in the
                // else branch, while its Y is stored unchanged.
                PointF cent = Util.FindCentroid(WallStructureRef.GeoPts.SlopeToe, WallStructureRef.GeoPts.CalcSlopeInt, WallStructureRef.GeoPts.ReinEndTop, WallStructureRef.Geometry.SlopeAngle, Math.PI - WallStructureRef.Geometry.SlopeAngle - WallStructureRef.Geometry.Alpha, WallStructureRef.Geometry.Alpha);
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    // The point is the two-thirds position between SlopeToe.X and SlopeOff.X, as
                    // in LenX[5].
                    WallStructureRef.ResultData.LenXC[5] = (float)(2.0 / 3.0) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X > femLength / 2
                        ? (femLength / 2) - ((float)(2.0 / 3.0) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X)
                        : (float)(2.0 / 3.0) * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.X - femLength / 2;
                }
                else
                {
                    WallStructureRef.ResultData.LenXC[5] = cent.X > femLength / 2
                        ? (femLength / 2) - cent.X
                        : cent.X - femLength / 2;
                }
                // Only X values are referenced to femLength/2 in this method. The Y values match
                // the corresponding LenY entries of CalcLengths except entry 11, and entries 0 and
                // 1 have no counterpart there.
                WallStructureRef.ResultData.LenYC[5] = cent.Y;
            }

            //Bakfill slope reduction
            if (WallStructureRef.Geometry.SlopeAngle != 0 && WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.CalcSlopeInt.X)
            {
                // The point compared with femLength/2 is the one from CalcLengths' entry 6,
                // halfway between SlopeOff.X and the midpoint of CalcReinEndTop.X and
                // CalcSlopeInt.X.
                WallStructureRef.ResultData.LenXC[6] = (float)(1.0 / 2.0) * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X > femLength / 2
                    ? (femLength / 2) - ((float)(1.0 / 2.0) * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X)
                    : (float)(1.0 / 2.0) * ((WallStructureRef.GeoPts.CalcReinEndTop.X + WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - WallStructureRef.GeoPts.SlopeOff.X) + WallStructureRef.GeoPts.SlopeOff.X - femLength / 2;
                WallStructureRef.ResultData.LenYC[6] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // Entry 7 keeps the cut-off rule of CalcLengths: the midpoint runs up to
            // CalcReinEndTop.X when LLWidth.X reaches it, else up to LLWidth.X.
            if (WallStructureRef.GeoPts.LLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                WallStructureRef.ResultData.LenXC[7] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X > femLength / 2
                    ? (femLength / 2) - ((float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X)
                    : (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) + WallStructureRef.GeoPts.LLOffset.X - femLength / 2; ;
                WallStructureRef.ResultData.LenYC[7] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenXC[7] = (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2.0 > femLength / 2
                    ? (femLength / 2) - (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2.0
                    : (WallStructureRef.GeoPts.LLWidth.X + WallStructureRef.GeoPts.LLOffset.X) / 2.0 - femLength / 2;
                WallStructureRef.ResultData.LenYC[7] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Live Load
            if (WallStructureRef.GeoPts.LL2Width.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                // Entry 26 applies the same cut-off rule with LL2Offset and LL2Width.
                WallStructureRef.ResultData.LenXC[26] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X > femLength / 2
                    ? (femLength / 2) - ((float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X) 
                    : (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) + WallStructureRef.GeoPts.LL2Offset.X - femLength / 2; ;
                WallStructureRef.ResultData.LenYC[26] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenXC[26] = (WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2.0 > femLength / 2
                    ? femLength / 2 - (WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2.0
                    : (WallStructureRef.GeoPts.LL2Width.X + WallStructureRef.GeoPts.LL2Offset.X) / 2.0 - femLength / 2;
                WallStructureRef.ResultData.LenYC[26] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Dead Load
            if (WallStructureRef.GeoPts.DLWidth.X >= WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                // Entry 8 follows the same rule with DLOffset and DLWidth. Both branches set
                // LenYC[8], which entry 20 copies below.
                WallStructureRef.ResultData.LenXC[8] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X > femLength / 2
                    ? femLength / 2 - ((float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X)
                    : (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) + WallStructureRef.GeoPts.DLOffset.X - femLength / 2;
                WallStructureRef.ResultData.LenYC[8] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            {
                WallStructureRef.ResultData.LenXC[8] = (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2.0 > femLength / 2
                    ? (femLength / 2) - (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2.0
                    : (WallStructureRef.GeoPts.DLWidth.X + WallStructureRef.GeoPts.DLOffset.X) / 2.0 - femLength / 2;
                WallStructureRef.ResultData.LenYC[8] = (float)(1.0 / 2.0) * (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcReinEndTop.Y) + WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Uniform Load
            WallStructureRef.ResultData.LenXC[20] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X > femLength / 2
                ? femLength / 2 - ((WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X)
                : (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.GradeTop.X - femLength / 2;
            // LenYC[20] copies LenYC[8], so this line must stay after the dead-load block.
            WallStructureRef.ResultData.LenYC[20] = WallStructureRef.ResultData.LenYC[8];

            //Shear Key
            WallStructureRef.ResultData.LenXC[9] = WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) > femLength / 2
                ? femLength / 2 - (WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt))
                : WallStructureRef.GeoPts.CalcReinEndBottom.X + WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) - femLength / 2; ;
            // The X point is the shear-key position of CalcLengths' entry 9, and LenXC[19] later
            // copies this result.
            WallStructureRef.ResultData.LenYC[9] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 3;

            //Soil Pressure
            WallStructureRef.ResultData.LenXC[10] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 > femLength / 2
                ? femLength / 2 - (WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0)
                : WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 - femLength / 2;
            // Entries 10, 11 and 25 all centre the same midpoint of ReinEndBottom.X and
            // CalcSlopeInt.X.
            WallStructureRef.ResultData.LenYC[10] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
            WallStructureRef.ResultData.LenXC[11] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 > femLength / 2
                ? femLength / 2 - (WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0)
                : WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 - femLength / 2;
            // Unlike LenY[11], this height is half of CalcSlopeInt.Y with no DeadLoadEmbedment
            // deducted.
            WallStructureRef.ResultData.LenYC[11] = 0.5f * WallStructureRef.GeoPts.CalcSlopeInt.Y;

            //wall weight
            WallStructureRef.ResultData.LenXC[12] = WallStructureRef.GetMechanicalHt() / 2 / 2 > femLength / 2
                ? femLength / 2 - WallStructureRef.GetMechanicalHt() / 2 / 2
                : WallStructureRef.GetMechanicalHt() / 2 / 2 - femLength / 2; ;
            // Entries 12 and 13 centre the same quarter of the mechanical height. Their Ys still
            // differ: half of DesignHt versus half of the mechanical height.
            WallStructureRef.ResultData.LenYC[12] = 0.5 * WallStructureRef.Geometry.DesignHt;
            //Surcharge
            WallStructureRef.ResultData.LenXC[13] = WallStructureRef.GetMechanicalHt() / 2 / 2 > femLength / 2
                ? femLength / 2 - WallStructureRef.GetMechanicalHt() / 2 / 2
                : WallStructureRef.GetMechanicalHt() / 2 / 2 - femLength / 2; ;
            WallStructureRef.ResultData.LenYC[13] = 0.5 * WallStructureRef.GetMechanicalHt();
            //Backfill Fill differential
            WallStructureRef.ResultData.LenXC[14] = 0.6f * (0.5 * WallStructureRef.GetMechanicalHt()) > femLength / 2
                ? femLength / 2 - 0.6f * (0.5 * WallStructureRef.GetMechanicalHt())
                : 0.6f * (0.5 * WallStructureRef.GetMechanicalHt()) - femLength / 2; ;
            // Entry 14 centres 0.3 of the mechanical height, and its Y is the same expression as
            // LenY[14].
            WallStructureRef.ResultData.LenYC[14] = (float)(1.0 / 3.0) * (0.5 * WallStructureRef.GetMechanicalHt()) * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.Geometry.DesignHt;
            WallStructureRef.ResultData.LenXC[15] = 0.5 * WallStructureRef.GetMechanicalHt() > femLength / 2
                ? femLength / 2 - 0.5 * WallStructureRef.GetMechanicalHt()
                : 0.5 * WallStructureRef.GetMechanicalHt() - femLength / 2; ;
            // Entry 15 centres half the mechanical height and keeps Y at the full mechanical
            // height.
            WallStructureRef.ResultData.LenYC[15] = WallStructureRef.GetMechanicalHt();

            //Unit Weight Unifrom Load
            WallStructureRef.ResultData.LenXC[18] = (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2 > femLength / 2
                ? femLength / 2 - (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2
                : (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X) / 2 - femLength / 2;
            // Entry 18 centres the X midpoint of UniformOffset and UniformWidth; its Y midpoint is
            // stored uncentred.
            WallStructureRef.ResultData.LenYC[18] = (WallStructureRef.GeoPts.UniformOffset.Y + WallStructureRef.GeoPts.UniformWidth.Y) / 2;

            //E Axial Soil
            WallStructureRef.ResultData.LenXC[19] = WallStructureRef.ResultData.LenXC[9];
            // These copies of entries 9 and 10 must follow them, as in CalcLengths.
            WallStructureRef.ResultData.LenYC[19] = WallStructureRef.ResultData.LenYC[10];

            //Dead Load Backfill
            WallStructureRef.ResultData.LenXC[25] = WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 > femLength / 2
                ? femLength / 2 - (WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0)
                : WallStructureRef.GeoPts.ReinEndBottom.X + (WallStructureRef.GeoPts.CalcSlopeInt.X - WallStructureRef.GeoPts.ReinEndBottom.X) / 2.0 - femLength / 2;
            // Entry 25 repeats entry 10's point and height here too.
            WallStructureRef.ResultData.LenYC[25] = WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;

        }
    }
}
