/*
 * Computes factored vertical and horizontal force totals for a gravity wall under the LRFD
 * strength 1a, strength 1b and service combinations, including the seismic Pae and Pir variants.
 * The single method reads unfactored loads from ResultData.Vert and ResultData.Horiz and load
 * factors from the WallStructureRef.Factors arrays. It multiplies each load by the factor for its
 * load type and combination, then writes the totals back into ResultData fields for later checks
 * to use. Factor index 3 goes with strength 1a permanent loads, index 2 with strength 1b, and
 * index 4 with service. The local hTerm is reset several times, so each sum that uses it depends
 * on the assignment just before it.
 */
namespace CydaZo
{
  /// <summary>
  /// Gravity wall analysis using AASHTO LRFD methods
  /// </summary>
  public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
  {
    /// <summary>
    /// Gets every result from plain sums of products over fixed slots of the Vert and Horiz arrays,
    /// and returns nothing. All arrays, factors and leveling pad data must already hold their
    /// values when it is called. Index 31 is the highest slot read, so the arrays need at least 32
    /// entries. The three driving sums are the only results kept above zero.
    /// </summary>
    private void SumForcesSeismic()
    {
      // Defaults to 1, so a run with seismic off leaves self weights as they are. With FKvext =
      // 0.1 the factor becomes 0.9, which cuts by 10 percent each of the five terms Vert[0],
      // Vert[1], Vert[2], Vert[5] and Vert[6] wherever they appear below. No other Vert term is
      // ever multiplied by this factor.
      double seismicFactorVertical = 1;
      if (WallStructureRef.Seismic.SeismicOn)
        seismicFactorVertical = 1 - WallStructureRef.Seismic.FKvext; // seismic vertical factor on live load wt factor only used if seismic on

      // Added into the sums that have no LPadTerm. Because it is zero, those sums are not changed
      // by it.
      double tempforce = 0; // legacy variable, stays 0

      // leveling pad term added for subsequent vertical force sums
      double LPadTerm;
      // The leveling pad weight is Vert[18] of the separate leveling pad result set. It is
      // factored as earth (GdEv[3]) for a gravel pad and as structural component (GdDc[3])
      // otherwise. For example, a weight of 2.0 with GdEv[3] = 1.0 gives 2.0. The term is added
      // only to foundation sums, never to the wall sums.
      if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
        LPadTerm = WallStructureRef.ResultData_LvlPd.Vert[18] * WallStructureRef.Factors.GdEv[3];
      else
        LPadTerm = WallStructureRef.ResultData_LvlPd.Vert[18] * WallStructureRef.Factors.GdDc[3];

      // final sums for vertical and horizontal forces
      /// Strength limit state 1a---uses maximum load combinations for resistance which uses the minimum load factors for
      /// permanent loads and the maximum load factors for live loads
      WallStructureRef.ResultData.SumVsLRFD_S1aSldng =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[8] *
          WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3] +
          WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3] - WallStructureRef.ResultData.Vert[31] * WallStructureRef.Factors.GdEh[3];

