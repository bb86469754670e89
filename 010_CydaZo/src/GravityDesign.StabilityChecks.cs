/*
 * Runs the external stability checks for a retaining wall built from rows of blocks on a leveling
 * pad: overturning, sliding at several planes, eccentricity and bearing, each under static loads
 * and, when seismic is on, seismic loads. Every check reads the Results object that GetResultsData
 * returns for WallStructureRef and forms a ratio of resisting to driving quantities. It writes
 * that ratio to OFoS or seisOFoS, compares it with the required factor in IFoS or seisIFoS, and
 * returns false when the requirement is not met. The checks expect the force and moment sums to be
 * in the Results already, and CalcBaseReactions rebuilds them at design height. CalcBearing reads
 * OFoS.Eccentricity, so an eccentricity check must run before it. Several checks also write
 * intermediate sums back into the shared Results, so a later check can see values an earlier one
 * left there.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using CydaZo;
using CydaZo.Routines;
using static CydaZo.Routines.Routines;
using System.Data.Common;
using System.Runtime.Remoting.Channels;


namespace CydaZo
{
    public partial class GravityDesign : WallDesign
    {
        /// <summary>
        /// Computes the static overturning ratio as resisting over driving moment and, when seismic
        /// is on, the seismic ratio, then decides pass or fail. Both ratios are capped at 100, and
        /// a driving moment of zero or less yields 100. Example: SumMomRe 250 and SumMomDr 100 give
        /// 2.5, which passes a required 1.5. With seismic off, only walls with more than one row
        /// are judged against a limit.
        /// </summary>
        public virtual bool CalcOverturning()
        {
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            double ot = 0.0;

            if (results.SumMomDr > 0.0)
            {
                if (GlobalVar.Gravity)
                {
                    ot = Math.Abs(results.SumMomRe / results.SumMomDr);
                    if (ot > 100.0) ot = 100.0;
                }
                else
                {
                    if (results.SumMomDr > 0.0)
                    {
                        ot = Math.Abs(results.SumMomRe / results.SumMomDr);
                        if (ot > 100.0) ot = 100.0;
                    }

                }
            }
            else
            {
                // No positive driving moment, so the ratio takes the cap value 100.
                ot = 100;
            }

            // Gravity mode stores the ratio under both the Gr_ field and the plain field;
            // otherwise only the plain field is set.
            if (GlobalVar.Gravity)
            {
                WallStructureRef.OFoS.Gr_Overturning = ot;
                WallStructureRef.OFoS.Overturning = ot;
            }
            else
            {
                WallStructureRef.OFoS.Overturning = ot;
            }
            #region Seismic
            var sot = 0.0;
            if (WallStructureRef.Seismic.SeismicOn)
            {
                if (results.SumMomDrS > 0.0)
                {
                    sot = Math.Abs(results.SumMomReS / results.SumMomDrS);

                    if (sot > 100.0) sot = 100.0;
                }
                else
                {
                    sot = 100;
                }

                results.ResistingMomentS = results.SumMomReS;
                results.DrivingMomentS = results.SumMomDrS;

                if (GlobalVar.Gravity)
                {
                    WallStructureRef.seisOFoS.Gr_Overturning = sot;
                    WallStructureRef.seisOFoS.Overturning = sot;

                    // Outside NCMA_09_3rd_Ed, a bottom-back Y above 0.1 selects the _Internal
                    // limits. The seismic ratio is rounded to two decimals and must reach its
                    // limit, while the unrounded static ratio must strictly exceed its limit, so a
                    // static ratio exactly equal to the limit fails here.
                    if (Section.DesignMethod != TDesignMethod.NCMA_09_3rd_Ed)
                    {
                        if (WallStructureRef.GeoPts.BottomBack.Y > 0.1)
                        {
                            if (Math.Round(sot, 2) >= WallStructureRef.seisIFoS.Gr_Overturning_Internal && ot > WallStructureRef.IFoS.Gr_Overturning_Internal)
                            { return true; }
                            else { return false; }
                        }
                        else
                        {
                            if (Math.Round(sot, 2) >= WallStructureRef.seisIFoS.Gr_Overturning && ot > WallStructureRef.IFoS.Gr_Overturning)
                            { return true; }
                            else { return false; }
                        }
                    }
                    else
                    {
                        if (Math.Round(sot, 2) >= WallStructureRef.seisIFoS.Gr_Overturning && ot > WallStructureRef.IFoS.Gr_Overturning)
                        { return true; }
                        else { return false; }
                    }
                }
                else
                {
                    // Outside gravity mode, the stored seismic ratio is rounded to two decimals
                    // and both ratios are rounded before comparison. The static ratio must still
                    // be strictly greater than its limit.
                    WallStructureRef.seisOFoS.Overturning = Math.Round(sot, 2);
                    if (Math.Round(sot, 2) >= WallStructureRef.seisIFoS.Overturning && Math.Round(ot, 2) > WallStructureRef.IFoS.Overturning)
                    { return true; }
                    else { return false; }
                }
            }
            #endregion
            else if (WallStructureRef.WallRows.Count > 1)
            {
                // Without seismic, gravity mode uses the same BottomBack.Y > 0.1 switch between
                // the _Internal and plain limits, and a rounded ratio equal to the limit passes.
                if (GlobalVar.Gravity)
                {
                    if (WallStructureRef.GeoPts.BottomBack.Y > 0.1)
                    {
                        if (Math.Round(ot, 2) >= WallStructureRef.IFoS.Gr_Overturning_Internal)
                        { return true; }
                        else { return false; }
                    }
                    else
                    {
                        if (Math.Round(ot, 2) >= WallStructureRef.IFoS.Gr_Overturning)
                        { return true; }
                        else { return false; }
                    }
                }
                else
                {
                    return Math.Round(ot, 2) >= WallStructureRef.IFoS.Overturning;
                }
            }

            // Reached only for a single-row wall with seismic off; the ratio has been stored but
            // no limit is applied.
            return true;
        }
        /// <summary>
        /// Returns the overturning ratio for the wall structure that level selects in
        /// Section.WallStructures. CalcMoments and SumMoments run first, then that structure's
        /// ResultData is read. A driving moment of zero or less gives 10, and unlike
        /// CalcOverturning there is no cap. The ratio is written to Gr_Overturning in both modes
        /// and returned from there.
        /// </summary>
        public virtual double CalcTripleOT(int level)
        {
            WallStructure wallStructure = Section.WallStructures[level];
            CalcMoments();
            SumMoments();
            double sot = 0.0;
            if (wallStructure.ResultData.SumMomDr > 0.0)
            {
                sot = Math.Abs(wallStructure.ResultData.SumMomRe / wallStructure.ResultData.SumMomDr);
            }
            else
            {
                sot = 10;
            }

            if (GlobalVar.Gravity)
            {
                wallStructure.OFoS.Gr_Overturning = sot;
            }
            else
            {
                wallStructure.OFoS.Gr_Overturning = sot;
            }
            return wallStructure.OFoS.Gr_Overturning;
        }

        /// <summary>
        /// Chooses which sliding checks apply and combines their results. Every selected check runs
        /// even after one fails, so all factors get stored, and the method returns false if any of
        /// them fails. When the LT test of DesignHt against Ht holds, sliding between blocks is
        /// checked; otherwise sliding at the base block is checked, plus the seismic leveling-pad
        /// check when seismic is on.
        /// </summary>
        public virtual bool CalcSliding()
        {
            bool blSl_gr = true;
            // Unless foundation sliding is enabled, OFoS.SlidingFndn is set to 100 up front. None
            // of the checks called from this method overwrite that field.
            if (!GlobalVar.Preferences.SlidingOnFoundation)
                WallStructureRef.OFoS.SlidingFndn = 100;
            if (LT(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
            {
                // With seismic on, CalcSlidingInWall folds the result of
                // CalcSlidingForSeismicBlockBlock into its own result, and the call below runs
                // that check again.
                if (!CalcSlidingInWall())
                    blSl_gr = false;
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    if (!CalcSlidingForSeismicBlockBlock())
                        blSl_gr = false;
                }
            }
            else
            {
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete || GlobalVar.Preferences.SlidingOnFoundation)
                {
                    if (!CalcSlidingAtBaseBlock())
                    {
                        blSl_gr = false;
                    }
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        if (!CalcSlidingForSeismicBlockLevelingPad())
                            blSl_gr = false;
                    }

                }
                else
                {
                    if (!CalcSlidingAtBaseBlock())
                        blSl_gr = false;
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        if (!CalcSlidingForSeismicBlockLevelingPad())
                            blSl_gr = false;
                    }
                }
            }
            return blSl_gr;
        }
        /// <summary>
        /// Static sliding between block rows. The friction coefficient 0.8 multiplies the vertical
        /// load directly, not through a tangent, and the last row's Intercept_M is added as a
        /// constant term. Example: SumV 100, back-soil weight 20 and intercept 5 give 80 × 0.8 + 5
        /// = 69; with SumForcesDr 40 the factor is 1.725. The method returns false when that factor
        /// is below IFoS.Sliding or when the seismic block check, run here if seismic is on, fails.
        /// </summary>
        public virtual bool CalcSlidingInWall()
        {
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool blCalcSlidingInWall = true;

            double phi = 0.8;
            double b;
            // When the vendor name check matches, the last row's intercept is multiplied by the
            // number of blocks in that row; otherwise the single intercept is used.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
            {
                b = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks.Count;
            }
            else
            {
                b = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            }


            // The two weights summed as the bottom back soil are left out of the vertical load
            // that resists sliding. Every sliding check here that computes a resistance removes
            // this same sum.
            double BotBackSoil = results.Weight[7] + results.Weight[26];
            results.SumVSliding = results.SumV - BotBackSoil;

            // For a hollow unit, a further 20% of Vert[0] is taken off the load. SumVSliding and
            // SumForcesReConcrete keep the values from before the intercept is added.
            if (WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks[0].HollowUnit)
            {
                results.SumVSliding = results.SumV - BotBackSoil - 0.2 * results.Vert[0];
                results.SumForcesReConcrete = results.SumVSliding * phi;
                results.SumForcesRe = results.SumForcesReConcrete + b;
            }
            else
            {
                results.SumForcesReConcrete = results.SumVSliding * phi;
                results.SumForcesRe = results.SumForcesReConcrete + b;
            }

            // The CalcPpWall term, called with false, is added only when the PassiveDepth
            // preference is on.
            if (GlobalVar.Preferences.PassiveDepth)
            {
                results.SumForcesRe += ep.CalcPpWall(WallStructureRef, false);
            }

            // Seepage is taken off the resistance rather than added to the drive. If SumForcesDr
            // is zero, the double division gives infinity (or NaN when the resistance is also
            // zero) rather than an exception, and infinity passes the limit test below.
            results.SumForcesRe -= results.Horiz[23];//Seepage
            WallStructureRef.OFoS.Sliding = (results.SumForcesRe / results.SumForcesDr);

            if (WallStructureRef.Seismic.SeismicOn)
            {
                blCalcSlidingInWall = CalcSlidingForSeismicBlockBlock();
            }

            if (blCalcSlidingInWall == false || WallStructureRef.OFoS.Sliding < WallStructureRef.IFoS.Sliding)
                blCalcSlidingInWall = false;

            return blCalcSlidingInWall;
        }

        /// <summary>
        /// At Base of Block calc. sliding at base of block.
        /// </summary>
        /// <returns>returns false when insufficient.</returns>
        public virtual bool CalcSlidingAtBaseBlock()
        {
            // Friction on the leveling pad. The friction angle de1 and the interaction coefficient
            // come from the tuple that GetLevelingPadInteractionCoefficient returns; its third
            // item is stored on LevelingPadSoil.InteractionCoef, and a tilt of 2 degrees or more
            // forces that coefficient to 1. The factor is written to both OFoS.SlidingBase and
            // OFoS.Sliding, and the check fails when it is below IFoS.Sliding.
            bool blSa_gr = true;

            double de1 = WallStructureRef.LevelingPadSoil.Phi;
            double interactionCoefLP = 0;

            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.25))
            {
                de1 = WallStructureRef.FoundationSoil.Phi;
            }
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            Tuple<double, double, double> ret = Routines.Routines.GetLevelingPadInteractionCoefficient(WallStructureRef);
            de1 = ret.Item1;
            interactionCoefLP = ret.Item2;
            WallStructureRef.LevelingPadSoil.InteractionCoef = ret.Item3;
            if (WallStructureRef.Geometry.Tilt >= Util.Radians(2))
            {
                WallStructureRef.LevelingPadSoil.InteractionCoef = 1;
            }

            // Hollow units split the load. Vert[0] is resisted at the smaller of the pad and
            // internal soil friction angles, and the rest at tan(de1) scaled by the coefficient.
            // Example with coefficient 1, tan(de1) 0.7, SumV 100, Vert[0] 10, back soil 20 and
            // smaller-angle tangent 0.6: (90 − 20) × 0.7 + 10 × 0.6 = 55.
            if (WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].HollowUnit)
            {
                double blockHeight = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks[0].Height_M;
                double sumv = results.SumV - results.Vert[0];
                double blockProtrussion = results.Vert[0];
                double bottomBackSoil = results.Weight[7] + results.Weight[26];

                // For hollow units the back soil is removed here, as in the solid branch.
                results.SumForcesRe = (sumv - bottomBackSoil)
                    * WallStructureRef.LevelingPadSoil.InteractionCoef
                    * Math.Tan(de1);

                results.SumForcesRe += blockProtrussion * Math.Tan(Math.Min(WallStructureRef.LevelingPadSoil.Phi, WallStructureRef.InternalSoil.Phi));
                results.SumForcesRe -= results.Horiz[23];
            }
            else
            {
                double bottomBackSoil = results.Weight[7] + results.Weight[26];
                // A gravel pad uses the coefficient times tan(de1). Any other pad type treats the
                // coefficient itself as the friction factor.
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
                    results.SumForcesRe = (results.SumV - bottomBackSoil)
                        * WallStructureRef.LevelingPadSoil.InteractionCoef
                        * Math.Tan(de1);

                else
                    results.SumForcesRe = (results.SumV - bottomBackSoil)
                        * WallStructureRef.LevelingPadSoil.InteractionCoef;


                results.SumForcesRe -= results.Horiz[23];
            }

            // The CalcPpWall term is added after the seepage deduction in both branches, and only
            // under the PassiveDepth preference.
            if (GlobalVar.Preferences.PassiveDepth)
            {
                results.SumForcesRe += ep.CalcPpWall(WallStructureRef, false);
            }

            WallStructureRef.OFoS.SlidingBase = results.SumForcesRe / results.SumForcesDr;
            //Put result in both OFoS and LvlPadOFoS
            WallStructureRef.OFoS.Sliding = WallStructureRef.OFoS.SlidingBase;

            if (WallStructureRef.OFoS.SlidingBase < WallStructureRef.IFoS.Sliding)
                blSa_gr = false;

            return blSa_gr;
        }

        /// <summary>
        /// Static sliding through the foundation soil under the pad: (SumV1 − back soil) ×
        /// tan(foundation phi), plus cohesion acting over BottomBack.X and the front and rear pad
        /// widths. Example: 80 × tan 30° = 46.2, plus cohesion 5 over 1.2 + 0.3 + 0.3 = 9, gives
        /// 55.2. No seepage term is subtracted here. The factor goes to OFoS.SlidingFndn and must
        /// strictly exceed IFoS.Sliding.
        /// </summary>
        public virtual bool CalcSlidingAtBaseOfLevelingPad()
        {
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            double coh;

            //check setting.
            if (GlobalVar.Preferences.NoCohesionOnSliding)

                coh = 0.0;
            else
                coh = WallStructureRef.FoundationSoil.Coh;

            double bottomBackSoil = results.Weight[7] + results.Weight[26];
            results.SumForcesRe1 = ((results.SumV1 - bottomBackSoil) * Math.Tan(WallStructureRef.FoundationSoil.Phi))
                                         + coh * (WallStructureRef.GeoPts.BottomBack.X
                                         + WallStructureRef.Geometry.LpWidthFront
                                         + WallStructureRef.Geometry.LpWidthRear);

            // Passive resistance needs the PassiveResistance preference. PassiveDepth then selects
            // CalcPpWall with true; otherwise SlidingOnFoundation selects CalcPp; with neither
            // set, no passive term is added.
            if (GlobalVar.Preferences.PassiveResistance)
            {
                if (GlobalVar.Preferences.PassiveDepth)
                {
                    results.SumForcesRe1 += ep.CalcPpWall(WallStructureRef, true);
                }
                else if (GlobalVar.Preferences.SlidingOnFoundation)
                {
                    results.SumForcesRe1 += ep.CalcPp(WallStructureRef);
                }
            }

            WallStructureRef.OFoS.SlidingFndn = results.SumForcesRe1 / results.SumForcesDr;
            return WallStructureRef.OFoS.SlidingFndn > WallStructureRef.IFoS.Sliding;
        }

        /// <summary>
        /// Returns only the block-on-block seismic result; the foundation check runs, but its
        /// boolean is not used. seisOFoS.SlidingFndn is then overwritten, replacing what the
        /// foundation check wrote. It is read from SumForcesReSFndn, which is set by
        /// CalcSlidingForSeismicBlockLevelingPad and not by either call here.
        /// </summary>
        public virtual bool CalcSlidingForSeismic()
        {

            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            bool b = false;

            bool c = CalcSlidingForSeismicBlockBlock();
            CalcSlidingForSeismicFoundation();

            // Pads thinner than Util.ft_mt(0.5), and concrete pads, get a computed foundation
            // factor; thicker non-concrete pads get 100.
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                WallStructureRef.seisOFoS.SlidingFndn = results.SumForcesReSFndn / results.SumForcesDrS;
            }
            else
            {
                //Set to Large Value
                WallStructureRef.seisOFoS.SlidingFndn = 100;
            }


            b = c;

            return b;
        }

        /// <summary>
        /// Seismic sliding on the leveling pad and through the foundation. The angle de2 makes
        /// tan(de2) equal tan(pad phi) for gravel tilted over 2 degrees, 0.8 × tan(pad phi) for
        /// other gravel, and 0.8 for any other pad; cohesion is zero on every path. Example: pad
        /// phi 34° gives tan 0.674, or 0.539 without tilt. The tilt test is strict, so exactly 2
        /// degrees takes the 0.8 path, whereas CalcSlidingAtBaseBlock sets the coefficient to 1 at
        /// 2 degrees. Pass needs seisOFoS.Sliding strictly above seisIFoS.Sliding, so the
        /// foundation value does not affect the result.
        /// </summary>
        public virtual bool CalcSlidingForSeismicBlockLevelingPad()
        {
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool b = false;
            double de2 = 0;
            double coh = 0;
            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
            {

                if (WallStructureRef.Geometry.Tilt > Util.Radians(2))
                {
                    de2 = Math.Atan(Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                    coh = 0;
                }
                else
                {
                    de2 = Math.Atan(0.8 * Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                    coh = 0;
                }
            }
            else
            {
                de2 = Math.Atan(0.8);
                coh = 0;
            }
            double bottomBackSoil = results.Weight[7] + results.Weight[26];

            //FHWA 2.0 uses a friction factor for the soil on soil.
            if (WallStructureRef.FoundationSoil.UseFrictionFactors)
            {
                // With friction factors, the factor multiplies the net load directly in place of
                // tan(de2).
                results.SumForcesReS = (results.SumVs - bottomBackSoil)
                    * WallStructureRef.FoundationSoil.FrictionFactors;

                results.SumForcesReS += results.Horiz[24]; // results.Horiz[24] Gives a poistive number when water behind
                results.SumForcesReS -= results.Horiz[23];//Seepage
            }
            else
            {

                results.SumForcesReS = (results.SumVs - bottomBackSoil)
                    * Math.Tan(de2)
                    + coh * WallStructureRef.GeoPts.BottomBack.X;

                results.SumForcesReS += results.Horiz[24]; // results.Horiz[24] Gives a poistive number when water behind
                results.SumForcesReS -= results.Horiz[23];//Seepage
            }

            // Foundation resistance uses the full foundation friction angle and cohesion over
            // BottomBack.X only. It then adds the same two water terms and the CalcPp passive
            // term.
            results.SumForcesReSFndn = (results.SumVs1 - bottomBackSoil)
                    * Math.Tan(WallStructureRef.FoundationSoil.Phi)
                    + (WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X);

            results.SumForcesReSFndn += results.Horiz[24]; // results.Horiz[24] Gives a poistive number when water behind
            results.SumForcesReSFndn -= results.Horiz[23];//Seepage
            results.SumForcesReSFndn += ep.CalcPp(WallStructureRef);

            WallStructureRef.seisOFoS.SlidingBase = results.SumForcesReS / results.SumForcesDrS;
            //Put result in both OFoS and LvlPadOFoS
            WallStructureRef.seisOFoS.Sliding = WallStructureRef.seisOFoS.SlidingBase;

            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                // For thin or concrete pads, the foundation factor takes the smaller of the pad
                // and foundation resistances over the seismic drive.
                WallStructureRef.seisOFoS.SlidingFndn = Math.Min(results.SumForcesReS, results.SumForcesReSFndn) / results.SumForcesDrS;
            }
            else
            {
                //Set to Large Value
                WallStructureRef.seisOFoS.SlidingFndn = 100;
            }



            // The foundation resistance is rebuilt without the CalcPp term and SlidingFndn is
            // recomputed. The values left in SumForcesReSFndn and seisOFoS.SlidingFndn therefore
            // exclude that passive term.
            results.SumForcesReSFndn = (results.SumVs1 - bottomBackSoil)
                    * Math.Tan(WallStructureRef.FoundationSoil.Phi)
                    + (WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X);

            results.SumForcesReSFndn += results.Horiz[24]; // results.Horiz[24] Gives a poistive number when water behind
            results.SumForcesReSFndn -= results.Horiz[23];//Seepage

            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                WallStructureRef.seisOFoS.SlidingFndn = Math.Min(results.SumForcesReS, results.SumForcesReSFndn) / results.SumForcesDrS;
            }
            else
            {
                //Set to Large Value
                WallStructureRef.seisOFoS.SlidingFndn = 100;
            }


            b = WallStructureRef.seisOFoS.Sliding > WallStructureRef.seisIFoS.Sliding;
            return b;
        }
        /// <summary>
        /// Seismic sliding between blocks: (SumVs − back soil) × tan(de2) + intercept +
        /// CalcPpWall(false), over SumForcesDrS. The passive term is always added here, and no
        /// water or seepage terms appear. Example: net load 80, tan 0.6 = 0.684 and intercept 5
        /// give 59.7; with a drive of 35 the factor is 1.71. The factor is stored in
        /// seisOFoS.Sliding and must strictly exceed seisIFoS.Sliding.
        /// </summary>
        public virtual bool CalcSlidingForSeismicBlockBlock()
        {
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool b = false;

            // de2 is used as an angle in radians. It stays 0.6 unless the vendor's stacking method
            // is SRW, in which case the last row's Slope is used.
            double de2 = 0.6;
            if (GlobalVar.BlockVendor.BlockType.StackMethod == TStackMethod.SRW)
                de2 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Slope;

            double b4;
            // Same intercept rule as CalcSlidingInWall: the intercept is multiplied by the row's
            // block count only when the vendor name check matches.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
            {
                b4 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks.Count;
            }
            else
            {
                b4 = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            }
            double bottomBackSoil = results.Weight[7] + results.Weight[26];
            results.SumForcesReS = (results.SumVs - bottomBackSoil) * Math.Tan(de2) + b4; // Soil to Block
            results.SumForcesReS += ep.CalcPpWall(WallStructureRef, false);

            WallStructureRef.seisOFoS.Sliding = results.SumForcesReS / results.SumForcesDrS;

            b = WallStructureRef.seisOFoS.Sliding > WallStructureRef.seisIFoS.Sliding;
            return b;
        }

        /// <summary>
        /// Seismic sliding through the foundation. With a leveling pad (per GetCalcLevelingPad), it
        /// works on ResultData_LvlPd but still takes the back-soil weight from the main results.
        /// That path divides by the pad data's SumForcesDr; the other path uses the main results,
        /// cohesion over the base plus both pad widths, and SumForcesDrS. Pass needs
        /// seisOFoS.SlidingFndn to reach seisIFoS.SlidingFndn, equality included.
        /// </summary>
        public virtual bool CalcSlidingForSeismicFoundation()
        {
            bool b = false;
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            double de1;
            double bottomBackSoil = results.Weight[7] + results.Weight[26];
            if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                de1 = Math.Atan(0.8);//block on block for sliding in wall
                if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
                {
                    // The pad resistance adds ep.FPp, then seepage from the pad data is subtracted
                    // and CalcPp is added below.
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 = (WallStructureRef.ResultData_LvlPd.SumVs1 - bottomBackSoil)
                        * Math.Tan(WallStructureRef.FoundationSoil.Phi)
                        + (WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X)
                        + ep.FPp;

                    // This changes the main results' static SumForcesRe, which the static sliding
                    // checks also write. The pad factor computed below does not read it.
                    results.SumForcesRe += ep.CalcPpWall(WallStructureRef, true);
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 -= WallStructureRef.ResultData_LvlPd.Horiz[23];//Seepage

                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 += ep.CalcPp(WallStructureRef);
                    WallStructureRef.seisOFoS.SlidingFndn = WallStructureRef.ResultData_LvlPd.SumForcesRe1 / WallStructureRef.ResultData_LvlPd.SumForcesDr;
                }

                else
                {
                    de1 = WallStructureRef.LevelingPadSoil.Phi;
                    double lvlPadCoh = 0;

                    results.SumForcesReSLRFD_S1a = (results.SumVs - bottomBackSoil) * Math.Tan(de1) + lvlPadCoh * WallStructureRef.GeoPts.BottomBack.X;

                    results.SumForcesRe -= results.Horiz[23];//Seepage

                    results.SumForcesRe += ep.CalcPpWall(WallStructureRef, true);
                    results.SumForcesRe -= results.Horiz[23];//Seepage

                    WallStructureRef.seisOFoS.SlidingBase = results.SumForcesRe / results.SumForcesDr;
                    WallStructureRef.seisOFoS.Sliding = WallStructureRef.seisOFoS.SlidingBase;
                }
            }
            else
            {
                if (WallStructureRef.FoundationSoil.UseFrictionFactors)
                {
                    de1 = Math.Atan(WallStructureRef.FoundationSoil.FrictionFactors);
                }
                else
                {
                    de1 = WallStructureRef.FoundationSoil.Phi;
                }

                // Here cohesion acts on the bottom width plus the pad widths, as in the static pad
                // check.
                results.SumForcesRe1 = (results.SumVs1 - bottomBackSoil) * Math.Tan(WallStructureRef.FoundationSoil.Phi)
                                            + (WallStructureRef.FoundationSoil.Coh * (WallStructureRef.GeoPts.BottomBack.X + (WallStructureRef.Geometry.LpWidthFront
                                            + WallStructureRef.Geometry.LpWidthRear)));
                // SumForcesRe1 is also where CalcSlidingAtBaseOfLevelingPad stores its static
                // resistance, so whichever of the two runs last leaves its value there.
                results.SumForcesRe1 -= results.Horiz[23];//Seepage

                results.SumForcesRe1 += ep.CalcPp(WallStructureRef);
                WallStructureRef.seisOFoS.SlidingFndn = results.SumForcesRe1 / results.SumForcesDrS;
            }

            if (WallStructureRef.seisOFoS.SlidingFndn >= WallStructureRef.seisIFoS.SlidingFndn)
                b = true;

            return b;
        }
        /// <summary>
        /// Stores static and seismic eccentricities through CalcEcc and judges the static one. With
        /// a leveling pad the vertical load is SumV1, otherwise SumV. In the pad case, the
        /// no-surcharge value pairs SumMomReC with SumMomDr instead of SumMomDrC. Both seismic
        /// fields get the same number, built from the SC moment sums and SumVs.
        /// </summary>
        public virtual bool CalcEccentricity()
        {
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            int n = WallStructureRef.WallRows.Count - 1;

            if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                WallStructureRef.OFoS.Eccentricity = CalcEcc(results.SumMomReC, results.SumMomDrC, results.SumV1);
                WallStructureRef.OFoS.EccentricityNoSurcharge = CalcEcc(results.SumMomReC, results.SumMomDr, results.SumV1);
            }
            else
            {
                WallStructureRef.OFoS.Eccentricity = CalcEcc(results.SumMomReC, results.SumMomDrC, results.SumV);
                WallStructureRef.OFoS.EccentricityNoSurcharge = CalcEcc(results.SumMomReC, results.SumMomDrC, results.SumV);
            }

            if (WallStructureRef.Seismic.SeismicOn)
            {
                // Any exception from the seismic calls is swallowed, leaving the earlier seismic
                // eccentricities in place. A zero SumVs does not throw, because double division
                // gives infinity or NaN.
                try
                {
                    WallStructureRef.seisOFoS.EccentricityNoSurcharge = CalcEcc(results.SumMomReSC, results.SumMomDrSC, results.SumVs);
                    WallStructureRef.seisOFoS.Eccentricity = CalcEcc(results.SumMomReSC, results.SumMomDrSC, results.SumVs);
                }
                catch
                {

                }
            }

            //No tilt on the bottom row
            if (WallStructureRef.WallRows.Count > 1)
            {
                // Eccentricity above the limit returns false.
                if (WallStructureRef.OFoS.Eccentricity > WallStructureRef.IFoS.Eccentricity)
                {
                    return false;
                }
                else
                    return WallStructureRef.OFoS.Eccentricity <= WallStructureRef.IFoS.Eccentricity;
            }
            else
                return true;
        }
        /// <summary>
        /// Returns |(|sumMomReC| − |sumMomDrC|) / sumV1|, so the result is never negative. Example:
        /// moments 120 and 40 with load 100 give 0.8, and swapping the two moments also gives 0.8.
        /// </summary>
        public double CalcEcc(double sumMomReC, double sumMomDrC, double sumV1)
        {
            double ecc = (Math.Abs(sumMomReC) - Math.Abs(sumMomDrC)) / sumV1;
            return Math.Abs((Math.Abs(sumMomReC) - Math.Abs(sumMomDrC)) / sumV1);
        }
        /// <summary>
        /// Like CalcEccentricity, but CalcBaseReactions runs first so the sums reflect the design
        /// height. With a leveling pad, the no-surcharge value uses SumMomDrC for gravel pads or
        /// pads thinner than the LvlPadLimit preference, and SumMomDr otherwise. Walls with more
        /// than one row pass when the eccentricity is at or below IFoS.Eccentricity; single-row
        /// walls always pass.
        /// </summary>
        public virtual bool CalEccentricityAtLevelingPad()
        {
            CalcBaseReactions();
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            int n = WallStructureRef.WallRows.Count - 1;

            if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                WallStructureRef.OFoS.Eccentricity = CalcEcc(results.SumMomReC, results.SumMomDrC, results.SumV1);
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel || WallStructureRef.Geometry.LpThickness < GlobalVar.Preferences.LvlPadLimit)
                {
                    WallStructureRef.OFoS.EccentricityNoSurcharge = CalcEcc(results.SumMomReC, results.SumMomDrC, results.SumV1);

                }
                else
                {
                    WallStructureRef.OFoS.EccentricityNoSurcharge = CalcEcc(results.SumMomReC, results.SumMomDr, results.SumV1);
                }
            }
            else
            {
                WallStructureRef.OFoS.Eccentricity = CalcEcc(results.SumMomReC, results.SumMomDrC, results.SumV);
                WallStructureRef.OFoS.EccentricityNoSurcharge = CalcEcc(results.SumMomReC, results.SumMomDrC, results.SumV);
            }

            if (WallStructureRef.Seismic.SeismicOn)
            {
                try
                {
                    WallStructureRef.seisOFoS.EccentricityNoSurcharge = CalcEcc(results.SumMomReSC, results.SumMomDrSC, results.SumVs);
                    WallStructureRef.seisOFoS.Eccentricity = CalcEcc(results.SumMomReSC, results.SumMomDrSC, results.SumVs);
                }
                catch
                {

                }
            }

            //No tilt on the bottom row
            if (WallStructureRef.WallRows.Count > 1)
                return WallStructureRef.OFoS.Eccentricity <= WallStructureRef.IFoS.Eccentricity;
            else
                return true;
        }

        /// <summary>
        /// Rebuilds the force and moment sums in the results for the design height. The steps go
        /// from geometry through weights and earth pressures (plus seismic active pressure on
        /// ExternalEP_lvlpad when seismic is on), vertical and horizontal forces, centers of mass
        /// and lengths to moments. Keep the order: SumMoments and SumMomentsCenter must stay after
        /// CalcMoments and CalcMomentsCenter.
        /// </summary>
        public virtual void CalcBaseReactions()
        {
            CalcGeometry(WallStructureRef.Geometry.DesignHt);
            CalcWeights();
            CalcEarthForces(WallStructureRef);
            if (WallStructureRef.Seismic.SeismicOn)
            {
                WallStructureRef.ExternalEP_lvlpad.CalcSeismicPa();
            }
            CalcVerticals();
            CalcHorizontals();
            CalcCenterOfMassBlock();
            CalcCenterOfMassSoil2();
            CalcCenterOfMassSoil0();
            CalcLengths();
            CalcLengthsCenter();
            CalcMoments();
            CalcMomentsCenter();
            SumForces();
            SumMoments();
            SumMomentsCenter();
        }
        /// <summary>
        /// Sets Cwq and Cwg in the results from the depth h = −ElevFront; without water both stay
        /// 1. If h exceeds 1.5 × width + depth, both are 1. If h is at or above the depth, Cwq is 1
        /// and Cwg rises linearly from 0.5 at the depth to 1 at depth + 1.5 × width. A shallower h
        /// gives 0.5 for both. Example: depth 0.5, width 1 and h 1.25 give Cwg = 0.5 + 0.5 × 0.75 /
        /// 1.5 = 0.75.
        /// </summary>
        public void WaterCorrectionFactor(double depthOfPad, double pad_width)
        {
            Tuple<double, double> cwfactors = new Tuple<double, double>(1, 1);
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            double cwq = 1.0;
            double cwg = 1.0;
            //find the type
            if (WallStructureRef.Geometry.Water)
            {
                double h = -WallStructureRef.Geometry.ElevFront;
                if (h > (1.5 * pad_width + depthOfPad))
                {
                    cwq = 1.0;
                    cwg = 1.0;
                }
                else if (h >= depthOfPad)
                {
                    cwq = 1.0;
                    cwg = (h <= 1.5 * pad_width + depthOfPad) ? (0.5 + 0.5 * (h - depthOfPad) / (1.5 * pad_width)) : 1.0;
                }
                else
                {
                    cwq = 0.5;
                    cwg = 0.5;
                }
            }
            results.Cwq = cwq;
            results.Cwg = cwg;
        }
        /// <summary>
        /// Bearing check for the given base width. The factors are built in order: bearing factors
        /// (the shape factors need Nq/Nc), shape factors, the depth factor, the modified factors
        /// and the water factors, and Qult uses all of them. The applied pressure is SumV1 over the
        /// reduced width from GetMyerhoffWidth, which reads OFoS.Eccentricity. The factor is the
        /// allowable bearing over that pressure when an allowable value is given, otherwise Qult
        /// over that pressure.
        /// </summary>
        public virtual bool CalcBearing(double baseWidth)
        {
            bool _calcBearing = true;
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            int n = WallStructureRef.WallRows.Count - 1;

            CalcBearingFactors(results);

            //Wall embedment
            double embedment = GetWallEmbedment();
            double depthOfPad = embedment;

            double effBaseWidth = baseWidth;
            // The length is fixed at ten times the width, so width/length is 0.1 in the shape
            // factors.
            double effPadLength = 10.0 * effBaseWidth;

            CalcShapeFactors(effBaseWidth, effPadLength);

            DepthCorrectionFactor(embedment, effBaseWidth);
            CalcModifiedBearingFactors();
            WaterCorrectionFactor(embedment, effBaseWidth);

            double myerhWidth = GetMyerhoffWidth(effBaseWidth, WallStructureRef.OFoS.Eccentricity, WallStructureRef.Geometry.LpThickness);

            CalcUltimateBearing2(myerhWidth, depthOfPad);

            //Bearing = Weight / area
            WallStructureRef.Bearing = results.SumV1 / myerhWidth;

            // A positive allowable bearing on the foundation soil takes precedence over the
            // computed Qult.
            if (WallStructureRef.FoundationSoil.AllowableBearing > 0)
            {
                WallStructureRef.OFoS.Bearing = WallStructureRef.FoundationSoil.AllowableBearing / WallStructureRef.Bearing;
            }
            else
            {
                WallStructureRef.OFoS.Bearing = WallStructureRef.Qult / WallStructureRef.Bearing;
            }
            if (WallStructureRef.OFoS.Bearing < WallStructureRef.IFoS.Bearing_GR)
            {
                _calcBearing = false;
            }

            // The seismic check recomputes only the reduced width, from seisOFoS.Eccentricity, and
            // leaves the seismic factor to CalcBearingSeismic. Failing either the static or the
            // seismic check returns false.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                //Myerhoff Wdith Seismic
                myerhWidth = GetMyerhoffWidth(effBaseWidth, WallStructureRef.seisOFoS.Eccentricity, WallStructureRef.Geometry.LpThickness);

                CalcBearingSeismic(myerhWidth, depthOfPad);

                if (WallStructureRef.seisOFoS.Bearing < WallStructureRef.seisIFoS.Bearing_GR)
                {
                    _calcBearing = false;
                }
            }
            return _calcBearing;
        }
        /// <summary>
        /// Ncm = Nc × Sc, Nqm = Nq × Sq × depth factor and Ngm = Ng × Sg. The depth factor applies
        /// only to the Nq term, so CalcShapeFactors and DepthCorrectionFactor must run first.
        /// </summary>
        public void CalcModifiedBearingFactors()
        {
            Results results = Routines.Routines.GetResultsData(WallStructureRef);
            results.Ncm = results.Nc * results.Sc;
            results.Nqm = results.Nq * results.Sq * results.DepthCorrectionFactor;
            results.Ngm = results.Ng * results.Sg;
        }

        /// <summary>
        /// Adds the pad thickness to the pad width; for example, 1.2 and 0.15 give 1.35.
        /// </summary>
        public double GetEffectivePadWidth(double pad_width, double lpThickness)
        {
            double eff_base_width = 0;
            eff_base_width = pad_width + lpThickness;
            return eff_base_width;
        }

        /// <summary>
        /// Depth factor 1 + 2 tanφ (1 − sinφ)² atan(depth/width), with φ the foundation friction
        /// angle, which Math reads as radians. Example: φ 30° and depth/width 0.5 give 1 + 2 ×
        /// 0.577 × 0.25 × 0.464 ≈ 1.134. A zero width gives atan of infinity, π/2, unless the depth
        /// is also zero.
        /// </summary>
        public void DepthCorrectionFactor(double depth, double width)
        {
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            results.DepthCorrectionFactor = 1 + 2 * Math.Tan(WallStructureRef.FoundationSoil.Phi) * Math.Pow(1 - Math.Sin(WallStructureRef.FoundationSoil.Phi), 2) * Math.Atan(depth / width);
        }

        /// <summary>
        /// Sq = 1 + (B/L) tanφ, Sc = 1 + (B/L) Nq/Nc and Sg = 1 − 0.4 B/L. With B/L 0.1 and φ 30°,
        /// Sq ≈ 1.058, Sc ≈ 1.061 and Sg = 0.96. Sc reads Nq and Nc, so CalcBearingFactors must run
        /// first.
        /// </summary>
        public void CalcShapeFactors(double width, double length)
        {
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            results.Sq = 1 + (width / length) * Math.Tan(WallStructureRef.FoundationSoil.Phi);
            results.Sc = 1 + (width / length) * (results.Nq / results.Nc);
            results.Sg = 1 - .4 * (width / length);
        }

        /// <summary>
        /// Nq = e^(π tanφ) tan²(45° + φ/2), Nc = (Nq − 1)/tanφ and Ng = 2(Nq + 1) tanφ, all from
        /// the foundation friction angle. For φ 30°: Nq ≈ 18.40, Nc ≈ 30.14 and Ng ≈ 22.40. When φ
        /// is zero or negative, the defaults 5.7, 1 and 0 stay. Nc and Ng pass through
        /// Convert.ToSingle, so they are rounded to single precision.
        /// </summary>
        public void CalcBearingFactors(Results results)
        {
            results.Nc = 5.7;
            results.Nq = 1.0;
            results.Ng = 0.0;

            if (WallStructureRef.FoundationSoil.Phi > 0)
            {
                results.Nq = Math.Exp(Math.PI * Math.Tan(WallStructureRef.FoundationSoil.Phi)) * Util.Square(Math.Tan(Math.PI / 4 + WallStructureRef.FoundationSoil.Phi / 2.0));
                results.Nc = System.Convert.ToSingle(((double)results.Nq - 1) / Math.Tan(WallStructureRef.FoundationSoil.Phi));
                results.Ng = System.Convert.ToSingle(2.0 * ((double)results.Nq + 1) * Math.Tan(WallStructureRef.FoundationSoil.Phi));
            }
        }

        /// <summary>
        /// Reduced width for bearing. With a leveling pad, it is padWidth plus the front and rear
        /// pad widths, minus twice the eccentricity. Without a pad, it is padWidth minus twice the
        /// eccentricity plus heightLvlPad. A negative eccentricity is not subtracted. Example
        /// without a pad: 1.2 − 2 × 0.1 + 0.15 = 1.15.
        /// </summary>
        public double GetMyerhoffWidth(double padWidth, double ecc, double heightLvlPad)
        {
            //From excel:
            double b;
            if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                double LpWidth = padWidth + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear;
                if (ecc >= 0)
                {
                    b = LpWidth - 2 * ecc;
                }
                else
                {
                    b = LpWidth;
                }
            }
            else
            {
                if (ecc >= 0)
                {
                    b = padWidth - 2 * ecc + heightLvlPad;
                }
                else
                {
                    b = padWidth + heightLvlPad;
                }
            }
            return b;
        }

        /// <summary>
        /// Qult = c Ncm + D γ Nqm Cwq + ½ γ B Ngm Cwg, with D the pad depth and B the reduced
        /// width, read from the results after they are set. Example: c 0, D 0.5, γ 19, Nqm 20, Cwq
        /// 1, B 1, Ngm 21 and Cwg 0.75 give 190 + 149.6 = 339.6.
        /// </summary>
        private void CalcUltimateBearing2(double myerhoffWidth, double pad_depth)
        {
            var results = Routines.Routines.GetResultsData(WallStructureRef);
            WallStructureRef.Qult = WallStructureRef.FoundationSoil.Coh * results.Ncm
                                    + pad_depth * WallStructureRef.FoundationSoil.Gamma * results.Nqm * results.Cwq
                                    + 0.5 * WallStructureRef.FoundationSoil.Gamma * myerhoffWidth * results.Ngm * results.Cwg;
        }

        /// <summary>
        /// Embedment used as the bearing depth: zero under the ZeroEmbedment preference, otherwise
        /// Embed plus the pad thickness.
        /// </summary>
        public double GetWallEmbedment()
        {
            double wall_emb = 0;

            if (GlobalVar.Preferences.ZeroEmbedment)
            {
                wall_emb = 0;
            }
            else
            {
                wall_emb = WallStructureRef.Geometry.Embed + WallStructureRef.Geometry.LpThickness;
            }
            return wall_emb;
        }
    }
}
