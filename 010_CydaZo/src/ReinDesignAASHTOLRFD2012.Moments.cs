/*
 * Extends an earlier AASHTO wall design with LRFD moment and force totals, which it writes into
 * the shared WallStructureRef.ResultData object. The two moment methods multiply each item's
 * vertical and horizontal force by its lever arm. One uses the LenX/LenY arms and the other the
 * LenXC/LenYC arms. Each then adds up resisting and overturning totals, plus separate seismic
 * totals when Seismic.SeismicOn is set. SumForces combines the same Vert and Horiz item arrays
 * with the factor arrays GdEv, GdDc, GdLl, GdEs and GdEh, picking one slot per case, to get
 * vertical and driving force totals for strength, seismic and service checks. Each override first
 * runs the base-class version and then sets its own values.
 */
using System;

namespace CydaZo
{
    /// <summary>
    /// Summary description for ReinDesignAASHTOLRFD2012.
    /// </summary>
    public partial class ReinDesignAASHTOLRFD2012 : ReinDesignAASHTO2002
    {
        /// <summary>
        /// Calculate the moment for all the standard forces (don't include 
        /// any seismic or other extra forces any forces that aren't used in all calculations).
        /// </summary>
        public override void CalcMoments()
        {
            // The base version runs first, so any item or total that it also sets is replaced by
            // what this override writes below.
            base.CalcMoments();

            // The four totals are reset before they are accumulated, so a repeated call does not
            // add onto the previous run. SumMoS and SumMrS stay 0 when seismic is off, because the
            // block that fills them is skipped.
            WallStructureRef.ResultData.SumMo = 0;
            WallStructureRef.ResultData.SumMr = 0;
            WallStructureRef.ResultData.SumMoS = 0;
            WallStructureRef.ResultData.SumMrS = 0;
            // The resisting moment of items 0 through 10 is vertical force times horizontal arm.
            // For example, Vert[3] = 12 and LenX[3] = 2.5 give MomY[3] = 30.
            for (int i = 0; i < 11; i++)
            {
                WallStructureRef.ResultData.MomY[i] = WallStructureRef.ResultData.Vert[i] * WallStructureRef.ResultData.LenX[i];
                // Because the loop bound stops below 11, this condition holds only for items 9 and
                // 10. Those are the only items in this range whose MomX is set here.
                if (i > 8 && i < 12)
                {
                    WallStructureRef.ResultData.MomX[i] = WallStructureRef.ResultData.Horiz[i] * WallStructureRef.ResultData.LenY[i];
                }
            }
            // Items 19, 26 and 25 are computed one by one because they lie outside the looped
            // range. Only 19 and 25 are added into the totals below; 26 is stored but not summed
            // here.
            WallStructureRef.ResultData.MomY[19] = WallStructureRef.ResultData.Vert[19] * WallStructureRef.ResultData.LenX[19];
            WallStructureRef.ResultData.MomX[19] = WallStructureRef.ResultData.Horiz[19] * WallStructureRef.ResultData.LenY[19];
            WallStructureRef.ResultData.MomY[26] = WallStructureRef.ResultData.Vert[26] * WallStructureRef.ResultData.LenX[26];
            WallStructureRef.ResultData.MomX[26] = WallStructureRef.ResultData.Horiz[26] * WallStructureRef.ResultData.LenY[26];
            WallStructureRef.ResultData.MomY[25] = WallStructureRef.ResultData.Vert[25] * WallStructureRef.ResultData.LenX[25];
            WallStructureRef.ResultData.MomX[25] = WallStructureRef.ResultData.Horiz[25] * WallStructureRef.ResultData.LenY[25];
            // Seismic overturning moments take their forces from ExternalEP, not from Horiz, so
            // items 12 through 17 depend on those external earth-pressure values. MomY for these
            // items is not set in this method.
            if (WallStructureRef.Seismic.SeismicOn)
            {
            WallStructureRef.ResultData.MomX[12] = WallStructureRef.ExternalEP.FPir * WallStructureRef.ResultData.LenY[12];
            WallStructureRef.ResultData.MomX[13] = WallStructureRef.ExternalEP.FPif * WallStructureRef.ResultData.LenY[13];
            WallStructureRef.ResultData.MomX[14] = WallStructureRef.ExternalEP.FPis * WallStructureRef.ResultData.LenY[14];
            WallStructureRef.ResultData.MomX[15] = WallStructureRef.ExternalEP.FPib * WallStructureRef.ResultData.LenY[15];
            // Item 16 uses half of FPae, times the cosine of FDelta, which Math.Cos reads as
            // radians. For example, FPae = 10, FDelta = 0 and LenY[16] = 4 give 10 / 2 * 1 * 4 =
            // 20.
            WallStructureRef.ResultData.MomX[16] = WallStructureRef.ExternalEP.FPae / 2 * Math.Cos(WallStructureRef.ExternalEP.FDelta) * WallStructureRef.ResultData.LenY[16];
            WallStructureRef.ResultData.MomX[17] = WallStructureRef.ExternalEP.FPidl * WallStructureRef.ResultData.LenY[17];
            }

            // The static totals take items 0 through 11 of each moment array, then items 19 and 25
            // below. The seismic items 12 to 17 and item 26 stay out of SumMr and SumMo.
            for (int i = 0; i <= 11; i++)
            {
                WallStructureRef.ResultData.SumMr = WallStructureRef.ResultData.SumMr + WallStructureRef.ResultData.MomY[i];
                WallStructureRef.ResultData.SumMo = WallStructureRef.ResultData.SumMo + WallStructureRef.ResultData.MomX[i];
            }

            // Items 19 and 25 are added here because they lie outside the 0 to 11 range of the
            // loop above.
            WallStructureRef.ResultData.SumMr = WallStructureRef.ResultData.SumMr + WallStructureRef.ResultData.MomY[19];
            WallStructureRef.ResultData.SumMo = WallStructureRef.ResultData.SumMo + WallStructureRef.ResultData.MomX[19];
            WallStructureRef.ResultData.SumMr = WallStructureRef.ResultData.SumMr + WallStructureRef.ResultData.MomY[25];
            WallStructureRef.ResultData.SumMo = WallStructureRef.ResultData.SumMo + WallStructureRef.ResultData.MomX[25];

            if (WallStructureRef.Seismic.SeismicOn)
            {
            	// The seismic totals start from the static totals just computed and then add items
            	// 12 through 16. Any change to the static sums above therefore also shifts SumMrS
            	// and SumMoS.
            	WallStructureRef.ResultData.SumMrS = WallStructureRef.ResultData.SumMr;
	            WallStructureRef.ResultData.SumMoS = WallStructureRef.ResultData.SumMo;
            	for (int i = 12; i <= 16; i++)
            	{
	                WallStructureRef.ResultData.SumMrS = WallStructureRef.ResultData.SumMrS + WallStructureRef.ResultData.MomY[i];
            	    WallStructureRef.ResultData.SumMoS = WallStructureRef.ResultData.SumMoS + WallStructureRef.ResultData.MomX[i];
	            }
            }
        }


