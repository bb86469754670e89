/*
 * Fills the reinforced-wall entries of ResultData after the gravity base class has filled its own.
 * CalcWeights turns wall geometry, soil unit weights, water levels and surcharge strips into
 * weights in Weight. CalcVerticals and CalcHorizontals split the external earth-pressure
 * resultants held in ExternalEP into vertical and horizontal parts in Vert and Horiz. Each
 * override calls its base method first and then writes its own slots, so every slot not assigned
 * here keeps the base value. Dry soil is weighed with InternalSoil.Gamma and submerged soil with
 * GammaSat minus GlobalVar.GammaWater, and Section.DesignMethod picks the NCMA 09 3rd Ed branches
 * or the others.
 */
using System;
using System.Runtime.Remoting.Metadata;
using static System.Math;

namespace CydaZo;

/// <summary>
/// Reinforced wall weights and earth-pressure components, shared by the NCMA and AASHTO designs
/// (their NCMA branches show it), so they belong to ReinforcedDesign.
/// </summary>
public partial class ReinforcedDesign : GravityDesign
{
  /// <summary>
  /// Weight slots are 0-based, so the block marked Weight 3 writes Weight[2], Weight 4 writes
  /// Weight[3], and so on. Most face wedges are triangles of height h and width h·tan(Batter +
  /// Tilt), so their area is 0.5·h²·tan. Example: h = 2, tan = 0.1 and Gamma = 20 give 0.5·4·0.1·20
  /// = 4.
  /// </summary>
  public override void CalcWeights()
  {
    // Later, Weight[5] is the slope triangle over the reinforced zone and Weight[6] is the strip
    // beyond SlopeOff. The else in the Weight 6 block binds to the inner if. So when
    // CalcReinEndTop.X is at or before SlopeToe.X, Weight[5] is not assigned here. Weight[6] is
    // likewise left alone when SlopeOff.X is not before CalcReinEndTop.X.
    base.CalcWeights();

    double Tana = Tan(WallStructureRef.Geometry.SlopeAngle);

    /* Weight 3 */
    // AASHTO LRFD 2012에 따름. External Soil의 Wieght.
    if (WallStructureRef.Geometry.Water)
      if (WallStructureRef.GeoPts.W_ElevBack.Y > WallStructureRef.GeoPts.BottomBack.Y)
      {
        // Height of the dry wedge above the back water level.
        double h_thw;
        // With zero tilt the first wall row's height is taken off the wedge height; with tilt the
        // full height from GradeTop down to the water level is used. If the water stands above
        // that top, the height goes negative and is clamped to zero, leaving no dry part.
        if (WallStructureRef.Geometry.Tilt == 0.0)
          h_thw = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.W_ElevBack.Y
                  - WallStructureRef.WallRows[0].Height_M;
        else
          h_thw = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.W_ElevBack.Y;
        if (h_thw < 0.0)
          h_thw = 0.0;

        /* 1. Above W_ELEV */
        WallStructureRef.ResultData.Weight[2] = 0.5 * Util.Square(h_thw)
                                                * Tan(WallStructureRef.Geometry.Batter
                                                      + WallStructureRef.Geometry.Tilt)
                                                * WallStructureRef.InternalSoil.Gamma;

        /* 2. Below W_ELEV */
        double DheelHeight = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.W_ElevBack.Y
                              - WallStructureRef.WallRows[0].Height_M) *
                             Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
        // DheelHeight and DtoeHeight are the wedge widths at the water level and at BottomBack,
        // each a height times tan(Batter + Tilt).
        double DtoeHeight = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y -
                             WallStructureRef.WallRows[0].Height_M) *
                            Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
        // Below the water line the wedge is a trapezoid: the mean of the two widths times the
        // submerged depth gives its area, and the buoyant unit weight gives its weight. Example:
        // widths 0.3 and 0.5, depth 2 and buoyant weight 10 give 0.4·2·10 = 8.
        WallStructureRef.ResultData.Weight[2] += (DheelHeight + DtoeHeight) / 2.0
          * (WallStructureRef.GeoPts.W_ElevBack.Y - WallStructureRef.GeoPts.BottomBack.Y)
          * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
      }
      else  // W_ElevBack < BottomElevation 경우는 NCMA 09 3rd Ed과 동일하다.
      {
        /* 1. Same as 1 above */
        WallStructureRef.ResultData.Weight[2] = 0.5 *
                                                Util.Square(WallStructureRef.GeoPts.GradeTop.Y
                                                            - WallStructureRef.GeoPts.BottomBack.Y
                                                            - WallStructureRef.WallRows[0].Height_M)
                                                * Tan(WallStructureRef.Geometry.Batter +
                                                      WallStructureRef.Geometry.Tilt)
                                                * WallStructureRef.InternalSoil.Gamma;
      }
    else // No Water
    {
      // In the dry case the same tilt rule holds: the first-row height is dropped only when Tilt
      // is zero.
      if (WallStructureRef.Geometry.Tilt == 0.0)
        WallStructureRef.ResultData.Weight[2] = 0.5 *
                                                Util.Square(WallStructureRef.GeoPts.GradeTop.Y
                                                            - WallStructureRef.GeoPts.BottomBack.Y
                                                            - WallStructureRef.WallRows[0].Height_M)
                                                * Tan(WallStructureRef.Geometry.Batter +
                                                      WallStructureRef.Geometry.Tilt)
                                                * WallStructureRef.InternalSoil.Gamma;
      else
        WallStructureRef.ResultData.Weight[2] = 0.5 *
                                                Util.Square(WallStructureRef.GeoPts.GradeTop.Y
                                                            - WallStructureRef.GeoPts.BottomBack.Y)
                                                * Tan(WallStructureRef.Geometry.Batter +
                                                      WallStructureRef.Geometry.Tilt)
                                                * WallStructureRef.InternalSoil.Gamma;
    }

    // Wedge weights under 0.1 count as nothing, so a near-vertical face leaves Weight[2] at
    // exactly zero.
    if (WallStructureRef.ResultData.Weight[2] < 0.1)
      WallStructureRef.ResultData.Weight[2] = 0.0;

    /* Weight 4 */
    if (WallStructureRef.GeoPts.CalcReinEndBottom.X > WallStructureRef.GeoPts.GradeTop.X)
    {
      // The block of soil between GradeTop.X and the bottom end of the reinforcement exists only
      // when the reinforcement reaches past GradeTop.X; otherwise Weight[3] is zero.
      if (WallStructureRef.Geometry.Water)
        if (WallStructureRef.GeoPts.W_ElevDrain.Y > WallStructureRef.GeoPts.BottomBack.Y)
        {
          // effectH is the mean of the water levels at the MSE back and at the drain; for example,
          // 3 and 1 give 2. The 2.0f literal is promoted to double.
          double effectH = (WallStructureRef.GeoPts.W_ElevMSEBack.Y + WallStructureRef.GeoPts.W_ElevDrain.Y) / 2.0f;
          // Above effectH the block is weighed dry.
          WallStructureRef.ResultData.Weight[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X
                                                   - WallStructureRef.GeoPts.GradeTop.X)
            * (WallStructureRef.GeoPts.GradeTop.Y - effectH)
            * WallStructureRef.InternalSoil.Gamma;

          // Below effectH, down to BottomBack, the same width is weighed with the buoyant unit
          // weight.
          WallStructureRef.ResultData.Weight[3] += (WallStructureRef.GeoPts.CalcReinEndBottom.X
                                                    - WallStructureRef.GeoPts.GradeTop.X)
            * (effectH - WallStructureRef.GeoPts.BottomBack.Y)
            * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
        }
        else
          WallStructureRef.ResultData.Weight[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X
                                                   - WallStructureRef.GeoPts.GradeTop.X)
            * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y)
            * WallStructureRef.InternalSoil.Gamma;
      else
        WallStructureRef.ResultData.Weight[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X
                                                 - WallStructureRef.GeoPts.GradeTop.X)
          * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y)
          * WallStructureRef.InternalSoil.Gamma;
    }
    else
      WallStructureRef.ResultData.Weight[3] = 0.0;

    /* Weight 5 */
    double kh = Max(Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt)
                    * (WallStructureRef.GeoPts.CalcReinEndTop.Y - WallStructureRef.GeoPts.BottomBack.Y),
      (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X));
    // kh, computed just above, is the larger of the batter offset over the reinforcement height
    // and the horizontal run from CalcReinEndBottom to CalcReinEndTop. Example: tan = 0.1 and
    // height 5 give 0.5; a run of 0.3 then makes kh = 0.5. The dry weight is 0.5·kh·(GradeTop.Y −
    // BottomBack.Y)·Gamma.
    if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
      // NCMA 방식
    {
      // The NCMA water split applies only when the water at the MSE back stands above BottomBack;
      // otherwise the dry kh formula is used.
      if (WallStructureRef.Geometry.Water)
        if (WallStructureRef.GeoPts.W_ElevMSEBack.Y > WallStructureRef.GeoPts.BottomBack.Y)
        {
          // The dry triangle runs from W_ElevMSEBack up to Geometry.Ht.
          WallStructureRef.ResultData.Weight[4] = 0.5 * Tan(WallStructureRef.Geometry.Batter
                                                            + WallStructureRef.Geometry.Tilt)
            * Util.Square(WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevMSEBack.Y)
            * WallStructureRef.InternalSoil.Gamma;
          // The submerged part is a triangle below the water line plus a parallelogram of width
          // (water depth)·tan and height GradeTop.Y − W_ElevMSEBack.Y, both weighed with the
          // buoyant unit weight.
          WallStructureRef.ResultData.Weight[4] += (0.5 * Tan(WallStructureRef.Geometry.Batter
                                                              + WallStructureRef.Geometry.Tilt)
                                                    * Util.Square(WallStructureRef.GeoPts.W_ElevMSEBack.Y
                                                                  - WallStructureRef.GeoPts.BottomBack.Y)
                                                    + (WallStructureRef.GeoPts.W_ElevMSEBack.Y
                                                       - WallStructureRef.GeoPts.BottomBack.Y)
                                                    * Tan(WallStructureRef.Geometry.Batter
                                                          + WallStructureRef.Geometry.Tilt)
                                                    * (WallStructureRef.GeoPts.GradeTop.Y
                                                       - WallStructureRef.GeoPts.W_ElevMSEBack.Y))
            * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
        }
        else
          WallStructureRef.ResultData.Weight[4] = 0.5 * kh * (WallStructureRef.GeoPts.GradeTop.Y
                                                              - WallStructureRef.GeoPts.BottomBack.Y)
                                                  * WallStructureRef.InternalSoil.Gamma;
      else
        WallStructureRef.ResultData.Weight[4] = 0.5 * kh * (WallStructureRef.GeoPts.GradeTop.Y
                                                            - WallStructureRef.GeoPts.BottomBack.Y)
                                                * WallStructureRef.InternalSoil.Gamma;
    }
    else
    {
      // Other design methods count this face wedge only when Batter plus Tilt exceeds 10 degrees.
      // At or below that, Weight[4] is not assigned here and keeps the base value.
      if ((WallStructureRef.Geometry.Batter
           + WallStructureRef.Geometry.Tilt) > Util.Radians(10.0))
      {
        // Water counts only when it stands above BottomBack at the MSE back.
        if (WallStructureRef.Geometry.Water
            && WallStructureRef.GeoPts.W_ElevMSEBack.Y > WallStructureRef.GeoPts.BottomBack.Y)
        {
          // The full height is weighed dry through kh first. Then the buoyant submerged pieces are
          // added, with Geometry.Ht as their upper limit.
          WallStructureRef.ResultData.Weight[4] = 0.5 * (kh) * (WallStructureRef.GeoPts.GradeTop.Y
                                                                - WallStructureRef.GeoPts.BottomBack.Y)
                                                  * (WallStructureRef.InternalSoil.Gamma);
          WallStructureRef.ResultData.Weight[4] += (0.5 * Tan(WallStructureRef.Geometry.Batter
                                                              + WallStructureRef.Geometry.Tilt)
                                                    * Util.Square(WallStructureRef.GeoPts.W_ElevMSEBack.Y
                                                                  - WallStructureRef.GeoPts.BottomBack.Y)
                                                    + (WallStructureRef.GeoPts.W_ElevMSEBack.Y
                                                   - WallStructureRef.GeoPts.BottomBack.Y)
                                                   * Tan(WallStructureRef.Geometry.Batter
                                                         + WallStructureRef.Geometry.Tilt)
                                                   * (WallStructureRef.Geometry.Ht
                                                  - WallStructureRef.GeoPts.W_ElevMSEBack.Y))
            * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
        }
        else
          WallStructureRef.ResultData.Weight[4] = 0.5 * (kh) * (WallStructureRef.GeoPts.GradeTop.Y
                                                                - WallStructureRef.GeoPts.BottomBack.Y)
                                                  * (WallStructureRef.InternalSoil.Gamma);
      }
    }

    /* Weight 6 */
    if (WallStructureRef.GeoPts.CalcReinEndTop.X > WallStructureRef.GeoPts.SlopeToe.X)
      if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.SlopeOff.X)
        WallStructureRef.ResultData.Weight[5] = 0.5 * (WallStructureRef.GeoPts.CalcReinEndTop.X
                                                       - WallStructureRef.GeoPts.SlopeToe.X)
                                                     * Tan(WallStructureRef.Geometry.SlopeAngle)
                                                     * (WallStructureRef.GeoPts.CalcReinEndTop.X
                                                        - WallStructureRef.GeoPts.SlopeToe.X)
                                                     * WallStructureRef.InternalSoil.Gamma;
      else
        WallStructureRef.ResultData.Weight[5] = 0.5 * (WallStructureRef.GeoPts.SlopeOff.X
                                                       - WallStructureRef.GeoPts.SlopeToe.X)
                                                * (WallStructureRef.GeoPts.SlopeOff.Y
                                                   - WallStructureRef.GeoPts.SlopeToe.Y)
                                                * WallStructureRef.InternalSoil.Gamma;

    /* Weight 7 */

    if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.CalcReinEndTop.X)
      WallStructureRef.ResultData.Weight[6] = (WallStructureRef.GeoPts.CalcReinEndTop.X
                                               - WallStructureRef.GeoPts.SlopeOff.X)
        * (WallStructureRef.GeoPts.SlopeOff.Y
           - WallStructureRef.GeoPts.GradeTop.Y)
        * WallStructureRef.InternalSoil.Gamma;

    /* Weight 8 */


    WallStructureRef.ResultData.Weight[7] = 0.0;
    /* Weight 11 */
    /* Weight 9 */
    WallStructureRef.ResultData.Weight[11] = 0.0;
    // Slots 7, 8 and 11 are reset before the surcharge branches, so a skipped surcharge leaves
    // zero. When VertInterface is false and GlobalVar.Gravity is true they stay zero. Weight[9] is
    // not reset and is written only in the !GlobalVar.Gravity branch.
    WallStructureRef.ResultData.Weight[8] = 0.0;

    // With a vertical interface each surcharge counts over the part of its strip inside the
    // reinforced zone: min(CalcReinEndTop.X, strip end) − strip offset, times the load. Example:
    // LLOffset.X = 1, LLWidth.X = 5, CalcReinEndTop.X = 3 and LiveLoad = 10 give (3 − 1)·10 = 20.
    // With CalcReinEndTop.X = 6 the result is (5 − 1)·10 = 40. The sloped and level sub-branches
    // compute the same values here.
    if (Section.VertInterface)
    {
      // The live load counts only when it is positive and its strip starts before ReinEndTop.X;
      // the width itself is clipped at CalcReinEndTop.X.
      if (WallStructureRef.Geometry.LiveLoad > 0.0
          && (WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X))
      {
        if (WallStructureRef.Geometry.SlopeAngle != 0.0)
        {
          if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
            WallStructureRef.ResultData.Weight[7]
              = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X)
                * WallStructureRef.Geometry.LiveLoad;
          else
            WallStructureRef.ResultData.Weight[7]
              = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X)
                * WallStructureRef.Geometry.LiveLoad;
        }
        else if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
          WallStructureRef.ResultData.Weight[7]
            = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X)
              * WallStructureRef.Geometry.LiveLoad;
        else
          WallStructureRef.ResultData.Weight[7]
            = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X)
              * WallStructureRef.Geometry.LiveLoad;
      }

      // The second live load has no positive-load or offset check. A zero LiveLoad2 gives zero. An
      // offset past the clipping end gives a negative width, which the final loop turns into zero.
      if (WallStructureRef.Geometry.SlopeAngle != 0.0)
      {
        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
          WallStructureRef.ResultData.Weight[11]
            = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X)
              * WallStructureRef.Geometry.LiveLoad2;
        else
          WallStructureRef.ResultData.Weight[11]
            = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X)
              * WallStructureRef.Geometry.LiveLoad2;
      }
      else if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
        WallStructureRef.ResultData.Weight[11]
          = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X)
            * WallStructureRef.Geometry.LiveLoad2;
      else
        WallStructureRef.ResultData.Weight[11]
          = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X)
            * WallStructureRef.Geometry.LiveLoad2;

      // The dead load uses the same check and clipping as the live load, against DLOffset and
      // DLWidth.
      if ((WallStructureRef.Geometry.DeadLoad > 0.0) &&
          (WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X))
      {
        if (WallStructureRef.Geometry.SlopeAngle != 0.0)
        {
          if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.DLWidth.X)
            WallStructureRef.ResultData.Weight[8]
              = (WallStructureRef.GeoPts.CalcReinEndTop.X
                 - WallStructureRef.GeoPts.DLOffset.X)
                * WallStructureRef.Geometry.DeadLoad;
          else
            WallStructureRef.ResultData.Weight[8]
              = (WallStructureRef.GeoPts.DLWidth.X
                 - WallStructureRef.GeoPts.DLOffset.X)
                * WallStructureRef.Geometry.DeadLoad;
        }
        else if (WallStructureRef.GeoPts.CalcReinEndTop.X
                 < WallStructureRef.GeoPts.DLWidth.X)
          WallStructureRef.ResultData.Weight[8]
            = (WallStructureRef.GeoPts.CalcReinEndTop.X
               - WallStructureRef.GeoPts.DLOffset.X)
              * WallStructureRef.Geometry.DeadLoad;
        else
          WallStructureRef.ResultData.Weight[8]
            = (WallStructureRef.GeoPts.DLWidth.X
               - WallStructureRef.GeoPts.DLOffset.X)
              * WallStructureRef.Geometry.DeadLoad;
      }
    }
    else if (!GlobalVar.Gravity)
    {
      // Here the same clipping applies, but for methods other than NCMA on sloped backfill the
      // clipped width also loses GradeTop.Y·tan(Batter + Tilt). Example: CalcReinEndTop.X = 3,
      // LLOffset.X = 1, GradeTop.Y = 4 and tan = 0.1 give a width of 3 − 1 − 0.4 = 1.6. No
      // reduction is made when the strip ends before CalcReinEndTop.X or the backfill is level.
      if (WallStructureRef.Geometry.LiveLoad > 0.0
          && (WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X))
      {
        if (WallStructureRef.Geometry.SlopeAngle != 0.0)
        {
          if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
            if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
              WallStructureRef.ResultData.Weight[7]
                = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X)
                  * WallStructureRef.Geometry.LiveLoad;
            else
              WallStructureRef.ResultData.Weight[7]
                = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X -
                  WallStructureRef.GeoPts.GradeTop.Y * Tan(WallStructureRef.Geometry.Batter +
                                                           WallStructureRef.Geometry.Tilt)) * WallStructureRef.Geometry.LiveLoad;
          else
            WallStructureRef.ResultData.Weight[7]
              = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X)
                * WallStructureRef.Geometry.LiveLoad;
        }
        else if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
          if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
            WallStructureRef.ResultData.Weight[7]
              = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X)
                * WallStructureRef.Geometry.LiveLoad;
          else
            WallStructureRef.ResultData.Weight[7]
              = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X)
                * WallStructureRef.Geometry.LiveLoad;
        else
          WallStructureRef.ResultData.Weight[7]
            = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X)
              * WallStructureRef.Geometry.LiveLoad;
      }

      // LiveLoad2 follows the same method-dependent rule, again without a load or offset check;
      // negative results are zeroed at the end.
      if (WallStructureRef.Geometry.SlopeAngle != 0.0)
      {
        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
          if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
            WallStructureRef.ResultData.Weight[11]
              = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X)
                * WallStructureRef.Geometry.LiveLoad2;
          else
            WallStructureRef.ResultData.Weight[11]
              = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X -
                WallStructureRef.GeoPts.GradeTop.Y * Tan(WallStructureRef.Geometry.Batter +
                                                         WallStructureRef.Geometry.Tilt)) * WallStructureRef.Geometry.LiveLoad2;
        else
          WallStructureRef.ResultData.Weight[11]
            = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X)
              * WallStructureRef.Geometry.LiveLoad2;
      }
      else if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
        if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
          WallStructureRef.ResultData.Weight[11]
            = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X)
              * WallStructureRef.Geometry.LiveLoad2;
        else
          WallStructureRef.ResultData.Weight[11]
            = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X)
              * WallStructureRef.Geometry.LiveLoad2;
      else
        WallStructureRef.ResultData.Weight[11]
          = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X)
            * WallStructureRef.Geometry.LiveLoad2;

      // && binds tighter than ||, so the block runs when either the dead-load strip or the uniform
      // strip starts before ReinEndTop.X. The body still multiplies by DeadLoad, so a zero
      // DeadLoad yields zero.
      if ((WallStructureRef.Geometry.DeadLoad > 0.0) &&
          (WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X) ||
          (WallStructureRef.Geometry.UniformLoad > 0.0) && (WallStructureRef.GeoPts.UniformOffset.X <
                                                            WallStructureRef.GeoPts.ReinEndTop.X))
      {
        if (WallStructureRef.Geometry.SlopeAngle != 0.0)
        {
          if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.DLWidth.X)
            WallStructureRef.ResultData.Weight[8]
              = (WallStructureRef.GeoPts.CalcReinEndTop.X
                 - WallStructureRef.GeoPts.DLOffset.X)
                * WallStructureRef.Geometry.DeadLoad;
          else
            WallStructureRef.ResultData.Weight[8]
              = (WallStructureRef.GeoPts.DLWidth.X
                 - WallStructureRef.GeoPts.DLOffset.X)
                * WallStructureRef.Geometry.DeadLoad;
        }
        else if (WallStructureRef.GeoPts.CalcReinEndTop.X
                 < WallStructureRef.GeoPts.DLWidth.X)
          WallStructureRef.ResultData.Weight[8]
            = (WallStructureRef.GeoPts.CalcReinEndTop.X
               - WallStructureRef.GeoPts.DLOffset.X)
              * WallStructureRef.Geometry.DeadLoad;
        else
          WallStructureRef.ResultData.Weight[8]
            = (WallStructureRef.GeoPts.DLWidth.X
               - WallStructureRef.GeoPts.DLOffset.X)
              * WallStructureRef.Geometry.DeadLoad;
      }

      // The uniform load is clipped at the bottom reinforcement end, CalcReinEndBottom.X, not at
      // the top. Both the checked branch and its else compute min(CalcReinEndBottom.X,
      // UniformWidth.X) − UniformOffset.X times UniformLoad, so Weight[9] gets that value either
      // way. A zero load gives zero, and a negative width is zeroed below.
      if ((WallStructureRef.Geometry.UniformLoad > 0.0) && (WallStructureRef.GeoPts.UniformOffset.X <
                                                            WallStructureRef.GeoPts.CalcReinEndBottom.X))
        if (WallStructureRef.GeoPts.CalcReinEndBottom.X
            < WallStructureRef.GeoPts.UniformWidth.X)
          WallStructureRef.ResultData.Weight[9]
            = (WallStructureRef.GeoPts.CalcReinEndBottom.X
               - WallStructureRef.GeoPts.UniformOffset.X)
              * WallStructureRef.Geometry.UniformLoad;
        else
          WallStructureRef.ResultData.Weight[9]
            = (WallStructureRef.GeoPts.UniformWidth.X
               - WallStructureRef.GeoPts.UniformOffset.X)
              * WallStructureRef.Geometry.UniformLoad;
      else if (WallStructureRef.GeoPts.CalcReinEndBottom.X
               < WallStructureRef.GeoPts.UniformWidth.X)
        WallStructureRef.ResultData.Weight[9]
          = (WallStructureRef.GeoPts.CalcReinEndBottom.X
             - WallStructureRef.GeoPts.UniformOffset.X)
            * WallStructureRef.Geometry.UniformLoad;
      else
        WallStructureRef.ResultData.Weight[9]
          = (WallStructureRef.GeoPts.UniformWidth.X
             - WallStructureRef.GeoPts.UniformOffset.X)
            * WallStructureRef.Geometry.UniformLoad;
    }

    // Clamps every slot, base-class ones included, so no weight is negative; this is what removes
    // negative strip widths and loads.
    for (int cp = 0; cp < WallStructureRef.ResultData.Weight.Length; cp++)
      if (WallStructureRef.ResultData.Weight[cp] < 0.0)
        WallStructureRef.ResultData.Weight[cp] = 0.0;
  }

  /// <summary>
  /// Vertical components of the external earth-pressure resultants, each force times
  /// sin(ResultAngle). The slots are 9 for soil, 10 live load, 25 second live load, 11 dead load,
  /// 30 second dead load and 19 uniform surcharge. The method reads ExternalEP as it stands, so
  /// those forces must be computed before it runs.
  /// </summary>
  public override void CalcVerticals()
  {
    // The base runs first so the slots below overwrite its values for these indices.
    base.CalcVerticals();

    double FPa = WallStructureRef.ExternalEP.FPa;
    double FPqLL = WallStructureRef.ExternalEP.FPqLL;
    double FPqLL2 = WallStructureRef.ExternalEP.FPqLL2;
    double FPaSUniform = WallStructureRef.ExternalEP.FPaSUniform;
    double FPqDL = WallStructureRef.ExternalEP.FPqDL;
    double FPqDL2 = WallStructureRef.ExternalEP.FPqDL2;
    double FPaC = WallStructureRef.ExternalEP.FPaC;
    double EaCosThetaBeta = Cos(WallStructureRef.ExternalEP.ResultAngle);
    double EaSinThetaBeta = Sin(WallStructureRef.ExternalEP.ResultAngle);

    // With cohesion in the external soil the six slots are not written here and keep their base
    // values. Example: FPa = 50 and a ResultAngle of 20 degrees give Vert[9] ≈ 50·0.342 = 17.1.
    if (WallStructureRef.ExternalSoil.Coh == 0.0)
    {
      WallStructureRef.ResultData.Vert[9] = FPa * EaSinThetaBeta;
      WallStructureRef.ResultData.Vert[10] = FPqLL * EaSinThetaBeta;
      WallStructureRef.ResultData.Vert[25] = FPqLL2 * EaSinThetaBeta;
      WallStructureRef.ResultData.Vert[11] = FPqDL * EaSinThetaBeta;
      WallStructureRef.ResultData.Vert[30] = FPqDL2 * EaSinThetaBeta;
      WallStructureRef.ResultData.Vert[19] = FPaSUniform * EaSinThetaBeta;
    }

    // For NCMA with NCMAVerticalForceZero set and MultiDepth off, the six vertical components are
    // zeroed whatever the cohesion branch did, so only the horizontal parts act.
    if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
      if (Section.NCMAVerticalForceZero && !Section.MultiDepth)
      {
        WallStructureRef.ResultData.Vert[9] = 0.0;
        WallStructureRef.ResultData.Vert[10] = 0.0;
        WallStructureRef.ResultData.Vert[25] = 0.0;
        WallStructureRef.ResultData.Vert[11] = 0.0;
        WallStructureRef.ResultData.Vert[30] = 0.0;
        WallStructureRef.ResultData.Vert[19] = 0.0;
      }
  }

  /// <summary>
  /// Horizontal components, each force times cos(ResultAngle), go into the same slot indices
  /// CalcVerticals uses. They are written without a cohesion check and are never zeroed for NCMA.
  /// With FPa = 50 and 20 degrees, Horiz[9] ≈ 46.98.
  /// </summary>
  public override void CalcHorizontals()
  {
    // The base runs first, and the six slots below then replace its values for these indices.
    base.CalcHorizontals();

    double FPa = WallStructureRef.ExternalEP.FPa;
    double FPqLL = WallStructureRef.ExternalEP.FPqLL;
    double FPqLL2 = WallStructureRef.ExternalEP.FPqLL2;
    double FPaSUniform = WallStructureRef.ExternalEP.FPaSUniform;
    double FPqDL = WallStructureRef.ExternalEP.FPqDL;
    double FPqDL2 = WallStructureRef.ExternalEP.FPqDL2;
    double FPaC = WallStructureRef.ExternalEP.FPaC;
    double EaCosThetaBeta = Cos(WallStructureRef.ExternalEP.ResultAngle);

    WallStructureRef.ResultData.Horiz[9] = FPa * EaCosThetaBeta;
    WallStructureRef.ResultData.Horiz[10] = FPqLL * EaCosThetaBeta;
    WallStructureRef.ResultData.Horiz[25] = FPqLL2 * EaCosThetaBeta;
    WallStructureRef.ResultData.Horiz[11] = FPqDL * EaCosThetaBeta;
    WallStructureRef.ResultData.Horiz[30] = FPqDL2 * EaCosThetaBeta;
    WallStructureRef.ResultData.Horiz[19] = FPaSUniform * EaCosThetaBeta;
  }
}
