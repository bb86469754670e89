/*
 * Computes, for a reinforced wall, the lever arm of each load about a mid-point of the base, the
 * moments those loads make, and the summed vertical and horizontal forces, all stored in the
 * shared ResultData of WallStructureRef. One index links a load's entries across Vert, Horiz, the
 * arm arrays and the moment arrays. CalcLengthsCenter, CalcMoments and CalcMomentsCenter each run
 * the base-class version first and then overwrite selected slots, so any slot not written here
 * keeps its base value. CalcMomentsCenter multiplies the arms from CalcLengthsCenter by the forces
 * in Vert and Horiz, so those must be filled before it runs. Seismic totals start from the static
 * totals and add slots 12 to 16.
 */
using System;
using System.Drawing;
using System.Linq;


namespace CydaZo
{
    public partial class ReinforcedDesign : GravityDesign
    {
        /// <summary>
        /// Fills the centre lever arms LenXC/LenYC. Each X arm is measured from XCenterTemp / 2.
        /// Slots 0 to 2 take the absolute distance to that point. From slot 3 onward every arm is
        /// the negated absolute distance, so it is zero or negative. Example with the mid-point at
        /// 5: a point at 7 gives 2 in slots 0 to 2, and a point at 6 or at 4 gives -1 in the later
        /// slots.
        /// </summary>
        public override void CalcLengthsCenter()
        {

            //Lever arms about pont of action of Gravity wall
            Results ResultData = this.WallStructureRef.ResultData;
            // Read before the base call runs. The span runs from BottomFront to CalcReinEndBottom,
            // so BottomFront.X 0 and CalcReinEndBottom.X 10 give 10 and a reference point of 5.
            double XCenterTemp = this.WallStructureRef.GeoPts.CalcReinEndBottom.X - this.WallStructureRef.GeoPts.BottomFront.X;

            // The base class fills every slot first. Only the assignments below replace slots, and
            // slots 4, 5 and 6 keep the base values when their conditions are false.
            base.CalcLengthsCenter();

            double Dx = this.WallStructureRef.GeoPts.GradeTop.X - this.WallStructureRef.GeoPts.BottomBack.X;
            // Dy is the rise from BottomBack to GradeTop. Slots 0, 1 and 3 sit at half of it and
            // slot 2 at a third. Convert.ToSingle rounds each of these heights to float precision.
            double Dy = this.WallStructureRef.GeoPts.GradeTop.Y - this.WallStructureRef.GeoPts.BottomBack.Y;

            // Absolute distance from the soil centre of mass to the mid-point. A centre of mass at
            // 7 or at 3, with the mid-point at 5, gives 2 either way.
            ResultData.LenXC[0] = this.WallStructureRef.CenterOfMassSoil.X > (XCenterTemp / 2) ? this.WallStructureRef.CenterOfMassSoil.X - XCenterTemp / 2 : XCenterTemp / 2 - this.WallStructureRef.CenterOfMassSoil.X;
            ResultData.LenYC[0] = System.Convert.ToSingle(0.5 * Dy);

            ResultData.LenXC[1] = this.WallStructureRef.CenterOfMassBlocks.X > (XCenterTemp / 2) ? this.WallStructureRef.CenterOfMassBlocks.X - XCenterTemp / 2 : XCenterTemp / 2 - this.WallStructureRef.CenterOfMassBlocks.X;
            ResultData.LenYC[1] = System.Convert.ToSingle(0.5 * Dy);

            // The point lies two-thirds of the way from BottomBack.X toward GradeTop.X. The whole
            // sum is compared with the mid-point, so the result is still an absolute distance.
            ResultData.LenXC[2] = (this.WallStructureRef.GeoPts.GradeTop.X - this.WallStructureRef.GeoPts.BottomBack.X) * 2d / 3d + this.WallStructureRef.GeoPts.BottomBack.X > (XCenterTemp / 2) ? (this.WallStructureRef.GeoPts.GradeTop.X - this.WallStructureRef.GeoPts.BottomBack.X) * 2d / 3d + this.WallStructureRef.GeoPts.BottomBack.X - XCenterTemp / 2 : XCenterTemp / 2 - ((this.WallStructureRef.GeoPts.GradeTop.X - this.WallStructureRef.GeoPts.BottomBack.X) * 2d / 3d + this.WallStructureRef.GeoPts.BottomBack.X);
            ResultData.LenYC[2] = System.Convert.ToSingle((1.0 / 3) * Dy);

            // The point is halfway between GradeTop.X and CalcReinEndBottom.X. With GradeTop.X 2
            // and CalcReinEndBottom.X 10 it is 6, so with the mid-point at 5 the arm is 5 - 6 =
            // -1.
            ResultData.LenXC[3] = ((this.WallStructureRef.GeoPts.CalcReinEndBottom.X - this.WallStructureRef.GeoPts.GradeTop.X) / 2 + this.WallStructureRef.GeoPts.GradeTop.X) > (XCenterTemp / 2) ? XCenterTemp / 2 - ((this.WallStructureRef.GeoPts.CalcReinEndBottom.X - this.WallStructureRef.GeoPts.GradeTop.X) / 2 + this.WallStructureRef.GeoPts.GradeTop.X) : (this.WallStructureRef.GeoPts.CalcReinEndBottom.X - this.WallStructureRef.GeoPts.GradeTop.X) / 2 + this.WallStructureRef.GeoPts.GradeTop.X - XCenterTemp / 2;
            ResultData.LenYC[3] = System.Convert.ToSingle(Dy / 2);

            // Slot 4 is set only when the top end lies beyond the bottom end in X. The point is
            // one-third of the way from bottom to top in X. Its height is two-thirds of the way
            // up, given as an absolute Y rather than as a share of Dy.
            if (this.WallStructureRef.GeoPts.CalcReinEndTop.X > this.WallStructureRef.GeoPts.CalcReinEndBottom.X)
            {
                ResultData.LenXC[4] = (0.33333334f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.CalcReinEndBottom.X) + this.WallStructureRef.GeoPts.CalcReinEndBottom.X > (XCenterTemp / 2) ? XCenterTemp / 2 - ((0.33333334f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.CalcReinEndBottom.X) + this.WallStructureRef.GeoPts.CalcReinEndBottom.X) : (0.33333334f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.CalcReinEndBottom.X) + this.WallStructureRef.GeoPts.CalcReinEndBottom.X - XCenterTemp / 2;
                ResultData.LenYC[4] = (0.6666667f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.Y - this.WallStructureRef.GeoPts.CalcReinEndBottom.Y) + this.WallStructureRef.GeoPts.CalcReinEndBottom.Y;
            }

            // Slot 5 is set only when SlopeOff and GradeTop differ in height. Otherwise it keeps
            // the base value.
            if (this.WallStructureRef.GeoPts.SlopeOff.Y != this.WallStructureRef.GeoPts.GradeTop.Y)
            {
                // The third angle is π minus the other two, so the three angles passed always sum
                // to π for the triangle on SlopeToe, CalcSlopeInt and ReinEndTop.
                PointF center = Util.FindCentroid(this.WallStructureRef.GeoPts.SlopeToe, this.WallStructureRef.GeoPts.CalcSlopeInt, this.WallStructureRef.GeoPts.ReinEndTop, this.WallStructureRef.Geometry.SlopeAngle, Math.PI - this.WallStructureRef.Geometry.SlopeAngle - this.WallStructureRef.Geometry.Alpha, this.WallStructureRef.Geometry.Alpha);

                // When SlopeOff lies short of ReinEndTop, the X point is two-thirds of the way
                // from SlopeToe to SlopeOff instead of the centroid. The height is the centroid's
                // Y in both branches.
                if (this.WallStructureRef.GeoPts.SlopeOff.X < this.WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    ResultData.LenXC[5] = (0.6666667f) * (this.WallStructureRef.GeoPts.SlopeOff.X - this.WallStructureRef.GeoPts.SlopeToe.X) + this.WallStructureRef.GeoPts.SlopeToe.X > (XCenterTemp / 2) ? XCenterTemp / 2 - ((0.6666667f) * (this.WallStructureRef.GeoPts.SlopeOff.X - this.WallStructureRef.GeoPts.SlopeToe.X) + this.WallStructureRef.GeoPts.SlopeToe.X) : (0.6666667f) * (this.WallStructureRef.GeoPts.SlopeOff.X - this.WallStructureRef.GeoPts.SlopeToe.X) + this.WallStructureRef.GeoPts.SlopeToe.X - XCenterTemp / 2;
                }
                else
                {
                    ResultData.LenXC[5] = center.X > (XCenterTemp / 2) ? XCenterTemp / 2 - center.X : center.X - XCenterTemp / 2;
                }
                ResultData.LenYC[5] = center.Y;
            }

            // Slot 6 needs a non-zero slope angle and SlopeOff short of CalcSlopeInt. The X point
            // is halfway from SlopeOff.X to the mean of CalcReinEndTop.X and CalcSlopeInt.X.
            // Example: SlopeOff 4, CalcReinEndTop 8 and CalcSlopeInt 12 give a mean of 10 and a
            // point of 7. The height is midway between CalcReinEndTop.Y and CalcSlopeInt.Y.
            if (this.WallStructureRef.Geometry.SlopeAngle != 0 && this.WallStructureRef.GeoPts.SlopeOff.X < this.WallStructureRef.GeoPts.CalcSlopeInt.X)
            {
                ResultData.LenXC[6] = (0.5f) * ((this.WallStructureRef.GeoPts.CalcReinEndTop.X + this.WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - this.WallStructureRef.GeoPts.SlopeOff.X) + this.WallStructureRef.GeoPts.SlopeOff.X > (XCenterTemp / 2) ? XCenterTemp / 2 - ((0.5f) * ((this.WallStructureRef.GeoPts.CalcReinEndTop.X + this.WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - this.WallStructureRef.GeoPts.SlopeOff.X) + this.WallStructureRef.GeoPts.SlopeOff.X) : (0.5f) * ((this.WallStructureRef.GeoPts.CalcReinEndTop.X + this.WallStructureRef.GeoPts.CalcSlopeInt.X) / 2 - this.WallStructureRef.GeoPts.SlopeOff.X) + this.WallStructureRef.GeoPts.SlopeOff.X - XCenterTemp / 2;
                ResultData.LenYC[6] = (0.5f) * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // The strip from LLOffset to LLWidth is cut at CalcReinEndTop.X. If it reaches that
            // point, the arm uses the midpoint of LLOffset and CalcReinEndTop.X; otherwise it uses
            // the midpoint of the strip itself. Example: offset 2, width 12 and top 8 give a point
            // of 5.
            if (this.WallStructureRef.GeoPts.LLWidth.X >= this.WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                ResultData.LenXC[7] = (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.LLOffset.X) + this.WallStructureRef.GeoPts.LLOffset.X > (XCenterTemp / 2) ? XCenterTemp / 2 - ((0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.LLOffset.X) + this.WallStructureRef.GeoPts.LLOffset.X) : (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.LLOffset.X) + this.WallStructureRef.GeoPts.LLOffset.X - XCenterTemp / 2;
                // Every strip load in slots 7, 8, 26 and 29 sits at the same height, midway
                // between CalcReinEndTop.Y and CalcSlopeInt.Y.
                ResultData.LenYC[7] = (0.5f) * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            { //Live load greater than width at top of Reinforced zone.
                // The comparison and the returned arm both use the midpoint of LLOffset and
                // LLWidth.
                ResultData.LenXC[7] = (this.WallStructureRef.GeoPts.LLWidth.X + this.WallStructureRef.GeoPts.LLOffset.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.LLWidth.X + this.WallStructureRef.GeoPts.LLOffset.X) / 2 : (this.WallStructureRef.GeoPts.LLWidth.X + this.WallStructureRef.GeoPts.LLOffset.X) / 2 - XCenterTemp / 2;
                ResultData.LenYC[7] = (0.5f) * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // Slot 26 applies the slot 7 rule to the second strip, LL2Offset to LL2Width.
            if (this.WallStructureRef.GeoPts.LL2Width.X >= this.WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                ResultData.LenXC[26] = (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.LL2Offset.X) + this.WallStructureRef.GeoPts.LL2Offset.X > (XCenterTemp / 2) ? XCenterTemp / 2 - ((0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.LL2Offset.X) + this.WallStructureRef.GeoPts.LL2Offset.X) : (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.LL2Offset.X) + this.WallStructureRef.GeoPts.LL2Offset.X - XCenterTemp / 2;
                ResultData.LenYC[26] = (0.5f) * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            { //Live load greater than width at top of Reinforced zone.
                ResultData.LenXC[26] = (this.WallStructureRef.GeoPts.LL2Width.X + this.WallStructureRef.GeoPts.LL2Offset.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.LL2Width.X + this.WallStructureRef.GeoPts.LL2Offset.X) / 2 : (this.WallStructureRef.GeoPts.LL2Width.X + this.WallStructureRef.GeoPts.LL2Offset.X) / 2 - XCenterTemp / 2;
                ResultData.LenYC[26] = (0.5f) * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            //Dead Load

            if (this.WallStructureRef.GeoPts.DLWidth.X >= this.WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                // In this branch the DLOffset terms cancel inside the parentheses, so the point is
                // half of CalcReinEndTop.X whatever the offset. A CalcReinEndTop.X of 8 gives 4.
                ResultData.LenXC[8] = 0.5f * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.DLOffset.X + this.WallStructureRef.GeoPts.DLOffset.X) > (XCenterTemp / 2) ? XCenterTemp / 2 - (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.DLOffset.X + this.WallStructureRef.GeoPts.DLOffset.X) : (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.DLOffset.X + this.WallStructureRef.GeoPts.DLOffset.X) - XCenterTemp / 2;
                ResultData.LenYC[8] = 0.5f * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            { //DL greater than width at top of Reinforced zone.
                // The strip ends before CalcReinEndTop.X, so the point is the midpoint of DLOffset
                // and DLWidth.
                ResultData.LenXC[8] = (this.WallStructureRef.GeoPts.DLWidth.X + this.WallStructureRef.GeoPts.DLOffset.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.DLWidth.X + this.WallStructureRef.GeoPts.DLOffset.X) / 2 : (this.WallStructureRef.GeoPts.DLWidth.X + this.WallStructureRef.GeoPts.DLOffset.X) / 2 - XCenterTemp / 2;
                ResultData.LenYC[8] = 0.5f * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            if (this.WallStructureRef.GeoPts.DL2Width.X >= this.WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                // Slot 29 applies the slot 8 rule to DL2Offset and DL2Width, with the same
                // cancelling offsets in this branch.
                ResultData.LenXC[29] = 0.5f * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.DL2Offset.X + this.WallStructureRef.GeoPts.DL2Offset.X) > (XCenterTemp / 2) ? XCenterTemp / 2 - (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.DL2Offset.X + this.WallStructureRef.GeoPts.DL2Offset.X) : (0.5f) * (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.DL2Offset.X + this.WallStructureRef.GeoPts.DL2Offset.X) - XCenterTemp / 2;
                ResultData.LenYC[29] = 0.5f * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }
            else
            { //DL greater than width at top of Reinforced zone.
                ResultData.LenXC[29] = (this.WallStructureRef.GeoPts.DL2Width.X + this.WallStructureRef.GeoPts.DL2Offset.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.DL2Width.X + this.WallStructureRef.GeoPts.DL2Offset.X) / 2 : (this.WallStructureRef.GeoPts.DL2Width.X + this.WallStructureRef.GeoPts.DL2Offset.X) / 2 - XCenterTemp / 2;
                ResultData.LenYC[29] = 0.5f * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcReinEndTop.Y) + this.WallStructureRef.GeoPts.CalcReinEndTop.Y;
            }

            // The point is half the span from UniformOffset.X to CalcReinEndTop.X, counted onward
            // from GradeTop.X rather than from UniformOffset.X.
            ResultData.LenXC[20] = (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.UniformOffset.X) / 2 + this.WallStructureRef.GeoPts.GradeTop.X > (XCenterTemp / 2) ? XCenterTemp / 2 - ((this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.UniformOffset.X) / 2 + this.WallStructureRef.GeoPts.GradeTop.X) : (this.WallStructureRef.GeoPts.CalcReinEndTop.X - this.WallStructureRef.GeoPts.UniformOffset.X) / 2 + this.WallStructureRef.GeoPts.GradeTop.X - XCenterTemp / 2;
            // This copies slot 8's height, so the dead-load blocks above must run before this
            // line.
            ResultData.LenYC[20] = ResultData.LenYC[8];

            // The point is one-third of CalcSlopeInt.Y above CalcReinEndBottom, shifted in X by
            // that height times tan(Batter + Tilt). A height of 9 and an angle sum of 0.1 rad give
            // a shift of 3·tan 0.1 ≈ 0.30.
            ResultData.LenXC[9] = this.WallStructureRef.GeoPts.CalcReinEndBottom.X + this.WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * System.Math.Tan(this.WallStructureRef.Geometry.Batter + this.WallStructureRef.Geometry.Tilt) > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.CalcReinEndBottom.X + this.WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * System.Math.Tan(this.WallStructureRef.Geometry.Batter + this.WallStructureRef.Geometry.Tilt)) : this.WallStructureRef.GeoPts.CalcReinEndBottom.X + this.WallStructureRef.GeoPts.CalcSlopeInt.Y / 3 * System.Math.Tan(this.WallStructureRef.Geometry.Batter + this.WallStructureRef.Geometry.Tilt) - XCenterTemp / 2;
            ResultData.LenYC[9] = this.WallStructureRef.GeoPts.CalcSlopeInt.Y / 3;

            // Slots 10, 11, 25 and 30 share the X point midway between ReinEndBottom.X and
            // CalcSlopeInt.X. They differ only in their heights.
            ResultData.LenXC[10] = this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2) : this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 - XCenterTemp / 2;
            ResultData.LenYC[10] = this.WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;

            ResultData.LenXC[11] = this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2) : this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 - XCenterTemp / 2;
            // The height is half of CalcSlopeInt.Y minus DeadLoadEmbedment. Slot 30 uses
            // DeadLoad2Embedment in the same way.
            ResultData.LenYC[11] = 0.5 * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.Geometry.DeadLoadEmbedment);

            ResultData.LenXC[30] = this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2) : this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 - XCenterTemp / 2;
            ResultData.LenYC[30] = 0.5 * (this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.Geometry.DeadLoad2Embedment);

            // Slots 12 and 13 both use a quarter of the mechanical height as their X point. Slot
            // 12 sits at half of DesignHt, and slot 13 at half of the mechanical height.
            ResultData.LenXC[12] = (this.WallStructureRef.GetMechanicalHt() / 2) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GetMechanicalHt() / 2) / 2 : (this.WallStructureRef.GetMechanicalHt() / 2) / 2 - XCenterTemp / 2;
            ResultData.LenYC[12] = 0.5 * this.WallStructureRef.Geometry.DesignHt;

            ResultData.LenXC[13] = (this.WallStructureRef.GetMechanicalHt() / 2) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GetMechanicalHt() / 2) / 2 : (this.WallStructureRef.GetMechanicalHt() / 2) / 2 - XCenterTemp / 2;
            ResultData.LenYC[13] = 0.5 * this.WallStructureRef.GetMechanicalHt();

