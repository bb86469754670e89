/*
 * Computes the pullout capacity of each reinforcement layer in a reinforced wall and the per-layer
 * forces used to check it. CalcPullout walks the layers in list order. For each layer it sets the
 * embedment length from the GetPastFp family and gets a confinement force. GetPullout turns that
 * force into a capacity of 2·N·tan(Phi)·Ci, with Rc as an extra factor for full layers, and
 * intermediate layers that are not on a block layer also go through CalcFrontPullout. Results are
 * written onto the Reinforcing entries, reached through both the wallStructure argument and
 * WallStructureRef. CalcGridPressure splits internal pressure resultants into per-layer tension
 * parts, and GetNormal sums the weights, vertical pressure components and dead loads acting on a
 * layer.
 */
using System;

namespace CydaZo
{
    public partial class ReinforcedDesign : GravityDesign
    {
        public virtual void CalcPullout(WallStructure wallStructure)
        {
            // Running maximum of layer lengths. It is declared outside the layer loop, so it
            // carries across every layer and becomes FreinLength when grids are made equal.
            double maxLength = 0;

            // Seismic cases check FRho_S and static cases check FRho. A zero value stops the
            // calculation with an exception before any layer is changed.
            if (wallStructure.Seismic.SeismicOn)
            {
                if (wallStructure.InternalEP.FRho_S == 0)
                {
                    throw new Exception("Internal rho is zero");
                }
            }
            else if (wallStructure.InternalEP.FRho == 0)
            {
                throw new Exception("Internal rho is zero");
            }

            // The checked increment makes an index overflow throw instead of wrapping.
            for (int i = 0; i < wallStructure.Reinforcing.Count; i = checked(i + 1))
            {

                // This branch runs only for a new calculation whose combined Batter plus Tilt is
                // below Util.Radians(20.0). Every other case takes the else branch.
                if (wallStructure.CalcMode == TCalcMode.cmNewCalc && (wallStructure.Geometry.Batter + wallStructure.Geometry.Tilt < Util.Radians(20.0)))
                {
                    if (!wallStructure.Reinforcing[i].Intermediate)
                        wallStructure.Reinforcing[i].Le = SetGridPastFp(i);
                    // In this branch Le always ends as the GetPastFp result, and a negative value
                    // is clamped to zero.
                    wallStructure.Reinforcing[i].Le = GetPastFp(i);
                    if (wallStructure.Reinforcing[i].Le < 0.0)
                    {
                        wallStructure.Reinforcing[i].Le = 0;
                    }
                }
                else
                {
                    // Here full layers take Le from GetPastFp without clamping. Intermediate
                    // layers use the local values LeLocal and, when off a block layer,
                    // LeLocalInFront, but only LeLocal is clamped.
                    if (!wallStructure.Reinforcing[i].Intermediate)
                        wallStructure.Reinforcing[i].Le = GetPastFp(i);
                    else
                    {
                        wallStructure.Reinforcing[i].LeLocal = GetIntermediatePastFp(i);
                        if (!wallStructure.Reinforcing[i].IsOnBlockLayer)
                        {
                            wallStructure.Reinforcing[i].LeLocalInFront = GetIntermediateInFrontFp(i);
                        }
                        if (wallStructure.Reinforcing[i].LeLocal < 0.0)
                        {
                            wallStructure.Reinforcing[i].LeLocal = 0;
                        }
                    }
                }

                // The inner pass scans all layers, raises maxLength and copies the running value
                // into layer i at each step, so layer i ends with the longest length seen so far.
                // Example: lengths 10, 12, 8 give layer 0 the value 12 on the first outer pass,
                // and maxLength stays 12 for the later layers.
                if (wallStructure.CalcMode == TCalcMode.cmNewCalc && GlobalVar.Preferences.MakeGridsEqualLength)
                {
                    

                    foreach(var reinforcing in wallStructure.Reinforcing)
                    {
                        if(reinforcing.Lngth > maxLength) { 
                            maxLength = reinforcing.Lngth;
                        }
                        wallStructure.Reinforcing[i].Lngth = maxLength;
                    }
                    
                }

                // n2 stays 0 for full layers. Intermediate layers take it from
                // GetintermediateConfinement.
                double confinement = GetConfinement(i);
                double n2 = 0;
                if (wallStructure.Reinforcing[i].Intermediate)
                    n2 = GetintermediateConfinement(wallStructure, i);

                // GetPullout stores its result on the layer, and its return value is not used
                // here.
                GetPullout(i, wallStructure, confinement, n2);

                // CalcFrontPullout recomputes LeLocalInFront, so that value gets set even on the
                // new-calculation branch above, which never assigns it.
                if (WallStructureRef.Reinforcing[i].Intermediate && !WallStructureRef.Reinforcing[i].IsOnBlockLayer)
                {
                    CalcFrontPullout(wallStructure, i);
                }

                // NormalPullout records the normal force used for the capacity: confinement for
                // full layers and n2 for intermediate ones. For intermediate layers this replaces
                // the value CalcFrontPullout stored.
                if (!WallStructureRef.Reinforcing[i].Intermediate)
                {
                    WallStructureRef.Reinforcing[i].NormalPullout = confinement;
                }
                else
                {
                    WallStructureRef.Reinforcing[i].NormalPullout = n2;
                }
                // Negative capacities are floored at zero for every layer. GetPullout floors
                // static values at 1 but stores SPullout as computed.
                if (wallStructure.Reinforcing[i].Pullout < 0.0)
                {
                    wallStructure.Reinforcing[i].Pullout = 0;
                }
                if (wallStructure.Reinforcing[i].SPullout < 0.0)
                {
                    wallStructure.Reinforcing[i].SPullout = 0;
                }
            }

            // FreinLength is the longest length when grids are equal and otherwise the last
            // layer's length. The else branch indexes Count - 1, so it needs at least one layer.
            if (wallStructure.CalcMode == TCalcMode.cmNewCalc && GlobalVar.Preferences.MakeGridsEqualLength)
            {
                WallStructureRef.ResultData.FreinLength = maxLength;
            }

            else
            {
                WallStructureRef.ResultData.FreinLength = wallStructure.Reinforcing[checked(wallStructure.Reinforcing.Count - 1)].Lngth; 
            }
        }