        /// <summary>
        /// Calculate the moment for all the standard forces (don't include any seismic or other extra forces any forces that aren't used in all calculations).
        /// </summary>
        public override void CalcMomentsCenter()
        {
            // Mirrors CalcMoments but uses the LenXC and LenYC arms and the C-suffixed result
            // arrays and totals. It also adds items 22 and 23, which CalcMoments does not use.
            base.CalcMomentsCenter();

            // The center totals are reset before accumulation, for the same reason as in
            // CalcMoments. The two seismic center totals stay 0 when seismic is off.
            WallStructureRef.ResultData.SumMoC = 0;
            WallStructureRef.ResultData.SumMrC = 0;
            WallStructureRef.ResultData.SumMoSC = 0;
            WallStructureRef.ResultData.SumMrSC = 0;

            // As in CalcMoments, the inner condition holds only for items 9 and 10, so only those
            // get a MomXC value in this loop.
            for (int i = 0; i < 11; i++)
            {
                WallStructureRef.ResultData.MomYC[i] = WallStructureRef.ResultData.Vert[i] * WallStructureRef.ResultData.LenXC[i];
                if (i > 8 && i < 12)
                {
                    WallStructureRef.ResultData.MomXC[i] = WallStructureRef.ResultData.Horiz[i] * WallStructureRef.ResultData.LenYC[i];
                }
            }
            WallStructureRef.ResultData.MomYC[19] = WallStructureRef.ResultData.Vert[19] * WallStructureRef.ResultData.LenXC[19];
            WallStructureRef.ResultData.MomXC[19] = WallStructureRef.ResultData.Horiz[19] * WallStructureRef.ResultData.LenYC[19];

            WallStructureRef.ResultData.MomYC[26] = WallStructureRef.ResultData.Vert[26] * WallStructureRef.ResultData.LenXC[26];
            WallStructureRef.ResultData.MomXC[26] = WallStructureRef.ResultData.Horiz[26] * WallStructureRef.ResultData.LenYC[26];

            WallStructureRef.ResultData.MomYC[25] = WallStructureRef.ResultData.Vert[25] * WallStructureRef.ResultData.LenXC[25];
            WallStructureRef.ResultData.MomXC[25] = WallStructureRef.ResultData.Horiz[25] * WallStructureRef.ResultData.LenYC[25];

            // Items 22 and 23 get only horizontal moments. Below, item 23's moment goes into the
            // resisting total and item 22's into the overturning total, so the sign of each Horiz
            // value decides its effect.
            WallStructureRef.ResultData.MomXC[22] = WallStructureRef.ResultData.Horiz[22] * WallStructureRef.ResultData.LenYC[22];
            WallStructureRef.ResultData.MomXC[23] = WallStructureRef.ResultData.Horiz[23] * WallStructureRef.ResultData.LenYC[23];

            if (WallStructureRef.Seismic.SeismicOn)
            {
	            WallStructureRef.ResultData.MomXC[12] = WallStructureRef.ExternalEP.FPir * WallStructureRef.ResultData.LenYC[12];
        	    WallStructureRef.ResultData.MomXC[13] = WallStructureRef.ExternalEP.FPif * WallStructureRef.ResultData.LenYC[13];
	            WallStructureRef.ResultData.MomXC[14] = WallStructureRef.ExternalEP.FPis * WallStructureRef.ResultData.LenYC[14];
	            WallStructureRef.ResultData.MomXC[15] = WallStructureRef.ExternalEP.FPib * WallStructureRef.ResultData.LenYC[15];
        	    WallStructureRef.ResultData.MomXC[16] = WallStructureRef.ExternalEP.FPae / 2 * Math.Cos(WallStructureRef.ExternalEP.FDelta) * WallStructureRef.ResultData.LenYC[16];
	            WallStructureRef.ResultData.MomXC[17] = WallStructureRef.ExternalEP.FPidl * WallStructureRef.ResultData.LenYC[17];
            }


            // The static center totals cover items 0 through 11 here, then 19, 25, 22 and 23
            // below.
            for (int i = 0; i <= 11; i++)
            {
                WallStructureRef.ResultData.SumMrC = WallStructureRef.ResultData.SumMrC + WallStructureRef.ResultData.MomYC[i];
                WallStructureRef.ResultData.SumMoC = WallStructureRef.ResultData.SumMoC + WallStructureRef.ResultData.MomXC[i];
            }

            WallStructureRef.ResultData.SumMrC = WallStructureRef.ResultData.SumMrC + WallStructureRef.ResultData.MomYC[19];
            WallStructureRef.ResultData.SumMoC = WallStructureRef.ResultData.SumMoC + WallStructureRef.ResultData.MomXC[19];
            WallStructureRef.ResultData.SumMrC = WallStructureRef.ResultData.SumMrC + WallStructureRef.ResultData.MomYC[25];
            WallStructureRef.ResultData.SumMoC = WallStructureRef.ResultData.SumMoC + WallStructureRef.ResultData.MomXC[25];

            // MomXC[23] is added to the resisting sum even though it comes from the horizontal
            // array. For example, Horiz[23] = 4 and LenYC[23] = 1.5 add 6 to SumMrC, while
            // MomXC[22] adds to SumMoC.
            WallStructureRef.ResultData.SumMrC = WallStructureRef.ResultData.SumMrC + WallStructureRef.ResultData.MomXC[23];
            WallStructureRef.ResultData.SumMoC = WallStructureRef.ResultData.SumMoC + WallStructureRef.ResultData.MomXC[22];

            if (WallStructureRef.Seismic.SeismicOn)
            {
	            // The seismic center totals start from the static center totals, including the
	            // item 22 and 23 terms, and then add items 12 through 16.
	            WallStructureRef.ResultData.SumMrSC = WallStructureRef.ResultData.SumMrC;
	            WallStructureRef.ResultData.SumMoSC = WallStructureRef.ResultData.SumMoC;

        	    for (int i = 12; i <= 16; i++)
	            {
	                WallStructureRef.ResultData.SumMrSC = WallStructureRef.ResultData.SumMrSC + WallStructureRef.ResultData.MomYC[i];
        	        WallStructureRef.ResultData.SumMoSC = WallStructureRef.ResultData.SumMoSC + WallStructureRef.ResultData.MomXC[i];
	            }
            }
        }