            // 0.6000000238418579 and 0.3333333432674408 are the float values of 0.6 and 1/3
            // widened to double. X is 0.6 of half the mechanical height. Y is DesignHt plus
            // one-third of half the mechanical height times tan(SlopeAngle).
            ResultData.LenXC[14] = (0.6000000238418579) * (0.5 * this.WallStructureRef.GetMechanicalHt()) > XCenterTemp / 2 ? XCenterTemp / 2 - (0.6000000238418579) * (0.5 * this.WallStructureRef.GetMechanicalHt()) : (0.6000000238418579) * (0.5 * this.WallStructureRef.GetMechanicalHt()) - XCenterTemp / 2;
            ResultData.LenYC[14] = (0.3333333432674408) * (0.5 * this.WallStructureRef.GetMechanicalHt()) * System.Math.Tan(this.WallStructureRef.Geometry.SlopeAngle) + this.WallStructureRef.Geometry.DesignHt;

            // X sits at half the mechanical height and Y at the full mechanical height.
            ResultData.LenXC[15] = (0.5 * this.WallStructureRef.GetMechanicalHt()) > XCenterTemp / 2 ? XCenterTemp / 2 - 0.5 * this.WallStructureRef.GetMechanicalHt() : 0.5 * this.WallStructureRef.GetMechanicalHt() - XCenterTemp / 2;
            ResultData.LenYC[15] = this.WallStructureRef.GetMechanicalHt();

