/*
 * Runs a stiffness-based internal design of a reinforced segmental wall on top of the AASHTO LRFD
 * 2020 design class it derives from. Layout builds the block rows and tries a gravity design
 * first. It then calls Calculate in new-calculation mode and again in re-calculation mode, and
 * folds per-layer sliding, pullout and connection ratios into the section's factors of safety.
 * Calculate fixes the maximum grid spacing, picks one grid per type, lays out the layers and fills
 * the internal earth-pressure object (cast to EarthPressureSStiffness) with stiffness factors,
 * then computes Dtmax and Tmax per layer and the external checks. TestLayer re-checks the layer at
 * Idx against its connection and long-term strength, shrinking spacing or swapping grids until it
 * passes. Seismic.SeismicOn is switched off around steps that must run as the static case, then
 * restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CydaZo;
using CydaZo.DESIGN.REINFORCED_DESIGN.AASHTO_LRFD;
using CydaZo.Routines;

namespace CydaZo.DESIGN.REINFORCED_DESIGN.AASHTO_LRFD
{
    /// <summary>
    /// Overrides the base design's layer test, earth forces, grid pressures, seismic tension,
    /// initialisation, calculation and layout. It adds the stiffness factors (global and local
    /// stiffness, facing stiffness, facing batter, cohesion) that scale each layer's Tmax.
    /// </summary>
    public class ReinforcedDesignSimplifiedStiffness : ReinDesignAASHTOLRFD2020
    {
        public ReinforcedDesignSimplifiedStiffness(Section section) : base(section)
        {
            // The assignment runs after base(section), so this is the design method the section
            // holds once construction finishes.
            section.DesignMethod = TDesignMethod.AASHTO_2020_STIFFNESS;
        }

        /// <summary>
        /// Returns true when the layer at Idx is accepted. In re-calculation mode that happens
        /// after a single pass; in new-calculation mode it happens once TensionOk passes or the
        /// spacing can shrink no further. Returns false when Abort is set, a grid record is missing
        /// or no stronger grid exists. Each pass recomputes the layer's vertical section, factored
        /// tension, facing weight above the layer and connection strength from scratch, so a
        /// `continue` after changing LayerSpacing or the grid re-evaluates everything.
        /// </summary>
        public override bool TestLayer()
        {

            while (!Abort)
            {
                SetVerticalSection();
                SetVerticalSectionIntermediate();
                 
               
                double PstemBase = 0;
                // The three-argument override below fills the layer's Tmax_* components with load
                // factors already applied, and sets Tmax and Tmax_po as their sums.
                CalcGridPressure(this.WallStructureRef.Reinforcing[Idx].VertCenter, this.WallStructureRef.Seismic.SeismicOn, this.WallStructureRef.Reinforcing[Idx]);
                this.WallStructureRef.Reinforcing[Idx].Tmax += PstemBase;
                this.WallStructureRef.Reinforcing[Idx].Srt_po += PstemBase;
                

                // With the base-friction preference, only a layer whose origin sits below 0.1 (the
                // bottom layer) is relieved by the base shear. The shear is subtracted from Tmax
                // and from the static seismic parts Srs_tn, Srs_po and Srs_cn, and each result is
                // clamped at zero. Example: Tmax 5 and base shear 7 give -2, which is stored as 0.
                if (GlobalVar.Preferences.BaseFriction)
                {
                    if (this.WallStructureRef.Reinforcing[Idx].ReinOrigin.Y < 0.1)
                    {
                        this.WallStructureRef.Reinforcing[Idx].Tmax = this.WallStructureRef.Reinforcing[Idx].Tmax - this.GetBaseShear();
                        if (this.WallStructureRef.Reinforcing[Idx].Tmax < 0)
                        {
                            this.WallStructureRef.Reinforcing[Idx].Tmax = 0;
                        }
                        this.WallStructureRef.Reinforcing[Idx].Srs_tn = this.WallStructureRef.Reinforcing[Idx].Srs_tn - this.GetBaseShear();

                        if (this.WallStructureRef.Reinforcing[Idx].Srs_tn < 0)
                        {
                            this.WallStructureRef.Reinforcing[Idx].Srs_tn = 0;
                        }
                        this.WallStructureRef.Reinforcing[Idx].Srs_po = this.WallStructureRef.Reinforcing[Idx].Srs_po - this.GetBaseShear();

                        if (this.WallStructureRef.Reinforcing[Idx].Srs_po < 0)
                        {
                            this.WallStructureRef.Reinforcing[Idx].Srs_po = 0;
                        }
                        this.WallStructureRef.Reinforcing[Idx].Srs_cn = this.WallStructureRef.Reinforcing[Idx].Srs_cn - this.GetBaseShear();

                        if (this.WallStructureRef.Reinforcing[Idx].Srs_cn < 0)
                        {
                            this.WallStructureRef.Reinforcing[Idx].Srs_cn = 0;
                        }
                    }
                }
                // Adjust the tension for the load case.
                
                this.WallStructureRef.Reinforcing[Idx].Tmax = this.WallStructureRef.Reinforcing[Idx].Tmax * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);
                // Each component gets the same VertSection/Rc ratio that Tmax received just above,
                // so the parts stay in proportion to the total. For example, VertSection 0.6 with
                // Rc 1.0 cuts every component to 60 percent. An Rc of zero would turn every value
                // infinite.
                this.WallStructureRef.Reinforcing[Idx].Tmax_po = this.WallStructureRef.Reinforcing[Idx].Tmax_po * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);

                this.WallStructureRef.Reinforcing[Idx].Tmax_Pa = this.WallStructureRef.Reinforcing[Idx].Tmax_Pa * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);
                this.WallStructureRef.Reinforcing[Idx].Tmax_Paw1 = this.WallStructureRef.Reinforcing[Idx].Tmax_Paw1 * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);
                this.WallStructureRef.Reinforcing[Idx].Tmax_Paw2 = this.WallStructureRef.Reinforcing[Idx].Tmax_Paw2 * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);
                this.WallStructureRef.Reinforcing[Idx].Tmax_Paw3 = this.WallStructureRef.Reinforcing[Idx].Tmax_Paw3 * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);

                this.WallStructureRef.Reinforcing[Idx].Tmax_Pqll = this.WallStructureRef.Reinforcing[Idx].Tmax_Pqll * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);
                this.WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 = this.WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);
                this.WallStructureRef.Reinforcing[Idx].Tmax_Pqdl = this.WallStructureRef.Reinforcing[Idx].Tmax_Pqdl * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);
                this.WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl = this.WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl * (this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc);

                // CalcSeismicTension recomputes the dynamic and static seismic tensions for every
                // layer, not only Idx. The layer at Idx then has its Srs_po scaled twice: first by
                // RF_d·RF_id·RFcr/RfPo[1], then by VertSection/Rc.
                if (this.WallStructureRef.Seismic.SeismicOn)
                {
                    CalcSeismicTension();
                    this.WallStructureRef.Reinforcing[Idx].Srs_po = this.WallStructureRef.Reinforcing[Idx].Srs_po * this.WallStructureRef.Reinforcing[Idx].RF_d * this.WallStructureRef.Reinforcing[Idx].RF_id * this.WallStructureRef.Reinforcing[Idx].RFcr / this.WallStructureRef.Factors.RfPo[1];
                    this.WallStructureRef.Reinforcing[Idx].Srs_po = this.WallStructureRef.Reinforcing[Idx].Srs_po * this.WallStructureRef.Reinforcing[Idx].VertSection / this.WallStructureRef.Reinforcing[Idx].Rc;
                }

                double Rho = this.WallStructureRef.InternalEP.FRho;
                double Ka = this.WallStructureRef.InternalEP.FKa;
                // Copies the internal Ka onto the layer and stores Pa scaled by this layer's
                // VertSection, so each layer carries its own share of the active force.
                this.WallStructureRef.Reinforcing[Idx].Ka = this.WallStructureRef.InternalEP.FKa;
                this.WallStructureRef.Reinforcing[Idx].Pa = this.WallStructureRef.InternalEP.FPa * this.WallStructureRef.Reinforcing[Idx].VertSection;
                
                double HeightMass = 0;
                double MassWt = 0;
                double MassWtG = 0;
                MassWt = 0;
                // Sums the facing weight from the rows down to the layer depth. The loop stops at
                // the first row whose depth below the top exceeds LayerDepth, so the sum only
                // covers rows above the layer when WallRows is ordered by increasing depth. Depth
                // and LayerDepth are both rounded to two decimals, so 1.2000001 and 1.2 count as
                // equal and that row is included.
                foreach (Row z in WallStructureRef.WallRows)
                {
                    double elevation;
                    elevation = Math.Round(this.WallStructureRef.Geometry.Ht - z.Blocks[0].BlockOrigin.Y, 2);
                    if (elevation > Math.Round(LayerDepth, 2))
                    {
                        break;
                    }
                    // With water present, buoyant unit weights from Routines replace the dry
                    // densities. Rows designed by unit mass add concrete volume and granular fill
                    // separately; other rows contribute Height_M·Length times one unit weight and
                    // add nothing to MassWtG.
                    if (this.WallStructureRef.Geometry.Water)
                    {
                        if (z.DesignedByUnitMass)
                        {
                            MassWt +=
                                z.Concrete_Vol * Routines.Routines.GetBlockBouyantWeight(this.WallStructureRef, z);
                            MassWtG += z.Granular_V * Routines.Routines.GetGravelBouyantWeight(this.WallStructureRef, z);
                        }
                        else
                        {
                            MassWt += z.Height_M * z.Length * Routines.Routines.GetBlockBouyantWeight(this.WallStructureRef, z);
                        }
                    }
                    else
                    {
                        if (z.DesignedByUnitMass)
                        {
                            MassWt += z.Concrete_Vol * z.Concrete_Density;
                            MassWtG += z.Granular_V * z.Granular_M;
                        }
                        else
                        {
                            MassWt += z.Height_M * z.Length * z.Density_M;
                        }
                    }
                }

                // HeightMass (concrete plus granular fill above the layer) is the normal load
                // passed to GetConnection and stored as the layer's Normal.
                HeightMass = MassWt + MassWtG;
                
                // A missing connection record stops the layout: Abort is set, so callers see the
                // layer rejected, and GetConnection and CalcSeismicTension, which read ConnRec,
                // are never reached.
                if (this.WallStructureRef.Reinforcing[Idx].ConnRec == null)
                {
                    MessageBox.Show("Grid record not found, terminating layout", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Abort = true;
                    return false;
                }


                if (this.WallStructureRef.Reinforcing[Idx].ConnRec == null)
                {
                    MessageBox.Show("Connection record not found, terminating layout");
                    Abort = true;
                    return false;
                }

                // The connection capacity depends on the facing weight above the layer, so deeper
                // layers with more rows above them can get a different Conn. It is then multiplied
                // by RfTen[0].
                this.WallStructureRef.Reinforcing[Idx].Conn = GetConnection(HeightMass);

                // Normal Connection
                this.WallStructureRef.Reinforcing[Idx].Normal = HeightMass;
                this.WallStructureRef.Reinforcing[Idx].Conn *= this.WallStructureRef.Factors.RfTen[0];

                // Ltds is the ultimate strength divided by the product of the three reduction
                // factors. Example: Tult_M 50 with RFcr 1.6, RF_d 1.1 and RF_id 1.2 gives a
                // product of 2.112, so Ltds is about 23.67. TAllow then applies RfTen[0].
                this.WallStructureRef.Reinforcing[Idx].Ltds = this.WallStructureRef.Reinforcing[Idx].Tult_M / (this.WallStructureRef.Reinforcing[Idx].RFcr * this.WallStructureRef.Reinforcing[Idx].RF_d * this.WallStructureRef.Reinforcing[Idx].RF_id);
                this.WallStructureRef.Reinforcing[Idx].TAllow = this.WallStructureRef.Reinforcing[Idx].Ltds * this.WallStructureRef.Factors.RfTen[0];

                if (this.WallStructureRef.Seismic.SeismicOn)
                {
                    // Multiplying Ltds by RFcr cancels the creep factor, so the seismic allowable
                    // equals Tult_M/(RF_d·RF_id)·RfTen[1].
                    this.WallStructureRef.Reinforcing[Idx].STAllow = this.WallStructureRef.Reinforcing[Idx].Ltds * this.WallStructureRef.Reinforcing[Idx].RFcr * this.WallStructureRef.Factors.RfTen[1];
                }

                // Both guards stop the design with an exception instead of returning false. A zero
                // reduction-factor product makes Tult_M divided by zero positive infinity, which
                // trips the second check.
                if (this.WallStructureRef.Reinforcing[Idx].TAllow <= 0)
                {
                    throw new Exception("error: Ta = 0");
                }

                if (this.WallStructureRef.Reinforcing[Idx].TAllow > Math.Pow(10, 10))
                {
                    throw new Exception("error: Ta is infinite");
                }

                Ta = this.WallStructureRef.Reinforcing[Idx].TAllow;
                
                Design = Ta < this.WallStructureRef.Reinforcing[Idx].Conn ? Ta : this.WallStructureRef.Reinforcing[Idx].Conn; // use minimum of long term design strength or normal connection strength.

                // TsDesign takes the smaller of two values: Ta rescaled by the static-to-seismic
                // uncertainty ratio, and Conn rescaled by the static-to-seismic peak-connection
                // ratio. Example: Ta 20 with uncertainties 1.5 and 1.2 gives 25; Conn 22 with
                // ConnPeak 1.5 and 1.2 gives 27.5, so TsDesign is 25.
                if (Ta * this.WallStructureRef.IFoS.Uncertainty / this.WallStructureRef.seisIFoS.Uncertainty < this.WallStructureRef.Reinforcing[Idx].Conn * this.WallStructureRef.IFoS.ConnPeak / this.WallStructureRef.seisIFoS.ConnPeak)
                {
                    TsDesign = Ta * this.WallStructureRef.IFoS.Uncertainty / this.WallStructureRef.seisIFoS.Uncertainty;
                }
                else
                {
                    TsDesign = this.WallStructureRef.Reinforcing[Idx].Conn * this.WallStructureRef.IFoS.ConnPeak / this.WallStructureRef.seisIFoS.ConnPeak;
                }

                // Only a new calculation may change spacing or grid type; in re-calculation mode
                // the layer is accepted as it stands after one pass.
                if (this.WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
                {
                    // The candidate replacement is built before the tension test as a new
                    // Reinforcing from the grid GetNextGrid returns, so the stored layer itself is
                    // not modified when it is swapped in.
                    Reinforcing nextGrid = GetNextGrid(this.WallStructureRef.Reinforcing[Idx]);
                    Reinforcing geogridNext = nextGrid == null ? null : new Reinforcing(nextGrid);

                    if (TensionOk(this.WallStructureRef.Reinforcing[Idx].Tmax))
                    {
                        return true;
                    }
                    else
                    {
                        if (this.WallStructureRef.Reinforcing[Idx].Reintype == TReinTypes.rfprimary)
                        {
                            // With fixed spacing, a primary layer is accepted even when TensionOk
                            // failed, because spacing is the only thing this branch may change.
                            if (GlobalVar.Preferences.FixedReinforcingSpacing) return true; // Vertical Spacing is fixed
                            // Spacing steps down by one block height and the loop retries.
                            // Example: 3·BlockHt drops to 2·BlockHt and the layer is retested. At
                            // BlockHt the subtraction gives 0, which is below BlockHt, so spacing
                            // is reset to one block height and the layer is accepted.
                            LayerSpacing = LayerSpacing - BlockHt;
                            if (LayerSpacing >= BlockHt)
                            {
                                continue;
                            }
                            else
                            {
                                LayerSpacing = BlockHt;
                                return true;
                            }
                        }
                        else
                        {
                            // A non-primary layer is not respaced. The next grid takes over the
                            // failing layer's origin and length and replaces it in Reinforcing,
                            // and the loop tests the new grid.
                            if (geogridNext != null)
                            {
                                geogridNext.ReinOrigin = this.WallStructureRef.Reinforcing[Idx].ReinOrigin;
                                geogridNext.Lngth = this.WallStructureRef.Reinforcing[Idx].Lngth;
                                this.WallStructureRef.Reinforcing[Idx] = geogridNext;
                            }
                            else 
                            {
                                MessageBox.Show("no stronger grid available");
                                return false;
                            }
                        }
                    }
                }
                else return true;
            }
            // Reached only when Abort is true at the loop check, either before the first pass or
            // after a pass that ended in `continue`.
            return false;
        }

        

#region Compound Equations
        /// <summary>
        /// Sets DesignHt to Ht minus localHt and loads both earth-pressure objects from their soils
        /// before calling CalcEarthPressure. When DesignHt is within 0.1 of the full height, the
        /// failure-plane lines are also computed, so this call must precede any use of FPLinesInt
        /// or FPLinesExt.
        /// </summary>
        public override void CalcEarthForces(double localHt) // Chapter 3.11.5.6
        {
            this.WallStructureRef.Geometry.DesignHt = this.WallStructureRef.Geometry.Ht - localHt;

            this.WallStructureRef.ExternalEP.FPhi = this.WallStructureRef.ExternalSoil.Phi;
            this.WallStructureRef.ExternalEP.FCoh = this.WallStructureRef.ExternalSoil.Coh;
            this.WallStructureRef.ExternalEP.FGamma = this.WallStructureRef.ExternalSoil.Gamma;

            this.WallStructureRef.InternalEP.FPhi = this.WallStructureRef.InternalSoil.Phi;
            this.WallStructureRef.InternalEP.FCoh = this.WallStructureRef.InternalSoil.Coh;
            this.WallStructureRef.InternalEP.FGamma = this.WallStructureRef.InternalSoil.Gamma;

            this.WallStructureRef.ExternalEP.FSlopeAngle = this.WallStructureRef.Geometry.SlopeAngle;

            if (this.WallStructureRef.Geometry.SlopeAngle == 0)
            {
                this.WallStructureRef.InternalEP.FDelta = 0;
                this.WallStructureRef.ExternalEP.FDelta = 0;
                this.WallStructureRef.InternalEP.FSlopeAngle = 0;
                this.WallStructureRef.ExternalEP.FSlopeAngle = 0;
            }
            else
            {
                // In both branches the internal slope angle and wall friction end up zero, because
                // FDelta is copied from an FSlopeAngle that was just set to 0.
                this.WallStructureRef.InternalEP.FSlopeAngle = 0;
                this.WallStructureRef.InternalEP.FDelta = this.WallStructureRef.InternalEP.FSlopeAngle;
                // When SlopeOff.X is below 2·CalcSlopeInt.Y, the external slope angle is the
                // arctangent of (SlopeOff.Y − CalcSlopeInt.Y) over (2·CalcSlopeInt.Y −
                // CalcSlopeInt.X). Otherwise the geometry's own slope angle is used. Either way
                // the external FDelta follows that angle.
                if (this.WallStructureRef.GeoPts.SlopeOff.X < 2.0 * this.WallStructureRef.GeoPts.CalcSlopeInt.Y)
                {
                    this.WallStructureRef.ExternalEP.FSlopeAngle =
                        Math.Atan((this.WallStructureRef.GeoPts.SlopeOff.Y - this.WallStructureRef.GeoPts.CalcSlopeInt.Y) /
                              (2.0 * this.WallStructureRef.GeoPts.CalcSlopeInt.Y - this.WallStructureRef.GeoPts.CalcSlopeInt.X));
                }
                else
                {
                    this.WallStructureRef.ExternalEP.FSlopeAngle = this.WallStructureRef.Geometry.SlopeAngle;
                }
                this.WallStructureRef.ExternalEP.FDelta = this.WallStructureRef.ExternalEP.FSlopeAngle;
            }

            // ResultAngle is FDelta minus the face angle, floored at zero. FDelta 0.3 with face
            // angle 0.1 gives 0.2; a face angle of 0.4 gives 0.
            if (this.WallStructureRef.ExternalEP.FDelta - this.WallStructureRef.ExternalEP.FFaceAngle > 0)
            {
                this.WallStructureRef.ExternalEP.ResultAngle = this.WallStructureRef.ExternalEP.FDelta - this.WallStructureRef.ExternalEP.FFaceAngle;
            }
            else
            {
                this.WallStructureRef.ExternalEP.ResultAngle = 0;
            }
                this.WallStructureRef.ExternalEP.CalcEarthPressure(this.WallStructureRef.Geometry.DesignHt);
            this.WallStructureRef.InternalEP.CalcEarthPressure(this.WallStructureRef.Geometry.DesignHt);

            // Failure planes are only located for the full-height case (localHt under 0.1). In
            // gravity mode the seismic angle FRho_S is used, and the static angle only when FRho
            // is positive. In reinforced mode the internal plane is set at π/4 plus half the
            // external soil's Phi, so 30 degrees (0.5236 rad) gives 60 degrees.
            if (Math.Abs(this.WallStructureRef.Geometry.DesignHt - this.WallStructureRef.Geometry.Ht) < 0.1)
            {
                if (GlobalVar.Gravity)
                {
                    if (this.WallStructureRef.Seismic.SeismicOn)
                    {
                        this.WallStructureRef.GeoPts.FPLinesExt = this.WallStructureRef.ExternalEP.FindSlopeIntercept(this.WallStructureRef, this.WallStructureRef.ExternalEP.FRho_S, false);
                    }
                    else if (this.WallStructureRef.ExternalEP.FRho > 0)
                    {
                        this.WallStructureRef.GeoPts.FPLinesExt = this.WallStructureRef.ExternalEP.FindSlopeIntercept(this.WallStructureRef, this.WallStructureRef.ExternalEP.FRho, false);
                    }
                }
                else
                {
                    this.WallStructureRef.GeoPts.FPLinesInt = this.WallStructureRef.InternalEP.FindSlopeIntercept(this.WallStructureRef, Math.PI / 4 + this.WallStructureRef.ExternalSoil.Phi / 2, true);
                    this.WallStructureRef.GeoPts.FPLinesExt = this.WallStructureRef.ExternalEP.FindSlopeIntercept(this.WallStructureRef, this.WallStructureRef.ExternalEP.FRho, false);
                }
            }
        }
        #endregion Compound Equations End
        #region GRID CALCULATIONS

        /// <summary>
        /// Returns the factored lateral pressure at one height. The parts are: the soil stem load;
        /// the portion of each strip load (live, second live, dead, uniform) that falls inside the
        /// internal wedge; and, for sloped backfill, the slope surcharge DLB. Index 0 of each
        /// load-factor array is the static case and index 2 the seismic case. CalcReactions runs
        /// first, and height is converted through GetDepth before any use.
        /// </summary>
        public override double CalcGridPressure(double height, bool seismic) // see AASHTO 11.10.6.1.2 - 3detail AASHTO 2014
        {
            double Length = 0;
            double StemLoad = 0;
            double DLA = 0;
            double DLB = 0;
            double LLA = 0;
            double LL1A = 0;
            double SurchargeA = 0;
            double SurchargeB = 0;
            double IR_Depth;
            double PL_t;
            CalcReactions(height, this.WallStructureRef.ResultData.FreinLength);
            height = GetDepth(height);
            double DeadFront = this.WallStructureRef.Geometry.DeadLoad;
            DLB = 0;
            double PL_LiveUnf = this.WallStructureRef.Geometry.LiveLoad;
            double PL_LiveUnf2 = this.WallStructureRef.Geometry.LiveLoad2;
            SurchargeA = this.WallStructureRef.Geometry.UniformLoad;


            // IR_Depth is the wedge width at this depth: tan(π/2 − FRho)·height plus the block
            // depth and the batter offset of the part above DesignHt. Example: FRho of 60 degrees
            // gives tan 30° ≈ 0.577, so a depth of 3 contributes about 1.73 before the other two
            // terms.
            IR_Depth = Math.Tan(Math.PI / 2 - this.WallStructureRef.InternalEP.FRho) * height +
                       Routines.Routines.GetBlockDepth() + (this.WallStructureRef.Geometry.Ht - this.WallStructureRef.Geometry.DesignHt) * Math.Tan(this.WallStructureRef.Geometry.Batter);
            // The soil term is depth·γ·Ka, for example 3 × 19 × 0.3 = 17.1.
            StemLoad = height * this.WallStructureRef.InternalSoil.Gamma * this.WallStructureRef.InternalEP.FKa;


            if (this.WallStructureRef.Geometry.SlopeAngle == 0)
            {
                // Each strip's start is measured from GradeTop and floored at zero. A strip that
                // starts inside the wedge is scaled by the wedge fraction it covers. With
                // GradeTop.X 0, IR_Depth 4, offset 1 and width 2, the strip ends at 3 < 4, so the
                // factor is (3 − 1)/4 = 0.5. With width 5 it runs past the wedge, so the factor is
                // (4 − 1)/4 = 0.75.
                Length = this.WallStructureRef.GeoPts.LLOffset.X - this.WallStructureRef.GeoPts.GradeTop.X;
                if (Length <= 0)
                {
                    Length = 0;
                }

                if (this.WallStructureRef.GeoPts.LLOffset.X < IR_Depth)
                {
                    if (this.WallStructureRef.GeoPts.LLOffset.X + this.WallStructureRef.Geometry.LiveWidth > IR_Depth)
                    {
                        LLA = PL_LiveUnf * (IR_Depth - Length) / IR_Depth *
                              this.WallStructureRef.InternalEP.FKa;
                    }
                    else
                    {
                        LLA = PL_LiveUnf * (this.WallStructureRef.GeoPts.LLOffset.X + this.WallStructureRef.Geometry.LiveWidth - Length) / IR_Depth *
                              this.WallStructureRef.InternalEP.FKa;
                    }
                }

                Length = this.WallStructureRef.GeoPts.LL2Offset.X - this.WallStructureRef.GeoPts.GradeTop.X;

                if (Length <= 0)
                {
                    Length = 0;
                }

                if (this.WallStructureRef.GeoPts.LL2Offset.X < IR_Depth)
                {
                    if (this.WallStructureRef.GeoPts.LL2Offset.X + this.WallStructureRef.Geometry.LiveLoad2Width > IR_Depth)
                    {
                        LL1A = PL_LiveUnf2 * (IR_Depth - Length) /
                               IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                    else
                    {
                        LL1A = PL_LiveUnf2 * (this.WallStructureRef.GeoPts.LL2Offset.X + this.WallStructureRef.Geometry.LiveLoad2Width - Length) /
                               IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                }

                Length = this.WallStructureRef.GeoPts.DLOffset.X - this.WallStructureRef.GeoPts.GradeTop.X;
                if (Length <= 0)
                {
                    Length = 0;
                }

                if (this.WallStructureRef.GeoPts.DLOffset.X < IR_Depth)
                {
                    if (this.WallStructureRef.GeoPts.DLOffset.X + this.WallStructureRef.Geometry.DeadWidth > IR_Depth)
                    {
                        DLA = DeadFront * (IR_Depth - Length) /
                              IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                    else
                    {
                        // A dead strip that ends inside the wedge counts only over its own
                        // width, not out to the wedge edge.
                        DLA = DeadFront * (this.WallStructureRef.GeoPts.DLOffset.X + this.WallStructureRef.Geometry.DeadWidth - Length) /
                              IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                }


                Length = this.WallStructureRef.GeoPts.UniformOffset.X - this.WallStructureRef.GeoPts.GradeTop.X;
                if (Length <= 0)
                {
                    Length = 0;
                }

                if (this.WallStructureRef.GeoPts.UniformOffset.X < IR_Depth)
                {
                    // The uniform surcharge is scaled by the share of the wedge lying beyond its
                    // start, (IR_Depth − Length)/IR_Depth, in both branches.
                    if (this.WallStructureRef.GeoPts.UniformWidth.X > IR_Depth)
                    {
                        SurchargeB = SurchargeA * (IR_Depth - Length) /
                                     IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                    else
                    {
                        SurchargeB = SurchargeA * (IR_Depth - Length) /
                                     IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                }
            }
            else
            {
                // The sloped-backfill branch repeats the live and dead strip logic but has no
                // second-live-load term, so LL1A stays zero here.
                Length = this.WallStructureRef.GeoPts.LLOffset.X - this.WallStructureRef.GeoPts.GradeTop.X;
                if (Length <= 0)
                {
                    Length = 0;
                }

                if (this.WallStructureRef.GeoPts.LLOffset.X < IR_Depth)
                {
                    if (this.WallStructureRef.GeoPts.LLOffset.X + this.WallStructureRef.Geometry.LiveWidth > IR_Depth)
                    {
                        LLA = PL_LiveUnf * (IR_Depth - Length) / IR_Depth *
                              this.WallStructureRef.InternalEP.FKa;
                    }
                    else
                    {
                        LLA = PL_LiveUnf * (this.WallStructureRef.GeoPts.LLOffset.X + this.WallStructureRef.Geometry.LiveWidth - Length) / IR_Depth *
                              this.WallStructureRef.InternalEP.FKa;
                    }
                }

                Length = this.WallStructureRef.GeoPts.DLOffset.X - this.WallStructureRef.GeoPts.GradeTop.X;
                if (Length <= 0)
                {
                    Length = 0;
                }

                if (this.WallStructureRef.GeoPts.DLOffset.X < IR_Depth)
                {
                    if (this.WallStructureRef.GeoPts.DLOffset.X + this.WallStructureRef.Geometry.DeadWidth > IR_Depth)
                    {
                        DLA = DeadFront * (IR_Depth - Length) /
                              IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                    else
                    {
                        DLA = DeadFront * (this.WallStructureRef.GeoPts.DLOffset.X + this.WallStructureRef.Geometry.DeadWidth - Length) /
                              IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                }

                Length = this.WallStructureRef.GeoPts.UniformOffset.X;
                if (Length <= 0)
                {
                    Length = 0;
                }

                if (this.WallStructureRef.GeoPts.UniformOffset.X < IR_Depth)
                {
                    if (this.WallStructureRef.GeoPts.UniformWidth.X > IR_Depth)
                    {
                        SurchargeB = SurchargeA * (IR_Depth - Length) /
                                     IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                    else
                    {
                        SurchargeB = SurchargeA * (IR_Depth - Length) /
                                     IR_Depth * this.WallStructureRef.InternalEP.FKa;
                    }
                }

                double SlopeHeight;
                // SlopeHeight is 0.7 times the wall height, plus the last row's Length when
                // O7HDepth is set. It is the horizontal reach over which the slope weight is
                // averaged.
                if (GlobalVar.Preferences.O7HDepth)
                {
                    SlopeHeight = 0.7 *
                                  this.WallStructureRef.Geometry.Ht +
                                  this.WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Length;
                }
                else
                {
                    SlopeHeight = 0.7 *
                                  this.WallStructureRef.Geometry.Ht;
                }

                // If the slope runs past SlopeHeight, DLB is a triangle: half of (SlopeHeight −
                // SlopeToe.X)·tan(slope) times γ·Ka. Otherwise the slope's triangle plus a flat
                // band, whose height is the crest rise SlopeOff.Y − GradeTop.Y and whose length is
                // SlopeHeight less Util.ft_mt(1.0) and SlopeLength, is averaged over SlopeHeight −
                // SlopeToe.X.
                if (this.WallStructureRef.Geometry.SlopeLength + this.WallStructureRef.GeoPts.SlopeToe.X >= SlopeHeight)
                {
                    DLB = +0.5 *
                          ((SlopeHeight - this.WallStructureRef.GeoPts.SlopeToe.X) *
                             Math.Tan(this.WallStructureRef.Geometry.SlopeAngle)) *
                          this.WallStructureRef.ExternalSoil.Gamma * this.WallStructureRef.InternalEP.FKa;

                }
                else
                {
                    DLB = (+0.5 *
                           this.WallStructureRef.Geometry.SlopeLength *
                           Math.Tan(this.WallStructureRef.Geometry.SlopeAngle) *
                           this.WallStructureRef.Geometry.SlopeLength +
                           (this.WallStructureRef.GeoPts.SlopeOff.Y - this.WallStructureRef.GeoPts.GradeTop.Y) *
                           (SlopeHeight - Util.ft_mt(1.0) -
                            this.WallStructureRef.Geometry.SlopeLength)) / (SlopeHeight -
                          this.WallStructureRef.GeoPts.SlopeToe.X) * this.WallStructureRef.ExternalSoil.Gamma * this.WallStructureRef.InternalEP.FKa;


                }
            }

            PL_t = 0;

            // With NhiDesign both live loads take the vertical-earth factor GdEv instead of GdLl.
            // The dead strip always takes GdEs. Static uses index 0 and seismic index 2, while
            // SurchargeB keeps GdEv[0] in both branches.
            if (!seismic)
            {
                if (GlobalVar.Preferences.NhiDesign)
                {
                    PL_t = StemLoad * this.WallStructureRef.Factors.GdEv[0] + LLA * this.WallStructureRef.Factors.GdEv[0] +
                           LL1A * this.WallStructureRef.Factors.GdEv[0] + DLA * this.WallStructureRef.Factors.GdEs[0] + DLB * this.WallStructureRef.Factors.GdEv[0] +
                           SurchargeB * this.WallStructureRef.Factors.GdEv[0];
                }
                else
                {
                    PL_t = StemLoad * this.WallStructureRef.Factors.GdEv[0] + LLA * this.WallStructureRef.Factors.GdLl[0] +
                           LL1A * this.WallStructureRef.Factors.GdLl[0] + DLA * this.WallStructureRef.Factors.GdEs[0] + DLB * this.WallStructureRef.Factors.GdEv[0] +
                           SurchargeB * this.WallStructureRef.Factors.GdEv[0];
                }

                return PL_t;
            }
            else
            {
                if (GlobalVar.Preferences.NhiDesign)
                {
                    PL_t = StemLoad * this.WallStructureRef.Factors.GdEv[2] + LLA * this.WallStructureRef.Factors.GdEv[2] +
                           LL1A * this.WallStructureRef.Factors.GdEv[2] + DLA * this.WallStructureRef.Factors.GdEs[2] + DLB * this.WallStructureRef.Factors.GdEv[2] +
                           SurchargeB * this.WallStructureRef.Factors.GdEv[0];
                }
                else
                {
                    PL_t = StemLoad * this.WallStructureRef.Factors.GdEv[2] + LLA * this.WallStructureRef.Factors.GdLl[2] +
                           LL1A * this.WallStructureRef.Factors.GdLl[2] + DLA * this.WallStructureRef.Factors.GdEs[2] + DLB * this.WallStructureRef.Factors.GdEv[2] +
                           SurchargeB * this.WallStructureRef.Factors.GdEv[0];
                }

                return PL_t;
            }
        }


        /// <summary>
        /// The base override fills the unfactored components on the given layer. Each component is
        /// then factored, and Tmax and Tmax_po are rebuilt from them. Tmax_po, used for pullout
        /// ratios in Layout, leaves out both live loads.
        /// </summary>
        public override void CalcGridPressure(double height, bool seismic, Reinforcing reinforcing) // see AASHTO 11.10.6.1.2 - 3detail AASHTO 2014
        {
            base.CalcGridPressure(height, seismic, reinforcing);
            reinforcing.Tmax_Pa = reinforcing.Tmax_Pa * this.WallStructureRef.Factors.GdEv[0];

            // Water factors apply only when the back water elevation is above zero, matching the
            // test that later picks the water sum.
            if (this.WallStructureRef.Geometry.Water)
            {
                if (this.WallStructureRef.GeoPts.W_ElevBack.Y > 0)
                {
                    reinforcing.Tmax_Paw1 = reinforcing.Tmax_Paw1 * this.WallStructureRef.Factors.GdEv[0];
                    reinforcing.Tmax_Paw2 = reinforcing.Tmax_Paw2 * this.WallStructureRef.Factors.GdEv[0];
                    reinforcing.Tmax_Paw3 = reinforcing.Tmax_Paw3 * this.WallStructureRef.Factors.GdEv[0];
                }
            }

            // Tmax_Pqdl is factored here by GdEs[0]; the live loads are factored below by GdEv or GdLl.
            reinforcing.Tmax_Pqdl = reinforcing.Tmax_Pqdl * this.WallStructureRef.Factors.GdEs[0];
            reinforcing.Tmax_PqUnformdl = reinforcing.Tmax_PqUnformdl * this.WallStructureRef.Factors.GdEv[0];

            if (GlobalVar.Preferences.NhiDesign)
            {
                reinforcing.Tmax_Pqll = reinforcing.Tmax_Pqll * this.WallStructureRef.Factors.GdEv[0];
                reinforcing.Tmax_Pqll2 = reinforcing.Tmax_Pqll2 * this.WallStructureRef.Factors.GdEv[0];
            }
            else
            {
                reinforcing.Tmax_Pqll = reinforcing.Tmax_Pqll * this.WallStructureRef.Factors.GdLl[0];
                reinforcing.Tmax_Pqll2 = reinforcing.Tmax_Pqll2 * this.WallStructureRef.Factors.GdLl[0];
            }

            // With back water, Tmax sums Tmax_Paw1 and Tmax_Paw3 in place of Tmax_Pa, and
            // Tmax_Paw2 is factored but not added. Without water, the dry Tmax_Pa carries the soil
            // part.
            if (this.WallStructureRef.Geometry.Water && this.WallStructureRef.GeoPts.W_ElevBack.Y > 0)
            {
                reinforcing.Tmax = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 +
                                   reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
                reinforcing.Tmax_po = reinforcing.Tmax_Paw1 + reinforcing.Tmax_Paw3 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
            }
            else
            {
                reinforcing.Tmax = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqll + reinforcing.Tmax_Pqll2 +
                                       reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
                reinforcing.Tmax_po = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
            }

            if (!seismic)
            {
            }
            else
            {
                // In the seismic case the live-load ultimate parts take index 2 factors. Srs_tn
                // adds them to the soil and dead parts, while Srs_po again leaves the live loads
                // out.
                if (GlobalVar.Preferences.NhiDesign)
                {
                    reinforcing.Tult_Pqll = reinforcing.Tult_Pqll * this.WallStructureRef.Factors.GdEv[2];
                    reinforcing.Tult_Pqll2 = reinforcing.Tult_Pqll2 * this.WallStructureRef.Factors.GdEv[2]; //LLB
                }
                else
                {
                    reinforcing.Tult_Pqll = reinforcing.Tult_Pqll * this.WallStructureRef.Factors.GdLl[2];
                    reinforcing.Tult_Pqll2 = reinforcing.Tult_Pqll2 * this.WallStructureRef.Factors.GdLl[2];
                }

                reinforcing.Srs_tn = reinforcing.Tmax_Pa +
                                     reinforcing.Tult_Pqll + reinforcing.Tult_Pqll2 + reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
                reinforcing.Srs_po = reinforcing.Tmax_Pa + reinforcing.Tmax_Pqdl + reinforcing.Tmax_PqUnformdl;
            }
        }
        #region seismic

        /// <summary>
        /// Recomputes seismic tensions for every layer. The dynamic force Pir + FPif + FPidl is
        /// split evenly across layers and factored by GdEv[2]; for example, 30 over 5 layers with a
        /// factor of 1.0 gives Tmd 6 each. Rupture and pullout parts (Srt_tn, Srt_po) and
        /// connection parts (Srt_cn, Srs_cn) are derived from Tmd and Tmax, and Ttotal and Tult_cn
        /// are their sums.
        /// </summary>
        public override void CalcSeismicTension() // Page 60 Eq 4.74 - 4.76 
        {
            base.CalcSeismicTension();
            double Pir = this.WallStructureRef.Seismic.FKhint * Routines.Routines.ActiveWedge(this.WallStructureRef);
            for (int i = 0; i < this.WallStructureRef.Reinforcing.Count; i++)
            {
                this.Section.WallStructure.Reinforcing[i].SConn = this.Section.WallStructure.Reinforcing[i].Conn * this.Section.WallStructure.Factors.RfTen[1];
                this.WallStructureRef.Reinforcing[i].Tmd = (Pir + this.WallStructureRef.InternalEP.FPif + this.WallStructureRef.InternalEP.FPidl) / this.WallStructureRef.Reinforcing.Count * this.WallStructureRef.Factors.GdEv[2];

                this.Section.WallStructure.Reinforcing[i].Srt_tn = this.Section.WallStructure.Reinforcing[i].Tmd * this.Section.WallStructure.Reinforcing[i].RF_d * this.Section.WallStructure.Reinforcing[i].RF_id;
                this.Section.WallStructure.Reinforcing[i].Srt_po = this.Section.WallStructure.Reinforcing[i].Tmd * this.Section.WallStructure.Reinforcing[i].RF_d * this.Section.WallStructure.Reinforcing[i].RF_id;


                // Rf scales the seismic connection capacity by RF_d and RfTen[1] over Tult_M. It
                // is multiplied by the record's ConnCreep and TLot to give the Rfc divisor of the
                // dynamic connection tension.
                double Rf = (this.Section.WallStructure.Reinforcing[i].SConn * this.Section.WallStructure.Reinforcing[i].RF_d) / this.Section.WallStructure.Reinforcing[i].Tult_M * this.Section.WallStructure.Factors.RfTen[1];

                double ConnCreep = Rf * this.Section.WallStructure.Reinforcing[i].ConnRec.ConnCreep;
                double Rfc = ConnCreep * this.Section.WallStructure.Reinforcing[i].ConnRec.TLot;

                this.Section.WallStructure.Reinforcing[i].Srt_cn = this.Section.WallStructure.Reinforcing[i].Tmd * this.Section.WallStructure.Reinforcing[i].VertSection * this.Section.WallStructure.Reinforcing[i].RF_d /
                                                              (this.Section.WallStructure.Reinforcing[i].Rc * Rfc * this.WallStructureRef.Factors.RfTen[2]);

                // Frictional connections divide the connection demand by 0.8, which raises it by a
                // quarter; 8 becomes 10. The same applies to the static Srs_cn below.
                if (this.Section.FrictionalConnection)
                {
                    this.Section.WallStructure.Reinforcing[i].Srt_cn = this.Section.WallStructure.Reinforcing[i].Srt_cn / 0.8;
                }

                // Rupture and pullout parts are divided by Rc here, while Srt_cn already included
                // Rc in its own divisor.
                this.Section.WallStructure.Reinforcing[i].Srt_tn = this.Section.WallStructure.Reinforcing[i].Srt_tn / this.WallStructureRef.Reinforcing[i].Rc;
                this.Section.WallStructure.Reinforcing[i].Srt_po = this.Section.WallStructure.Reinforcing[i].Srt_po / this.WallStructureRef.Reinforcing[i].Rc;


                // Calculate Static.
                this.Section.WallStructure.Reinforcing[i].Srs_cn = this.Section.WallStructure.Reinforcing[i].Tmax * this.Section.WallStructure.Reinforcing[i].RF_d /
                                                              (this.Section.WallStructure.Reinforcing[i].Rc * this.Section.WallStructure.Factors.RfTen[1]);

                if (this.Section.FrictionalConnection)
                {
                    this.Section.WallStructure.Reinforcing[i].Srs_cn = this.Section.WallStructure.Reinforcing[i].Srs_cn / 0.8;
                }

                // Ttotal is floored at zero, for example when a base-shear reduction in TestLayer
                // has driven Srs_po toward zero. Tult_cn is not floored.
                this.WallStructureRef.Reinforcing[i].Ttotal = this.Section.WallStructure.Reinforcing[i].Srt_po + this.Section.WallStructure.Reinforcing[i].Srs_po;
                this.WallStructureRef.Reinforcing[i].Tult_cn = this.Section.WallStructure.Reinforcing[i].Srt_cn + this.WallStructureRef.Reinforcing[i].Srs_cn;

                if (this.WallStructureRef.Reinforcing[i].Ttotal < 0)
                {
                    this.WallStructureRef.Reinforcing[i].Ttotal = 0;
                }
            }
        }

        #endregion Seismic End

        /// <summary>
        /// The base initialisation runs first, then both earth-pressure objects are pointed at this
        /// section and structure. FRho and FRho_S are reset to zero, and seismic setup runs only
        /// when seismic is on. Calculate calls this after the spacing is fixed; Layout calls it
        /// directly in re-calculation mode.
        /// </summary>
        public override void CalcInitialize(Section section, WallStructure wallStructure)
        {
            base.CalcInitialize(section, wallStructure);

            wallStructure.ExternalEP.Section = section;
            wallStructure.ExternalEP.WallStructure = wallStructure;

            wallStructure.InternalEP.Section = section;
            wallStructure.InternalEP.WallStructure = wallStructure;

            this.WallStructureRef.InternalEP.FRho = 0;
            this.WallStructureRef.InternalEP.FRho_S = 0;

            if (this.WallStructureRef.Seismic.SeismicOn)
            {
                this.SetupSeismic();
            }
        }

        public override bool Calculate(TCalcMode calcMode, List<Reinforcing> reinforcing)
        {

            double bsd = 0;
            double bsw = 0;

            // A first row shorter than 0.2 triggers reloading every available block from the full
            // catalogue, by type when Blktype is set and by long name otherwise. A unit not found
            // is reported and left unchanged.
            if (WallStructureRef.WallRows[0].Height_M < 0.2)  //re-initialize the blocks to correct heights.
            {
                foreach (WallBlocks block in GlobalVar.BlocksAvailable)
                {
                    int idx;
                    if (block.Blktype != null)
                    {
                        idx = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, block.Blktype, GlobalVar.AllBlocksAvailable, true);
                    }
                    else
                    {
                        idx = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, block.LongName, GlobalVar.AllBlocksAvailable, false);
                    }
                    if (idx < 0)
                    {
                        MessageBox.Show("Unit " + block.LongName + " not found.");
                        continue;
                    }

                    block.Copy(GlobalVar.AllBlocksAvailable[idx]);
                }
            }

            bsd = Routines.Routines.GetBlockDepth();
            bsw = Routines.Routines.GetBlockHeight();

            // With OverrideSpacing the maximum spacing is MaxGridSpacing rounded to the nearest
            // whole number of block heights. MaxGridSpacing 0.65 with height 0.2 rounds 3.25 to 3,
            // giving 0.6.
            if (this.WallStructureRef.Geometry.OverrideSpacing)
            {
                WMaxSpacing = Math.Round(this.WallStructureRef.Geometry.MaxGridSpacing / bsw) * bsw;
            }
            else
            {
                // Otherwise the spacing starts at twice the block depth in whole block heights. If
                // that exceeds the Util.ft_mt(8 / 3.0) limit, the spacing becomes that limit
                // rounded to block heights, stepped back one block when rounding went over.
                if (2 * bsd > Util.ft_mt(8 / 3.0))
                {
                    int C = (int)Math.Round(Util.ft_mt(8 / 3.0) / bsw);
                    WMaxSpacing = C * bsw;
                    if (WMaxSpacing > Util.ft_mt(8 / 3.0))
                    {
                        WMaxSpacing = (C - 1) * bsw;
                    }
                }
                else
                {
                    WMaxSpacing = (int)Math.Round(2 * bsd / bsw) * bsw;
                }

                // Spacing is then capped by MaxGridSpacing. Math.Round rounds halves to even, so
                // MaxGridSpacing 0.7 with height 0.2 gives round(3.5) = 4, which is 0.8; that
                // exceeds 0.7, so C steps back to 3 and the spacing is 0.6. The result is never
                // less than one block height.
                if (WMaxSpacing > this.WallStructureRef.Geometry.MaxGridSpacing)
                {
                    int C = (int)Math.Round(this.WallStructureRef.Geometry.MaxGridSpacing / bsw);
                    WMaxSpacing = C * bsw;
                    if (Math.Round(WMaxSpacing, 2) > this.WallStructureRef.Geometry.MaxGridSpacing)
                    {
                        if (C > 1)
                        {
                            WMaxSpacing = (C - 1) * bsw;
                        }
                    }

                    if (WMaxSpacing < bsw)
                    {
                        WMaxSpacing = bsw;
                    }
                }

                // For the block-vendor name compared here, spacing is set to four block heights
                // whenever that is below MaxGridSpacing, replacing the value computed above.
                if (GlobalVar.BlockVendor.CompanyName == "Envirolok")
                {
                    if (4 * bsw < this.WallStructureRef.Geometry.MaxGridSpacing)
                    {
                        WMaxSpacing = 4 * bsw;
                    }
                }
            }

            // Initialisation follows the spacing step and precedes the grid selection, so
            // CalcInitialize sees the final WMaxSpacing.
            CalcInitialize(this.Section, this.WallStructureRef);

            //Set all the grids, We do this because sometimes the grid spacing is larger and grids are not used.

            foreach (Reinforcing geogrd in GlobalVar.GridsAvailable)
            {
                // For each grid type the last matching entry in GridsAvailable wins, and its name
                // is written to the section. A grid flagged Intermediate also becomes IntermGrid
                // whatever its type. Each copy takes the geometry's Rc.
                switch (geogrd.Reintype)
                {
                    case TReinTypes.rfprimary:
                        PrimGrid = new Reinforcing(geogrd) { Rc = this.WallStructureRef.Geometry.Rc };
                        this.Section.PrimaryGrid = geogrd.Name;
                        break;
                    case TReinTypes.rfsecondary:
                        SecGrid = new Reinforcing(geogrd) { Rc = this.WallStructureRef.Geometry.Rc };
                        this.Section.SecondaryGrid = geogrd.Name;
                        break;
                    case TReinTypes.rfthird:
                        ThirdGrid = new Reinforcing(geogrd) { Rc = this.WallStructureRef.Geometry.Rc };
                        this.Section.ThirdGrid = geogrd.Name;
                        break;
                }

                if (!geogrd.Intermediate)
                {
                    continue;
                }

                IntermGrid = new Reinforcing(geogrd) { Rc = this.WallStructureRef.Geometry.Rc };
            }
            CalcCenterOfMassBlock();
            if (calcMode == TCalcMode.cmNewCalc)
            {
                // The minimum reinforcement length is used unless FixedLen is positive. Seismic is
                // then switched off so base shear, sliding length, layout and the stiffness
                // tensions are all computed as the static case.
                this.WallStructureRef.ResultData.FreinLength = SetMinimumReinforcementLength(this.WallStructureRef);
                if (this.WallStructureRef.Geometry.FixedLen > 0)
                {
                    this.WallStructureRef.ResultData.FreinLength = this.WallStructureRef.Geometry.FixedLen;
                }
                bool seismicOn = this.WallStructureRef.Seismic.SeismicOn;
                this.WallStructureRef.Seismic.SeismicOn = false;

                GetBaseShear();

                SetSlidingLength(); // find the length for the bottom layer of reinforcing

                SetGeogridLayout();

                // Sv must be set on every layer before GetTmax, which multiplies by it.
                // SetGeogridLayout must run first so the layer origins exist.
                for (int i = 0; i < this.WallStructureRef.Reinforcing.Count; i++)
                {
                    this.WallStructureRef.Reinforcing[i].Sv = this.GetReinforcingSv(i);
                }

                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Kavh = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).CalcKavh();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).FKa = this.WallStructureRef.InternalEP.CalcKa();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Kabh = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).CalcKabh();

                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Sglobal = this.GetSglobal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Ff = this.GetFacingStiffnessParameter();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIfs = this.GetFacingStiffness();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Slocal = this.GetSLocal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIg = this.GetPHIglobal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIfb = this.GetPHIFacingBatter();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIlocal = this.GetPHILocal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIc = this.GetPHIc();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).zb = this.Getzb();
                // The stiffness chain depends on its order. PHIfb needs Kabh and Kavh; zb needs
                // PHIfb; PHIfs needs Sglobal and Ff; PHIlocal needs Slocal; GetDtmax needs zb; and
                // GetTmax needs Dtmax, Sv and every PHI factor. Moving an assignment above its
                // inputs would use stale or zero values.
                this.GetDtmax(this.WallStructureRef.Reinforcing);
                this.GetTmax(this.WallStructureRef.Reinforcing);

                // The empty check comes before the steps that index the last layer, which would
                // otherwise fail with an out-of-range index.
                if (this.WallStructureRef.Reinforcing.Count == 0)
                {
                    throw new Exception("No Reinforcing has been calculated");
                }

                CalcReactions(0, this.WallStructureRef.ResultData.FreinLength);
                CalcPullout(this.WallStructureRef);


                // set seismic back to default state


                this.WallStructureRef.Seismic.SeismicOn = seismicOn;

                // CalcSlidingRein runs with the caller's seismic setting restored. The external
                // checks that follow are forced static again and use the length of the last layer
                // in the list.
                CalcSlidingRein();

                this.WallStructureRef.Seismic.SeismicOn = false;
                CalcReactions(0, this.WallStructureRef.Reinforcing[this.WallStructureRef.Reinforcing.Count - 1].Lngth);
                CalcPullout(this.WallStructureRef);
                CalcSliding();
                CalcOverturning();
                CalcEccentricity();
                CalcBearing(this.WallStructureRef.Reinforcing[this.WallStructureRef.Reinforcing.Count - 1].Lngth);
                CalcShear();
                CalcBending();

                this.WallStructureRef.Seismic.SeismicOn = seismicOn;


                // After SetSlidingLength has updated FreinLength, every layer shorter than it is
                // raised to that length and longer layers keep theirs. With FreinLength 4.2, a 3.8
                // layer becomes 4.2 and a 5.0 layer stays 5.0.
                SetSlidingLength();
                // now we set it so all the lengths are the same

                foreach (Reinforcing t in this.WallStructureRef.Reinforcing)
                {
                    if (t.Lngth < this.WallStructureRef.ResultData.FreinLength)
                    {
                        t.Lngth = this.WallStructureRef.ResultData.FreinLength;
                    }
                }
            }
            else
            {
                if (this.WallStructureRef.Geometry.FixedLen > 0)
                {
                    this.WallStructureRef.ResultData.FreinLength = this.WallStructureRef.Geometry.FixedLen;
                }

                if (this.WallStructureRef.Reinforcing.Count > 0)
                {
                    // A zero length on the first layer is taken to mean no lengths were stored.
                    // Every layer then gets MinLh·Ht, plus the last row's Length rounded to one
                    // decimal when O7HDepth is set. MinLh 0.7 with Ht 5 gives 3.5.
                    if (this.WallStructureRef.Reinforcing[0].Lngth == 0)
                    {
                        MessageBox.Show("Reinforcing lengths zero, defaulting to minLength");
                        double reinLength = 0;
                        foreach (Reinforcing gs in this.WallStructureRef.Reinforcing)
                        {
                            if (GlobalVar.Preferences.O7HDepth)
                            {
                                reinLength = Math.Round(this.WallStructureRef.Geometry.MinLh * this.WallStructureRef.Geometry.Ht + this.WallStructureRef.WallRows[this.WallStructureRef.WallRows.Count - 1].Length, 1);
                            }
                            else
                            {
                                reinLength = this.WallStructureRef.Geometry.MinLh * this.WallStructureRef.Geometry.Ht;
                            }
                            gs.Lngth = reinLength;
                        }
                    }
                }
                if (this.WallStructureRef.Reinforcing.Count == 0)
                {
                    MessageBox.Show("no reinforcing, aborting calc.");
                    return false;
                }

                // In re-calculation mode FreinLength is taken from the last layer's stored length,
                // so pressures and reactions below follow the existing lengths instead of a new
                // minimum.
                this.WallStructureRef.ResultData.FreinLength = this.WallStructureRef.Reinforcing[this.WallStructureRef.Reinforcing.Count - 1].Lngth;

                CalcSlidingRein();
                SetGeogridLayout();

                for (int i = 0; i < this.WallStructureRef.Reinforcing.Count; i++)
                {
                    this.WallStructureRef.Reinforcing[i].Sv = this.GetReinforcingSv(i);
                }

                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Kavh = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).CalcKavh();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Ka = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).CalcKa();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Kabh = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).CalcKabh();

                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Sglobal = this.GetSglobal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Ff = this.GetFacingStiffnessParameter();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIfs = this.GetFacingStiffness();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Slocal = this.GetSLocal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIg = this.GetPHIglobal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIfb = this.GetPHIFacingBatter();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIlocal = this.GetPHILocal();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIc = this.GetPHIc();
                ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).zb = this.Getzb();
                this.GetDtmax(this.WallStructureRef.Reinforcing);
                this.GetTmax(this.WallStructureRef.Reinforcing);
                CalcReactions(0, this.WallStructureRef.ResultData.FreinLength);
                if (this.WallStructureRef.Seismic.SeismicOn)
                {
                    CalcSeismicExt();
                    CalcSeismicInt();
                    CalcSeismicTension();
                }

                GetBaseShear();
                CalcSliding();
                CalcOverturning();

                // Pullout is first computed from static reactions with seismic off, then computed
                // again with the seismic setting restored, so both the static and seismic pullout
                // values are set.
                if (this.WallStructureRef.Seismic.SeismicOn)
                {
                    bool SeisOn = this.WallStructureRef.Seismic.SeismicOn;
                    this.WallStructureRef.Seismic.SeismicOn = false;
                    CalcReactions(0, this.WallStructureRef.ResultData.FreinLength);

                    CalcPullout(this.WallStructureRef);
                    this.WallStructureRef.Seismic.SeismicOn = SeisOn;
                }

                CalcPullout(this.WallStructureRef);

                CalcEccentricity();
                CalcBearing(this.WallStructureRef.Reinforcing[this.WallStructureRef.Reinforcing.Count - 1].Lngth);
                CalcShear();
                CalcBending();
            }

            // Both modes end with a final CalcReactions at FreinLength using static reactions. The
            // seismic flag is restored afterwards so callers see it unchanged.
            if (this.WallStructureRef.Seismic.SeismicOn)
            {
                bool SeisOn = this.WallStructureRef.Seismic.SeismicOn;
                this.WallStructureRef.Seismic.SeismicOn = false;
                CalcReactions(0, this.WallStructureRef.ResultData.FreinLength);
                this.WallStructureRef.Seismic.SeismicOn = SeisOn;
            }
            else
            {
                CalcReactions(0, this.WallStructureRef.ResultData.FreinLength);
            }







            // The summary steps run in dependency order: weights feed the vertical forces, forces
            // and lever lengths feed the moments, and the sums come last.
            CalcWeights();  // compute the weight for Vertical soil, Surcharge soil, Bottom soil, wall,total
            CalcVerticals();  // compute the vertical forces... Vest = WT + vertical soil wt;
            CalcHorizontals(); // compute the horizontal forces, lateral soil, surcharge, waterseep, reinf normal, water;
            CalcLengths();
            CalcLengthsCenter();
            CalcMoments(); // compute moments for each horizonal and vertical force component
            CalcMomentsCenter(); // compute moments for each horizonal and vertical force component
            SumForces(); // compute total Vertical force, horizontal force, pressure on base and kl
            SumMoments();
            SumMomentsCenter();
            return true;
        }





        #region Reinforcing Stiffness Functions

        private double GetFacingStiffness()
        {
            double PHIfs = 0;
            // PHIfs is eta·((Sglobal/Pa)·Ff)^kappa; division and multiplication bind left to right
            // before the power. Sglobal 0.3, Pa 100 and Ff 10 give 0.03, raised to kappa.
            PHIfs = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).eta * Math.Pow(((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Sglobal / ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Pa * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Ff, ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).kappa);

            return PHIfs;
        }

        // as per c3.11.5.12.2 : 4.137-4.138
        private void GetDtmax(List<Reinforcing> reinforcings)
        {
            // Dtmax grows linearly from Dtmax0 at the top to 1 at depth zb, and is 1 below. With
            // Dtmax0 0.4, zb 2 and a layer at depth 1, Dtmax is 0.4 + 0.5·0.6 = 0.7.
            foreach (Reinforcing z in reinforcings)
            {
                double zv = this.WallStructureRef.Geometry.Ht - z.ReinOrigin.Y;
                if (zv < ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).zb)
                {
                    z.Dtmax = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Dtmax0 + zv / ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).zb * (1 - ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Dtmax0);
                }
                else
                {
                    z.Dtmax = 1;
                }
            }
        }

        private double Getzb()
        {
            double zb = 0;
            // zb is Ch·Ht^y·PHIfb, so it needs PHIfb to be computed first.
            zb = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Ch * Math.Pow(this.WallStructureRef.Geometry.Ht, ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).y) * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIfb;
            return zb;
        }

        //As per C3.11.5.11:eq 4.135
        private double GetReinforcingSv(int i)
        {
            double rv = 0;
            // The tributary height is positive only when layers are listed from the top down with
            // decreasing origin Y. With Ht 3 and layers at 2.6, 2.0 and 1.4, the first gets 3 −
            // 2.3 = 0.7, the middle one (2.6 − 1.4)/2 = 0.6, and the last 2.0/2 = 1.0. A single
            // layer gets the full height.
            if (i == 0 && this.WallStructureRef.Reinforcing.Count > 1)
            {
                rv = this.WallStructureRef.Geometry.Ht - (this.WallStructureRef.Reinforcing[i].ReinOrigin.Y + this.WallStructureRef.Reinforcing[i + 1].ReinOrigin.Y) / 2;
            }
            else if (i < this.WallStructureRef.Reinforcing.Count - 1)
            {
                rv = (this.WallStructureRef.Reinforcing[i - 1].ReinOrigin.Y - this.WallStructureRef.Reinforcing[i + 1].ReinOrigin.Y) / 2;
            }
            else
            {
                rv = i > 0 ? (this.WallStructureRef.Reinforcing[i - 1].ReinOrigin.Y) / 2 : this.WallStructureRef.Geometry.Ht;
            }

            return rv;
        }

        private void GetTmax(List<Reinforcing> reinforcings)
        {
            for (int i = 0; i < reinforcings.Count; i++)
            {
                double depth = this.WallStructureRef.Geometry.Ht - reinforcings[i].ReinOrigin.Y;
                // Tmax is Sv times the vertical stress term times Kavh and the five stiffness
                // factors; the stress term uses the full height Ht, and depth enters only through
                // Dtmax. PHIlocal[i] is indexed by position, so the list passed in must be the
                // same Reinforcing list, in the same order, that GetSLocal used.
                reinforcings[i].Tmax = reinforcings[i].Sv * (this.WallStructureRef.InFillSoil.Gamma * this.WallStructureRef.Geometry.Ht * reinforcings[i].Dtmax + ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Href / this.WallStructureRef.Geometry.Ht * this.WallStructureRef.SurchargeSoil.Gamma * 2) * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Kavh * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIfb * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIg * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIfs * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIlocal[i] * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).PHIc;
            }
        }

        private double GetPHIc()
        {
            double Pc = 0;
            // Cohesion factor exp(λ·c/(γ·H)). Zero cohesion gives exactly 1.
            Pc = Math.Exp(((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).lamda * (this.WallStructureRef.InternalSoil.Coh / (this.WallStructureRef.InternalSoil.Gamma * this.WallStructureRef.Geometry.Ht)));
            // A positive lamda with positive cohesion gives a factor above 1, and a negative lamda
            // gives one below 1.
            return Pc;
        }

        private List<double> GetSLocal()
        {
            List<double> Slocal = new List<double>();

            double SLVal = 0;
            // The tributary depth matches GetReinforcingSv for the first and middle layers. The
            // last layer instead averages its own origin Y with the previous one: layers at 2.0
            // and 1.4 give 1.7 rather than 1.0. Each layer's stiffness TStrain_2prcnt is divided
            // by that depth.
            for (int i = 0; i < this.WallStructureRef.Reinforcing.Count; i++)
            {
                double zv = 0;
                if (i == 0 && this.WallStructureRef.Reinforcing.Count > 1)
                {
                    zv = this.WallStructureRef.Geometry.Ht - (this.WallStructureRef.Reinforcing[i].ReinOrigin.Y + this.WallStructureRef.Reinforcing[i + 1].ReinOrigin.Y) / 2;
                }
                else if (i < this.WallStructureRef.Reinforcing.Count - 1)
                {
                    zv = (this.WallStructureRef.Reinforcing[i - 1].ReinOrigin.Y - this.WallStructureRef.Reinforcing[i + 1].ReinOrigin.Y) / 2;
                }
                else
                {
                    zv = i > 0 ? (this.WallStructureRef.Reinforcing[i - 1].ReinOrigin.Y + this.WallStructureRef.Reinforcing[i].ReinOrigin.Y) / 2 : this.WallStructureRef.Geometry.Ht;
                }

                SLVal = this.WallStructureRef.Reinforcing[i].TStrain_2prcnt / zv;
                Slocal.Add(SLVal);
            }

            return Slocal;
        }

        private List<double> GetPHILocal()
        {
            List<double> PHIlocal = new List<double>();
            double avgS = 0;
            double sum = 0;
            foreach (double s in ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Slocal)
            {
                sum += s;
            }

            // Each factor is the layer's local stiffness over the average, raised to a. Layers of
            // equal stiffness all get 1, and a layer twice the average gets 2^a. An empty Slocal
            // adds no entries.
            avgS = sum / ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Slocal.Count;
            for (int i = 0; i < ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Slocal.Count; i++)
            {
                PHIlocal.Add(Math.Pow(((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Slocal[i] / avgS, ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).a));
            }

            return PHIlocal;
        }

        private double GetPHIFacingBatter()
        {
            double PHIfb = 0;
            // Equal Kabh and Kavh give a factor of 1. The exponent d sets how strongly the ratio
            // of the two coefficients changes Tmax and zb.
            PHIfb = Math.Pow(((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Kabh / ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Kavh, ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).d);
            return PHIfb;
        }

        private double GetPHIglobal()
        {
            double PHIg = 0;
            // PHIg is alphi·(Sglobal/Pa)^beta, so it must follow GetSglobal.
            PHIg = ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).alphi * Math.Pow(((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Sglobal / ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Pa, ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).beta);
            return PHIg;
        }

        private double GetSglobal()
        {
            double Sglobal = 0;
            double sum = 0;
            foreach (Reinforcing gs in this.WallStructureRef.Reinforcing)
            {
                sum += gs.TStrain_2prcnt;
            }
            // Global stiffness is the sum of the layers' TStrain_2prcnt divided by the wall height
            // and then by 1000. Three layers of 300 with Ht 3 give 900/3/1000 = 0.3.
            Sglobal = sum / this.WallStructureRef.Geometry.Ht / 1000;

            return Sglobal;
        }

        private double GetFacingStiffnessParameter()
        {
            double Ff = 0;
            double avgFacingModulus = 0;
            double sum = 0;

            foreach (Row r in this.WallStructureRef.WallRows)
            {
                sum += r.Blocks[0].Modulus;
            }
            // The average modulus uses the first block of each row. The formula then reads
            // WallRows[1].Depth_M, so at least two rows must exist.
            avgFacingModulus = sum / this.WallStructureRef.WallRows.Count;

            Ff = 1.5 * Math.Pow(this.WallStructureRef.Geometry.Ht, 3) * ((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Pa / (avgFacingModulus * Math.Pow(this.WallStructureRef.WallRows[1].Depth_M, 3) * (((this.WallStructureRef.InternalEP as EarthPressureSStiffness)).Href / this.WallStructureRef.Geometry.Ht));
            return Ff;
        }

        #endregion

        /// <summary>
        /// A new calculation builds the rows, runs a gravity design and, unless that ends the
        /// layout, designs the reinforced wall in new-calculation mode and then in re-calculation
        /// mode. A re-calculation initialises and calculates, checks the top of wall and calculates
        /// again so the second pass sees those changes. Both paths then set geometry and collect
        /// the minimum factors of safety over the non-intermediate layers.
        /// </summary>
        public override void Layout(TCalcMode calc)
        {
            if (calc == TCalcMode.cmNewCalc)
            {
                double bhm = Routines.Routines.GetBlockHeight();
                bool useCap = Routines.Routines.GetUseCap();

                if (bhm == 0)
                {
                    throw new Exception("No Block Selected");
                }

                double capOffset = this.Section.WallStructure.Geometry.BaseBlockOffset;
                
                Tuple<List<WallBlocks>, List<String>> capTypes = GravityDesign.GetCapCount();
                GlobalVar.CapBlocks = capTypes.Item1;

                Tuple<int, int, double> blockCount = GetTotalCount(bhm, GlobalVar.CapBlocks.Count, capOffset);
                int higherCapIdx = blockCount.Item1;
                int blockCountVal = blockCount.Item2;
                double cntHt = blockCount.Item3;
                // The height left for the standard rows excludes the cap offset and the top unit's
                // height projected by cos(Tilt). The top unit is the face block when no cap blocks
                // exist, and otherwise the cap at higherCapIdx.
                cntHt = cntHt - capOffset; //Subtract any Cap Offset.
                if (GlobalVar.CapBlocks.Count == 0)
                {
                    cntHt -= GlobalVar.FaceBlocks[0].Height_M * Math.Cos(this.Section.WallStructure.Geometry.Tilt);
                }
                else
                {
                    cntHt -= GlobalVar.CapBlocks[higherCapIdx].Height_M * Math.Cos(this.Section.WallStructure.Geometry.Tilt);
                }

                CalcFirstRow(false, blockCountVal, higherCapIdx, bhm, useCap, ref cntHt);
                CalcNextRows(false, blockCountVal, bhm, cntHt);

                //gravity design
                this.Section.WallStructure = this.Section.WallStructures[this.Section.WallStructures.Count - 1];
                // Section.WallStructure has just been pointed at the last entry of WallStructures.
                // DesignHt is Ht minus the origin Y of that structure's last row, and the gravity
                // design then runs on it.
                this.Section.WallStructure.Geometry.DesignHt = this.Section.WallStructure.Geometry.Ht - WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].BlockOrigin.Y;
                Design aggDesign = new GravityDesign(this.Section);
                bool reinRe_SizeRc = aggDesign.Calculate(TCalcMode.cmNewCalc);

                // The gravity result is discarded when reinforcing is forced or the base-to-height
                // check fails. Otherwise ReturnValueBaskets decides whether Layout stops here,
                // skipping the reinforced design and the factor summary.
                if (this.Section.ForceReinforcing || !Routines.Routines.CheckBaseToHeight(this.Section.WallStructure)) reinRe_SizeRc = false;
                if (reinRe_SizeRc)
                {
                    if (!Routines.Routines.ReturnValueBaskets()) return;
                }

                // Clearing Gravity switches CalcEarthForces to the reinforced branch that locates
                // the internal failure plane.
                GlobalVar.Gravity = false;
                WallStructureRef = this.Section.WallStructure; //last structure in the list is the one we want.

                foreach (Reinforcing rein in WallStructureRef.Reinforcing)
                {
                    Routines.Routines.UpdateReinforcing(rein);
                }

                // CalcMode is set before each Calculate because TestLayer reads
                // WallStructureRef.CalcMode to decide whether it may respace or swap grids.
                WallStructureRef.CalcMode = TCalcMode.cmNewCalc;
                Calculate(TCalcMode.cmNewCalc, WallStructureRef.Reinforcing);

                Routines.Routines.CheckTopOfWall(this.Section, WallStructureRef);

                WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);
            }
            else
            {
                CalcInitialize(this.Section, this.Section.WallStructure);
                Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);

                Routines.Routines.CheckTopOfWall(this.Section, WallStructureRef);

                Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);
            }

            CalcGeometry(WallStructureRef.Geometry.Ht);
            WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht;

            this.Section.WallStructure.Geometry.DesignHtExt = Routines.Routines.GetBackHeight(WallStructureRef, this.Section.VertInterface);

            if (this.Section.WallStructure.OFoS == null) this.Section.WallStructure.OFoS = new FactorsOfSafety(false);
            if (this.Section.WallStructure.seisOFoS == null) this.Section.WallStructure.seisOFoS = new FactorsOfSafety(true);

            // Each minimum starts at 1000 so the first layer's ratio replaces it. Pullout totals
            // start at zero because the loop adds to them.
            this.Section.WallStructure.OFoS.SlidingRein = 1000;
            this.Section.WallStructure.OFoS.ConnPeak = 1000;

            this.Section.WallStructure.seisOFoS.SlidingRein = 1000;
            this.Section.WallStructure.OFoS.Pullout = 1000;
            this.Section.WallStructure.seisOFoS.SPullout = 1000;
            this.Section.WallStructure.TotalPullout = 0;
            this.Section.WallStructure.TotalPulloutS = 0;
            bool blockShearAdded = false;

            for (int i = 0; i < WallStructureRef.Reinforcing.Count; i++)
            {
                // Only non-intermediate layers lower the sliding minimum. The seismic minimum is
                // also skipped for layers with no SeisOFoS.
                if (WallStructureRef.Reinforcing[i].OFoS.SlidingRein < this.Section.WallStructure.OFoS.SlidingRein)
                    if (!WallStructureRef.Reinforcing[i].Intermediate) this.Section.WallStructure.OFoS.SlidingRein = WallStructureRef.Reinforcing[i].OFoS.SlidingRein;
                if (WallStructureRef.Seismic.SeismicOn)
                    if (WallStructureRef.Reinforcing[i].SeisOFoS != null)
                        if (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein < this.Section.WallStructure.seisOFoS.SlidingRein)
                            if (!WallStructureRef.Reinforcing[i].Intermediate)
                            {
                                this.Section.WallStructure.seisOFoS.SlidingRein = WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein;
                            }

                double ratio;
                if (!WallStructureRef.Reinforcing[i].Intermediate)
                {
                    
                    // The test and the stored value both divide by Tmax_po, so the stored
                    // minimum is the ratio that was tested.
                    if (WallStructureRef.Reinforcing[i].Pullout / WallStructureRef.Reinforcing[i].Tmax_po < this.Section.WallStructure.OFoS.Pullout)
                    {
                        this.Section.WallStructure.OFoS.Pullout = WallStructureRef.Reinforcing[i].Pullout / WallStructureRef.Reinforcing[i].Tmax_po;
                    }

                    // The seismic pullout ratio divides SPullout by the static plus dynamic
                    // pullout tension, Srs_po + Srt_po.
                    if (WallStructureRef.Reinforcing[i].SPullout / (WallStructureRef.Reinforcing[i].Srs_po + WallStructureRef.Reinforcing[i].Srt_po) < this.Section.WallStructure.seisOFoS.SPullout)
                    {
                        this.Section.WallStructure.seisOFoS.SPullout = WallStructureRef.Reinforcing[i].SPullout / (WallStructureRef.Reinforcing[i].Srs_po + WallStructureRef.Reinforcing[i].Srt_po);
                    }

                    this.Section.WallStructure.TotalPullout += this.Section.WallStructure.Reinforcing[i].Pullout;
                    // With this preference the base shear is added once in total.
                    if (GlobalVar.Preferences.BlockShearInTotalPullout && !blockShearAdded) this.Section.WallStructure.TotalPullout += this.Section.WallStructure.GetBaseShear(WallStructureRef.ResultData.Vert[1]); //added to coincide with ASCE 3.11.5.13.2

                    this.Section.WallStructure.TotalPulloutS += this.Section.WallStructure.Reinforcing[i].SPullout;
                    if (GlobalVar.Preferences.BlockShearInTotalPullout && !blockShearAdded) this.Section.WallStructure.TotalPulloutS += this.Section.WallStructure.GetBaseShear(WallStructureRef.ResultData.Vert[1]); //added to coincide with ASCE 3.11.5.13.2
                    blockShearAdded = true;
                    // The connection ratio is Conn scaled by IFoS.ConnPeak over the layer's full
                    // Tmax. Conn 20, ConnPeak 0.9 and Tmax 12 give 1.5, which becomes the new
                    // minimum if lower.
                    ratio = WallStructureRef.Reinforcing[i].Conn * WallStructureRef.IFoS.ConnPeak / WallStructureRef.Reinforcing[i].Tmax;

                    if (ratio < this.Section.WallStructure.OFoS.ConnPeak) this.Section.WallStructure.OFoS.ConnPeak = ratio;
                }
            }
        }
        #endregion

    }
}
