/*
 * Computes factored vertical and horizontal force sums for a gravity retaining wall and uses them
 * to check sliding, returning pass or fail. SumForcesStatic combines the result arrays' Vert and
 * Horiz entries with the load-factor arrays in Factors and writes the sums back into the results
 * object. The sliding methods later read those sums back from the results, divide resistance by
 * driving force, and store the ratios in OFoS or seisOFoS. CalcSliding is the entry point. It
 * picks a sliding plane from the wall geometry, adds an optional leveling-pad check, and runs the
 * seismic checks when seismic analysis is on.
 */
using System;
using System.Linq;

using CydaZo.Routines;
using CydaZo;

namespace CydaZo
{
    public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
    {
        /// <summary>
        /// Fills the factored force sums that the sliding checks divide later, so it must run
        /// before them. Each sum multiplies chosen Vert or Horiz entries by one entry of a factor
        /// array (index 0, 1 or 4) and stores the total in the shared results object. Driving sums
        /// that come out zero or negative are forced to 1.0, so later ratios never divide by zero
        /// or by a negative force.
        /// </summary>
        private 
        #region 11/5/2018
        void SumForcesStatic()
        {
            // The results object is shared: every sum below is written into it, and
            // CalcSlidingInWall and CalcSlidingAtBaseBlock later read the sums back from it.
            Results rzz = Routines.Routines.GetResultsData(WallStructureRef);

            // Fixed-index vertical sum that CalcSlidingInWall and CalcSlidingAtBaseBlock use as
            // the normal force for sliding. Unlike SumVLRFD_S1b it leaves out Vert[7] and
            // Vert[26].
            rzz.SumVLRFD_S1aSldng = rzz.Vert[0] * WallStructureRef.Factors.GdEv[1] + rzz.Vert[1] * WallStructureRef.Factors.GdDc[1]
              + rzz.Vert[2] * WallStructureRef.Factors.GdEv[1] + rzz.Vert[5] * WallStructureRef.Factors.GdEv[1] + rzz.Vert[6]
              * WallStructureRef.Factors.GdEv[1] + rzz.Vert[8] * WallStructureRef.Factors.GdEs[1] + rzz.Vert[9] * +WallStructureRef.Factors.GdEh[0] + rzz.Vert[10] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[11] *
              WallStructureRef.Factors.GdEs[0] + rzz.Vert[25] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[19] * +WallStructureRef.Factors.GdEv[0] + rzz.Vert[20] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[21] *
              WallStructureRef.Factors.GdDc[1];

            // Multiplier for Vert[0] in the eccentricity sum. It stays 1.0 unless the first
            // component selects factor entry 1.
            double fd = 1.0;

            // GetLoadFactor returns an index into the factor arrays. When entry 0's LenXC maps to
            // index 1, the hollow-block reduction applies to that component.
            if (Routines.Routines.GetLoadFactor(rzz.LenXC[0]) == 1)
                fd = Routines.Routines.GetReductionFactorForHollowBlock(this.WallStructureRef);


            // Example: if Vert[0] is 100 and fd is 0.8, this term is 80 times the factor entry
            // chosen for LenXC[0].
            rzz.SumVLRFD_S1aEcc = (rzz.Vert[0] * fd) * WallStructureRef.Factors.GdEv[Routines.Routines.GetLoadFactor(rzz.LenXC[0])];

            // Each component here picks its own factor entry through GetLoadFactor on its LenXC
            // value, unlike the fixed index 1 used in SumVLRFD_S1aSldng. Entries 9, 10, 11 and 25
            // stay on fixed index 0.
            rzz.SumVLRFD_S1aEcc += rzz.Vert[1] * WallStructureRef.Factors.GdDc[Routines.Routines.GetLoadFactor(rzz.LenXC[1])]
                + rzz.Vert[2] * WallStructureRef.Factors.GdEv[Routines.Routines.GetLoadFactor(rzz.LenXC[2])] + rzz.Vert[5] * +WallStructureRef.Factors.GdEv[Routines.Routines.GetLoadFactor(rzz.LenXC[5])] + rzz.Vert[6] * WallStructureRef.Factors.GdEv[Routines.Routines.GetLoadFactor(rzz.LenXC[6])]
                + rzz.Vert[8] * WallStructureRef.Factors.GdEs[Routines.Routines.GetLoadFactor(rzz.LenXC[8])] + rzz.Vert[9] * WallStructureRef.Factors.GdEh[0] + rzz.Vert[10] * WallStructureRef.Factors.GdLl[0]
                + rzz.Vert[11] * WallStructureRef.Factors.GdEs[0] + rzz.Vert[25] * WallStructureRef.Factors.GdLl[0]
                + rzz.Vert[19] * WallStructureRef.Factors.GdEv[Routines.Routines.GetLoadFactor(rzz.LenXC[19])] + rzz.Vert[20] * WallStructureRef.Factors.GdEv[Routines.Routines.GetLoadFactor(rzz.LenXC[20])]
                + rzz.Vert[21] * WallStructureRef.Factors.GdDc[Routines.Routines.GetLoadFactor(rzz.LenXC[21])];

            // Driving horizontal sum that the sliding ratios use as the denominator. It differs
            // from SumForcesDrLRFD_S1b only in taking GdDc[1] rather than GdDc[0] for Horiz[21].
            // Horiz[22] and Horiz[23] are added without a factor.
            rzz.SumForcesDrLRFD_S1a = rzz.Horiz[9] * WallStructureRef.Factors.GdEh[0] +
                rzz.Horiz[10] * WallStructureRef.Factors.GdLl[0] + rzz.Horiz[25] * WallStructureRef.Factors.GdLl[0] + rzz.Horiz[11] * WallStructureRef.Factors.GdEs[0]
            + rzz.Horiz[18] * WallStructureRef.Factors.GdEv[0] + rzz.Horiz[19] * WallStructureRef.Factors.GdEv[0] + rzz.Horiz[21] * WallStructureRef.Factors.GdDc[1]
            + rzz.Horiz[22] + rzz.Horiz[23];

            // Guards the later division. Example: a net driving force of -5 becomes 1.0, so the
            // ratio equals the resistance itself.
            if (rzz.SumForcesDrLRFD_S1a <= 0)
                rzz.SumForcesDrLRFD_S1a = 1.0;
            // Same terms as SumForcesDrLRFD_S1a, but every factor comes from index 0.
            rzz.SumForcesDrLRFD_S1b = rzz.Horiz[9] * WallStructureRef.Factors.GdEh[0] +
                rzz.Horiz[10] * WallStructureRef.Factors.GdLl[0] + rzz.Horiz[25] * WallStructureRef.Factors.GdLl[0]
                 + rzz.Horiz[11] * WallStructureRef.Factors.GdEs[0] + rzz.Horiz[18] * WallStructureRef.Factors.GdEv[0]
                 + rzz.Horiz[19] * WallStructureRef.Factors.GdEv[0] + rzz.Horiz[21] * WallStructureRef.Factors.GdDc[0]
                 + rzz.Horiz[22] + rzz.Horiz[23];

            // Same divide-by-zero guard as for the S1a driving sum.
            if (rzz.SumForcesDrLRFD_S1b <= 0)
                rzz.SumForcesDrLRFD_S1b = 1.0;
            // Service

            rzz.SumForcesDrLRFD_Service = rzz.Horiz[9] * WallStructureRef.Factors.GdEh[4] +
                rzz.Horiz[10] * WallStructureRef.Factors.GdLl[4] + rzz.Horiz[25] * WallStructureRef.Factors.GdLl[4]
                + rzz.Horiz[11] * WallStructureRef.Factors.GdEs[4] + rzz.Horiz[18] * WallStructureRef.Factors.GdEv[4]
                + rzz.Horiz[19] * WallStructureRef.Factors.GdEv[4] + rzz.Horiz[21] * WallStructureRef.Factors.GdDc[4]
                + rzz.Horiz[22] + rzz.Horiz[23];

            // Counterpart of SumVLRFD_S1aSldng that takes every factor from index 0 and adds
            // Vert[7] and Vert[26].
            rzz.SumVLRFD_S1b = rzz.Vert[0] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[1] * WallStructureRef.Factors.GdDc[0]
              + rzz.Vert[2] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[5] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[6]
              * WallStructureRef.Factors.GdEv[0] + rzz.Vert[7] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[26] * WallStructureRef.Factors.GdLl[0]
              + rzz.Vert[8] * WallStructureRef.Factors.GdEs[0] + rzz.Vert[9] * WallStructureRef.Factors.GdEh[0] + rzz.Vert[10]
              * WallStructureRef.Factors.GdLl[0] + rzz.Vert[25] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[11] * WallStructureRef.Factors.GdEs[0]
              + rzz.Vert[19] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[20] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[21]
              * WallStructureRef.Factors.GdDc[0];

            // This guard for the service driving sum sits after SumVLRFD_S1b, but the order does
            // not matter because neither value depends on the other.
            if (rzz.SumForcesDrLRFD_Service <= 0)
                rzz.SumForcesDrLRFD_Service = 1.0;


            // Uses factor index 4 throughout, with the same component list as SumVLRFD_S1b.
            // CalcSlidingInWall and CalcSlidingAtBaseBlock read it for the service resistance.
            rzz.SumVLRFD_Service = rzz.Vert[0] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[1]
                * WallStructureRef.Factors.GdDc[4] + rzz.Vert[2] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[5] * WallStructureRef.Factors.GdEv[4]
                + rzz.Vert[6] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[7] * WallStructureRef.Factors.GdLl[4] + rzz.Vert[26] * WallStructureRef.Factors.GdLl[4]
                + rzz.Vert[8] * WallStructureRef.Factors.GdEs[4] + rzz.Vert[9] * WallStructureRef.Factors.GdEh[4] + rzz.Vert[10]
                * WallStructureRef.Factors.GdLl[4] + rzz.Vert[25] * WallStructureRef.Factors.GdLl[4] + rzz.Vert[11] * WallStructureRef.Factors.GdEs[4]
                + rzz.Vert[19] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[20] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[21] * WallStructureRef.Factors.GdDc[4];

            // Foundation-level sums are computed only when leveling-pad calculation is switched on
            // globally; otherwise their previous values stay in the results.
            if (GlobalVar.Calc_Levelpd)
            {
                // Same terms as SumVLRFD_S1aSldng, with the leveling-pad weight from
                // CalcLevelingPadLoadMinS1A added.
                rzz.SumVFndnLRFD_S1aSLDG = rzz.Vert[0] * WallStructureRef.Factors.GdEv[1] + rzz.Vert[1] * WallStructureRef.Factors.GdDc[1]
                   + rzz.Vert[2] * WallStructureRef.Factors.GdEv[1] + rzz.Vert[5] * WallStructureRef.Factors.GdEv[1] + rzz.Vert[6]
                   * WallStructureRef.Factors.GdEv[1] + rzz.Vert[8] * WallStructureRef.Factors.GdEs[1] + rzz.Vert[9] * WallStructureRef.Factors.GdEh[0]
                   + rzz.Vert[10] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[25] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[11] * WallStructureRef.Factors.GdEs[0]
                   + CalcLevelingPadLoadMinS1A() + rzz.Vert[19] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[20] * WallStructureRef.Factors.GdEv[0]
                   + rzz.Vert[21] * WallStructureRef.Factors.GdDc[1];

                // Here the hollow-block reduction multiplies Vert[0] whatever GetLoadFactor
                // returns, and every other component uses fixed indices.
                rzz.SumVFndnLRFD_S1AEcc = rzz.Vert[0] * Routines.Routines.GetReductionFactorForHollowBlock(WallStructureRef) *
                WallStructureRef.Factors.GdEv[1] + rzz.Vert[1] * WallStructureRef.Factors.GdDc[1] + rzz.Vert[2] *
                WallStructureRef.Factors.GdEv[1] + rzz.Vert[5] * WallStructureRef.Factors.GdEv[1] + rzz.Vert[6]
                * WallStructureRef.Factors.GdEv[1] + rzz.Vert[8] * WallStructureRef.Factors.GdEs[1] + rzz.Vert[9] * WallStructureRef.Factors.GdEh[0]
                + rzz.Vert[10] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[25] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[11] * WallStructureRef.Factors.GdEs[0]
                + CalcLevelingPadLoadMinS1A() + rzz.Vert[19] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[20] * WallStructureRef.Factors.GdEv[0]
                + rzz.Vert[21] * WallStructureRef.Factors.GdDc[1];

                // Adds the pad weight from CalcLevelingPadLoadMaxS1B to the same components as
                // SumVLRFD_S1b.
                rzz.SumVFndnLRFD_S1b = rzz.Vert[0] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[1] * WallStructureRef.Factors.GdDc[0]
                  + rzz.Vert[2] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[5] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[6]
                  * WallStructureRef.Factors.GdEv[0] + CalcLevelingPadLoadMaxS1B() + rzz.Vert[7] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[26] * WallStructureRef.Factors.GdLl[0]
                  + rzz.Vert[8] * WallStructureRef.Factors.GdEs[0] + rzz.Vert[9] * WallStructureRef.Factors.GdEh[0] + rzz.Vert[10]
                  * WallStructureRef.Factors.GdLl[0] + rzz.Vert[25] * WallStructureRef.Factors.GdLl[0] + rzz.Vert[11] * WallStructureRef.Factors.GdEs[0]
                  + rzz.Vert[19] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[20] * WallStructureRef.Factors.GdEv[0] + rzz.Vert[21]
                  * WallStructureRef.Factors.GdDc[0];

                // Service foundation sum: the same index-4 components as SumVLRFD_Service plus
                // CalcLevelingPadLoadService.
                rzz.SumVFndnLRFD_Service = rzz.Vert[0] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[1]
                    * WallStructureRef.Factors.GdDc[4] + rzz.Vert[2] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[5] * WallStructureRef.Factors.GdEv[4]
                    + rzz.Vert[6] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[7] * WallStructureRef.Factors.GdLl[4] + rzz.Vert[26] * WallStructureRef.Factors.GdLl[4]
                    + rzz.Vert[8] * WallStructureRef.Factors.GdEs[4] + rzz.Vert[9] * WallStructureRef.Factors.GdEh[4] + rzz.Vert[10]
                    * WallStructureRef.Factors.GdLl[4] + rzz.Vert[11] * WallStructureRef.Factors.GdEs[4] + CalcLevelingPadLoadService() + rzz.Vert[19] * WallStructureRef.Factors.GdEv[4]
                    + rzz.Vert[20] * WallStructureRef.Factors.GdEv[4] + rzz.Vert[21] * WallStructureRef.Factors.GdDc[4] + rzz.Vert[25] *
                     WallStructureRef.Factors.GdLl[4];


                // Foundation-level driving sum. Compared with SumForcesDrLRFD_S1a it leaves out
                // Horiz[18].
                rzz.SumForcesDrLRFD_S1aF = rzz.Horiz[9] * WallStructureRef.Factors.GdEh[0] +
                rzz.Horiz[10] * WallStructureRef.Factors.GdLl[0] + rzz.Horiz[25] * WallStructureRef.Factors.GdLl[0]
                + rzz.Horiz[11] * WallStructureRef.Factors.GdEs[0] + rzz.Horiz[19] * WallStructureRef.Factors.GdEv[0]
                + rzz.Horiz[21] * WallStructureRef.Factors.GdDc[1] + rzz.Horiz[22] + rzz.Horiz[23];

                // Same guard against a zero or negative denominator.
                if (rzz.SumForcesDrLRFD_S1aF <= 0)
                    rzz.SumForcesDrLRFD_S1aF = 1.0;
                // Like SumForcesDrLRFD_S1aF, but with GdDc[0] on Horiz[21].
                rzz.SumForcesDrLRFD_S1bF = rzz.Horiz[9] * WallStructureRef.Factors.GdEh[0] +
                rzz.Horiz[10] * WallStructureRef.Factors.GdLl[0] + rzz.Horiz[25] * WallStructureRef.Factors.GdLl[0]
                + rzz.Horiz[11] * WallStructureRef.Factors.GdEs[0] + rzz.Horiz[19] * WallStructureRef.Factors.GdEv[0]
                + rzz.Horiz[21] * WallStructureRef.Factors.GdDc[0] + rzz.Horiz[22] + rzz.Horiz[23];

                // The service foundation driving sum that follows gets no such guard, so it can
                // stay zero.
                if (rzz.SumForcesDrLRFD_S1bF <= 0)
                    rzz.SumForcesDrLRFD_S1bF = 1.0;
                // Service

                rzz.SumForcesDrLRFD_ServiceF = rzz.Horiz[9] * WallStructureRef.Factors.GdEh[4] +
                    rzz.Horiz[10] * WallStructureRef.Factors.GdLl[4] + rzz.Horiz[25] * WallStructureRef.Factors.GdLl[4]
                    + rzz.Horiz[11] * WallStructureRef.Factors.GdEs[4] + rzz.Horiz[19] * WallStructureRef.Factors.GdEv[4]
                    + rzz.Horiz[21] * WallStructureRef.Factors.GdDc[4] + rzz.Horiz[22] + rzz.Horiz[23];

            }



        }
        #endregion
        /// <summary>
        /// Returns the factored leveling-pad weight, Vert[18], for the foundation S1b sum. It reads
        /// the pad type from Section.WallStructure rather than from WallStructureRef.
        /// </summary>
        private double CalcLevelingPadLoadMaxS1B()
        {
            double fac;

            // A concrete pad is factored with the GdDc array. Any other pad type uses GdEv.
            if (this.Section.WallStructure.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                fac = WallStructureRef.ResultData.Vert[18] * WallStructureRef.Factors.GdDc[0];
            }
            else
            {
                fac = WallStructureRef.ResultData.Vert[18] * WallStructureRef.Factors.GdEv[0];
            }

            return fac;
        }
        /// <summary>
        /// Runs the sliding checks in a fixed order and returns false if any check fails. Every
        /// check still runs, and writes its factors of safety, except the leveling-pad base check,
        /// which is skipped once an earlier check has failed.
        /// </summary>
        public override bool CalcSliding()
        {
            #region Feb 14 for supporting method 

            // Starts true; each failed check sets it to false and nothing sets it back.
            bool retVal = true;

            // GT compares the two heights. When the wall is taller than its design height, sliding
            // is checked inside the wall; otherwise it is checked at the base block.
            if (Routines.Routines.GT(WallStructureRef.Geometry.Ht, WallStructureRef.Geometry.DesignHt))
            {
                // Sliding assumes soil above levelin pad
                // Sliding is in the wall as we got a "key"
                if (!CalcSlidingInWall())
                    retVal = false;
            }
            else
            {
                // No "key" or otherwise block will not design above levelling pad.
                // Sliding is a the base of the block or foundation, 
                // whichever is smaller
                if (!CalcSlidingAtBaseBlock())
                    retVal = false;

            }

            // The nested ifs require the pad calculation to be on, and either a concrete pad or
            // the sliding-on-foundation preference. Because of && short-circuiting,
            // CalcSlidingAtBaseOfLevelingPad is called only while retVal is still true.
            if (GlobalVar.Calc_Levelpd)
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete || GlobalVar.Preferences.SlidingOnFoundation)
                if (retVal == true && !CalcSlidingAtBaseOfLevelingPad())
                    retVal = false;


            // Seismic checks run whatever the static result, so their values are written even when
            // a static check has already failed.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                if (!CalcSlidingForSeismic())
                    retVal = false;
            }