            // The point is the midpoint of UniformOffset and UniformWidth in both X and Y.
            ResultData.LenXC[18] = (this.WallStructureRef.GeoPts.UniformOffset.X + this.WallStructureRef.GeoPts.UniformWidth.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.UniformOffset.X + this.WallStructureRef.GeoPts.UniformWidth.X) / 2 : (this.WallStructureRef.GeoPts.UniformOffset.X + this.WallStructureRef.GeoPts.UniformWidth.X) / 2 - XCenterTemp / 2;
            ResultData.LenYC[18] = (this.WallStructureRef.GeoPts.UniformOffset.Y + this.WallStructureRef.GeoPts.UniformWidth.Y) / 2;

            // Slot 19 reuses slot 9's X arm and slot 10's height, so both must be set before these
            // lines.
            ResultData.LenXC[19] = ResultData.LenXC[9];
            ResultData.LenYC[19] = ResultData.LenYC[10];

            ResultData.LenXC[25] = this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 > (XCenterTemp / 2) ? XCenterTemp / 2 - (this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2) : this.WallStructureRef.GeoPts.ReinEndBottom.X + (this.WallStructureRef.GeoPts.CalcSlopeInt.X - this.WallStructureRef.GeoPts.ReinEndBottom.X) / 2 - XCenterTemp / 2;
            ResultData.LenYC[25] = this.WallStructureRef.GeoPts.CalcSlopeInt.Y / 2;
        }

