/*
 * Sums factored resisting and driving moments about the center of the wall base for the S1a, S1b
 * and Service cases of AASHTO LRFD. When seismic analysis is on, it also does this for Pae and Pir
 * variants of S1a and S1b. A single method reads per-component moment arrays from the results
 * object and load-factor arrays from the shared wall structure, runs each component through
 * ResistingMoment or DrivingMoment, scales it by the factor picked for that case, and stores each
 * total in a field of the results object. The moment arrays are only read here, so they must hold
 * their values before the call.
 */
namespace CydaZo
{
    public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
    {
        /// <summary>
        /// Each result is a plain sum of terms of the form helper(component) times factor. The
        /// component index picks a load item and the factor array index picks the case. The
        /// non-seismic sums add the X and Y component of each item with the same factor. Indexes 22
        /// and 23 of MomXC are added together, passed through DrivingMoment once, and enter every
        /// driving sum with no factor. A component left out of a sum, such as 5 and 6 on the
        /// driving side, adds nothing to that case.
        /// </summary>
        private void SumMomentsAtCenterOfBase()
        {
            // The results object fetched for the current wall structure both supplies the
            // component moment arrays and receives every sum written below.
            Results rd = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);

            // Only the first wall row decides the hollow-unit case, whatever the other rows hold.
            if (WallStructureRef.WallRows[0].HollowUnit == true)
            {
                // For hollow units, component 0 counts at 80 percent in the S1a resisting sum. For
                // example, with ResistingMoment values of 100 (X) and 20 (Y) and GdEv[1] of 1.0,
                // the term is 96 instead of 120. Only this resisting term is reduced; every
                // driving sum and the other resisting sums take component 0 at full value.
                rd.SumMomReCLRFD_S1a = ResistingMoment(rd.MomXC[0]) * 0.80 * WallStructureRef.Factors.GdEv[1] +
                   ResistingMoment(rd.MomYC[0]) * 0.80 * WallStructureRef.Factors.GdEv[1];
            }
            else
            {
                // Solid units take component 0 at full value under the same GdEv[1] factor.
                rd.SumMomReCLRFD_S1a = ResistingMoment(rd.MomXC[0]) * WallStructureRef.Factors.GdEv[1] +
                   ResistingMoment(rd.MomYC[0]) * WallStructureRef.Factors.GdEv[1];
            }

            // Adds the remaining S1a resisting terms to the component 0 value set just above, so
            // it must run after the if/else; plain assignment here would drop component 0.
            // Components 1, 2, 5, 6, 18 and 21 use index 1 of GdEv or GdDc, while component 19
            // uses GdEv[0]. GdEs, GdEh and GdLl are taken at index 0, and component 24 takes
            // RfPs[0].
            rd.SumMomReCLRFD_S1a +=
               ResistingMoment(rd.MomXC[1]) * WallStructureRef.Factors.GdDc[1] +
               ResistingMoment(rd.MomYC[1]) * WallStructureRef.Factors.GdDc[1] +
               ResistingMoment(rd.MomXC[2]) * WallStructureRef.Factors.GdEv[1] +
               ResistingMoment(rd.MomYC[2]) * WallStructureRef.Factors.GdEv[1] +
               ResistingMoment(rd.MomXC[5]) * WallStructureRef.Factors.GdEv[1] +
               ResistingMoment(rd.MomYC[5]) * WallStructureRef.Factors.GdEv[1] +
               ResistingMoment(rd.MomXC[6]) * WallStructureRef.Factors.GdEv[1] +
               ResistingMoment(rd.MomYC[6]) * WallStructureRef.Factors.GdEv[1] +
               ResistingMoment(rd.MomXC[8]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomXC[9]) * WallStructureRef.Factors.GdEh[0] +
               ResistingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[0] +
               ResistingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[1] +
               ResistingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[1] +
               ResistingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[1] +
               ResistingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[1] +
               ResistingMoment(rd.MomXC[24]) * WallStructureRef.Factors.RfPs[0] +
               ResistingMoment(rd.MomYC[24]) * WallStructureRef.Factors.RfPs[0];

            // The S1a driving sum uses index 0 for components 0, 1 and 2, GdEs[1] for component 8,
            // and GdDc[1] for components 18 and 21. As a result, the same component can carry a
            // different factor here than in the S1a resisting sum.
            rd.SumMomDrCLRFD_S1a = DrivingMoment(rd.MomXC[0]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomYC[0]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomXC[1]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomYC[1]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomXC[2]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomYC[2]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomXC[8]) * WallStructureRef.Factors.GdEs[1] +
               DrivingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[1] +
               DrivingMoment(rd.MomXC[9]) * WallStructureRef.Factors.GdEh[0] +
               DrivingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[0] +
               DrivingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[0] +
               DrivingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[0] +
               DrivingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[1] +
               DrivingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[1] +
               DrivingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[1] +
               DrivingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[1] +
               DrivingMoment(rd.MomXC[22] + rd.MomXC[23]);

            // S1b takes every GdEv and GdDc factor at index 0 with no hollow-unit reduction. It
            // also adds components 7 and 26 under GdLl[0], which S1a leaves out of both of its
            // sums.
            rd.SumMomReCLRFD_S1b =
               ResistingMoment(rd.MomXC[0]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomYC[0]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomXC[1]) * WallStructureRef.Factors.GdDc[0] +
               ResistingMoment(rd.MomYC[1]) * WallStructureRef.Factors.GdDc[0] +
               ResistingMoment(rd.MomXC[2]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomYC[2]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomXC[5]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomYC[5]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomXC[6]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomYC[6]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomXC[7]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomYC[7]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomXC[26]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomYC[26]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomXC[8]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomXC[9]) * WallStructureRef.Factors.GdEh[0] +
               ResistingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[0] +
               ResistingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[0] +
               ResistingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[0] +
               ResistingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[0] +
               ResistingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[0] +
               ResistingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[0] +
               ResistingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[0] +
               ResistingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[0] +
               ResistingMoment(rd.MomXC[24]) * WallStructureRef.Factors.RfPs[0] +
               ResistingMoment(rd.MomYC[24]) * WallStructureRef.Factors.RfPs[0];

            // The S1b driving sum uses the same factors as the S1b resisting sum but leaves out
            // components 5, 6 and 24. It adds the unfactored MomXC[22] plus MomXC[23] term.
            rd.SumMomDrCLRFD_S1b =
               DrivingMoment(rd.MomXC[0]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomYC[0]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomXC[1]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomYC[1]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomXC[2]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomYC[2]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomXC[7]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomYC[7]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomXC[26]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomYC[26]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomXC[8]) * WallStructureRef.Factors.GdEs[0] +
               DrivingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[0] +
               DrivingMoment(rd.MomXC[9]) * WallStructureRef.Factors.GdEh[0] +
               DrivingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[0] +
               DrivingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[0] +
               DrivingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[0] +
               DrivingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[0] +
               DrivingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[0] +
               DrivingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[0] +
               DrivingMoment(rd.MomXC[22] + rd.MomXC[23]);

            //AASHTO LRFD

            rd.SumMomReCLRFD_Service =
               ResistingMoment(rd.MomXC[0]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomYC[0]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomXC[1]) * WallStructureRef.Factors.GdDc[4] +
               ResistingMoment(rd.MomYC[1]) * WallStructureRef.Factors.GdDc[4] +
               ResistingMoment(rd.MomXC[2]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomYC[2]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomXC[5]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomYC[5]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomXC[6]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomYC[6]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomXC[7]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomYC[7]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomXC[26]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomYC[26]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomXC[8]) * WallStructureRef.Factors.GdEs[4] +
               ResistingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[4] +
               ResistingMoment(rd.MomXC[9]) * WallStructureRef.Factors.GdEh[4] +
               ResistingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[4] +
               ResistingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[4] +
               ResistingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[4] +
               ResistingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[4] +
               ResistingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[4] +
               ResistingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[4] +
               ResistingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[4] +
               ResistingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[4] +
               ResistingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[4] +
               ResistingMoment(rd.MomXC[24]) * WallStructureRef.Factors.RfPs[0] +
               ResistingMoment(rd.MomYC[24]) * WallStructureRef.Factors.RfPs[0];

            // The Service pair uses factor index 4 throughout, except component 24 in the
            // resisting sum, which keeps RfPs[0]. Its components match the S1b resisting and
            // driving sums one for one.
            rd.SumMomDrCLRFD_Service =
               DrivingMoment(rd.MomXC[0]) * WallStructureRef.Factors.GdEv[4] +
               DrivingMoment(rd.MomYC[0]) * WallStructureRef.Factors.GdEv[4] +
               DrivingMoment(rd.MomXC[1]) * WallStructureRef.Factors.GdDc[4] +
               DrivingMoment(rd.MomYC[1]) * WallStructureRef.Factors.GdDc[4] +
               DrivingMoment(rd.MomXC[2]) * WallStructureRef.Factors.GdEv[4] +
               DrivingMoment(rd.MomYC[2]) * WallStructureRef.Factors.GdEv[4] +
               DrivingMoment(rd.MomXC[7]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomYC[7]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomXC[26]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomYC[26]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomXC[8]) * WallStructureRef.Factors.GdEs[4] +
               DrivingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[4] +
               DrivingMoment(rd.MomXC[9]) * WallStructureRef.Factors.GdEh[4] +
               DrivingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[4] +
               DrivingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[4] +
               DrivingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[4] +
               DrivingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[4] +
               DrivingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[4] +
               DrivingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[4] +
               DrivingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[4] +
               DrivingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[4] +
               DrivingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[4] +
               DrivingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[4] +
               DrivingMoment(rd.MomXC[22] + rd.MomXC[23]);



            //AASHTO LRFD Seismic

            //External  
            if (WallStructureRef.Seismic.SeismicOn == true)
            {
                // Seismic sums are computed only when SeismicOn is true. Otherwise this method
                // leaves every seismic result field untouched, so those fields keep whatever
                // values they held before the call.
                double raext = 1;
                // raext scales only components 0, 1, 2, 5 and 6, and only in the seismic resisting
                // sums. For example, FKvext of 0.1 gives raext 0.9, so a ResistingMoment of 50
                // under a factor of 1.0 adds 45.
                raext = 1 - WallStructureRef.Seismic.FKvext; //External pressure factor
                // These locals hold the earthquake part of the Pae and Pir driving sums. Both the
                // S1a and S1b driving sums reuse them, so they must be set before either of those
                // sums is built.
                double SumMomDrCLRFD_Pae_S1a_EQ; double SumMomDrCLRFD_Pir_S1a_EQ;

                // Earthquake part shared by the Pae resisting sums of S1a and S1b: component 16 in
                // full under GdEh[2] plus half of component 13 under GdDc[2]. Unlike the
                // non-seismic sums, the seismic resisting sums read only Y components and the
                // seismic driving sums only X components.
                double SumMomReCLRFD_EQ_Dbl = (ResistingMoment(rd.MomY[16]) * WallStructureRef.Factors.GdEh[2]) + (0.5 * ResistingMoment(rd.MomYC[13]) * WallStructureRef.Factors.GdDc[2]);
                // In the Pae S1a resisting sum, components 0, 1, 2, 5 and 6 are scaled by raext
                // and by index 3 factors. Components 8, 9, 10, 11 and 25 use index 2 factors,
                // components 18, 19 and 21 use index 3, and component 24 takes RfPs[1].
                rd.SumMomReCSLRFD_Pae_S1a = ResistingMoment(rd.MomYC[0]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[1]) * raext * WallStructureRef.Factors.GdDc[3] +
                   ResistingMoment(rd.MomYC[2]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[5]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[6]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[2] +
                   ResistingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[2] +
                   ResistingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[2] +
                   ResistingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[2] +
                   ResistingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[2] +
                   SumMomReCLRFD_EQ_Dbl +
                   ResistingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[3] +
                   ResistingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[3] +
                   ResistingMoment(rd.MomYC[24]) * WallStructureRef.Factors.RfPs[1];

                // Pir earthquake part for the resisting sums: takes the larger of component 9
                // under GdEh[0] and half of component 16 under GdEh[2], then adds component 12
                // under GdDc[2]. Component 9 enters only through this choice, so the Pir resisting
                // sums do not list it separately.
                double SumMomReCLRFD_EQ_Pir_Dbl;
                // Example: if component 9 gives 30 and half of component 16 gives 20, the first
                // branch runs and the part is 30 plus the component 12 term. On a tie the else
                // branch runs, which gives the same value.
                if (ResistingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[0] > 0.5 * ResistingMoment(rd.MomYC[16]) * WallStructureRef.Factors.GdEh[2])
                {
                    // Component 9 governs here, so component 16 does not enter the Pir resisting
                    // sums.
                    SumMomReCLRFD_EQ_Pir_Dbl = ResistingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[0] + ResistingMoment(rd.MomYC[12]) * WallStructureRef.Factors.GdDc[2];
                }
                else
                {
                    // Half of component 16 governs here, so component 9 drops out of the Pir
                    // resisting sums.
                    SumMomReCLRFD_EQ_Pir_Dbl = 0.5 * ResistingMoment(rd.MomYC[16]) * WallStructureRef.Factors.GdEh[2] + ResistingMoment(rd.MomYC[12]) * WallStructureRef.Factors.GdDc[2];
                }

                // Same terms and factors as the Pae S1a resisting sum, except that the component 9
                // term and the Pae earthquake part are replaced by the Pir part chosen above.
                rd.SumMomReCSLRFD_Pir_S1a = ResistingMoment(rd.MomYC[0]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[1]) * raext * WallStructureRef.Factors.GdDc[3] +
                   ResistingMoment(rd.MomYC[2]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[5]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[6]) * raext * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[2] +
                   ResistingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[2] +
                   ResistingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[2] +
                   ResistingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[2] +
                   SumMomReCLRFD_EQ_Pir_Dbl +
                   ResistingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[3] +
                   ResistingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[3] +
                   ResistingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[3] +
                   ResistingMoment(rd.MomYC[24]) * WallStructureRef.Factors.RfPs[1];


                // Pae and Pir split the earthquake driving terms in opposite ways: Pae takes
                // component 16 in full and half of component 12, while Pir takes half of 16 and
                // all of 12. For example, with factored terms of 40 for component 16 and 10 for
                // component 12, Pae gives 40 + 5 = 45 and Pir gives 20 + 10 = 30.
                SumMomDrCLRFD_Pae_S1a_EQ = DrivingMoment(rd.MomXC[16]) * WallStructureRef.Factors.GdEh[2] +
                                              0.5 * DrivingMoment(rd.MomXC[12]) * WallStructureRef.Factors.GdDc[2];
                SumMomDrCLRFD_Pir_S1a_EQ = 0.5 * DrivingMoment(rd.MomXC[16]) * WallStructureRef.Factors.GdEh[2] +
                                              DrivingMoment(rd.MomXC[12]) * WallStructureRef.Factors.GdDc[2];

                // The seismic S1a driving sums hold only components 10, 25, 11, 18, 19 and 21,
                // plus the earthquake part and the unfactored MomXC[22] plus MomXC[23] term.
                // Components 0, 1, 2, 8 and 9 add nothing here.
                rd.SumMomDrCSLRFD_Pae_S1a = DrivingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[2] +
                                                 DrivingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[2] +
                                                 DrivingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[2] +
                                                 SumMomDrCLRFD_Pae_S1a_EQ +
                                                 DrivingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[3] +
                                                 DrivingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[3] +
                                                 DrivingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[3] +
                                                 DrivingMoment(rd.MomXC[22] + rd.MomXC[23]);

                // The Pir S1a driving sum differs from the Pae S1a driving sum only in its
                // earthquake part.
                rd.SumMomDrCSLRFD_Pir_S1a = DrivingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[2] +
                                                 DrivingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[2] +
                                                 DrivingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[2] +
                                                 SumMomDrCLRFD_Pir_S1a_EQ +
                                                 DrivingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[3] +
                                                 DrivingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[3] +
                                                 DrivingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[3] +
                                                 DrivingMoment(rd.MomXC[22] + rd.MomXC[23]);

                // The S1b seismic resisting sums repeat the S1a ones with index 2 in place of
                // index 3 for GdEv and GdDc, on both the raext-scaled components and on components
                // 18, 19 and 21. The Pae earthquake part is the same SumMomReCLRFD_EQ_Dbl.
                rd.SumMomReCSLRFD_Pae_S1b = ResistingMoment(rd.MomYC[0]) * raext * WallStructureRef.Factors.GdEv[2] +
                 ResistingMoment(rd.MomYC[1]) * raext * WallStructureRef.Factors.GdDc[2] +
                 ResistingMoment(rd.MomYC[2]) * raext * WallStructureRef.Factors.GdEv[2] +
                 ResistingMoment(rd.MomYC[5]) * raext * WallStructureRef.Factors.GdEv[2] +
                 ResistingMoment(rd.MomYC[6]) * raext * WallStructureRef.Factors.GdEv[2] +
                 ResistingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[2] +
                 ResistingMoment(rd.MomYC[9]) * WallStructureRef.Factors.GdEh[2] +
                 ResistingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[2] +
                 ResistingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[2] +
                 ResistingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[2] +
                 SumMomReCLRFD_EQ_Dbl +
                 ResistingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[2] +
                 ResistingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[2] +
                 ResistingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[2] +
                 ResistingMoment(rd.MomYC[24]) * WallStructureRef.Factors.RfPs[1];

                // Reuses the Pir earthquake part chosen above, so the larger-of choice is the same
                // for S1a and S1b.
                rd.SumMomReCSLRFD_Pir_S1b = ResistingMoment(rd.MomYC[0]) * raext * WallStructureRef.Factors.GdEv[2] +
                   ResistingMoment(rd.MomYC[1]) * raext * WallStructureRef.Factors.GdDc[2] +
                   ResistingMoment(rd.MomYC[2]) * raext * WallStructureRef.Factors.GdEv[2] +
                   ResistingMoment(rd.MomYC[5]) * raext * WallStructureRef.Factors.GdEv[2] +
                   ResistingMoment(rd.MomYC[6]) * raext * WallStructureRef.Factors.GdEv[2] +
                   ResistingMoment(rd.MomYC[8]) * WallStructureRef.Factors.GdEs[2] +
                   ResistingMoment(rd.MomYC[10]) * WallStructureRef.Factors.GdLl[2] +
                   ResistingMoment(rd.MomYC[25]) * WallStructureRef.Factors.GdLl[2] +
                   ResistingMoment(rd.MomYC[11]) * WallStructureRef.Factors.GdEs[2] +
                   SumMomReCLRFD_EQ_Pir_Dbl +
                   ResistingMoment(rd.MomYC[18]) * WallStructureRef.Factors.GdDc[2] +
                   ResistingMoment(rd.MomYC[19]) * WallStructureRef.Factors.GdEv[2] +
                   ResistingMoment(rd.MomYC[21]) * WallStructureRef.Factors.GdDc[2] +
                   ResistingMoment(rd.MomYC[24]) * WallStructureRef.Factors.RfPs[1];

                // Unlike the Pae S1a driving sum, this one adds component 9 under GdEh[2]. It
                // reuses the S1a Pae earthquake driving part unchanged and uses index 2 for
                // components 18, 19 and 21.
                rd.SumMomDrCSLRFD_Pae_S1b =
                  DrivingMoment(rd.MomXC[9]) * WallStructureRef.Factors.GdEh[2] +
                  DrivingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[2] +
                  DrivingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[2] +
                  DrivingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[2] +
                  SumMomDrCLRFD_Pae_S1a_EQ +
                  DrivingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[2] +
                  DrivingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[2] +
                  DrivingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[2] +
                  DrivingMoment(rd.MomXC[22] + rd.MomXC[23]);


                // The Pir S1b driving sum leaves out component 9. It matches the Pir S1a driving
                // sum except for index 2 in place of index 3 on components 18, 19 and 21.
                rd.SumMomDrCSLRFD_Pir_S1b =
                  DrivingMoment(rd.MomXC[10]) * WallStructureRef.Factors.GdLl[2] +
                  DrivingMoment(rd.MomXC[25]) * WallStructureRef.Factors.GdLl[2] +
                  DrivingMoment(rd.MomXC[11]) * WallStructureRef.Factors.GdEs[2] +
                  SumMomDrCLRFD_Pir_S1a_EQ +
                  DrivingMoment(rd.MomXC[18]) * WallStructureRef.Factors.GdDc[2] +
                  DrivingMoment(rd.MomXC[19]) * WallStructureRef.Factors.GdEv[2] +
                  DrivingMoment(rd.MomXC[21]) * WallStructureRef.Factors.GdDc[2] +
                  DrivingMoment(rd.MomXC[22] + rd.MomXC[23]);


            }

        }
    }
}
