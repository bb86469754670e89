/*
 * Runs the reinforced-wall checks for one wall profile under the AASHTO_LRFD method, working
 * entirely through WallStructureRef so that what one override stores becomes the input of the
 * next. Earth-pressure setup comes first and fills angles, soil values and failure-plane lines at
 * the design height. Factored vertical, horizontal and moment totals for the Strength-I,
 * Strength-Ib and Service cases, static and seismic, then feed the eccentricity and bearing
 * ratios, so those totals must be current before the ratios are taken. Per-layer routines find
 * confinement, normal force, pullout and sliding for each Reinforcing entry, and in
 * new-calculation mode they lengthen layers by Geometry.Increment until each ratio reaches 1.
 * Layout builds the block rows, tries a gravity design first, falls back to the reinforced
 * calculation, and finally reduces the per-layer results to wall-wide minimums and totals.
 */
#region Comments

#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using CydaZo.Routines;

#endregion
// CydaZo.ReinDesignAASHTOLRFD analyzes one wall profile at a time for all design
// parameters.
#endregion

using System;
using System.Windows.Forms;
using CydaZo;
using CydaZo.Routines;

namespace CydaZo
{
    /// <summary>
    /// Holds no fields of its own. Every override reads and writes WallStructureRef, Section and
    /// GlobalVar, so calling order matters: a method that reads ResultData sums or OFoS ratios sees
    /// whatever the last producing method left there.
    /// </summary>
    public class ReinDesignAASHTOLRFD : ReinforcedDesignLRFD
    {
        /// <summary>
        /// After the base constructor has run, the section is marked AASHTO_LRFD. That value
        /// selects the LRFD branches later on: the seismic eccentricity block, the seismic path in
        /// GetNormal and CalcSlidingRein, and GravityAASHTOLRFDDesign in the Layout switch.
        /// </summary>
        public ReinDesignAASHTOLRFD(Section section) : base(section)
        {
            section.DesignMethod = TDesignMethod.AASHTO_LRFD;
        }

        /// <summary>
        /// Calculates earth pressure coefficients for different situations.
        /// </summary>
        public override void CalcEarthForces(double localHt)
        {
            // DesignHt is the height left below localHt. With Ht 6.0 and localHt 1.2 it is 4.8,
            // and both pressure objects are computed at that height further down.
            WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - localHt;
            WallStructureRef.ExternalEP.FPhi = WallStructureRef.ExternalSoil.Phi;
            WallStructureRef.ExternalEP.FCoh = WallStructureRef.ExternalSoil.Coh;
            WallStructureRef.ExternalEP.FGamma = WallStructureRef.ExternalSoil.Gamma;
            // The submerged unit weight is the saturated weight less GlobalVar.GammaWater. For
            // example, 20.0 less 9.81 gives 10.19.
            WallStructureRef.ExternalEP.FGammaSub = WallStructureRef.ExternalSoil.GammaSat - GlobalVar.GammaWater;

            WallStructureRef.InternalEP.FPhi = WallStructureRef.InternalSoil.Phi;
            WallStructureRef.InternalEP.FCoh = WallStructureRef.InternalSoil.Coh;
            WallStructureRef.InternalEP.FGamma = WallStructureRef.ExternalSoil.Gamma;
            WallStructureRef.InternalEP.FGammaSub = WallStructureRef.ExternalSoil.GammaSat - GlobalVar.GammaWater;

            // The external slope angle first copies the geometry's angle. The branches below then
            // either zero it for level ground or may replace it with an equivalent angle.
            WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
            // With a level backslope, both pressure sets get zero slope and zero FDelta.
            // ResultAngle below then becomes the larger of 0 − FFaceAngle and 0, which is 0 for
            // any non-negative face angle.
            if (WallStructureRef.Geometry.SlopeAngle == 0)
            {
                WallStructureRef.InternalEP.FDelta = 0;
                WallStructureRef.ExternalEP.FDelta = 0;
                WallStructureRef.InternalEP.FSlopeAngle = 0;
                WallStructureRef.ExternalEP.FSlopeAngle = 0;
            }

            else
            {
                // On a sloped surface the internal set still uses a zero slope, and its FDelta is
                // copied from that zero. Only the external set sees the slope.
                WallStructureRef.InternalEP.FSlopeAngle = 0;
                WallStructureRef.InternalEP.FDelta = WallStructureRef.InternalEP.FSlopeAngle;
                // When SlopeOff.X lies short of twice CalcSlopeInt.Y, the external angle becomes
                // Atan of the rise divided by 2·CalcSlopeInt.Y − CalcSlopeInt.X. For example,
                // SlopeOff.Y 2.0 and CalcSlopeInt (0.5, 1.0) give Atan(1.0/1.5) ≈ 0.588 rad.
                // Otherwise the geometry's own SlopeAngle is kept.
                if (WallStructureRef.GeoPts.SlopeOff.X < 2*WallStructureRef.GeoPts.CalcSlopeInt.Y)
                {
                    WallStructureRef.ExternalEP.FSlopeAngle = Math.Atan(
                        (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.CalcSlopeInt.Y)/
                        (2*WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcSlopeInt.X));
                }

                else
                {
                    WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                }
                // In the sloped case, external wall friction equals whichever slope angle was
                // chosen just above, so FDelta and FSlopeAngle stay equal.
                WallStructureRef.ExternalEP.FDelta = WallStructureRef.ExternalEP.FSlopeAngle;
            }
            // ResultAngle is FDelta less FFaceAngle, floored at zero. FDelta 0.35 and face 0.10
            // give 0.25, while 0.05 and 0.10 give 0. GetNormal and CalcSlidingRein later take the
            // sine and cosine of this angle to split each pressure into vertical and horizontal
            // parts.
            if (WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle > 0)
            {
                WallStructureRef.ExternalEP.ResultAngle = WallStructureRef.ExternalEP.FDelta -
                                                          WallStructureRef.ExternalEP.FFaceAngle;
            }
            
            else
            {
                WallStructureRef.ExternalEP.ResultAngle = 0;
            }

            // Both pressure objects calculate at DesignHt. The strength values, unit weights,
            // slope and friction angles assigned above must therefore be in place before these two
            // calls.
            WallStructureRef.ExternalEP.CalcEarthPressure(WallStructureRef.Geometry.DesignHt);
            WallStructureRef.InternalEP.CalcEarthPressure(WallStructureRef.Geometry.DesignHt);

            // Failure-plane lines are rebuilt only for a call made near full height. With Ht 6.0,
            // localHt 0.05 leaves a difference of 0.05 and the method continues; localHt 1.2
            // leaves 1.2 and it returns here. Any |localHt| of 0.1 or more leaves FPLinesExt and
            // FPLinesInt as they were.
            if (Math.Abs(WallStructureRef.Geometry.DesignHt - WallStructureRef.Geometry.Ht) >= 0.1)
            {
                return;
            }
            // In gravity mode only the external failure line is found, and only when seismic is on
            // or FRho is positive. With seismic off and FRho zero or negative, FPLinesExt keeps
            // its earlier value.
            if (GlobalVar.Gravity == true)
            {
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    // The seismic case passes FRho_S instead of FRho, so the external line follows
                    // the seismic failure angle.
                    WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef,
                                                                                                        WallStructureRef.ExternalEP.FRho_S, false);
                }
                
