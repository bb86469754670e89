
namespace CydaZo
{
    public partial class ReinDesignAASHTOLRFD2012 : ReinDesignAASHTO2002
    {
        /// <summary>
        /// Totals the factored resisting and driving moments about the base centre for Strength I
        /// (a and b), Extreme Event (a and b), Service, and the two seismic variants Pae and Pir.
        /// It reads MomYC and MomXC up to index 26 and LenXC up to index 26, so those arrays must
        /// hold at least 27 entries. The Gd arrays are read at indices 0 to 4. Every total is
        /// overwritten, never accumulated across calls, except S1b, which is assigned first and
        /// then extended with +=.
        /// </summary>
        public override void SumMomentsCenter()
        {
            // Strength I "a" resisting sum. For items 1–8, 14, 15, 16, 6 and 23, and for
            // MomXC[26], the factor index is chosen per term by GetLoadFactorForEcc from that
            // item's own LenXC entry. Two items with equal moments can therefore get different
            // factors if their lever arms differ. Items 17, 18, 19 and 24 always use index 0.
            // Items 21 and 22 are added at factor 1.0.
            WallStructureRef.ResultData.SumMomReCLRFD_S1a =
                ResistingMoment(WallStructureRef.ResultData.MomYC[0]) *           //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[0])] +   //MomYC[0] Item 1
                ResistingMoment(WallStructureRef.ResultData.MomYC[1]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[1])] +   //MomYC[1] Item 2
                ResistingMoment(WallStructureRef.ResultData.MomYC[2]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[2])] +   //MomYC[2] Item 3
                ResistingMoment(WallStructureRef.ResultData.MomYC[3]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[3])] +   //MomYC[3] Item 4
                ResistingMoment(WallStructureRef.ResultData.MomYC[4]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[4])] +   //MomYC[4] Item 7
                ResistingMoment(WallStructureRef.ResultData.MomYC[5]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[5])] +   //MomYC[5] Item 8 and Actual Reduction Length
                ResistingMoment(WallStructureRef.ResultData.MomYC[6]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[6])] +   //MomYC[6] Item 14
                ResistingMoment(WallStructureRef.ResultData.MomYC[7]) *           //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[7])] +  //MomYC[7] Item 15
                ResistingMoment(WallStructureRef.ResultData.MomXC[26]) *          //IncludeLiveLoad Sliding Seismic Earth Pressure Surcharge
                WallStructureRef.Factors.GdLl[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[26])] +  //MomXC[26]
                ResistingMoment(WallStructureRef.ResultData.MomYC[8]) *           //IncludeSurcharge
                WallStructureRef.Factors.GdEs[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[8])] +  //MomYC[8] Item 16
                ResistingMoment(WallStructureRef.ResultData.MomYC[9]) *           //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[0] +                                //MomYC[9] Item 17
                ResistingMoment(WallStructureRef.ResultData.MomYC[10]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[10] Item 18
                ResistingMoment(WallStructureRef.ResultData.MomYC[11]) *          //IncludeSurcharge
                WallStructureRef.Factors.GdEs[0] +                                //MomYC[11] Item 19
                ResistingMoment(WallStructureRef.ResultData.MomYC[19]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[19])] +  //MomYC[19] Item 6
                ResistingMoment(WallStructureRef.ResultData.MomYC[20]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[20])] +  //MomYC[20] Item 23
                ResistingMoment(WallStructureRef.ResultData.MomYC[25]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[25] Item 24
                ResistingMoment(WallStructureRef.ResultData.MomXC[22]) *          //IncludeLiveLoad  
                1.0 +                                                             //MomXC[22] Item 21
                ResistingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;     //MomXC[23] Item 22

            // Strength I "a" driving sum. It mirrors the resisting sum term by term with the same
            // per-item factor lookup, except that item 23 (index 20) does not appear here.
            WallStructureRef.ResultData.SumMomDrCLRFD_S1a =
                DrivingMoment(WallStructureRef.ResultData.MomYC[0]) *             //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[0])] +  //MomYC[0] Item 1
                DrivingMoment(WallStructureRef.ResultData.MomYC[1]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[1])] +   //MomYC[1] Item 2
                DrivingMoment(WallStructureRef.ResultData.MomYC[2]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[2])] +   //MomYC[2] Item 3
                DrivingMoment(WallStructureRef.ResultData.MomYC[3]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[3])] +   //MomYC[3] Item 4
                DrivingMoment(WallStructureRef.ResultData.MomYC[4]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[4])] +   //MomYC[4] Item 7
                DrivingMoment(WallStructureRef.ResultData.MomYC[5]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[5])] +   //MomYC[5] Item 8 and Actual Reduction Length
                DrivingMoment(WallStructureRef.ResultData.MomYC[6]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[6])] +   //MomYC[6] Item 14
                DrivingMoment(WallStructureRef.ResultData.MomYC[7]) *             //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[7])] +  //MomYC[7] Item 15
                DrivingMoment(WallStructureRef.ResultData.MomXC[26]) *            //IncludeLiveLoad Sliding Seismic Earth Pressure Surcharge
                WallStructureRef.Factors.GdLl[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[26])] +  //MomXC[26]
                DrivingMoment(WallStructureRef.ResultData.MomYC[8]) *             //IncludeSurcharge
                WallStructureRef.Factors.GdEs[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[8])] +  //MomYC[8] Item 16
                DrivingMoment(WallStructureRef.ResultData.MomXC[9]) *             //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[0] +                                //MomYC[9] Item 17
                DrivingMoment(WallStructureRef.ResultData.MomXC[10]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[10] Item 18
                DrivingMoment(WallStructureRef.ResultData.MomXC[11]) *            //IncludeSurcharge
                WallStructureRef.Factors.GdEs[0] +                                //MomYC[11] Item 19
                DrivingMoment(WallStructureRef.ResultData.MomXC[19]) *            //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[19])] +  //MomYC[19] Item 6
                DrivingMoment(WallStructureRef.ResultData.MomXC[25]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[25] Item 24
                DrivingMoment(WallStructureRef.ResultData.MomXC[22]) *            //IncludeLiveLoad  
                1.0 +                                                             //MomXC[22] Item 21
                DrivingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;       //MomXC[23] Item 22

            // Strength I "b" resisting sum. Every factor uses index 0, with no GetLoadFactorForEcc
            // lookup, so this total does not depend on LenXC. Items 15 and 26 are added after this
            // statement, depending on the preference.
            WallStructureRef.ResultData.SumMomReCLRFD_S1b =
                ResistingMoment(WallStructureRef.ResultData.MomYC[0]) *           //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[0] Item 1
                ResistingMoment(WallStructureRef.ResultData.MomYC[1]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[0] +                                //MomYC[1] Item 2
                ResistingMoment(WallStructureRef.ResultData.MomYC[2]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[2] Item 3
                ResistingMoment(WallStructureRef.ResultData.MomYC[3]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[3] Item 4
                ResistingMoment(WallStructureRef.ResultData.MomYC[4]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[4] Item 7
                ResistingMoment(WallStructureRef.ResultData.MomYC[5]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[5] Item 8 and Actual Reduction Length
                ResistingMoment(WallStructureRef.ResultData.MomYC[6]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[6] Item 14
                ResistingMoment(WallStructureRef.ResultData.MomYC[8]) *           //IncludeSurcharge
                WallStructureRef.Factors.GdEs[0] +                                //MomYC[8] Item 16
                ResistingMoment(WallStructureRef.ResultData.MomYC[9]) *           //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[0] +                                //MomYC[9] Item 17
                ResistingMoment(WallStructureRef.ResultData.MomYC[10]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[10] Item 18
                ResistingMoment(WallStructureRef.ResultData.MomYC[11]) *          //IncludeSurcharge
                WallStructureRef.Factors.GdEs[0] +                                //MomYC[11] Item 19
                ResistingMoment(WallStructureRef.ResultData.MomYC[19]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[19] Item 6
                ResistingMoment(WallStructureRef.ResultData.MomYC[20]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[20] Item 23
                ResistingMoment(WallStructureRef.ResultData.MomYC[25]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[25] Item 24
                ResistingMoment(WallStructureRef.ResultData.MomXC[22]) *          //IncludeLiveLoad  
                1.0 +                                                             //MomXC[22] Item 21
                ResistingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;     //MomXC[23] Item 22
            // With NhiDesign set, the live-load items 15 and 26 are factored with GdEv[0] instead
            // of GdLl[0]. Both terms are added in either branch; the preference changes only the
            // factor. A moment of 100 becomes 100·GdEv[0] or 100·GdLl[0].
            if (GlobalVar.Preferences.NhiDesign)
            {
                // Item 15 under NhiDesign is factored with GdEv[0].
                WallStructureRef.ResultData.SumMomReCLRFD_S1b +=
                ResistingMoment(WallStructureRef.ResultData.MomYC[7]) *           //IncludeLiveLoad
                WallStructureRef.Factors.GdEv[0];  //MomYC[7] Item 15
                // Index 26 under NhiDesign is factored with GdEv[0].
                WallStructureRef.ResultData.SumMomReCLRFD_S1b +=
                ResistingMoment(WallStructureRef.ResultData.MomYC[26]) *          //IncludeLiveLoad Sliding Seismic Earth Pressure Surcharge
                WallStructureRef.Factors.GdEv[0];  //MomYC[26]
            }
            else
            {
                // Item 15 in the default case is factored with GdLl[0].
                WallStructureRef.ResultData.SumMomReCLRFD_S1b +=
                ResistingMoment(WallStructureRef.ResultData.MomYC[7]) *           //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0];  //MomYC[7] Item 15
                // Index 26 in the default case is factored with GdLl[0].
                WallStructureRef.ResultData.SumMomReCLRFD_S1b +=
                ResistingMoment(WallStructureRef.ResultData.MomYC[26]) *          //IncludeLiveLoad Sliding Seismic Earth Pressure Surcharge
                WallStructureRef.Factors.GdLl[0];  //MomYC[26]
            }
            // S1b driving sum, built in three steps: the self-weight items 1–8 and 14 here, then
            // the live-load items 15 and 26 by preference, then the backside and fixed items. The
            // split order does not change the total beyond floating-point rounding. Each later
            // step uses += and depends on this assignment running first.
            WallStructureRef.ResultData.SumMomDrCLRFD_S1b =
                DrivingMoment(WallStructureRef.ResultData.MomYC[0]) *             //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[0] Item 1
                DrivingMoment(WallStructureRef.ResultData.MomYC[1]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[0] +                                //MomYC[1] Item 2
                DrivingMoment(WallStructureRef.ResultData.MomYC[2]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[2] Item 3
                DrivingMoment(WallStructureRef.ResultData.MomYC[3]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[3] Item 4
                DrivingMoment(WallStructureRef.ResultData.MomYC[4]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[4] Item 7
                DrivingMoment(WallStructureRef.ResultData.MomYC[5]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[5] Item 8 and Actual Reduction Length
                DrivingMoment(WallStructureRef.ResultData.MomYC[6]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0];                                //MomYC[6] Item 14
            // Same preference switch as for the S1b resisting sum. Both S1b totals must take the
            // same branch, or the resisting and driving sums would use different factors for items
            // 15 and 26.
            if (GlobalVar.Preferences.NhiDesign)
            {
                // Item 15 under NhiDesign, driving side, factored with GdEv[0].
                WallStructureRef.ResultData.SumMomDrCLRFD_S1b +=
                DrivingMoment(WallStructureRef.ResultData.MomYC[7]) *             //IncludeLiveLoad
                WallStructureRef.Factors.GdEv[0];  //MomYC[7] Item 15
                // Index 26 under NhiDesign, driving side, factored with GdEv[0].
                WallStructureRef.ResultData.SumMomDrCLRFD_S1b +=
                DrivingMoment(WallStructureRef.ResultData.MomYC[26]) *            //IncludeLiveLoad Sliding Seismic Earth Pressure Surcharge
                WallStructureRef.Factors.GdEv[0];  //MomYC[26]
            }
            else
            {
                // Item 15 in the default case, driving side, factored with GdLl[0].
                WallStructureRef.ResultData.SumMomDrCLRFD_S1b +=
                DrivingMoment(WallStructureRef.ResultData.MomYC[7]) *             //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0];  //MomYC[7] Item 15
                // Index 26 in the default case, driving side, factored with GdLl[0].
                WallStructureRef.ResultData.SumMomDrCLRFD_S1b +=
                DrivingMoment(WallStructureRef.ResultData.MomYC[26]) *            //IncludeLiveLoad Sliding Seismic Earth Pressure Surcharge
                WallStructureRef.Factors.GdLl[0];  //MomYC[26]
            }

            // The remaining S1b driving items. All use index 0 except items 21 and 22, which are
            // added at factor 1.0.
            WallStructureRef.ResultData.SumMomDrCLRFD_S1b +=
                DrivingMoment(WallStructureRef.ResultData.MomYC[8]) *             //IncludeSurcharge
                WallStructureRef.Factors.GdEs[0] +                                //MomYC[8] Item 16
                DrivingMoment(WallStructureRef.ResultData.MomXC[9]) *             //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[0] +                                //MomYC[9] Item 17
                DrivingMoment(WallStructureRef.ResultData.MomXC[10]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[10] Item 18
                DrivingMoment(WallStructureRef.ResultData.MomXC[25]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[25] Item 24
                DrivingMoment(WallStructureRef.ResultData.MomXC[11]) *            //IncludeSurcharge
                WallStructureRef.Factors.GdEs[0] +                                //MomYC[11] Item 19
                DrivingMoment(WallStructureRef.ResultData.MomXC[19]) *            //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[19] Item 6
                DrivingMoment(WallStructureRef.ResultData.MomXC[22]) *            //IncludeLiveLoad
                1.0 +                                                             //MomXC[22] Item 21
                DrivingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;       //MomXC[23] Item 22

            // Extreme Event "a" resisting sum. Items 1–8, 14, 15 and 16 use index 3. Items 17, 18,
            // 19 and 17c (index 16) use index 2. Items 6 and 23 use GdEv[0], and item 24 uses
            // GdLl[0].
            WallStructureRef.ResultData.SumMomReCSLRFD_S1a =
                ResistingMoment(WallStructureRef.ResultData.MomYC[0]) *               //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                    //MomYC[0] Item 1
                ResistingMoment(WallStructureRef.ResultData.MomYC[1]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[3] +                                //MomYC[1] Item 2
                ResistingMoment(WallStructureRef.ResultData.MomYC[2]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[2] Item 3
                ResistingMoment(WallStructureRef.ResultData.MomYC[3]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[3] Item 4
                ResistingMoment(WallStructureRef.ResultData.MomYC[4]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[4] Item 7
                ResistingMoment(WallStructureRef.ResultData.MomYC[5]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[5] Item 8 and Actual Reduction Length
                ResistingMoment(WallStructureRef.ResultData.MomYC[6]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[6] Item 14
                ResistingMoment(WallStructureRef.ResultData.MomYC[7]) *           //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[3] +                                //MomYC[7] Item 15
                ResistingMoment(WallStructureRef.ResultData.MomYC[8]) *           //IncludeSurcharge
                WallStructureRef.Factors.GdEs[3] +                                //MomYC[8] Item 16
                ResistingMoment(WallStructureRef.ResultData.MomYC[9]) *           //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[2] +                                //MomYC[9] Item 17
                ResistingMoment(WallStructureRef.ResultData.MomYC[10]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[10] Item 18
                ResistingMoment(WallStructureRef.ResultData.MomYC[11]) *          //IncludeSurcharge
                WallStructureRef.Factors.GdEs[2] +                                //MomYC[11] Item 19
                ResistingMoment(WallStructureRef.ResultData.MomYC[16]) *          //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[2] +                                //MomYC[16] Item 17c
                ResistingMoment(WallStructureRef.ResultData.MomYC[19]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[19] Item 6
                ResistingMoment(WallStructureRef.ResultData.MomYC[20]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[20] Item 23
                ResistingMoment(WallStructureRef.ResultData.MomYC[25]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[0] +                                //MomYC[25] Item 24
                ResistingMoment(WallStructureRef.ResultData.MomXC[22]) *          //IncludeLiveLoad  
                1.0 +                                                             //MomXC[22] Item 21
                ResistingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;     //MomXC[23] Item 22

            // Extreme Event "a" driving sum. The seismic indices 12–17 pass through DrivingMoment
            // with no load factor, so each enters at full value. Listing 17 before 16 does not
            // change the sum.
            WallStructureRef.ResultData.SumMomDrCSLRFD_S1a =
                DrivingMoment(WallStructureRef.ResultData.MomYC[0]) *             //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[0] Item 1
                DrivingMoment(WallStructureRef.ResultData.MomYC[1]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[3] +                                //MomYC[1] Item 2
                DrivingMoment(WallStructureRef.ResultData.MomYC[2]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[2] Item 3
                DrivingMoment(WallStructureRef.ResultData.MomYC[3]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[3] Item 4
                DrivingMoment(WallStructureRef.ResultData.MomYC[4]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[4] Item 7
                DrivingMoment(WallStructureRef.ResultData.MomYC[5]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[5] Item 8 and Actual Reduction Length
                DrivingMoment(WallStructureRef.ResultData.MomYC[6]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[3] +                                //MomYC[6] Item 14
                DrivingMoment(WallStructureRef.ResultData.MomYC[7]) *             //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[3] +                                //MomYC[7] Item 15
                DrivingMoment(WallStructureRef.ResultData.MomYC[8]) *             //IncludeSurcharge
                WallStructureRef.Factors.GdEs[3] +                                //MomYC[8] Item 16
                DrivingMoment(WallStructureRef.ResultData.MomXC[9]) *             //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[2] +                                //MomYC[9] Item 17
                DrivingMoment(WallStructureRef.ResultData.MomXC[10]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[10] Item 18
                DrivingMoment(WallStructureRef.ResultData.MomXC[11]) *            //IncludeSurcharge
                WallStructureRef.Factors.GdEs[2] +                                //MomYC[11] Item 19
                DrivingMoment(WallStructureRef.ResultData.MomXC[12]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[13]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[14]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[15]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[17]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[16]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[19]) *            //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[19] Item 6
                DrivingMoment(WallStructureRef.ResultData.MomXC[25]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[25] Item 24
                DrivingMoment(WallStructureRef.ResultData.MomXC[22]) *            //IncludeLiveLoad
                1.0 +                                                             //MomXC[22] Item 21
                DrivingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;       //MomXC[23] Item 22

            // Extreme Event "b" resisting sum. It uses index 2 for items 1–19 and 17c, GdEv[0] for
            // items 6 and 23, and GdLl[2] for item 24.
            WallStructureRef.ResultData.SumMomReCSLRFD_S1b =
                ResistingMoment(WallStructureRef.ResultData.MomYC[0]) *           //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[0] Item 1
                ResistingMoment(WallStructureRef.ResultData.MomYC[1]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[2] +                                //MomYC[1] Item 2
                ResistingMoment(WallStructureRef.ResultData.MomYC[2]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[2] Item 3
                ResistingMoment(WallStructureRef.ResultData.MomYC[3]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[3] Item 4
                ResistingMoment(WallStructureRef.ResultData.MomYC[4]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[4] Item 7
                ResistingMoment(WallStructureRef.ResultData.MomYC[5]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[5] Item 8 and Actual Reduction Length
                ResistingMoment(WallStructureRef.ResultData.MomYC[6]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[6] Item 14
                ResistingMoment(WallStructureRef.ResultData.MomYC[7]) *           //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[7] Item 15
                ResistingMoment(WallStructureRef.ResultData.MomYC[8]) *           //IncludeSurcharge
                WallStructureRef.Factors.GdEs[2] +                                //MomYC[8] Item 16
                ResistingMoment(WallStructureRef.ResultData.MomYC[9]) *           //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[2] +                                //MomYC[9] Item 17
                ResistingMoment(WallStructureRef.ResultData.MomYC[10]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[10] Item 18
                ResistingMoment(WallStructureRef.ResultData.MomYC[11]) *          //IncludeSurcharge
                WallStructureRef.Factors.GdEs[2] +                                //MomYC[11] Item 19
                ResistingMoment(WallStructureRef.ResultData.MomYC[16]) *          //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[2] +                                //MomYC[16] Item 17c
                ResistingMoment(WallStructureRef.ResultData.MomYC[19]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[19] Item 6
                ResistingMoment(WallStructureRef.ResultData.MomYC[20]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[20] Item 23
                ResistingMoment(WallStructureRef.ResultData.MomYC[25]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[25] Item 24
                ResistingMoment(WallStructureRef.ResultData.MomXC[22]) *          //IncludeLiveLoad  
                1.0 +                                                             //MomXC[22] Item 21
                ResistingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;     //MomXC[23] Item 22

            // Extreme Event "b" driving sum. It has the same structure as the "a" driving sum,
            // with unfactored seismic indices 12–17. The factors for the earlier items use index
            // 2.
            WallStructureRef.ResultData.SumMomDrCSLRFD_S1b =
                DrivingMoment(WallStructureRef.ResultData.MomYC[0]) *             //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[0] Item 1
                DrivingMoment(WallStructureRef.ResultData.MomYC[1]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[2] +                                //MomYC[1] Item 2
                DrivingMoment(WallStructureRef.ResultData.MomYC[2]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[2] Item 3
                DrivingMoment(WallStructureRef.ResultData.MomYC[3]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[3] Item 4
                DrivingMoment(WallStructureRef.ResultData.MomYC[4]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[4] Item 7
                DrivingMoment(WallStructureRef.ResultData.MomYC[5]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[5] Item 8 and Actual Reduction Length
                DrivingMoment(WallStructureRef.ResultData.MomYC[6]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[2] +                                //MomYC[6] Item 14
                DrivingMoment(WallStructureRef.ResultData.MomYC[7]) *             //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[7] Item 15
                DrivingMoment(WallStructureRef.ResultData.MomYC[8]) *             //IncludeSurcharge
                WallStructureRef.Factors.GdEs[2] +                                //MomYC[8] Item 16
                DrivingMoment(WallStructureRef.ResultData.MomXC[9]) *             //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[2] +                                //MomYC[9] Item 17
                DrivingMoment(WallStructureRef.ResultData.MomXC[10]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[10] Item 18
                DrivingMoment(WallStructureRef.ResultData.MomXC[11]) *            //IncludeSurcharge
                WallStructureRef.Factors.GdEs[2] +                                //MomYC[11] Item 19
                DrivingMoment(WallStructureRef.ResultData.MomXC[12]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[13]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[14]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[15]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[17]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[16]) +            //IncludeHorizontalEarthPressure
                DrivingMoment(WallStructureRef.ResultData.MomXC[19]) *            //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[0] +                                //MomYC[19] 
                DrivingMoment(WallStructureRef.ResultData.MomXC[25]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[2] +                                //MomYC[25] Item 24
                DrivingMoment(WallStructureRef.ResultData.MomXC[22]) *            //IncludeLiveLoad
                1.0 +                                                             //MomXC[22] Item 21
                DrivingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;       //MomXC[23] Item 22

            // Service resisting sum. Every factor uses index 4 except items 21 and 22, which stay
            // at 1.0.
            WallStructureRef.ResultData.SumMomReCLRFD_Service =
                ResistingMoment(WallStructureRef.ResultData.MomYC[0]) *           //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[0] Item 1 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[1]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[4] +                                //MomYC[1] Item 2 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[2]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[2] Item 3 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[3]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[3] Item 4 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[4]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[4] Item 7 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[5]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[5] Item 8 and Actual Reduction Length Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[6]) *           //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[6] Item 14 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[7]) *           //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[4] +                                //MomYC[7] Item 15 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[8]) *           //IncludeSurcharge
                WallStructureRef.Factors.GdEs[4] +                                //MomYC[8] Item 16 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[9]) *           //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[4] +                                //MomYC[9] Item 17 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[10]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[4] +                                //MomYC[10] Item 18 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[11]) *          //IncludeSurcharge
                WallStructureRef.Factors.GdEs[4] +                                //MomYC[11] Item 19 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[19]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[19] Item 6 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[20]) *          //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[20] Item 23 Service
                ResistingMoment(WallStructureRef.ResultData.MomYC[25]) *          //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[4] +                                //MomYC[25] Item 24 Service
                ResistingMoment(WallStructureRef.ResultData.MomXC[22]) *          //IncludeDeadLoad
                1.0 +                                                             //MomXC[22] Item 21 
                ResistingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;     //MomXC[23] Item 22

            // Service driving sum, with the same index-4 factors as the Service resisting sum.
            WallStructureRef.ResultData.SumMomDrCLRFD_Service =
                DrivingMoment(WallStructureRef.ResultData.MomYC[0]) *             //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[0] Item 1 Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[1]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdDc[4] +                                //MomYC[1] Item 2 Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[2]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[2] Item 3 Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[3]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[3] Item 4 Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[4]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[4] Item 7 Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[5]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[5] Item 8 and Actual Reduction Length Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[6]) *             //1.0 * IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[6] Item 14 Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[7]) *             //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[4] +                                //MomYC[7] Item 15 Service
                DrivingMoment(WallStructureRef.ResultData.MomYC[8]) *             //IncludeSurcharge
                WallStructureRef.Factors.GdEs[4] +                                //MomYC[8] Item 16 Service
                DrivingMoment(WallStructureRef.ResultData.MomXC[9]) *             //IncludeHorizontalEarthPressure
                WallStructureRef.Factors.GdEh[4] +                                //MomYC[9] Item 17 Service
                DrivingMoment(WallStructureRef.ResultData.MomXC[10]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[4] +                                //MomYC[10] Item 18 Service
                DrivingMoment(WallStructureRef.ResultData.MomXC[11]) *            //IncludeSurcharge
                WallStructureRef.Factors.GdEs[4] +                                //MomYC[11] Item 19 Service
                DrivingMoment(WallStructureRef.ResultData.MomXC[19]) *            //IncludeDeadLoad
                WallStructureRef.Factors.GdEv[4] +                                //MomYC[19] Item 6 Service
                DrivingMoment(WallStructureRef.ResultData.MomXC[25]) *            //IncludeLiveLoad
                WallStructureRef.Factors.GdLl[4] +                                //MomYC[25] Item 24 Service
                DrivingMoment(WallStructureRef.ResultData.MomXC[22]) *            //IncludeDeadLoad
                1.0 +                                                             //MomXC[22] Item 21 
                DrivingMoment(WallStructureRef.ResultData.MomXC[23]) * 1.0;       //MomXC[23] Item 22

            // Pae seismic resisting sum. It uses the raw MomYC values rather than ResistingMoment,
            // so a negative entry lowers the total instead of being moved to the driving side.
            // Item 1 (MomYC[0]) is not part of this sum. Item 15 is multiplied by 0.0, so it never
            // contributes. Indices 12, 13, 14, 15 and 17 are summed and then halved together,
            // while index 16 is taken in full times GdEh[2]. For example, if 12–15 and 17 total 40
            // and index 16 is 10, the seismic part is 20 + 10·GdEh[2].
            WallStructureRef.ResultData.SumMomReCSLRFD_Pae_S1a =
                WallStructureRef.ResultData.MomYC[1] *                  //+IL Earth Surcharge 1 to 1
                WallStructureRef.Factors.GdDc[2] +                      //Item 2 DC
                WallStructureRef.ResultData.MomYC[2] *                  //+IL Earth Surcharge
                WallStructureRef.Factors.GdEv[2] +                      //Item 3 EV
                WallStructureRef.ResultData.MomYC[3] *                  //+IL Earth Surcharge
                WallStructureRef.Factors.GdEv[2] +                      //Item 4 ES  
                WallStructureRef.ResultData.MomYC[4] *                  //+IL Earth Surcharge 7 to 9 included below
                WallStructureRef.Factors.GdEv[2] +                      //Item 7 EV 
                WallStructureRef.ResultData.MomYC[5] *                  //W Earth Surcharge included below
                WallStructureRef.Factors.GdEv[2] +                      //Item 8 EV
                WallStructureRef.ResultData.MomYC[6] *                  //+IL and W Included below
                WallStructureRef.Factors.GdEv[2] +                      //Item 14 EV
                WallStructureRef.ResultData.MomYC[7] *                  //+IL IncludeLiveLoad does not count vertical surcharge for STA Load Fixed.EXT.
                0.0 +                                                   //Item 15 LL
                WallStructureRef.ResultData.MomYC[8] *                  //From Backside
                WallStructureRef.Factors.GdEs[2] +                      //Item 16 ES
                WallStructureRef.ResultData.MomYC[9] *                  //From Backside
                WallStructureRef.Factors.GdEh[2] +                      //Item 17 Horizontal Earth Pressure
                WallStructureRef.ResultData.MomYC[10] *                 //From Backside + IL
                WallStructureRef.Factors.GdLl[2] +                      //Item 18 LL Vertical Surcharge included in WingP.  C.H. was summed earlier.
                WallStructureRef.ResultData.MomYC[11] *                 //From Backside
                WallStructureRef.Factors.GdEs[2] +                      //Item 19 ES
                0.5 * (WallStructureRef.ResultData.MomYC[12] +          //Item 17 Seismic Earth Pressure Surcharge C.H.
                WallStructureRef.ResultData.MomYC[13] +                 //Item 17 C.H. results summed up in ResistingMomentkNm.
                WallStructureRef.ResultData.MomYC[14] +
                WallStructureRef.ResultData.MomYC[15] +
                WallStructureRef.ResultData.MomYC[17]) +
                WallStructureRef.ResultData.MomYC[16] *                 //Backside
                WallStructureRef.Factors.GdEh[2] +                      //Item 17 Seismic Earth Pressure Surcharge DC???
                WallStructureRef.ResultData.MomYC[19] *                 //Backfill and Item 20
                WallStructureRef.Factors.GdEv[2] +                      //Item 6 EV
                WallStructureRef.ResultData.MomYC[20] *                 //Excavated Soil above
                WallStructureRef.Factors.GdEv[2];                       //Item 23 EV

            // Pir seismic resisting sum, the mirror of Pae. Here indices 12, 13, 14, 15 and 17
            // enter in full and unfactored, while only index 16 is halved before GdEh[2] is
            // applied. With the same numbers (40 and 10), the seismic part is 40 + 5·GdEh[2]. Item
            // 15 is again multiplied by 0.0.
            WallStructureRef.ResultData.SumMomReCSLRFD_Pir_S1a =
                WallStructureRef.ResultData.MomYC[1] *                  //+IL Earth Surcharge 1 to 1
                WallStructureRef.Factors.GdDc[2] +                      //Item 2 DC
                WallStructureRef.ResultData.MomYC[2] *                  //+IL Earth Surcharge
                WallStructureRef.Factors.GdEv[2] +                      //Item 3 EV
                WallStructureRef.ResultData.MomYC[3] *                  //+IL Earth Surcharge
                WallStructureRef.Factors.GdEv[2] +                      //Item 4 ES  /2.0
                WallStructureRef.ResultData.MomYC[4] *                  //+IL Earth Surcharge 7 to 9 included below
                WallStructureRef.Factors.GdEv[2] +                      //Item 7 EV 
                WallStructureRef.ResultData.MomYC[5] *                  //+W Earth Surcharge included below
                WallStructureRef.Factors.GdEv[2] +                      //Item 8 EV
                WallStructureRef.ResultData.MomYC[6] *                  //+IL and W Included below
                WallStructureRef.Factors.GdEv[2] +                      //Item 14 EV
                WallStructureRef.ResultData.MomYC[7] *                  //+IL  Does not count seismic vertical surcharge for STA.
                0.0 +                                                   //Item 15 LL
                WallStructureRef.ResultData.MomYC[8] *                  //From Backside
                WallStructureRef.Factors.GdEs[2] +                      //Item 16 ES
                WallStructureRef.ResultData.MomYC[9] *                  //From Backside
                WallStructureRef.Factors.GdEh[2] +                      //Item 17 Horizontal Earth Pressure
                WallStructureRef.ResultData.MomYC[10] *                 //From Backside + IL
                WallStructureRef.Factors.GdLl[2] +                      //Item 18 LL
                WallStructureRef.ResultData.MomYC[11] *                 //From Backside
                WallStructureRef.Factors.GdEs[2] +                      //Item 19 ES
                WallStructureRef.ResultData.MomYC[12] +                 //Item 17 a-g all full triangle fill and ResistingMoment does .5 calcs.
                WallStructureRef.ResultData.MomYC[13] +                 //Item 17 C.H. results summed up in ResistingMomentkNm.
                WallStructureRef.ResultData.MomYC[14] +
                WallStructureRef.ResultData.MomYC[15] +
                WallStructureRef.ResultData.MomYC[17] +
                0.5 * WallStructureRef.ResultData.MomYC[16] * WallStructureRef.Factors.GdEh[2] +
                //D.C. not in the AASHTO combinations.       
                WallStructureRef.ResultData.MomYC[19] *                 //Backfill and Item 20
                WallStructureRef.Factors.GdEv[2] +                      //Item 6 EV
                WallStructureRef.ResultData.MomYC[20] *                 //Excavated Soil above
                WallStructureRef.Factors.GdEv[2];                       //Item 23 EV

            // Pae seismic driving sum, built from raw MomXC values. Only the backside items 17, 18
            // and 19, the seismic indices 12–17, and item 6 enter; the self-weight items 1–8 and
            // 14 do not. Indices 12–15 and 17 are halved as a group, and index 16 is taken in full
            // times GdEh[2]. This matches the split used in the Pae resisting sum.
            WallStructureRef.ResultData.SumMomDrCSLRFD_Pae_S1a =
                WallStructureRef.ResultData.MomXC[9] *                  //Backside
                WallStructureRef.Factors.GdEh[2] +                      //Item 17
                WallStructureRef.ResultData.MomXC[10] *                 //From Backside + IL
                WallStructureRef.Factors.GdLl[2] +                      //Item 18
                WallStructureRef.ResultData.MomXC[11] *                 //From Backside
                WallStructureRef.Factors.GdEs[2] +                      //Item 19
                0.5 * (WallStructureRef.ResultData.MomXC[12] +          //Item 17 Seismic Earth Pressure Surcharge C
                WallStructureRef.ResultData.MomXC[13] +                 //Item 17 C.H. results summed up in DrivingMomentkNm.
                WallStructureRef.ResultData.MomXC[14] +
                WallStructureRef.ResultData.MomXC[15] +
                WallStructureRef.ResultData.MomXC[17]) +
                WallStructureRef.ResultData.MomXC[16] *                 //Backside
                WallStructureRef.Factors.GdEh[2] +                      //Item 17 Seismic Earth Pressure Surcharge DC
                WallStructureRef.ResultData.MomXC[19] *                 //Backfill and Item 20
                WallStructureRef.Factors.GdEv[2];                       //Item 6 EV

            // Pir seismic driving sum. Indices 12–15 and 17 enter in full, and index 16 is halved
            // and then factored by GdEh[2]. This keeps the same split as the Pir resisting sum, so
            // the two Pir totals describe one load case.
            WallStructureRef.ResultData.SumMomDrCSLRFD_Pir_S1a =
                WallStructureRef.ResultData.MomXC[9] *                  //Backside
                WallStructureRef.Factors.GdEh[2] +                      //Item 17
                WallStructureRef.ResultData.MomXC[10] *                 //From Backside + IL
                WallStructureRef.Factors.GdLl[2] +                      //Item 18
                WallStructureRef.ResultData.MomXC[11] *                 //From Backside
                WallStructureRef.Factors.GdEs[2] +                      //Item 19
                WallStructureRef.ResultData.MomXC[12] +                 //Item 17 a-g all full triangle fill
                WallStructureRef.ResultData.MomXC[13] +                 //Item 17 C.H. results summed up in DrivingMomentkNm.
                WallStructureRef.ResultData.MomXC[14] +
                WallStructureRef.ResultData.MomXC[15] +
                WallStructureRef.ResultData.MomXC[17] +
                0.5 * WallStructureRef.ResultData.MomXC[16] *           //Backside
                WallStructureRef.Factors.GdEh[2] +                      //Item 17 Seismic Earth Pressure Surcharge DC???
                WallStructureRef.ResultData.MomXC[19] *                 //Backfill and Item 20
                WallStructureRef.Factors.GdEv[2];                       //Item 6 EV
            // Copies only the four Pae and Pir seismic totals to the second result set. This must
            // run after those totals are computed above; the strength and service totals are not
            // copied.
            if (GlobalVar.Calc_Levelpd)
            {
                // Plain double assignment, so the second set holds the value at this moment and
                // does not follow later changes.
                WallStructureRef.ResultData_LvlPd.SumMomReCSLRFD_Pae_S1a = WallStructureRef.ResultData.SumMomReCSLRFD_Pae_S1a;
                WallStructureRef.ResultData_LvlPd.SumMomReCSLRFD_Pir_S1a = WallStructureRef.ResultData.SumMomReCSLRFD_Pir_S1a;
                WallStructureRef.ResultData_LvlPd.SumMomDrCSLRFD_Pae_S1a = WallStructureRef.ResultData.SumMomDrCSLRFD_Pae_S1a;
                WallStructureRef.ResultData_LvlPd.SumMomDrCSLRFD_Pir_S1a = WallStructureRef.ResultData.SumMomDrCSLRFD_Pir_S1a;
            }
        }
    }
}