      // Uses the same terms and factor indexes as the strength 1a sliding sum just above. That
      // includes subtracting Vert[31] × GdEh[3] rather than adding it, and scaling the five self
      // weight terms by the seismic factor.
      WallStructureRef.ResultData.SumVsLRFD_S1b =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3] - WallStructureRef.ResultData.Vert[31] * WallStructureRef.Factors.GdEh[3];

      // Differs from the strength 1a sliding sum in three ways. Vert[9] and Vert[13] are left out,
      // and Vert[8] takes GdEs[3] instead of GdEs[2]. Vert[31] × GdEh[3] is still subtracted.
      WallStructureRef.ResultData.SumVsLRFD_Pae_S1aSldg =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[3] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3] - WallStructureRef.ResultData.Vert[31] * WallStructureRef.Factors.GdEh[3];

      // Keeps every term of the strength 1a sliding sum, including Vert[9], Vert[13] and the
      // Vert[31] deduction, with Vert[8] at GdEs[2]. It only differs from the Pae sliding sum in
      // which terms and which GdEs index are used.
      WallStructureRef.ResultData.SumVsLRFD_Pae_S1aEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[8] *
          WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3] +
          WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3] - WallStructureRef.ResultData.Vert[31] * WallStructureRef.Factors.GdEh[3];

      // Holds a combined term that replaces separate load entries in the Pir sums. It is
      // reassigned four times: twice from Vert values, once from Horiz values and once for wall
      // sums. Each sum must therefore follow the assignment meant for it.
      double hTerm;
      // Whichever branch runs, hTerm ends up as 0.5 × Horiz[9] × GdEh[2]. For example, Horiz[9] =
      // 10 and GdEh[2] = 1.5 give 7.5. This value is added into the two wall Pir sums that follow.
      if (WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] > 0.5 * WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2])
        hTerm = 0.5 * WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2];
      else
        hTerm = 0.5 * WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2];
      // Pir wall sliding sum. It leaves out Vert[9], Vert[13] and Vert[16] and adds hTerm in their
      // place. Vert[8] takes GdEs[3], and unlike the wall Pae sums there is no Vert[31] deduction.
      WallStructureRef.ResultData.SumVsLRFD_Pir_S1aSldg =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[3] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + hTerm + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3];

      // Same terms as the Pir sliding sum above, except that Vert[8] takes GdEs[2] instead of
      // GdEs[3]. It also uses the same hTerm value.
      WallStructureRef.ResultData.SumVsLRFD_Pir_S1aEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + hTerm + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3];

      // Strength limit state 1a toe force off is designated
      WallStructureRef.ResultData.SumVsFndnLRFD_S1aSldg =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          LPadTerm + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3] +
          WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3];

      // Foundation version of the Pae sliding sum, so LPadTerm is added. Vert[8] takes GdEs[3],
      // and Vert[13] is counted at half its factored value: Vert[13] = 10 with GdDc[3] = 0.9 adds
      // 4.5, not 9. Unlike the wall sums, no foundation sum subtracts Vert[31].
      WallStructureRef.ResultData.SumVsFndnLRFD_Pae_S1aSldg =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          LPadTerm + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[3] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + 0.5 * (WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3]) +
          WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3];

      // Matches the foundation Pae sliding sum above, including LPadTerm and the halved Vert[13],
      // but Vert[8] takes GdEs[2]. Vert[9] and Vert[16] are both added in full.
      WallStructureRef.ResultData.SumVsFndnLRFD_Pae_S1aEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          LPadTerm + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + 0.5 * (WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3]) +
          WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3];

      // Chooses the larger of factored Vert[9] and the mean of factored Vert[9] and Vert[16]. With
      // a positive GdEh[2], that means Vert[9] alone when Vert[9] exceeds Vert[16], and the mean
      // otherwise. For example, 6 and 2 give 6 (the mean is 4), while 6 and 10 give 8.
      if (WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] > 0.5 * (WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2]))
        hTerm = WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2];
      else
        hTerm = 0.5 * (WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2]);
      // Foundation Pir sliding sum. It adds LPadTerm, Vert[8] with GdEs[3] and the full Vert[13] ×
      // GdDc[3]. The hTerm just computed stands in for the separate Vert[9] and Vert[16] terms.
      WallStructureRef.ResultData.SumVsFndnLRFD_Pir_S1aSldg =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          LPadTerm + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[3] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3] + hTerm + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3];

      // Same as the foundation Pir sliding sum above, but Vert[8] takes GdEs[2]. It uses the same
      // hTerm.
      WallStructureRef.ResultData.SumVsFndnLRFD_Pir_S1aEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[3] +
          LPadTerm + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3] + hTerm + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[3] +
          WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[3];

      // Built with the strength 1b factor index 2 for earth and component loads. It adds the live
      // load terms Vert[7] and Vert[26] with GdLl[2] and includes Vert[9] and Vert[16] in full. It
      // leaves out LPadTerm and Vert[21].
      WallStructureRef.ResultData.SumVsFndnLRFD_Pae_S1aEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] +
          tempforce + WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[2];

      // Strength 1a horizontal driving sum. Horiz[13], Horiz[19] and Horiz[21] take the index-3
      // component and earth factors, and the remaining terms take index 2. This sum does not
      // include Horiz[22] or Horiz[23].
      WallStructureRef.ResultData.SumForcesDrSLRFD_S1a =
          WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Horiz[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Horiz[13] * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Horiz[16] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Horiz[19] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Horiz[21] * WallStructureRef.Factors.GdDc[3];
      // A zero or negative total is replaced by 1, so any later ratio taken with this sum as
      // divisor stays finite and positive. For example, a net of -3.2 from opposing terms becomes
      // 1.
      if (WallStructureRef.ResultData.SumForcesDrSLRFD_S1a <= 0)
        WallStructureRef.ResultData.SumForcesDrSLRFD_S1a = 1;

      // The Pae driving sum adds half of Horiz[12] and all of Horiz[22] and Horiz[23] without load
      // factors. Horiz[16] is only the seismic increment, so the static Horiz[9] goes in too.
      WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a = WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[25] *
          WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Horiz[16] *
          WallStructureRef.Factors.GdEh[2] + 0.5 * WallStructureRef.ResultData.Horiz[12] + WallStructureRef.ResultData.Horiz[22] +
          WallStructureRef.ResultData.Horiz[23];
      // The same floor applies here: a total of 0 or, say, -0.4 is stored as 1 before any later
      // use.
      if (WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a <= 0)
        WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a = 1; // required to prevent divide by 0

      // Keeps the larger of factored Horiz[9] plus Horiz[12], or half of factored Horiz[9] plus
      // Horiz[12]. Since Horiz[12] appears on both sides, the full Horiz[9] is chosen whenever its
      // factored value is positive. For example, 8 and 3 give 11 rather than 7, while -4 and 3
      // give 1 rather than -1.
      if (WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[12] > (WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2]) / 2 + WallStructureRef.ResultData.Horiz[12])
        hTerm = WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[12];
      else
        hTerm = (WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2]) / 2 + WallStructureRef.ResultData.Horiz[12];
      // Pir driving sum. It has no separate Horiz[9] or Horiz[16] terms, and all of Horiz[12]
      // arrives through hTerm, where the Pae sum takes only half of it. Horiz[22] and Horiz[23]
      // are added without load factors.
      WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a = WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[25] *
          WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[2] + hTerm +
          WallStructureRef.ResultData.Horiz[22] + WallStructureRef.ResultData.Horiz[23];
      if (WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a <= 0)
        WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a = 1; // required to prevent divide by 0

      // Recomputes the same Vert-based choice used for the foundation Pir sums. This is needed
      // because hTerm was last set from Horiz values for the driving sum. For example, factored
      // Vert[9] = 3 and Vert[16] = 5 give the mean, 4.
      if (WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] > 0.5 * (WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2]))
        hTerm = WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2];
      else
        hTerm = 0.5 * (WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2]);
      // Strength 1b wall sum using factor index 2. It adds the live load terms Vert[7] and
      // Vert[26] and uses hTerm in place of separate Vert[9] and Vert[16] terms. It includes
      // neither Vert[21] nor any Vert[31] deduction.
      WallStructureRef.ResultData.SumVsLRFD_S1b =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] +
          WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[2] + hTerm + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[2];

      // Strength 1b Pae wall eccentricity sum. Vert[9], Vert[16] and Vert[13] are added in full,
      // and Vert[21] takes GdDc[2]. It has no live load Vert[7] or Vert[26] terms.
      WallStructureRef.ResultData.SumVsLRFD_Pae_S1bEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] +
          WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[2];

      // Strength 1b Pir wall eccentricity sum. It uses the hTerm from the recomputation above.
      // Vert[13] × GdDc[2] is halved: for example, 8 × 1.25 = 10 contributes 5.
      WallStructureRef.ResultData.SumVsLRFD_Pir_S1bEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] +
          WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + 0.5 * WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[2] + hTerm + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[2] +
          WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[2];

      // Strength 1b foundation sum. It leaves out LPadTerm and Vert[21] but adds Vert[7],
      // Vert[26], Vert[9] and Vert[16], all with index-2 factors.
      WallStructureRef.ResultData.SumVsFndnLRFD_S1b =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] +
          tempforce + WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[2];

      // Strength 1b foundation Pir eccentricity sum. It adds LPadTerm, whose factor was fixed
      // earlier from the pad type, and the Vert-based hTerm in place of Vert[9] and Vert[16].
      WallStructureRef.ResultData.SumVsFndnLRFD_Pir_S1bEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] +
          LPadTerm + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[3] + hTerm + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[2] +
          WallStructureRef.ResultData.Vert[21] * WallStructureRef.Factors.GdDc[2];

      // Uses the same terms and factor indexes as the strength 1b foundation sum above, so the two
      // results are equal for any input.
      WallStructureRef.ResultData.SumVsFndnLRFD_Pae_S1bEcc =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[2] +
          tempforce + WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[2];

      /// service limit state
      WallStructureRef.ResultData.SumVsFndnLRFD_Service =
          WallStructureRef.ResultData.Vert[0] * seismicFactorVertical * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[1] * seismicFactorVertical * WallStructureRef.Factors.GdDc[4] + WallStructureRef.ResultData.Vert[2] * seismicFactorVertical * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[5] * seismicFactorVertical * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[6] * seismicFactorVertical * WallStructureRef.Factors.GdEv[4] +
          tempforce + WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[4] + WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[4] + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[4] +
          WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[4] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[4] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[4] +
          WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[4] + WallStructureRef.ResultData.Vert[13] * WallStructureRef.Factors.GdDc[4] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[4] +
          WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[4];

      // Strength 1b driving sum. Every factored term uses index 2. Unlike the strength 1a driving
      // sum, it also adds unfactored Horiz[22] and Horiz[23].
      WallStructureRef.ResultData.SumForcesDrSLRFD_S1b =
          WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[2] +
          WallStructureRef.ResultData.Horiz[25] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[2] +
          WallStructureRef.ResultData.Horiz[13] * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Horiz[16] * WallStructureRef.Factors.GdEh[2] +
          WallStructureRef.ResultData.Horiz[19] * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Horiz[21] * WallStructureRef.Factors.GdDc[2] +
          WallStructureRef.ResultData.Horiz[22] + WallStructureRef.ResultData.Horiz[23];
      // Kept at least 1 in the same way as the other driving sums. For example, a total of 0
      // becomes 1.
      if (WallStructureRef.ResultData.SumForcesDrSLRFD_S1b <= 0)
        WallStructureRef.ResultData.SumForcesDrSLRFD_S1b = 1; // required to prevent divide by 0
    }
  }
}
