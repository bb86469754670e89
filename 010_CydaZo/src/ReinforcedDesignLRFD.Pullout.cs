/*
 * Computes, for each reinforcing layer of a wall, the tension the layer has to carry, its pullout
 * resistance and a seismic sliding check along the layer. CalcGridPressure fills a Reinforcing's
 * Tmax and its component fields. When DoTrialWedge(true) returns true it takes them from resultant
 * forces in WallStructureRef.InternalEP; otherwise it builds them from unit weights, surcharge
 * strips and FKa. CalcPullout then reads the Tmax_Pa, Tmax_Paw1 and Tmax_Paw3 fields, so those
 * have to be set before it runs. It turns GetConfinement's result into pullout and, in
 * new-calculation mode, lengthens layers until pullout is large enough. CalcSlidingRein runs the
 * base sliding check, then adds a per-layer seismic pass that can also lengthen layers.
 * Geometry.DesignHt and ResultData.FreinLength are shared state written here, and FreinLength is
 * passed back into CalcReactions.
 */
using System;
using System.Windows.Forms;

using CydaZo.Routines;

namespace CydaZo
{
    public partial class ReinforcedDesignLRFD : ReinforcedDesign
    {
        // -----------------------------------------------------------
        public override void CalcGridPressure(double height, bool seismic, Reinforcing reinforcing)
        {
            // height - base of analysis
            // seismic - wether to include seismic or not
            CalcReactions(height, WallStructureRef.ResultData.FreinLength);

            // When DoTrialWedge(true) returns true, tensions come from the InternalEP resultant
            // forces spread over the design height; otherwise the else branch builds vertical
            // pressures from unit weights and surcharge strips and multiplies them by FKa.
            if (WallStructureRef.InternalEP.DoTrialWedge(true))
            {
                // vEquivPaAdl keeps its zero start value whenever water is above the base, because
                // only the dry branch below assigns it.
                double vEquivPaAdl = 0;
                double vEquivPaDl2 = 0;
                // Each surcharge resultant is divided by DesignHt as it stands on entry, giving an
                // average value per unit height; for example, FPqLL = 12 with DesignHt = 4 gives
                // 3. DesignHt is only reset further down.
                double vEquvPaLl = WallStructureRef.InternalEP.FPqLL / WallStructureRef.Geometry.DesignHt;  // live
                double vEquivPaLl2 = WallStructureRef.InternalEP.FPqLL2 / WallStructureRef.Geometry.DesignHt;// live2
                double vEquivPaDl = WallStructureRef.InternalEP.FPqDL / WallStructureRef.Geometry.DesignHt; // dead
                double vPasUniformDl = WallStructureRef.InternalEP.FPaSUniform / WallStructureRef.Geometry.DesignHt; // dead uniform

                // These stay zero unless CheckForWaterAboveBase is true; vWaterLength then splits
                // DesignHt into a part treated with FPaw1 and a remainder treated with FPaw2 and
                // FPaw3.
                double vWaterLength = 0d;
                double vWaterPressureForReal = 0d;
                double vWaterPressure = 0d;
                // set water length in top half of db
                WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - reinforcing.ReinOrigin.Y;

                if (CheckForWaterAboveBase(WallStructureRef))
                {
                    // If the depth from Ht down to W_ElevBack.Y fits within FLocalHeight, the
                    // length runs from Ht down to W_ElevDrain.Y; otherwise it is capped at
                    // FLocalHeight.
                    if (WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevBack.Y <= WallStructureRef.InternalEP.FLocalHeight)
                    {
                        vWaterLength = WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevDrain.Y;
                    }
                    else
                    {
                        vWaterLength = WallStructureRef.InternalEP.FLocalHeight;
                    }
                }

                CalcReactions(height, WallStructureRef.ResultData.FreinLength);

                if (CheckForWaterAboveBase(WallStructureRef))
                {
                    // 2·F/H is the base ordinate of a triangle of height H whose area is F. So
                    // when DesignHt lies within vWaterLength, the whole height uses FPaw1 this
                    // way; for example, FPaw1 = 6 and DesignHt = 3 give 4.
                    if (WallStructureRef.Geometry.DesignHt <= vWaterLength)
                    {
                        vWaterPressureForReal = 2 * WallStructureRef.InternalEP.FPaw1 / WallStructureRef.Geometry.DesignHt;
                    }
                    else if (WallStructureRef.Geometry.DesignHt > vWaterLength)
                    {
                        vWaterPressureForReal = 2 * WallStructureRef.InternalEP.FPaw1 / vWaterLength;
                        // The part below vWaterLength spreads FPaw2 evenly and FPaw3 as a triangle
                        // over the remaining height; for example, FPaw2 = 2, FPaw3 = 3, DesignHt =
                        // 5 and vWaterLength = 3 give 2/2 + 2·3/2 = 4.
                        vWaterPressure = WallStructureRef.InternalEP.FPaw2 / (WallStructureRef.Geometry.DesignHt - vWaterLength)
                                       + 2 * WallStructureRef.InternalEP.FPaw3 / (WallStructureRef.Geometry.DesignHt - vWaterLength);
                    }
                }
                else
                {
                    // Dry case: FPa is turned into a triangular base ordinate over DesignHt; for
                    // example, FPa = 10 and DesignHt = 4 give 5.
                    vEquivPaAdl = 2 * WallStructureRef.InternalEP.FPa / WallStructureRef.Geometry.DesignHt;
                }
                // The static and seismic paths differ in which terms go into Tmax_po and in
                // whether the component fields hold raw forces or per-height values.
                if (!seismic)
                {
                    // Tmax adds the soil term and every surcharge term. When water is above the
                    // base vEquivPaAdl is zero, so Tmax then holds only the surcharge terms.
                    reinforcing.Tmax = vEquivPaAdl + vEquvPaLl + vEquivPaLl2 + vEquivPaDl + vPasUniformDl;
                    // Tmax_po drops vEquvPaLl but keeps vEquivPaLl2.
                    reinforcing.Tmax_po = vEquivPaAdl + vEquivPaDl + vEquivPaLl2 + vPasUniformDl;
                    // In the dry case the soil term goes to Tmax_Pa and the water fields are
                    // zeroed, because CalcPullout divides by Tmax_Pa when there is no water.
                    if (!CheckForWaterAboveBase(WallStructureRef))
                    {
                        reinforcing.Tmax_Pa = vEquivPaAdl;
                        reinforcing.Tmax_Paw1 = 0;
                        reinforcing.Tmax_Paw2 = 0;
                        reinforcing.Tmax_Paw3 = 0;
                    }
                    else
                    {
                        // With water, Tmax_Pa is zeroed and the soil part moves to Tmax_Paw1 and
                        // Tmax_Paw3, which CalcPullout adds together in that case.
                        reinforcing.Tmax_Pa = 0;
                        if (WallStructureRef.Geometry.DesignHt <= vWaterLength)
                        {
                            reinforcing.Tmax_Paw1 = vWaterPressureForReal;
                            reinforcing.Tmax_Paw2 = 0;
                            reinforcing.Tmax_Paw3 = 0;
                        }
                        else if (WallStructureRef.Geometry.DesignHt > vWaterLength)
                        {
                            reinforcing.Tmax_Paw1 = vWaterPressureForReal;
                            reinforcing.Tmax_Paw3 = vWaterPressure;
                        }
                    }

                    // In the static path the component fields get the raw InternalEP resultants,
                    // not the per-height values summed into Tmax above.
                    reinforcing.Tmax_Pqll = WallStructureRef.InternalEP.FPqLL;
                    reinforcing.Tmax_Pqll2 = WallStructureRef.InternalEP.FPqLL2;
                    reinforcing.Tmax_Pqdl = WallStructureRef.InternalEP.FPqDL;
                    reinforcing.Tmax_PqUnformdl = WallStructureRef.InternalEP.FPaSUniform;
                    reinforcing.Tult_Pqll = WallStructureRef.InternalEP.FPqLL;
                    reinforcing.Tult_Pqll2 = WallStructureRef.InternalEP.FPqLL2;
                }
                else
                {
                    // The seismic Tmax adds the same terms plus vEquivPaDl2; Tmax_po then leaves
                    // out both live-load terms.
                    reinforcing.Tmax = +vEquivPaAdl + vEquvPaLl + vEquivPaLl2 + vEquivPaDl + vPasUniformDl + vEquivPaDl2;
                    reinforcing.Tmax_po = vEquivPaAdl + vEquivPaDl + vPasUniformDl;

                    if (!CheckForWaterAboveBase(WallStructureRef))
                    {
                        reinforcing.Tmax_Pa = vEquivPaAdl;
                        reinforcing.Tmax_Paw1 = 0;
                        reinforcing.Tmax_Paw2 = 0;
                        reinforcing.Tmax_Paw3 = 0;
                    }
                    else
                    {
                        if (WallStructureRef.Geometry.DesignHt <= vWaterLength)
                        {
                            // With water in the seismic path, a single value (vEquivPaAdl +
                            // vEquivPaDl2)·FKa goes to Tmax_Paw1 or Tmax_Paw3, depending on
                            // whether DesignHt lies within vWaterLength, and Tmax_Pa mirrors it.
                            reinforcing.Tmax_Paw1 = (vEquivPaAdl + vEquivPaDl2) * WallStructureRef.InternalEP.FKa;
                            reinforcing.Tmax_Pa = reinforcing.Tmax_Paw1;
                        }
                        else if (WallStructureRef.Geometry.DesignHt > vWaterLength)
                        {
                            reinforcing.Tmax_Paw1 = 0;
                            reinforcing.Tmax_Paw3 = (vEquivPaAdl + vEquivPaDl2) * WallStructureRef.InternalEP.FKa;
                            reinforcing.Tmax_Pa = reinforcing.Tmax_Paw3;
                        }
                    }

                    // Unlike the static path, the seismic path stores the per-height surcharge
                    // values in the component fields.
                    reinforcing.Tmax_Pqll = vEquvPaLl;
                    reinforcing.Tmax_Pqll2 = vEquivPaLl2;
                    reinforcing.Tmax_Pqdl = vEquivPaDl;
                    reinforcing.Tmax_PqUnformdl = vPasUniformDl;
                    reinforcing.Tult_Pqll = vEquvPaLl;
                    reinforcing.Tult_Pqll2 = vEquivPaLl2;
                    // Srs_cn is set from Tmax only on the seismic path.
                    reinforcing.Srs_cn = reinforcing.Tmax;
                }
            }
            else
            {
                // 'TRIAL WEDGE
                double vPasSlopeSurcharge = 0;
                double vWhipWater = 0;
                double vWaterPressureHalf = 0;
                double vWhipLl = 0;
                double vWhipLl2 = 0;
                double vWhipDl = 0;
                double vWhipUniformDl = 0;
                double vWaterLength = 0;
                // This branch resets DesignHt before any use; for example, Ht = 6 and ReinOrigin.Y
                // = 1.5 give 4.5.
                WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - reinforcing.ReinOrigin.Y;

                // With water above the base, vWaterLength is the depth from Ht down to
                // W_ElevBack.Y.
                if (CheckForWaterAboveBase(WallStructureRef))
                {
                    if (WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevBack.Y <= WallStructureRef.Geometry.DesignHt)
                    {
                        vWaterLength = WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevBack.Y;
                    }
                    else
                    {
                        vWaterLength = WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevBack.Y;
                    }
                }

                CalcReactions(height, WallStructureRef.ResultData.FreinLength);
                double vFacingAngleCos = 0;
                // Surcharge intensities are scaled by 1/cos(SlopeAngle) with the angle in radians;
                // for example, 0.5 rad gives 1/0.8776 ≈ 1.139. A flat or negative slope uses 1.
                if (WallStructureRef.Geometry.SlopeAngle > 0)
                {
                    vFacingAngleCos = 1 / Math.Cos(WallStructureRef.Geometry.SlopeAngle);
                }
                else
                {
                    vFacingAngleCos = 1;
                }
                //getting  surchargeloads from loadcasedefinition and then converting it to uniform load and multipliy it by 1/cos(slopeangle)
                double vDeadLoadFactor = WallStructureRef.Geometry.DeadLoad * vFacingAngleCos;
                double vSlopeSurcharge = 0;
                double vLiveLoadFactor = WallStructureRef.Geometry.LiveLoad * vFacingAngleCos;
                double vLiveLoadFactor2 = WallStructureRef.Geometry.LiveLoad2 * vFacingAngleCos;
                double vUniformLoadFactor = WallStructureRef.Geometry.UniformLoad * vFacingAngleCos;
                // get the  soil zone along db
                double vLimitBase = Math.Tan(Math.PI / 2 - WallStructureRef.InternalEP.FRho) * WallStructureRef.Geometry.DesignHt + Routines.Routines.GetBlockDepth() + (WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.DesignHt) * Math.Tan(WallStructureRef.Geometry.Batter);

                if (CheckForWaterAboveBase(WallStructureRef))
                {
                    // Above vWaterLength the overburden uses Gamma, and below it the buoyant
                    // weight GammaSat − GammaWater. For example, vWaterLength = 2, DesignHt = 5,
                    // Gamma = 18, GammaSat = 20 and GammaWater = 9.81 give vWhipWater = 36 and
                    // vWaterPressureHalf = 3·10.19 = 30.57.
                    if (WallStructureRef.Geometry.DesignHt <= vWaterLength)
                    {
                        vWhipWater = WallStructureRef.Geometry.DesignHt * WallStructureRef.InternalSoil.Gamma;
                        vWaterPressureHalf = 0;
                    }
                    else if (WallStructureRef.Geometry.DesignHt > vWaterLength)
                    {
                        vWhipWater = vWaterLength * WallStructureRef.InternalSoil.Gamma;
                        vWaterPressureHalf = (WallStructureRef.Geometry.DesignHt - vWaterLength) * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
                    }
                }
                else
                {
                    // Dry case: full overburden DesignHt·Gamma, for example 4·18 = 72. This is the
                    // only place vPasSlopeSurcharge becomes non-zero.
                    vPasSlopeSurcharge = WallStructureRef.Geometry.DesignHt * WallStructureRef.InternalSoil.Gamma;
                }

                // compute  the  tmax 
                if (WallStructureRef.Geometry.SlopeAngle == 0)
                {
                    // vLimitBase, set just above, is the horizontal reach of the zone: tan(π/2 −
                    // FRho)·DesignHt plus GetBlockDepth() plus the batter offset of the part above
                    // DesignHt. For example, FRho = π/4, DesignHt = 4, block depth 1 and no batter
                    // give 5. Each strip load is scaled by the share of that reach it covers.
                    double vLimitFactor = WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X;

                    if (vLimitFactor <= 0)
                    {
                        vLimitFactor = 0;
                    }
                    // A strip starting beyond vLimitBase adds nothing. If it runs past vLimitBase,
                    // the covered part is vLimitBase minus its start; otherwise it is its end
                    // minus its start. For example, a factor of 10, vLimitBase = 5, offset 2,
                    // GradeTop.X = 0 and width 4 give 10·3/5 = 6, and width 2 gives 10·2/5 = 4.
                    if (WallStructureRef.GeoPts.LLOffset.X <= vLimitBase)
                    {
                        if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > vLimitBase)
                        {
                            vWhipLl = vLiveLoadFactor * (vLimitBase - vLimitFactor) / vLimitBase;
                        }
                        else
                        {
                            vWhipLl = vLiveLoadFactor * (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth - vLimitFactor) / vLimitBase;
                        }
                    }
                    // The second live load strip is handled the same way, with LL2Offset and
                    // LiveLoad2Width.
                    vLimitFactor = WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.GradeTop.X;
                    if (vLimitFactor <= 0)
                    {
                        vLimitFactor = 0;
                    }

                    if (WallStructureRef.GeoPts.LL2Offset.X <= vLimitBase)
                    {
                        if (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width > vLimitBase)
                        {
                            vWhipLl2 = vLiveLoadFactor2 * (vLimitBase - vLimitFactor) / vLimitBase;
                        }
                        else
                        {
                            vWhipLl2 = vLiveLoadFactor2 * (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width - vLimitFactor) / vLimitBase;
                        }
                    }
                    // The dead load strip is handled the same way, with DLOffset and DeadWidth.
                    vLimitFactor = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                    if (vLimitFactor <= 0)
                    {
                        vLimitFactor = 0;
                    }
                    if (WallStructureRef.GeoPts.DLOffset.X <= vLimitBase)
                    {
                        if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > vLimitBase)
                        {
                            vWhipDl = vDeadLoadFactor * (vLimitBase - vLimitFactor) / vLimitBase;
                        }
                        else
                        {
                            vWhipDl = vDeadLoadFactor * (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth - vLimitFactor) / vLimitBase;
                        }
                    }
                    // The uniform strip's start is UniformOffset.X itself, not an offset from
                    // GradeTop.X, and UniformWidth.X is compared as an end coordinate rather than
                    // added to the offset.
                    vLimitFactor = WallStructureRef.GeoPts.UniformOffset.X;
                    if (vLimitFactor <= 0)
                    {
                        vLimitFactor = 0;
                    }
                    if (WallStructureRef.GeoPts.UniformOffset.X <= vLimitBase)
                    {
                        if (WallStructureRef.GeoPts.UniformWidth.X > vLimitBase)
                        {
                            vWhipUniformDl = vUniformLoadFactor * (vLimitBase - vLimitFactor) / vLimitBase;
                        }
                        else
                        {
                            vWhipUniformDl = vUniformLoadFactor * (WallStructureRef.GeoPts.UniformWidth.X - vLimitFactor) / vLimitBase;
                        }
                    }
                }
                else
                {
                    // On a sloped backfill only the live, dead and uniform strips are scaled;
                    // vWhipLl2 keeps its zero start value here. The live strip test uses a strict
                    // less-than on vLimitBase.
                    double vLimitB = WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                    if (vLimitB <= 0)
                    {
                        vLimitB = 0;
                    }
                    if (WallStructureRef.GeoPts.LLOffset.X < vLimitBase)
                    {
                        if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > vLimitBase)
                        {
                            vWhipLl = vLiveLoadFactor * (vLimitBase - vLimitB) / vLimitBase;
                        }
                        else
                        {
                            vWhipLl = vLiveLoadFactor * (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth - vLimitB) / vLimitBase;
                        }
                    }
                    vLimitB = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                    if (vLimitB <= 0)
                    {
                        vLimitB = 0;

                    }
                    if (WallStructureRef.GeoPts.DLOffset.X <= vLimitBase)
                    {
                        if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > vLimitBase)
                        {
                            vWhipDl = vDeadLoadFactor * (vLimitBase - vLimitB) / vLimitBase;
                        }
                        else
                        {
                            vWhipDl = vDeadLoadFactor * (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth - vLimitB) / vLimitBase;
                        }
                    }