        /// <summary>
        /// Computes moments with the base arms LenX/LenY, not the centre arms. MomY is the vertical
        /// force times its X arm and goes into SumMr. MomX is the horizontal force times its Y arm
        /// and goes into SumMo. Both loops skip slot 12, so MomY[12] keeps whatever
        /// base.CalcMoments left there.
        /// </summary>
        public override void CalcMoments()
        {
            base.CalcMoments();

            Results ResultData = this.WallStructureRef.ResultData;

            // All four sums are reset so that repeated runs do not pile up. The seismic sums stay
            // 0 when seismic is off.
            ResultData.SumMo = 0;
            ResultData.SumMr = 0;

            ResultData.SumMoS = 0;
            ResultData.SumMrS = 0;

            for (int i = 0; i < 12; i++)
            {
                ResultData.MomY[i] = ResultData.Vert[i] * ResultData.LenX[i];
                ResultData.MomX[i] = ResultData.Horiz[i] * ResultData.LenY[i];

                if (i > 8 && i < 12)
                {
                    ResultData.MomX[i] = ResultData.Horiz[i] * ResultData.LenY[i];
                }
            }

            // The upper bound comes from MomX's length through LINQ Count(). MomY, Vert, Horiz,
            // LenX and LenY need at least that many entries, or indexing throws.
            for (int i = 13; i < ResultData.MomX.Count(); i++)
            {
                ResultData.MomY[i] = ResultData.Vert[i] * ResultData.LenX[i];
                ResultData.MomX[i] = ResultData.Horiz[i] * ResultData.LenY[i];
            }

            // Seismic slots 12 to 17 take their horizontal force from ExternalEP rather than
            // Horiz. Slot 16 uses half of FPae resolved by cos(FDelta), so FPae 10 with FDelta 0
            // gives a force of 5.
            if (this.WallStructureRef.Seismic.SeismicOn)
            {
                ResultData.MomX[12] = this.WallStructureRef.ExternalEP.FPir * ResultData.LenY[12];
                ResultData.MomX[13] = this.WallStructureRef.ExternalEP.FPif * ResultData.LenY[13];
                ResultData.MomX[14] = this.WallStructureRef.ExternalEP.FPis * ResultData.LenY[14];
                ResultData.MomX[15] = this.WallStructureRef.ExternalEP.FPib * ResultData.LenY[15];
                ResultData.MomX[16] = this.WallStructureRef.ExternalEP.FPae / 2 * Math.Cos(this.WallStructureRef.ExternalEP.FDelta) * ResultData.LenY[16];
                ResultData.MomX[17] = this.WallStructureRef.ExternalEP.FPidl * ResultData.LenY[17];
            }

            // The static sums take slots 0 to 11 and 17 onward, leaving out 12 to 16. Slot 17
            // falls in this range, so with seismic on, the FPidl moment set above is also part of
            // SumMo.
            for (int i = 0; i <= 11; i++)
            {
                ResultData.SumMr += ResultData.MomY[i];
                ResultData.SumMo += ResultData.MomX[i];
            }

            for (int i = 17; i < ResultData.MomX.Count(); i++)
            {
                ResultData.SumMr += ResultData.MomY[i];
                ResultData.SumMo += ResultData.MomX[i];
            }

            // The seismic sums start from the static totals and add slots 12 to 16. A SumMo of 50
            // plus seismic moments totalling 5 gives a SumMoS of 55.
            if (this.WallStructureRef.Seismic.SeismicOn)
            {
                ResultData.SumMrS = ResultData.SumMr;
                ResultData.SumMoS = ResultData.SumMo;

                for (int i = 12; i <= 16; i++)
                {
                    ResultData.SumMrS += ResultData.MomY[i];
                    ResultData.SumMoS += ResultData.MomX[i];
                }
            }
        }

