/*
 * Extends the 2012 gravity wall design by tagging the section as AASHTO LRFD 2014 and adding a
 * seismic bearing check after the inherited static one. The check reads wall rows, geometry,
 * soils, factors and seismic eccentricities from WallStructureRef, and computes two cases in
 * parallel, suffixed Pae and Pir. It stores each case's capacity, applied stress and
 * capacity/stress ratio back on WallStructureRef and its seisOFoS. The base CalcBearing must run
 * first, since its result is combined into the final answer.
 */
using System;
using System.Drawing;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;
using System.Windows.Forms;


namespace CydaZo
{
    public class GravityLrfd2014Design : GravityLRFD2012Design
    {
        public GravityLrfd2014Design(Section section) : base(section)

        {
            Section.DesignMethod = TDesignMethod.AASHTO_LRFD_2014;
        }

        /// <summary>
        /// Returns false if the base check fails or, with seismic on, if either seismic bearing
        /// ratio falls below 1.
        /// </summary>
        public override bool CalcBearing(double baseLength)
        {
            bool ok = base.CalcBearing(baseLength);

            if (WallStructureRef.Seismic.SeismicOn)
            {
                // Index of the last wall row, whose length sets the footing width.
                int BCnt = WallStructureRef.WallRows.Count - 1;

                double Bf = WallStructureRef.Geometry.LpThickness;
                double B = WallStructureRef.WallRows[BCnt].Length + Bf;
                // Effective widths reduce B by twice each case's eccentricity, e.g. B = 5 and e =
                // 0.4 gives B1 = 4.2.
                double B1 = B - (2.0 * WallStructureRef.seisOFoS.EccLRFD_Pae_S1b);
                double B2 = B - (2.0 * WallStructureRef.seisOFoS.EccLRFD_Pir_S1b);
                double D;
                // With the ZeroEmbedment preference, embedment is dropped from the surcharge depth
                // term.
                if (GlobalVar.Preferences.ZeroEmbedment) D = 0.0;
                else D = WallStructureRef.Geometry.Embed;

                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel ||
                    (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete && 
                     WallStructureRef.Geometry.LpThickness < GlobalVar.Preferences.LvlPadLimit))
                {
                    B = WallStructureRef.WallRows[BCnt].Length + Bf;
                    B1 = B - (2.0 * WallStructureRef.seisOFoS.EccLRFD_Pae_S1b);
                    B2 = B - (2.0 * WallStructureRef.seisOFoS.EccLRFD_Pir_S1b);
                }
                else if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete && WallStructureRef.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
                { 
                    // Leveling Pad
                     B = WallStructureRef.WallRows[BCnt].Length + WallStructureRef.Geometry.LpWidthFront+ WallStructureRef.Geometry.LpWidthRear;
                    // A thick concrete pad widens the footing by its front and rear widths and
                    // uses the pad-level eccentricities (suffix F).
                    B1 = B - (2.0 * WallStructureRef.seisOFoS.EccLRFD_Pae_S1bF);
                    B2 = B - (2.0 * WallStructureRef.seisOFoS.EccLRFD_Pir_S1bF);
                }

                // The larger effective width is the denominator for the below-pad water reduction
                // of Ng_m.
                var mynew = Math.Max(B1, B2);


                // Water reduction multipliers on the Nq and Ng terms; both stay 1 when there is no
                // water.
                double Ng_m = 1.0;
                double Nq_m = 1;
                if (WallStructureRef.Geometry.Water)
                {
                    // Depth from the ground surface to the pad bottom; ElevFront is compared
                    // against its negative.
                    double D_LP = WallStructureRef.Geometry.Embed + WallStructureRef.Geometry.LpThickness;

                    if (WallStructureRef.Geometry.ElevFront >= -D_LP)
                    {
                        // Water at or above the pad bottom halves the Ng term.
                        Ng_m = 0.5;
                        if (WallStructureRef.Geometry.ElevFront <= -D_LP)
                            Nq_m = 1;
                        else
                        {
                            // The water's height above the pad bottom is capped at D_LP, e.g. D_LP
                            // = 2 and ElevFront = -1 give delta 1 and Nq_m = 0.75, while ElevFront
                            // = 0 gives 0.5.
                            var delta_global = D_LP + WallStructureRef.Geometry.ElevFront;
                            if (delta_global > D_LP)
                                delta_global = D_LP;
                            Nq_m = 1 - 0.5 * (delta_global / D_LP);
                            if (Nq_m > 1) Nq_m = 1;
                        }
                    }
                    else if (WallStructureRef.Geometry.ElevFront < -D_LP)
                    {
                        // Water below the pad bottom recovers Ng linearly with depth, e.g. D_LP =
                        // 2, ElevFront = -4 and mynew = 4 give 0.5 + 0.5 * 2 / 4 = 0.75, capped at
                        // 1.
                        Ng_m = 0.5 + 0.5 * ((-WallStructureRef.Geometry.ElevFront - D_LP) / (mynew));
                        if (Ng_m > 1) Ng_m = 1;
                    }
                    else
                    {
                        if (WallStructureRef.Geometry.ElevFront == D_LP)
                            Nq_m = 0.5;
                        else
                        {
                            double z = WallStructureRef.Geometry.ElevFront;
                            Nq_m = 1 - 0.5 * (z / D_LP);
                            if (Nq_m > 1) Nq_m = 1;
                        }
                    }
                }



                // A positive seismic allowable bearing on the foundation soil replaces the
                // computed capacity for both cases.
                if (WallStructureRef.FoundationSoil.AllowableBearingSeis > 0)
                {
                    WallStructureRef.Qrs_Pae_S1b= WallStructureRef.FoundationSoil.AllowableBearingSeis;
                    WallStructureRef.Qrs_Pir_S1b = WallStructureRef.FoundationSoil.AllowableBearingSeis;
                }
                else
                {
                    // Capacity is (c·Ncm + (Bf + D)·γ·Nqm·Nq_m + 0.5·γ·B'·Ngm·Ng_m) times the
                    // bearing resistance factor RfBr[1], where B' is B1 or B2 per case.
                    WallStructureRef.Qrs_Pae_S1b = (WallStructureRef.ExternalSoil.Coh * WallStructureRef.ResultData.Ncm + 
                        ((Bf + D) * WallStructureRef.FoundationSoil.Gamma * WallStructureRef.ResultData.Nqm* Nq_m + 0.5 *
                         WallStructureRef.FoundationSoil.Gamma * B1 * WallStructureRef.ResultData.Ngm  * Ng_m)) *
                                                        WallStructureRef.Factors.RfBr[1];
                    WallStructureRef.Qrs_Pir_S1b = (WallStructureRef.ExternalSoil.Coh * WallStructureRef.ResultData.Ncm +
                        ((Bf + D) * WallStructureRef.FoundationSoil.Gamma * WallStructureRef.ResultData.Nqm* Nq_m + 0.5 *
                         WallStructureRef.FoundationSoil.Gamma * B2 * WallStructureRef.ResultData.Ngm  * Ng_m)) *
                                                        WallStructureRef.Factors.RfBr[1];
                }


                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete && WallStructureRef.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
                {
                    // For a thick concrete pad the stress is the eccentric vertical load over the
                    // pad bottom width, measured from the front to the back pad corner, less twice
                    // the pad-level eccentricity.
                    WallStructureRef.sBearingLRFD_Pae_S1b = WallStructureRef.ResultData.SumVsFndnLRFD_Pae_S1bEcc /
                                         (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X - 2*WallStructureRef.seisOFoS.EccLRFD_Pae_S1bF);
                    WallStructureRef.sBearingLRFD_Pir_S1b = WallStructureRef.ResultData.SumVsFndnLRFD_Pir_S1bEcc /
                                         (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X - 2 * WallStructureRef.seisOFoS.EccLRFD_Pir_S1bF);
                }
                else
                {
                    // Otherwise the width is the BottomBack x-coordinate plus Bf, less twice the
                    // eccentricity.
                    WallStructureRef.sBearingLRFD_Pae_S1b = WallStructureRef.ResultData.SumVsFndnLRFD_Pae_S1bEcc / (WallStructureRef.GeoPts.BottomBack.X - 2 * WallStructureRef.seisOFoS.EccLRFD_Pae_S1b + Bf);
                    WallStructureRef.sBearingLRFD_Pir_S1b = WallStructureRef.ResultData.SumVsFndnLRFD_Pir_S1bEcc / (WallStructureRef.GeoPts.BottomBack.X - 2 * WallStructureRef.seisOFoS.EccLRFD_Pir_S1b + Bf);
                }
                // Ratios above 1 mean capacity exceeds the applied stress; they are stored even
                // when the check fails.
                WallStructureRef.seisOFoS.BearingLRFD_Pae_S1b = WallStructureRef.Qrs_Pae_S1b / WallStructureRef.sBearingLRFD_Pae_S1b;
                WallStructureRef.seisOFoS.BearingLRFD_Pir_S1b = WallStructureRef.Qrs_Pir_S1b / WallStructureRef.sBearingLRFD_Pir_S1b;

                if ((WallStructureRef.seisOFoS.BearingLRFD_Pae_S1b < 1) ||
                    (WallStructureRef.seisOFoS.BearingLRFD_Pir_S1b < 1) ||
                    (ok == false))
                {
                    return false;
                }
            }

            return ok;
        }
    }
}