                else if (WallStructureRef.ExternalEP.FRho > 0)
                {
                    WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef,
                                                                                                        WallStructureRef.ExternalEP.FRho, false);
                }
            }
            
            else
            {
                // For reinforced walls the internal line is drawn at π/4 plus half of
                // ExternalSoil.Phi. For Phi 30° (0.5236 rad) that is 0.7854 + 0.2618 = 1.047 rad,
                // about 60°.
                WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef,
                                                                                                    Math.PI/4 +
                                                                                                    WallStructureRef.
                                                                                                        ExternalSoil.Phi/
                                                                                                    2, true);
                // In the reinforced branch the external line is rebuilt with the static FRho
                // whether or not seismic is on.
                WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef,
                                                                                                    WallStructureRef.ExternalEP.FRho, false);
            }
        }

        /// <summary>
        /// Sums all forces acting on retaining wall from external soil and internal
        /// </summary>
        public override void SumForces()
        {
            // base.SumForces runs first. Every total below reads the Vert and Horiz arrays as they
            // stand after that call, so all assignments here follow it.
            base.SumForces();
            #region Strength-I FS

            // Strength-I FS vertical load for sliding. Entries 0 to 8 are factored with the [1]
            // element of their factor arrays. For example, Vert[0] 100 with GdEv[1] 1.0 adds 100,
            // and Vert[1] 40 with GdDc[1] 0.9 adds 36.
            WallStructureRef.ResultData.SumVLRFD_S1aSldng = WallStructureRef.ResultData.Vert[0]*
                                                            WallStructureRef.Factors.GdEv[1] +
                                                            WallStructureRef.ResultData.Vert[1]*
                                                            WallStructureRef.Factors.GdDc[1]
                                                            + WallStructureRef.ResultData.Vert[2]*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + WallStructureRef.ResultData.Vert[3]*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + WallStructureRef.ResultData.Vert[4]*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + WallStructureRef.ResultData.Vert[5]*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + WallStructureRef.ResultData.Vert[6]*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + WallStructureRef.ResultData.Vert[7]*
                                                            WallStructureRef.Factors.GdLl[1] +
                                                            WallStructureRef.ResultData.Vert[8]*
                                                            WallStructureRef.Factors.GdEs[1];

            // The tail entries 9, 10, 11, 19, 20 and 25 use the [0] factors. Vert[9] is the only
            // vertical entry scaled by GdEh.
            WallStructureRef.ResultData.SumVLRFD_S1aSldng += WallStructureRef.ResultData.Vert[9]*
                                                             WallStructureRef.Factors.GdEh[0]
                                                             + WallStructureRef.ResultData.Vert[10]*
                                                             WallStructureRef.Factors.GdLl[0]
                                                             + WallStructureRef.ResultData.Vert[11]*
                                                             WallStructureRef.Factors.GdEs[0]
                                                             + WallStructureRef.ResultData.Vert[19]*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + WallStructureRef.ResultData.Vert[20]*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + WallStructureRef.ResultData.Vert[25]*
                                                             WallStructureRef.Factors.GdLl[0];
            // The eccentricity load repeats the sliding load with one change: Vert[7] takes
            // GdLl[0] here instead of GdLl[1]. CalcEccentricity divides the S1a moments by this
            // total, not by SumVLRFD_S1aSldng.
            WallStructureRef.ResultData.SumVLRFD_S1aEcc = WallStructureRef.ResultData.Vert[0]*
                                                          WallStructureRef.Factors.GdEv[1] +
                                                          WallStructureRef.ResultData.Vert[1]*
                                                          WallStructureRef.Factors.GdDc[1]
                                                          + WallStructureRef.ResultData.Vert[2]*
                                                          WallStructureRef.Factors.GdEv[1]
                                                          + WallStructureRef.ResultData.Vert[3]*
                                                          WallStructureRef.Factors.GdEv[1]
                                                          + WallStructureRef.ResultData.Vert[4]*
                                                          WallStructureRef.Factors.GdEv[1]
                                                          + WallStructureRef.ResultData.Vert[5]*
                                                          WallStructureRef.Factors.GdEv[1]
                                                          + WallStructureRef.ResultData.Vert[6]*
                                                          WallStructureRef.Factors.GdEv[1]
                                                          + WallStructureRef.ResultData.Vert[7]*
                                                          WallStructureRef.Factors.GdLl[0] +
                                                          WallStructureRef.ResultData.Vert[8]*
                                                          WallStructureRef.Factors.GdEs[1];

            WallStructureRef.ResultData.SumVLRFD_S1aEcc += WallStructureRef.ResultData.Vert[9]*
                                                           WallStructureRef.Factors.GdEh[0]
                                                           + WallStructureRef.ResultData.Vert[10]*
                                                           WallStructureRef.Factors.GdLl[0]
                                                           + WallStructureRef.ResultData.Vert[11]*
                                                           WallStructureRef.Factors.GdEs[0]
                                                           + WallStructureRef.ResultData.Vert[19]*
                                                           WallStructureRef.Factors.GdEv[0]
                                                           + WallStructureRef.ResultData.Vert[20]*
                                                           WallStructureRef.Factors.GdEv[0]
                                                           + WallStructureRef.ResultData.Vert[25]*
                                                           WallStructureRef.Factors.GdLl[0];
            // The Strength-I FS horizontal driving force uses the same [0] factors as the vertical
            // tail. Horiz[22] is added as stored, multiplied by 1.
            WallStructureRef.ResultData.SumForcesDrLRFD_S1a = WallStructureRef.ResultData.Horiz[9]*
                                                              WallStructureRef.Factors.GdEh[0]
                                                              + WallStructureRef.ResultData.Horiz[10]*
                                                              WallStructureRef.Factors.GdLl[0]
                                                              + WallStructureRef.ResultData.Horiz[11]*
                                                              WallStructureRef.Factors.GdEs[0]
                                                              + WallStructureRef.ResultData.Horiz[19]*
                                                              WallStructureRef.Factors.GdEv[0]
                                                              + WallStructureRef.ResultData.Horiz[20]*
                                                              WallStructureRef.Factors.GdEv[0]
                                                              + WallStructureRef.ResultData.Horiz[25]*
                                                              WallStructureRef.Factors.GdLl[0]
                                                              + WallStructureRef.ResultData.Horiz[22]*1;
            #endregion

            #region Strength-Ib FS

            // Strength-Ib uses the [0] factors for entries 0 to 6, where Strength-I FS used [1].
            // Entries 7 and 26 are added next, depending on NhiDesign.
            WallStructureRef.ResultData.SumVLRFD_S1b = WallStructureRef.ResultData.Vert[0]*
                                                       WallStructureRef.Factors.GdEv[0] +
                                                       WallStructureRef.ResultData.Vert[1]*
                                                       WallStructureRef.Factors.GdDc[0]
                                                       + WallStructureRef.ResultData.Vert[2]*
                                                       WallStructureRef.Factors.GdEv[0]
                                                       + WallStructureRef.ResultData.Vert[3]*
                                                       WallStructureRef.Factors.GdEv[0]
                                                       + WallStructureRef.ResultData.Vert[4]*
                                                       WallStructureRef.Factors.GdEv[0]
                                                       + WallStructureRef.ResultData.Vert[5]*
                                                       WallStructureRef.Factors.GdEv[0]
                                                       + WallStructureRef.ResultData.Vert[6]*
                                                       WallStructureRef.Factors.GdEv[0];
            // NhiDesign decides whether Vert[7] and Vert[26] are factored with GdEv or with GdLl.
            // The same switch appears in the Ib and Service EQ force sums, in the Ib resisting
            // moment and in CalcGridPressure, so a change here usually needs matching changes
            // there.
            if (GlobalVar.Preferences.NhiDesign)
            {
                WallStructureRef.ResultData.SumVLRFD_S1b += WallStructureRef.ResultData.Vert[7]*
                                                            WallStructureRef.Factors.GdEv[0];
                WallStructureRef.ResultData.SumVLRFD_S1b += WallStructureRef.ResultData.Vert[26]*
                                                            WallStructureRef.Factors.GdEv[0];
            }
            
            else
            {
                WallStructureRef.ResultData.SumVLRFD_S1b += WallStructureRef.ResultData.Vert[7]*
                                                            WallStructureRef.Factors.GdLl[0];
                WallStructureRef.ResultData.SumVLRFD_S1b += WallStructureRef.ResultData.Vert[26]*
                                                            WallStructureRef.Factors.GdLl[0];
            }
            // The rest of Ib adds Vert[8] with GdEs[0], then entries 9, 10, 11, 19 and 20 with [0]
            // factors. Unlike the S1a totals it has no Vert[25] term.
            WallStructureRef.ResultData.SumVLRFD_S1b += WallStructureRef.ResultData.Vert[8]*
                                                        WallStructureRef.Factors.GdEs[0]
                                                        + WallStructureRef.ResultData.Vert[9]*
                                                        WallStructureRef.Factors.GdEh[0]
                                                        + WallStructureRef.ResultData.Vert[10]*
                                                        WallStructureRef.Factors.GdLl[0]
                                                        + WallStructureRef.ResultData.Vert[11]*
                                                        WallStructureRef.Factors.GdEs[0]
                                                        + WallStructureRef.ResultData.Vert[19]*
                                                        WallStructureRef.Factors.GdEv[0]
                                                        + WallStructureRef.ResultData.Vert[20]*
                                                        WallStructureRef.Factors.GdEv[0];
            // Term for term this driving force is the same expression as SumForcesDrLRFD_S1a, so
            // the two hold the same value after this method.
            WallStructureRef.ResultData.SumForcesDrLRFD_S1b = WallStructureRef.ResultData.Horiz[9]*
                                                              WallStructureRef.Factors.GdEh[0]
                                                              + WallStructureRef.ResultData.Horiz[10]*
                                                              WallStructureRef.Factors.GdLl[0]
                                                              + WallStructureRef.ResultData.Horiz[11]*
                                                              WallStructureRef.Factors.GdEs[0]
                                                              + WallStructureRef.ResultData.Horiz[19]*
                                                              WallStructureRef.Factors.GdEv[0]
                                                              + WallStructureRef.ResultData.Horiz[20]*
                                                              WallStructureRef.Factors.GdEv[0]
                                                              + WallStructureRef.ResultData.Horiz[25]*
                                                              WallStructureRef.Factors.GdLl[0]
                                                              + WallStructureRef.ResultData.Horiz[22]*1;
            #endregion

            #region Strength-I EQ

            // Strength-I EQ uses the [3] factors for entries 0 to 6. Vert[7] does not appear
            // anywhere in this total.
            WallStructureRef.ResultData.SumVsLRFD_S1a = WallStructureRef.ResultData.Vert[0]*
                                                        WallStructureRef.Factors.GdEv[3] +
                                                        WallStructureRef.ResultData.Vert[1]*
                                                        WallStructureRef.Factors.GdDc[3]
                                                        + WallStructureRef.ResultData.Vert[2]*
                                                        WallStructureRef.Factors.GdEv[3]
                                                        + WallStructureRef.ResultData.Vert[3]*
                                                        WallStructureRef.Factors.GdEv[3]
                                                        + WallStructureRef.ResultData.Vert[4]*
                                                        WallStructureRef.Factors.GdEv[3]
                                                        + WallStructureRef.ResultData.Vert[5]*
                                                        WallStructureRef.Factors.GdEv[3]
                                                        + WallStructureRef.ResultData.Vert[6]*
                                                        WallStructureRef.Factors.GdEv[3];
            // Entry 8 takes GdEs[3], and entries 9, 10, 11, 16 and 25 take [2] factors. Entries 19
            // and 20 keep GdEv[0]. Vert[12] to Vert[15] and Vert[17] are added as stored, with no
            // factor applied here.
            WallStructureRef.ResultData.SumVsLRFD_S1a += WallStructureRef.ResultData.Vert[8]*
                                                         WallStructureRef.Factors.GdEs[3]
                                                         + WallStructureRef.ResultData.Vert[9]*
                                                         WallStructureRef.Factors.GdEh[2]
                                                         + WallStructureRef.ResultData.Vert[10]*
                                                         WallStructureRef.Factors.GdLl[2]
                                                         + WallStructureRef.ResultData.Vert[11]*
                                                         WallStructureRef.Factors.GdEs[2]
                                                         + WallStructureRef.ResultData.Vert[12] +
                                                         WallStructureRef.ResultData.Vert[13]
                                                         + WallStructureRef.ResultData.Vert[14] +
                                                         WallStructureRef.ResultData.Vert[15]
                                                         + WallStructureRef.ResultData.Vert[16]*
                                                         WallStructureRef.Factors.GdEh[2] +
                                                         WallStructureRef.ResultData.Vert[17]
                                                         + WallStructureRef.ResultData.Vert[19]*
                                                         WallStructureRef.Factors.GdEv[0]
                                                         + WallStructureRef.ResultData.Vert[20]*
                                                         WallStructureRef.Factors.GdEv[0]
                                                         + WallStructureRef.ResultData.Vert[25]*
                                                         WallStructureRef.Factors.GdLl[2];
            // The seismic driving force adds Horiz[12] to Horiz[15] and Horiz[22] unfactored to
            // the factored terms. For example, Horiz[12] 5 and Horiz[13] 3 contribute 8 whatever
            // the factors are.
            WallStructureRef.ResultData.SumForcesDrSLRFD_S1a = WallStructureRef.ResultData.Horiz[9]*
                                                               WallStructureRef.Factors.GdEh[2]
                                                               + WallStructureRef.ResultData.Horiz[10]*
                                                               WallStructureRef.Factors.GdLl[2]
                                                               + WallStructureRef.ResultData.Horiz[11]*
                                                               WallStructureRef.Factors.GdEs[2]
                                                               + WallStructureRef.ResultData.Horiz[12] +
                                                               WallStructureRef.ResultData.Horiz[13]
                                                               + WallStructureRef.ResultData.Horiz[14] +
                                                               WallStructureRef.ResultData.Horiz[15]
                                                               + WallStructureRef.ResultData.Horiz[16]*
                                                               WallStructureRef.Factors.GdEh[2] +
                                                               WallStructureRef.ResultData.Horiz[19]*
                                                               WallStructureRef.Factors.GdEv[0]
                                                               +
                                                               WallStructureRef.ResultData.Horiz[20]*
                                                               WallStructureRef.Factors.GdEv[0]
                                                               + WallStructureRef.ResultData.Horiz[25]*
                                                               WallStructureRef.Factors.GdLl[2]
                                                               + WallStructureRef.ResultData.Horiz[22]*1;
            #endregion

            #region Strength-Ib EQ

            // Strength-Ib EQ applies the [2] factors to entries 0 to 6. Entries 7 and 26 then
            // follow the NhiDesign switch, also with index [2].
            WallStructureRef.ResultData.SumVsLRFD_S1b = WallStructureRef.ResultData.Vert[0]*
                                                        WallStructureRef.Factors.GdEv[2] +
                                                        WallStructureRef.ResultData.Vert[1]*
                                                        WallStructureRef.Factors.GdDc[2]
                                                        + WallStructureRef.ResultData.Vert[2]*
                                                        WallStructureRef.Factors.GdEv[2]
                                                        + WallStructureRef.ResultData.Vert[3]*
                                                        WallStructureRef.Factors.GdEv[2]
                                                        + WallStructureRef.ResultData.Vert[4]*
                                                        WallStructureRef.Factors.GdEv[2]
                                                        + WallStructureRef.ResultData.Vert[5]*
                                                        WallStructureRef.Factors.GdEv[2]
                                                        + WallStructureRef.ResultData.Vert[6]*
                                                        WallStructureRef.Factors.GdEv[2];
            if (GlobalVar.Preferences.NhiDesign)
            {
                WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[7]*
                                                             WallStructureRef.Factors.GdEv[2];
                WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[26]*
                                                             WallStructureRef.Factors.GdEv[2];
            }

            else
            {
                WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[7]*
                                                             WallStructureRef.Factors.GdLl[2];
                WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[26]*
                                                             WallStructureRef.Factors.GdLl[2];
            }
            // The Ib EQ tail has entries 8 to 11 and 16 on [2] factors and 19 and 20 on GdEv[0].
            // It leaves out the unfactored Vert[12] to Vert[15] and Vert[17] and Vert[25] that
            // Strength-I EQ adds.
            WallStructureRef.ResultData.SumVsLRFD_S1b += WallStructureRef.ResultData.Vert[8]*
                                                         WallStructureRef.Factors.GdEs[2]
                                                         + WallStructureRef.ResultData.Vert[9]*
                                                         WallStructureRef.Factors.GdEh[2]
                                                         + WallStructureRef.ResultData.Vert[10]*
                                                         WallStructureRef.Factors.GdLl[2]
                                                         + WallStructureRef.ResultData.Vert[11]*
                                                         WallStructureRef.Factors.GdEs[2]
                                                         + WallStructureRef.ResultData.Vert[16]*
                                                         WallStructureRef.Factors.GdEh[2] +
                                                         WallStructureRef.ResultData.Vert[19]*
                                                         WallStructureRef.Factors.GdEv[0]
                                                         + WallStructureRef.ResultData.Vert[20]*
                                                         WallStructureRef.Factors.GdEv[0];
            // Term for term this seismic driving force is the same expression as
            // SumForcesDrSLRFD_S1a.
            WallStructureRef.ResultData.SumForcesDrSLRFD_S1b = WallStructureRef.ResultData.Horiz[9]*
                                                               WallStructureRef.Factors.GdEh[2]
                                                               + WallStructureRef.ResultData.Horiz[10]*
                                                               WallStructureRef.Factors.GdLl[2]
                                                               + WallStructureRef.ResultData.Horiz[11]*
                                                               WallStructureRef.Factors.GdEs[2]
                                                               + WallStructureRef.ResultData.Horiz[12] +
                                                               WallStructureRef.ResultData.Horiz[13]
                                                               + WallStructureRef.ResultData.Horiz[14] +
                                                               WallStructureRef.ResultData.Horiz[15]
                                                               + WallStructureRef.ResultData.Horiz[16]*
                                                               WallStructureRef.Factors.GdEh[2] +
                                                               WallStructureRef.ResultData.Horiz[19]*
                                                               WallStructureRef.Factors.GdEv[0]
                                                               +
                                                               WallStructureRef.ResultData.Horiz[20]*
                                                               WallStructureRef.Factors.GdEv[0]
                                                               + WallStructureRef.ResultData.Horiz[25]*
                                                               WallStructureRef.Factors.GdLl[2]
                                                               + WallStructureRef.ResultData.Horiz[22]*1;
            #endregion

            #region Service FS

            // Service FS factors every term with index [4].
            WallStructureRef.ResultData.SumVLRFD_Service = WallStructureRef.ResultData.Vert[0]*
                                                           WallStructureRef.Factors.GdEv[4] +
                                                           WallStructureRef.ResultData.Vert[1]*
                                                           WallStructureRef.Factors.GdDc[4]
                                                           + WallStructureRef.ResultData.Vert[2]*
                                                           WallStructureRef.Factors.GdEv[4]
                                                           + WallStructureRef.ResultData.Vert[3]*
                                                           WallStructureRef.Factors.GdEv[4]
                                                           + WallStructureRef.ResultData.Vert[4]*
                                                           WallStructureRef.Factors.GdEv[4]
                                                           + WallStructureRef.ResultData.Vert[5]*
                                                           WallStructureRef.Factors.GdEv[4]
                                                           + WallStructureRef.ResultData.Vert[6]*
                                                           WallStructureRef.Factors.GdEv[4];
            // Vert[7] and Vert[26] are added with GdLl[4] whatever the NhiDesign setting, unlike
            // the Service EQ total below.
            WallStructureRef.ResultData.SumVLRFD_Service += WallStructureRef.ResultData.Vert[7]*
                                                            WallStructureRef.Factors.GdLl[4];
            WallStructureRef.ResultData.SumVLRFD_Service += WallStructureRef.ResultData.Vert[26]*
                                                            WallStructureRef.Factors.GdLl[4];
            WallStructureRef.ResultData.SumVLRFD_Service += WallStructureRef.ResultData.Vert[8]*
                                                            WallStructureRef.Factors.GdEs[4]
                                                            + WallStructureRef.ResultData.Vert[9]*
                                                            WallStructureRef.Factors.GdEh[4]
                                                            + WallStructureRef.ResultData.Vert[10]*
                                                            WallStructureRef.Factors.GdLl[4]
                                                            + WallStructureRef.ResultData.Vert[11]*
                                                            WallStructureRef.Factors.GdEs[4]
                                                            + WallStructureRef.ResultData.Vert[19]*
                                                            WallStructureRef.Factors.GdEv[4]
                                                            + WallStructureRef.ResultData.Vert[20]*
                                                            WallStructureRef.Factors.GdEv[4]
                                                            + WallStructureRef.ResultData.Vert[25]*
                                                            WallStructureRef.Factors.GdLl[4];
            #endregion

            #region Service EQ

            // Service EQ matches Service FS with three differences: Vert[7] and Vert[26] follow
            // the NhiDesign switch, Vert[16] is added with GdEh[4], and Vert[25] is left out.
            WallStructureRef.ResultData.SumVsLRFD_Service = WallStructureRef.ResultData.Vert[0]*
                                                            WallStructureRef.Factors.GdEv[4] +
                                                            WallStructureRef.ResultData.Vert[1]*
                                                            WallStructureRef.Factors.GdDc[4]
                                                            + WallStructureRef.ResultData.Vert[2]*
                                                            WallStructureRef.Factors.GdEv[4]
                                                            + WallStructureRef.ResultData.Vert[3]*
                                                            WallStructureRef.Factors.GdEv[4]
                                                            + WallStructureRef.ResultData.Vert[4]*
                                                            WallStructureRef.Factors.GdEv[4]
                                                            + WallStructureRef.ResultData.Vert[5]*
                                                            WallStructureRef.Factors.GdEv[4]
                                                            + WallStructureRef.ResultData.Vert[6]*
                                                            WallStructureRef.Factors.GdEv[4];
            if (GlobalVar.Preferences.NhiDesign)
            {
                WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[7]*
                                                                 WallStructureRef.Factors.GdEv[4];
                WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[26]*
                                                                 WallStructureRef.Factors.GdEv[4];
            }
            
            else
            {
                WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[7]*
                                                                 WallStructureRef.Factors.GdLl[4];
                WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[26]*
                                                                 WallStructureRef.Factors.GdLl[4];
            }
            WallStructureRef.ResultData.SumVsLRFD_Service += WallStructureRef.ResultData.Vert[8]*
                                                             WallStructureRef.Factors.GdEs[4]
                                                             + WallStructureRef.ResultData.Vert[9]*
                                                             WallStructureRef.Factors.GdEh[4]
                                                             + WallStructureRef.ResultData.Vert[10]*
                                                             WallStructureRef.Factors.GdLl[4]
                                                             + WallStructureRef.ResultData.Vert[11]*
                                                             WallStructureRef.Factors.GdEs[4]
                                                             + WallStructureRef.ResultData.Vert[16]*
                                                             WallStructureRef.Factors.GdEh[4] +
                                                             WallStructureRef.ResultData.Vert[19]*
                                                             WallStructureRef.Factors.GdEv[4]
                                                             + WallStructureRef.ResultData.Vert[20]*
                                                             WallStructureRef.Factors.GdEv[4];
            // Service horizontal driving force uses index [4] factors throughout and Horiz[22]
            // unfactored. It has no seismic entries 12 to 17.
            WallStructureRef.ResultData.SumForcesDrLRFD_Service = WallStructureRef.ResultData.Horiz[9]*
                                                                  WallStructureRef.Factors.GdEh[4]
                                                                  + WallStructureRef.ResultData.Horiz[10]*
                                                                  WallStructureRef.Factors.GdLl[4]
                                                                  + WallStructureRef.ResultData.Horiz[11]*
                                                                  WallStructureRef.Factors.GdEs[4]
                                                                  + WallStructureRef.ResultData.Horiz[19]*
                                                                  WallStructureRef.Factors.GdEv[4]
                                                                  +
                                                                  WallStructureRef.ResultData.Horiz[20]*
                                                                  WallStructureRef.Factors.GdEv[4]
                                                                  + WallStructureRef.ResultData.Horiz[25]*
                                                                  WallStructureRef.Factors.GdLl[4]
                                                                  + WallStructureRef.ResultData.Horiz[22]*1;

            #endregion
        }

        #region Sum Moments About Center Grade

        /// <summary>
        /// Builds the factored resisting and driving moment totals about the centre for each limit
        /// state. CalcEccentricity divides these totals by the matching vertical totals from
        /// SumForces.
        /// </summary>
        public override void SumMomentsCenter()
        {
            // base.SumMomentsCenter runs first. Each term below passes a stored moment through
            // ResistingMoment or DrivingMoment and then applies a load factor, mostly with the
            // same index SumForces used for that entry. When a factor index changes in one method,
            // check the other.
            base.SumMomentsCenter();

            #region Sum Moments about Center of Grade - Strength-I FS

            // The Strength-I FS resisting total reads MomYC for most entries and MomXC for entries
            // 22, 23 and 26. Entries 22 and 23 are unfactored. Added to SumMomDrCLRFD_S1a, it
            // forms the numerator of EccLRFD_S1a.
            WallStructureRef.ResultData.SumMomReCLRFD_S1a = ResistingMoment(
                WallStructureRef.ResultData.MomYC[0])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[1])*
                                                            WallStructureRef.Factors.GdDc[1]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[2])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[3])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[4])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[5])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[6])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[7])*
                                                            WallStructureRef.Factors.GdLl[1]
                                                            +
                                                            ResistingMoment(WallStructureRef.ResultData.MomXC[26])*
                                                            WallStructureRef.Factors.GdLl[1] +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[8])*
                                                            WallStructureRef.Factors.GdEs[1]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[9])*
                                                            WallStructureRef.Factors.GdEh[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[10])*
                                                            WallStructureRef.Factors.GdLl[0]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[11])*
                                                            WallStructureRef.Factors.GdEs[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[19])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[20])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[25])*
                                                            WallStructureRef.Factors.GdLl[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomXC[22])*1
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomXC[23])*1;

            // In the driving total, entries 0 to 8 stay on MomYC and entries 9 onward switch to
            // MomXC. Live-load entries 7 and 26 use GdLl[0], matching the factor Vert[7] gets in
            // SumVLRFD_S1aEcc.
            WallStructureRef.ResultData.SumMomDrCLRFD_S1a = DrivingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[1] +
                                                            DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[1])*
                                                            WallStructureRef.Factors.GdDc[1]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[2])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[3])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[4])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[5])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[6])*
                                                            WallStructureRef.Factors.GdEv[1]
                                                            +
                                                            DrivingMoment(WallStructureRef.ResultData.MomYC[7])*
                                                            WallStructureRef.Factors.GdLl[0]
                                                            + DrivingMoment(WallStructureRef.ResultData.MomXC[26])*
                                                            WallStructureRef.Factors.GdLl[0]
                                                            + DrivingMoment(WallStructureRef.ResultData.MomYC[8])*
                                                            WallStructureRef.Factors.GdEs[1]
                                                            +
                                                            DrivingMoment(WallStructureRef.ResultData.MomXC[9])*
                                                            WallStructureRef.Factors.GdEh[0]
                                                            + DrivingMoment(WallStructureRef.ResultData.MomXC[10])*
                                                            WallStructureRef.Factors.GdLl[0]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomXC[11])*
                                                            WallStructureRef.Factors.GdEs[0]
                                                            +
                                                            DrivingMoment(WallStructureRef.ResultData.MomXC[19])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + DrivingMoment(WallStructureRef.ResultData.MomXC[22])*1
                                                            + DrivingMoment(WallStructureRef.ResultData.MomXC[23])*1;
            #endregion

            #region Sum Moments about Center of Grade - Strength-Ib FS

            // Strength-Ib resisting uses the [0] factors for every entry listed. Entries 7 and 26
            // are added afterward through the NhiDesign switch.
            WallStructureRef.ResultData.SumMomReCLRFD_S1b = ResistingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[1])*
                                                            WallStructureRef.Factors.GdDc[0]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[2])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[3])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[4])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[5])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[6])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[8])*
                                                            WallStructureRef.Factors.GdEs[0]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[9])*
                                                            WallStructureRef.Factors.GdEh[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[10])*
                                                            WallStructureRef.Factors.GdLl[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[11])*
                                                            WallStructureRef.Factors.GdEs[0]
                                                            +
                                                            ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[19])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomYC[20])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomXC[22])*1
                                                            + ResistingMoment(
                                                                WallStructureRef.ResultData.MomXC[23])*1;
            // NhiDesign picks GdEv[0] or GdLl[0] for the moments of entries 7 and 26, in the same
            // way SumVLRFD_S1b picks the factor for their forces.
            if (GlobalVar.Preferences.NhiDesign)
            {
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += ResistingMoment(
                    WallStructureRef.ResultData.MomYC[7])*WallStructureRef.Factors.GdEv[0];
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += ResistingMoment(
                    WallStructureRef.ResultData.MomYC[26])*WallStructureRef.Factors.GdEv[0];
            }
            
            else
            {
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += ResistingMoment(
                    WallStructureRef.ResultData.MomYC[7])*WallStructureRef.Factors.GdLl[0];
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += ResistingMoment(
                    WallStructureRef.ResultData.MomYC[26])*WallStructureRef.Factors.GdLl[0];
            }
            // The Strength-Ib driving total starts with entries 0 to 6 on MomYC with [0] factors.
            // The remaining driving terms are appended further down.
            WallStructureRef.ResultData.SumMomDrCLRFD_S1b = DrivingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[0] +
                                                            DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[1])*
                                                            WallStructureRef.Factors.GdDc[0]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[2])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[3])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[4])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[5])*
                                                            WallStructureRef.Factors.GdEv[0]
                                                            + DrivingMoment(
                                                                WallStructureRef.ResultData.MomYC[6])*
                                                            WallStructureRef.Factors.GdEv[0];
            if (GlobalVar.Preferences.NhiDesign)
            {
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += DrivingMoment(
                    WallStructureRef.ResultData.MomYC[7])*WallStructureRef.Factors.GdEv[0];
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += DrivingMoment(
                    WallStructureRef.ResultData.MomYC[26])*WallStructureRef.Factors.GdEv[0];
            }
            
            else
            {
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += DrivingMoment(
                    WallStructureRef.ResultData.MomYC[7])*WallStructureRef.Factors.GdLl[0];
                WallStructureRef.ResultData.SumMomReCLRFD_S1b += DrivingMoment(
                    WallStructureRef.ResultData.MomYC[26])*WallStructureRef.Factors.GdLl[0];
            }
            // Driving terms for entry 8 onward are appended here. Entries 22 and 23 go in without
            // a factor, as in the other limit states.
            WallStructureRef.ResultData.SumMomDrCLRFD_S1b += DrivingMoment(
                WallStructureRef.ResultData.MomYC[8])*WallStructureRef.Factors.GdEs[0] +
                                                             DrivingMoment(
                WallStructureRef.ResultData.MomXC[9])*WallStructureRef.Factors.GdEh[0] +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[10])*
                                                             WallStructureRef.Factors.GdLl[0]
                                                             + DrivingMoment(WallStructureRef.ResultData.MomXC[25])*
                                                             WallStructureRef.Factors.GdLl[0]
                                                             + DrivingMoment(WallStructureRef.ResultData.MomXC[11])*
                                                             WallStructureRef.Factors.GdEs[0]
                                                             + DrivingMoment(WallStructureRef.ResultData.MomXC[19])*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             +
                                                             DrivingMoment(WallStructureRef.ResultData.MomXC[22])
                                                             +
                                                             DrivingMoment(WallStructureRef.ResultData.MomXC[23])
                ;
            #endregion

            #region Sum Moments about Center of Grade - Strength-I EQ

            // Strength-I EQ resisting uses the [3] factors for entries 0 to 8 and [2] for 9, 10,
            // 11 and 16. Entries 19, 20 and 25 use [0] factors, and entries 22 and 23 are
            // unfactored.
            WallStructureRef.ResultData.SumMomReCSLRFD_S1a = ResistingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[1])*
                                                             WallStructureRef.Factors.GdDc[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[2])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[3])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[4])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[5])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[6])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[7])*
                                                             WallStructureRef.Factors.GdLl[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[8])*
                                                             WallStructureRef.Factors.GdEs[3]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[9])*
                                                             WallStructureRef.Factors.GdEh[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[10])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[11])*
                                                             WallStructureRef.Factors.GdEs[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[16])*
                                                             WallStructureRef.Factors.GdEh[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[19])*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[20])*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[25])*
                                                             WallStructureRef.Factors.GdLl[0]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomXC[22])*1
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomXC[23])*1;

            // The seismic driving total adds MomXC[12] to MomXC[17] with no factor, next to
            // factored terms that follow the same index pattern as the resisting side.
            WallStructureRef.ResultData.SumMomDrCSLRFD_S1a = DrivingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[3] +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[1])*
                                                             WallStructureRef.Factors.GdDc[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[2])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[3])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[4])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[5])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[6])*
                                                             WallStructureRef.Factors.GdEv[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[7])*
                                                             WallStructureRef.Factors.GdLl[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[8])*
                                                             WallStructureRef.Factors.GdEs[3]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[9])*
                                                             WallStructureRef.Factors.GdEh[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[10])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[11])*
                                                             WallStructureRef.Factors.GdEs[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[12]) +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[13])
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[14]) +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[15])
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[17]) +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[16])
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[19])*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[25])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[22])*1
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[23])*1;

            #endregion

            #region Sum Moments about Center of Grade - Strength-Ib EQ

            // Strength-Ib EQ resisting applies the [2] factors to entries 0 to 16 and to 25. Entry
            // 7 is factored with GdLl[2] directly; no NhiDesign switch is applied in this moment
            // total.
            WallStructureRef.ResultData.SumMomReCSLRFD_S1b = ResistingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[1])*
                                                             WallStructureRef.Factors.GdDc[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[2])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[3])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[4])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[5])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[6])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[7])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[8])*
                                                             WallStructureRef.Factors.GdEs[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[9])*
                                                             WallStructureRef.Factors.GdEh[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[10])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[11])*
                                                             WallStructureRef.Factors.GdEs[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[16])*
                                                             WallStructureRef.Factors.GdEh[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[19])*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[20])*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomYC[25])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomXC[22])*1
                                                             + ResistingMoment(
                                                                 WallStructureRef.ResultData.MomXC[23])*1;
            // Apart from using [2] where Strength-I EQ used [3], this driving total has the same
            // terms as SumMomDrCSLRFD_S1a, including the unfactored entries 12 to 17, 22 and 23.
            WallStructureRef.ResultData.SumMomDrCSLRFD_S1b = DrivingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[2] +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[1])*
                                                             WallStructureRef.Factors.GdDc[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[2])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[3])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[4])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[5])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[6])*
                                                             WallStructureRef.Factors.GdEv[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[7])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomYC[8])*
                                                             WallStructureRef.Factors.GdEs[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[9])*
                                                             WallStructureRef.Factors.GdEh[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[10])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[11])*
                                                             WallStructureRef.Factors.GdEs[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[12]) +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[13])
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[14]) +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[15])
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[17]) +
                                                             DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[16])
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[19])*
                                                             WallStructureRef.Factors.GdEv[0]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[25])*
                                                             WallStructureRef.Factors.GdLl[2]
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[22])*1
                                                             + DrivingMoment(
                                                                 WallStructureRef.ResultData.MomXC[23])*1;

            #endregion

            #region Sum Moments about Center of Grade - Service FS

            // Service resisting uses index [4] throughout, with entries 22 and 23 unfactored.
            // CalcEccentricity pairs it with SumMomDrCLRFD_Service and divides by
            // SumVLRFD_Service.
            WallStructureRef.ResultData.SumMomReCLRFD_Service = ResistingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[1])*
                                                                WallStructureRef.Factors.GdDc[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[2])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[3])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[4])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[5])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[6])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[7])*
                                                                WallStructureRef.Factors.GdLl[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[8])*
                                                                WallStructureRef.Factors.GdEs[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[9])*
                                                                WallStructureRef.Factors.GdEh[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[10])*
                                                                WallStructureRef.Factors.GdLl[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[11])*
                                                                WallStructureRef.Factors.GdEs[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[19])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[20])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomYC[25])*
                                                                WallStructureRef.Factors.GdLl[4]
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomXC[22])*1
                                                                + ResistingMoment(
                                                                    WallStructureRef.ResultData.MomXC[23])*1;
            // Service driving reads MomYC for entries 0 to 8 and MomXC from entry 9 on, all with
            // [4] factors. It has no seismic entries 12 to 17.
            WallStructureRef.ResultData.SumMomDrCLRFD_Service = DrivingMoment(
                WallStructureRef.ResultData.MomYC[0])*WallStructureRef.Factors.GdEv[4] +
                                                                DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[1])*
                                                                WallStructureRef.Factors.GdDc[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[2])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[3])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[4])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[5])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[6])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[7])*
                                                                WallStructureRef.Factors.GdLl[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomYC[8])*
                                                                WallStructureRef.Factors.GdEs[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomXC[9])*
                                                                WallStructureRef.Factors.GdEh[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomXC[10])*
                                                                WallStructureRef.Factors.GdLl[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomXC[11])*
                                                                WallStructureRef.Factors.GdEs[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomXC[19])*
                                                                WallStructureRef.Factors.GdEv[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomXC[25])*
                                                                WallStructureRef.Factors.GdLl[4]
                                                                + DrivingMoment(
                                                                    WallStructureRef.ResultData.MomXC[22])*1
                                                                + DrivingMoment(WallStructureRef.ResultData.MomXC
                                                                                    [23])*1;

            #endregion
        }

        #endregion

        /// <summary>
        /// Calculates eccentricities in all limit states
        /// </summary>
        public override bool CalcEccentricity()
        {
            #region Eccentricity

            // Eccentricity is the combined moment about the centre divided by the vertical load.
            // Moments of 30 and −12 over SumVLRFD_S1aEcc 200 give 0.09. A negative result is
            // floored at zero, which CalcBearing reads as "use the full base length".
            WallStructureRef.OFoS.EccLRFD_S1a = (WallStructureRef.ResultData.SumMomReCLRFD_S1a +
                                                 WallStructureRef.ResultData.SumMomDrCLRFD_S1a)/
                                                WallStructureRef.ResultData.SumVLRFD_S1aEcc;
            if (WallStructureRef.OFoS.EccLRFD_S1a < 0)
            {
                WallStructureRef.OFoS.EccLRFD_S1a = 0;
            }
            // Strength-Ib eccentricity divides by SumVLRFD_S1b. That is the same load CalcBearing
            // later spreads over the reduced width.
            WallStructureRef.OFoS.EccLRFD_S1b = (WallStructureRef.ResultData.SumMomReCLRFD_S1b +
                                                 WallStructureRef.ResultData.SumMomDrCLRFD_S1b)/
                                                WallStructureRef.ResultData.SumVLRFD_S1b;
            if (WallStructureRef.OFoS.EccLRFD_S1b < 0)
            {
                WallStructureRef.OFoS.EccLRFD_S1b = 0;
            }
            // The service eccentricity is floored at zero in the same way. It drives the width
            // used in the service bearing check.
            WallStructureRef.OFoS.EccLRFD_Service = (WallStructureRef.ResultData.SumMomReCLRFD_Service +
                                                     WallStructureRef.ResultData.SumMomDrCLRFD_Service)/
                                                    WallStructureRef.ResultData.SumVLRFD_Service;
            if (WallStructureRef.OFoS.EccLRFD_Service < 0)
            {
                WallStructureRef.OFoS.EccLRFD_Service = 0;
            }

            // Each ratio is eccentricity over reinforced length and is compared below with
            // IFoS.Eccentricity. For example, 0.09 over FreinLength 3.0 gives 0.03.
            WallStructureRef.OFoS.Eccentricity_S1a = WallStructureRef.OFoS.EccLRFD_S1a/
                                                     WallStructureRef.ResultData.FreinLength;
            WallStructureRef.OFoS.Eccentricity_S1b = WallStructureRef.OFoS.EccLRFD_S1b/
                                                     WallStructureRef.ResultData.FreinLength;
            WallStructureRef.OFoS.Eccentricity_Service = WallStructureRef.OFoS.EccLRFD_Service/
                                                         WallStructureRef.ResultData.FreinLength;

            #endregion

            #region Eccentricity SEISMIC

            // Seismic eccentricities are computed only when seismic is on and the method is
            // AASHTO_LRFD. The six assignments share one try block.
            if (WallStructureRef.Seismic.SeismicOn && Section.DesignMethod == TDesignMethod.AASHTO_LRFD)
            {
                try
                {
                    // The seismic values take the same two steps as the static block, e = M / V
                    // and then e / L. They use the EQ moment and vertical totals, and these three
                    // EccLRFD values are not floored at zero.
                    WallStructureRef.seisOFoS.EccLRFD_S1a = (WallStructureRef.ResultData.SumMomReCSLRFD_S1a +
                                                             WallStructureRef.ResultData.SumMomDrCSLRFD_S1a)/
                                                            WallStructureRef.ResultData.SumVsLRFD_S1a;
                    WallStructureRef.seisOFoS.EccLRFD_S1b = (WallStructureRef.ResultData.SumMomReCSLRFD_S1b +
                                                             WallStructureRef.ResultData.SumMomDrCSLRFD_S1b)/
                                                            WallStructureRef.ResultData.SumVsLRFD_S1b;
                    WallStructureRef.seisOFoS.EccLRFD_Service = (WallStructureRef.ResultData.SumMomReCSLRFD_Service +
                                                                 WallStructureRef.ResultData.SumMomDrCSLRFD_Service)/
                                                                WallStructureRef.ResultData.SumVsLRFD_Service;

                    WallStructureRef.seisOFoS.Eccentricity_S1a = WallStructureRef.seisOFoS.EccLRFD_S1a/
                                                                 WallStructureRef.ResultData.FreinLength;
                    WallStructureRef.seisOFoS.Eccentricity_S1b = WallStructureRef.seisOFoS.EccLRFD_S1b/
                                                                 WallStructureRef.ResultData.FreinLength;
                    WallStructureRef.seisOFoS.Eccentricity_Service = WallStructureRef.seisOFoS.EccLRFD_Service/
                                                                     WallStructureRef.ResultData.FreinLength;
                }
                
                catch
                {
                    WallStructureRef.seisOFoS.Eccentricity = 0;
                }
                if (WallStructureRef.seisOFoS.Eccentricity < 0)
                {
                    WallStructureRef.seisOFoS.Eccentricity = 0;
                }
            }

            #endregion

            // In a new calculation with no fixed length, an S1a ratio above the limit adds one
            // Increment to layer 0 and calls this method again. The nested call's return value is
            // discarded; this call then goes on to the checks below with whatever OFoS values the
            // nested calls left. A FreinLength above 4 × Ht shows a message instead of recursing.
            if ((WallStructureRef.CalcMode == TCalcMode.cmNewCalc) && (WallStructureRef.Geometry.FixedLen == 0) &&
                (WallStructureRef.OFoS.Eccentricity_S1a > 0) && (WallStructureRef.OFoS.Eccentricity_S1a > WallStructureRef.IFoS.Eccentricity))
            {
                // Lngth of layer 0 is raised by Increment here, and LengthenReinforcing receives
                // that same Increment. The reactions are then recomputed at FreinLength.
                WallStructureRef.Reinforcing[0].Lngth = WallStructureRef.Reinforcing[0].Lngth +
                                                        WallStructureRef.Geometry.Increment;
                LengthenReinforcing(0, WallStructureRef.Geometry.Increment);
                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                if (WallStructureRef.ResultData.FreinLength > 4*WallStructureRef.Geometry.Ht)
                {
                    MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                }
                
                else
                {
                    CalcEccentricity();
                }
            }
            // The S1a and S1b ratios must not exceed IFoS.Eccentricity. The service ratio is
            // computed above but never tested here.
            if (WallStructureRef.OFoS.Eccentricity_S1a > WallStructureRef.IFoS.Eccentricity) return false;
            if (WallStructureRef.OFoS.Eccentricity_S1b > WallStructureRef.IFoS.Eccentricity) return false;
            // Without seismic, the static checks alone decide. With seismic on, the seismic S1a
            // and S1b ratios are also compared, against seisIFoS.Eccentricity.
            if (WallStructureRef.Seismic.SeismicOn == false) return true;
            if (WallStructureRef.seisOFoS.Eccentricity_S1a > WallStructureRef.seisIFoS.Eccentricity) return false;
            if (WallStructureRef.seisOFoS.Eccentricity_S1b > WallStructureRef.seisIFoS.Eccentricity) return false;
            return true;
        }

        /// <summary>
        /// Calculates bearing factor of safety on foundation soil
        /// </summary>
        public override bool CalcBearing(double baseLength)
        {
            double localFoundEmbedment;
            // localBaseLength starts as the argument but is replaced before its first use, so
            // baseLength itself only reaches base.CalcBearing.
            double localBaseLength = baseLength;
            base.CalcBearing(baseLength);

            #region Bearing

            // ZeroEmbedment removes the embedment term of the capacity formula by using a depth of
            // zero. Otherwise Geometry.Embed is the depth.
            if (GlobalVar.Preferences.ZeroEmbedment)
            {
                localFoundEmbedment = 0;
            }
            
            else
            {
                localFoundEmbedment = WallStructureRef.Geometry.Embed;
            }

            
                // The effective base width is FreinLength less twice the Strength-Ib eccentricity:
                // 3.0 and 0.25 give 2.5. An eccentricity of zero, which is what CalcEccentricity
                // leaves for negative values, keeps the full length.
                if (WallStructureRef.OFoS.EccLRFD_S1b > 0)
                {
                    localBaseLength = WallStructureRef.ResultData.FreinLength - 2*WallStructureRef.OFoS.EccLRFD_S1b;
                }
                
                else
                {
                    localBaseLength = WallStructureRef.ResultData.FreinLength;
                }
            
            // Nominal capacity is Coh·Ncm + D·Gamma·Nqm·Cwq + 0.5·Gamma·B′·Ngm·Cwg. With Coh 0, D
            // 0.5, Gamma 19, Nqm 20, Ngm 25, Cwq = Cwg = 1 and B′ 2.5, this gives 190 + 593.75 =
            // 783.75.
            WallStructureRef.QnS1b = WallStructureRef.FoundationSoil.Coh*WallStructureRef.ResultData.Ncm +
                                     localFoundEmbedment*WallStructureRef.FoundationSoil.Gamma*
                                     WallStructureRef.ResultData.Nqm*WallStructureRef.ResultData.Cwq
                                     +
                                     0.5*WallStructureRef.FoundationSoil.Gamma*localBaseLength*
                                     WallStructureRef.ResultData.Ngm*WallStructureRef.ResultData.Cwg;
            // Capacity is scaled by RfBr[0] before the ratio is formed, so factored resistance is
            // compared with factored pressure.
            WallStructureRef.QnS1b *= WallStructureRef.Factors.RfBr[0];
            // Applied pressure divides the Strength-Ib vertical load by the same effective width.
            // For example, 400 over 2.5 gives 160, and with RfBr[0] 0.65 the stored ratio is
            // 783.75 × 0.65 / 160 ≈ 3.18.
            if (WallStructureRef.OFoS.EccLRFD_S1b > 0)
            {
                WallStructureRef.BearingLRFD_S1b = WallStructureRef.ResultData.SumVLRFD_S1b/
                                                   localBaseLength;
            }
            
            else
            {
                WallStructureRef.BearingLRFD_S1b = WallStructureRef.ResultData.SumVLRFD_S1b/
                                                   WallStructureRef.ResultData.FreinLength;
            }
            WallStructureRef.OFoS.BearingLRFD_S1b = WallStructureRef.QnS1b/WallStructureRef.BearingLRFD_S1b;

            #endregion

            #region Service Bearing

            // The service check repeats the width reduction with EccLRFD_Service. After this
            // block, localBaseLength holds the service width.
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                localBaseLength = WallStructureRef.ResultData.FreinLength - 2*WallStructureRef.OFoS.EccLRFD_Service;
            }
            
            else
            {
                localBaseLength = WallStructureRef.ResultData.FreinLength;
            }
            WallStructureRef.QnService = WallStructureRef.FoundationSoil.Coh*WallStructureRef.ResultData.Ncm
                                         +
                                         localFoundEmbedment*WallStructureRef.FoundationSoil.Gamma*
                                         WallStructureRef.ResultData.Nqm*WallStructureRef.ResultData.Cwq
                                         +
                                         0.5*WallStructureRef.FoundationSoil.Gamma*localBaseLength*
                                         WallStructureRef.ResultData.Ngm*WallStructureRef.ResultData.Cwg;
            // Service capacity is scaled by RfBr[2] rather than RfBr[0].
            WallStructureRef.QnService *= WallStructureRef.Factors.RfBr[2];
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                WallStructureRef.BearingLRFD_Service = WallStructureRef.ResultData.SumVLRFD_Service/
                                                       localBaseLength;
            }
            
            else
            {
                WallStructureRef.BearingLRFD_Service = WallStructureRef.ResultData.SumVLRFD_Service/
                                                       WallStructureRef.ResultData.FreinLength;
            }
            WallStructureRef.OFoS.BearingLRFD_Service = WallStructureRef.QnService/
                                                        WallStructureRef.BearingLRFD_Service;

            #endregion

            #region Seismic Bearing

            // The seismic check receives the service width and the embedment chosen above.
            // CalcBearingSeismic then sets its own width from the seismic eccentricity.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                CalcBearingSeismic(localBaseLength, localFoundEmbedment);
            }

            #endregion
            // Only the Strength-Ib ratio, and with seismic on the seismic Strength-Ib ratio,
            // decide the result; a ratio below 1 fails. The service ratios are stored but do not
            // affect the return value.
            if (WallStructureRef.OFoS.BearingLRFD_S1b < 1) return false;
            if (WallStructureRef.Seismic.SeismicOn && WallStructureRef.seisOFoS.BearingLRFD_S1b < 1) return false;
            return true;
        }

        /// <summary>
        /// Calculates seismic bearing
        /// </summary>
        public void CalcBearingSeismic(double baseWidth, double depthEmbedment)
        {
            // WaterCorrectionFactor is called once with the incoming width and again after the
            // seismic width is set, before any capacity is computed. The capacity below therefore
            // follows the second call.
            WaterCorrectionFactor(depthEmbedment, baseWidth);
            
            // The seismic width is FreinLength less twice seisOFoS.EccLRFD_S1b. That eccentricity
            // is not floored, so a zero or negative value falls to the full-length branch.
            if (WallStructureRef.seisOFoS.EccLRFD_S1b > 0)
            {
                baseWidth = WallStructureRef.ResultData.FreinLength - 2*WallStructureRef.seisOFoS.EccLRFD_S1b;
            }
            
            else
            {
                baseWidth = WallStructureRef.ResultData.FreinLength;
            }
            WaterCorrectionFactor(depthEmbedment, baseWidth);
            // Capacity uses the same three-term formula as CalcBearing, with the seismic width and
            // RfBr[0].
            WallStructureRef.QnsS1b = WallStructureRef.FoundationSoil.Coh * WallStructureRef.ResultData.Ncm +
                                      depthEmbedment * WallStructureRef.FoundationSoil.Gamma * 
                                      WallStructureRef.ResultData.Nqm * WallStructureRef.ResultData.Cwq +
                                      0.5 * WallStructureRef.FoundationSoil.Gamma * baseWidth * 
                                      WallStructureRef.ResultData.Ngm * WallStructureRef.ResultData.Cwg;
            WallStructureRef.QnsS1b *= WallStructureRef.Factors.RfBr[0];
            if (WallStructureRef.seisOFoS.EccLRFD_S1b > 0)
            {
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b /
                                                   baseWidth;
            }
            
            else
            {
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b /
                                                   WallStructureRef.ResultData.FreinLength;
            }
            // The ratio is stored from the demand computed just above, before sBearingLRFD_S1b is
            // recomputed.
            WallStructureRef.seisOFoS.BearingLRFD_S1b = WallStructureRef.QnsS1b / WallStructureRef.sBearingLRFD_S1b;
            
            // Demand is recomputed here after the ratio is stored.
            if ((WallStructureRef.ResultData.FreinLength - 2*WallStructureRef.seisOFoS.EccLRFD_S1b) > 0)
            {
                // This recomputation uses FreinLength − 2e whenever that is positive, negative e
                // included. With e −0.1 and length 3.0 it divides by 3.2, where the stored ratio
                // used 3.0.
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b/
                                                    (WallStructureRef.ResultData.FreinLength -
                                                     2*WallStructureRef.seisOFoS.EccLRFD_S1b);
            }
            
            else
            {
                WallStructureRef.sBearingLRFD_S1b = WallStructureRef.ResultData.SumVsLRFD_S1b/
                                                    WallStructureRef.ResultData.FreinLength;
            }
            // The service part takes its width from the static EccLRFD_Service but its load from
            // the seismic SumVsLRFD_Service. It overwrites the QnService from CalcBearing and
            // writes its ratio to OFoS.sBearingLRFD_Service.
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                baseWidth = WallStructureRef.ResultData.FreinLength - 2*WallStructureRef.OFoS.EccLRFD_Service;
            }
            
            else
            {
                baseWidth = WallStructureRef.ResultData.FreinLength;
            }
            WallStructureRef.QnService = WallStructureRef.FoundationSoil.Coh*WallStructureRef.ResultData.Ncm
                                         + depthEmbedment*WallStructureRef.FoundationSoil.Gamma*
                                         WallStructureRef.ResultData.Nqm*WallStructureRef.ResultData.Cwq
                                         + 0.5*WallStructureRef.FoundationSoil.Gamma*baseWidth*
                                         WallStructureRef.ResultData.Ngm*WallStructureRef.ResultData.Cwg;
            WallStructureRef.QnService *= WallStructureRef.Factors.RfBr[2];
            if (WallStructureRef.OFoS.EccLRFD_Service > 0)
            {
                WallStructureRef.sBearingLRFD_Service = WallStructureRef.ResultData.SumVsLRFD_Service/
                                                        baseWidth;
            }
            
            else
            {
                WallStructureRef.sBearingLRFD_Service = WallStructureRef.ResultData.SumVsLRFD_Service/
                                                        WallStructureRef.ResultData.FreinLength;
            }
            // With RfBr[2] applied, this ratio compares factored service capacity with the seismic
            // service pressure on the service width.
            WallStructureRef.OFoS.sBearingLRFD_Service = WallStructureRef.QnService/
                                                         WallStructureRef.sBearingLRFD_Service;
        }

        /// <summary>
        /// Raises FreinLength step by step until every sliding ratio, rounded to two places,
        /// reaches 1. The whole force chain is rerun at each trial length.
        /// </summary>
        public override void SetSlidingLength()
        {
            // The search starts from the current FreinLength and never shortens it.
            double iter = WallStructureRef.ResultData.FreinLength;
            double FS = -1;
            // FS starts at −1 so that the body runs at least once, even when the current length
            // already passes.
            while (FS < 1)
            {
                // The chain runs in a fixed order, reactions first and SumForces then CalcSliding
                // last. The OFoS sliding ratios read next come from this final step.
                CalcReactions(0, iter);
                CalcWeights();
                CalcVerticals();
                CalcHorizontals();
                CalcLengths();
                CalcLengthsCenter();
                SumForces();
                CalcSliding();
                if (Section.WallStructure.Seismic.SeismicOn == false)
                {
                    // Ratios are rounded to two places before they are compared. 0.996 rounds to
                    // 1.00 and ends the search; 0.994 rounds to 0.99 and adds another Increment.
                    FS = Math.Min(Math.Round(
                        WallStructureRef.OFoS.Sliding,
                        2), Math.Round(WallStructureRef.OFoS.SlidingFndn, 2));
                }
                
                else
                {
                    // With seismic on, the minimum also covers the two seismic sliding ratios.
                    // SlidingFndn appears twice, which does not change the minimum.
                    FS = Math.Min(Math.Round(
                        WallStructureRef.OFoS.Sliding,
                        2), Math.Round(WallStructureRef.OFoS.SlidingFndn, 2));
                    FS = Math.Min(FS, Math.Round(WallStructureRef.OFoS.SlidingFndn, 2));
                    FS = Math.Min(FS, Math.Round(WallStructureRef.seisOFoS.Sliding, 2));
                    FS = Math.Min(FS, Math.Round(
                        WallStructureRef.seisOFoS.SlidingFndn, 2));
                }
                // Only a failing step advances the length, and FreinLength is kept equal to iter
                // each time.
                if (FS < 1)
                {
                    iter += WallStructureRef.Geometry.Increment;
                    WallStructureRef.ResultData.FreinLength = iter;
                }
                
                // The search stops without reaching 1 once the length passes twice GradeTop.Y.
                // With GradeTop.Y 4.0 the cap is 8.0, and FreinLength keeps the last increased
                // value.
                if (iter > 2*WallStructureRef.GeoPts.GradeTop.Y)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns one factored horizontal pressure at a given height. It adds earth pressure to
        /// the share of each surface load that starts inside FDesignWidthDL; the seismic flag only
        /// changes which factor set is applied.
        /// </summary>
        public override double CalcGridPressure(double height, bool seismic)
        {
            double offset;
            double FGridPressureLL = 0;
            double FLL2GridPressure = 0;
            double FGridPressureDL = 0;
            double FGridPressureNH = 0;
            double FUniformGridPressure = 0;

            // CalcReactions receives the height as passed in. Only after that call is height
            // replaced by GetDepth's value, which every later line uses.
            CalcReactions(height, WallStructureRef.ResultData.FreinLength);

            height = GetDepth(height);

            double FDL = WallStructureRef.Geometry.DeadLoad;
            FGridPressureNH = 0;
            double FLL = WallStructureRef.Geometry.LiveLoad;
            double FLL2 = WallStructureRef.Geometry.LiveLoad2;
            FUniformGridPressure = WallStructureRef.Geometry.UniformLoad;
            // FDesignWidthDL is tan(π/2 − FRho) times depth, plus GetBlockDepth, plus the batter
            // offset for the part of Ht above DesignHt. FRho 1.0 rad and depth 2.0 give 2 × 0.642
            // = 1.28 before the other two terms.
            double FDesignWidthDL = Math.Tan(Math.PI/2 - WallStructureRef.InternalEP.FRho)*height +
                                    Routines.Routines.GetBlockDepth() +
                                    (WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.DesignHt)*
                                    Math.Tan(WallStructureRef.Geometry.Batter);
            // Earth pressure is depth × unit weight × FKa: 2.0 × 19 × 0.3 = 11.4.
            double FGridPressureEarth = height*WallStructureRef.InternalSoil.Gamma*WallStructureRef.InternalEP.FKa;
            // A level top sizes four surcharges. The sloped branch sizes three plus the slope term
            // FGridPressureNH, so FLL2GridPressure stays 0 there.
            if (WallStructureRef.Geometry.SlopeAngle == 0)
            {
                // offset is how far the load starts behind GradeTop.X, floored at zero so a load
                // starting at or before the top point counts from there.
                offset = WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                // A load counts only when it starts inside FDesignWidthDL. If it extends past that
                // width, the span from offset to the width is used; otherwise its own end sets the
                // covered span. Example: FLL 12, width 2.0, offset 0.5 and a load reaching past
                // 2.0 give 12 × 1.5 / 2.0 × FKa = 9 × FKa.
                if (WallStructureRef.GeoPts.LLOffset.X < FDesignWidthDL)
                {
                    if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > FDesignWidthDL)
                    {
                        FGridPressureLL = FLL*(FDesignWidthDL - offset)/
                                          FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                    
                    else
                    {
                        FGridPressureLL = FLL*(WallStructureRef.GeoPts.LLOffset.X +
                                               WallStructureRef.Geometry.LiveWidth - offset)/
                                          FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                }
                // The second live load follows the same coverage rule, using LiveLoad2Width for
                // its extent.
                offset = WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.LL2Offset.X < FDesignWidthDL)
                {
                    if (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width >
                        FDesignWidthDL)
                    {
                        FLL2GridPressure = FLL2*(FDesignWidthDL - offset)/FDesignWidthDL*
                                           WallStructureRef.InternalEP.FKa;
                    }
                    
                    else
                    {
                        FLL2GridPressure = FLL2*(WallStructureRef.GeoPts.LL2Offset.X +
                                                 WallStructureRef.Geometry.LiveLoad2Width - offset)/
                                           FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                }
                // The dead load follows the same rule with DeadWidth. Its result is factored later
                // with GdEs, not GdEv or GdLl.
                offset = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.DLOffset.X < FDesignWidthDL)
                {
                    if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > FDesignWidthDL)
                    {
                        FGridPressureDL = FDL*(FDesignWidthDL - offset)/FDesignWidthDL*
                                          WallStructureRef.InternalEP.FKa;
                    }
                    
                    else
                    {
                        FGridPressureDL = FDL*(WallStructureRef.GeoPts.DLOffset.X +
                                               WallStructureRef.Geometry.DeadWidth - offset)/FDesignWidthDL*
                                          WallStructureRef.InternalEP.FKa;
                    }
                }
                // The uniform load compares UniformWidth.X directly with the design width instead
                // of adding a width to its offset, so UniformWidth.X acts as the load's end
                // coordinate.
                offset = WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.UniformOffset.X < FDesignWidthDL)
                {
                    if (WallStructureRef.GeoPts.UniformWidth.X > FDesignWidthDL)
                    {
                        FUniformGridPressure = FUniformGridPressure*(FDesignWidthDL - offset)/
                                               FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                    
                    else
                    {
                        FUniformGridPressure = FUniformGridPressure*(WallStructureRef.GeoPts.UniformWidth.X - offset)/
                                               FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                }
            }
            
            else
            {
                // On a sloped surface the live, dead and uniform loads use the same coverage rules
                // as on a level top. No second live load is sized here.
                offset = WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.LLOffset.X < FDesignWidthDL)
                {
                    if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > FDesignWidthDL)
                    {
                        FGridPressureLL = FLL*(FDesignWidthDL - offset)/
                                          FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                    
                    else
                    {
                        FGridPressureLL = FLL*(WallStructureRef.GeoPts.LLOffset.X +
                                               WallStructureRef.Geometry.LiveWidth - offset)/
                                          FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                }
                offset = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.DLOffset.X < FDesignWidthDL)
                {
                    if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > FDesignWidthDL)
                    {
                        FGridPressureDL = FDL*(FDesignWidthDL - offset)/
                                          FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                    
                    else
                    {
                        FGridPressureDL = FDL*(WallStructureRef.GeoPts.DLOffset.X +
                                               WallStructureRef.Geometry.DeadWidth - offset)/
                                          FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                }
                offset = WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.UniformOffset.X < FDesignWidthDL)
                {
                    if (WallStructureRef.GeoPts.UniformWidth.X > FDesignWidthDL)
                    {
                        FUniformGridPressure = FUniformGridPressure*(FDesignWidthDL - offset)/
                                               FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                    
                    else
                    {
                        FUniformGridPressure = FUniformGridPressure*(WallStructureRef.GeoPts.UniformWidth.X - offset)/
                                               FDesignWidthDL*WallStructureRef.InternalEP.FKa;
                    }
                }
                // DistanceFrom07H is 0.7 × Ht, extended by the length of the last wall row when
                // O7HDepth is set. Ht 5.0 gives 3.5 before any extension.
                double DistanceFrom07H;
                if (GlobalVar.Preferences.O7HDepth)
                {
                    DistanceFrom07H = 0.7*WallStructureRef.Geometry.Ht +
                                      WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length;
                }
                else
                {
                    DistanceFrom07H = 0.7*WallStructureRef.Geometry.Ht;
                }

                // When the slope reaches past that distance, the surcharge is half the slope
                // height gained over it. For SlopeToe.X 0.5, a distance of 3.5 and an angle of 0.3
                // rad this is 0.5 × 3.0 × 0.309 = 0.464, times Gamma and FKa.
                if (WallStructureRef.Geometry.SlopeLength + WallStructureRef.GeoPts.SlopeToe.X >= DistanceFrom07H)
                {
                    FGridPressureNH = 0.5*((DistanceFrom07H - WallStructureRef.GeoPts.SlopeToe.X)*
                                           Math.Tan(WallStructureRef.Geometry.SlopeAngle))*
                                      WallStructureRef.ExternalSoil.Gamma*WallStructureRef.InternalEP.FKa;
                }
                else
                {
                    // A shorter slope combines a triangle over SlopeLength with a flat band at the
                    // slope's top height over the rest. The total is averaged over the distance
                    // from SlopeToe.X.
                    FGridPressureNH = (0.5*WallStructureRef.Geometry.SlopeLength*
                                       Math.Tan(WallStructureRef.Geometry.SlopeAngle)*
                                       WallStructureRef.Geometry.SlopeLength +
                                       (WallStructureRef.GeoPts.SlopeOff.Y -
                                        WallStructureRef.GeoPts.GradeTop.Y)*
                                       (DistanceFrom07H - Util.ft_mt(1) -
                                        WallStructureRef.Geometry.SlopeLength))/
                                      (DistanceFrom07H - WallStructureRef.GeoPts.SlopeToe.X)*
                                      WallStructureRef.ExternalSoil.Gamma*WallStructureRef.InternalEP.FKa;
                }
            }

            double dummy = 0;
            // Static results use the [0] factors. NhiDesign puts both live loads on GdEv[0]
            // instead of GdLl[0]; the dead load takes GdEs[0] in both cases.
            if (seismic == false)
            {
                if (GlobalVar.Preferences.NhiDesign)
                {
                    dummy = FGridPressureEarth*WallStructureRef.Factors.GdEv[0] +
                            FGridPressureLL*WallStructureRef.Factors.GdEv[0] +
                            FLL2GridPressure*WallStructureRef.Factors.GdEv[0] +
                            FGridPressureDL*WallStructureRef.Factors.GdEs[0] +
                            FGridPressureNH*WallStructureRef.Factors.GdEv[0] +
                            FUniformGridPressure*WallStructureRef.Factors.GdEv[0];
                }
                
                else
                {
                    dummy = FGridPressureEarth*WallStructureRef.Factors.GdEv[0] +
                            FGridPressureLL*WallStructureRef.Factors.GdLl[0] +
                            FLL2GridPressure*WallStructureRef.Factors.GdLl[0] +
                            FGridPressureDL*WallStructureRef.Factors.GdEs[0] +
                            FGridPressureNH*WallStructureRef.Factors.GdEv[0] +
                            FUniformGridPressure*WallStructureRef.Factors.GdEv[0];
                }
                return dummy;
            }
            
            // Seismic results use the [2] factors for most terms without NhiDesign. With NhiDesign
            // they use exactly the static NHI expression.
            if (GlobalVar.Preferences.NhiDesign)
            {
                dummy = FGridPressureEarth*WallStructureRef.Factors.GdEv[0] +
                        FGridPressureLL*WallStructureRef.Factors.GdEv[0] +
                        FLL2GridPressure*WallStructureRef.Factors.GdEv[0] +
                        FGridPressureDL*WallStructureRef.Factors.GdEs[0] +
                        FGridPressureNH*WallStructureRef.Factors.GdEv[0] +
                        FUniformGridPressure*WallStructureRef.Factors.GdEv[0];
            }
            
            else
            {
                dummy = FGridPressureEarth*WallStructureRef.Factors.GdEv[2] +
                        FGridPressureLL*WallStructureRef.Factors.GdLl[2] +
                        FLL2GridPressure*WallStructureRef.Factors.GdLl[2] +
                        FGridPressureDL*WallStructureRef.Factors.GdEs[2] +
                        FGridPressureNH*WallStructureRef.Factors.GdEv[2] +
                        FUniformGridPressure*WallStructureRef.Factors.GdEv[0];
            }
            return dummy;
        }

        /// <summary>
        /// Factors the tension parts of one layer after base.CalcGridPressure fills them, then adds
        /// them into the layer's Tmax and pullout demand. With the seismic flag it also forms the
        /// seismic totals.
        /// </summary>
        public override void CalcGridPressure(double height, bool seismic, Reinforcing reinforcing)
        {
            // The scaling below multiplies the layer's fields in place. It relies on the base call
            // having just set them; the totals further down read the scaled values.
            base.CalcGridPressure(height, seismic, reinforcing);

            reinforcing.Tmax_Pa *= WallStructureRef.Factors.GdEv[0];
            
            // Water parts are scaled only when water is on and W_ElevBack.Y is positive. The same
            // test chooses the water totals below.
            if (WallStructureRef.Geometry.Water && WallStructureRef.GeoPts.W_ElevBack.Y > 0)
            {
                reinforcing.Tmax_Paw1 *= WallStructureRef.Factors.GdEv[0];
                reinforcing.Tmax_Paw2 *= WallStructureRef.Factors.GdEv[0];
                reinforcing.Tmax_Paw3 *= WallStructureRef.Factors.GdEv[0];
            }
            // The dead surcharge always takes GdEs[0] and the uniform surcharge GdEv[0]. Only the
            // two live loads depend on NhiDesign.
            reinforcing.Tmax_Pqdl *= WallStructureRef.Factors.GdEs[0];
            reinforcing.Tmax_PqUnformdl *= WallStructureRef.Factors.GdEv[0];
            
            if (GlobalVar.Preferences.NhiDesign)
            {
                reinforcing.Tmax_Pqll *= WallStructureRef.Factors.GdEv[0];
                reinforcing.Tmax_Pqll2 *= WallStructureRef.Factors.GdEv[0];
            }
            
            else
            {
                reinforcing.Tmax_Pqll *= WallStructureRef.Factors.GdLl[0];
                reinforcing.Tmax_Pqll2 *= WallStructureRef.Factors.GdLl[0];
            }
            // Tmax adds every factored part; Tmax_po leaves out the live-load parts, and
            // CalcPullout measures pullout capacity against it. Example: Pa 10, Pqll 4, Pqll2 0,
            // Pqdl 2 and uniform 1 give Tmax 17 and Tmax_po 13.
            if (WallStructureRef.Geometry.Water && WallStructureRef.GeoPts.W_ElevBack.Y > 0)
            {
                reinforcing.Tmax = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqll +
                                   reinforcing.Tmax_Pqll2 +
                                   reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
                reinforcing.Tmax_po = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqdl +
                                      reinforcing.Tmax_PqUnformdl;
            }
            
            else
            {
                reinforcing.Tmax = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 +
                                   reinforcing.Tmax_Pqdl +
                                   reinforcing.Tmax_PqUnformdl;
                reinforcing.Tmax_po = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
            }
            // Static calls stop here. The seismic totals reuse the static factored Tmax_Pa,
            // Tmax_Pqdl and Tmax_PqUnformdl.
            if (seismic == false)
            {
                return;
            }
            
            // The seismic live-load parts use the [2] factors: GdEv under NhiDesign, GdLl
            // otherwise.
            if (GlobalVar.Preferences.NhiDesign)
            {
                reinforcing.Tult_Pqll *= WallStructureRef.Factors.GdEv[2];
                reinforcing.Tult_Pqll2 *= WallStructureRef.Factors.GdEv[2];
            }
            
            else
            {
                reinforcing.Tult_Pqll *= WallStructureRef.Factors.GdLl[2];
                reinforcing.Tult_Pqll2 *= WallStructureRef.Factors.GdLl[2];
            }
            // Srs_tn and Srs_po mirror Tmax and Tmax_po with the Tult live-load parts. CalcPullout
            // tests seismic pullout against Srs_po plus Srt_po.
            reinforcing.Srs_tn = reinforcing.Tmax_Pa + reinforcing.Tult_Pqll + reinforcing.Tult_Pqll2
                                 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
            reinforcing.Srs_po = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
        }

        /// <summary>
        /// Returns the factored vertical force over layer idx's embedded length, which CalcPullout
        /// uses as dse. It is the overburden at the layer's depth plus slope soil, dead load and
        /// uniform load wherever they lie over the zone bounded by hb and d3.
        /// </summary>
        public override double GetConfinement(int idx)
        {
            // CalcPullout returns before calling this when tan(FRho) is 0. From that caller, the
            // hee / tanRho division below never meets a zero divisor.
            double tanRho = Math.Tan(WallStructureRef.InternalEP.FRho);
            double B = Math.PI/2 - WallStructureRef.InternalEP.FRho;
            double beta = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;
            double dbl1 = WallStructureRef.GeoPts.LLOffset.X +
                          beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
            double dbl2 = WallStructureRef.GeoPts.UniformOffset.X +
                          beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
            // triggerDist is beta·tan(B) + GetBlockDepth − beta·tan(FFaceAngle). beta 2.0, FRho
            // 1.0 and face angle 0.1 give 1.284 + GetBlockDepth − 0.201.
            double triggerDist = beta*Math.Tan(B) + Routines.Routines.GetBlockDepth() -
                                 beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
            double L = WallStructureRef.Reinforcing[idx].Lngth;
            // slope_trigdist is the slope's horizontal run times tan(SlopeAngle), the full rise
            // used when the layer lies past the slope.
            double slope_trigdist = (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X)*
                Math.Tan(WallStructureRef.Geometry.SlopeAngle);
            // The base force is depth from GetDepth × Gamma × Le × GdEv[1]. Depth 2.0, Gamma 19,
            // Le 1.5 and a factor of 1.0 give 57.
            double pbottom = GetDepth((double) WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*
                             WallStructureRef.InternalSoil.Gamma*WallStructureRef.Reinforcing[idx].Le*
                             WallStructureRef.Factors.GdEv[1];
            double hee = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;
            // hb is the layer height over tanRho plus BottomBack.X. Surface loads are credited
            // only for the part of them lying between hb and d3.
            double hb = hee/tanRho + WallStructureRef.GeoPts.BottomBack.X;
            // d3 adds hee·tan(Alpha − π/2) to the layer length. An Alpha of exactly π/2 leaves d3
            // equal to Lngth.
            double d3 = WallStructureRef.Reinforcing[idx].Lngth +
                        hee*Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI/2);

            // Slope soil is added only when the slope is not level and begins before the layer's
            // far end at ReinOrigin.X + Lngth.
            if (WallStructureRef.Geometry.SlopeAngle != 0)
            {
                if (WallStructureRef.GeoPts.SlopeToe.X < WallStructureRef.Reinforcing[idx].ReinOrigin.X +
                    WallStructureRef.Reinforcing[idx].Lngth)
                {
                    Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                    double d1, d2;

                    // There are three slope cases. A layer within the slope run averages the soil
                    // heights d1 and d2 at both ends. A trigger point past the slope length uses
                    // the full slope rise. Otherwise a trapezoid up to slopeExtent and a flat band
                    // beyond it are summed.
                    if (dbl1 > WallStructureRef.Reinforcing[idx].Lngth || (L + beta*Math.Tan(
                        WallStructureRef.InternalEP.FFaceAngle)) <= WallStructureRef.Geometry.SlopeLength)
                    {
                        if ((triggerDist - GetDepth((double) WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*
                             Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) >
                            WallStructureRef.GeoPts.SlopeToe.X)
                        {
                            d1 = (triggerDist - GetDepth(
                                (double) WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*
                                  Math.Tan(WallStructureRef.InternalEP.FFaceAngle) -
                                  WallStructureRef.GeoPts.SlopeToe.X)*
                                 Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                        }
                        
                        else
                        {
                            d1 = GetDepth((double) WallStructureRef.Reinforcing[idx].ReinOrigin.Y);
                        }
                        d2 = (L - GetDepth((double) WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*
                              Math.Tan(WallStructureRef.InternalEP.FFaceAngle) -
                              WallStructureRef.GeoPts.SlopeToe.X)*Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                        // Seismic runs use GdEv[3] where static runs use GdEv[1]. The same [3] /
                        // [1] pairing holds for every term added below, with GdEs for the dead
                        // load.
                        if (WallStructureRef.Seismic.SeismicOn)
                        {
                            pbottom += ((d1 + d2)/2)*WallStructureRef.InternalSoil.Gamma*
                                       WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEv[3];
                        }
                        
                        else
                        {
                            pbottom += ((d1 + d2)/2)*WallStructureRef.InternalSoil.Gamma*
                                       WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEv[1];
                        }
                    }

                    else if ((triggerDist + beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle) >=
                              WallStructureRef.Geometry.SlopeLength))
                    {
                        // The full slope rise slope_trigdist acts over Le when the trigger point
                        // lies past the slope.
                        if (WallStructureRef.Seismic.SeismicOn)
                        {
                            pbottom += slope_trigdist*WallStructureRef.InternalSoil.Gamma*
                                       WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEv[3];
                        }
                        
                        else
                        {
                            pbottom += slope_trigdist*WallStructureRef.InternalSoil.Gamma*
                                       WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEv[1];
                        }
                    }

                    else
                    {
                        // slopeExtent is the slope length plus the face offset at the layer's
                        // depth, measured on the same basis as triggerDist.
                        double slopeExtent = WallStructureRef.Geometry.SlopeLength +
                                    GetDepth((double) WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*
                                    Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
                        d1 = (triggerDist - GetDepth((double) WallStructureRef.Reinforcing[idx].ReinOrigin.Y)*
                              Math.Tan(WallStructureRef.InternalEP.FFaceAngle))*
                             Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                        d2 = slope_trigdist;

                        if (WallStructureRef.Seismic.SeismicOn)
                        {
                            // Example: d1 0.3, d2 0.6, slopeExtent 4.0, triggerDist 1.5 and L 5.0
                            // give 0.45 × 2.5 + 1.0 × 0.6 = 1.725, before Gamma and the factor.
                            pbottom += (((d1 + d2)/2)*(slopeExtent - triggerDist) + (L - slopeExtent)*d2)*
                                       WallStructureRef.InternalSoil.Gamma*WallStructureRef.Factors.GdEv[3];
                        }
                        
                        else
                        {
                            pbottom += (((d1 + d2)/2)*(slopeExtent - triggerDist) + (L - slopeExtent)*d2)*
                                       WallStructureRef.InternalSoil.Gamma*WallStructureRef.Factors.GdEv[1];
                        }
                    }
                }
            }
            // Dead load is credited only when it is positive and starts, with the face offset,
            // before d3. Full coverage adds DeadLoad × Le; partial coverage adds DeadLoad times
            // the covered length.
            if (WallStructureRef.Geometry.DeadLoad > 0)
            {
                if (WallStructureRef.GeoPts.DLOffset.X +
                    beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle) < d3)
                {
                    // Example of the first case: a start of 1.0 after the face offset, hb 1.5, d3
                    // 4.0 and DLWidth.X 5.0 cover the whole zone and add DeadLoad × Le.
                    if ((WallStructureRef.GeoPts.DLOffset.X +
                         beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) < hb &&
                        WallStructureRef.GeoPts.DLWidth.X > d3)
                    {
                        if (WallStructureRef.Seismic.SeismicOn)
                        {
                            pbottom += (WallStructureRef.Geometry.DeadLoad*
                                        WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEs[3]);
                        }
                        
                        else
                        {
                            pbottom += (WallStructureRef.Geometry.DeadLoad*
                                        WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEs[1]);
                        }
                    }
                    
                    else if (WallStructureRef.GeoPts.DLWidth.X > d3 &&
                             (WallStructureRef.GeoPts.DLOffset.X +
                              beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) > hb)
                    {
                        // A load that starts between hb and d3 and runs past d3 is credited for d3
                        // minus its start. A start of 2.0 with d3 4.0 gives DeadLoad × 2.0.
                        if (WallStructureRef.Seismic.SeismicOn)
                        {
                            pbottom += (WallStructureRef.Geometry.DeadLoad*
                                        (d3 - (WallStructureRef.GeoPts.DLOffset.X +
                                               beta*Math.Tan(
                                                   WallStructureRef.InternalEP.FFaceAngle)))*
                                        WallStructureRef.Factors.GdEs[3]);
                        }
                        
                        else
                        {
                            pbottom += (WallStructureRef.Geometry.DeadLoad*
                                        (d3 - (WallStructureRef.GeoPts.DLOffset.X +
                                               beta*Math.Tan(
                                                   WallStructureRef.InternalEP.FFaceAngle)))*
                                        WallStructureRef.Factors.GdEs[1]);
                        }
                    }
                    
                    else if (((WallStructureRef.GeoPts.DLOffset.X +
                               beta*Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) < hb) &&
                             WallStructureRef.GeoPts.DLWidth.X > hb)
                    {
                        // A load that starts before hb but ends inside the zone is credited from
                        // hb to DLWidth.X.
                        if (WallStructureRef.Seismic.SeismicOn)
                        {
                            pbottom += (WallStructureRef.Geometry.DeadLoad*
                                        (WallStructureRef.GeoPts.DLWidth.X - hb)*
                                        WallStructureRef.Factors.GdEs[3]);
                        }
                        
                        else
                        {
                            pbottom += (WallStructureRef.Geometry.DeadLoad*
                                        (WallStructureRef.GeoPts.DLWidth.X - hb)*
                                        WallStructureRef.Factors.GdEs[1]);
                        }
                    }
                }
            }
            // The uniform load uses the same coverage cases, but without a positive-load check. A
            // load lying outside the embedded length adds nothing.
            if (dbl2 < hb && WallStructureRef.GeoPts.UniformWidth.X > d3)
            {
                // A uniform load starting before hb and running past d3 covers the whole zone, so
                // UniformLoad × Le is added.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*
                                WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEv[3]);
                }
                
                else
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*
                                WallStructureRef.Reinforcing[idx].Le*WallStructureRef.Factors.GdEv[1]);
                }
            }
            else if (WallStructureRef.GeoPts.UniformWidth.X > d3 && dbl2 > hb && dbl2 < d3)
            {
                // A start dbl2 between hb and d3 with the load running past d3 credits d3 − dbl2.
                // A start of 2.0 with d3 4.0 gives UniformLoad × 2.0.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*(d3 - dbl2)*
                                WallStructureRef.Factors.GdEv[3]);
                }
                
                else
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*(d3 - dbl2)*
                                WallStructureRef.Factors.GdEv[1]);
                }
            }
            else if (dbl2 < hb && WallStructureRef.GeoPts.UniformWidth.X > hb)
            {
                // A uniform load that starts before hb and ends past hb, but does not reach past
                // d3, is credited from hb to UniformWidth.X.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*(WallStructureRef.GeoPts.UniformWidth.X - hb)*
                                WallStructureRef.Factors.GdEv[3]);
                }
                
                else
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*(WallStructureRef.GeoPts.UniformWidth.X - hb)*
                                WallStructureRef.Factors.GdEv[1]);
                }
            }
            
            else if (dbl2 >= hb && dbl2 < d3)
            {
                // The last case credits UniformWidth.X − dbl2 for a load starting between hb and
                // d3 that none of the cases above matched.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*
                                (WallStructureRef.GeoPts.UniformWidth.X - dbl2)*WallStructureRef.Factors.GdEv[3]);
                }
                
                else
                {
                    pbottom += (WallStructureRef.Geometry.UniformLoad*
                                (WallStructureRef.GeoPts.UniformWidth.X - dbl2)*WallStructureRef.Factors.GdEv[1]);
                }
            }
            // The total includes only the terms whose cases matched. With no slope or surface load
            // it is just the base overburden force.
            return pbottom;
        }
        /// <summary>
        /// Calculates pullout resistance factor of safety in all limit states.
        /// </summary>
        public override void CalcPullout(WallStructure wallStructure)
        {
            // Computes static and seismic pullout capacity for every layer. In a new calculation
            // it lengthens layers by Increment until capacity meets demand.
            int i;
            double maxL = 0;

            // de is 0.67 × tan(Phi). Phi 34° gives 0.67 × 0.6745 = 0.452.
            double de = 0.67*Math.Tan(wallStructure.InternalSoil.Phi);
            // With no layers, or an FRho whose tangent is zero, the method returns and leaves
            // every pullout value unchanged.
            if (wallStructure.Reinforcing.Count <= 0)
            {
                return;
            }
            if (Math.Tan(wallStructure.InternalEP.FRho) == 0)
            {
                return;
            }

            for (i = 0; i < wallStructure.Reinforcing.Count; i++)
            {
                // In a new calculation with Batter under 20°, Le comes from SetGridPastFp, which
                // may also lengthen the layer to meet MinEmbedmentLength. Otherwise Le is only
                // measured.
                if ((wallStructure.CalcMode == TCalcMode.cmNewCalc) &&
                    (wallStructure.Geometry.Batter < Util.Radians(20)))
                {
                    wallStructure.Reinforcing[i].Le = SetGridPastFp(i);
                    if (wallStructure.Reinforcing[i].Lngth > maxL)
                    {
                        maxL = wallStructure.Reinforcing[i].Lngth;
                    }

                    // With MakeGridsEqualLength, maxL rises to the longest layer seen and layer i
                    // takes that length.
                    if ((WallStructureRef.CalcMode == TCalcMode.cmNewCalc) &&
                        (GlobalVar.Preferences.MakeGridsEqualLength))
                    {
                        foreach (Reinforcing i1 in WallStructureRef.Reinforcing)
                        {
                            if (i1.Lngth > maxL)
                            {
                                maxL = i1.Lngth;
                            }
                            WallStructureRef.Reinforcing[i].Lngth = maxL;
                        }
                    }
                }
                
                else
                {
                   
                        wallStructure.Reinforcing[i].Le = GetPastFp(i);
                    

                    // Intermediate layers take their lengths from the intermediate routines, with
                    // LeLocal floored at zero. The in-front length is found only for layers off
                    // the block layers.
                    if (!wallStructure.Reinforcing[i].Intermediate)
                    {
                        wallStructure.Reinforcing[i].Le = GetPastFp(i);
                    }

                    else
                    {
                        wallStructure.Reinforcing[i].LeLocal = GetIntermediatePastFp(i);

                        if (!wallStructure.Reinforcing[i].IsOnBlockLayer)
                        {
                            wallStructure.Reinforcing[i].LeLocalInFront = GetIntermediateInFrontFp(i);
                        }
                        if (wallStructure.Reinforcing[i].LeLocal < 0)
                        {
                            wallStructure.Reinforcing[i].LeLocal = 0;
                        }
                    }
                }

                
                // Confinement comes from GetConfinement, or from GetintermediateConfinement for an
                // intermediate layer.
                double dse = GetConfinement(i);
                if (wallStructure.Reinforcing[i].Intermediate)
                {
                    dse = GetintermediateConfinement(wallStructure, i);
                }

                // A zero Alpha is reported and replaced by 0.8 on the layer itself, so the
                // replacement stays for later runs.
                if (wallStructure.Reinforcing[i].Alpha == 0)
                {
                    MessageBox.Show("Alpha = 0");
                    wallStructure.Reinforcing[i].Alpha = 0.8;
                }
                // Capacity is 2 × dse × de × Alpha × RfPo[0]. dse 80, de 0.452, Alpha 0.8 and
                // RfPo[0] 0.9 give 52.1.
                wallStructure.Reinforcing[i].Pullout = 2*dse*de*wallStructure.Reinforcing[i].Alpha*
                                                       wallStructure.Factors.RfPo[0];

                // Capacity is capped at TAllow, so the ratio tested below cannot exceed TAllow /
                // Tmax_po.
                if (wallStructure.Reinforcing[i].Pullout > wallStructure.Reinforcing[i].TAllow)
                {
                    wallStructure.Reinforcing[i].Pullout = wallStructure.Reinforcing[i].TAllow;
                }
                // A non-positive Tmax_po is set to 1 so that the ratio Pullout / Tmax_po in the
                // loop below stays finite.
                if (wallStructure.Reinforcing[i].Tmax_po <= 0)
                {
                    wallStructure.Reinforcing[i].Tmax_po = 1;
                }


                #region Increment Length to get FSpo above 1

                // Only a new calculation lengthens layers. A recalculation keeps lengths and just
                // records the seismic capacity.
                if (wallStructure.CalcMode == TCalcMode.cmNewCalc)
                {
                    // Seismic lengthening runs before static lengthening, and only when a seismic
                    // demand is present.
                    if (wallStructure.Seismic.SeismicOn == true && wallStructure.Reinforcing[i].Srs_po +
                        wallStructure.Reinforcing[i].Srt_po > 0)
                    {
                            // The loop runs only while the STAllow cap can still meet the seismic
                            // demand.
                            while (wallStructure.Reinforcing[i].SPullout/
                                   (wallStructure.Reinforcing[i].Srs_po + wallStructure.Reinforcing[i].Srt_po) < 1 &&
                                   wallStructure.Reinforcing[i].STAllow >=
                                   wallStructure.Reinforcing[i].Srs_po + wallStructure.Reinforcing[i].Srt_po)
                            {
                                // Each step adds Increment and re-measures Le with GetPastFp.
                                // Unlike SetGridPastFp, that does not round the length.
                                wallStructure.Reinforcing[i].Lngth = wallStructure.Reinforcing[i].Lngth +
                                                                     wallStructure.Geometry.Increment;
                                wallStructure.Reinforcing[i].Le = GetPastFp(i);
                                dse = GetConfinement(i);
                                // The seismic capacity is recomputed with a 0.8 multiplier and
                                // RfPo[1], then capped at STAllow.
                                wallStructure.Reinforcing[i].SPullout = 2*dse*de*
                                                                        wallStructure.Reinforcing[i].Alpha*0.8*
                                                                        wallStructure.Factors.RfPo[1];
                                if (wallStructure.Reinforcing[i].SPullout > wallStructure.Reinforcing[i].STAllow)
                                {
                                    wallStructure.Reinforcing[i].SPullout = wallStructure.Reinforcing[i].STAllow;
                                }
                            }
                    }

                    // Static lengthening keeps going while capacity is below demand and the TAllow
                    // cap can still meet that demand.
                    while ((wallStructure.Reinforcing[i].Pullout/wallStructure.Reinforcing[i].Tmax_po < 1) &&
                           (wallStructure.Reinforcing[i].Tmax_po <= wallStructure.Reinforcing[i].TAllow))
                    {
                        // Static lengthening adds Increment and keeps maxL at the longest length
                        // reached, for the equal-length option below.
                        wallStructure.Reinforcing[i].Lngth = wallStructure.Reinforcing[i].Lngth +
                                                             wallStructure.Geometry.Increment;
                        if (wallStructure.Reinforcing[i].Lngth > maxL)
                        {
                            maxL = wallStructure.Reinforcing[i].Lngth;
                        }
                        wallStructure.Reinforcing[i].Le = GetPastFp(i);

                        dse = GetConfinement(i);

                        // With MakeGridsEqualLength, layer i is pulled up to the longest length
                        // among all layers after each step.
                        if ((WallStructureRef.CalcMode == TCalcMode.cmNewCalc) &&
                            (GlobalVar.Preferences.MakeGridsEqualLength))
                        {
                            foreach (Reinforcing i1 in WallStructureRef.Reinforcing)
                            {
                                if (i1.Lngth > maxL)
                                {
                                    maxL = i1.Lngth;
                                }
                                WallStructureRef.Reinforcing[i].Lngth = maxL;
                            }
                        }

                        // Inside the loop, capacity is recomputed with a 0.8 multiplier and
                        // RfPo[0], then capped at TAllow.
                        wallStructure.Reinforcing[i].Pullout = 2*dse*de*wallStructure.Reinforcing[i].Alpha*
                                                               0.8*wallStructure.Factors.RfPo[0];

                        if (wallStructure.Reinforcing[i].Pullout > wallStructure.Reinforcing[i].TAllow)
                        {
                            wallStructure.Reinforcing[i].Pullout = wallStructure.Reinforcing[i].TAllow;
                        }
                    }
                }
                    
                else
                {
                    // In a recalculation, only the seismic capacity is set, with the 0.8
                    // multiplier and RfPo[1], and it is capped at STAllow.
                    if (wallStructure.Seismic.SeismicOn)
                    {
                        wallStructure.Reinforcing[i].SPullout = 2*dse*de*wallStructure.Reinforcing[i].Alpha*
                                                                0.8*wallStructure.Factors.RfPo[1];

                        if (wallStructure.Reinforcing[i].SPullout > wallStructure.Reinforcing[i].STAllow)
                        {
                            wallStructure.Reinforcing[i].SPullout = wallStructure.Reinforcing[i].STAllow;
                        }
                    }
                }

                #endregion

                // NormalPullout keeps the confinement from the last length tried.
                wallStructure.Reinforcing[i].NormalPullout = dse;

                // Intermediate layers that are not on block layers also get a front pullout check.
                if ((WallStructureRef.Reinforcing[i].Intermediate) && (!WallStructureRef.Reinforcing[i].IsOnBlockLayer))
                {
                    CalcFrontPullout(wallStructure, i);
                }

                    // The wall-level pullout ratios are floored at zero after each layer.
                    if (wallStructure.OFoS.Pullout < 0)
                        wallStructure.OFoS.Pullout = 0;
                    if (wallStructure.seisOFoS.Pullout < 0)
                        wallStructure.seisOFoS.Pullout = 0;
            }
        }

        /// <summary>
        /// Returns the factored normal force at layer idx, which CalcSlidingRein multiplies by
        /// tan(Phi) to get sliding resistance. Seismic LRFD runs use seismic factors and FPae; all
        /// other runs use the static path.
        /// </summary>
        public override double GetNormal(int idx)
        {
            double depthToReinforcing;
            double ReinforcingLength;

            if (WallStructureRef.Seismic.SeismicOn)
            {
                // The seismic path is taken only for AASHTO_LRFD, AASHTO_LRFD_2012 and CAN_CSA_S6.
                // Any other method with seismic on falls through to the static path below.
                if (Section.DesignMethod == TDesignMethod.AASHTO_LRFD ||
                    Section.DesignMethod == TDesignMethod.AASHTO_LRFD_2012 ||
                    Section.DesignMethod == TDesignMethod.CAN_CSA_S6)
                {
                    // Weights 2 to 6 are factored with GdEv[3] in this path.
                    var result = (WallStructureRef.ResultData.Weight[2] + WallStructureRef.ResultData.Weight[3]
                                  + WallStructureRef.ResultData.Weight[4] + WallStructureRef.ResultData.Weight[5]
                                  + WallStructureRef.ResultData.Weight[6])*
                                 WallStructureRef.Factors.GdEv[3];
                    // The face weight Weight[1] is added only under ExcludeFaceShear. This pairs
                    // with CalcSlidingRein, which adds GetShear only when that flag is false, so
                    // the face contributes either as weight or as shear.
                    if (GlobalVar.Preferences.ExcludeFaceShear)
                    {
                        result += (WallStructureRef.ResultData.Weight[1]*WallStructureRef.Factors.GdDc[1]);
                    }
                    // Each vertical component is a force times sin(ResultAngle). FPae 50 at 0.25
                    // rad gives 50 × 0.247 = 12.4, before GdEh[2].
                    double EQSurC_Nhl = WallStructureRef.ExternalEP.FPae*
                                        Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEh[2];
                    double EQSurC_LLhl = WallStructureRef.ExternalEP.FPqLL*
                                         Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdLl[2];
                    double EQSurC_DLhl = WallStructureRef.ExternalEP.FPqDL*
                                         Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEs[2];
                    double EQSurC_NUhl = WallStructureRef.ExternalEP.FPaSUniform*
                                         Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEv[2];

                    // The four vertical pressure components are added to the weights before any
                    // dead load is credited.
                    result += (EQSurC_Nhl + EQSurC_LLhl + EQSurC_DLhl + EQSurC_NUhl);
                    // ReinforcingLength adds the batter offset at the layer's height to Lngth. Ht
                    // 6, GetDepth 4 and Batter 0.1 rad give Lngth + 2 × 0.1003.
                    depthToReinforcing = WallStructureRef.Geometry.Ht - GetDepth(WallStructureRef.Reinforcing[idx].
                                                                                     ReinOrigin.Y);
                    ReinforcingLength = WallStructureRef.Reinforcing[idx].Lngth +
                                        depthToReinforcing*Math.Tan(WallStructureRef.Geometry.Batter);
                    // Dead load counts from DLOffset.X to whichever of DLWidth.X and
                    // ReinforcingLength is nearer. From 1.0 to 2.5 within 3.0 this is 1.5 ×
                    // DeadLoad; with an end of 4.0 it is 2.0 × DeadLoad.
                    if (WallStructureRef.Geometry.DeadLoad > 0 &&
                        WallStructureRef.GeoPts.DLOffset.X < ReinforcingLength)
                    {
                        if (WallStructureRef.GeoPts.DLWidth.X < ReinforcingLength)
                        {
                            result += ((WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X)*
                                       WallStructureRef.Geometry.DeadLoad*WallStructureRef.Factors.GdEs[3]);
                        }
                        
                        else
                        {
                            result += ((ReinforcingLength - WallStructureRef.GeoPts.DLOffset.X)*
                                       WallStructureRef.Geometry.DeadLoad*WallStructureRef.Factors.GdEs[3]);
                        }
                    }
                    return result;
                }
            }
            // Static path: weights 2 to 6 use GdEv[1], and the vertical pressure components use
            // the [0] factors.
            double d4 = (WallStructureRef.ResultData.Weight[2] + WallStructureRef.ResultData.Weight[3] +
                         WallStructureRef.ResultData.Weight[4] + WallStructureRef.ResultData.Weight[5] +
                         WallStructureRef.ResultData.Weight[6])*
                        WallStructureRef.Factors.GdEv[1];
            // The static earth component uses FPa, where the seismic path used FPae.
            double dNh = WallStructureRef.ExternalEP.FPa*Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*
                         WallStructureRef.Factors.GdEh[0];
            double dLl = WallStructureRef.ExternalEP.FPqLL*Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*
                         WallStructureRef.Factors.GdLl[0];
            double dDl = WallStructureRef.ExternalEP.FPqDL*Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*
                         WallStructureRef.Factors.GdEs[0];
            double dNu = WallStructureRef.ExternalEP.FPaSUniform*Math.Sin(WallStructureRef.ExternalEP.ResultAngle)*
                         WallStructureRef.Factors.GdEv[0];

            // The four vertical components are added before the optional face weight and the dead
            // load.
            d4 = d4 + dNh + dLl + dDl + dNu;
            if (GlobalVar.Preferences.ExcludeFaceShear)
            {
                d4 += (WallStructureRef.ResultData.Weight[1]*WallStructureRef.Factors.GdDc[1]);
            }
            // The depth and length are found as in the seismic path. The dead-load credit then
            // uses GdEs[1] instead of GdEs[3].
            depthToReinforcing = WallStructureRef.Geometry.Ht - GetDepth(WallStructureRef.Reinforcing[idx].ReinOrigin.Y);
            ReinforcingLength = WallStructureRef.Reinforcing[idx].Lngth +
                                depthToReinforcing*Math.Tan(WallStructureRef.Geometry.Batter);
            if (WallStructureRef.Geometry.DeadLoad > 0 && WallStructureRef.GeoPts.DLOffset.X < ReinforcingLength)
            {
                if (WallStructureRef.GeoPts.DLWidth.X < ReinforcingLength)
                {
                    d4 += ((WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X)*
                           WallStructureRef.Geometry.DeadLoad*WallStructureRef.Factors.GdEs[1]);
                }
                
                else
                {
                    d4 += ((ReinforcingLength - WallStructureRef.GeoPts.DLOffset.X)*
                           WallStructureRef.Geometry.DeadLoad*WallStructureRef.Factors.GdEs[1]);
                }
            }
            return d4;
        }

        ///  <summary>
        ///  Calculates sliding modes of factor  of safety for each reinforcing layer.
        ///  </summary>
        public override bool CalcSlidingRein()
        {
            //    Calculates sliding factor of safety for each reinforcing layer.

            double dF1;
            double dMin;
            double dQa;

            int i;

            // With no layers the loop is skipped, dMin stays 1000 and the method returns true.
            if (WallStructureRef.Reinforcing.Count > 0)
            {
                // Layers are visited from the last index down to 0.
                for (i = WallStructureRef.Reinforcing.Count - 1; i >= 0; i--)
                {
                    // An intermediate layer sets its ratio to 100 and is skipped.
                    if (WallStructureRef.Reinforcing[i].Intermediate)
                    {
                        WallStructureRef.Reinforcing[i].OFoS.SlidingRein = 100;
                        continue;
                    }
                    // In a new calculation, a layer shorter than FreinLength is first brought up
                    // to it.
                    if ((WallStructureRef.CalcMode == TCalcMode.cmNewCalc) &&
                        (WallStructureRef.Reinforcing[i].Lngth < WallStructureRef.ResultData.FreinLength))
                    {
                        WallStructureRef.Reinforcing[i].Lngth = WallStructureRef.ResultData.FreinLength;
                    }
                    // CalcReactions runs at this layer's height and length before GetNormal and
                    // the ExternalEP reads below.
                    CalcReactions(WallStructureRef.Reinforcing[i].ReinOrigin.Y,
                                  WallStructureRef.Reinforcing[i].Lngth);
                    // dF1 is the factored normal force from GetNormal. Resistance below is this
                    // force times tan(Phi) with Rc and Cd weighting.
                    dF1 = GetNormal(i);
                    dQa = 0;
                    double dWTan;
                    double dPaeExtSin, dPaeExtCos, dPirExtCos, dPifExtCos, dPasExtSin, dPasdExtSin, dPacExtCos;
                    double dPasExtCos;
                    // Seismic sliding is checked only for AASHTO_LRFD with seismic on. Its first
                    // resistance is N × tan(Phi) × Cd plus face shear scaled by RfSlRein[1].
                    if (Section.DesignMethod == TDesignMethod.AASHTO_LRFD && WallStructureRef.Seismic.SeismicOn)
                    {
                        dWTan = dF1*Math.Tan(WallStructureRef.InternalSoil.Phi)*WallStructureRef.Reinforcing[i].Cd;
                        if (GlobalVar.Preferences.ExcludeFaceShear == false)
                        {
                            dWTan += GetShear(i)*WallStructureRef.Factors.RfSlRein[1];
                        }
                        // dPaeExtCos takes FPa and dPaeExtSin takes FPae, both with
                        // cos(ResultAngle) and GdEh[2].
                        dPaeExtCos = WallStructureRef.ExternalEP.FPa*
                                     Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEh[2];
                        dPaeExtSin = WallStructureRef.ExternalEP.FPae*
                                     Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEh[2];
                        dPirExtCos = WallStructureRef.ExternalEP.FPir;
                        dPifExtCos = WallStructureRef.ExternalEP.FPif;

                        dPasExtCos = WallStructureRef.ExternalEP.FPqLL*
                                     Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdLl[2];
                        dPasdExtSin = WallStructureRef.ExternalEP.FPqDL*
                                      Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEs
                            [2];
                        dPacExtCos = WallStructureRef.ExternalEP.FPaC*
                                     Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdLl[2];
                        // The seismic driving force is the FPa part, half the FPae part, FPir and
                        // FPif as stored, and the live and dead surcharges, less the FPaC part.
                        // Example: 40 + 20/2 + 5 + 0 + 6 + 4 − 3 = 62.
                        dPasExtSin = dPaeExtCos + dPaeExtSin/2 + dPirExtCos + dPifExtCos + dPasExtCos + dPasdExtSin -
                                     dPacExtCos;

                        // A new calculation with positive driving force lengthens the layer until
                        // resistance over driving reaches 1.
                        if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc && dPasExtSin > 0)
                        {
                            // Tries a longer Reinforcing to see if it will be accepted
                            while (dWTan/dPasExtSin < 1)
                            {
                                WallStructureRef.Reinforcing[i].Lngth += WallStructureRef.Geometry.Increment;
                                LengthenReinforcing(i, WallStructureRef.Geometry.Increment);

                                // Growth stops once FreinLength passes 4 × Ht. A message is shown
                                // and the method returns false, leaving later layers unchecked.
                                if (WallStructureRef.ResultData.FreinLength > 4*WallStructureRef.Geometry.Ht)
                                {
                                    MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                                    return false;
                                }
                                CalcReactions(WallStructureRef.Reinforcing[i].ReinOrigin.Y,
                                              WallStructureRef.ResultData.FreinLength);

                                dF1 = GetNormal(i);
                                // Inside the loop, resistance switches to the Rc split used by the
                                // static check: Rc of it with Cd, and 1 − Rc without.
                                dWTan = WallStructureRef.Geometry.Rc*dF1*
                                        Math.Tan(WallStructureRef.InternalSoil.Phi)*
                                        WallStructureRef.Reinforcing[i].Cd;
                                dWTan += (1 - WallStructureRef.Geometry.Rc)*dF1*
                                         Math.Tan(WallStructureRef.InternalSoil.Phi);
                                if (GlobalVar.Preferences.ExcludeFaceShear == false)
                                {
                                    dWTan += (GetShear(i)*WallStructureRef.Factors.RfSlRein[1]);
                                }

                                dPaeExtCos = WallStructureRef.ExternalEP.FPa*
                                             Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                                             WallStructureRef.Factors.GdEh[2];
                                dPaeExtSin = WallStructureRef.ExternalEP.FPae*
                                             Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                                             WallStructureRef.Factors.GdEh[2];
                                dPirExtCos = WallStructureRef.ExternalEP.FPir;
                                dPifExtCos = WallStructureRef.ExternalEP.FPif;

                                dPasExtCos = WallStructureRef.ExternalEP.FPqLL*
                                             Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                                             WallStructureRef.Factors.GdLl[2];
                                dPasdExtSin = WallStructureRef.ExternalEP.FPqDL*
                                              Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                                              WallStructureRef.Factors.GdEs[2];
                                dPacExtCos = WallStructureRef.ExternalEP.FPaC*
                                             Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                                             WallStructureRef.Factors.GdLl[2];
                                dPasExtSin = dPaeExtCos + dPaeExtSin/2 + dPirExtCos + dPifExtCos + dPasExtCos +
                                             dPasdExtSin - dPacExtCos;
                            }
                        }
                        // The seismic ratio is stored per layer. Layout later takes the minimum
                        // across layers.
                        WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein = dWTan/dPasExtSin;
                    }

                    // The first static resistance uses Cd, as the loop and the stored result do.
                    dWTan = WallStructureRef.Reinforcing[i].Rc*dF1*Math.Tan(WallStructureRef.InternalSoil.Phi)*
                            WallStructureRef.Reinforcing[i].Cd;
                    // The Rc split for the static check: Rc 0.8, N 100, tan(Phi) 0.7 and Cd 0.8
                    // give 44.8 + 14 = 58.8.
                    dWTan += (1 - WallStructureRef.Reinforcing[i].Rc)*dF1*Math.Tan(WallStructureRef.InternalSoil.Phi);

                    if (GlobalVar.Preferences.ExcludeFaceShear == false)
                    {
                        dWTan += GetShear(i);
                    }

                    double dPa, dPas, dPasd, dPac, dPauniform;
                    // Each static driving part is a force times cos(ResultAngle) with a [0]
                    // factor.
                    dPa = WallStructureRef.ExternalEP.FPa*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                          WallStructureRef.Factors.GdEh[0];
                    dPas = WallStructureRef.ExternalEP.FPqLL*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                           WallStructureRef.Factors.GdLl[0];
                    dPasd = WallStructureRef.ExternalEP.FPqDL*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                            WallStructureRef.Factors.GdEs[0];
                    dPac = WallStructureRef.ExternalEP.FPaC*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                           WallStructureRef.Factors.GdLl[0];
                    dPauniform = WallStructureRef.ExternalEP.FPaSUniform*
                                 Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEv[0];

                    // The driving force adds the horizontal FPa part, both surcharges and the
                    // uniform load, less the FPaC part: 30 + 5 + 3 − 2 + 1 = 37.
                    dQa = dPa + dPas + dPasd - dPac + dPauniform;
                    // Lengthening happens only in a new calculation with positive driving force. A
                    // zero or negative total leaves the layer as it is.
                    if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc && dQa > 0)
                    {
                        while (dWTan/dQa < 1)
                        {
                            WallStructureRef.Reinforcing[i].Lngth += WallStructureRef.Geometry.Increment;
                            LengthenReinforcing(i, WallStructureRef.Geometry.Increment);
                            // The static loop uses the same 4 × Ht limit and returns false when
                            // growth passes it.
                            if (WallStructureRef.ResultData.FreinLength > 4*WallStructureRef.Geometry.Ht)
                            {
                                MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                                return false;
                            }

                            CalcReactions(WallStructureRef.Reinforcing[i].ReinOrigin.Y,
                                          WallStructureRef.Reinforcing[i].Lngth);
                            dF1 = GetNormal(i);
                            dWTan = WallStructureRef.Reinforcing[i].Rc*dF1*
                                    Math.Tan(WallStructureRef.InternalSoil.Phi)*WallStructureRef.Reinforcing[i].Cd;
                            dWTan += (1 - WallStructureRef.Reinforcing[i].Rc)*dF1*
                                     Math.Tan(WallStructureRef.InternalSoil.Phi);

                            if (GlobalVar.Preferences.ExcludeFaceShear == false)
                            {
                                dWTan += GetShear(i);
                            }
                            dPa = WallStructureRef.ExternalEP.FPa*
                                  Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEh[0];
                            dPas = WallStructureRef.ExternalEP.FPqLL*
                                   Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdLl[0];
                            dPasd = WallStructureRef.ExternalEP.FPqDL*
                                    Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEs
                                [0];
                            dPac = WallStructureRef.ExternalEP.FPaC*
                                   Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdLl[0];

                            dPauniform = WallStructureRef.ExternalEP.FPaSUniform*
                                         Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                                         WallStructureRef.Factors.GdEv[0];
                            dQa = dPa + dPas + dPasd - dPac + dPauniform;
                        }
                    }

                    // After any lengthening, resistance and driving are rebuilt from the last dF1
                    // so that the stored parts and the ratio match. Face shear is added once,
                    // further down, when ExcludeFaceShear is false.
                    dWTan = WallStructureRef.Reinforcing[i].Rc*dF1*Math.Tan(WallStructureRef.InternalSoil.Phi)*
                            WallStructureRef.Reinforcing[i].Cd;
                    dWTan += (1 - WallStructureRef.Reinforcing[i].Rc)*dF1*Math.Tan(WallStructureRef.InternalSoil.Phi);
                    dPa = WallStructureRef.ExternalEP.FPa*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                          WallStructureRef.Factors.GdEh[0];
                    dPas = WallStructureRef.ExternalEP.FPqLL*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                           WallStructureRef.Factors.GdLl[0];
                    dPasd = WallStructureRef.ExternalEP.FPqDL*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                            WallStructureRef.Factors.GdEs[0];
                    dPac = WallStructureRef.ExternalEP.FPaC*Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*
                           WallStructureRef.Factors.GdLl[0];
                    dPauniform = WallStructureRef.ExternalEP.FPaSUniform*
                                 Math.Cos(WallStructureRef.ExternalEP.ResultAngle)*WallStructureRef.Factors.GdEv[0];
                    dQa = dPa + dPas + dPasd - dPac + dPauniform;
                    // Each driving part is stored on the layer, along with the normal force and
                    // the ExternalEP depth.
                    WallStructureRef.Reinforcing[i].PaExt = dPa;
                    WallStructureRef.Reinforcing[i].PqExt = dPas;
                    WallStructureRef.Reinforcing[i].PqdExt = dPasd;
                    WallStructureRef.Reinforcing[i].PacExt = dPac;
                    WallStructureRef.Reinforcing[i].PqUniformExt = dPauniform;
                    WallStructureRef.Reinforcing[i].FDriving = dQa;
                    // FaceShear is stored whatever the ExcludeFaceShear setting. Only its
                    // inclusion in FRresisting depends on the flag.
                    WallStructureRef.Reinforcing[i].FaceShear = GetShear(i);
                    WallStructureRef.Reinforcing[i].NormalSliding = dF1;
                    WallStructureRef.Reinforcing[i].DepthExternal = WallStructureRef.ExternalEP.DepthExternal;
                    if (GlobalVar.Preferences.ExcludeFaceShear == false)
                    {
                        dWTan += GetShear(i);
                    }
                    WallStructureRef.Reinforcing[i].FRresisting = dWTan;
                    // SlidingRein is resistance over driving: 58.8 over 37 gives 1.59.
                    WallStructureRef.Reinforcing[i].OFoS.SlidingRein = dWTan/dQa;

                    // A negative ratio, such as one from negative driving, becomes 1000 so that it
                    // cannot set the minimum.
                    if (WallStructureRef.Reinforcing[i].OFoS.SlidingRein < 0)
                    {
                        WallStructureRef.Reinforcing[i].OFoS.SlidingRein = 1000;
                    }
                }
            }
            // dMin starts at 1000, and intermediate layers hold 100. Only a non-intermediate ratio
            // below 100 can lower the minimum that decides the result.
            dMin = 1000;
            foreach (Reinforcing r in WallStructureRef.Reinforcing)
            {
                if (r.OFoS.SlidingRein < dMin)
                {
                    dMin = r.OFoS.SlidingRein;
                }
            }

            // The method passes only when every layer's ratio is at least 1.
            return dMin >= 1;
        }


        /// <summary>
        /// Returns the embedded length behind the trigger distance at layer idx's height. When that
        /// length is below MinEmbedmentLength, the layer is lengthened to the next multiple of
        /// Increment.
        /// </summary>
        public override double SetGridPastFp(int idx)
        {
            double dLe, triggerDist;
            // dTan is tan(45° + Phi/2). Phi 30° gives tan 60° = 1.732.
            double dTan = Math.Tan(Math.PI/4 + (WallStructureRef.InternalSoil.Phi/2));
            double minimumLength = WallStructureRef.Geometry.MinEmbedmentLength;

            // dLe is the layer length plus the batter offset at its height.
            dLe = WallStructureRef.Reinforcing[idx].Lngth +
                  WallStructureRef.Reinforcing[idx].ReinOrigin.Y*Math.Tan(WallStructureRef.Geometry.Batter);
            // A layer at height 2.0 with dTan 1.732 has triggerDist 1.155 plus BottomBack.X.
            triggerDist = WallStructureRef.Reinforcing[idx].ReinOrigin.Y/dTan + WallStructureRef.GeoPts.BottomBack.X;
            // When less than MinEmbedmentLength lies past triggerDist, dLe is set to triggerDist
            // plus the minimum.
            if ((dLe - triggerDist) < minimumLength)
            {
                dLe = triggerDist + minimumLength;
                // For example, a needed 2.34 with Increment 0.15 rounds up to 16 steps, or 2.40.
                WallStructureRef.Reinforcing[idx].Lngth = WallStructureRef.Geometry.Increment *
                                                          Math.Ceiling(
                                                              (dLe -
                                                               WallStructureRef.Reinforcing[idx].ReinOrigin.Y*
                                                               Math.Tan(WallStructureRef.Geometry.Batter))/
                                                              WallStructureRef.Geometry.Increment);
            }
            // The value returned comes from dLe, not from the rounded length, so it equals
            // MinEmbedmentLength exactly when the raise applies.
            return dLe - triggerDist;
        }



        /// <summary>
        /// In a new calculation, builds the block rows from top to base, runs a gravity design and
        /// returns if it passes. Otherwise, and for recalculation, it runs the reinforced
        /// calculation and gathers wall-wide sliding, pullout and connection results.
        /// </summary>
        public override void Layout(TCalcMode calc)
        {
            double dblBH;
            double dblStartH;
            int j;
            bool blCapRepeat = false;
            // Only a new calculation builds rows and tries a gravity design. A recalculation goes
            // straight to the steps after this block.
            if (calc == TCalcMode.cmNewCalc)
            {
                // Block height comes from the only block when one is available. With several, it
                // is the first block's height unless the first Blktype starts with "C", in which
                // case the second block's height is used.
                if (GlobalVar.BlocksAvailable.Count == 1)
                {
                    dblBH = GlobalVar.BlocksAvailable[0].Height_M;
                }
                
                else if (GlobalVar.BlocksAvailable[0].Blktype.Substring(0, 1) != "C")
                {
                    dblBH = GlobalVar.BlocksAvailable[0].Height_M;
                }
                
                else
                {
                    dblBH = GlobalVar.BlocksAvailable[1].Height_M;
                }

                // Added code for Ultrablocks to create a block of the necessary height in
                // order to contain a cap block

                if (GlobalVar.VendorBlockID == TBlockID.UltraBlock)
                {
                    // UltraBlock layouts size the rows under a cap block when cap blocks exist,
                    // and under the first face block otherwise.
                    if (GlobalVar.CapBlocks.Count > 0)
                    {
                        // j counts full rows under the cap. Convert.ToInt32 rounds a tie to the
                        // even integer: Ht 3.0, cap 0.1 and block 0.2 give 14.5, so j is 14.
                        j = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.CapBlocks[0].Height_M) /
                                                   dblBH);
                        // If the leftover height above j rows and the cap exceeds CapOffset, no
                        // cap repeat is used. With the numbers above the leftover is 0.1.
                        if (Section.WallStructure.Geometry.Ht - (dblBH*j + GlobalVar.CapBlocks[0].Height_M) >
                            Section.WallStructure.Geometry.CapOffset)
                        {
                            blCapRepeat = false;
                        }
                        
                        else
                        {
                            blCapRepeat = true;
                        }
                    }
                    
                    else
                    {
                        // Without cap blocks, a leftover above CapOffset adds one row and sets
                        // blCapRepeat.
                        j = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.FaceBlocks[0].Height_M)/
                                                   dblBH);
                        if (Section.WallStructure.Geometry.Ht - (dblBH*j + GlobalVar.FaceBlocks[0].Height_M) >
                            Section.WallStructure.Geometry.CapOffset)
                        {
                            j = j + 1;
                            blCapRepeat = true;
                        }
                    }
                }
                
                else
                {
                    if (GlobalVar.CapBlocks.Count > 0)
                    {
                        // For other vendors, j counts full rows under the cap in the same way.
                        j = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.CapBlocks[0].Height_M) /
                                                   dblBH);
                        
                        // One row is added when the leftover above j rows and the cap exceeds
                        // CapOffset.
                        if (Section.WallStructure.Geometry.Ht - (dblBH*j + GlobalVar.CapBlocks[0].Height_M) >
                            Section.WallStructure.Geometry.CapOffset)
                        {
                            j = j + 1;
                        }
                    }
                    
                    else
                    {
                        // Without caps, j is (Ht − block) / block rounded: Ht 3.0 and block 0.2
                        // give 14.
                        j = Convert.ToInt32((Section.WallStructure.Geometry.Ht - dblBH)/dblBH);
                        if (Section.WallStructure.Geometry.Ht - (dblBH*j + dblBH) >
                            Section.WallStructure.Geometry.CapOffset)
                        {
                            j = j + 1;
                        }
                    }
                }

                // dblStartH is the base height of the top row. Lower rows follow downward one
                // block height at a time.
                dblStartH = j*dblBH;
                // Each Row holds a single block.
                var row = new Row {Blocks = new List<BlockRec>()};
                if (GlobalVar.VendorBlockID == TBlockID.UltraBlock)
                {
                    if (blCapRepeat)
                    {
                        if (GlobalVar.CapBlocks.Count > 0)
                        {
                            // In the repeat case, a cap goes on top only when the gap above it is
                            // less than half a face block. Otherwise a face block is used.
                            if (Section.WallStructure.Geometry.Ht - (j*dblBH + GlobalVar.CapBlocks[0].Height_M) <
                                GlobalVar.FaceBlocks[0].Height_M/2)
                            {
                                row.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                            }
                            
                            else
                            {
                                row.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                            }
                        }
                        
                        else
                        {
                            row.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                        }
                    }
                    
                    else
                    {
                        row.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                    }
                }
                    
                else
                {
                    // Other vendors put a cap block on top whenever cap blocks exist.
                    if (GlobalVar.CapBlocks.Count > 0)
                    {
                        row.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                    }

                    else
                    {
                        row.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                    }
                }


                // The top row is added first, so WallRows[0] is the top and the last row is the
                // bottom.
                Section.WallStructure.WallRows.Add(row);
                Section.WallStructures.Add(Section.WallStructure);
                // WallStructureRef is pointed at the first entry of WallStructures. All later
                // steps read and write through that entry.
                WallStructureRef = Section.WallStructures[0];

                if (GlobalVar.CapBlocks.Count > 0)
                {
                    // The horizontal origin follows the wall angle, x = height × tan(Alpha − π/2).
                    // Alpha 1.65 rad at height 2.8 gives 2.8 × 0.0794 = 0.222.
                    WallStructureRef.WallRows[0].Blocks[0].BlockOrigin = new PointF((float)
                                                                                        (
                                                                                            dblStartH*
                                                                                            Math.Tan(
                                                                                                WallStructureRef.
                                                                                                    Geometry.Alpha -
                                                                                                Math.PI/2)),
                                                                                    (float) dblStartH);
                }
                
                else
                {
                    WallStructureRef.WallRows[0].Blocks[0].BlockOrigin = new PointF((float)
                        (
                            dblStartH* Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI/2)), (float) dblStartH);
                }
                WallStructureRef.WallRows[0].Blocks[0].Vendor = row.Blocks[0].Vendor;

                WallStructureRef.WallRows[0].CopyBlock(row.Blocks[0]);
                
                // Each lower row starts one block height further down.
                dblStartH = dblStartH - dblBH;
                for (int i = 1; i <= j; i++)
                {
                    row = new Row {Blocks = new List<BlockRec>()};
                    var wallBlocks = new WallBlocks(GlobalVar.FaceBlocks[0]);
                    row.Blocks.Add(wallBlocks);
                    // Values under 0.001 snap to 0, so rounding error cannot leave the bottom row
                    // slightly above or below the base.
                    if (dblStartH < 0.001)
                    {
                        dblStartH = 0;
                    }
                    row.Blocks[0].BlockOrigin = new PointF((float)
                                                               (
                                                                   dblStartH*
                                                                   Math.Tan(WallStructureRef.Geometry.Alpha -
                                                                            Math.PI/2)), (float) dblStartH);
                    WallStructureRef.WallRows.Add(row);
                    Section.WallStructures.Add(WallStructureRef);
                    WallStructureRef.WallRows[i].Blocks[0].Vendor = row.Blocks[0].Vendor;
                    WallStructureRef.WallRows[i].CopyBlock(row.Blocks[0]);
                    dblStartH = dblStartH - dblBH;
                }
                // DesignHt is Ht less the bottom row's origin height, so it equals Ht when the
                // rows reach 0.
                WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht -
                                                     WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].
                                                         BlockOrigin.Y;
                // The block and grid vendor names are recorded from GlobalVar before the gravity
                // run.
                WallStructureRef.BlkVendor = GlobalVar.BlockVendor.CompanyName;
                WallStructureRef.GrdVendor = GlobalVar.GridVendor;
                Design initialGravity = null;
                // The gravity design matching Section.DesignMethod is chosen here and run in
                // recalculation mode.
                switch (Section.DesignMethod)
                {
                    case TDesignMethod.NCMA_09_3rd_Ed:
                        initialGravity = new GravityNCMA97(Section);
                        break;
                    case TDesignMethod.AASHTO_2002:
                        initialGravity = new GravityAASHTO96(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD:
                        initialGravity = new GravityAASHTOLRFDDesign(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2012:
                        initialGravity = new GravityLRFD2012Design(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2014:
                        initialGravity = new GravityLrfd2014Design(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2020:
                       initialGravity = new GravityLrfd2020Design(Section);
                       break;
                    case TDesignMethod.CAN_CSA_S6:
                        initialGravity = new GravityCsa2012Design(Section);
                        break;
                }

                // The gravity attempt runs on the rows just built.
                bool blReturn = initialGravity.Calculate(TCalcMode.cmReCalc);

                // ForceReinforcing, or a failed base-to-height check, turns a passing gravity
                // result into a failure.
                if (Section.ForceReinforcing ||
                    !Routines.Routines.CheckBaseToHeight(WallStructureRef))
                {
                    blReturn = false;
                }
                // A passing gravity design ends Layout here unless CheckName returns true for the
                // upper-cased vendor name; in that case the reinforced design still runs.
                if (blReturn && !Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
                {
                    return;
                }
                // Gravity is switched off so that later CalcEarthForces calls take the reinforced
                // branch and build both the internal and external lines.
                GlobalVar.Gravity = false;

                // Each layer is refreshed by UpdateReinforcing before the reinforced new
                // calculation.
                foreach (Reinforcing i in WallStructureRef.Reinforcing)
                {
                    Routines.Routines.UpdateReinforcing(i);
                }
                // The reinforced design runs once in new-calculation mode, which may lengthen
                // layers, before the recalculations below.
                Calculate(TCalcMode.cmNewCalc, WallStructureRef.Reinforcing);
            }

            // Both modes then initialise, recalculate, run CheckTopOfWall and recalculate again,
            // before the geometry is rebuilt at Ht.
            CalcInitialize(Section, Section.WallStructure);
            Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);
            Routines.Routines.CheckTopOfWall(Section, WallStructureRef);
            // CalcMode is set to cmReCalc between the two recalculations, so the second one sees
            // recalculation mode on the structure.
            WallStructureRef.CalcMode = TCalcMode.cmReCalc;
            Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);
            CalcGeometry(WallStructureRef.Geometry.Ht);
            // Wall-wide minimums start at 1000 and totals at 0, so the loop below can take
            // minimums and sums across layers.
            WallStructureRef.OFoS.SlidingRein = 1000;
            WallStructureRef.OFoS.ConnPeak = 1000;
            WallStructureRef.seisOFoS.SlidingRein = 1000;
            WallStructureRef.seisOFoS.SlidingReinPae = 1000;
            WallStructureRef.seisOFoS.SlidingReinPir = 1000;
            WallStructureRef.TotalPullout = 0;
            WallStructureRef.TotalPulloutS = 0;
            // Each layer updates the minimums, adds to the pullout totals and offers its
            // connection ratio.
            for (int i = 0; i < WallStructureRef.Reinforcing.Count; i++)
            {
                // Intermediate layers, which hold 100, are left out of the static sliding minimum.
                if ((!WallStructureRef.Reinforcing[i].Intermediate) &&
                    (WallStructureRef.Reinforcing[i].OFoS.SlidingRein < WallStructureRef.OFoS.SlidingRein))
                {
                    WallStructureRef.OFoS.SlidingRein = WallStructureRef.Reinforcing[i].OFoS.SlidingRein;
                }
                // The seismic minimums skip any layer whose SeisOFoS is null.
                if (WallStructureRef.Seismic.SeismicOn == true)
                {
                    if ((WallStructureRef.Reinforcing[i].SeisOFoS != null) &&
                        (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein < WallStructureRef.seisOFoS.SlidingRein))
                    {
                        WallStructureRef.seisOFoS.SlidingRein = WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein;
                    }
                    if ((WallStructureRef.Reinforcing[i].SeisOFoS != null) &&
                        (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPae <
                         WallStructureRef.seisOFoS.SlidingReinPae))
                    {
                        WallStructureRef.seisOFoS.SlidingReinPae =
                            WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPae;
                    }
                    if ((WallStructureRef.Reinforcing[i].SeisOFoS != null) &&
                        (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPir <
                         WallStructureRef.seisOFoS.SlidingReinPir))
                    {
                        WallStructureRef.seisOFoS.SlidingReinPir =
                            WallStructureRef.Reinforcing[i].SeisOFoS.SlidingReinPir;
                    }
                }
                // TotalPullout and TotalPulloutS add every layer's capacity, intermediate layers
                // included.
                WallStructureRef.TotalPullout += WallStructureRef.Reinforcing[i].Pullout;
                // With BlockShearInTotalPullout, base shear is added once per wall, with the first
                // layer.
                if (GlobalVar.Preferences.BlockShearInTotalPullout && i == 0)
                {
                    WallStructureRef.TotalPullout += WallStructureRef.GetBaseShear(WallStructureRef.ResultData.Vert[1]);
                }

                WallStructureRef.TotalPulloutS += WallStructureRef.Reinforcing[i].SPullout;
                if (GlobalVar.Preferences.BlockShearInTotalPullout && i == 0)
                {
                    WallStructureRef.TotalPulloutS += WallStructureRef.GetBaseShear(WallStructureRef.ResultData.
                                                                                        Vert[1]);
                }
                double dblConn;
                // The connection ratio is Conn over Tmax, and for AASHTO_2002 it is also
                // multiplied by IFoS.ConnPeak. Conn 20 and Tmax 16 give 1.25.
                if (Section.DesignMethod == TDesignMethod.AASHTO_2002)
                {
                    dblConn = WallStructureRef.Reinforcing[i].Conn*WallStructureRef.IFoS.ConnPeak/
                              WallStructureRef.Reinforcing[i].Tmax;
                }
                
                else
                {
                    dblConn = WallStructureRef.Reinforcing[i].Conn/WallStructureRef.Reinforcing[i].Tmax;
                }

                // OFoS.ConnPeak keeps the smallest connection ratio across all layers, starting
                // from 1000.
                if (dblConn < WallStructureRef.OFoS.ConnPeak)
                {
                    WallStructureRef.OFoS.ConnPeak = dblConn;
                }
            }
        }
    }
}
