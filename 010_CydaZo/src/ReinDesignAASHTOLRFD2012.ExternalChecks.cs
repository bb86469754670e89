/*
 * Runs the LRFD 2012 external stability checks for a reinforced wall, which are sliding,
 * eccentricity and bearing, and adds two searches that lengthen the reinforcement. Each check
 * reads force and moment sums from WallStructureRef.ResultData and writes ratios into OFoS, or
 * into seisOFoS when seismic is on. CalcSliding runs CalcStaticSliding first and then adds the
 * seismic Pae and Pir ratios. CalcBearing reads the eccentricities that CalcEccentricity stores,
 * so it needs those values in place. In new-calc mode with no fixed length, the sliding and
 * eccentricity checks lengthen the first reinforcing layer by Geometry.Increment and call
 * themselves again. GetConnection reduces a peak connection strength through creep and durability
 * factors.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CydaZo.Routines;


namespace CydaZo
{
    public partial class ReinDesignAASHTOLRFD2012 : ReinDesignAASHTO2002
    {
        /// <summary>
        /// CalcSliding is populated with figures 10-9 and 10-10 in the AASHTO code
        /// </summary>
        public override bool CalcSliding()
        {
            //figure 10-9 and 10-10 in code			6/17/97

            bool P = CalcStaticSliding();

            // The seismic resisting forces are rebuilt only when seismic is on and at least one
            // reinforcing layer exists. Their cohesion term runs over CalcReinEndBottom.X, whereas
            // the static check uses FreinLength.
            if (WallStructureRef.Seismic.SeismicOn && WallStructureRef.Reinforcing.Count > 0)
            {
                // Resistance is the vertical sum times tan(phi) plus cohesion times the base
                // width, and Math.Tan takes radians. For example, V = 200, phi = 0.5236 (tan ≈
                // 0.577), c = 5 and width 6 give about 115.5 + 30 = 145.5.
                WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a = WallStructureRef.ResultData.SumVsLRFD_Pae_S1aSldg * Math.Tan(WallStructureRef.InternalSoil.Phi) + WallStructureRef.InternalSoil.Coh * WallStructureRef.GeoPts.CalcReinEndBottom.X;
                // This is the same expression with the foundation soil's phi and cohesion, giving
                // resistance along the foundation interface.
                WallStructureRef.ResultData.SumForcesReSFndn_Pae_LRFD_S1a = WallStructureRef.ResultData.SumVsLRFD_Pae_S1aSldg * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.CalcReinEndBottom.X;


                // The Pir case mirrors the Pae case but uses its own vertical sum.
                WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a = WallStructureRef.ResultData.SumVsLRFD_Pir_S1aSldg * Math.Tan(WallStructureRef.InternalSoil.Phi) + WallStructureRef.InternalSoil.Coh * WallStructureRef.GeoPts.CalcReinEndBottom.X;
                WallStructureRef.ResultData.SumForcesReSFndn_Pir_LRFD_S1a = WallStructureRef.ResultData.SumVsLRFD_Pir_S1aSldg * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.FoundationSoil.Coh * WallStructureRef.GeoPts.CalcReinEndBottom.X;

                // Each ratio divides resisting force by the driving force of the same case. Unlike
                // the static terms in CalcStaticSliding, these are not scaled by RfSl[0].
                WallStructureRef.seisOFoS.SlidingPae = WallStructureRef.ResultData.SumForcesReS_Pae_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a;
                WallStructureRef.seisOFoS.SlidingPaeFndn = WallStructureRef.ResultData.SumForcesReSFndn_Pae_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pae_LRFD_S1a;

                WallStructureRef.seisOFoS.SlidingPir = WallStructureRef.ResultData.SumForcesReS_Pir_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a;
                WallStructureRef.seisOFoS.SlidingPirFndn = WallStructureRef.ResultData.SumForcesReSFndn_Pir_LRFD_S1a / WallStructureRef.ResultData.SumForcesDrS_Pir_LRFD_S1a;

                // SlidingBase keeps the lower of the two internal-soil ratios. The foundation
                // ratios do not enter it.
                WallStructureRef.seisOFoS.SlidingBase = Math.Min(WallStructureRef.seisOFoS.SlidingPae, WallStructureRef.seisOFoS.SlidingPir);

                // To pass, the static result must pass and all four seismic ratios must be at
                // least 1.0, compared unrounded. CalcStaticSliding rounds to two places first, so
                // 0.996 passes there but fails here.
                if (P &&
                    (WallStructureRef.seisOFoS.SlidingPae >= 1.0 &&
                    WallStructureRef.seisOFoS.SlidingPaeFndn >= 1.0 &&
                    WallStructureRef.seisOFoS.SlidingPir >= 1.0 &&
                    WallStructureRef.seisOFoS.SlidingPirFndn >= 1.0))
                    return true;
                else
                    return false;
            }
            else
            {
                // The seismic ratios are not recomputed on this path, so the test reads whatever
                // seisOFoS already holds.
                if (P &&
                    (WallStructureRef.seisOFoS.SlidingPae >= 1.0 &&
                    WallStructureRef.seisOFoS.SlidingPaeFndn >= 1.0 &&
                    WallStructureRef.seisOFoS.SlidingPir >= 1.0 &&
                    WallStructureRef.seisOFoS.SlidingPirFndn >= 1.0))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Computes the static sliding ratios and, when seismic LRFD is selected, the seismic ones
        /// based on FreinLength. In new-calc mode with no fixed length, it first grows the first
        /// layer until the ratios reach 1.0 or the length passes 4 × wall height.
        /// </summary>
        private bool CalcStaticSliding()
        {
            WallStructureRef.OFoS.SlidingFndn = 100.0; //no sliding on foundation calcs in LRFD 2012

            // Resistance is the sliding vertical sum times tan(phi) plus cohesion over the full
            // reinforced length. The internal and foundation versions differ only in which soil
            // supplies phi and cohesion.
            WallStructureRef.ResultData.SumForcesReLRFD_S1a = WallStructureRef.ResultData.SumVLRFD_S1aSldng * Math.Tan(WallStructureRef.InternalSoil.Phi) + WallStructureRef.ResultData.FreinLength * WallStructureRef.InternalSoil.Coh;
            WallStructureRef.ResultData.SumForcesReFndnLRFD_S1a = WallStructureRef.ResultData.SumVLRFD_S1aSldng * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.ResultData.FreinLength * WallStructureRef.FoundationSoil.Coh;

            // Both resistances are scaled by the first sliding resistance factor before the ratios
            // are formed. For example, a factor of 0.9 turns 145.5 into about 130.95.
            WallStructureRef.ResultData.SumForcesReLRFD_S1a *= WallStructureRef.Factors.RfSl[0];
            WallStructureRef.ResultData.SumForcesReFndnLRFD_S1a *= WallStructureRef.Factors.RfSl[0];

            // Both ratios share one driving force, and SlidingBase simply copies Sliding here.
            WallStructureRef.OFoS.Sliding = WallStructureRef.ResultData.SumForcesReLRFD_S1a / WallStructureRef.ResultData.SumForcesDrLRFD_S1a;
            WallStructureRef.OFoS.SlidingBase = WallStructureRef.OFoS.Sliding;
            WallStructureRef.OFoS.SlidingFndn = WallStructureRef.ResultData.SumForcesReFndnLRFD_S1a / WallStructureRef.ResultData.SumForcesDrLRFD_S1a;

            // Automatic lengthening needs all three conditions: a new calculation, no fixed
            // length, and a first layer that is not intermediate.
            if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
                if (WallStructureRef.Geometry.FixedLen == 0)
                    if (!WallStructureRef.Reinforcing[0].Intermediate)
                    {
                        // This test is unrounded, so a ratio of 0.996 still lengthens the layer
                        // even though the rounded check at the end would accept it.
                        if (((WallStructureRef.OFoS.Sliding < 1.0 || WallStructureRef.OFoS.SlidingBase < 1.0)) ||
                            (WallStructureRef.OFoS.SlidingFndn < 1.0))
                        {
                            // The layer grows by one Increment, and reactions are rebuilt at the
                            // current FreinLength before the method recurses. The recursive return
                            // value is discarded. As the calls unwind, each outer frame runs the
                            // remaining checks on the ratios the deepest call stored.
                            WallStructureRef.Reinforcing[0].Lngth += WallStructureRef.Geometry.Increment;
                            LengthenReinforcing(0, WallStructureRef.Geometry.Increment);
                            CalcReactions(0, WallStructureRef.ResultData.FreinLength);

                            // Recursion stops with a message once FreinLength is more than four
                            // times Ht; for example, Ht = 5 gives a cap of 20. The method still
                            // goes on to judge the ratios it has.
                            if (WallStructureRef.ResultData.FreinLength > 4 * WallStructureRef.Geometry.Ht)
                                MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                            else
                                CalcStaticSliding();
                        }
                    }

            // The design method is a flag set, so any one of the three seismic methods selects
            // this branch. This branch returns directly, so the static ratios are checked here
            // together with the seismic ones.
            if (WallStructureRef.Seismic.SeismicOn && (Section.DesignMethod & TDesignMethod.AASHTO_LRFD) > 0)
            {
                // Seismic resistance uses the seismic vertical sum and the full length, without
                // the RfSl factor applied to the static terms.
                WallStructureRef.ResultData.SumForcesReSLRFD_S1a = WallStructureRef.ResultData.SumVsLRFD_S1a * Math.Tan(WallStructureRef.InternalSoil.Phi) + WallStructureRef.ResultData.FreinLength * WallStructureRef.InternalSoil.Coh;
                WallStructureRef.ResultData.SumForcesReFndnSLRFD_S1a = WallStructureRef.ResultData.SumVsLRFD_S1a * Math.Tan(WallStructureRef.FoundationSoil.Phi) + WallStructureRef.ResultData.FreinLength * WallStructureRef.FoundationSoil.Coh;

                WallStructureRef.seisOFoS.Sliding = WallStructureRef.ResultData.SumForcesReSLRFD_S1a / WallStructureRef.ResultData.SumForcesDrSLRFD_S1a;
                WallStructureRef.seisOFoS.SlidingBase = WallStructureRef.seisOFoS.Sliding;
                WallStructureRef.seisOFoS.SlidingFndn = WallStructureRef.ResultData.SumForcesReFndnSLRFD_S1a / WallStructureRef.ResultData.SumForcesDrSLRFD_S1a;

                // All four ratios, seismic and static, are rounded to two places and must each be
                // at least 1.0.
                if (Math.Round(WallStructureRef.seisOFoS.Sliding, 2) >= 1.0 && Math.Round(WallStructureRef.seisOFoS.SlidingFndn, 2) >= 1.0 &&
                    Math.Round(WallStructureRef.OFoS.Sliding, 2) >= 1.0 && Math.Round(WallStructureRef.OFoS.SlidingFndn, 2) >= 1.0)
                    return true;
                else
                    return false;
            }

            // Rounding to two places turns 0.996 into 1.00, which passes, and 0.994 into 0.99,
            // which fails.
            if (Math.Round(WallStructureRef.OFoS.Sliding, 2) < 1.0)
                return false;

            if (Math.Round(WallStructureRef.OFoS.SlidingFndn, 2) < 1.0)
                return false;

            return true;
        }

        /// <summary>
        /// CalcEccentricity is populated with figures 11-15 and 11-16 in the AASHTO code.
        /// </summary>
        public override bool CalcEccentricity()
        {
            //Figure 11-10 and 11-16	4/16/95
            WallStructureRef.OFoS.EccLRFD_S1a = (WallStructureRef.ResultData.SumMomReCLRFD_S1a + WallStructureRef.ResultData.SumMomDrCLRFD_S1a) / WallStructureRef.ResultData.SumVLRFD_S1aEcc;
            // Each eccentricity is the sum of the two moment sums of that case divided by its
            // vertical load, and S1b uses the foundation vertical sum. For example, moments adding
            // to −15 over a vertical load of 50 give e = −0.3.
            WallStructureRef.OFoS.EccLRFD_S1b = (WallStructureRef.ResultData.SumMomReCLRFD_S1b + WallStructureRef.ResultData.SumMomDrCLRFD_S1b) / WallStructureRef.ResultData.SumVFndnLRFD_S1b;
            WallStructureRef.OFoS.EccLRFD_Service = (WallStructureRef.ResultData.SumMomReCLRFD_Service + WallStructureRef.ResultData.SumMomDrCLRFD_Service) / WallStructureRef.ResultData.SumVLRFD_Service;

            // The ratios are |e| over the reinforced length, so the sign is dropped. For example,
            // e = −0.3 with length 6 gives 0.05, the same as e = +0.3.
            WallStructureRef.OFoS.Eccentricity_S1a = Math.Abs(WallStructureRef.OFoS.EccLRFD_S1a) / WallStructureRef.ResultData.FreinLength;
            WallStructureRef.OFoS.Eccentricity_S1b = Math.Abs(WallStructureRef.OFoS.EccLRFD_S1b) / WallStructureRef.ResultData.FreinLength;
            WallStructureRef.OFoS.Eccentricity_Service = Math.Abs(WallStructureRef.OFoS.EccLRFD_Service) / WallStructureRef.ResultData.FreinLength;

            // Seismic eccentricities are refreshed only for an LRFD method with seismic on. Any
            // exception is swallowed: fields written before it keep their new values, and the rest
            // keep their earlier contents.
            if (WallStructureRef.Seismic.SeismicOn && (Section.DesignMethod & TDesignMethod.AASHTO_LRFD) > 0)
            {
                try
                {
                    WallStructureRef.seisOFoS.EccLRFD_S1a = (WallStructureRef.ResultData.SumMomReCSLRFD_S1a + WallStructureRef.ResultData.SumMomDrCSLRFD_S1a) / WallStructureRef.ResultData.SumVsLRFD_S1a;
                    WallStructureRef.seisOFoS.EccLRFD_S1b = (WallStructureRef.ResultData.SumMomReCSLRFD_S1b + WallStructureRef.ResultData.SumMomDrCSLRFD_S1b) / WallStructureRef.ResultData.SumVsLRFD_S1b;
                    WallStructureRef.seisOFoS.EccLRFD_Service = (WallStructureRef.ResultData.SumMomReCSLRFD_Service + WallStructureRef.ResultData.SumMomDrCSLRFD_Service) / WallStructureRef.ResultData.SumVsLRFD_Service;

                    WallStructureRef.seisOFoS.Eccentricity_S1a = Math.Abs(WallStructureRef.seisOFoS.EccLRFD_S1a) / WallStructureRef.ResultData.FreinLength;
                    WallStructureRef.seisOFoS.Eccentricity_S1b = Math.Abs(WallStructureRef.seisOFoS.EccLRFD_S1b) / WallStructureRef.ResultData.FreinLength;
                    WallStructureRef.seisOFoS.Eccentricity_Service = Math.Abs(WallStructureRef.seisOFoS.EccLRFD_Service) / WallStructureRef.ResultData.FreinLength;
                }
                catch
                {
                    //do nothing and keep shooting
                }
            }

            // In new-calc mode with no fixed length, an S1a ratio above the allowed eccentricity
            // grows the first layer by one Increment and reruns the method. It stops with a
            // message once FreinLength exceeds 4 × Ht. Unlike the sliding check, an intermediate
            // first layer is not exempt.
            if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
                if (WallStructureRef.Geometry.FixedLen == 0)
                {
                    if (WallStructureRef.OFoS.Eccentricity_S1a > 0 &&
                        WallStructureRef.OFoS.Eccentricity_S1a > WallStructureRef.IFoS.Eccentricity)
                    {
                        WallStructureRef.Reinforcing[0].Lngth += WallStructureRef.Geometry.Increment;
                        LengthenReinforcing(0, WallStructureRef.Geometry.Increment);
                        CalcReactions(0, WallStructureRef.ResultData.FreinLength);

                        if (WallStructureRef.ResultData.FreinLength > 4 * WallStructureRef.Geometry.Ht)
                            MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                        else
                            CalcEccentricity();
                    }
                }

            // Only S1a and S1b are held to the limit; the Service ratio is computed but not
            // tested. The comparison is strict, so a ratio exactly equal to the limit passes.
            if (WallStructureRef.OFoS.Eccentricity_S1a > WallStructureRef.IFoS.Eccentricity)
                return false;

            if (WallStructureRef.OFoS.Eccentricity_S1b > WallStructureRef.IFoS.Eccentricity)
                return false;

            // The seismic ratios are tested whenever seismic is on, even when the block above did
            // not refresh them.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                if (WallStructureRef.seisOFoS.Eccentricity_S1a > WallStructureRef.seisIFoS.Eccentricity)
                    return false;

                if (WallStructureRef.seisOFoS.Eccentricity_S1b > WallStructureRef.seisIFoS.Eccentricity)
                    return false;

                else
                    return true;
            }

            return true;
        }

        /// <summary>
        /// CalcBearing is populated with Figures 11-17 and 11-18 in the AASHTO code.
        /// </summary>
        public override bool CalcBearing(double baseLength)
        {
            //Figure 11-3 and 11-13 in code	--- these boxes are both neg and pos moments
            //11-16 and 11-17
            double Depth;

            // Embedment depth feeds only the Nqm term, so with ZeroEmbedment that term drops out
            // entirely.
            if (GlobalVar.Preferences.ZeroEmbedment)
                Depth = 0;
            else
                Depth = WallStructureRef.Geometry.Embed;

            //Check bearing assuming 2 x eccentricity
            double L;
            // The effective width is the length minus twice a positive eccentricity, with
            // LpThickness added back when LpWidthRear reaches the reinforced length. For example,
            // length 6 and e = 0.4 give 5.2, or 5.7 with LpThickness 0.5. Zero or negative
            // eccentricity keeps the full length.
            if (WallStructureRef.OFoS.EccLRFD_S1b > 0)
            {
                if (WallStructureRef.Geometry.LpWidthRear >= WallStructureRef.ResultData.FreinLength)
                    L = WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.OFoS.EccLRFD_S1b + WallStructureRef.Geometry.LpThickness;
                else
                {
                    L = WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.OFoS.EccLRFD_S1b;
                }
            }
            else
            {
                L = WallStructureRef.ResultData.FreinLength;
            }

            // Capacity is c·Ncm + D·γ·Nqm·Cwq + 0.5·γ·L·Ngm·Cwg. By operator precedence,
            // DepthCorrectionFactor multiplies only the last, width-dependent term, and only in
            // this S1b version.
            WallStructureRef.QrS1b = WallStructureRef.FoundationSoil.Coh * WallStructureRef.ResultData.Ncm + Depth * WallStructureRef.FoundationSoil.Gamma * WallStructureRef.ResultData.Nqm * WallStructureRef.ResultData.Cwq + .5 * WallStructureRef.FoundationSoil.Gamma * L * WallStructureRef.ResultData.Ngm * WallStructureRef.ResultData.Cwg * WallStructureRef.ResultData.DepthCorrectionFactor;
            // The S1b capacity uses RfBr[0], while the service capacity below uses RfBr[2].
            WallStructureRef.QrS1b *= WallStructureRef.Factors.RfBr[0];
            // Applied pressure divides the foundation vertical load by the same width L, so
            // pressure and capacity share one width. When e ≤ 0, L already equals the full length.
            if (WallStructureRef.OFoS.EccLRFD_S1b > 0)
            {
                WallStructureRef.BearingLRFD_S1b = WallStructureRef.ResultData.SumVFndnLRFD_S1b / L;
            }
            else
            {
                WallStructureRef.BearingLRFD_S1b = WallStructureRef.ResultData.SumVFndnLRFD_S1b / WallStructureRef.ResultData.FreinLength;
            }

            // The ratio is factored capacity over applied pressure; for example, 300 over 150
            // gives 2.0.
            WallStructureRef.OFoS.BearingLRFD_S1b = WallStructureRef.QrS1b / WallStructureRef.BearingLRFD_S1b;



            // The service case repeats the width rule with the service eccentricity. L is reused
            // and ends up holding the service width.
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                if (WallStructureRef.Geometry.LpWidthRear >= WallStructureRef.ResultData.FreinLength)

                    L = WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.OFoS.EccLRFD_Service + WallStructureRef.Geometry.LpThickness;
                else
                {
                    L = WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.OFoS.EccLRFD_Service;
                }
            }
            else
            {
                L = WallStructureRef.ResultData.FreinLength;
            }
            // This is the S1b capacity formula without DepthCorrectionFactor.
            WallStructureRef.QrService = WallStructureRef.FoundationSoil.Coh * WallStructureRef.ResultData.Ncm + Depth * WallStructureRef.FoundationSoil.Gamma * WallStructureRef.ResultData.Nqm * WallStructureRef.ResultData.Cwq + .5 * WallStructureRef.FoundationSoil.Gamma * L * WallStructureRef.ResultData.Ngm * WallStructureRef.ResultData.Cwg;
            WallStructureRef.QrService *= WallStructureRef.Factors.RfBr[2];
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                WallStructureRef.BearingLRFD_Service = WallStructureRef.ResultData.SumVLRFD_Service / L;
            }
            else
            {
                WallStructureRef.BearingLRFD_Service = WallStructureRef.ResultData.SumVLRFD_Service / WallStructureRef.ResultData.FreinLength;
            }
            WallStructureRef.OFoS.BearingLRFD_Service = WallStructureRef.QrService / WallStructureRef.BearingLRFD_Service;

            if (WallStructureRef.Seismic.SeismicOn)
            {
                // The service width left in L is passed on, but CalcBearingSeismic uses it only
                // for its first WaterCorrectionFactor call before deriving its own width.
                CalcBearingSeismic(L, Depth);
            }

            // Only the S1b ratio, plus its seismic counterpart when seismic is on, decides the
            // result. The service ratios are stored but not tested.
            if (WallStructureRef.OFoS.BearingLRFD_S1b < 1.0)
                return false;

            else
            {
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    if (WallStructureRef.seisOFoS.BearingLRFD_S1b < 1.0)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Computes the seismic S1b bearing ratio and a seismic service pressure. It writes
        /// QrService, replacing the value CalcBearing stored just before calling it.
        /// </summary>
        public void CalcBearingSeismic(double baseWidth, double depthEmbedment)
        {
            WaterCorrectionFactor(depthEmbedment, baseWidth); // No Seismic consideration on water tables. 2011/01/22 redmine#4850.

            if (WallStructureRef.seisOFoS.EccLRFD_S1b > 0)
            {
                // The seismic width is the length minus twice the seismic S1b eccentricity. Unlike
                // the static S1b case, no LpThickness is added.
                baseWidth = WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.seisOFoS.EccLRFD_S1b;
            }
            else
            {
                baseWidth = WallStructureRef.ResultData.FreinLength;
            }

            // The second call uses the seismic width just derived, after the first call used the
            // width passed in.
            WaterCorrectionFactor(depthEmbedment, baseWidth); // No Seismic consideration on water tables. 2011/01/22 redmine#4850.

            // This matches the static service formula, with no DepthCorrectionFactor, but is
            // factored by RfBr[0].
            WallStructureRef.QrsS1b = WallStructureRef.FoundationSoil.Coh * WallStructureRef.ResultData.Ncm + depthEmbedment * WallStructureRef.FoundationSoil.Gamma * WallStructureRef.ResultData.Nqm * WallStructureRef.ResultData.Cwq +
                     .5 * WallStructureRef.FoundationSoil.Gamma * baseWidth * WallStructureRef.ResultData.Ngm * WallStructureRef.ResultData.Cwg;

            WallStructureRef.QrsS1b *= WallStructureRef.Factors.RfBr[0];
            if (WallStructureRef.seisOFoS.EccLRFD_S1b > 0)
            {
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b / baseWidth;
            }
            else
            {
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b / WallStructureRef.ResultData.FreinLength;
            }

            // The ratio is formed here, before sBearingLRFD_S1b is rewritten below, so the ratio
            // keeps the pressure computed above.
            WallStructureRef.seisOFoS.BearingLRFD_S1b = WallStructureRef.QrsS1b / WallStructureRef.sBearingLRFD_S1b;

            // The stored pressure is recomputed with L − 2e whenever that width stays positive, so
            // a negative eccentricity widens the divisor. For example, length 6 and e = −0.3
            // divide by 6.6, while the ratio above used 6.
            if (WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.seisOFoS.EccLRFD_S1b > 0)
            {
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b / (WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.seisOFoS.EccLRFD_S1b);
            }
            else
            {
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b / WallStructureRef.ResultData.FreinLength;
            }

            // The service width comes from the static service eccentricity in OFoS.
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                baseWidth = WallStructureRef.ResultData.FreinLength - 2 * WallStructureRef.OFoS.EccLRFD_Service;
            }
            else
            {
                baseWidth = WallStructureRef.ResultData.FreinLength;
            }
            WallStructureRef.QrService = WallStructureRef.FoundationSoil.Coh * WallStructureRef.ResultData.Ncm + depthEmbedment * WallStructureRef.FoundationSoil.Gamma * WallStructureRef.ResultData.Nqm * WallStructureRef.ResultData.Cwq + .5 * WallStructureRef.FoundationSoil.Gamma * baseWidth * WallStructureRef.ResultData.Ngm * WallStructureRef.ResultData.Cwg;
            WallStructureRef.QrService *= WallStructureRef.Factors.RfBr[2];
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                WallStructureRef.sBearingLRFD_Service = WallStructureRef.ResultData.SumVsLRFD_Service / baseWidth;
            }
            else
            {
                WallStructureRef.sBearingLRFD_Service = WallStructureRef.ResultData.SumVsLRFD_Service / WallStructureRef.ResultData.FreinLength;
            }
            // This result is written to OFoS, not seisOFoS.
            WallStructureRef.OFoS.sBearingLRFD_Service = WallStructureRef.QrService / WallStructureRef.sBearingLRFD_Service;
        }

        /// <summary>
        /// This sets the reinforcement length to allow minimal sliding
        /// </summary>
        public override void SetSlidingLength()
        {
            // Steps from the current FreinLength by Geometry.Increment until every governing
            // sliding ratio reaches 1.0, L reaches FixedLen, or L exceeds twice GradeTop.Y.
            double L = WallStructureRef.ResultData.FreinLength;
            double TempOFoS;
            // Starting at −1 forces a first pass whenever L is below FixedLen.
            TempOFoS = -1;

            // The loop runs only while FixedLen is above L, so for non-negative L FixedLen is
            // nonzero and the self-lengthening in CalcStaticSliding, which needs FixedLen == 0,
            // stays off.
            while (TempOFoS < 1.0 && L < Section.WallStructure.Geometry.FixedLen)
            {
                // The force chain is rerun with L passed to CalcReactions before CalcSliding
                // evaluates the ratios.
                CalcReactions(0, L);
                CalcWeights();
                CalcVerticals();
                CalcHorizontals();
                CalcLengths();
                CalcLengthsCenter();
                SumForces();
                CalcSliding();

                // Without seismic, the governing value is the lower rounded static ratio. With
                // seismic, the rounded Pae and Pir internal ratios join it, but their foundation
                // versions do not.
                if (!Section.WallStructure.Seismic.SeismicOn)
                    TempOFoS = Math.Min(Math.Round(WallStructureRef.OFoS.Sliding, 2), Math.Round(WallStructureRef.OFoS.SlidingFndn, 2));
                else
                {
                    TempOFoS = Math.Min(Math.Round(WallStructureRef.OFoS.Sliding, 2), Math.Round(WallStructureRef.OFoS.SlidingFndn, 2));
                    TempOFoS = Math.Min(TempOFoS, Math.Round(WallStructureRef.seisOFoS.SlidingPae, 2));
                    TempOFoS = Math.Min(TempOFoS, Math.Round(WallStructureRef.seisOFoS.SlidingPir, 2));
                }

                // A failing length moves L up one Increment, grows the first layer in new-calc
                // mode, and copies L into FreinLength. For example, L = 5, Increment 0.5 and
                // FixedLen 7 try 5, 5.5, 6 and 6.5; reaching 7 ends the loop without a check at 7.
                if (TempOFoS < 1.0)
                {
                    L += WallStructureRef.Geometry.Increment;
                    if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
                    {
                        WallStructureRef.Reinforcing[0].Lngth += WallStructureRef.Geometry.Increment;
                        LengthenReinforcing(0, WallStructureRef.Geometry.Increment);
                    }
                    WallStructureRef.ResultData.FreinLength = L;
                }

                // The search exits once L passes twice GradeTop.Y, whether or not the ratios pass.
                if (L > 2f * WallStructureRef.GeoPts.GradeTop.Y) return;
            }
        }

        /// <summary>
        /// This sets the reinforcement length to allow minimal sliding while using the overturning moments to minimize the length
        /// </summary>
        public override bool SetOverturningLength()
        {
            // A fixed length skips the search and counts as passing.
            if (WallStructureRef.Geometry.FixedLen > 0) return true;

            double Length = WallStructureRef.ResultData.FreinLength;
            // Zeroing the ratio makes the loop run when IFoS.Overturning is positive. If that
            // limit is zero or less, the loop is skipped and true is returned with FreinLength
            // unchanged.
            WallStructureRef.OFoS.Overturning = 0;

            int ctr = 0;
            // The loop is capped at eleven passes. Reaching the cap shows a message and returns
            // false.
            while (WallStructureRef.OFoS.Overturning < WallStructureRef.IFoS.Overturning)
            {
                // Each pass rebuilds forces and moments at the trial Length before CalcOverturning
                // rates it.
                CalcReactions(0, Length);
                CalcWeights();
                CalcVerticals();
                CalcHorizontals();
                CalcLengths();
                CalcLengthsCenter();
                SumForces();
                CalcMoments();
                CalcMomentsCenter();
                SumMoments();
                SumMomentsCenter();
                CalcOverturning();

                // Length grows only on failure, and FreinLength is set only on success, so a
                // failed search leaves FreinLength at its starting value.
                if (WallStructureRef.OFoS.Overturning < WallStructureRef.IFoS.Overturning)
                {
                    Length += WallStructureRef.Geometry.Increment;
                }
                else
                {
                    WallStructureRef.ResultData.FreinLength = Length;
                }

                // For example, with Length = 4 and Increment 0.5 the eleventh pass tries 9.0,
                // after which ctr reaches 11.
                ctr++;
                if (ctr > 10)
                {
                    MessageBox.Show("Error setting lengths for Overturning");
                    return false;
                }
            }
            // This line is reached only when the loop condition fails or the loop is skipped, so
            // it always returns true.
            return WallStructureRef.OFoS.Overturning >= WallStructureRef.IFoS.Overturning;
        }

        /// <summary>
        /// The chain is CRru = CRu / TLot (TLot is kept in kN/m, CRu in the display unit), then CRcr = CRru / creep, then Tult = Tult_M · CRcr /
        /// RF_d. For example, 20 / 40 = 0.5, then 0.5 / 2 = 0.25, then 60 · 0.25 = 15, and 15 / 1.5
        /// = 10.
        /// </summary>
        public override double GetConnection(double normal)
        {
            // The unreduced peak is kept on the layer as Tultconn before any factor is applied.
            double Tult = GetPeakConnection(normal);

            WallStructureRef.Reinforcing[Idx].Tultconn = Tult;
            // A zero peak with a positive normal load is reported, but the chain still runs and
            // yields 0 as long as its divisors are nonzero.
            if (Routines.Routines.EQ(Tult, 0))
            {
                if (normal > 0) MessageBox.Show("error in connection");
            }

            // RFcncr is taken from the connection record's creep value and becomes the divisor for
            // CRcr.
            WallStructureRef.Reinforcing[Idx].RFcncr = WallStructureRef.Reinforcing[Idx].ConnRec.ConnCreep;
            WallStructureRef.Reinforcing[Idx].CRu = Tult;
            WallStructureRef.Reinforcing[Idx].CRru = WallStructureRef.Reinforcing[Idx].CRu / Util.kNm_ppf(WallStructureRef.Reinforcing[Idx].ConnRec.TLot);
            WallStructureRef.Reinforcing[Idx].CRcr = WallStructureRef.Reinforcing[Idx].CRru / WallStructureRef.Reinforcing[Idx].RFcncr;
            // The reduction scales Tult_M, not the peak, by CRcr.
            Tult = WallStructureRef.Reinforcing[Idx].Tult_M * WallStructureRef.Reinforcing[Idx].CRcr;
            Tult /= WallStructureRef.Reinforcing[Idx].RF_d;


            // For the ReturnValueBaskets or ReturnValueGeoWeb cases the normal load is not written
            // to the layer. Both paths return the same Tult.
            if (Routines.Routines.ReturnValueBaskets() || Routines.Routines.ReturnValueGeoWeb()) return Tult;
            else
            {
                WallStructureRef.Reinforcing[Idx].Normal = normal;
                return Tult;
            }

        }

        /// <summary>
        /// The method and levelingPad parameters do not affect the result. With UseEquivalentSlope
        /// on, a batter below Util.Radians(10) is treated as 0; otherwise the batter is returned
        /// unchanged.
        /// </summary>
        public override double SetFaceAngle(string method, bool levelingPad)
        {

            //Calculate equivalent angle
            if (GlobalVar.Preferences.UseEquivalentSlope)
                if (WallStructureRef.Geometry.Batter < Util.Radians(10))
                    return 0;
                else
                    return WallStructureRef.Geometry.Batter;
            else
                return WallStructureRef.Geometry.Batter;
        }

    }
}
