/*
 * Computes pullout resistance for each reinforcement layer of a wall and, in new-calculation mode,
 * lengthens layers until that resistance meets demand. GetConfinement adds factored vertical load
 * over a layer's embedment from overburden, sloped backfill, a dead-load strip and a uniform load,
 * using index 3 of the factor arrays when seismic is on and index 1 otherwise. CalcPullout walks
 * the layers in list order and sets each embedment Le before asking for confinement. It turns
 * confinement into pullout capped at TAllow, and reruns both after each Increment of length.
 * GetSeismicPullout does the same for seismic pullout, and GetNormal sums factored weights and
 * vertical thrust components.
 */
using System;

namespace CydaZo
{
    public partial class ReinDesignAASHTOLRFD2012 : ReinDesignAASHTO2002
    {
        /// <summary>
        /// Returns the factored confining force on layer idx. It starts from overburden depth ×
        /// Gamma × Le and adds slope, dead-load and uniform-load terms. Le must already be set for
        /// the layer, since most terms scale with it. Example: depth 2, Gamma 20, Le 1.5 and
        /// GdEv[1] 1.35 give 81 before any surcharge.
        /// </summary>
        public override double GetConfinement(int idx)
        {
            double conf = 0.0;

            // Cot holds the tangent of FRho and is the divisor for the crossover point below.
            double Cot = Math.Tan(this.WallStructureRef.InternalEP.FRho);
            // Angle1 is the complement of FRho, so tan(Angle1) equals 1 / tan(FRho); BasePos uses
            // it to move horizontally with depth.
            double Angle1 = (Math.PI / 2) - this.WallStructureRef.InternalEP.FRho;
            // Face positions shift back by depth × tan(FFaceAngle), so offsets measured at the top
            // are compared at this layer's depth. Example: depth 3 and tan(FFaceAngle) 0.1 move an
            // offset of 2 to 2.3.
            double TempDepth = WallStructureRef.Reinforcing[idx].ReinOrigin.Y;
            double LLFacePos = WallStructureRef.GeoPts.LLOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
            double UniformFacePos = WallStructureRef.GeoPts.UniformOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
            // BasePos adds the depth-scaled run from Angle1 and the block depth, then subtracts
            // the face shift, giving the horizontal start used by the slope cases below.
            double BasePos = TempDepth * Math.Tan(Angle1) + Routines.Routines.GetBlockDepth() - TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
            double Width1 = WallStructureRef.Reinforcing[idx].Lngth;
            // Angle2 holds a height: the horizontal run from SlopeToe to SlopeOff times
            // tan(SlopeAngle). Example: a run of 4 with tan 0.5 gives 2.
            double Angle2 = (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
            // Base confinement uses the static factor GdEv[1] even when seismic is on; only the
            // added terms switch to GdEv[3].
            conf = this.GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y) * WallStructureRef.InternalSoil.Gamma
                * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEv[1];

            // CrossoverPoint is ReinOrigin.Y / tan(FRho) plus BottomBack.X. Example: Y 1.2, tan
            // 0.6 and BottomBack.X 0.5 give 2.5. Surcharge strips are split at this point below.
            double CrossoverPoint = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Cot + WallStructureRef.GeoPts.BottomBack.X;
            // LBar is the layer length shifted by Y × tan(Alpha − π/2); with Alpha at π/2 the
            // shift is zero and LBar equals Lngth.
            double LBar = WallStructureRef.Reinforcing[idx].Lngth + WallStructureRef.Reinforcing[idx].ReinOrigin.Y * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2);