        /// <summary>
        /// Same scheme as CalcMoments, but it uses the centre arms LenXC/LenYC from
        /// CalcLengthsCenter and writes MomYC/MomXC. Only the slots listed here are computed.
        /// </summary>
        public override void CalcMomentsCenter()
        {
            base.CalcMomentsCenter();

            this.WallStructureRef.ResultData.SumMoC = 0;
            this.WallStructureRef.ResultData.SumMrC = 0;

            this.WallStructureRef.ResultData.SumMoSC = 0;
            this.WallStructureRef.ResultData.SumMrSC = 0;

            // This loop runs 0 to 10, so MomYC is set for those slots but MomXC only for 9 and 10.
            // MomXC 0 to 8 and both values at 11 stay as base.CalcMomentsCenter left them, and the
            // sum loop below still reads 0 to 11.
            for (int i = 0; i < 11; i++)
            {
                this.WallStructureRef.ResultData.MomYC[i] = this.WallStructureRef.ResultData.Vert[i] * this.WallStructureRef.ResultData.LenXC[i];

                if (i > 8 && i < 12)
                {
                    this.WallStructureRef.ResultData.MomXC[i] = this.WallStructureRef.ResultData.Horiz[i] * this.WallStructureRef.ResultData.LenYC[i];
                }
            }

            this.WallStructureRef.ResultData.MomYC[19] = this.WallStructureRef.ResultData.Vert[19] * this.WallStructureRef.ResultData.LenXC[19];
            this.WallStructureRef.ResultData.MomXC[19] = this.WallStructureRef.ResultData.Horiz[19] * this.WallStructureRef.ResultData.LenYC[19];

            this.WallStructureRef.ResultData.MomYC[26] = this.WallStructureRef.ResultData.Vert[26] * this.WallStructureRef.ResultData.LenXC[26];
            this.WallStructureRef.ResultData.MomXC[26] = this.WallStructureRef.ResultData.Horiz[26] * this.WallStructureRef.ResultData.LenYC[26];

            this.WallStructureRef.ResultData.MomYC[25] = this.WallStructureRef.ResultData.Vert[25] * this.WallStructureRef.ResultData.LenXC[25];
            this.WallStructureRef.ResultData.MomXC[25] = this.WallStructureRef.ResultData.Horiz[25] * this.WallStructureRef.ResultData.LenYC[25];

            this.WallStructureRef.ResultData.MomYC[30] = this.WallStructureRef.ResultData.Vert[30] * this.WallStructureRef.ResultData.LenXC[30];
            this.WallStructureRef.ResultData.MomXC[30] = this.WallStructureRef.ResultData.Horiz[30] * this.WallStructureRef.ResultData.LenYC[30];

            // Slots 22 and 23 get only a horizontal moment here.
            this.WallStructureRef.ResultData.MomXC[22] = this.WallStructureRef.ResultData.Horiz[22] * this.WallStructureRef.ResultData.LenYC[22];

            this.WallStructureRef.ResultData.MomXC[23] = this.WallStructureRef.ResultData.Horiz[23] * this.WallStructureRef.ResultData.LenYC[23];
            
            if (this.WallStructureRef.Seismic.SeismicOn)
            {
                this.WallStructureRef.ResultData.MomXC[12] = this.WallStructureRef.ExternalEP.FPir * this.WallStructureRef.ResultData.LenYC[12];
                this.WallStructureRef.ResultData.MomXC[13] = this.WallStructureRef.ExternalEP.FPif * this.WallStructureRef.ResultData.LenYC[13];
                this.WallStructureRef.ResultData.MomXC[14] = this.WallStructureRef.ExternalEP.FPis * this.WallStructureRef.ResultData.LenYC[14];
                this.WallStructureRef.ResultData.MomXC[15] = this.WallStructureRef.ExternalEP.FPib * this.WallStructureRef.ResultData.LenYC[15];
                this.WallStructureRef.ResultData.MomXC[16] = this.WallStructureRef.ExternalEP.FPae / 2 * Math.Cos(this.WallStructureRef.ExternalEP.FDelta) * this.WallStructureRef.ResultData.LenYC[16];
                this.WallStructureRef.ResultData.MomXC[17] = this.WallStructureRef.ExternalEP.FPidl * this.WallStructureRef.ResultData.LenYC[17];
            }

            for (int i = 0; i <= 11; i++)
            {
                this.WallStructureRef.ResultData.SumMrC += this.WallStructureRef.ResultData.MomYC[i];
                this.WallStructureRef.ResultData.SumMoC += this.WallStructureRef.ResultData.MomXC[i];
            }

             // Beyond slots 0 to 11, only slots 19, 25, 30, 22 and 23 enter the static centre
             // sums.
             this.WallStructureRef.ResultData.SumMrC += this.WallStructureRef.ResultData.MomYC[19];
            this.WallStructureRef.ResultData.SumMoC += this.WallStructureRef.ResultData.MomXC[19];

             this.WallStructureRef.ResultData.SumMrC += this.WallStructureRef.ResultData.MomYC[25];
            this.WallStructureRef.ResultData.SumMoC += this.WallStructureRef.ResultData.MomXC[25];

             this.WallStructureRef.ResultData.SumMrC += this.WallStructureRef.ResultData.MomYC[30];
            this.WallStructureRef.ResultData.SumMoC += this.WallStructureRef.ResultData.MomXC[30];

            // Slot 23's horizontal moment is added to SumMrC, while slot 22's goes to SumMoC.
            this.WallStructureRef.ResultData.SumMrC += this.WallStructureRef.ResultData.MomXC[23];
            this.WallStructureRef.ResultData.SumMoC += this.WallStructureRef.ResultData.MomXC[22];

            // The seismic centre sums copy the static centre totals and then add slots 12 to 16,
            // as in CalcMoments.
            if (this.WallStructureRef.Seismic.SeismicOn)
            {
                this.WallStructureRef.ResultData.SumMrSC = this.WallStructureRef.ResultData.SumMrC;
                this.WallStructureRef.ResultData.SumMoSC = this.WallStructureRef.ResultData.SumMoC;

                for (int i = 12; i <= 16; i++)
                {
                    this.WallStructureRef.ResultData.SumMrSC += this.WallStructureRef.ResultData.MomYC[i];
                    this.WallStructureRef.ResultData.SumMoSC += this.WallStructureRef.ResultData.MomXC[i];
                }
            }
        }

