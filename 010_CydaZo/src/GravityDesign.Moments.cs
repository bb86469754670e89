/*
 * Computes the moments and force totals of a gravity wall from per-item forces (Vert, Horiz) and
 * lever arms (LenX, LenY, LenXC, LenYC) held by fixed slot index in the shared Results record that
 * Routines.GetResultsData returns. CalcMoments and CalcMomentsCenter fill the moment arrays slot
 * by slot. SumMoments and SumMomentsCenter read those arrays back into totals, so each must run
 * after its matching calc method. SumForces totals the forces directly. When a leveling pad is
 * calculated, pad forces or totals go through the wall's separate ResultData_LvlPd record. Seismic
 * totals are only assigned with seismic on.
 */
namespace CydaZo
{
  using System;
  using CydaZo.Routines;

  public partial class GravityDesign : WallDesign
  {
    /// <summary>
    /// Fills MomY (vertical force × horizontal arm LenX) and MomX (horizontal force × vertical arm
    /// LenY) for each item, then builds the static sums SumMr and SumMo and, with seismic on,
    /// SumMrS and SumMoS. Slots not assigned here keep the zero that ResetValues gave them, so they
    /// add nothing to the sums; MomY[3] and MomX[26] are examples. The Results arrays need at least
    /// 31 entries, since ResetValues clears indices 0 to 30.
    /// </summary>
    public virtual void CalcMoments()
    {
      // The methods here pass data to each other through this shared record, not through
      // parameters or return values.
      Results resultsData = Routines.Routines.GetResultsData(this.WallStructureRef);
      // Reduction factor for the vertical forces of items 0 to 2 and the pad. It is 1 with seismic
      // off, otherwise 1 - FKvext. With FKvext = 0.1, Vert[0] = 100 and LenX[0] = 2, MomY[0] = 100
      // × 0.9 × 2 = 180.
      double num = 1.0;
      if (this.WallStructureRef.Seismic.SeismicOn)
        num = 1.0 - this.WallStructureRef.Seismic.FKvext;
      // This must come before the products below. It zeroes every moment and sum, including the
      // center arrays MomXC and MomYC. So calling CalcMoments after CalcMomentsCenter also wipes
      // the center moments, though not the center sums.
      this.ResetValues();
      resultsData.MomY[0] = resultsData.Vert[0] * num * resultsData.LenX[0];
      resultsData.MomY[1] = resultsData.Vert[1] * num * resultsData.LenX[1];
      resultsData.MomY[2] = resultsData.Vert[2] * num * resultsData.LenX[2];
      // From item 4 on, vertical forces are used unreduced even with seismic on.
      resultsData.MomY[4] = resultsData.Vert[4] * resultsData.LenX[4];
      resultsData.MomY[5] = resultsData.Vert[5] * resultsData.LenX[5];
      resultsData.MomY[6] = resultsData.Vert[6] * resultsData.LenX[6];
      resultsData.MomY[7] = resultsData.Vert[7] * resultsData.LenX[7];
      resultsData.MomY[26] = resultsData.Vert[26] * resultsData.LenX[26];
      resultsData.MomY[8] = resultsData.Vert[8] * resultsData.LenX[8];
      // From item 9 on, horizontal forces also give an overturning moment in MomX, using the
      // vertical arm LenY.
      resultsData.MomX[9] = resultsData.Horiz[9] * resultsData.LenY[9];
      resultsData.MomY[9] = resultsData.Vert[9] * resultsData.LenX[9];
      resultsData.MomX[10] = resultsData.Horiz[10] * resultsData.LenY[10];
      resultsData.MomY[10] = resultsData.Vert[10] * resultsData.LenX[10];
      resultsData.MomX[11] = resultsData.Horiz[11] * resultsData.LenY[11];
      resultsData.MomY[11] = resultsData.Vert[11] * resultsData.LenX[11];
      resultsData.MomX[30] = resultsData.Horiz[30] * resultsData.LenY[30];
      resultsData.MomY[30] = resultsData.Vert[30] * resultsData.LenX[30];
      resultsData.MomX[25] = resultsData.Horiz[25] * resultsData.LenY[25];
      resultsData.MomY[25] = resultsData.Vert[25] * resultsData.LenX[25];
      resultsData.MomX[12] = resultsData.Horiz[12] * resultsData.LenY[12];
      resultsData.MomX[13] = resultsData.Horiz[13] * resultsData.LenY[13];
      resultsData.MomX[14] = resultsData.Horiz[14] * resultsData.LenY[13];
      resultsData.MomX[15] = resultsData.Horiz[15] * resultsData.LenY[13];
      resultsData.MomX[16] = resultsData.Horiz[16] * resultsData.LenY[16];
      resultsData.MomY[16] = resultsData.Vert[16] * resultsData.LenX[16];
      resultsData.MomX[17] = resultsData.Horiz[17] * resultsData.LenY[17];
      resultsData.MomY[17] = resultsData.Vert[17] * resultsData.LenX[17];
      // The pad's forces come from the ResultData_LvlPd record while its arms come from the main
      // record. Without a pad, both pad moments are forced to zero.
      if (Routines.Routines.GetCalcLevelingPad(this.WallStructureRef))
      {
        resultsData.MomX[18] = this.WallStructureRef.ResultData_LvlPd.Horiz[18] * resultsData.LenY[18];
        resultsData.MomY[18] = this.WallStructureRef.ResultData_LvlPd.Vert[18] * num * resultsData.LenX[18];
      }
      else
      {
        resultsData.MomX[18] = 0.0;
        resultsData.MomY[18] = 0.0;
      }
      resultsData.MomX[19] = resultsData.Horiz[19] * resultsData.LenY[19];
      resultsData.MomY[19] = resultsData.Vert[19] * resultsData.LenX[19];
      resultsData.MomX[20] = resultsData.Horiz[20] * resultsData.LenY[20];
      resultsData.MomY[20] = resultsData.Vert[20] * resultsData.LenX[20];
      resultsData.MomX[21] = resultsData.Horiz[21] * resultsData.LenY[21];
      resultsData.MomY[21] = resultsData.Vert[21] * resultsData.LenX[21];
      // Item 24's horizontal moment is negated, so a positive Horiz[24] lowers SumMo.
      resultsData.MomX[24] = -resultsData.Horiz[24] * resultsData.LenY[24];
      resultsData.MomY[24] = resultsData.Vert[24] * resultsData.LenX[24];
      // Items 22 and 23 share the single arm LenY[22] and give no resisting moment.
      resultsData.MomX[22] = (resultsData.Horiz[22] + resultsData.Horiz[23]) * resultsData.LenY[22];
      resultsData.MomY[22] = 0.0;
      // MomY[24] ends as Horiz[24] × LenY[24], the negation of MomX[24]. With Horiz[24] = 10 and
      // LenY[24] = 3, MomX[24] = -30 and MomY[24] = 30, so the sums below get +30 in SumMr and -30
      // in SumMo.
      resultsData.MomY[24] = resultsData.Horiz[24] * resultsData.LenY[24];
      // The static sums take items 0 to 11, then the pad (only when calculated), then items 26, 17
      // and 24, and finally MomX[22]. Items 12 to 16 are added only in the seismic sums. Items 19
      // to 21, 25 and 30 have moments but are not in these sums.
      for (int index = 0; index <= 11; ++index)
      {
        resultsData.SumMr += resultsData.MomY[index];
        resultsData.SumMo += resultsData.MomX[index];
      }
      if (Routines.Routines.GetCalcLevelingPad(this.WallStructureRef))
      {
        resultsData.SumMr += resultsData.MomY[18];
        resultsData.SumMo += resultsData.MomX[18];
      }
      resultsData.SumMr += resultsData.MomY[26];
      resultsData.SumMo += resultsData.MomX[26];
      resultsData.SumMr += resultsData.MomY[17];
      resultsData.SumMo += resultsData.MomX[17];
      resultsData.SumMr += resultsData.MomY[24];
      resultsData.SumMo += resultsData.MomX[24];
      resultsData.SumMo += resultsData.MomX[22];
      // The seismic sums start from the finished static sums. They then add items 12 to 16; the
      // pad's horizontal moment is already in the static sum when a pad is calculated.
      if (this.WallStructureRef.Seismic.SeismicOn)
      {
        resultsData.SumMrS = resultsData.SumMr;
        resultsData.SumMoS = resultsData.SumMo;
        for (int index = 12; index <= 16; ++index)
        {
          resultsData.SumMrS += resultsData.MomY[index];
          resultsData.SumMoS += resultsData.MomX[index];
        }
        if (!Routines.Routines.GetCalcLevelingPad(this.WallStructureRef))
          resultsData.SumMoS += resultsData.MomX[18];
      }
      // The TW_ values are written only when TopDesignCheck is set; otherwise they keep their
      // earlier values.
      if (!this.WallStructureRef.TopDesignCheck)
        return;
      resultsData.TW_CG = resultsData.LenX[1];
      resultsData.TW_OverturningMoment_Pa = resultsData.MomX[9];
      resultsData.TW_OverturningMoment_Pql = resultsData.MomX[10];
      resultsData.TW_OverturningMoment_Pql2 = resultsData.MomX[25];
      resultsData.TW_OverturningMoment_Pqd = resultsData.MomX[11];
      resultsData.TW_OverturningMoment_Pqd2 = resultsData.MomX[30];
      // Under AASHTO_2002, item 0's resisting moment counts at 80 percent. With MomY[0] = 180,
      // MomY[1] = 50 and the rest zero, TW_ResistingMoment is 194 instead of 230.
      if (this.Section.DesignMethod == TDesignMethod.AASHTO_2002)
        resultsData.TW_ResistingMoment = resultsData.MomY[0] * 0.8 + resultsData.MomY[1] + resultsData.MomY[9] + resultsData.MomY[10] + resultsData.MomY[11] + resultsData.MomY[30] + resultsData.MomY[25];
      else
        resultsData.TW_ResistingMoment = resultsData.MomY[0] + resultsData.MomY[1] + resultsData.MomY[9] + resultsData.MomY[10] + resultsData.MomY[11] + resultsData.MomY[30] + resultsData.MomY[25];
    }
    /// <summary>
    /// Zeroes the four static and seismic moment sums and slots 0 to 30 of MomX, MomY, MomXC and
    /// MomYC in the shared record. The center sums such as SumMoC and SumMrSC are left as they are.
    /// </summary>
    private void ResetValues()
    {
      Results resultsData = Routines.Routines.GetResultsData(this.WallStructureRef);
      resultsData.SumMo = 0.0;
      resultsData.SumMr = 0.0;
      resultsData.SumMoS = 0.0;
      resultsData.SumMrS = 0.0;
      for (int index = 0; index <= 30; ++index)
      {
        resultsData.MomX[index] = 0.0;
        resultsData.MomY[index] = 0.0;
      }
      for (int index = 0; index <= 30; ++index)
      {
        resultsData.MomXC[index] = 0.0;
        resultsData.MomYC[index] = 0.0;
      }
    }
    /// <summary>
    /// Uses the same item layout as CalcMoments but with the center arms LenXC and LenYC. Each
    /// vertical force's arm is reduced by LenYC × sin(Tilt). Items are then split by sign through
    /// ResistingMoment and DrivingMoment before summing. No seismic reduction factor is applied to
    /// any vertical force here.
    /// </summary>
    public virtual void CalcMomentsCenter()
    {
      Results resultsData = Routines.Routines.GetResultsData(this.WallStructureRef);
      // Unlike ResetValues, this clears only the center sums and arrays, so the results of
      // CalcMoments survive.
      resultsData.SumMoC = 0.0;
      resultsData.SumMrC = 0.0;
      resultsData.SumMoSC = 0.0;
      resultsData.SumMrSC = 0.0;
      for (int index = 0; index <= 30; ++index)
      {
        resultsData.MomXC[index] = 0.0;
        resultsData.MomYC[index] = 0.0;
      }
      // The branches fill different slots. With a pad, item 18 is computed from the main record's
      // Horiz and Vert, and items 12 to 17 and 29 stay zero. Without a pad, items 29 and 12 to 17
      // are computed and item 18 is zeroed.
      if (Routines.Routines.GetCalcLevelingPad(this.WallStructureRef))
      {
        // Tilt is passed to Math.Sin, so it is in radians. With Vert = 100, LenXC = 2, LenYC = 1
        // and Tilt = 0.1, sin is about 0.0998, the arm is about 1.9002 and MomYC is about 190.0.
        resultsData.MomYC[0] = resultsData.Vert[0] * (resultsData.LenXC[0] - resultsData.LenYC[0] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[1] = resultsData.Vert[1] * (resultsData.LenXC[1] - resultsData.LenYC[1] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[2] = resultsData.Vert[2] * (resultsData.LenXC[2] - resultsData.LenYC[2] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[3] = resultsData.Vert[3] * (resultsData.LenXC[3] - resultsData.LenYC[3] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[4] = resultsData.Vert[4] * (resultsData.LenXC[4] - resultsData.LenYC[4] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[5] = resultsData.Vert[5] * (resultsData.LenXC[5] - resultsData.LenYC[5] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[6] = resultsData.Vert[6] * (resultsData.LenXC[6] - resultsData.LenYC[6] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[7] = resultsData.Vert[7] * (resultsData.LenXC[7] - resultsData.LenYC[7] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[26] = resultsData.Vert[26] * (resultsData.LenXC[26] - resultsData.LenYC[26] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[8] = resultsData.Vert[8] * (resultsData.LenXC[8] - resultsData.LenYC[8] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[9] = resultsData.Horiz[9] * resultsData.LenYC[9];
        resultsData.MomYC[9] = resultsData.Vert[9] * (resultsData.LenXC[9] - resultsData.LenYC[9] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[10] = resultsData.Horiz[10] * resultsData.LenYC[10];
        resultsData.MomYC[10] = resultsData.Vert[10] * (resultsData.LenXC[10] - resultsData.LenYC[10] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[11] = resultsData.Horiz[11] * resultsData.LenYC[11];
        resultsData.MomYC[11] = resultsData.Vert[11] * (resultsData.LenXC[11] - resultsData.LenYC[11] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[30] = resultsData.Horiz[30] * resultsData.LenYC[30];
        resultsData.MomYC[30] = resultsData.Vert[30] * (resultsData.LenXC[30] - resultsData.LenYC[30] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[25] = resultsData.Horiz[25] * resultsData.LenYC[25];
        resultsData.MomYC[25] = resultsData.Vert[25] * (resultsData.LenXC[25] - resultsData.LenYC[25] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[18] = resultsData.Horiz[18] * resultsData.LenYC[18];
        resultsData.MomYC[18] = resultsData.Vert[18] * (resultsData.LenXC[18] - resultsData.LenYC[18] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[19] = resultsData.Horiz[19] * resultsData.LenYC[19];
        resultsData.MomYC[19] = resultsData.Vert[19] * (resultsData.LenXC[19] - resultsData.LenYC[19] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[20] = resultsData.Horiz[20] * resultsData.LenYC[20];
        resultsData.MomYC[20] = resultsData.Vert[20] * (resultsData.LenXC[20] - resultsData.LenYC[20] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[21] = resultsData.Horiz[21] * resultsData.LenYC[21];
        resultsData.MomYC[21] = resultsData.Vert[21] * (resultsData.LenXC[21] - resultsData.LenYC[21] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
      }
      else
      {
        resultsData.MomYC[0] = resultsData.Vert[0] * (resultsData.LenXC[0] - resultsData.LenYC[0] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[1] = resultsData.Vert[1] * (resultsData.LenXC[1] - resultsData.LenYC[1] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[2] = resultsData.Vert[2] * (resultsData.LenXC[2] - resultsData.LenYC[2] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[3] = resultsData.Vert[3] * (resultsData.LenXC[3] - resultsData.LenYC[3] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[4] = resultsData.Vert[4] * (resultsData.LenXC[4] - resultsData.LenYC[4] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[5] = resultsData.Vert[5] * (resultsData.LenXC[5] - resultsData.LenYC[5] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[6] = resultsData.Vert[6] * (resultsData.LenXC[6] - resultsData.LenYC[6] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[7] = resultsData.Vert[7] * (resultsData.LenXC[7] - resultsData.LenYC[7] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[26] = resultsData.Vert[26] * (resultsData.LenXC[26] - resultsData.LenYC[26] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[8] = resultsData.Vert[8] * (resultsData.LenXC[8] - resultsData.LenYC[8] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomYC[29] = resultsData.Vert[29] * (resultsData.LenXC[29] - resultsData.LenYC[29] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[9] = resultsData.Horiz[9] * resultsData.LenYC[9];
        resultsData.MomYC[9] = resultsData.Vert[9] * (resultsData.LenXC[9] - resultsData.LenYC[9] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[10] = resultsData.Horiz[10] * resultsData.LenYC[10];
        resultsData.MomYC[10] = resultsData.Vert[10] * (resultsData.LenXC[10] - resultsData.LenYC[10] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[11] = resultsData.Horiz[11] * resultsData.LenYC[11];
        resultsData.MomYC[11] = resultsData.Vert[11] * (resultsData.LenXC[11] - resultsData.LenYC[11] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[30] = resultsData.Horiz[30] * resultsData.LenYC[30];
        resultsData.MomYC[30] = resultsData.Vert[30] * (resultsData.LenXC[30] - resultsData.LenYC[30] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[25] = resultsData.Horiz[25] * resultsData.LenYC[25];
        resultsData.MomYC[25] = resultsData.Vert[25] * (resultsData.LenXC[25] - resultsData.LenYC[25] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[12] = resultsData.Horiz[12] * resultsData.LenYC[12];
        resultsData.MomXC[13] = resultsData.Horiz[13] * resultsData.LenYC[13];
        resultsData.MomXC[14] = resultsData.Horiz[14] * resultsData.LenYC[14];
        resultsData.MomXC[15] = resultsData.Horiz[15] * resultsData.LenYC[15];
        resultsData.MomXC[16] = resultsData.Horiz[16] * resultsData.LenYC[16];
        resultsData.MomYC[16] = resultsData.Vert[16] * (resultsData.LenXC[16] - resultsData.LenYC[16] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[17] = resultsData.Horiz[17] * resultsData.LenYC[17];
        resultsData.MomYC[17] = resultsData.Vert[17] * (resultsData.LenXC[17] - resultsData.LenYC[17] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[18] = 0.0;
        resultsData.MomYC[18] = 0.0;
        resultsData.MomXC[19] = resultsData.Horiz[19] * resultsData.LenYC[19];
        resultsData.MomYC[19] = resultsData.Vert[19] * (resultsData.LenXC[19] - resultsData.LenYC[19] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[20] = resultsData.Horiz[20] * resultsData.LenYC[20];
        resultsData.MomYC[20] = resultsData.Vert[20] * (resultsData.LenXC[20] - resultsData.LenYC[20] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
        resultsData.MomXC[21] = resultsData.Horiz[21] * resultsData.LenYC[21];
        resultsData.MomYC[21] = resultsData.Vert[21] * (resultsData.LenXC[21] - resultsData.LenYC[21] * Math.Sin(this.WallStructureRef.Geometry.Tilt));
      }
      // Here items 22 and 23 each keep their own arm, unlike CalcMoments, and their combined
      // moment lands in MomXC[22]. MomXC[23] stays zero.
      resultsData.MomXC[22] = resultsData.Horiz[22] * resultsData.LenYC[22] + resultsData.Horiz[23] * resultsData.LenYC[23];
      resultsData.MomYC[22] = 0.0;
      resultsData.MomYC[23] = 0.0;
      // MomYC[24] uses item 24's horizontal force. MomXC[24] is not set, so it stays zero.
      resultsData.MomYC[24] = resultsData.Horiz[24] * resultsData.LenYC[24];
      // ResistingMoment keeps a moment only when it is zero or negative, and DrivingMoment only
      // when it is positive. So SumMrC is never positive and SumMoC never negative. A MomYC of +40
      // in this loop adds nothing to either sum.
      for (int index = 0; index <= 11; ++index)
      {
        resultsData.SumMrC += this.ResistingMoment(resultsData.MomYC[index]);
        resultsData.SumMoC += this.DrivingMoment(resultsData.MomXC[index]);
      }
      resultsData.SumMrC += this.ResistingMoment(resultsData.MomYC[26]);
      resultsData.SumMoC += this.DrivingMoment(resultsData.MomXC[26]);
      resultsData.SumMrC += this.ResistingMoment(resultsData.MomYC[17]);
      resultsData.SumMoC += this.DrivingMoment(resultsData.MomXC[17]);
      resultsData.SumMrC += this.ResistingMoment(resultsData.MomYC[24]);
      resultsData.SumMoC += this.DrivingMoment(resultsData.MomXC[24]);
      resultsData.SumMrC += this.ResistingMoment(0.0);
      // Items 22 and 23 pass the sign check as one combined moment, so a negative part of one can
      // offset a positive part of the other first.
      resultsData.SumMoC += this.DrivingMoment(resultsData.MomXC[22] + resultsData.MomXC[23]);
      // As in CalcMoments, the seismic center sums start from the finished static ones and add
      // items 12 to 16.
      if (this.WallStructureRef.Seismic.SeismicOn)
      {
        resultsData.SumMrSC = resultsData.SumMrC;
        resultsData.SumMoSC = resultsData.SumMoC;
        for (int index = 12; index <= 16; ++index)
        {
          resultsData.SumMrSC += this.ResistingMoment(resultsData.MomYC[index]);
          resultsData.SumMoSC += this.DrivingMoment(resultsData.MomXC[index]);
        }
        // MomXC[18] is added whether or not a pad is calculated; it is zero without a pad.
        resultsData.SumMoSC += this.DrivingMoment(resultsData.MomXC[18]);
      }
      // The TW_ values are overwritten with center values only when TopDesignCheck is set.
      // TW_OverturningMoment_Pql2 is not written here and keeps its earlier value.
      if (!this.WallStructureRef.TopDesignCheck)
        return;
      resultsData.TW_CG = resultsData.LenXC[1];
      resultsData.TW_OverturningMoment_Pa = resultsData.MomXC[9];
      resultsData.TW_OverturningMoment_Pql = resultsData.MomXC[10];
      resultsData.TW_OverturningMoment_Pqd = resultsData.MomXC[11];
      resultsData.TW_OverturningMoment_Pqd2 = resultsData.MomXC[30];
      // Item 0 gets the same 0.8 weighting under AASHTO_2002 as in CalcMoments, but this sum also
      // includes MomYC[21].
      if (this.Section.DesignMethod == TDesignMethod.AASHTO_2002)
        resultsData.TW_ResistingMoment = resultsData.MomYC[0] * 0.8 + resultsData.MomYC[1] + resultsData.MomYC[9] + resultsData.MomYC[10] + resultsData.MomYC[11] + resultsData.MomYC[30] + resultsData.MomYC[21] + resultsData.MomYC[25];
      else
        resultsData.TW_ResistingMoment = resultsData.MomYC[0] + resultsData.MomYC[1] + resultsData.MomYC[9] + resultsData.MomYC[10] + resultsData.MomYC[11] + resultsData.MomYC[30] + resultsData.MomYC[21] + resultsData.MomYC[25];
    }
    /// <summary>
    /// Totals the main record's vertical and horizontal forces into SumV, SumV1, SumVBrg, SumH and
    /// SumForcesDr, plus the seismic versions when seismic is on. Item 32 is subtracted only in the
    /// static totals.
    /// </summary>
    public virtual void SumForces()
    {
      Results resultsData = Routines.Routines.GetResultsData(this.WallStructureRef);
      // The pad's vertical force is read from the main record's slot 18. It is kept out of SumV
      // and added only to SumV1 and SumVs1.
      double vert = resultsData.Vert[18];
      resultsData.SumV = 0.0;
      resultsData.SumH = 0.0;
      resultsData.SumForcesDr = 0.0;
      resultsData.SumV = resultsData.Vert[0] + resultsData.Vert[1] + resultsData.Vert[2] + resultsData.Vert[5] + resultsData.Vert[6] + resultsData.Vert[7] + resultsData.Vert[8] + resultsData.Vert[9] + resultsData.Vert[10] + resultsData.Vert[11] + resultsData.Vert[30] + resultsData.Vert[19] + resultsData.Vert[20] + resultsData.Vert[21] + resultsData.Vert[22] + resultsData.Vert[25] - resultsData.Vert[32];
      // SumV1 is taken before SumV is clamped, so it can differ from the final SumV + Vert[18].
      // With SumV = -5 and Vert[18] = 20, SumV1 = 15 while SumV becomes 0.
      resultsData.SumV1 = resultsData.SumV + vert;
      resultsData.SumVBrg = resultsData.SumV1;
      resultsData.SumH = resultsData.Horiz[9] + resultsData.Horiz[10] + resultsData.Horiz[11] + resultsData.Horiz[30] + resultsData.Horiz[19] + resultsData.Horiz[20] + resultsData.Horiz[21] + resultsData.Horiz[22] + resultsData.Horiz[23] + resultsData.Horiz[25] + resultsData.Horiz[27] - resultsData.Horiz[32];
      // Negative totals are clamped to zero; SumV1 and SumVBrg are not clamped.
      if (resultsData.SumV <= 0.0)
        resultsData.SumV = 0.0;
      if (resultsData.SumH <= 0.0)
        resultsData.SumH = 0.0;
      // With seismic off, the seismic totals are not assigned and keep their earlier values.
      if (this.WallStructureRef.Seismic.SeismicOn)
      {
        double fkvext = this.WallStructureRef.Seismic.FKvext;
        // Items 0 to 2 are reduced by 1 - FKvext. The item set differs from SumV: items 7 and 10
        // are left out, item 16 is added and item 32 is not subtracted.
        resultsData.SumVs = resultsData.Vert[0] * (1.0 - fkvext) + resultsData.Vert[1] * (1.0 - fkvext) + resultsData.Vert[2] * (1.0 - fkvext) + resultsData.Vert[5] + resultsData.Vert[6] + resultsData.Vert[8] + resultsData.Vert[9] + resultsData.Vert[11] + resultsData.Vert[30] + resultsData.Vert[16] + resultsData.Vert[19] + resultsData.Vert[20] + resultsData.Vert[21] + resultsData.Vert[22] + resultsData.Vert[25];
        resultsData.SumVs1 = resultsData.SumVs + vert * (1.0 - fkvext);
        resultsData.SumVsBrg = resultsData.SumVs1;
        // Starts from the already clamped SumH, removes item 10, adds items 13 and 16, then clamps
        // again. With SumH = 50, Horiz[10] = 8, Horiz[13] = 5 and Horiz[16] = 2, SumHs = 49.
        resultsData.SumHs = resultsData.SumH - resultsData.Horiz[10] + resultsData.Horiz[13] + resultsData.Horiz[16];
        if (resultsData.SumHs <= 0.0)
          resultsData.SumHs = 0.0;
        resultsData.SumForcesDrS = resultsData.SumHs;
      }
      resultsData.SumForcesDr = resultsData.SumH <= 0.0 ? 0.0 : resultsData.SumH;
      if (resultsData.SumForcesDr > 0.0)
        return;
      // A floor that keeps SumForcesDr from being zero. The float literal 0.1f widened to double
      // is about 0.10000000149, not exactly 0.1.
      resultsData.SumForcesDr = (double) 0.1f;
    }
    /// <summary>
    /// Builds the resisting total SumMomRe and the driving total SumMomDr from the MomX and MomY
    /// that CalcMoments left, so it must run after CalcMoments. Unlike SumMomentsCenter, no sign
    /// filtering is applied.
    /// </summary>
    public virtual void SumMoments()
    {
      Results resultsData = Routines.Routines.GetResultsData(this.WallStructureRef);
      resultsData.SumMomRe = 0.0;
      resultsData.SumMomDr = 0.0;
      // With a vertical interface, items 0 to 2 always count. GlobalVar.CheckTopOfWall then picks
      // either a short list without items 3 to 9 or the full list ending with MomX[24]. Without a
      // vertical interface, both MomY[24] and MomX[24] are added; CalcMoments makes MomY[24] =
      // -MomX[24], so they cancel.
      if (this.Section.VertInterface)
      {
        resultsData.SumMomRe = resultsData.MomY[0] + resultsData.MomY[1] + resultsData.MomY[2];
        if (GlobalVar.CheckTopOfWall)
          resultsData.SumMomRe += resultsData.MomY[10] + resultsData.MomY[11] + resultsData.MomY[30] + resultsData.MomY[19] + resultsData.MomY[20] + resultsData.MomY[21] + resultsData.MomY[25];
        else
          resultsData.SumMomRe += resultsData.MomY[3] + resultsData.MomY[4] + resultsData.MomY[5] + resultsData.MomY[6] + resultsData.MomY[7] + resultsData.MomY[8] + resultsData.MomY[9] + resultsData.MomY[10] + resultsData.MomY[11] + resultsData.MomY[30] + resultsData.MomY[19] + resultsData.MomY[20] + resultsData.MomY[21] + resultsData.MomY[25] + resultsData.MomX[24];
      }
      else
        resultsData.SumMomRe = resultsData.MomY[0] + resultsData.MomY[1] + resultsData.MomY[2] + resultsData.MomY[3] + resultsData.MomY[4] + resultsData.MomY[5] + resultsData.MomY[6] + resultsData.MomY[7] + resultsData.MomY[8] + resultsData.MomY[9] + resultsData.MomY[10] + resultsData.MomY[11] + resultsData.MomY[30] + resultsData.MomY[19] + resultsData.MomY[20] + resultsData.MomY[21] + resultsData.MomY[24] + resultsData.MomY[25] + resultsData.MomX[24];
      // Item 21 is not in the driving total, and item 22 already carries item 23's force from
      // CalcMoments. The magnitude of MomX[23] is subtracted whatever its sign.
      resultsData.SumMomDr = resultsData.MomX[9] + resultsData.MomX[10] + resultsData.MomX[11] + resultsData.MomX[30] + resultsData.MomX[19] + resultsData.MomX[20] + resultsData.MomX[25] + resultsData.MomX[22] - Math.Abs(resultsData.MomX[23]);
      // The seismic totals leave out item 10 and add items 12 to 16 on the driving side, items 13
      // and 16 on the resisting side, and item 29. With seismic off, SumMomReS and SumMomDrS are
      // not assigned, so the copies below pass on their earlier values.
      if (this.WallStructureRef.Seismic.SeismicOn)
      {
        if (this.Section.VertInterface)
          resultsData.SumMomReS = resultsData.MomY[0] + resultsData.MomY[1] + resultsData.MomY[2] + resultsData.MomY[3] + resultsData.MomY[4] + resultsData.MomY[5] + resultsData.MomY[6] + resultsData.MomY[8] + resultsData.MomY[29];
        else
          resultsData.SumMomReS = resultsData.MomY[0] + resultsData.MomY[1] + resultsData.MomY[2] + resultsData.MomY[3] + resultsData.MomY[4] + resultsData.MomY[5] + resultsData.MomY[6] + resultsData.MomY[8] + resultsData.MomY[29];
        resultsData.SumMomReS += resultsData.MomY[9] + resultsData.MomY[11] + resultsData.MomY[30] + resultsData.MomY[13] + resultsData.MomY[16] + resultsData.MomY[19] + resultsData.MomY[20] + resultsData.MomY[21] + resultsData.MomY[24] + resultsData.MomY[25];
        resultsData.SumMomDrS = resultsData.MomX[9] + resultsData.MomX[11] + resultsData.MomX[30] + resultsData.MomX[12] + resultsData.MomX[13] + resultsData.MomX[14] + resultsData.MomX[15] + resultsData.MomX[16] + resultsData.MomX[19] + resultsData.MomX[20] + resultsData.MomX[22] + resultsData.MomX[25] - Math.Abs(resultsData.MomX[23]);
      }
      // With a pad, the totals go to the wall's ResultData_LvlPd record; otherwise they go to the
      // main record's ResistingMoment and DrivingMoment fields.
      if (Routines.Routines.GetCalcLevelingPad(this.WallStructureRef))
      {
        this.WallStructureRef.ResultData_LvlPd.ResistingMoment = resultsData.SumMomRe;
        this.WallStructureRef.ResultData_LvlPd.ResistingMomentS = resultsData.SumMomReS;
        this.WallStructureRef.ResultData_LvlPd.DrivingMoment = resultsData.SumMomDr;
        this.WallStructureRef.ResultData_LvlPd.DrivingMomentS = resultsData.SumMomDrS;
        this.WallStructureRef.ResultData_LvlPd.ResistingMoment = resultsData.SumMomRe;
        this.WallStructureRef.ResultData_LvlPd.ResistingMomentS = resultsData.SumMomReS;
        this.WallStructureRef.ResultData_LvlPd.DrivingMoment = resultsData.SumMomDr;
        this.WallStructureRef.ResultData_LvlPd.DrivingMomentS = resultsData.SumMomDrS;
      }
      else
      {
        resultsData.ResistingMoment = resultsData.SumMomRe;
        resultsData.ResistingMomentS = resultsData.SumMomReS;
        resultsData.DrivingMoment = resultsData.SumMomDr;
        resultsData.DrivingMomentS = resultsData.SumMomDrS;
        resultsData.ResistingMoment = resultsData.SumMomRe;
        resultsData.ResistingMomentS = resultsData.SumMomReS;
        resultsData.DrivingMoment = resultsData.SumMomDr;
        resultsData.DrivingMomentS = resultsData.SumMomDrS;
      }
    }
    /// <summary>
    /// Returns the moment when it is zero or negative, else 0: -30 gives -30 and 30 gives 0. For
    /// any m, ResistingMoment(m) + DrivingMoment(m) equals m, so the pair splits a moment by sign
    /// without losing any part of it.
    /// </summary>
    public double ResistingMoment(double moment)
    {
      double num = 0.0;
      if (moment <= 0.0)
        num = moment;
      return num;
    }
    /// <summary>
    /// Returns the moment only when it is strictly positive, else 0; this is the counterpart of
    /// ResistingMoment.
    /// </summary>
    public double DrivingMoment(double moment)
    {
      double num = 0.0;
      if (moment > 0.0)
        num = moment;
      return num;
    }
    /// <summary>
    /// Center version of SumMoments, reading MomXC and MomYC, so it must run after
    /// CalcMomentsCenter. The vertical moments of items 0 to 8 and 26 count as resisting when
    /// negative and as driving when positive. So MomYC[0] = 40 adds 0 to SumMomReC and 40 to
    /// SumMomDrC.
    /// </summary>
    public virtual void SumMomentsCenter()
    {
      Results resultsData = Routines.Routines.GetResultsData(this.WallStructureRef);
      resultsData.SumMomReC = 0.0;
      resultsData.SumMomDrC = 0.0;
      // For items 9 to 11, 19 to 21, 25 and 30, only a negative vertical moment counts, because
      // the driving side reads their horizontal moments instead; a positive one is dropped from
      // both totals. MomXC[24] is zero after CalcMomentsCenter, so its term adds nothing.
      resultsData.SumMomReC = this.ResistingMoment(resultsData.MomYC[0]) + this.ResistingMoment(resultsData.MomYC[1]) + this.ResistingMoment(resultsData.MomYC[2]) + this.ResistingMoment(resultsData.MomYC[3]) + this.ResistingMoment(resultsData.MomYC[4]) + this.ResistingMoment(resultsData.MomYC[5]) + this.ResistingMoment(resultsData.MomYC[6]) + this.ResistingMoment(resultsData.MomYC[7]) + this.ResistingMoment(resultsData.MomYC[8]) + this.ResistingMoment(resultsData.MomYC[9]) + this.ResistingMoment(resultsData.MomYC[10]) + this.ResistingMoment(resultsData.MomYC[11]) + this.ResistingMoment(resultsData.MomYC[30]) + this.ResistingMoment(resultsData.MomYC[19]) + this.ResistingMoment(resultsData.MomYC[20]) + this.ResistingMoment(resultsData.MomYC[21]) + this.ResistingMoment(resultsData.MomXC[24]) + this.ResistingMoment(resultsData.MomYC[25]) + this.ResistingMoment(resultsData.MomYC[26]);
      resultsData.SumMomDrC = this.DrivingMoment(resultsData.MomYC[0]) + this.DrivingMoment(resultsData.MomYC[1]) + this.DrivingMoment(resultsData.MomYC[2]) + this.DrivingMoment(resultsData.MomYC[3]) + this.DrivingMoment(resultsData.MomYC[4]) + this.DrivingMoment(resultsData.MomYC[5]) + this.DrivingMoment(resultsData.MomYC[6]) + this.DrivingMoment(resultsData.MomYC[7]) + this.DrivingMoment(resultsData.MomYC[8]) + this.DrivingMoment(resultsData.MomXC[9]) + this.DrivingMoment(resultsData.MomXC[10]) + this.DrivingMoment(resultsData.MomXC[11]) + this.DrivingMoment(resultsData.MomXC[30]) + this.DrivingMoment(resultsData.MomXC[19]) + this.DrivingMoment(resultsData.MomXC[20]) + this.DrivingMoment(resultsData.MomXC[21]) + this.DrivingMoment(resultsData.MomXC[25]) + this.DrivingMoment(resultsData.MomYC[26]) + this.DrivingMoment(resultsData.MomXC[22] + resultsData.MomXC[23]);
      // The seismic center totals are built from scratch rather than from the static ones. They
      // leave out item 10 and add horizontal items 12 to 16 and vertical items 13 and 16. With
      // seismic off they are not assigned.
      if (this.WallStructureRef.Seismic.SeismicOn)
      {
        resultsData.SumMomReSC = this.ResistingMoment(resultsData.MomYC[0]) + this.ResistingMoment(resultsData.MomYC[1]) + this.ResistingMoment(resultsData.MomYC[2]) + this.ResistingMoment(resultsData.MomYC[3]) + this.ResistingMoment(resultsData.MomYC[4]) + this.ResistingMoment(resultsData.MomYC[5]) + this.ResistingMoment(resultsData.MomYC[6]) + this.ResistingMoment(resultsData.MomYC[7]) + this.ResistingMoment(resultsData.MomYC[8]) + this.ResistingMoment(resultsData.MomYC[26]);
        resultsData.SumMomReSC += this.ResistingMoment(resultsData.MomYC[9]) + this.ResistingMoment(resultsData.MomYC[11]) + this.ResistingMoment(resultsData.MomYC[30]) + this.ResistingMoment(resultsData.MomYC[13]) + this.ResistingMoment(resultsData.MomYC[16]) + this.ResistingMoment(resultsData.MomYC[19]) + this.ResistingMoment(resultsData.MomYC[20]) + this.ResistingMoment(resultsData.MomYC[21]) + this.ResistingMoment(resultsData.MomYC[24]) + this.ResistingMoment(resultsData.MomYC[25]);
        resultsData.SumMomDrSC = this.DrivingMoment(resultsData.MomYC[0]) + this.DrivingMoment(resultsData.MomYC[1]) + this.DrivingMoment(resultsData.MomYC[2]) + this.DrivingMoment(resultsData.MomYC[3]) + this.DrivingMoment(resultsData.MomYC[4]) + this.DrivingMoment(resultsData.MomYC[5]) + this.DrivingMoment(resultsData.MomYC[6]) + this.DrivingMoment(resultsData.MomYC[7]) + this.DrivingMoment(resultsData.MomYC[8]) + this.DrivingMoment(resultsData.MomXC[9]) + this.DrivingMoment(resultsData.MomXC[11]) + this.DrivingMoment(resultsData.MomXC[30]) + this.DrivingMoment(resultsData.MomXC[12]) + this.DrivingMoment(resultsData.MomXC[13]) + this.DrivingMoment(resultsData.MomXC[14]) + this.DrivingMoment(resultsData.MomXC[15]) + this.DrivingMoment(resultsData.MomXC[16]) + this.DrivingMoment(resultsData.MomXC[19]) + this.DrivingMoment(resultsData.MomXC[20]) + this.DrivingMoment(resultsData.MomXC[21]) + this.DrivingMoment(resultsData.MomXC[25]) + this.DrivingMoment(resultsData.MomYC[26]) + this.DrivingMoment(resultsData.MomXC[22] + resultsData.MomXC[23]);
      }
      // As in SumMoments, a calculated pad sends the totals to ResultData_LvlPd; otherwise they go
      // to the main record's center fields.
      if (Routines.Routines.GetCalcLevelingPad(this.WallStructureRef))
      {
        this.WallStructureRef.ResultData_LvlPd.ResistingMomentC = resultsData.SumMomReC;
        this.WallStructureRef.ResultData_LvlPd.ResistingMomentSC = resultsData.SumMomReSC;
        this.WallStructureRef.ResultData_LvlPd.DrivingMomentC = resultsData.SumMomDrC;
        this.WallStructureRef.ResultData_LvlPd.DrivingMomentSC = resultsData.SumMomDrSC;
        this.WallStructureRef.ResultData_LvlPd.ResistingMomentC = resultsData.SumMomReC;
        this.WallStructureRef.ResultData_LvlPd.ResistingMomentSC = resultsData.SumMomReSC;
        this.WallStructureRef.ResultData_LvlPd.DrivingMomentC = resultsData.SumMomDrC;
        this.WallStructureRef.ResultData_LvlPd.DrivingMomentSC = resultsData.SumMomDrSC;
      }
      else
      {
        resultsData.ResistingMomentC = resultsData.SumMomReC;
        resultsData.ResistingMomentSC = resultsData.SumMomReSC;
        resultsData.DrivingMomentC = resultsData.SumMomDrC;
        resultsData.DrivingMomentSC = resultsData.SumMomDrSC;
      }
    }
  }
}
