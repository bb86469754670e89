/*
 * Computes sliding and overturning factors of safety for a gravity wall section and records them
 * on WallStructureRef. The checks fetch the shared Results and external EarthPressure objects
 * through the Routines helpers. Each one builds a resisting total from vertical sums, friction,
 * cohesion and passive terms, divides it by the matching driving total, and stores the ratio in
 * OFoS or seisOFoS. It then compares that ratio with the IFoS or seisIFoS limit. CalcSliding picks
 * which sliding checks run. Several methods write the same Results fields (SumForcesRe,
 * SumForcesReS, SumForcesRe1) and the same factors, so the order of calls decides which values
 * remain.
 */
using System;

namespace CydaZo
{
    /// <summary>
    /// Declares no fields of its own; every value read or written lives on WallStructureRef, its
    /// Results objects or the global preferences.
    /// </summary>
    public class GravityLrfd2020MagnumStone : GravityDesign
    {
        public GravityLrfd2020MagnumStone(Section section) : base(section)
        {
        }

        /// <summary>
        /// Chooses the sliding checks by comparing the design height with the full height, then by
        /// leveling pad type and preference. Every selected check runs even after one fails, so
        /// each still writes its factors before the combined result is returned.
        /// </summary>
        public override bool CalcSliding()
        {
            bool rslt = true;

            // With foundation sliding turned off, the foundation factor is parked at 100 so it
            // cannot fall below any required limit.
            if (!GlobalVar.Preferences.SlidingOnFoundation)
                WallStructureRef.OFoS.SlidingFndn = 100.0;

            // A design height below the full wall height means the check is at a joint inside the
            // wall (block on block), not at the base.
            if (CydaZo.Routines.Routines.LT(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
            {
                // CalcSlidingInWall also runs the seismic block-block check itself when seismic is
                // on, so that check executes again here with the same inputs.
                if (!CalcSlidingInWall()) rslt = false;
                if (WallStructureRef.Seismic.SeismicOn)
                {                  
                      if (!CalcSlidingForSeismicBlockBlock()) rslt = false;
                }
            }
            
            else if(WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete|| GlobalVar.Preferences.SlidingOnFoundation)
            {
                if (!CalcSlidingAtBaseBlock())
                {
                    rslt = false;
                }
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    if(!CalcSlidingForSeismicBlockLevelingPad()) rslt = false;
                }
            }
            else
            {
                if (!CalcSlidingAtBaseBlock()) rslt = false;
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    if (!CalcSlidingForSeismicBlockLevelingPad()) rslt = false;
                }
            }
            // True only when every check that ran met its limit.
            return rslt;
        }

        /// <summary>
        /// Sliding between blocks at the lowest row. A fixed 0.8 coefficient times the net vertical
        /// load plus the row intercept gives the resistance. An optional passive term is added and
        /// Horiz entry 23 is subtracted before dividing by SumForcesDr.
        /// </summary>
        public override bool CalcSlidingInWall()
        {
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool rslt = true;
            double friction = 0.8;
            double yOfBottomBack;

            // The intercept is taken from the last entry of WallRows, which must hold at least one
            // row. When the vendor name check passes, the intercept is multiplied by the number of
            // blocks in that row.
            if (CydaZo.Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
            {
                yOfBottomBack = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M
                              * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks.Count;
            }
            else
            {
                yOfBottomBack = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            }
            // The same two Weight entries are removed from the vertical sum in every sliding
            // method here, so both arrays must hold at least 27 entries.
            double blockWeight = resultData.Weight[7] + resultData.Weight[26];
            resultData.SumVSliding = resultData.SumV - blockWeight;
            // For hollow units, a further fifth of Vert[0] is removed. Example: SumV 100,
            // blockWeight 10, Vert[0] 20 gives SumVSliding 100 − 10 − 4 = 86.
            if (WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks[0].HollowUnit)
            {
                resultData.SumVSliding = resultData.SumV - blockWeight - 0.2 * resultData.Vert[0];
                resultData.SumForcesReConcrete = resultData.SumVSliding * friction;
                // Continuing the example: 86 × 0.8 = 68.8, and an intercept of 5 gives SumForcesRe
                // 73.8.
                resultData.SumForcesRe = resultData.SumForcesReConcrete + yOfBottomBack;
            }
            else
            {
                resultData.SumForcesReConcrete = resultData.SumVSliding * friction;
                resultData.SumForcesRe = resultData.SumForcesReConcrete + yOfBottomBack;
            }
            if (GlobalVar.Preferences.PassiveDepth)
            {
                resultData.SumForcesRe += ep.CalcPpWall(WallStructureRef, false);
            }
            resultData.SumForcesRe -= resultData.Horiz[23];
            // This is floating-point division, so a zero SumForcesDr yields infinity or NaN rather
            // than an exception.
            WallStructureRef.OFoS.Sliding = resultData.SumForcesRe / resultData.SumForcesDr;
            // When seismic is on, the seismic block-block result decides rslt before the static
            // comparison is added.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                rslt = CalcSlidingForSeismicBlockBlock();
            }
            // A factor exactly equal to the required value passes.
            if (!rslt||WallStructureRef.OFoS.Sliding < WallStructureRef.IFoS.Sliding)         
                rslt = false;
            
            return rslt;
        }