        /// <summary>
        /// Returns false when the current seismic pullout is not above the previous one or has
        /// reached the layer's STAllow. In that case it first shows a modal message box and steps
        /// the layer length back by Geometry.Increment. Example: last 40 and current 40 return
        /// false, and a Lngth of 6.0 with Increment 0.5 becomes 5.5. Last 40 and current 45 with
        /// STAllow 60 return true and change nothing.
        /// </summary>
        public bool CheckPulloutValue(WallStructure wallStructure, int i, double lastSeismicPullout, double curremtSeismicPullout)
        {
            if (curremtSeismicPullout <= lastSeismicPullout || curremtSeismicPullout >= wallStructure.Reinforcing[i].STAllow)
            {
                System.Windows.Forms.MessageBox.Show("Increasing embedment is not increasing seismic pullout capacity:" + Environment.NewLine + "Try reducing vertical spacing or Increase Reinforcing Strength.");
                wallStructure.Reinforcing[i].Lngth = wallStructure.Reinforcing[i].Lngth - wallStructure.Geometry.Increment;
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// The base version returns zero. As a virtual member, a subclass can override it.
        /// </summary>
        public virtual double CalcGridPressure(double height, bool seismic)
        {
            return 0;
        }

        /// <summary>
        /// Fills the tension components of the given reinforcing, each one a resultant divided by
        /// FLocalHeight and multiplied by cos(ResultAngle). It first calls CalcReactions with the
        /// FreinLength left by CalcPullout.
        /// </summary>
        public virtual void CalcGridPressure(double height, bool seismic, Reinforcing reinforcing)
        {
            CalcReactions(height, WallStructureRef.ResultData.FreinLength);
            double a = 0.0;
            double num = 0.0;
            double num2 = 0.0;
            // With water behind the wall, a is Ht minus the water elevation, capped at
            // FLocalHeight, and num (copied to num2) is the rest of FLocalHeight. Example: Ht 6,
            // water Y 2 and FLocalHeight 5 give a = 4 and num = 1. With FLocalHeight 3, a = 3 and
            // num stays 0.
            if (WallStructureRef.Geometry.Water && (double)WallStructureRef.GeoPts.W_ElevBack.Y > 0.0)
            {
                a = ((WallStructureRef.Geometry.Ht - (double)WallStructureRef.GeoPts.W_ElevBack.Y <= WallStructureRef.InternalEP.FLocalHeight) ? (WallStructureRef.Geometry.Ht - (double)WallStructureRef.GeoPts.W_ElevBack.Y) : ((double)WallStructureRef.InternalEP.FLocalHeight));
                // The 0.001 tolerance absorbs rounding from the float fields. This keeps num
                // exactly 0, so the later num == 0.0 tests choose the single-part branch.
                if (Math.Abs(a - WallStructureRef.InternalEP.FLocalHeight) < 0.001)
                {
                    num = 0.0;
                    num2 = 0.0;
                }
                else
                {
                    num = (double)WallStructureRef.InternalEP.FLocalHeight - a;
                    num2 = num;
                }
            }
            if (!seismic)
            {
                float x = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.InternalEP.FRho, true).X;
                // The static case branches on whether the summed pressures over FLocalHeight are
                // positive, with Pa counted twice and FPaC subtracted. Example: FPa 100, no
                // surcharges and FPaC 250 give -50, so the else branches run.
                if ((2.0 * (double)WallStructureRef.InternalEP.FPa + (double)WallStructureRef.InternalEP.FPqLL + (double)WallStructureRef.InternalEP.FPqLL2 + (double)WallStructureRef.InternalEP.FPqDL + (double)WallStructureRef.InternalEP.FPqDL2 + (double)WallStructureRef.InternalEP.FPaSUniform - (double)WallStructureRef.InternalEP.FPaC) / (double)WallStructureRef.InternalEP.FLocalHeight > 0.0)
                {
                    reinforcing.Tmax_PaC = WallStructureRef.InternalEP.FPaC / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    if (!WallStructureRef.Geometry.Water || (WallStructureRef.Geometry.Water && (double)WallStructureRef.GeoPts.W_ElevBack.Y <= 0.0))
                    {
                        // Without water, Tmax_Pa is 2·FPa/FLocalHeight·cos(ResultAngle) and the
                        // water parts are zeroed. Example: FPa 300, FLocalHeight 2 and angle 0
                        // give 300.
                        reinforcing.Tmax_Pa = 2.0 * WallStructureRef.InternalEP.FPa / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                        reinforcing.Tmax_Paw1 = 0.0;
                        reinforcing.Tmax_Paw2 = 0.0;
                        reinforcing.Tmax_Paw3 = 0.0;
                    }
                    else
                    {
                        // With water but num 0, Tmax_Paw1 is FPa/FLocalHeight without the factor
                        // 2. Otherwise Tmax_Paw3 adds 2·(FPaw3 - FPaw2)/num2 to that same base.
                        if (num == 0.0)
                        {
                            reinforcing.Tmax_Paw1 = (double)WallStructureRef.InternalEP.FPa / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                            reinforcing.Tmax_Paw2 = 0.0;
                            reinforcing.Tmax_Paw3 = 0.0;
                        }
                        else
                        {
                            reinforcing.Tmax_Paw1 = WallStructureRef.InternalEP.FPa / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                            reinforcing.Tmax_Paw2 = reinforcing.Tmax_Paw1;
                            // num2 equals num, which is nonzero in this branch, so the divisor is
                            // never zero here.
                            double num3 = 2.0 * (WallStructureRef.InternalEP.FPaw3 - WallStructureRef.InternalEP.FPaw2) / (double)num2 * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                            reinforcing.Tmax_Paw3 = reinforcing.Tmax_Paw2 + num3;
                        }
                        if (reinforcing.Tmax_Paw1 < 0.0)
                        {
                            reinforcing.Tmax_Paw1 = 0.0;
                        }
                    }

                    // Each surcharge yields two values: Tmax_ from the full resultant and TmaxCn_
                    // from its _rein counterpart, both scaled the same way.
                    reinforcing.Tmax_Pqll = (double)WallStructureRef.InternalEP.FPqLL / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.TmaxCn_Pqll = (double)WallStructureRef.InternalEP.FPqLL_rein / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.Tmax_Pqll2 = (double)WallStructureRef.InternalEP.FPqLL2 / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.TmaxCn_Pqll2 = (double)WallStructureRef.InternalEP.FPqLL2_rein / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.Tmax_Pqdl = (double)WallStructureRef.InternalEP.FPqDL / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.TmaxCn_Pqdl = (double)WallStructureRef.InternalEP.FPqDL_rein / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.Tmax_Pqdl2 = (double)WallStructureRef.InternalEP.FPqDL2 / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.TmaxCn_Pqdl2 = (double)WallStructureRef.InternalEP.FPqDL2_rein / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.Tmax_PqUnformdl = (double)WallStructureRef.InternalEP.FPaSUniform / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    reinforcing.TmaxCn_PqUnformdl = (double)WallStructureRef.InternalEP.FPaSUniform_rein / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                    // Tmax sums the pressure part and all surcharges, Tmax_cn uses the _rein
                    // surcharges instead, and Tmax_po leaves out both live-load terms. Under water
                    // the pressure part is Tmax_Paw3 unless that is not positive, in which case
                    // Tmax_Paw1 is used.
                    if (WallStructureRef.Geometry.Water && (double)WallStructureRef.GeoPts.W_ElevBack.Y > 0.0)
                    {
                        if (reinforcing.Tmax_Paw3 <= 0.0)
                        {
                            reinforcing.Tmax = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl;
                            reinforcing.Tmax_cn = reinforcing.Tmax_Paw1 + reinforcing.TmaxCn_Pqll + reinforcing.TmaxCn_Pqll2 + reinforcing.TmaxCn_Pqdl + reinforcing.TmaxCn_Pqdl2 + reinforcing.TmaxCn_PqUnformdl;
                            reinforcing.Tmax_po = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl;
                        }
                        else
                        {
                            reinforcing.Tmax = reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl;
                            reinforcing.Tmax_cn = reinforcing.Tmax_Paw3 + reinforcing.TmaxCn_Pqll + reinforcing.TmaxCn_Pqll2 + reinforcing.TmaxCn_Pqdl + reinforcing.TmaxCn_Pqdl2 + reinforcing.TmaxCn_PqUnformdl;
                            reinforcing.Tmax_po = reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl;
                        }
                    }
                    else
                    {
                        reinforcing.Tmax = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl;
                        reinforcing.Tmax_cn = reinforcing.Tmax_Pa + reinforcing.TmaxCn_Pqll + reinforcing.TmaxCn_Pqll2 + reinforcing.TmaxCn_Pqdl + reinforcing.TmaxCn_Pqdl2 + reinforcing.TmaxCn_PqUnformdl;
                        reinforcing.Tmax_po = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl;
                    }
                }
                else if (!WallStructureRef.Geometry.Water || (double)WallStructureRef.GeoPts.W_ElevBack.Y <= 0.0)
                {
                    // For a non-positive sum without water, only Tmax_Pa is refreshed, and only
                    // when FPa is not negative. The totals keep whatever values an earlier call
                    // left.
                    if (WallStructureRef.InternalEP.FPa >= 0.0)
                        reinforcing.Tmax_Pa = 2.0 * (double)WallStructureRef.InternalEP.FPa / (double)WallStructureRef.InternalEP.FLocalHeight * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                }
                else
                {
                    // For a non-positive sum with water, the water parts are taken over a instead
                    // of FLocalHeight and the surcharge parts are zeroed. The totals then subtract
                    // Tmax_PaC, which is assigned only in the positive branch.
                    reinforcing.Tmax_Pa = 0.0;
                    if (num == 0.0)
                    {
                        reinforcing.Tmax_Paw1 = 2.0 * (double)WallStructureRef.InternalEP.FPaw1 / (double)a * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                        reinforcing.Tmax_Paw2 = 0.0;
                        reinforcing.Tmax_Paw3 = 0.0;
                    }
                    else
                    {
                        // a is zero or negative when the water elevation is at or above Ht, so
                        // Tmax_Paw1 falls back to 0 instead of dividing by it.
                        if (a > 0.0)
                            reinforcing.Tmax_Paw1 = 2.0 * (double)WallStructureRef.InternalEP.FPaw1 / (double)a * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                        else reinforcing.Tmax_Paw1 = 0.0;
                        reinforcing.Tmax_Paw2 = reinforcing.Tmax_Paw1;
                        double num4 = 2.0 * ((double)WallStructureRef.InternalEP.FPaw3 - (double)WallStructureRef.InternalEP.FPaw2) / (double)num2 * Math.Cos(WallStructureRef.InternalEP.ResultAngle);
                        reinforcing.Tmax_Paw3 = (double)reinforcing.Tmax_Paw1 + num4;
                    }
                    reinforcing.Tmax_Pqll = 0.0;
                    reinforcing.Tmax_Pqll2 = 0.0;
                    reinforcing.Tmax_Pqdl = 0.0;
                    reinforcing.Tmax_PqUnformdl = 0.0;
                    if (WallStructureRef.Geometry.Water && (double)WallStructureRef.GeoPts.W_ElevBack.Y > 0.0)
                    {
                        reinforcing.Tmax = reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl - reinforcing.Tmax_PaC;
                        reinforcing.Tmax_cn = reinforcing.Tmax_Paw1 + reinforcing.TmaxCn_Pqll + reinforcing.TmaxCn_Pqll2 + reinforcing.TmaxCn_Pqdl + reinforcing.TmaxCn_Pqdl2 + reinforcing.TmaxCn_PqUnformdl;
                        reinforcing.Tmax_po = reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl - reinforcing.Tmax_PaC;
                    }
                    else
                    {
                        reinforcing.Tmax = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl - reinforcing.Tmax_PaC;
                        reinforcing.Tmax_cn = reinforcing.Tmax_Paw1 + reinforcing.TmaxCn_Pqll + reinforcing.TmaxCn_Pqll2 + reinforcing.TmaxCn_Pqdl + reinforcing.TmaxCn_Pqdl2 + reinforcing.TmaxCn_PqUnformdl;
                        reinforcing.Tmax_po = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl - reinforcing.Tmax_PaC;
                    }
                }
            }
            // A seismic call skips all of the above. It only forms Srs_cn from the components
            // stored by earlier calls.
            if (seismic)
            {
                reinforcing.Srs_cn = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqdl + reinforcing.Tmax_Pqdl2 + reinforcing.Tmax_PqUnformdl - reinforcing.Tmax_PaC;
            }
            
        }

        /// <summary>
        /// The capacity for layer i is 2·n·tan(Phi)·Ci, multiplied by Rc for full layers. Example:
        /// n 1000, tan(Phi) 0.577, Ci 0.8 and Rc 1 give about 923. A non-positive n sets Pullout to
        /// 0 and leaves SPullout untouched. Static results at or below zero become 1, while seismic
        /// ones are stored as computed.
        /// </summary>
        private double GetPullout(int i, WallStructure wallStructure, double n, double nLocal)
        {
            if (n <= 0.0)
            {
                wallStructure.Reinforcing[i].Pullout = 0;
                return 0;
            }
            else if (wallStructure.Seismic.SeismicOn)
            {
                wallStructure.Reinforcing[i].SPullout = 2.0 * n * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci * wallStructure.Reinforcing[i].Rc;
                // SpulloutIntermediate is set only for intermediate layers with index above 1, so
                // layers 0 and 1 never receive it.
                if (i > 1 && wallStructure.Reinforcing[i].Intermediate)
                {
                    wallStructure.Reinforcing[i].SpulloutIntermediate = 2.0 * nLocal * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                }
                return wallStructure.Reinforcing[i].SPullout;
            }
            else if (!wallStructure.Reinforcing[i].Intermediate)
            {
                wallStructure.Reinforcing[i].Pullout = 2.0 * n * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci * wallStructure.Reinforcing[i].Rc;
                if (wallStructure.Reinforcing[i].Pullout <= 0.0)
                {
                    wallStructure.Reinforcing[i].Pullout = 1;
                }
                return wallStructure.Reinforcing[i].Pullout;
            }
            else
            {
                wallStructure.Reinforcing[i].LocalPullout = 2.0 * nLocal * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                if (wallStructure.Reinforcing[i].LocalPullout <= 0.0)
                {
                    wallStructure.Reinforcing[i].LocalPullout = 1;
                }
                return wallStructure.Reinforcing[i].LocalPullout;
            }
        }

        /// <summary>
        /// Builds the vertical force for a layer from ResultData.Weight entries 2 to 6, optional
        /// vertical pressure components and the dead loads that fall within the layer's reach.
        /// index affects only that reach.
        /// </summary>
        public virtual double GetNormal(int index)
        {
            double num = default(double);
            double num2 = WallStructureRef.ResultData.Weight[2] + WallStructureRef.ResultData.Weight[3] + WallStructureRef.ResultData.Weight[4] + WallStructureRef.ResultData.Weight[5] + WallStructureRef.ResultData.Weight[6];

            // Vertical components use sin(ExternalEP.ResultAngle). Under water, the sum of the
            // three water parts replaces FPa.
            if (WallStructureRef.Geometry.Water && (double)WallStructureRef.GeoPts.W_ElevBack.Y > 0.0)
            {
                num = (double)(WallStructureRef.ExternalEP.FPaw1 + WallStructureRef.ExternalEP.FPaw2 + WallStructureRef.ExternalEP.FPaw3) * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            }
            else
            {
                num = (double)WallStructureRef.ExternalEP.FPa * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            }

            double num3 = (double)WallStructureRef.ExternalEP.FPqLL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            double num4 = (double)WallStructureRef.ExternalEP.FPqLL2 * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            double num5 = (double)WallStructureRef.ExternalEP.FPqDL * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            double num6 = (double)WallStructureRef.ExternalEP.FPqDL2 * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            double num7 = (double)WallStructureRef.ExternalEP.FPaSUniform * Math.Sin(WallStructureRef.ExternalEP.ResultAngle);
            // Pressure components are added only when Section.NCMAVerticalForceZero is false.
            // ExcludeFaceShear adds Weight[1] in both cases.
            if (!Section.NCMAVerticalForceZero)
            {
                num2 = ((!GlobalVar.Preferences.ExcludeFaceShear) ? (num2 + (num + num3 + num4 + num5 + num6 + num7)) : (num2 + WallStructureRef.ResultData.Weight[1] + (num + num3 + num4 + num5 + num6 + num7)));
            }
            else if (GlobalVar.Preferences.ExcludeFaceShear)
            {
                num2 += WallStructureRef.ResultData.Weight[1];
            }

            // num8 is the layer length plus depth·tan(Batter + Tilt), the horizontal reach used to
            // clip the dead loads.
            double depth = WallStructureRef.Geometry.DesignHt - GetDepth((double)WallStructureRef.Geometry.Ht, (double)WallStructureRef.Reinforcing[index].ReinOrigin.Y);
            double num8 = (double)WallStructureRef.Reinforcing[index].Lngth + depth * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
            // This block runs when either dead load is positive. Each load counts over the span
            // from min(offset, num8) to min(width, num8). Example: num8 5, DLOffset.X 2 and
            // DLWidth.X 8 give 3·DeadLoad. An offset of 6 makes both ends 5, so nothing is added.
            if (!(WallStructureRef.Geometry.DeadLoad <= 0.0) || !(WallStructureRef.Geometry.DeadLoad2 <= 0.0))
            {
                double num9 = (!(WallStructureRef.GeoPts.DLOffset.X < num8)) ? num8 : WallStructureRef.GeoPts.DLOffset.X;
                double num10 = ((!(num8 > WallStructureRef.GeoPts.DLWidth.X)) ? num8 : WallStructureRef.GeoPts.DLWidth.X);
                if (num10 - num9 > 0.0)
                    num2 += (num10 - num9) * WallStructureRef.Geometry.DeadLoad;
                num9 = ((!(WallStructureRef.GeoPts.DL2Offset.X < num8)) ? num8 : WallStructureRef.GeoPts.DL2Offset.X);
                num10 = ((!(num8 > WallStructureRef.GeoPts.DL2Width.X)) ? num8 : WallStructureRef.GeoPts.DL2Width.X);
                if (num10 - num9 > 0.0)
                    num2 += (num10 - num9) * WallStructureRef.Geometry.DeadLoad2;
            }
            return num2;
        }

        /// <summary>
        /// Repeats the rho check, then computes the in-front embedment and the local capacity
        /// 2·n·tan(Phi)·Ci for intermediate layer idx. It floors LeLocalInFront at 0, LocalPullout
        /// at 1 and NormalPullout at 0.
        /// </summary>
        public virtual void CalcFrontPullout(WallStructure wallStructure, int idx)
        {
            
            if (wallStructure.Seismic.SeismicOn)
            {
                if (wallStructure.InternalEP.FRho_S == 0)
                {
                    throw new Exception("Internal rho is zero");
                }
            }
            else if (wallStructure.InternalEP.FRho == 0)
            {
                throw new Exception("Internal rho is zero");
            }

            wallStructure.Reinforcing[idx].LeLocalInFront = GetIntermediateInFrontFp(idx);
            if (wallStructure.Reinforcing[idx].LeLocalInFront < 0.0)
            {
                wallStructure.Reinforcing[idx].LeLocalInFront = 0;
            }
            
            double n = GetintermediateConfinement(wallStructure, idx);
            
            // Overwrites any LocalPullout that GetPullout stored earlier for this layer.
            wallStructure.Reinforcing[idx].LocalPullout = 2.0 * n * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[idx].Ci;
            if (wallStructure.Reinforcing[idx].LocalPullout <= 0.0)
            {
                wallStructure.Reinforcing[idx].LocalPullout = 1;
            }
            WallStructureRef.Reinforcing[idx].NormalPullout = n;
            if (wallStructure.Reinforcing[idx].NormalPullout < 0.0)
            {
                wallStructure.Reinforcing[idx].NormalPullout = 0;
            }
            // SPullout is only clamped here, never recomputed.
            if (wallStructure.Reinforcing[idx].SPullout < 0.0)
            {
                wallStructure.Reinforcing[idx].SPullout = 0;
            }
        }

        /// <summary>
        /// Passes depth and lngth straight to CalcExtGridPressure and returns nothing of its own.
        /// </summary>
        public virtual void GetDrivingForces(double depth, double lngth)
        {
            CalcExtGridPressure(depth, lngth);

        }
    }

}