        /// <summary>
        /// Totals the vertical and horizontal forces over slots 0 to 11 and 18 to 30 without
        /// calling the base class. Slots 12 to 17 stay out of SumV and SumH and appear only in the
        /// seismic sums.
        /// </summary>
        public override void SumForces()
        {
            this.WallStructureRef.ResultData.SumV = 0;
            this.WallStructureRef.ResultData.SumH = 0;

            for (int i = 0; i <= 11; i++)
            {
                this.WallStructureRef.ResultData.SumV += this.WallStructureRef.ResultData.Vert[i];
            }

            for (int i = 18; i <= 30; i++)
            {
                this.WallStructureRef.ResultData.SumV += this.WallStructureRef.ResultData.Vert[i];
            }

            for (int i = 0; i <= 11; i++)
            {
                this.WallStructureRef.ResultData.SumH += this.WallStructureRef.ResultData.Horiz[i];
            }

            for (int i = 18; i <= 30; i++)
            {
                if (i == 19 || i == 22 || i == 25 || i == 30)
                {
                    continue; // These are added separately below.
                }
                this.WallStructureRef.ResultData.SumH += this.WallStructureRef.ResultData.Horiz[i];
            }

            this.WallStructureRef.ResultData.SumH += this.WallStructureRef.ResultData.Horiz[30]; //  CalcSlopeToe containing shear from primary triangle.
            this.WallStructureRef.ResultData.SumH += this.WallStructureRef.ResultData.Horiz[19] + this.WallStructureRef.ResultData.Horiz[25]; //  Live load distributed horizontally
            this.WallStructureRef.ResultData.SumH += this.WallStructureRef.ResultData.Horiz[22];
            // The pad (18) is in SumV here, so the eccentricity and bearing read it as SumV1.
            this.WallStructureRef.ResultData.SumV1 = this.WallStructureRef.ResultData.SumV;

            if (this.WallStructureRef.Seismic.SeismicOn)
            {
                // For the seismic vertical sum, slots 7 and 26 are taken out of SumV, and slot 10,
                // already in SumV, is added once more. The result is scaled by 1 − FKvext, then
                // slots 12 to 15 and half of slot 16 are added. Example: SumV 100, Vert[7] 10,
                // Vert[26] 5, Vert[10] 8 and FKvext 0.1 give 103 × 0.9 = 92.7 before the seismic
                // terms.
                this.WallStructureRef.ResultData.SumVs = (this.WallStructureRef.ResultData.SumV - this.WallStructureRef.ResultData.Vert[7] - this.WallStructureRef.ResultData.Vert[26] + this.WallStructureRef.ResultData.Vert[10]) * (1 - this.WallStructureRef.Seismic.FKvext) + this.WallStructureRef.ResultData.Vert[12] + this.WallStructureRef.ResultData.Vert[13] + this.WallStructureRef.ResultData.Vert[14] + this.WallStructureRef.ResultData.Vert[15] + this.WallStructureRef.ResultData.Vert[16] * 0.5;
                // The seismic horizontal sum is a fixed list of slots (9, 11, 12 to 15, half of
                // 16, 18 and 22), not built from SumH. When seismic is off, SumHs is not written
                // in this method and keeps its earlier value for the copy below.
                this.WallStructureRef.ResultData.SumHs = this.WallStructureRef.ResultData.Horiz[9] + this.WallStructureRef.ResultData.Horiz[11] + this.WallStructureRef.ResultData.Horiz[12] + this.WallStructureRef.ResultData.Horiz[13] + this.WallStructureRef.ResultData.Horiz[14] + this.WallStructureRef.ResultData.Horiz[15] + this.WallStructureRef.ResultData.Horiz[16] * 0.5 + this.WallStructureRef.ResultData.Horiz[18] + this.WallStructureRef.ResultData.Horiz[22];
            }

            if (this.WallStructureRef.ResultData.SumForcesDr <= 0)
            {
                this.WallStructureRef.ResultData.SumForcesDr = 0.1;
            }

            if (this.WallStructureRef.ResultData.SumForcesDrS <= 0)
            {
                this.WallStructureRef.ResultData.SumForcesDrS = 0.1;
            }

            // The driving forces are taken straight from the horizontal sums.
            this.WallStructureRef.ResultData.SumForcesDr = this.WallStructureRef.ResultData.SumH;
            this.WallStructureRef.ResultData.SumForcesDrS = this.WallStructureRef.ResultData.SumHs;


            // A floor of 0.1 keeps both driving forces strictly positive. A SumH of -3 or 0 ends
            // up as 0.1.
            if (this.WallStructureRef.ResultData.SumForcesDr <= 0)
            {
                this.WallStructureRef.ResultData.SumForcesDr = 0.1;
            }

            if (this.WallStructureRef.ResultData.SumForcesDrS <= 0)
            {
                this.WallStructureRef.ResultData.SumForcesDrS = 0.1;
            }
        }
    }
}