            // Slope surcharge applies only for a nonzero SlopeAngle whose toe lies before the
            // layer's far end, ReinOrigin.X + Lngth; a flat or distant slope adds nothing here.
            if (WallStructureRef.Geometry.SlopeAngle != 0 && WallStructureRef.GeoPts.SlopeToe.X < WallStructureRef.Reinforcing[idx].ReinOrigin.X + WallStructureRef.Reinforcing[idx].Lngth)
            {
                double h1;
                double h2;
                // First case: the face offset passes the layer length, or the layer end (with face
                // shift) lies within SlopeLength. The extra fill is a trapezoid with end heights
                // h1 and h2, averaged and applied over Le.
                if (LLFacePos > WallStructureRef.Reinforcing[idx].Lngth || Width1 + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle) <= WallStructureRef.Geometry.SlopeLength)
                {
                    // h1 is the slope height above the start point when that point lies past
                    // SlopeToe; otherwise h1 falls back to the layer's overburden depth.
                    if ((BasePos - GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y) * Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) > WallStructureRef.GeoPts.SlopeToe.X)
                    {
                        h1 = (BasePos - GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y) * Math.Tan(WallStructureRef.InternalEP.FFaceAngle) - WallStructureRef.GeoPts.SlopeToe.X)
                            * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                    }
                    else
                    {
                        h1 = GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y);
                    }

                    // h2 is the slope height at the layer end, Width1 less the face shift,
                    // measured from SlopeToe. Example: end 6, toe 2 and tan 0.5 give h2 = 2; with
                    // h1 = 1 the average height is 1.5.
                    h2 = (Width1 - GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y) * Math.Tan(WallStructureRef.InternalEP.FFaceAngle) - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                    // Seismic selects factor index 3 and static index 1; the same split repeats in
                    // each load term below.
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        conf += (h1 + h2) / 2 * WallStructureRef.InternalSoil.Gamma * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEv[3];
                    }
                    else
                    {
                        conf += (h1 + h2) / 2 * WallStructureRef.InternalSoil.Gamma * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEv[1];
                    }
                }
                else if (BasePos + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle) >= WallStructureRef.Geometry.SlopeLength)
                {
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        conf += Angle2 * WallStructureRef.InternalSoil.Gamma * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEv[3];
                    }
                    else
                    {
                        conf += Angle2 * WallStructureRef.InternalSoil.Gamma * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEv[1];
                    }
                }
                else
                {
                    // Third case: the embedment straddles SlopePoint. The trapezoid from BasePos
                    // to SlopePoint and the rectangle of height h2 from SlopePoint to Width1 are
                    // summed as areas, so this branch uses those widths instead of Le.
                    double SlopePoint = WallStructureRef.Geometry.SlopeLength + GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y) * Math.Tan(WallStructureRef.InternalEP.FFaceAngle);
                    h1 = (BasePos - GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y) * Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                    h2 = Angle2;
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        conf += ((h1 + h2) / 2 * (SlopePoint - BasePos) + (Width1 - SlopePoint) * h2) * WallStructureRef.InternalSoil.Gamma * WallStructureRef.Factors.GdEv[3];
                    }
                    else
                    {
                        conf += ((h1 + h2) / 2 * (SlopePoint - BasePos) + (Width1 - SlopePoint) * h2) * WallStructureRef.InternalSoil.Gamma * WallStructureRef.Factors.GdEv[1];
                    }
                }
            }

            // Dead load acts only when positive and when the strip's start, shifted by the face
            // offset, lies before LBar. The cases compare the strip with CrossoverPoint and LBar
            // and use GdEs factors; a strip starting at or past the crossover and ending by LBar
            // adds nothing here.
            if (WallStructureRef.Geometry.DeadLoad > 0 && (WallStructureRef.GeoPts.DLOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) < LBar)
            {
                // The strip starts before the crossover and ends past LBar, so DeadLoad acts over
                // the full Le.
                if ((WallStructureRef.GeoPts.DLOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) < CrossoverPoint && WallStructureRef.GeoPts.DLWidth.X > LBar)
                {
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        conf += WallStructureRef.Geometry.DeadLoad * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEs[3];
                    }
                    else
                    {
                        conf += WallStructureRef.Geometry.DeadLoad * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEs[1];
                    }
                }
                else if (WallStructureRef.GeoPts.DLWidth.X > LBar && (WallStructureRef.GeoPts.DLOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) > CrossoverPoint)
                {
                    // The strip starts past the crossover and ends past LBar: the loaded length is
                    // LBar minus the shifted start. Example: LBar 5 and start 3.5 give 1.5 ×
                    // DeadLoad.
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        conf += WallStructureRef.Geometry.DeadLoad * (LBar - (WallStructureRef.GeoPts.DLOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle))) * WallStructureRef.Factors.GdEs[3];
                    }
                    else
                    {
                        conf += WallStructureRef.Geometry.DeadLoad * (LBar - (WallStructureRef.GeoPts.DLOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle))) * WallStructureRef.Factors.GdEs[1];
                    }
                }
                else if ((WallStructureRef.GeoPts.DLOffset.X + TempDepth * Math.Tan(WallStructureRef.InternalEP.FFaceAngle)) < CrossoverPoint && WallStructureRef.GeoPts.DLWidth.X > CrossoverPoint)
                {
                    // The strip starts before the crossover but ends at or before LBar, since
                    // longer strips took the first case, so only DLWidth.X − CrossoverPoint is
                    // loaded; DLWidth.X acts as the strip's end coordinate.
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        conf += WallStructureRef.Geometry.DeadLoad * (WallStructureRef.GeoPts.DLWidth.X - CrossoverPoint) * WallStructureRef.Factors.GdEs[3];
                    }
                    else
                    {
                        conf += WallStructureRef.Geometry.DeadLoad * (WallStructureRef.GeoPts.DLWidth.X - CrossoverPoint) * WallStructureRef.Factors.GdEs[1];
                    }
                }
            }

            // Uniform load has no positive-value guard; a zero UniformLoad adds zero in each case.
            // Here the strip starts before the crossover and extends past LBar, so UniformLoad
            // acts over Le with GdEv factors.
            if (UniformFacePos < CrossoverPoint && WallStructureRef.GeoPts.UniformWidth.X > LBar)
            {
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    conf += WallStructureRef.Geometry.UniformLoad * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEv[3];
                }
                else
                {
                    conf += WallStructureRef.Geometry.UniformLoad * WallStructureRef.Reinforcing[idx].Le * WallStructureRef.Factors.GdEv[1];
                }
            }
            else if (WallStructureRef.GeoPts.UniformWidth.X > LBar && (UniformFacePos > CrossoverPoint && UniformFacePos < LBar))
            {
                // The strip starts between the crossover and LBar and extends past LBar; the
                // loaded length is LBar − UniformFacePos.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    conf += WallStructureRef.Geometry.UniformLoad * (LBar - UniformFacePos) * WallStructureRef.Factors.GdEv[3];
                }
                else
                {
                    conf += WallStructureRef.Geometry.UniformLoad * (LBar - UniformFacePos) * WallStructureRef.Factors.GdEv[1];
                }
            }
            else if (UniformFacePos < CrossoverPoint)
            {
                // The strip starts before the crossover but ends at or before LBar: the loaded
                // length is UniformWidth.X − CrossoverPoint.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    conf += WallStructureRef.Geometry.UniformLoad * (WallStructureRef.GeoPts.UniformWidth.X - CrossoverPoint) * WallStructureRef.Factors.GdEv[3];
                }
                else
                {
                    conf += WallStructureRef.Geometry.UniformLoad * (WallStructureRef.GeoPts.UniformWidth.X - CrossoverPoint) * WallStructureRef.Factors.GdEv[1];
                }
            }
            else if (UniformFacePos < LBar && WallStructureRef.Seismic.SeismicOn)
            {
                // The strip starts at or past the crossover and before LBar without meeting the
                // second case; the width from its start is loaded with GdEv[3].
                conf += WallStructureRef.Geometry.UniformLoad * (WallStructureRef.GeoPts.UniformWidth.X - UniformFacePos) * WallStructureRef.Factors.GdEv[3];
            }
            else if (UniformFacePos < LBar)
            {
                // Static counterpart of the previous case with GdEv[1]. A uniform strip starting
                // at or beyond LBar adds nothing.
                conf += WallStructureRef.Geometry.UniformLoad * (WallStructureRef.GeoPts.UniformWidth.X - UniformFacePos) * WallStructureRef.Factors.GdEv[1];
            }
            return conf;
        }

        /// <summary>
        /// Fills Pullout, SPullout, Le and NormalPullout for each layer and, in new-calculation
        /// mode, grows Lngth until pullout meets Tmax_po. MaxLength carries across layers, so
        /// equal-length mode can hand a longer length to later layers.
        /// </summary>
        public override void CalcPullout(WallStructure wallStructure)
        {
            double MaxLength = 0;

            double Tana;
            double FStar;
            double CriticalConf;

            // FStar is 0.67 × tan(Phi); Phi of 30° gives about 0.387.
            FStar = 0.67 * Math.Tan(wallStructure.InternalSoil.Phi);

            if (wallStructure.Reinforcing.Count > 0)
            {
                // With tan(FRho) zero the crossover point in GetConfinement divides by zero, so
                // the method returns before any layer is computed and earlier results stay.
                Tana = Math.Tan(wallStructure.InternalEP.FRho);
                if (Tana == 0)
                    return;

                int i;
                for (i = 0; i < wallStructure.Reinforcing.Count; i++)
                {
                    // New calculations on walls battered under 20° take Le from SetGridPastFp;
                    // other cases use GetPastFp or the intermediate helpers.
                    if (wallStructure.CalcMode == TCalcMode.cmNewCalc && wallStructure.Geometry.Batter < Util.Radians(20.0))
                    {
                        wallStructure.Reinforcing[i].Le = SetGridPastFp(i);
                        if (wallStructure.Reinforcing[i].Lngth > MaxLength)
                        {
                            MaxLength = wallStructure.Reinforcing[i].Lngth;
                        }
                        // With equal grid lengths preferred, MaxLength is raised to the longest
                        // layer in the list and written to layer i.
                        if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc && GlobalVar.Preferences.MakeGridsEqualLength)
                        {
                            foreach (Reinforcing rein in WallStructureRef.Reinforcing)
                            {
                                if (rein.Lngth > MaxLength)
                                {
                                    MaxLength = rein.Lngth;
                                }
                                WallStructureRef.Reinforcing[i].Lngth = MaxLength;
                            }
                        }
                    }
                    else
                    {
                        // Intermediate layers get a local embedment LeLocal, clamped to zero when
                        // negative, plus a front embedment when not on a block layer.
                        wallStructure.Reinforcing[i].Le = GetPastFp(i);
                        if (!wallStructure.Reinforcing[i].Intermediate)
                            wallStructure.Reinforcing[i].Le = GetPastFp(i);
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
                    // Intermediate layers replace the standard confinement with
                    // GetintermediateConfinement.
                    CriticalConf = GetConfinement(i);
                    if (wallStructure.Reinforcing[i].Intermediate)
                        CriticalConf = GetintermediateConfinement(wallStructure, i);
                    // A zero Alpha shows a message and is set to 0.8 on the layer itself, so later
                    // runs see 0.8.
                    if (wallStructure.Reinforcing[i].Alpha == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Alpha = 0");
                        wallStructure.Reinforcing[i].Alpha = 0.8;
                    }
                    // Pullout = 2 × confinement × FStar × Alpha × Rc × RfPo[0], capped at TAllow.
                    // Example: confinement 100, FStar 0.387, Alpha 0.8, Rc 1 and RfPo[0] 1 give
                    // about 61.9.
                    wallStructure.Reinforcing[i].Pullout = 2 * CriticalConf * FStar * wallStructure.Reinforcing[i].Alpha * wallStructure.Reinforcing[i].Rc * wallStructure.Factors.RfPo[0];
                    if (wallStructure.Reinforcing[i].Pullout > wallStructure.Reinforcing[i].TAllow)
                    {
                        wallStructure.Reinforcing[i].Pullout = wallStructure.Reinforcing[i].TAllow;
                    }
                    // Tmax_po is a divisor in the loop condition below; a non-positive value is
                    // forced to 1 so the ratio stays finite.
                    if (wallStructure.Reinforcing[i].Tmax_po <= 0) wallStructure.Reinforcing[i].Tmax_po = 1;
                    if (wallStructure.CalcMode == TCalcMode.cmNewCalc)
                    {
                        if (wallStructure.Seismic.SeismicOn)
                        {
                            // Seismic new calculations first lengthen the layer until SPullout
                            // covers Srs_po + Srt_po. tempPo starts at twice the first result and
                            // is refreshed after each Increment, and CheckPulloutValue can end the
                            // loop early.
                            double sPullout = GetSeismicPullout(wallStructure, FStar, i);
                            double tempPo = sPullout * 2;

                            // The sum guard keeps the ratio from dividing by zero; with no seismic
                            // demand the lengthening loop is skipped.
                            if (wallStructure.Reinforcing[i].Srs_po + wallStructure.Reinforcing[i].Srt_po > 0)
                            {
                                // GetSeismicPullout writes SPullout on the layer, so this
                                // condition sees each new value.
                                while (wallStructure.Reinforcing[i].SPullout / (wallStructure.Reinforcing[i].Srs_po + wallStructure.Reinforcing[i].Srt_po) < 1)
                                {
                                    if (!CheckPulloutValue(wallStructure, i, sPullout, tempPo))
                                    {
                                        break;
                                    }
                                    wallStructure.Reinforcing[i].Lngth = wallStructure.Reinforcing[i].Lngth + wallStructure.Geometry.Increment;
                                    // FreinLength tracks the length of the last layer in the list
                                    // only.
                                    if (i == this.WallStructureRef.Reinforcing.Count - 1) WallStructureRef.ResultData.FreinLength = WallStructureRef.Reinforcing[i].Lngth;
                                    tempPo = GetSeismicPullout(wallStructure, FStar, i);
                                }
                            }
                        }
                        // Static lengthening runs while pullout is below Tmax_po and Tmax_po does
                        // not exceed TAllow. Since pullout is capped at TAllow, a Tmax_po above
                        // TAllow could never be reached, so that clause keeps the loop finite; the
                        // 4 × Ht limit is the other exit. Example: Pullout 40 and Tmax_po 55 add
                        // one Increment per pass until pullout reaches 55.
                        while (((wallStructure.Seismic.SeismicOn && wallStructure.Reinforcing[i].Srt_po + wallStructure.Reinforcing[i].Srs_po <= wallStructure.Reinforcing[i].Tmax_po)
         || wallStructure.Reinforcing[i].Pullout / wallStructure.Reinforcing[i].Tmax_po < 1)
         && (wallStructure.Reinforcing[i].Pullout < wallStructure.Reinforcing[i].Tmax_po)
         && (wallStructure.Reinforcing[i].Tmax_po <= wallStructure.Reinforcing[i].TAllow))
                        {
                            wallStructure.Reinforcing[i].Lngth = wallStructure.Reinforcing[i].Lngth + wallStructure.Geometry.Increment;
                            // Lengths beyond four wall heights stop the loop with a message,
                            // leaving the layer at the length that crossed the limit.
                            if (wallStructure.Reinforcing[i].Lngth > 4 * WallStructureRef.Geometry.Ht)
                            {
                                System.Windows.Forms.MessageBox.Show("Geogrid lengths > 4x wall height, design manually.");
                                break;
                            }

                            if (i == this.WallStructureRef.Reinforcing.Count - 1) WallStructureRef.ResultData.FreinLength = WallStructureRef.Reinforcing[i].Lngth;
                            if (wallStructure.Reinforcing[i].Lngth > MaxLength)
                            {
                                MaxLength = wallStructure.Reinforcing[i].Lngth;
                            }
                            // Le is refreshed before confinement, since confinement scales with Le
                            // and the length has just changed.
                            wallStructure.Reinforcing[i].Le = GetPastFp(i);
                            CriticalConf = GetConfinement(i);
                            if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc && GlobalVar.Preferences.MakeGridsEqualLength)
                            {
                                foreach (Reinforcing rein in WallStructureRef.Reinforcing)
                                {
                                    if (rein.Lngth > MaxLength)
                                    {
                                        MaxLength = rein.Lngth;
                                    }
                                    WallStructureRef.Reinforcing[i].Lngth = MaxLength;
                                }
                            }
                            // Pullout is recomputed with the same formula and TAllow cap as before
                            // the loop.
                            wallStructure.Reinforcing[i].Pullout = 2 * CriticalConf * FStar * wallStructure.Reinforcing[i].Alpha * wallStructure.Reinforcing[i].Rc * wallStructure.Factors.RfPo[0];
                            if (wallStructure.Reinforcing[i].Pullout >= wallStructure.Reinforcing[i].TAllow)
                            {
                                wallStructure.Reinforcing[i].Pullout = wallStructure.Reinforcing[i].TAllow;
                            }
                        }
                    }
                    else
                    {
                        // Outside new-calculation mode lengths stay fixed; seismic pullout uses
                        // RfPo[1] and is capped at Ltds × RFcr.
                        if (wallStructure.Seismic.SeismicOn)
                        {
                            wallStructure.Reinforcing[i].SPullout = 2 * CriticalConf * FStar * wallStructure.Reinforcing[i].Alpha * wallStructure.Reinforcing[i].Rc * wallStructure.Factors.RfPo[1];
                            if (wallStructure.Reinforcing[i].SPullout >= wallStructure.Reinforcing[i].Ltds * wallStructure.Reinforcing[i].RFcr)
                            {
                                wallStructure.Reinforcing[i].SPullout = wallStructure.Reinforcing[i].Ltds * wallStructure.Reinforcing[i].RFcr;
                            }
                        }
                    }
                    // NormalPullout stores the confinement, not the pullout force, from the last
                    // computation for the layer.
                    wallStructure.Reinforcing[i].NormalPullout = CriticalConf;
                    // Intermediate layers off a block layer also get CalcFrontPullout.
                    if (WallStructureRef.Reinforcing[i].Intermediate && !WallStructureRef.Reinforcing[i].IsOnBlockLayer)
                    {
                        CalcFrontPullout(wallStructure, i);
                    }

                    // Negative overall pullout factors are clamped to zero for static and seismic
                    // results, checked once per layer.
                    if (wallStructure.OFoS.Pullout < 0)
                    {
                        wallStructure.OFoS.Pullout = 0;
                    }

                    if (wallStructure.seisOFoS.Pullout < 0)
                    {
                        wallStructure.seisOFoS.Pullout = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Sets Le, gets confinement, and computes seismic pullout as 2 × confinement × FStar ×
        /// Alpha × 0.8 × Rc × RfPo[1], capped at STAllow. The value is written to the layer and
        /// returned. Example: confinement 100, FStar 0.387, Alpha 0.8, Rc 1 and RfPo[1] 1 give
        /// about 49.5.
        /// </summary>
        private double GetSeismicPullout(WallStructure wallStructure, double FStar, int i)
        {
            wallStructure.Reinforcing[i].Le = GetPastFp(i);
            double conf = GetConfinement(i);
            wallStructure.Reinforcing[i].SPullout = 2 * conf * FStar * wallStructure.Reinforcing[i].Alpha * 0.8 * wallStructure.Reinforcing[i].Rc * wallStructure.Factors.RfPo[1];
            if (wallStructure.Reinforcing[i].SPullout > wallStructure.Reinforcing[i].STAllow)
            {
                wallStructure.Reinforcing[i].SPullout = wallStructure.Reinforcing[i].STAllow;
            }
            return wallStructure.Reinforcing[i].SPullout;
        }

        /// <summary>
        /// Returns the factored vertical force at layer idx: fill weights, optional facing weight,
        /// vertical thrust components and any dead load within reach of the layer.
        /// </summary>
        public override double GetNormal(int idx)
        {
            double returnValue, Tempa, Tempb;
            // The seismic branch needs both SeismicOn and the AASHTO_LRFD bit in DesignMethod; it
            // uses FPae with factor indexes 2 and 3, the other branch FPa with indexes 0 and 1.
            if (this.WallStructureRef.Seismic.SeismicOn && (((int)this.Section.DesignMethod & (int)TDesignMethod.AASHTO_LRFD) > 0))
            {
                // Weight entries 2 to 6 are summed; entry 1 joins only when ExcludeFaceShear is
                // set, factored by GdDc[1] in both branches.
                returnValue = (WallStructureRef.ResultData.Weight[2] +
                   WallStructureRef.ResultData.Weight[3] +
                   WallStructureRef.ResultData.Weight[4] + WallStructureRef.ResultData.Weight[5] +
                   WallStructureRef.ResultData.Weight[6]) * WallStructureRef.Factors.GdEv[3];
                if (GlobalVar.Preferences.ExcludeFaceShear) returnValue = returnValue + WallStructureRef.ResultData.Weight[1] * WallStructureRef.Factors.GdDc[1];
                // Each thrust adds its vertical part, force × sin(ResultAngle). Example: FPae 50
                // at ResultAngle 0.3 rad adds about 14.8 before its factor.
                returnValue = returnValue + ((WallStructureRef.ExternalEP.FPae * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEh[2]
                 + (WallStructureRef.ExternalEP.FPqLL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdLl[2]
                 + (WallStructureRef.ExternalEP.FPqDL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEs[2]
                 + (WallStructureRef.ExternalEP.FPqDL2 * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEs[2]
                 + (WallStructureRef.ExternalEP.FPaSUniform * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEv[2]);

                // Tempa is the height above the layer; Tempb is the layer length plus Tempa ×
                // tan(Batter), and dead load is clipped to it.
                Tempa = this.WallStructureRef.Geometry.Ht - this.GetDepth((double)this.WallStructureRef.Reinforcing[idx].ReinOrigin.Y);
                Tempb = this.WallStructureRef.Reinforcing[idx].Lngth + Tempa * Math.Tan(this.WallStructureRef.Geometry.Batter);
                if (this.WallStructureRef.Geometry.DeadLoad > 0)
                {
                    // The dead-load strip counts only if it starts before Tempb and is cut off
                    // there. Example: DLOffset.X 1, DLWidth.X 4 and Tempb 3 give a loaded width of
                    // 2.
                    if ((this.WallStructureRef.GeoPts.DLOffset.X < Tempb))
                    {
                        if ((this.WallStructureRef.GeoPts.DLWidth.X < Tempb))
                        {
                            returnValue = returnValue + (this.WallStructureRef.GeoPts.DLWidth.X - this.WallStructureRef.GeoPts.DLOffset.X) * this.WallStructureRef.Geometry.DeadLoad * this.WallStructureRef.Factors.GdEs[3];
                        }
                        else
                        {
                            returnValue = returnValue + (Tempb - this.WallStructureRef.GeoPts.DLOffset.X) * this.WallStructureRef.Geometry.DeadLoad * this.WallStructureRef.Factors.GdEs[3];
                        }
                    }
                }
                return returnValue;
            }
            else
            {
                // Static branch: the same structure with GdEv[1] on weights and index-0 factors on
                // thrusts.
                returnValue = (WallStructureRef.ResultData.Weight[2] + WallStructureRef.ResultData.Weight[3] + WallStructureRef.ResultData.Weight[4] + WallStructureRef.ResultData.Weight[5] + WallStructureRef.ResultData.Weight[6]) * WallStructureRef.Factors.GdEv[1];
                returnValue = returnValue + ((WallStructureRef.ExternalEP.FPa * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEh[0]
                 + (WallStructureRef.ExternalEP.FPqLL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdLl[0]
                 + (WallStructureRef.ExternalEP.FPqDL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEs[0]
                 + (WallStructureRef.ExternalEP.FPqDL2 * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEs[0]
                 + (WallStructureRef.ExternalEP.FPaSUniform * Math.Sin(WallStructureRef.ExternalEP.ResultAngle)) * WallStructureRef.Factors.GdEv[0]);
                if (GlobalVar.Preferences.ExcludeFaceShear) returnValue = returnValue + WallStructureRef.ResultData.Weight[1] * WallStructureRef.Factors.GdDc[1];
                // Dead load is clipped at Tempb as in the seismic branch but factored with
                // GdEs[1].
                Tempa = this.WallStructureRef.Geometry.Ht - this.GetDepth((double)this.WallStructureRef.Reinforcing[idx].ReinOrigin.Y);
                Tempb = this.WallStructureRef.Reinforcing[idx].Lngth + Tempa * Math.Tan(this.WallStructureRef.Geometry.Batter);
                if (this.WallStructureRef.Geometry.DeadLoad > 0)
                {
                    if ((this.WallStructureRef.GeoPts.DLOffset.X < Tempb))
                    {
                        if ((this.WallStructureRef.GeoPts.DLWidth.X < Tempb))
                        {
                            returnValue = returnValue + (this.WallStructureRef.GeoPts.DLWidth.X - this.WallStructureRef.GeoPts.DLOffset.X) * this.WallStructureRef.Geometry.DeadLoad * this.WallStructureRef.Factors.GdEs[1];
                        }
                        else
                        {
                            returnValue = returnValue + (Tempb - this.WallStructureRef.GeoPts.DLOffset.X) * this.WallStructureRef.Geometry.DeadLoad * this.WallStructureRef.Factors.GdEs[1];
                        }
                    }
                }
                return returnValue;
            }
        }
    }
}