        /// <summary>
        /// Sliding of the base block on the leveling pad. The net vertical load is multiplied by an
        /// interaction factor, Horiz entry 23 is subtracted and an optional passive term is added.
        /// The resulting factor is written to both SlidingBase and Sliding.
        /// </summary>
        public override bool CalcSlidingAtBaseBlock()
        {
            bool rslt = true;
            double friction = WallStructureRef.LevelingPadSoil.Phi;
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.25))// 0.25 feet
                friction = WallStructureRef.FoundationSoil.Phi;     
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);       
            EarthPressure ep = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);      
            // The helper returns a tuple: Item1 becomes the friction angle used by Math.Tan below,
            // and Item2 the interaction factor.
            var result = CydaZo.Routines.Routines.GetLevelingPadInteractionCoefficient(WallStructureRef);
            friction = result.Item1;
            var FOUNDATION_INTERACTION_FACTOR = result.Item2;  
            // Without user friction factors, a gravel pad scales the factor by tan of the friction
            // angle. Example: a factor of 0.8 and tan 0.6 gives 0.48.
            if (!WallStructureRef.FoundationSoil.UseFrictionFactors)
            {
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
                    FOUNDATION_INTERACTION_FACTOR *= Math.Tan(friction);
            }
            // A tilt of two degrees or more forces the factor to 1.0, overriding the gravel
            // scaling above.
            if (WallStructureRef.Geometry.Tilt >= Util.Radians(2.0))
            {
                FOUNDATION_INTERACTION_FACTOR = 1.0;
            }
            double blockWeight;
            // In the hollow branch the two parts add back to SumV (SumV − Vert[0] + Vert[0]), so
            // the resisting force equals the solid-unit formula.
            if (WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].HollowUnit) 
            {
                double Margin = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks[0].Height_M;
                double FswitchDc_value = resultData.SumV - resultData.Vert[0];
                double FswitchVert_value = resultData.Vert[0];
                blockWeight = resultData.Weight[7] + resultData.Weight[26];
                resultData.SumForcesRe = (FswitchDc_value + FswitchVert_value - blockWeight) * FOUNDATION_INTERACTION_FACTOR;
                resultData.SumForcesRe -= resultData.Horiz[23];
            }
            else
            {
                blockWeight = resultData.Weight[7] + resultData.Weight[26];
                // Example: SumV 100, blockWeight 10 and factor 0.6 give 54 before Horiz entry 23
                // is subtracted.
                resultData.SumForcesRe = (resultData.SumV - blockWeight) * FOUNDATION_INTERACTION_FACTOR;
                resultData.SumForcesRe -= resultData.Horiz[23];
            }
            if (GlobalVar.Preferences.PassiveDepth)
            {
                resultData.SumForcesRe += ep.CalcPpWall(WallStructureRef, false);
            }
            // Sliding is overwritten here too, so whichever sliding check runs last sets
            // OFoS.Sliding.
            WallStructureRef.OFoS.SlidingBase = resultData.SumForcesRe / resultData.SumForcesDr;
            WallStructureRef.OFoS.Sliding = WallStructureRef.OFoS.SlidingBase;

            // Equality with the required factor passes.
            if (WallStructureRef.OFoS.SlidingBase < WallStructureRef.IFoS.Sliding)
                rslt = false;          
            return rslt;
        }

        /// <summary>
        /// Sliding at the underside of the leveling pad. Foundation phi friction plus cohesion
        /// acting over the widened base forms SumForcesRe1, and passive resistance is added only
        /// when the preferences allow it.
        /// </summary>
        public override bool CalcSlidingAtBaseOfLevelingPad()
        {
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            // Use a zero cohesion if preferred
            double coh = GlobalVar.Preferences.NoCohesionOnSliding ? 0 : WallStructureRef.FoundationSoil.Coh;
            // Example: SumV1 100, blockWeight 10, phi 30° (tan ≈ 0.577) and coh 5 over widths 2 +
            // 0.3 + 0.3 give 51.96 + 13 = 64.96.
            double blockWeight = resultData.Weight[7] + resultData.Weight[26];
            // Cohesion acts over the base X coordinate plus the pad front and rear widths.
            resultData.SumForcesRe1 = (resultData.SumV1 - blockWeight) * Math.Tan(WallStructureRef.FoundationSoil.Phi)
                                     + coh * (WallStructureRef.GeoPts.BottomBack.X + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear);

            // Get the passive earth pressure if desired
            if (GlobalVar.Preferences.PassiveResistance)
            {
                // Passive depth takes priority and uses the wall passive term. Only without it
                // does foundation sliding add the full passive term. With neither option, nothing
                // is added.
                if (GlobalVar.Preferences.PassiveDepth)
                {
                    resultData.SumForcesRe1 += ep.CalcPpWall(WallStructureRef, false);
                }
                else if (GlobalVar.Preferences.SlidingOnFoundation)
                {
                    resultData.SumForcesRe1 += ep.CalcPp(WallStructureRef);
                }
            }

            // Calculate the interface OFS            
            WallStructureRef.OFoS.SlidingFndn = resultData.SumForcesRe1 / resultData.SumForcesDr;
            // Unlike the base-block check, a factor equal to the limit fails here.
            return WallStructureRef.OFoS.SlidingFndn > WallStructureRef.IFoS.Sliding;
        }

        /// <summary>
        /// Runs the seismic block-block and foundation checks, then resets the seismic foundation
        /// factor. The return value comes only from the block-block check.
        /// </summary>
        public override bool CalcSlidingForSeismic()
        {            
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            bool rslt = false;
            bool slidingInStructure = CalcSlidingForSeismicBlockBlock();
            // Its return value is ignored, but it writes seisOFoS.SlidingFndn, which the next step
            // replaces.
            CalcSlidingForSeismicFoundation();


            // SumForcesReSFndn is not written by either call above; its value is whatever an
            // earlier CalcSlidingForSeismicBlockLevelingPad left in the shared Results.
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                WallStructureRef.seisOFoS.SlidingFndn = resultData.SumForcesReSFndn / resultData.SumForcesDrS;
            }
            else
            {
                WallStructureRef.seisOFoS.SlidingFndn = 100.0;
            }
            
            rslt = slidingInStructure; 
            return rslt;
        }
        /// <summary>
        /// Sliding Block Base of Levelingpad
        /// </summary>
        /// <returns></returns>
        public override bool CalcSlidingForSeismicBlockLevelingPad()
        {
            // Seismic sliding of the base block on the leveling pad. It also fills the foundation
            // resistance and factor, but only the block factor decides the returned value.
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);          
            EarthPressure ep = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool rslt = false;
            
            double friction = 0;
            double adhesion = 0;
            // A gravel pad with tilt over two degrees uses the full pad phi, since atan(tan φ)
            // returns φ. With less tilt it uses 0.8·tan φ: for φ = 34°, 0.8 × 0.6745 = 0.5396, an
            // angle of about 28.4°. A non-gravel pad uses tan = 0.8. Adhesion is zero in every
            // case.
            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
            {
                if (WallStructureRef.Geometry.Tilt > Util.Radians(2.0))
                {
                    friction = Math.Atan(Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                    adhesion = 0;
                }
                else
                {
                    friction = Math.Atan(0.8 * Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                    adhesion = 0;
                }
            }
            else
            {
                friction = Math.Atan(0.8);
                adhesion = 0;
            }
            double blockWeight = resultData.Weight[7] + resultData.Weight[26];

            // User friction factors multiply the net load directly in place of tan of the friction
            // angle.
            if (WallStructureRef.FoundationSoil.UseFrictionFactors)
            {
                resultData.SumForcesReS = (resultData.SumVs - blockWeight) * WallStructureRef.FoundationSoil.FrictionFactors;
                resultData.SumForcesReS += resultData.Horiz[24];
                resultData.SumForcesReS -= resultData.Horiz[23];
            }
            else
            {
                resultData.SumForcesReS = (resultData.SumVs - blockWeight) * Math.Tan(friction)
                                          + adhesion * WallStructureRef.GeoPts.BottomBack.X;
                resultData.SumForcesReS += resultData.Horiz[24];
                resultData.SumForcesReS -= resultData.Horiz[23];
            }

            // Foundation resistance uses foundation phi with cohesion over BottomBack.X only and
            // adds the full passive term.
            resultData.SumForcesReSFndn = (resultData.SumVs1 - blockWeight) * Math.Tan(WallStructureRef.FoundationSoil.Phi)
                                          + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X;
            resultData.SumForcesReSFndn += resultData.Horiz[24];
            resultData.SumForcesReSFndn -= resultData.Horiz[23];
            resultData.SumForcesReSFndn += ep.CalcPp(WallStructureRef);

            // The block-on-pad factor is stored as both SlidingBase and Sliding.
            WallStructureRef.seisOFoS.SlidingBase = resultData.SumForcesReS / resultData.SumForcesDrS;
            WallStructureRef.seisOFoS.Sliding = WallStructureRef.seisOFoS.SlidingBase;

            // Only a pad thinner than 0.5 ft or a concrete pad gets a foundation factor, taken
            // from the smaller of the block and foundation resistances. Other pads keep 100.
            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                WallStructureRef.seisOFoS.SlidingFndn = Math.Min(resultData.SumForcesReS, resultData.SumForcesReSFndn) /
                                                        resultData.SumForcesDrS;
            }
            else
            {
                WallStructureRef.seisOFoS.SlidingFndn = 100.0;
            }

            // This second pass rebuilds the foundation resistance without the passive term and
            // recomputes the factor, so the stored SumForcesReSFndn and SlidingFndn end up without
            // it.
            resultData.SumForcesReSFndn = (resultData.SumVs1 - blockWeight) * Math.Tan(WallStructureRef.FoundationSoil.Phi) +
                                          WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X;
            resultData.SumForcesReSFndn += resultData.Horiz[24];
            resultData.SumForcesReSFndn -= resultData.Horiz[23];

            if (WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.5) || WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                WallStructureRef.seisOFoS.SlidingFndn = Math.Min(resultData.SumForcesReS, resultData.SumForcesReSFndn) /
                                                        resultData.SumForcesDrS;
            }
            else
            {
                WallStructureRef.seisOFoS.SlidingFndn = 100.0;
            }
            // Strictly greater is required; the foundation factor set above has no effect on the
            // result.
            rslt = WallStructureRef.seisOFoS.Sliding > WallStructureRef.seisIFoS.Sliding;
            return rslt;
        }
        /// <summary>
        /// Sliding from Block to Block
        /// </summary>
        /// <returns></returns>
        public override bool CalcSlidingForSeismicBlockBlock()
        {
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            bool rslt = false;

            // Math.Tan treats the 0.6 as radians (about 34.4°), giving a coefficient of about
            // 0.684.
            double friction = 0.6;
            // For the SRW stack method, the last row's Slope replaces that angle.
            if(GlobalVar.BlockVendor.BlockType.StackMethod == TStackMethod.SRW)
                friction = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Slope;
            double yOfBottomBack;
            if (CydaZo.Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
            {
                yOfBottomBack = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M
                              * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Blocks.Count;
            }
            else
            {
                yOfBottomBack = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            }

            double blockWeight = resultData.Weight[7] + resultData.Weight[26];
            // Resistance is the friction on the net seismic vertical load plus the row intercept,
            // which is scaled by the block count under the same vendor check as CalcSlidingInWall.
            resultData.SumForcesReS = (resultData.SumVs - blockWeight) * Math.Tan(friction) + yOfBottomBack;
            // The wall passive term is added unconditionally here, unlike the static check, which
            // adds it only under the passive-depth preference.
            resultData.SumForcesReS += ep.CalcPpWall(WallStructureRef, false);
            WallStructureRef.seisOFoS.Sliding = resultData.SumForcesReS / resultData.SumForcesDrS;
            // A factor equal to the seismic limit fails.
            rslt = WallStructureRef.seisOFoS.Sliding > WallStructureRef.seisIFoS.Sliding;
            return rslt;
        }
        /// <summary>
        /// Seismic sliding at the foundation, measured against seisIFoS.SlidingFndn; a factor equal
        /// to the limit passes.
        /// </summary>
        public override bool CalcSlidingForSeismicFoundation()
        {
            bool rslt = false;
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure ep = CydaZo.Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            double friction;
            double blockWeight = resultData.Weight[7] + resultData.Weight[26];
            if (CydaZo.Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                friction = Math.Atan(0.8);
                if (CydaZo.Routines.Routines.GetCalcLevelingPad(WallStructureRef))
                {
                    // Works on the separate leveling-pad Results object, but blockWeight comes
                    // from the main Results. Both ep.FPp and CalcPp are added to this sum.
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 = (WallStructureRef.ResultData_LvlPd.SumVs1 - blockWeight)
                                                                    * Math.Tan(WallStructureRef.FoundationSoil.Phi) +
                                                                    WallStructureRef.FoundationSoil.Coh *
                                                                    WallStructureRef.GeoPts.BottomBack.X + ep.FPp;
                    resultData.SumForcesRe += ep.CalcPpWall(WallStructureRef, false);
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 -= WallStructureRef.ResultData_LvlPd.Horiz[23];
                    WallStructureRef.ResultData_LvlPd.SumForcesRe1 += ep.CalcPp(WallStructureRef);
                    // The divisor is the leveling-pad static SumForcesDr, not a seismic driving
                    // total.
                    WallStructureRef.seisOFoS.SlidingFndn = WallStructureRef.ResultData_LvlPd.SumForcesRe1 / WallStructureRef.ResultData_LvlPd.SumForcesDr;
                }
                else
                {          
                    friction = WallStructureRef.LevelingPadSoil.Phi;
                    double adhesion = 0;
                    resultData.SumForcesReSLRFD_S1a  =
                        (resultData.SumVs - blockWeight) * Math.Tan(friction) + adhesion * WallStructureRef.GeoPts.BottomBack.X;
                    resultData.SumForcesRe -= resultData.Horiz[23];
                    resultData.SumForcesRe += ep.CalcPpWall(WallStructureRef, false);
                    resultData.SumForcesRe -= resultData.Horiz[23];
                    WallStructureRef.seisOFoS.SlidingBase = resultData.SumForcesRe / resultData.SumForcesDr;
                    WallStructureRef.seisOFoS.Sliding = WallStructureRef.seisOFoS.SlidingBase;
                }
            }
            else
            {
                if (WallStructureRef.FoundationSoil.UseFrictionFactors)
                {
                    friction = Math.Atan(WallStructureRef.FoundationSoil.FrictionFactors);
                }
                else
                {
                    friction = WallStructureRef.FoundationSoil.Phi;
                }
                // Overwrites the main SumForcesRe1 that CalcSlidingAtBaseOfLevelingPad also
                // writes; cohesion acts over the base plus both pad widths.
                resultData.SumForcesRe1 = (resultData.SumVs1 - blockWeight) * Math.Tan(WallStructureRef.FoundationSoil.Phi)
                            + WallStructureRef.FoundationSoil.Coh *
                            (WallStructureRef.GeoPts.BottomBack.X + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear);
                // The chosen friction value is not used, and the foundation phi is applied instead.
                resultData.SumForcesRe1 -= resultData.Horiz[23];
                resultData.SumForcesRe1 += ep.CalcPp(WallStructureRef);
                // Divides by the seismic driving total SumForcesDrS.
                WallStructureRef.seisOFoS.SlidingFndn = resultData.SumForcesRe1 / resultData.SumForcesDrS;
            }             
                               
            if (WallStructureRef.seisOFoS.SlidingFndn >= WallStructureRef.seisIFoS.SlidingFndn)
            {
                rslt = true;
            }          
            return rslt;
        }

        /// <summary>
        /// Overturning ratio of resisting to driving moment, capped at 100, for the static case
        /// and, when seismic is on, the seismic case. Thresholds depend on gravity mode, design
        /// method, the height of the bottom-back point and the row count.
        /// </summary>
        public override bool CalcOverturning()
        {
            Results resultData = CydaZo.Routines.Routines.GetResultsData(WallStructureRef);
            double iofs = 0;
            // Example: SumMomRe 250 and SumMomDr 100 give 2.5; −300 over 2 gives 150 after
            // Math.Abs, capped to 100. A zero or negative driving moment also gives 100.
            if (resultData.SumMomDr > 0) // Driving > zero
            {
                if (GlobalVar.Gravity)
                {
                    iofs = Math.Abs(resultData.SumMomRe / resultData.SumMomDr);
                    if (iofs > 100)
                        iofs = 100;

                }
                else 
                {
                    if (resultData.SumMomDr > 0)
                    {
                        iofs = Math.Abs(resultData.SumMomRe / resultData.SumMomDr);
                        if (iofs > 100)
                            iofs = 100.0;
                    }
                }
            }
            else iofs = 100;

            // The static ratio is stored before any seismic or row-count test, so it is recorded
            // even when the method returns early.
            if (GlobalVar.Gravity)
            {
                WallStructureRef.OFoS.Gr_Overturning = iofs;
                WallStructureRef.OFoS.Overturning = iofs;
            }
            else
            {
                WallStructureRef.OFoS.Overturning = iofs;
            }

            double oofs = 0.0;
            // The seismic ratio is built the same way from SumMomReS and SumMomDrS. Both raw
            // seismic moments are kept on the Results.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                if (resultData.SumMomDrS > 0)
                {
                    oofs = Math.Abs(resultData.SumMomReS / resultData.SumMomDrS);
                    if (oofs > 100) oofs = 100;
                }
                else 
                    oofs = 100;

                resultData.ResistingMomentS = resultData.SumMomReS;
                resultData.DrivingMomentS = resultData.SumMomDrS;

                if (GlobalVar.Gravity)
                {
                    WallStructureRef.seisOFoS.Gr_Overturning = oofs;
                    // Outside the NCMA design method, a bottom-back point higher than 0.1 switches
                    // both limits to the internal ones.
                    if (this.Section.DesignMethod != TDesignMethod.NCMA_09_3rd_Ed)
                    {
                        if (WallStructureRef.GeoPts.BottomBack.Y > 0.1)
                        {
                            // The seismic ratio is compared after rounding to two places, so
                            // 1.4951 rounds to 1.5 and meets a 1.5 limit. The static ratio is
                            // compared unrounded, and a value equal to its limit fails.
                            if (Math.Round(oofs, 2) < WallStructureRef.seisIFoS.Gr_Overturning_Internal ||
                                iofs <= WallStructureRef.IFoS.Gr_Overturning_Internal)
                            {
                                return false;
                            }
                            else return true;
                        }
                        else
                        {
                            if (Math.Round(oofs, 2) < WallStructureRef.seisIFoS.Gr_Overturning ||
                                iofs <= WallStructureRef.IFoS.Gr_Overturning)
                            {
                                return false;
                            }
                            else return true;
                        }
                    }
                    else
                    {
                        if (Math.Round(oofs, 2) < WallStructureRef.seisIFoS.Gr_Overturning ||
                            iofs <= WallStructureRef.IFoS.Gr_Overturning)
                        {
                            return false;
                        }
                        else return true;
                    }
                }
                else
                {
                    // Outside gravity mode, the stored seismic factor is the rounded value, and
                    // both ratios are rounded before comparison.
                    WallStructureRef.seisOFoS.Overturning = Math.Round(oofs, 2);
                    if (Math.Round(oofs, 2) < WallStructureRef.seisIFoS.Overturning ||
                        Math.Round(iofs, 2) <= WallStructureRef.IFoS.Overturning)
                    {
                        return false;
                    }
                    else return true;
                }
            }
            else if (WallStructureRef.WallRows.Count > 1)
            {
                // Without seismic, only walls of more than one row are tested, and the rounded
                // ratio passes when it equals the limit. A single-row wall always passes.
                if (GlobalVar.Gravity)
                {
                    if (WallStructureRef.GeoPts.BottomBack.Y > 0.1)
                    {
                        if (Math.Round(iofs, 2) < WallStructureRef.IFoS.Gr_Overturning_Internal)
                        {
                            return false;
                        }
                        else return true;
                    }
                    else
                    {
                        if (Math.Round(iofs, 2) < WallStructureRef.IFoS.Gr_Overturning)
                        {
                            return false;
                        }
                        else return true;
                    }
                }
                else return Math.Round(iofs, 2) >= WallStructureRef.IFoS.Overturning;
            }
            else return true;
        }


    }
}