                    // vLimitB becomes the uniform strip's length between UniformOffset.X and
                    // UniformWidth.X, floored at zero, and is used when the strip ends inside
                    // vLimitBase.
                    vLimitB = WallStructureRef.GeoPts.UniformWidth.X - WallStructureRef.GeoPts.UniformOffset.X;
                    if (vLimitB <= 0)
                    {
                        vLimitB = 0;
                    }

                    if (WallStructureRef.GeoPts.UniformOffset.X <= vLimitBase)
                    {
                        if (WallStructureRef.GeoPts.UniformWidth.X > vLimitBase)
                        {
                            // When the uniform strip runs past vLimitBase, the covered part is
                            // measured from UniformOffset.X itself.
                            vWhipUniformDl = vUniformLoadFactor * (vLimitBase - WallStructureRef.GeoPts.UniformOffset.X) / vLimitBase;
                        }
                        else
                        {
                            vWhipUniformDl = vUniformLoadFactor * vLimitB / vLimitBase;
                        }
                    }

                    // now slopeload
                    double vSlopeOffset = 0.7 * WallStructureRef.Geometry.Ht + WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length;  // placement of the slopeload
                    // The slope load is an average height of sloping soil over the span from
                    // SlopeToe.X to vSlopeOffset, times ExternalSoil.Gamma. A toe at or beyond
                    // vSlopeOffset gives none.
                    if (WallStructureRef.GeoPts.SlopeToe.X >= vSlopeOffset)
                    {
                        // ' ie no slopeload
                        vSlopeSurcharge = 0;
                    }
                    else if (WallStructureRef.Geometry.SlopeLength + WallStructureRef.GeoPts.SlopeToe.X >= vSlopeOffset)
                    {
                        // The slope reaches vSlopeOffset, so this is half the rise at vSlopeOffset
                        // times Gamma. For example, vSlopeOffset = 5, SlopeToe.X = 2, slope 0.3
                        // rad (tan ≈ 0.309) and Gamma = 18 give 0.5·3·0.309·18 ≈ 8.35.
                        vSlopeSurcharge = 0.5 * ((vSlopeOffset - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)) * WallStructureRef.ExternalSoil.Gamma;
                    }
                    else
                    {
                        // The slope ends before vSlopeOffset, so the triangular area under the
                        // slope plus a rectangle of height SlopeOff.Y − GradeTop.Y is added, then
                        // divided over the span from the toe in the next line.
                        vSlopeSurcharge = 0.5 * WallStructureRef.Geometry.SlopeLength * Math.Tan(WallStructureRef.Geometry.SlopeAngle) * WallStructureRef.Geometry.SlopeLength + (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y) * (vSlopeOffset - Util.ft_mt(1) - WallStructureRef.Geometry.SlopeLength);
                        vSlopeSurcharge = vSlopeSurcharge / (vSlopeOffset - WallStructureRef.GeoPts.SlopeToe.X) * WallStructureRef.ExternalSoil.Gamma;
                    }
                }
                // Every pressure here is a vertical value turned into tension by multiplying by
                // FKa.
                if (!seismic)
                {
                    double vKa = WallStructureRef.InternalEP.FKa;

                    // rho is not applied for LRFD
                    reinforcing.Tmax = (vPasSlopeSurcharge + vWhipLl + vWhipLl2 + vWhipDl + vSlopeSurcharge + vWhipUniformDl) * WallStructureRef.InternalEP.FKa;
                    // For example, vPasSlopeSurcharge = 72, vWhipLl = 6, the other terms zero and
                    // FKa = 0.3 give Tmax = 23.4 and Tmax_po = 21.6, the latter leaving out both
                    // live loads.
                    reinforcing.Tmax_po = (vPasSlopeSurcharge + vWhipDl + vSlopeSurcharge + vWhipUniformDl) * WallStructureRef.InternalEP.FKa;
                    if (!CheckForWaterAboveBase(WallStructureRef))
                    {
                        reinforcing.Tmax_Pa = (vPasSlopeSurcharge + vSlopeSurcharge) * WallStructureRef.InternalEP.FKa;
                        reinforcing.Tmax_Paw1 = 0;
                        reinforcing.Tmax_Paw2 = 0;
                        reinforcing.Tmax_Paw3 = 0;
                    }
                    else
                    {
                        // With water, vPasSlopeSurcharge is zero, so the soil part comes from
                        // vWhipWater and vWaterPressureHalf, each carrying the slope load.
                        reinforcing.Tmax_Pa = 0;
                        if (WallStructureRef.Geometry.DesignHt <= vWaterLength)
                        {
                            reinforcing.Tmax_Paw1 = (vWhipWater + vSlopeSurcharge) * WallStructureRef.InternalEP.FKa;
                        }
                        else if (WallStructureRef.Geometry.DesignHt > vWaterLength)
                        {
                            reinforcing.Tmax_Paw1 = (vWhipWater + vSlopeSurcharge) * WallStructureRef.InternalEP.FKa;
                            reinforcing.Tmax_Paw3 = (vWaterPressureHalf + vSlopeSurcharge) * WallStructureRef.InternalEP.FKa;
                        }
                        // Tmax and Tmax_po are rebuilt from the water fields, replacing the sums
                        // set just above; Tmax_po again leaves out the live loads.
                        reinforcing.Tmax = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Paw3 + (vWhipLl + vWhipLl2 + vWhipDl + vWhipUniformDl) * WallStructureRef.InternalEP.FKa;
                        reinforcing.Tmax_po = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Paw3 + (vWhipDl + vWhipUniformDl) * WallStructureRef.InternalEP.FKa;
                    }
                    // Component fields hold each surcharge pressure times vKa, which is the same
                    // FKa value.
                    reinforcing.Tmax_Pqll = vWhipLl * vKa;
                    reinforcing.Tmax_Pqll2 = vWhipLl2 * vKa;
                    reinforcing.Tmax_Pqdl = vWhipDl * vKa;
                    reinforcing.Tmax_PqUnformdl = vWhipUniformDl * vKa;
                    reinforcing.Tult_Pqll = vWhipLl * vKa;
                    reinforcing.Tult_Pqll2 = vWhipLl2 * vKa;
                }
                else
                {
                    double vKa = WallStructureRef.InternalEP.FKa;

                    reinforcing.Tmax = (vPasSlopeSurcharge + vWhipLl + vWhipLl2 + vWhipDl + vSlopeSurcharge + vWhipUniformDl) * WallStructureRef.InternalEP.FKa;
                    reinforcing.Tmax_po = (vPasSlopeSurcharge + vWhipDl + vSlopeSurcharge + vWhipUniformDl) * WallStructureRef.InternalEP.FKa;
                    // In the seismic path Tmax and Tmax_po keep the sums above even with water;
                    // only the split fields change.
                    if (!CheckForWaterAboveBase(WallStructureRef))
                    {
                        reinforcing.Tmax_Pa = (vPasSlopeSurcharge + vSlopeSurcharge) * WallStructureRef.InternalEP.FKa;
                        reinforcing.Tmax_Paw1 = 0;
                        reinforcing.Tmax_Paw2 = 0;
                        reinforcing.Tmax_Paw3 = 0;
                    }
                    else
                    {
                        if (WallStructureRef.Geometry.DesignHt <= vWaterLength)
                        {
                            // The same value (vPasSlopeSurcharge + vSlopeSurcharge)·FKa goes to
                            // Tmax_Paw1 or Tmax_Paw3, depending on whether DesignHt lies within
                            // vWaterLength, and Tmax_Pa mirrors it.
                            reinforcing.Tmax_Paw1 = (vPasSlopeSurcharge + vSlopeSurcharge) * WallStructureRef.InternalEP.FKa;
                            reinforcing.Tmax_Paw2 = 0;
                            reinforcing.Tmax_Paw3 = 0;
                            reinforcing.Tmax_Pa = reinforcing.Tmax_Paw1;
                        }
                        else if (WallStructureRef.Geometry.DesignHt > vWaterLength)
                        {
                            reinforcing.Tmax_Paw1 = 0;
                            reinforcing.Tmax_Paw3 = (vPasSlopeSurcharge + vSlopeSurcharge) * WallStructureRef.InternalEP.FKa;
                            reinforcing.Tmax_Pa = reinforcing.Tmax_Paw3;
                        }
                    }

                    reinforcing.Tmax_Pqll = vWhipLl * vKa;
                    reinforcing.Tmax_Pqll2 = vWhipLl2 * vKa;
                    reinforcing.Tmax_Pqdl = vWhipDl * vKa;
                    reinforcing.Tmax_PqUnformdl = vWhipUniformDl * vKa;
                    reinforcing.Tult_Pqll = vWhipLl * vKa;
                    reinforcing.Tult_Pqll2 = vWhipLl2 * vKa;
                    // As in the other branch, Srs_cn is written only on the seismic path.
                    reinforcing.Srs_cn = reinforcing.Tmax;
                }
            }
        } // End CalcGridPressure

        // -----------------------------------------------------------
        public static bool CheckForWaterAboveBase(WallStructure wallStructure)
        {
            // Static so it can be called with any WallStructure; it is true only when both
            // Geometry.Water and Geometry.waterAboveFooting are true, and it selects Tmax_Pa or
            // the water fields everywhere in this class.
            bool ret = false;
            if (wallStructure.Geometry.Water && wallStructure.Geometry.waterAboveFooting)
            {
                ret = true;
            }
            return ret;
        } // End CheckForWaterAboveBase

        // ========================================================
        public override double GetConfinement(int idx)
        {
            // return conf weightd by height increment(very dep on pull allow, pull should produce wall displ eq or greater than int)
            double ret;

            // The result has three parts: overburden over the embedment Le, sloping soil above the
            // layer's span weighted by Gamma_e, and dead load when its strip covers the whole
            // span.
            double vDepth, vTopLeft, vTopRight;

            double vFact1 = 0;
            double vFact2 = 0;

            double Le = WallStructureRef.Reinforcing[idx].Le;
            double Lngth = WallStructureRef.Reinforcing[idx].Lngth;
            double Phi = WallStructureRef.InternalSoil.Phi;

            double X1 = WallStructureRef.GeoPts.BottomBack.X;
            double X2 = WallStructureRef.GeoPts.SlopeToe.X;
            double Y2 = WallStructureRef.GeoPts.SlopeToe.Y;
            double X3 = WallStructureRef.GeoPts.SlopeOff.X;
            double Y3 = WallStructureRef.GeoPts.SlopeOff.Y;
            double Gamma_e = WallStructureRef.ExternalSoil.Gamma;
            double Gamma_i = WallStructureRef.InternalSoil.Gamma;
            double Slope = WallStructureRef.Geometry.SlopeAngle;

            // The depth of the layer below the surface comes from GetDepth at the layer's
            // elevation ReinOrigin.Y.
            vDepth = GetDepth((double)WallStructureRef.Reinforcing[idx].ReinOrigin.Y);

            // For example, depth 3, Gamma_i = 18 and Le = 2 give 108.
            ret = vDepth * Gamma_i * Le;

            // vTopLeft projects the layer's elevation along an angle of 45° + Phi/2, with Phi in
            // radians, then adds X1. For example, Phi = 30° gives tan 60° ≈ 1.732, so Y = 3 gives
            // about 1.732 + X1. vTopRight is the layer's end, ReinOrigin.X + Lngth.
            vTopLeft = WallStructureRef.Reinforcing[idx].ReinOrigin.Y / Math.Tan(Util.Radians(45) + Phi / 2)
                     + X1;
            vTopRight = WallStructureRef.Reinforcing[idx].ReinOrigin.X + Lngth;

            if (WallStructureRef.Geometry.SlopeAngle != 0)
            { // uses 45+Phi/2
                // vFact1 is the slope's rise above the toe at vTopLeft, or zero when vTopLeft is
                // at or before the toe.
                if (vTopLeft > X2)
                {
                    vFact1 = (vTopLeft - X2) * Math.Tan(Slope);
                }
                else
                {
                    vFact1 = 0;
                }
                // vFact2 is the rise at vTopRight, capped at the full rise Y3 − Y2 once vTopRight
                // is past the slope's top.
                if (vTopRight > X2 && vTopRight < X3)
                {
                    vFact2 = (vTopRight - X2) * Math.Tan(Slope);
                }
                else if (vTopRight > X2 && vTopRight > X3)
                {
                    vFact2 = Y3 - Y2;
                }
                // Past X3 the area is a trapezoid from vTopLeft to X3 plus a rectangle of height
                // vFact2; otherwise it is one trapezoid. For example, vFact1 = 0.5, vFact2 = 1.5
                // and a span of 2 give 2·Gamma_e.
                if (WallStructureRef.GeoPts.SlopeOff.X < vTopRight)
                {
                    ret += ((vFact1 + vFact2) / 2 * (X3 - vTopLeft) + (vTopRight - X3) * vFact2) * Gamma_e;
                }
                else
                {
                    ret += (vFact1 + vFact2) / 2 * (vTopRight - vTopLeft) * Gamma_e;
                }
            } // End if Wall Slope

            // Dead load counts only when the strip starts before vTopLeft and ends after
            // vTopRight; a partial overlap adds nothing.
            if (WallStructureRef.GeoPts.DLOffset.X < vTopLeft && WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > vTopRight)
            {
                ret += (vTopRight - vTopLeft) * WallStructureRef.Geometry.DeadLoad;
            }

            return ret;
        } // End GetConfinement

        // -----------------------------------------------------------
        public override void CalcPullout(WallStructure wallStructure)
        {
            //modifies pullout and cis sis actually 2.0 LRFD here
            double vLongest = 0;

            // A zero rho for the active case, FRho_S when seismic and FRho otherwise, shows an
            // error and returns before any layer is changed.
            if (wallStructure.Seismic.SeismicOn)
            {
                if (wallStructure.InternalEP.FRho_S == 0)
                {
                    MessageBox.Show("Internal rho is zero", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                if (wallStructure.InternalEP.FRho == 0)
                {
                    MessageBox.Show("Internal rho is zero", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                } // End if Open InterRho=0
            } // End if Seismic
            // Intermediate layers skip all length and pullout work but still get the negative
            // clamps at the end of each pass.
            for (int i = 0; i < wallStructure.Reinforcing.Count; i++)
            {
                if (!wallStructure.Reinforcing[i].Intermediate)
                {
                    //same as version2.0
                    if (wallStructure.CalcMode == TCalcMode.cmNewCalc &&
                         wallStructure.Geometry.Batter + wallStructure.Geometry.Tilt < Util.Radians(20))
                    {
                        // Le ends up as GetPastFp(i) in both branches; this branch calls
                        // SetGridPastFp(i) first.
                        wallStructure.Reinforcing[i].Le = SetGridPastFp(i);
                        wallStructure.Reinforcing[i].Le = GetPastFp(i);
                    }
                    else
                    {
                        wallStructure.Reinforcing[i].Le = GetPastFp(i);
                    }// End if CalcMode==cmNewCalc

                    // A negative Le is floored at 0, so the overburden term in GetConfinement,
                    // which scales with Le, is never negative.
                    if (wallStructure.Reinforcing[i].Le < 0)
                    {
                        wallStructure.Reinforcing[i].Le = 0;
                    } // end if <0

                    // vLongest keeps the longest Lngth seen so far in this run, and layer i is
                    // given that length.
                    if (wallStructure.CalcMode == TCalcMode.cmNewCalc && GlobalVar.Preferences.MakeGridsEqualLength)
                    {
                        foreach (Reinforcing rein in wallStructure.Reinforcing)
                        {
                            if (rein.Lngth > vLongest)
                            {
                                vLongest = rein.Lngth;
                            }
                            wallStructure.Reinforcing[i].Lngth = vLongest;
                        }// End for each
                    } // End if CalcMode==cmNewCalc

                    double vConfinement = GetConfinement(i);

                    //modified key as 2.0_LRFD
                    if (!wallStructure.Seismic.SeismicOn)   //modified as 2.0_LRFD
                    {
                        // Pullout = 2·confinement·tan(Phi)·Ci. For example, 108, Phi = 30° (tan ≈
                        // 0.577) and Ci = 0.8 give about 99.8.
                        wallStructure.Reinforcing[i].Pullout = 2 * vConfinement * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                        // ' eqtn 7-3.8
                    }
                    else
                    {  //modified as 2.0_LRFD
                        // With seismic on, only SPullout is written here; Pullout is written later
                        // by the loop or the else branch below.
                        wallStructure.Reinforcing[i].SPullout = 2 * vConfinement * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                    } // End if Seismic
                    //patch, just in case  //SAME as version2.0
                    if (wallStructure.Reinforcing[i].Tmax <= 0)
                    {
                        // A Tmax of zero or less is replaced by 1.
                        wallStructure.Reinforcing[i].Tmax = 1;
                    } // End if Tmax<=0
                    // 'additional check for wallstructure.Grids(CurrentGridIndex).Lngth<design length
                    // ' move here for prestability at outset
                    if (wallStructure.CalcMode == TCalcMode.cmNewCalc && wallStructure.Geometry.FixedLen == 0)
                    {
                        // The layer is lengthened until the pullout to earth tension ratio reaches
                        // the pullout factor of safety, or until pullout reaches Ltds. With water,
                        // Tmax_Paw1 and Tmax_Paw3 carry the earth tension in place of Tmax_Pa.
                        while ((wallStructure.Reinforcing[i].Pullout / (CheckForWaterAboveBase(wallStructure) ? wallStructure.Reinforcing[i].Tmax_Paw1 + wallStructure.Reinforcing[i].Tmax_Paw3 : wallStructure.Reinforcing[i].Tmax_Pa) < wallStructure.IFoS.Pullout) && (wallStructure.Reinforcing[i].Pullout < wallStructure.Reinforcing[i].Ltds))
                        {
                            //lengthen and recompute until above allow
                            wallStructure.Reinforcing[i].Lngth += wallStructure.Geometry.Increment;
                            //   'here is a problem due to the getpastfp method because nearly vertical slope angle changes directions and
                            //   'this causes massive problesms with extreme pullouts
                            wallStructure.Reinforcing[i].Le = GetPastFp(i);
                            // Le and confinement are recomputed after each increment, so pullout
                            // grows with the new length.
                            vConfinement = GetConfinement(i);

                            wallStructure.Reinforcing[i].Pullout = 2 * vConfinement * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                            // ' eqtn 7.3.8

                            if (i == wallStructure.Reinforcing.Count - 1)
                            {
                                // Only the last layer's lengthening updates FreinLength during the
                                // loop.
                                WallStructureRef.ResultData.FreinLength = wallStructure.Reinforcing[i].Lngth;
                            }
                            // Beyond 4 × Ht the lengthening stops with a notice; the later
                            // layers, FreinLength and Alpha scaling still follow.
                            if (wallStructure.Reinforcing[i].Lngth > 4 * wallStructure.Geometry.Ht)
                            {
                                MessageBox.Show("Geogrid lengths > 4x wall height, design manually.");
                                break;
                            }
                            // With equal-length grids, every layer is set to this layer's new
                            // length, and vLongest follows it so the final FreinLength matches.
                            if (wallStructure.CalcMode == TCalcMode.cmNewCalc && GlobalVar.Preferences.MakeGridsEqualLength)
                            {
                                foreach (Reinforcing rein in wallStructure.Reinforcing)
                                {
                                    rein.Lngth = wallStructure.Reinforcing[i].Lngth;
                                }// End for
                                vLongest = wallStructure.Reinforcing[i].Lngth;
                            }// End if CalcMode==cmNewCalc
                        } // End While
                    }
                    else
                    {
                        // Fixed-length designs or other modes compute pullout once, without
                        // lengthening.
                        wallStructure.Reinforcing[i].Pullout = 2 * vConfinement * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                        // eqtn 7.3.8
                    }

                    if (wallStructure.Seismic.SeismicOn)
                    {
                        // SPullout is recomputed from the final confinement, so it reflects any
                        // lengthening above.
                        wallStructure.Reinforcing[i].SPullout = 2 * vConfinement * Math.Tan(wallStructure.InternalSoil.Phi) * wallStructure.Reinforcing[i].Ci;
                        // ' eqtn 7.3.8b
                    }
                    // NormalPullout keeps the confinement itself, before the tan(Phi)·Ci factor
                    // and before the Alpha scaling below.
                    wallStructure.Reinforcing[i].NormalPullout = vConfinement;
                } // End If Intermediate reinf

                // Negative pullouts are floored at 0 for every layer, intermediate ones included.
                if (wallStructure.Reinforcing[i].Pullout < 0)
                {
                    wallStructure.Reinforcing[i].Pullout = 0;
                }
                if (wallStructure.Reinforcing[i].SPullout < 0)
                {
                    wallStructure.Reinforcing[i].SPullout = 0;
                }
            }// End for

            if (wallStructure.CalcMode == TCalcMode.cmNewCalc && GlobalVar.Preferences.MakeGridsEqualLength)
            {
                // With equal-length grids, FreinLength is the longest length, after lengthening.
                wallStructure.ResultData.FreinLength = vLongest;
            }
            else
            {
                // Otherwise FreinLength is the last layer's length.
                wallStructure.ResultData.FreinLength = wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].Lngth;// 'extra last itration
            }

            // No rho factor
            foreach (Reinforcing rein in wallStructure.Reinforcing)
            {
                // Alpha scales pullout only after all layers are done, so the lengthening loop
                // above compared unscaled pullout. For example, Alpha = 0.8 turns 99.8 into about
                // 79.8.
                rein.Pullout *= rein.Alpha;
                if (wallStructure.Seismic.SeismicOn)
                {
                    rein.SPullout *= rein.Alpha;
                }
            }
        } // End CalcPullout

        // ==========================================================
        public override bool CalcSlidingRein()
        {
            // similar to 1.16, redo sliding for pasdynam par of seismic
            bool CalcSlidingRein = base.CalcSlidingRein();

            // The base class result is taken first and decides, together with the seismic flag,
            // what this method returns.
            double vShearStrength = 0;
            double vNormalForce = 0;
            double vMinOFoS;

            if (WallStructureRef.Seismic.SeismicOn)
            {
                // Layers are walked from the last index down to the first.
                for (int i = WallStructureRef.Reinforcing.Count - 1; i >= 0; i--)
                {
                    // CalcReactions runs with the layer's elevation and length before GetNormal(i)
                    // and the ExternalEP forces are read for that layer.
                    CalcReactions(WallStructureRef.Reinforcing[i].ReinOrigin.Y, WallStructureRef.Reinforcing[i].Lngth);
                    double Normal = GetNormal(i);
                    // Resistance is Normal·tan(Phi)·Cd, plus GetShear(i) unless face shear is
                    // excluded in preferences.
                    vShearStrength = Normal * Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[i].Cd;
                    if (!GlobalVar.Preferences.ExcludeFaceShear)
                    {
                        vShearStrength += GetShear(i);
                    }

                    // Each external force is reduced to its horizontal part by cos(ResultAngle).
                    double Pa = WallStructureRef.ExternalEP.FPa * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double Pae = WallStructureRef.ExternalEP.FPae * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double PaS = WallStructureRef.ExternalEP.FPqLL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double PaSD = WallStructureRef.ExternalEP.FPqDL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double PaC = WallStructureRef.ExternalEP.FPaC * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    
                    // Only half of Pae counts, and PaC is subtracted. For example, Pa = 40, Pae =
                    // 20, PaS = 5, PaSD = 5 and PaC = 10 give 60.
                    vNormalForce = Pa + Pae / 2 + PaS + PaSD - PaC;

                    // Lengthening happens only in new-calculation mode and when the driving force
                    // is positive; it continues until resistance at least equals it.
                    if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc && vNormalForce > 0)
                    {
                        while (vShearStrength / vNormalForce < 1)
                        {
                            WallStructureRef.Reinforcing[i].Lngth += WallStructureRef.Geometry.Increment;
                            // LengthenReinforcing is called with the same increment after Lngth is
                            // raised.
                            LengthenReinforcing(i, WallStructureRef.Geometry.Increment);
                            // If FreinLength passes 4·Ht, a message is shown and the method
                            // returns false at once, leaving the remaining layers unchecked.
                            if (WallStructureRef.ResultData.FreinLength > 4 * WallStructureRef.Geometry.Ht)
                            {
                                MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                                return false;
                            }
                            // Inside the loop, reactions are recomputed from elevation 0 with
                            // FreinLength, not with this layer's own values as before the loop.
                            CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                            Normal = GetNormal(i);
                            // Resistance splits into a fraction Rc using Cd and the rest using
                            // plain soil friction. For example, Rc = 0.8, Normal = 100, tan(Phi) =
                            // 0.577 and Cd = 0.9 give 41.5 + 11.5 ≈ 53.1.
                            vShearStrength = WallStructureRef.Geometry.Rc * Normal * Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[i].Cd; // confinement fr base l
                            vShearStrength += (1 - WallStructureRef.Geometry.Rc) * Normal * Math.Tan(WallStructureRef.InternalSoil.Phi);                                   // friction fr base l
                            if (!GlobalVar.Preferences.ExcludeFaceShear)
                            {
                                vShearStrength += GetShear(i);
                            }

                            Pa = WallStructureRef.ExternalEP.FPa * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                            Pae = WallStructureRef.ExternalEP.FPae * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                            PaS = WallStructureRef.ExternalEP.FPqLL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                            PaSD = WallStructureRef.ExternalEP.FPqDL * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                            PaC = WallStructureRef.ExternalEP.FPaC * Math.Cos(WallStructureRef.ExternalEP.ResultAngle);

                            vNormalForce = Pa + Pae / 2 + PaS + PaSD - PaC;
                        } // End While Lngth-Increment
                    } // End if CalcMode==cmNewCalc
                    // The ratio of resistance to driving force is stored as the layer's seismic
                    // sliding factor.
                    WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein = vShearStrength / vNormalForce;
                } // End for each reinforcing
            } // End if Seismic.On

            // now update overallfos to reflect sliding reinforcing factors
            vMinOFoS = 1000;
            
            // vMinOFoS starts at 1000 and takes the smallest layer factor. This applies only when
            // the base check passed and seismic is on.
            if (CalcSlidingRein && WallStructureRef.Seismic.SeismicOn)
            {
                foreach (Reinforcing rein in WallStructureRef.Reinforcing)
                {
                    if (rein.SeisOFoS.SlidingRein < vMinOFoS)
                    {
                        vMinOFoS = rein.SeisOFoS.SlidingRein;
                    }
                }
                // In a seismic run the static result is replaced by whether every layer's seismic
                // sliding factor is at least 1.
                return vMinOFoS >= 1;
            } // End if rein special check
            // Without seismic, or when the base check failed, the base result is returned
            // unchanged.
            return CalcSlidingRein;
        } // End CalcSlidingRein Function

    } // End Class
} // End namespace