        /// <summary>
        /// Add the forces together to get the sum of the forces (some will be multiplied by zero so only those being used will determine the SUM.)
        /// </summary>
        public override void SumForces()
        {
            // Each total below is a weighted sum of item forces, and the factor-array slot chooses
            // the case. Slot 1 weights items 0 to 8 for stability, slot 0 is used for strength
            // bearing, slots 2 and 3 for seismic, and slot 4 for service.
            base.SumForces();

            // LRFD STRENGTH 1a 4.6.2.6.1 Stability (Overturning and Sliding)
            // FIGURES S27, S29 and S31
            WallStructureRef.ResultData.SumVLRFD_S1aSldng = WallStructureRef.ResultData.Vert[0] * WallStructureRef.Factors.GdEv[1] + WallStructureRef.ResultData.Vert[1] * WallStructureRef.Factors.GdDc[1] + WallStructureRef.ResultData.Vert[2] * WallStructureRef.Factors.GdEv[1] + WallStructureRef.ResultData.Vert[3] * WallStructureRef.Factors.GdEv[1] + WallStructureRef.ResultData.Vert[4] * WallStructureRef.Factors.GdEv[1] + WallStructureRef.ResultData.Vert[5] * WallStructureRef.Factors.GdEv[1] + WallStructureRef.ResultData.Vert[6] * WallStructureRef.Factors.GdEv[1] + WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[1] + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[1];
            WallStructureRef.ResultData.SumVLRFD_S1aSldng = WallStructureRef.ResultData.SumVLRFD_S1aSldng + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[0] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[0] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[0] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[20] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[0];
			// This eccentricity sum picks each item's slot from the sign of its center arm LenXC,
			// using GetLoadFactorForEcc. A negative arm selects slot 1, and a zero or positive arm
			// selects slot 0. For example, LenXC[2] = -1.5 weights Vert[2] by GdEv[1], while
			// LenXC[2] = 0.8 weights it by GdEv[0].
			WallStructureRef.ResultData.SumVLRFD_S1aEcc = WallStructureRef.ResultData.Vert[0] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[0])] + WallStructureRef.ResultData.Vert[1] * WallStructureRef.Factors.GdDc[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[1])] + WallStructureRef.ResultData.Vert[2] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[2])] + WallStructureRef.ResultData.Vert[3] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[3])] + WallStructureRef.ResultData.Vert[4] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[4])] + WallStructureRef.ResultData.Vert[5] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[5])] + WallStructureRef.ResultData.Vert[6] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[6])] + WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[7])] + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[8])];
            // Items 9, 10, 11 and 25 keep slot 0 whatever their arm; in this second part, only
            // items 19 and 20 go through the sign test.
            WallStructureRef.ResultData.SumVLRFD_S1aEcc = WallStructureRef.ResultData.SumVLRFD_S1aEcc + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[0] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[0] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[0] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[19])] + WallStructureRef.ResultData.Vert[20] * WallStructureRef.Factors.GdEv[GetLoadFactorForEcc(WallStructureRef.ResultData.LenXC[20])] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[0];
			// The driving force adds only horizontal items 9, 10, 11, 19, 20 and 25, all with
			// slot-0 factors. Horiz[22] is added unfactored, so only its sign and size set its
			// effect on the total.
			WallStructureRef.ResultData.SumForcesDrLRFD_S1a = WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[0] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[0] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[0] + WallStructureRef.ResultData.Horiz[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[20] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[25] * WallStructureRef.Factors.GdLl[0] + WallStructureRef.ResultData.Horiz[22] * 1.0; // using negative one E-Soil increases sliding resistance

            // LRFD STRENGTH 1b 4.6.2.6.2 Foundation Bearing Ultimate
            // FIGURES S26, S28 and S30
            WallStructureRef.ResultData.SumVFndnLRFD_S1b = WallStructureRef.ResultData.Vert[0] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[1] * WallStructureRef.Factors.GdDc[0] + WallStructureRef.ResultData.Vert[2] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[3] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[4] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[5] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[6] * WallStructureRef.Factors.GdEv[0];

            // Bearing weights items 0 through 6 by slot 0. Items 7 and 26 switch factor arrays on
            // the NhiDesign preference: GdEv[0] when it is set, GdLl[0] otherwise. With Vert[7] =
            // 5, GdEv[0] = 1.3 and GdLl[0] = 1.7, item 7 adds 6.5 or 8.5.
            if(GlobalVar.Preferences.NhiDesign)
        	{
    	        WallStructureRef.ResultData.SumVFndnLRFD_S1b += WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdEv[0];
            	WallStructureRef.ResultData.SumVFndnLRFD_S1b += WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdEv[0];
        	}
        	else
        	{
    	        WallStructureRef.ResultData.SumVFndnLRFD_S1b += WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[0];
            	WallStructureRef.ResultData.SumVFndnLRFD_S1b += WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[0];
        	}

            // The remaining items also use slot 0. Item 25 is added here, and item 26 was already
            // added above under the NhiDesign switch.
            WallStructureRef.ResultData.SumVFndnLRFD_S1b += WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[0] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[0] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[0] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[0] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[20] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[0];
			// This driving total uses exactly the items and slot-0 factors of SumForcesDrLRFD_S1a,
			// so the two always hold the same value.
			WallStructureRef.ResultData.SumForcesDrLRFD_S1b = WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[0] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[0] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[0] + WallStructureRef.ResultData.Horiz[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[20] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[25] * WallStructureRef.Factors.GdLl[0] + WallStructureRef.ResultData.Horiz[22] * 1.0; // using negative one E-Soil increases sliding resistance

            // LRFD STRENGTH 1a 4.6.2.6.1 Stability (Overturning and Sliding) Seismic (SEE QUICK REF for simple equations)
            // FIGURES S27, S29 and S31
            WallStructureRef.ResultData.SumVsLRFD_S1a = WallStructureRef.ResultData.Vert[0] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[1] * WallStructureRef.Factors.GdDc[3] + WallStructureRef.ResultData.Vert[2] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[3] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[4] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[5] * WallStructureRef.Factors.GdEv[3] + WallStructureRef.ResultData.Vert[6] * WallStructureRef.Factors.GdEv[3];
            // Items 0 through 8 used slot 3 above. Items 9 to 11 and 25 use slot 2, and items 19
            // and 20 stay on GdEv[0]. The seismic items 12 to 15 and 17 are added unfactored,
            // while item 16 is scaled by GdEh[2].
            WallStructureRef.ResultData.SumVsLRFD_S1a = WallStructureRef.ResultData.SumVsLRFD_S1a + WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[3] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[12] + WallStructureRef.ResultData.Vert[13] + WallStructureRef.ResultData.Vert[14] + WallStructureRef.ResultData.Vert[15] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[17] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[20] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[2];
			// The seismic driving force adds the unfactored horizontal seismic items 12 to 15,
			// plus item 16 times GdEh[2], to the slot-2 static items. Items 19 and 20 keep
			// GdEv[0].
			WallStructureRef.ResultData.SumForcesDrSLRFD_S1a = WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Horiz[12] + WallStructureRef.ResultData.Horiz[13] + WallStructureRef.ResultData.Horiz[14] + WallStructureRef.ResultData.Horiz[15] + WallStructureRef.ResultData.Horiz[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[20] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[25] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[22] * 1.0;// using negative one E-Soil increases sliding resistance
            // The Pae and Pir sliding sums take the items and factors of the Pae and Pir moment
            // sums (SumMomentsCenter): Pae halves items 12-15 and 17 and takes item 16 in full,
            // Pir takes 12-15 and 17 in full and halves item 16.
            Results r = WallStructureRef.ResultData;
            // The short aliases r and f point to the same ResultData and Factors objects, so every
            // write through r lands in WallStructureRef.ResultData.
            Factors f = WallStructureRef.Factors;
            // v holds the static vertical terms shared by the Pae and Pir sums, all at slot 2.
            // Item 1 uses GdDc; items 2 to 6, 19 and 20 use GdEv; items 8 and 11 use GdEs; item 9
            // uses GdEh; item 10 uses GdLl.
            double v = r.Vert[1] * f.GdDc[2] + (r.Vert[2] + r.Vert[3] + r.Vert[4] + r.Vert[5] + r.Vert[6] + r.Vert[19] + r.Vert[20]) * f.GdEv[2] + (r.Vert[8] + r.Vert[11]) * f.GdEs[2] + r.Vert[9] * f.GdEh[2] + r.Vert[10] * f.GdLl[2];
            double vSeis = r.Vert[12] + r.Vert[13] + r.Vert[14] + r.Vert[15] + r.Vert[17];
            // Worked example: v = 100, vSeis = 10, Vert[16] = 20 and GdEh[2] = 1 give Pae = 100 +
            // 5 + 20 = 125 and Pir = 100 + 10 + 10 = 120.
            r.SumVsLRFD_Pae_S1aSldg = v + 0.5 * vSeis + r.Vert[16] * f.GdEh[2];
            r.SumVsLRFD_Pir_S1aSldg = v + vSeis + 0.5 * r.Vert[16] * f.GdEh[2];
            // h does for horizontal items 9, 10, 11 and 19 at slot 2 what v does for vertical
            // ones, and hSeis sums the same seismic items as vSeis.
            double h = r.Horiz[9] * f.GdEh[2] + r.Horiz[10] * f.GdLl[2] + r.Horiz[11] * f.GdEs[2] + r.Horiz[19] * f.GdEv[2];
            double hSeis = r.Horiz[12] + r.Horiz[13] + r.Horiz[14] + r.Horiz[15] + r.Horiz[17];
            r.SumForcesDrS_Pae_LRFD_S1a = h + 0.5 * hSeis + r.Horiz[16] * f.GdEh[2];
            // Any total of zero or below is replaced by 1, not only an exact zero. A driving force
            // of -3 also becomes 1, so any ratio that divides by it stays finite and positive.
            if (r.SumForcesDrS_Pae_LRFD_S1a <= 0)
                r.SumForcesDrS_Pae_LRFD_S1a = 1; // required to prevent divide by 0
            // Pir uses the same split as the vertical Pir sum: the seismic items in full and half
            // of item 16.
            r.SumForcesDrS_Pir_LRFD_S1a = h + hSeis + 0.5 * r.Horiz[16] * f.GdEh[2];
            if (r.SumForcesDrS_Pir_LRFD_S1a <= 0)
                r.SumForcesDrS_Pir_LRFD_S1a = 1; // required to prevent divide by 0

            // LRFD STRENGTH 1b 4.6.2.6.2 Foundation Bearing Ultimate (SEE QUICK REF for simple equations)
            // FIGURES S26, S28 and S30
            WallStructureRef.ResultData.SumVsLRFD_S1b = WallStructureRef.ResultData.Vert[0] * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[1] * WallStructureRef.Factors.GdDc[2] + WallStructureRef.ResultData.Vert[2] * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[3] * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[4] * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[5] * WallStructureRef.Factors.GdEv[2] + WallStructureRef.ResultData.Vert[6] * WallStructureRef.Factors.GdEv[2];

            // Seismic bearing repeats the static bearing pattern at slot 2, including the same
            // NhiDesign switch for items 7 and 26.
            if(GlobalVar.Preferences.NhiDesign)
        	{
    	        WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdEv[2];
            	WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdEv[2];
        	}
        	else
        	{
    	        WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[2];
            	WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[2];
        	}

            // This vertical total takes items 8 to 11 at slot 2, item 16 scaled by GdEh[2], and
            // items 19 and 20 scaled by GdEv[0].
            WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Vert[20] * WallStructureRef.Factors.GdEv[0];
            // This total uses the same items and factors as SumForcesDrSLRFD_S1a, so the two
            // seismic driving totals are equal. Unlike the Pae and Pir totals, neither is raised
            // to 1 when it is zero or below.
            WallStructureRef.ResultData.SumForcesDrSLRFD_S1b = WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[2] + WallStructureRef.ResultData.Horiz[12] + WallStructureRef.ResultData.Horiz[13] + WallStructureRef.ResultData.Horiz[14] + WallStructureRef.ResultData.Horiz[15] + WallStructureRef.ResultData.Horiz[16] * WallStructureRef.Factors.GdEh[2] + WallStructureRef.ResultData.Horiz[19] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[20] * WallStructureRef.Factors.GdEv[0] + WallStructureRef.ResultData.Horiz[25] * WallStructureRef.Factors.GdLl[2] + WallStructureRef.ResultData.Horiz[22] * 1.0;// using negative one E-Soil increases sliding resistance

            // SERVICE
            // LRFD SERVICE 1 4.6.2.4 LOAD FACTORS
            WallStructureRef.ResultData.SumVLRFD_Service = WallStructureRef.ResultData.Vert[0] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[1] * WallStructureRef.Factors.GdDc[4] + WallStructureRef.ResultData.Vert[2] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[3] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[4] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[5] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[6] * WallStructureRef.Factors.GdEv[4];
        	// The service totals use slot 4 throughout. In SumVLRFD_Service, items 7 and 26 always
        	// take GdLl[4], with none of the NhiDesign switching used for SumVsLRFD_Service below.
        	WallStructureRef.ResultData.SumVLRFD_Service += WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[4];
        	WallStructureRef.ResultData.SumVLRFD_Service += WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[4];
			WallStructureRef.ResultData.SumVLRFD_Service += WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[4] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[4] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[4] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[4] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[20] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[25] * WallStructureRef.Factors.GdLl[4];

			// SumVsLRFD_Service starts from the same items 0 to 6 at slot 4 as SumVLRFD_Service.
			// The two totals then differ in items 7, 16, 25 and 26.
			WallStructureRef.ResultData.SumVsLRFD_Service = WallStructureRef.ResultData.Vert[0] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[1] * WallStructureRef.Factors.GdDc[4] + WallStructureRef.ResultData.Vert[2] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[3] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[4] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[5] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[6] * WallStructureRef.Factors.GdEv[4];

        	// When NhiDesign is set, items 7 and 26 are weighted by GdEv[4] instead of GdLl[4], as
        	// in both bearing sums above.
        	if(GlobalVar.Preferences.NhiDesign)
        	{
    	        WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdEv[4];
            	WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdEv[4];
        	}
        	else
        	{
   	            WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[7] * WallStructureRef.Factors.GdLl[4];
             	WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[26] * WallStructureRef.Factors.GdLl[4];
        	}

            // Unlike SumVLRFD_Service, this total adds item 16 scaled by GdEh[4] and has no item
            // 25 term.
            WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[8] * WallStructureRef.Factors.GdEs[4] + WallStructureRef.ResultData.Vert[9] * WallStructureRef.Factors.GdEh[4] + WallStructureRef.ResultData.Vert[10] * WallStructureRef.Factors.GdLl[4] + WallStructureRef.ResultData.Vert[11] * WallStructureRef.Factors.GdEs[4] + WallStructureRef.ResultData.Vert[16] * WallStructureRef.Factors.GdEh[4] + WallStructureRef.ResultData.Vert[19] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Vert[20] * WallStructureRef.Factors.GdEv[4];
		    // The service driving force takes the static horizontal items at slot 4, with
		    // Horiz[22] unfactored. It is not raised to 1, so it can be zero or negative.
		    WallStructureRef.ResultData.SumForcesDrLRFD_Service = WallStructureRef.ResultData.Horiz[9] * WallStructureRef.Factors.GdEh[4] + WallStructureRef.ResultData.Horiz[10] * WallStructureRef.Factors.GdLl[4] + WallStructureRef.ResultData.Horiz[11] * WallStructureRef.Factors.GdEs[4] + WallStructureRef.ResultData.Horiz[19] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Horiz[20] * WallStructureRef.Factors.GdEv[4] + WallStructureRef.ResultData.Horiz[25] * WallStructureRef.Factors.GdLl[4] + WallStructureRef.ResultData.Horiz[22] * 1.0;// using negative one E-Soil increases sliding resistance
        }
        
        /// <summary>
        /// Maps an arm to a factor slot: 0 for zero or positive distances and 1 for negative ones.
        /// A NaN fails the comparison and so also returns 1. For example, -0.01 gives 1 and 0 gives
        /// 0.
        /// </summary>
        private int GetLoadFactorForEcc(double distance)
        {
            if (distance >= 0)
                return 0;
            else
                return 1;
        }
    }
}
