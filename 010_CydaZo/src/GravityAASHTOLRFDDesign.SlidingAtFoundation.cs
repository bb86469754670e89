/*
 * Computes LRFD sliding factors of safety for a gravity wall at its foundation and leveling pad,
 * for the seismic case and the static case. Both methods build a factored resisting force from the
 * vertical load times a friction term plus cohesion times a contact width. They then subtract
 * Horiz[23], add passive pressure, and divide by the driving total held in the wall's result data.
 * The seismic path runs the base class calculation first, uses index 1 of the factor arrays and
 * writes seisOFoS. The static path uses index 0 and writes OFoS.
 */
#region Using directives

using System;
using CydaZo.Routines;
using CydaZo;


#endregion //using

namespace CydaZo
{
    public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
    {
        #region Overrides

        /// <summary>
        /// Returns false only when a seismic sliding ratio falls below 1, so a ratio of exactly 1.0
        /// passes. Walls without a concrete leveling pad get only the base calculation and return
        /// true.
        /// </summary>
        public override bool CalcSlidingForSeismicFoundation()
        {

            // The base calculation runs first, so the values written below replace any it stored
            // in the same fields.
            base.CalcSlidingForSeismicFoundation();
            bool Result = true;

            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                // Despite its name, Rads holds tan(Phi), the friction coefficient, not an angle.
                double Rads = System.Math.Tan(WallStructureRef.FoundationSoil.Phi);

                if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
                {
                    // This resisting sum also adds ExternalEP.FPp inside the factored bracket and
                    // uses the bottom-back X coordinate as the cohesion width.
                    WallStructureRef.ResultData_LvlPd.SumForcesReFndnSLRFD_S1a = (WallStructureRef.ResultData_LvlPd.SumVsFndnLRFD_S1aSldg * Rads + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.BottomBack.X + WallStructureRef.ExternalEP.FPp) * WallStructureRef.Factors.RfGssSl[1];
                    WallStructureRef.ResultData_LvlPd.SumForcesReFndnSLRFD_S1a -= WallStructureRef.ResultData_LvlPd.Horiz[23];
                    WallStructureRef.ResultData_LvlPd.SumForcesReFndnSLRFD_S1a += (WallStructureRef.ExternalEP.CalcPp(WallStructureRef) * WallStructureRef.Factors.RfPs[1]);

                    WallStructureRef.seisOFoS.SlidingFndn = WallStructureRef.ResultData_LvlPd.SumForcesReFndnSLRFD_S1a / WallStructureRef.ResultData_LvlPd.SumForcesDrSLRFD_S1a;
                    if (WallStructureRef.seisOFoS.SlidingFndn < 1) Result = false;
                }
                else
                {
                    // Without the leveling pad calculation, a fixed friction coefficient of 0.6
                    // replaces tan(Phi) and cohesion is zeroed. The result is written to
                    // ResultData instead of ResultData_LvlPd.
                    Rads = 0.6;
                    double _Coh = 0;
                    WallStructureRef.ResultData.SumForcesReSLRFD_S1a = (WallStructureRef.ResultData.SumVsLRFD_S1aSldng * Rads + _Coh * WallStructureRef.GeoPts.BottomBack.X) * WallStructureRef.Factors.RfGsl[1];
                    WallStructureRef.ResultData.SumForcesReSLRFD_S1a -= WallStructureRef.ResultData.Horiz[23];
                    WallStructureRef.ResultData.SumForcesReSLRFD_S1a += (WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) * WallStructureRef.Factors.RfPs[1]);
                    WallStructureRef.seisOFoS.SlidingBase = WallStructureRef.ResultData.SumForcesReSLRFD_S1a / WallStructureRef.ResultData.SumForcesDrSLRFD_S1a;
                    // Sliding is given the same value as SlidingBase in this branch.
                    WallStructureRef.seisOFoS.Sliding = WallStructureRef.seisOFoS.SlidingBase;
                    if (WallStructureRef.seisOFoS.SlidingBase < 1) Result = false;
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns true only when SlidingFndn is strictly greater than 1.0, so a ratio of exactly
        /// 1.0 fails here. It returns false at once when GlobalVar.Calc_Levelpd is off.
        /// </summary>
        public override bool CalcSlidingAtBaseOfLevelingPad()
        {
            if (!GlobalVar.Calc_Levelpd) return false;

            Results row0 = Routines.Routines.GetResultsData(WallStructureRef);
            EarthPressure externalEP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            double Phi, Coh;
            // Friction factors take precedence over the pad type. Phi becomes atan(factor), so the
            // later Math.Tan(Phi) gives the factor back: a factor of 0.6 gives Phi ≈ 0.540 rad and
            // tan(Phi) = 0.6.
            if (WallStructureRef.FoundationSoil.UseFrictionFactors)
            {
                Phi = Math.Atan(WallStructureRef.FoundationSoil.FrictionFactors);
                Coh = 0;
            }
            //Case: Concrete base on Concrete Lvl Pad
            else if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                Phi = WallStructureRef.FoundationSoil.Phi;
                Coh = WallStructureRef.FoundationSoil.Coh;
            }
            //Case: Concrete base on Compressible Lvl Pad
            else
            {
                double SlidingOnLevelingPad = row0.SumVFndnLRFD_S1aSLDG * (Math.Tan(WallStructureRef.LevelingPadSoil.Phi));
                double SlidingOnNative = row0.SumVFndnLRFD_S1aSLDG * (Math.Tan(WallStructureRef.FoundationSoil.Phi))
                                       + (WallStructureRef.Geometry.LpWidth + WallStructureRef.Geometry.LpThickness) * WallStructureRef.FoundationSoil.Coh;
                // Picks the soil that gives the larger unfactored capacity. Phi and Coh feed the
                // sums only in the concrete pad branch below.
                if (SlidingOnLevelingPad > SlidingOnNative)
                {
                    Phi = WallStructureRef.LevelingPadSoil.Phi;
                    Coh = 0;
                }
                else
                {
                    Phi = WallStructureRef.FoundationSoil.Phi;
                    Coh = WallStructureRef.FoundationSoil.Coh;
                }
            }

            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {

                if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
                {
                    // The contact width is the pad's bottom-back X plus its front and rear
                    // extensions.
                    double SoilContactWidth = WallStructureRef.GeoPts.BottomBackLvlPd.X + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear;
                    row0.SumForcesReFndnLRFD_S1a = (row0.SumVFndnLRFD_S1aSLDG * Math.Tan(Phi) + Coh * SoilContactWidth) * WallStructureRef.Factors.RfGCipSl[0];
                    row0.SumForcesReFndnLRFD_S1a -= row0.Horiz[23];
                    // The else binds to the inner if. Passive pressure is added only when
                    // PassiveResistance is on: CalcPpWall when PassiveDepth is set, otherwise
                    // CalcPp when SlidingOnFoundation is set.
                    if (GlobalVar.Preferences.PassiveResistance)
                    if (GlobalVar.Preferences.PassiveDepth)
                    {
                        row0.SumForcesReFndnLRFD_S1a += externalEP.CalcPpWall(WallStructureRef, false) * WallStructureRef.Factors.RfPs[0];
                    }
                    else if (GlobalVar.Preferences.SlidingOnFoundation)
                    {
                        row0.SumForcesReFndnLRFD_S1a += externalEP.CalcPp(WallStructureRef) * WallStructureRef.Factors.RfPs[0];
                    }
                    
                    // This branch divides by SumForcesDrLRFD_S1aF, while the other concrete branch
                    // divides by SumForcesDrLRFD_S1a.
                    WallStructureRef.OFoS.SlidingFndn = row0.SumForcesReFndnLRFD_S1a / row0.SumForcesDrLRFD_S1aF;
                }
                else
                {
                    // Takes the width of the last wall row, so WallRows must hold at least one
                    // row.
                    double SoilContactWidth = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Width_M + WallStructureRef.Geometry.LpThickness;


                    row0.SumForcesReFndnLRFD_S1a = (row0.SumVFndnLRFD_S1aSLDG * Math.Tan(Phi) + Coh * SoilContactWidth) * WallStructureRef.Factors.RfGCipSl[0];
                    row0.SumForcesReFndnLRFD_S1a -= row0.Horiz[23];
                    if (GlobalVar.Preferences.PassiveResistance)
                    if (GlobalVar.Preferences.PassiveDepth)
                    {
                        row0.SumForcesReFndnLRFD_S1a += externalEP.CalcPpWall(WallStructureRef, false) * WallStructureRef.Factors.RfPs[0];
                    }
                    else if (GlobalVar.Preferences.SlidingOnFoundation)
                    {
                        row0.SumForcesReFndnLRFD_S1a += externalEP.CalcPp(WallStructureRef) * WallStructureRef.Factors.RfPs[0];
                    }
                    
                    WallStructureRef.OFoS.SlidingFndn = row0.SumForcesReFndnLRFD_S1a / row0.SumForcesDrLRFD_S1a;
                }
            }
            else
            {
                double SoilContactWidth = WallStructureRef.Geometry.LpWidth + WallStructureRef.Geometry.LpThickness;

                // Returns before OFoS is written, so the stored factors of safety keep their
                // previous values.
                if (!GlobalVar.Preferences.SlidingOnFoundation)
                    return (true);
                //Case: Foundation (wall) and LP friction to get Reference sliding Result
                if (Routines.Routines.GTE(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht) && WallStructureRef.FoundationSoil.UseFrictionFactors)
                {
                    // With friction factors, the factor multiplies the load directly and Horiz[23]
                    // is not subtracted.
                    row0.SumForcesReFndnLRFD_S1a = row0.SumVFndnLRFD_S1aSLDG * WallStructureRef.FoundationSoil.FrictionFactors * WallStructureRef.Factors.RfGsl[0];
                }
                else
                {
                    row0.SumForcesReFndnLRFD_S1a = (row0.SumVFndnLRFD_S1aSLDG * (Math.Tan(WallStructureRef.LevelingPadSoil.Phi)) + SoilContactWidth * WallStructureRef.LevelingPadSoil.Coh) * WallStructureRef.Factors.RfGsl[0];
                    row0.SumForcesReFndnLRFD_S1a -= row0.Horiz[23];
                }
                if (GlobalVar.Preferences.PassiveResistance)
                if (GlobalVar.Preferences.PassiveDepth)
                {
                    row0.SumForcesReFndnLRFD_S1a += externalEP.CalcPpWall(WallStructureRef, false) * WallStructureRef.Factors.RfPs[0];
                }
                else if (GlobalVar.Preferences.SlidingOnFoundation)
                {
                    row0.SumForcesReFndnLRFD_S1a += externalEP.CalcPp(WallStructureRef) * WallStructureRef.Factors.RfPs[0];
                }
               
              
                //Case: Base on Compressible Lvl Pad and Foundation
                // With friction factors the reference result above, passive included, stands.
                if (!WallStructureRef.FoundationSoil.UseFrictionFactors)
                {
                    double SlidingOnLevelingPad;

                    // NoCohesionOnSliding drops the cohesion term from this candidate only; the
                    // other candidate keeps the pad soil's cohesion.
                    if (GlobalVar.Preferences.NoCohesionOnSliding)
                    {
                        SlidingOnLevelingPad = (row0.SumVFndnLRFD_S1aSLDG * (Math.Tan(WallStructureRef.FoundationSoil.Phi))) * WallStructureRef.Factors.RfGsl[0];
                    }
                    else 
                    {
                        // In this block SlidingOnLevelingPad is built from the foundation soil's
                        // Phi and Coh, and SlidingOnNative from the leveling pad soil's.
                        SlidingOnLevelingPad = (row0.SumVFndnLRFD_S1aSLDG * (Math.Tan(WallStructureRef.FoundationSoil.Phi)) + (WallStructureRef.Geometry.LpWidth + WallStructureRef.Geometry.LpThickness) * WallStructureRef.FoundationSoil.Coh) * WallStructureRef.Factors.RfGsl[0];                        
                    }
                        
                    SlidingOnLevelingPad -= row0.Horiz[23];

                    double SlidingOnNative = (row0.SumVFndnLRFD_S1aSLDG * (Math.Tan(WallStructureRef.LevelingPadSoil.Phi)) + WallStructureRef.LevelingPadSoil.Coh * SoilContactWidth) * WallStructureRef.Factors.RfGsl[0];
                    SlidingOnNative -= row0.Horiz[23];
                    // The smaller candidate governs and replaces the reference result, including
                    // any passive term added above. For example, V = 100, tan φ of 0.6 and 0.5, no
                    // cohesion, RfGsl[0] = 0.9 and Horiz[23] = 5 give 49 and 40, so 40 is kept.
                    row0.SumForcesReFndnLRFD_S1a = Math.Min(SlidingOnLevelingPad, SlidingOnNative);
 
                    if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete || GlobalVar.Preferences.SlidingOnFoundation)
                    {
                        // Passive pressure is added back here whatever PassiveResistance is,
                        // because SlidingOnFoundation is true in this branch.
                        row0.SumForcesReFndnLRFD_S1a += externalEP.CalcPp(WallStructureRef) * WallStructureRef.Factors.RfPs[0];
                    }
                }
                    // SlidingBase uses the base resisting total SumForcesReLRFD_S1a already held
                    // in row0, not the foundation total computed above.
                    WallStructureRef.OFoS.SlidingBase = row0.SumForcesReLRFD_S1a / row0.SumForcesDrLRFD_S1a;
                    // The condition reduces to: thickness below Util.ft_mt(0.3), or a concrete
                    // pad, or SlidingOnFoundation set.
                    if (!(!(WallStructureRef.Geometry.LpThickness < Util.ft_mt(0.3)) && WallStructureRef.LevelingPad != LevelingPdTypes.lpConcrete) || GlobalVar.Preferences.SlidingOnFoundation)
                    {
                        WallStructureRef.OFoS.SlidingFndn = row0.SumForcesReFndnLRFD_S1a / row0.SumForcesDrLRFD_S1a;
                    }
                    else
                    {
                        // A ratio of 100 makes the final check pass when the condition above does
                        // not hold.
                        WallStructureRef.OFoS.SlidingFndn = 100;
                    }
            }
            return WallStructureRef.OFoS.SlidingFndn > 1.0;
        }
        #endregion
    }
}