            return retVal;

            #endregion
        }
        /// <summary>
        /// Checks sliding between block courses. Resistance is 0.6 times the factored normal force
        /// plus the top row's inter-unit shear capacity, scaled by a resistance factor, minus
        /// Horiz[23]. Passes when the ratio to the driving force is strictly above 1.
        /// </summary>
        public override bool CalcSlidingInWall()
        {
            Results rz = Routines.Routines.GetResultsData(WallStructureRef);


            bool retVal = true;

            // Shear capacity is taken from the last row in WallRows.
            double reinf_capacity = WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count -
                1].Intercept_M;
            // For the vendor that CheckName matches, the per-unit capacity is multiplied by the
            // number of blocks in that row.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
            {
                reinf_capacity = this.WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Intercept_M * this.WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Blocks.Count;
            }
            // This preference removes the shear-key contribution, leaving friction alone.
            if (GlobalVar.Preferences.IgnoreInterUnitShear)
                reinf_capacity = 0;

            // Example: SumVLRFD_S1aSldng 1000, capacity 200 and RfGsl[0] 1.0 give (600 + 200) ×
            // 1.0 = 800. Subtracting Horiz[23] = 50 leaves 750; against a driving force of 500 the
            // ratio is 1.5, which passes.
            rz.SumForcesReLRFD_S1a = (rz.SumVLRFD_S1aSldng * 0.6 + reinf_capacity) * WallStructureRef.Factors.RfGsl[0];
            // The service resistance uses RfGsl[2] and is stored but not used in the pass/fail
            // test here.
            rz.SumForcesReLRFD_Service = (rz.SumVLRFD_Service * 0.6 + reinf_capacity) * WallStructureRef.Factors.RfGsl[2];

            rz.SumForcesReLRFD_S1a -= rz.Horiz[23];
            // Possible because SumForcesStatic forces the denominator to be at least 1.0.
            WallStructureRef.OFoS.Sliding = rz.SumForcesReLRFD_S1a / rz.SumForcesDrLRFD_S1a;

            rz.SumForcesReLRFD_Service -= rz.Horiz[23];

            // Only the S1a ratio decides the static result, with a strict > 1.
            retVal = rz.SumForcesReLRFD_S1a / rz.SumForcesDrLRFD_S1a > 1 ? true : false;

            // Seismic resistances drop the resistance factor (× 1) but keep the same 0.6 friction
            // and shear capacity.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                rz.SumForcesReSLRFD_S1a = (rz.SumVsLRFD_S1a * 0.6 + reinf_capacity) * 1;
                rz.SumForcesReSLRFD_Service = (rz.SumVsLRFD_Service * 0.6 + reinf_capacity) * 1;

                rz.SumForcesReSLRFD_S1a -= rz.Horiz[23];

                rz.SumForcesReSLRFD_Service -= rz.Horiz[23];

                // Reads the Pae and Pir seismic sums already in the results. Within CalcSliding
                // this method runs before CalcSlidingForSeismic, which writes those fields, so the
                // values come from an earlier computation. A stored Pae resistance of zero or less
                // skips the check.
                if (rz.SumForcesReS_Pae_LRFD_S1a > 0)
                {
                    // spae and spir are the seismic resistance-to-driving ratios for the two cases
                    // Pae and Pir. Both are divided by stored driving sums that get no guard here.
                    double spae = rz.SumForcesReS_Pae_LRFD_S1a / rz.SumForcesDrS_Pae_LRFD_S1a;
                    double spir = rz.SumForcesReS_Pir_LRFD_S1a / rz.SumForcesDrS_Pir_LRFD_S1a;

                    // Either seismic ratio below 1.0 fails the check, even if the static ratio
                    // passed.
                    if (Math.Min(spae, spir) < 1.0)
                    {
                        retVal = false;
                    }

                }
                // Writes the same static ratio as before; the seismic ratios are not stored here.
                WallStructureRef.OFoS.Sliding = rz.SumForcesReLRFD_S1a / rz.SumForcesDrLRFD_S1a;

            }
            return retVal;
        }


        /// <summary>
        /// Checks sliding at the bottom of the lowest block. The friction model depends on pad
        /// type, pad thickness and whether the bottom row is hollow. Passive resistance can be
        /// added, and the check passes when the ratio rounded to two decimals is at least 1.0. The
        /// result goes into both SlidingBase and Sliding.
        /// </summary>
        public override bool CalcSlidingAtBaseBlock()
        {
            bool retVal = true;
            Results rz = Routines.Routines.GetResultsData(WallStructureRef);
            // The earth-pressure object is used only for passive resistance when the PassiveDepth
            // preference is on.
            EarthPressure Ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            // These defaults give a plain friction coefficient of 0.6 with no friction angle or
            // cohesion; a gravel pad, or a pad no thicker than 0.25 ft, takes a friction angle below.
            double fricCoef = 0.6;
            double phiBase = 0;
            double cohBase = 0;
            double resistFactor = 1.0;

            // Gravel pads switch to a friction angle: the pad soil's Phi with a 0.8 reduction
            // factor. fricCoef becomes 1.0, but it is not used further down the gravel branch.
            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
            {
                fricCoef = 1.0;
                phiBase = WallStructureRef.LevelingPadSoil.Phi;
                cohBase = 0;
                resistFactor = 0.8;
            }

            // For a pad of any type no thicker than 0.25 ft (converted to metres), the foundation
            // soil's friction angle is used instead of the pad's.
            if (WallStructureRef.Geometry.LpThickness <= Util.ft_mt(0.25))
                phiBase = WallStructureRef.FoundationSoil.Phi;

            // A hollow bottom row splits the normal force: the infill share, Vert[0] times
            // GdEv[1], slides on soil, while the rest uses the base friction.
            if (WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].HollowUnit)
            {
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
                {
                    // For a concrete pad with hollow units, the angle is set to atan(0.6), so the
                    // Tan below returns the same 0.6 coefficient used for solid units. Math.Atan
                    // returns radians, consistent with Math.Tan being applied to Phi values.
                    phiBase = Math.Atan(fricCoef);
                    cohBase = 0;
                    resistFactor = 1.0;
                }

                // Example: SumVLRFD_S1aSldng 1000 with an infill term of 300 leaves 700 for the
                // wall share.
                double wallLoad = rz.SumVLRFD_S1aSldng - rz.Vert[0] * WallStructureRef.Factors.GdEv[1];
                double infillLoad = rz.Vert[0] * WallStructureRef.Factors.GdEv[1];
                // Infill slides at the weaker of the pad-soil and infill friction angles.
                double infillResist = infillLoad * Math.Tan(Math.Min(WallStructureRef.LevelingPadSoil.Phi, WallStructureRef.InFillSoil.Phi));
                // Example: resistFactor 1.0, wallLoad 700, tan(phiBase) 0.6 and cohBase 0 give
                // 420. Added to the infill resistance, this is then scaled by RfGsl below.
                double wallResist = resistFactor * wallLoad * Math.Tan(phiBase) + cohBase;

                rz.SumForcesReLRFD_S1a = (infillResist + wallResist) * WallStructureRef.Factors.RfGsl[0];
                rz.SumForcesReLRFD_Service = (infillResist + wallResist) * WallStructureRef.Factors.RfGsl[2];
            }
            else if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel || WallStructureRef.Geometry.LpThickness <= Util.ft_mt(0.25))
            {
                // Solid units on gravel, or on a thin pad, use V·tan(phi) with no cohesion, since
                // cohBase is always 0 here.
                rz.SumForcesReLRFD_S1a = (resistFactor * rz.SumVLRFD_S1aSldng * Math.Tan(phiBase) + cohBase) * WallStructureRef.Factors.RfGsl[0];
                rz.SumForcesReLRFD_Service = (resistFactor * rz.SumVLRFD_Service * Math.Tan(phiBase) + cohBase) * WallStructureRef.Factors.RfGsl[2];
            }
            else
            {
                // A thick non-gravel pad under solid units uses the plain coefficient: 0.6 × V ×
                // RfGsl.
                rz.SumForcesReLRFD_S1a = resistFactor * rz.SumVLRFD_S1aSldng * fricCoef * WallStructureRef.Factors.RfGsl[0];
                rz.SumForcesReLRFD_Service = resistFactor * rz.SumVLRFD_Service * fricCoef * WallStructureRef.Factors.RfGsl[2];
            }

            // V * Tan(fi2) + Pp
            rz.SumForcesReLRFD_S1a -= rz.Horiz[23];
            // Horiz[23] is subtracted from both resistances before any passive term is added.
            rz.SumForcesReLRFD_Service -= rz.Horiz[23];

            // Passive resistance in front of the wall is added with its own factors, RfPs[0] and
            // RfPs[2].
            if (GlobalVar.Preferences.PassiveDepth)
            {
                rz.SumForcesReLRFD_S1a += Ep.CalcPpWall(WallStructureRef, false) * WallStructureRef.Factors.RfPs[0];
                rz.SumForcesReLRFD_Service += Ep.CalcPpWall(WallStructureRef, false) * WallStructureRef.Factors.RfPs[2];
            }

            // The denominator was forced to at least 1.0 in SumForcesStatic, so this division
            // cannot be by zero.
            this.WallStructureRef.OFoS.SlidingBase = rz.SumForcesReLRFD_S1a / rz.SumForcesDrLRFD_S1a;
            this.WallStructureRef.OFoS.Sliding = this.WallStructureRef.OFoS.SlidingBase;
            // Rounding to two decimals means a ratio of 0.996 counts as 1.00 and passes.
            retVal = Math.Round(this.WallStructureRef.OFoS.SlidingBase, 2) >= 1.0;

            return retVal;
        }

        /// <summary>
        /// Computes sliding under the pad at the foundation soil. Resistance is the wall's vertical
        /// load plus the pad weight, times tan of the foundation Phi, plus FPp. The driving force
        /// is the sum of the leveling-pad earth-pressure components. LRFD sections pass at a ratio
        /// of 1.0; other methods compare against IFoS.Sliding.
        /// </summary>
        public virtual bool CalcSlidingAtFoundation()
        {

            double C1, R;
            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                // The concrete pad's width is the bottom row length plus the front and rear pad
                // widths. Example: SumV1 1000 plus a pad weight of 200, times tan(phi) 0.5, plus
                // FPp 100, gives 700.
                C1 = (WallStructureRef.ResultData.SumV1 + (WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Length + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear) * WallStructureRef.Geometry.LpThickness * WallStructureRef.LevelingPadSoil.Gamma) * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.ExternalEP.FPp;
                R = WallStructureRef.ExternalEP_lvlpad.FPa + WallStructureRef.ExternalEP_lvlpad.FPqLL + WallStructureRef.ExternalEP_lvlpad.FPqLL2 + WallStructureRef.ExternalEP_lvlpad.FPaSUniform + WallStructureRef.ExternalEP_lvlpad.FPqDL;
            }
            else
            {
                // For other pads, the width is the row length plus half the pad thickness.
                C1 = (WallStructureRef.ResultData.SumV1 + (WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Length + WallStructureRef.Geometry.LpThickness / 2.0) * WallStructureRef.Geometry.LpThickness * WallStructureRef.LevelingPadSoil.Gamma) * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.ExternalEP.FPp;
                R = WallStructureRef.ExternalEP_lvlpad.FPa + WallStructureRef.ExternalEP_lvlpad.FPqLL + WallStructureRef.ExternalEP_lvlpad.FPqLL2 + WallStructureRef.ExternalEP_lvlpad.FPaSUniform + WallStructureRef.ExternalEP_lvlpad.FPqDL;
            }
            // No guard on R: a driving sum of zero makes the ratio infinite or NaN.
            WallStructureRef.OFoS.SlidingFndn = C1 / R;
            // Example: C1 700 over R 350 gives 2.0, which passes the LRFD test at 1.0.
            if (Routines.Routines.IsLRFDMethod(base.Section))
                return WallStructureRef.OFoS.SlidingFndn >= 1.0;
            else
                return WallStructureRef.OFoS.SlidingFndn >= WallStructureRef.IFoS.Sliding;

        }

        /// <summary>
        /// CalcSlidingForSeismic - Sliding FoS for seismic event 
        /// </summary>
        /// <returns></returns>
        public override bool CalcSlidingForSeismic()
        {
            bool retVal = true;

            // The block-over-block check always runs first, and each check's failure is recorded
            // independently.
            if (CalcSlidingForSeismicBlockBlock() == false)
            {
                retVal = false;
            }

            // Pad and foundation seismic checks run only when the wall height equals the design
            // height, the same case in which CalcSliding checks sliding at the base block. When
            // they run, the pad check overwrites the Pae and Pir resistances and ratios written by
            // the block-over-block check.
            if (Routines.Routines.EQ(WallStructureRef.Geometry.Ht, WallStructureRef.Geometry.DesignHt))
            {
                if (CalcSlidingForSeismicBlockLevelingPad() == false)
                {
                    retVal = false;
                }

                if (CalcSlidingForSeismicFoundation() == false)
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// CalcSlidingForSeismicBlockLevelingPad - 
        /// Calculate the sliding factor of safety for seismic event (blockleveling pad) 
        /// </summary>
        /// <returns></returns>
        public override bool CalcSlidingForSeismicBlockLevelingPad()
        {
            // Starts false but is always assigned from the ratio test at the end.
            bool retVal = false;
            double fric = 0;
            double C1 = 0;

                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
                {
                    // For gravel, the stored angle is chosen so that Tan(fric) equals
                    // 0.8·tan(Phi). Example: tan(Phi) = 0.7 gives an effective coefficient of
                    // 0.56.
                    fric = Math.Atan(0.8 * Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                    C1 = 0;
                }
                else
                {
                    // Other pads use a plain coefficient: Tan(atan(0.6)) = 0.6. C1 is zero on both
                    // branches, so the cohesion term below adds nothing.
                    fric = Math.Atan(0.6);
                    C1 = 0;
                }

            // Factored by RfGsl[1], unlike the static checks, which use indices 0 and 2.
            WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a = (WallStructureRef.ResultData.SumVsLRFD_Pae_S1aSldg * Math.Tan(fric) + C1
                      * WallStructureRef.GeoPts.BottomBack.X) * WallStructureRef.Factors.RfGsl[1];

            WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a -= WallStructureRef.ResultData.Horiz[23];

            WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a = (WallStructureRef.ResultData.SumVsLRFD_Pir_S1aSldg * Math.Tan(fric) + C1
                * WallStructureRef.GeoPts.BottomBack.X) * WallStructureRef.Factors.RfGsl[1];

            WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a -= WallStructureRef.ResultData.Horiz[23];

            // The foundation resistance uses the foundation soil's Phi and cohesion spread over
            // BottomBack.X, and is then reduced by Horiz[23] and raised by passive pressure.
            WallStructureRef.ResultData.SumForcesReSFndn_Pae_LRFD_S1a = (WallStructureRef.ResultData.SumVsFndnLRFD_Pae_S1aSldg * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh
                * WallStructureRef.GeoPts.BottomBack.X) * WallStructureRef.Factors.RfGsl[1];

            WallStructureRef.ResultData.SumForcesReSFndn_Pae_LRFD_S1a -= WallStructureRef.ResultData.Horiz[23];

            WallStructureRef.ResultData.SumForcesReSFndn_Pae_LRFD_S1a += WallStructureRef.ExternalEP.CalcPp(WallStructureRef) *
                WallStructureRef.Factors.RfPs[1];

            // The Pae wall ratio is taken before any passive term is added to the wall resistance.
            // The Pir wall resistance does receive CalcPpWall further down.
            WallStructureRef.seisOFoS.SlidingPae = WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a;
            // The foundation Pae ratio governs with whichever plane, pad or foundation, resists
            // less.
            WallStructureRef.seisOFoS.SlidingPaeFndn = Math.Min(WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a, WallStructureRef.ResultData.SumForcesReSFndn_Pae_LRFD_S1a) / WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a;
            WallStructureRef.ResultData.SumForcesReSFndn_Pir_LRFD_S1a = (WallStructureRef.ResultData.SumVsFndnLRFD_Pir_S1aSldg * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X) * WallStructureRef.Factors.RfGsl[1];

            WallStructureRef.ResultData.SumForcesReSFndn_Pir_LRFD_S1a -= WallStructureRef.ResultData.Horiz[23];

            // Passive pressure on the wall is added to the Pir case only, then copied into
            // ResultData_LvlPd together with the foundation value.
            WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a += WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) *
                WallStructureRef.Factors.RfPs[1];
            WallStructureRef.ResultData_LvlPd.SumForcesReS_Pir_LRFD_S1a = WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a;

            WallStructureRef.ResultData.SumForcesReSFndn_Pir_LRFD_S1a += WallStructureRef.ExternalEP.CalcPp(WallStructureRef) *
                WallStructureRef.Factors.RfPs[1];
            WallStructureRef.ResultData_LvlPd.SumForcesReSFndn_Pir_LRFD_S1a = WallStructureRef.ResultData.SumForcesReSFndn_Pir_LRFD_S1a;

            WallStructureRef.seisOFoS.SlidingPir = WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a;
            WallStructureRef.seisOFoS.SlidingPirFndn = Math.Min(WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a, WallStructureRef.ResultData.SumForcesReSFndn_Pir_LRFD_S1a) / WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a;
            // The overall seismic foundation result is the worse of the two cases.
            WallStructureRef.seisOFoS.SlidingFndn = Math.Min(WallStructureRef.seisOFoS.SlidingPaeFndn, WallStructureRef.seisOFoS.SlidingPirFndn);
            // Example: a Pae ratio of 1.20 and a Pir ratio of 0.994 give min 0.994, which rounds
            // to 0.99 and fails.
            retVal = Math.Round(WallStructureRef.seisOFoS.SlidingFndn, 2) >= 1 ? true : false;

            return retVal;
        }

        /// <summary>
        /// CalcSlidingForSeismicBlockBlock - Sliding FoS for seismic event (Block over Block)
        /// </summary>
        /// <returns></returns>

        public override bool CalcSlidingForSeismicBlockBlock()
        {
            base.CalcSlidingForSeismicBlockBlock();
            bool retVal = true;
            // Gives a friction coefficient of exactly 0.6 through Tan below.
            double fric = Math.Atan(0.6);
            double C1;
            // As in CalcSlidingInWall, the vendor match multiplies the last row's shear capacity
            // by its block count. Unlike CalcSlidingInWall, there is no IgnoreInterUnitShear check
            // here.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
            {
                C1 = this.WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Intercept_M * this.WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Blocks.Count;
            }
            else
            {
                C1 = WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Intercept_M;
            }

            // No resistance factor (× 1) and no Horiz[23] deduction, unlike the leveling-pad
            // version.
            WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a = (WallStructureRef.ResultData.SumVsLRFD_Pae_S1aSldg * Math.Tan(fric) + C1) * 1;

            WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a = (WallStructureRef.ResultData.SumVsLRFD_Pir_S1aSldg * Math.Tan(fric) + C1) * 1;

            // Both cases receive the same passive term, CalcPp times RfPs[1].
            WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a += WallStructureRef.ExternalEP.CalcPp(WallStructureRef) * WallStructureRef.Factors.RfPs[1];
            WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a += WallStructureRef.ExternalEP.CalcPp(WallStructureRef) * WallStructureRef.Factors.RfPs[1];
            WallStructureRef.seisOFoS.SlidingPae = WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a;
            WallStructureRef.seisOFoS.SlidingPir = WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a;
            // Example: Pae 1.05 and Pir 0.98 round to 1.05 and 0.98; the second is below 1.0, so
            // the check fails.
            if ((Math.Round(WallStructureRef.seisOFoS.SlidingPae, 2) < 1.0 || Math.Round(WallStructureRef.seisOFoS.SlidingPir, 2) < 1.0))
            {
                retVal = false;
            }

            return retVal;

        }
    }
}
