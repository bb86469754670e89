/*
 * Computes the vertical weights of soil blocks and surcharge strips on the wall and reinforced
 * zone, and splits the external earth-pressure thrusts into vertical and horizontal parts. The
 * results go into indexed slots of the ResultData arrays. Each override runs the base method first
 * and then overwrites chosen slots, so any slot it does not write keeps the base value. Geometry
 * comes from GeoPts coordinates and from Geometry angles in radians, and unit weights come from
 * InternalSoil; when water is on, the submerged parts use buoyant weight. CalcVerticals and
 * CalcHorizontals read thrusts already stored in ExternalEP, so those must be current before
 * either is called.
 */
using System;
using System.Windows.Forms;
namespace CydaZo
{
    /// <summary>
    /// Data and methods for LRFD PSR Design
    /// </summary>
    public partial class ReinforcedDesignLRFD:ReinforcedDesign
    {
        /// <summary>
        /// Calculates weights, 3=Ws, 4=Wr, 5=WeW, 6=WeW', 7=Wq live, 8=Wq Dead, 11=Wq Earthquake, 9=Wq Uniform
        /// Vertical Load, 10 = SF1, 15 = SF2, 13 = Horizontal
        /// </summary>
        public override void CalcWeights()
        {
                       
            // The base weights are computed first. The code below then overwrites selected Weight
            // slots, so any slot it does not write keeps the value the base method left there.
            base.CalcWeights();
            double slopeAngle;
            slopeAngle = Math.Tan(WallStructureRef.Geometry.SlopeAngle);
            double TempL;
        // When water is present, any part of the wedge below the water line is weighed at buoyant
        // unit weight (GammaSat minus GammaWater) instead of Gamma.
        if (WallStructureRef.Geometry.Water)
            {
                // When the back water line is above the bottom back, the batter wedge is split
                // into a dry triangle above the water and a submerged trapezoid below it.
                if (WallStructureRef.GeoPts.W_ElevBack.Y > WallStructureRef.GeoPts.BottomBack.Y)
                {
                    double trap = 0.0;
                    if (WallStructureRef.Geometry.Tilt == 0)
                    {
                        // With no tilt, the height of the first wall row is taken off the dry
                        // height. With tilt, the full drop from grade to the water line is used.
                        trap = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.W_ElevBack.Y - WallStructureRef.WallRows[0].Height_M;
                    }
                    else
                    {
                        trap = WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.W_ElevBack.Y;
                    }
                    // A water line above grade would make this height negative. Because it is
                    // squared next, a negative height would still give a positive weight, so it is
                    // clamped to zero to drop the dry triangle.
                    if (trap < 0)
                    {
                        trap = 0;
                    }
                    // Dry triangle: its width grows by tan(Batter + Tilt) per unit of height, so
                    // its area is 0.5 times the height squared times that tangent.
                    WallStructureRef.ResultData.Weight[2] = 0.5 * Util.Square(trap) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * WallStructureRef.InternalSoil.Gamma;
                    // wtrap is the wedge width at the water line and Rtrap is its width at the
                    // bottom back. Both subtract the first row height whatever the tilt is.
                    double wtrap = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.W_ElevBack.Y - WallStructureRef.WallRows[0].Height_M) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
                    double Rtrap = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y - WallStructureRef.WallRows[0].Height_M) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
                    // Example: GradeTop.Y 10, W_ElevBack.Y 4, BottomBack.Y 0, row height 1,
                    // tangent 0.1, Gamma 120, buoyant weight 62.6. The dry part is 0.5*25*0.1*120
                    // = 150, and the trapezoid is 0.5*(0.5+0.9)*4*62.6 = 175.28.
                    WallStructureRef.ResultData.Weight[2] += 0.5 * (wtrap + Rtrap) * (WallStructureRef.GeoPts.W_ElevBack.Y - WallStructureRef.GeoPts.BottomBack.Y) * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
                }
                else
                {
                    // In this branch the water is at or below the bottom back, so the whole wedge
                    // is dry soil. Its height is measured from Y coordinates, as in every other
                    // branch.
                    WallStructureRef.ResultData.Weight[2] = 0.5 * Util.Square(WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y - WallStructureRef.WallRows[0].Height_M) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * WallStructureRef.InternalSoil.Gamma;
                }
            }
            else
            {
                // Dry wedge: as in the water case, an untilted wall takes the first row height off
                // the wedge height, and a tilted wall uses the full height from BottomBack to
                // GradeTop.
                if (WallStructureRef.Geometry.Tilt == 0)
                {
                    WallStructureRef.ResultData.Weight[2] = 0.5 * Util.Square(WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y - WallStructureRef.WallRows[0].Height_M) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * WallStructureRef.InternalSoil.Gamma;
                }
                else
                {
                    WallStructureRef.ResultData.Weight[2] = 0.5 * Util.Square(WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * WallStructureRef.InternalSoil.Gamma;
                }
            }
            // Any wedge weight under 0.1, including a negative one, is set to zero.
            if(WallStructureRef.ResultData.Weight[2]<.1){WallStructureRef.ResultData.Weight[2] =0;} 

            // The rectangular block exists only when the bottom end of the reinforcement lies to
            // the right of GradeTop.X; otherwise slot 3 is set to zero.
            if (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X > System.Convert.ToSingle(0) )
            {
                if (WallStructureRef.Geometry.Water)
                {
                    if (WallStructureRef.GeoPts.W_ElevDrain.Y > WallStructureRef.GeoPts.BottomBack.Y)
                    {
                        // wb is the mean of the water level at the back of the reinforced mass and
                        // at the drain. The block is taken as dry above wb and buoyant below it.
                        double wb = (WallStructureRef.GeoPts.W_ElevMSEBack.Y + WallStructureRef.GeoPts.W_ElevDrain.Y) / 2;
                        WallStructureRef.ResultData.Weight[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) * (WallStructureRef.GeoPts.GradeTop.Y - wb) * WallStructureRef.InternalSoil.Gamma;
                        // Example: width 8, GradeTop.Y 10, BottomBack.Y 0, W_ElevMSEBack.Y 4 and
                        // W_ElevDrain.Y 2 give wb 3. The dry part is 8*7*120 = 6720 and the
                        // buoyant part is 8*3*62.6 = 1502.4.
                        WallStructureRef.ResultData.Weight[3] += (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) * (wb - WallStructureRef.GeoPts.BottomBack.Y) * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
                    }
                    else
                    {
                        WallStructureRef.ResultData.Weight[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) * WallStructureRef.InternalSoil.Gamma;
                    }
                }
                else
                {
                    WallStructureRef.ResultData.Weight[3] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.GradeTop.X) * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) * WallStructureRef.InternalSoil.Gamma;
                }

            }
            else
            {
                WallStructureRef.ResultData.Weight[3] = 0;
            }
            // TempL is the base width of the back wedge. It takes the larger of the batter run
            // over the height of the reinforcement top and the horizontal gap between the top and
            // bottom reinforcement ends.
            TempL = Math.Max(Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * (WallStructureRef.GeoPts.CalcReinEndTop.Y - WallStructureRef.GeoPts.BottomBack.Y), (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.CalcReinEndBottom.X));
            // DesignMethod 0 is the AASHTO path. Every other value takes the LRFD path.
            if ((int)(Section.DesignMethod) == 0 )  //AASHTO
            {
                if (WallStructureRef.Geometry.Water)
                {
                    if (WallStructureRef.GeoPts.W_ElevMSEBack.Y > WallStructureRef.GeoPts.BottomBack.Y)
                    {
                        // AASHTO with water: the dry triangle uses Geometry.Ht minus the water
                        // level as its height. The submerged part is a triangle of submerged
                        // height plus a strip whose width is the batter run of the dry height
                        // (GradeTop.Y minus water level).
                        WallStructureRef.ResultData.Weight[4] = 0.5 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * Util.Square(WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevMSEBack.Y) * WallStructureRef.InternalSoil.Gamma;
                        WallStructureRef.ResultData.Weight[4] += (0.5 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * Util.Square(WallStructureRef.GeoPts.W_ElevMSEBack.Y - WallStructureRef.GeoPts.BottomBack.Y) + (WallStructureRef.GeoPts.W_ElevMSEBack.Y - WallStructureRef.GeoPts.BottomBack.Y) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.W_ElevMSEBack.Y)) * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
                    }
                    else
                    {
                        // When there is no water above the bottom back, the back wedge is a single
                        // dry triangle: half of TempL times the full height times Gamma.
                        WallStructureRef.ResultData.Weight[4] = 0.5 * TempL * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) * WallStructureRef.InternalSoil.Gamma;
                    }
                }
                else
                {
                    WallStructureRef.ResultData.Weight[4] = 0.5 * TempL * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) * WallStructureRef.InternalSoil.Gamma;
                }
            }
            else  //LRFD
            {
                // The LRFD path writes slot 4 only when Batter + Tilt exceeds 10 degrees.
                // Otherwise slot 4 keeps the value it had on entry.
                if (WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt > Util.Radians(10.0))
                {
                    if (WallStructureRef.Geometry.Water)
                    {
                        // The full-height triangle is taken at Gamma first, and the submerged
                        // triangle and strip are then added at buoyant weight. Here the dry height
                        // for the strip is taken from Geometry.Ht, not GradeTop.Y.
                        WallStructureRef.ResultData.Weight[4] = 0.5 * TempL * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) * WallStructureRef.InternalSoil.Gamma;
                        WallStructureRef.ResultData.Weight[4] += (0.5 * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * Util.Square(WallStructureRef.GeoPts.W_ElevMSEBack.Y - WallStructureRef.GeoPts.BottomBack.Y) + (WallStructureRef.GeoPts.W_ElevMSEBack.Y - WallStructureRef.GeoPts.BottomBack.Y) * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt) * (WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevMSEBack.Y)) * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
                    }
                    else
                    {
                        WallStructureRef.ResultData.Weight[4] = 0.5 * TempL * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) * WallStructureRef.InternalSoil.Gamma;
                    }
                }
            }
            // The sloped backfill counts only once the reinforcement top end reaches past the
            // slope toe.
            if (WallStructureRef.GeoPts.CalcReinEndTop.X > WallStructureRef.GeoPts.SlopeToe.X)
            {
                if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.SlopeOff.X)
                {
                    // Before the crest, the triangle runs from the toe to the reinforcement end.
                    // Example: a distance of 6 and slope tangent 0.5 give 0.5*6*3*120 = 1080.
                    WallStructureRef.ResultData.Weight[5] = 0.5 * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle) * (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.SlopeToe.X) * WallStructureRef.InternalSoil.Gamma;
                }
                else
                {
                    // Past the crest, the whole slope triangle from SlopeToe to SlopeOff is used.
                    WallStructureRef.ResultData.Weight[5] = 0.5 * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.SlopeToe.Y) * WallStructureRef.InternalSoil.Gamma;
                }
            }
            if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.CalcReinEndTop.X)
            {
                // Beyond the crest, a rectangle is added. Its width runs from SlopeOff.X to the
                // reinforcement end, and its height is the crest height above GradeTop.Y.
                WallStructureRef.ResultData.Weight[6] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.SlopeOff.X) * (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y) * WallStructureRef.InternalSoil.Gamma;
            }

            // Slots 7, 11 and 8 are cleared so that loads which do not apply end at zero. Slot 9
            // is not cleared; this method writes it only on the path with no vertical interface
            // and no gravity.
            WallStructureRef.ResultData.Weight[7] = 0;
            WallStructureRef.ResultData.Weight[11] = 0;
            WallStructureRef.ResultData.Weight[8] = 0;

            // On the vertical-interface path the design method is not checked and slot 9 is not
            // written.
            if (Section.VertInterface)
            {
                // The live load counts only if it is positive and its strip starts before
                // ReinEndTop.X. Its width is then measured to CalcReinEndTop.X.
                if (WallStructureRef.Geometry.LiveLoad > 0 && WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    // Both slope branches give the same result: the width runs from LLOffset.X to
                    // the nearer of CalcReinEndTop.X and LLWidth.X, times the load.
                    if (WallStructureRef.Geometry.SlopeAngle != 0)
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
                        {
                            WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                        }
                    }
                    else
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
                        {
                            WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                        }
                    }
                }
                // The second live load has no positive-load or offset check. If LL2Offset.X lies
                // past the reinforcement end, the width is negative, and the loop at the end
                // clamps the weight to zero.
                if (WallStructureRef.Geometry.SlopeAngle != 0)
                {
                    if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
                    {
                        WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                    }
                    else
                    {
                        WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                    }
                }
                else
                {
                    if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
                    {
                        WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                    }
                    else
                    {
                        WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                    }
                }

                // The dead load follows the same pattern as the live load, using DLOffset and
                // DLWidth.
                if (WallStructureRef.Geometry.DeadLoad > 0 && WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X)
                {
                    if (WallStructureRef.Geometry.SlopeAngle != 0)
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.DLWidth.X)
                        {
                            WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                        }
                    }
                    else
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.DLWidth.X)
                        {
                            WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                        }
                    }
                }
            }
            else
            {
                // With GlobalVar.Gravity set, slots 7, 8 and 11 stay zero from the reset above,
                // and slot 9 is left as it was on entry.
                if (!GlobalVar.Gravity)
                {
                    if (WallStructureRef.Geometry.LiveLoad > 0 && WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X)
                    {
                        if (WallStructureRef.Geometry.SlopeAngle != 0)
                        {
                            if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
                            {
                                // On this path, only LRFD with a sloped backfill and the strip cut
                                // short by the reinforcement end reduces the width. The AASHTO and
                                // level-backfill cases use the plain width.
                                if ((int)(Section.DesignMethod) == 0) //AASHTO
                                {
                                    WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                                }
                                else  //LRFD
                                {
                                    // This LRFD branch subtracts the batter offset at grade
                                    // from the width, and the reduced width is multiplied by
                                    // the load.
                                    WallStructureRef.ResultData.Weight[7] = ((WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) - (WallStructureRef.GeoPts.GradeTop.Y * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt))) * WallStructureRef.Geometry.LiveLoad;
                                }
                            }
                            else
                            {
                                // When the strip ends before the reinforcement end, the full strip
                                // width is used for either design method.
                                WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                            }
                        }
                        else
                        {
                            if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LLWidth.X)
                            {
                                if ((int)(Section.DesignMethod) == 0) //AASHTO
                                {
                                    WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                                }
                                else  //LRFD
                                {
                                    WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                                }
                            }
                            else
                            {
                                WallStructureRef.ResultData.Weight[7] = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
                            }
                        }
                    }
                    // The second live load repeats the live-load pattern. It has no entry check,
                    // so a negative width is cleared by the loop at the end.
                    if (WallStructureRef.Geometry.SlopeAngle != 0)
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
                        {
                            if ((int)(Section.DesignMethod) == 0)
                            {
                                WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                            }
                            else
                            {
                                // Example: CalcReinEndTop.X 12, LL2Offset.X 2, GradeTop.Y 10 and
                                // tangent 0.1 give a width of (12 − 2) − 1 = 9, times LiveLoad2.
                                WallStructureRef.ResultData.Weight[11] = ((WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) - (WallStructureRef.GeoPts.GradeTop.Y * Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt))) * WallStructureRef.Geometry.LiveLoad2;
                            }
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                        }
                    }
                    else
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.LL2Width.X)
                        {
                            if ((int)(Section.DesignMethod) == 0)
                            {
                                WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                            }
                            else
                            {
                                WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                            }
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[11] = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
                        }
                    }

                    // This block is entered when either the dead load or the uniform load applies.
                    // Slot 8 multiplies only by DeadLoad, so it is zero when only the uniform load
                    // is set.
                    if ((WallStructureRef.Geometry.DeadLoad > 0 && WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.ReinEndTop.X) || (WallStructureRef.Geometry.UniformLoad > 0 && WallStructureRef.GeoPts.UniformOffset.X < WallStructureRef.GeoPts.ReinEndTop.X))
                    {
                        if (WallStructureRef.Geometry.SlopeAngle != 0)
                        {
                            // As for the live load, both slope branches compute the same
                            // width-times-load value.
                            if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.DLWidth.X)
                            {
                                WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                            }
                            else
                            {
                                WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                            }
                        }
                        else
                        {
                            if (WallStructureRef.GeoPts.CalcReinEndTop.X < WallStructureRef.GeoPts.DLWidth.X)
                            {
                                WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.CalcReinEndTop.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                            }
                            else
                            {
                                WallStructureRef.ResultData.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
                            }
                        }
                    }
                    // Both branches give the same result: the width runs from UniformOffset.X to
                    // the nearer of CalcReinEndBottom.X and UniformWidth.X, times UniformLoad.
                    // Example: bottom end 8, offset 3, strip end 20 gives 5*UniformLoad.
                    if (WallStructureRef.Geometry.UniformLoad > 0 && WallStructureRef.GeoPts.UniformOffset.X < WallStructureRef.GeoPts.CalcReinEndBottom.X)
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.UniformWidth.X)
                        {
                            WallStructureRef.ResultData.Weight[9] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[9] = (WallStructureRef.GeoPts.UniformWidth.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
                        }
                    }
                    else
                    {
                        if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.UniformWidth.X)
                        {
                            WallStructureRef.ResultData.Weight[9] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
                        }
                        else
                        {
                            WallStructureRef.ResultData.Weight[9] = (WallStructureRef.GeoPts.UniformWidth.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
                        }
                    }
                }
            }
            // Every slot of Weight, including those set by the base method, is clamped so that
            // none is negative.
            for (int i = 0; i < WallStructureRef.ResultData.Weight.Length; i++)
            {
                if (WallStructureRef.ResultData.Weight[i] < 0)
                {
                    WallStructureRef.ResultData.Weight[i] = 0;
                }
            }
        }
        /// <summary>
        /// Calculate the Vertical Components on the right side of the wall element boundary.
        /// </summary>
        public override void CalcVerticals()
        {
            // The base vertical forces are computed first. Only Vert slots 9, 10, 25, 11 and 19
            // may be replaced below.
            base.CalcVerticals();

            double FPa;
            double FPaS;
            double FPaS2;
            double FPaSUniform;
            double FPaSD;
            double FPaC;

            // These are the stored resultant thrusts: active earth, first live, second live,
            // uniform and dead surcharge. They map to slots 9, 10, 25, 19 and 11 in both Vert and
            // Horiz.
            FPa = WallStructureRef.ExternalEP.FPa;
            FPaS = WallStructureRef.ExternalEP.FPqLL;
            FPaS2 = WallStructureRef.ExternalEP.FPqLL2;
            FPaSUniform = WallStructureRef.ExternalEP.FPaSUniform;
            FPaSD = WallStructureRef.ExternalEP.FPqDL;
            FPaC = WallStructureRef.ExternalEP.FPaC;

            // ResultAngle is the inclination of the thrust in radians, so the sine gives its
            // vertical share. For example, a thrust of 1000 at 30 degrees gives 500.
            double cosT = Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
            double sinT = Math.Sin(WallStructureRef.ExternalEP.ResultAngle);

            // The vertical shares are written only when the external cohesion is exactly zero.
            // Otherwise these slots keep the base values.
            if (WallStructureRef.ExternalSoil.Coh == 0)
            {
                WallStructureRef.ResultData.Vert[9] = FPa * sinT;
                WallStructureRef.ResultData.Vert[10] = FPaS * sinT;
                WallStructureRef.ResultData.Vert[25] = FPaS2 * sinT;
                WallStructureRef.ResultData.Vert[11] = FPaSD * sinT;
                WallStructureRef.ResultData.Vert[19] = FPaSUniform * sinT;
            }

            // AASHTO with NCMAVerticalForceZero and no multi-depth design zeroes all five vertical
            // shares, overriding anything set above.
            if ((int)(Section.DesignMethod) == 0 && (Section.NCMAVerticalForceZero && (!Section.MultiDepth)))  //AASHTO
            {
                WallStructureRef.ResultData.Vert[9] = 0;
                WallStructureRef.ResultData.Vert[10] = 0;
                WallStructureRef.ResultData.Vert[25] = 0;
                WallStructureRef.ResultData.Vert[11] = 0;
                WallStructureRef.ResultData.Vert[19] = 0;
            }
        }
        /// <summary>
        /// Calculate the Horizontal forces resulting from active earth pressures for LRFD PSR
        /// </summary>
        public override void CalcHorizontals()
        {
            // The base horizontal forces are computed first. Only Horiz slots 9, 10, 25, 11 and 19
            // are replaced below.
            base.CalcHorizontals();

            double FPa;
            double FPaS;
            double FPaS2;
            double FPaSUniform;
            double FPaSD;
            double FPaC;

            FPa = WallStructureRef.ExternalEP.FPa;
            FPaS = WallStructureRef.ExternalEP.FPqLL;
            FPaS2 = WallStructureRef.ExternalEP.FPqLL2;
            FPaSUniform = WallStructureRef.ExternalEP.FPaSUniform;
            FPaSD = WallStructureRef.ExternalEP.FPqDL;
            FPaC = WallStructureRef.ExternalEP.FPaC;

            // The cosine gives the horizontal share of each thrust. For example, a thrust of 1000
            // at 30 degrees gives 866.
            double cosT = Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
            double cosTR = Math.Cos(WallStructureRef.ExternalEP.ResultAngle);

            // Unlike the vertical shares, these are written whatever the cohesion is. For a
            // cohesive soil, Horiz therefore holds these values while Vert keeps the base values.
            WallStructureRef.ResultData.Horiz[9] = FPa * cosTR;
            WallStructureRef.ResultData.Horiz[10] = FPaS * cosTR;
            WallStructureRef.ResultData.Horiz[25] = FPaS2 * cosTR;
            WallStructureRef.ResultData.Horiz[11] = FPaSD * cosTR;
            WallStructureRef.ResultData.Horiz[19] = FPaSUniform * cosTR;
        }
    }
}
