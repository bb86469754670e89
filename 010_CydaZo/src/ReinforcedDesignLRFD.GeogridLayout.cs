/*
 * Lays out and checks reinforcement layers for a reinforced wall designed by LRFD.
 * SetGeogridLayout either builds the layer list from the top of the wall downward, one
 * LayerSpacing at a time, or walks a list that already exists. For each layer it sets Idx and
 * LayerDepth, then calls TestLayer, which uses SetVerticalSection to get the layer's tributary
 * band and then computes tensions, facing weight, connection strength and allowable strength. In
 * new-calculation mode a failing layer is retried with a tighter spacing or a stronger grid. All
 * of these methods share state through the instance fields (Idx, LayerDepth, LayerSpacing, Upper,
 * Lower, Ta, Design, TsDesign, Abort, _tmpReinforcing) and the wall's Reinforcing list, so Idx and
 * LayerDepth must be set before TestLayer runs.
 */
namespace CydaZo
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using CydaZo.Routines;

    /// <summary>
    /// Reinforced wall design using the LRFD method.
    /// </summary>
    public partial class ReinforcedDesignLRFD : ReinforcedDesign
    {
        /// <summary>
        /// Tests a layer along the wall for stability.
        /// </summary>
        /// <see cref="SetGeogridLayout"/>
        /// <returns>True if the layer passes stability checks, False otherwise.</returns>
        /// <remarks>
        /// This function is designed to return True or False depending on whether or not the subject section of wall 
        /// passes stability requirements.
        /// </remarks>
        public override Boolean TestLayer()
        {
            // tp is reused: first it holds the water pressure at the layer, then the weight of
            // facing above the layer, which is passed to GetConnection.
            Double tp;
            // The loop only runs again after a spacing cut or a grid swap in new-calculation mode;
            // every other path returns. Once Abort is set, the method falls through and returns
            // false.
            while (!this.Abort)
            {
                // Recomputes VertSection and VertCenter on every pass, so a retry after
                // LayerSpacing shrinks uses the narrower band.
                SetVerticalSection();
                //__ Calc the tensions
                tp = 0;
                // Water pressure counts only when the layer's origin lies below the water level at
                // the back of the wall.
                if (this.WallStructureRef.Geometry.Water)
                {
                    if (this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin.Y < this.WallStructureRef.GeoPts.W_ElevBack.Y)
                    {
                        // When the back water level is not above the front level, tp stays 0 and
                        // no differential head is applied.
                        if (this.WallStructureRef.GeoPts.W_ElevBack.Y > this.WallStructureRef.GeoPts.W_ElevFront.Y)
                        {
                            // The head runs from the back water level down to the layer if the
                            // front water is below the layer, and otherwise equals the full
                            // back-to-front difference. For example, back 3 and front 1 give a
                            // head of 1 for a layer at 2, but a head of 2 for a layer at 0.5;
                            // either head is multiplied by GammaWater.
                            if (this.WallStructureRef.GeoPts.W_ElevFront.Y < this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin.Y)
                            {
                                tp = (this.WallStructureRef.GeoPts.W_ElevBack.Y - this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin.Y) * GlobalVar.GammaWater;
                            }
                            else
                            {
                                tp = (this.WallStructureRef.GeoPts.W_ElevBack.Y - this.WallStructureRef.GeoPts.W_ElevFront.Y) * GlobalVar.GammaWater;
                            }
                        }
                        // Spreads the water pressure over the layer's band height and divides by
                        // the layer's Rc, the same scaling that is applied to the other tension
                        // terms further down.
                        this.WallStructureRef.Reinforcing[this.Idx].Tmax_Water = tp * (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                    }
                    else
                    {
                        // A layer at or above the back water level carries no water tension.
                        this.WallStructureRef.Reinforcing[this.Idx].Tmax_Water = 0;
                    }
                }

                // The static pass (flag false) fills Tmax and its component terms at the centre of
                // the band, before any of them is scaled.
                this.CalcGridPressure(this.WallStructureRef.Reinforcing[this.Idx].VertCenter, false, this.WallStructureRef.Reinforcing[this.Idx]);

                // The water pressure is added after CalcGridPressure, so that call cannot
                // overwrite it. It is added to both Tmax and Srt_po and is then scaled with Tmax
                // below.
                this.WallStructureRef.Reinforcing[this.Idx].Tmax += tp;
                this.WallStructureRef.Reinforcing[this.Idx].Srt_po += tp;
                if (GlobalVar.Preferences.BaseFriction)
                {
                    // Only a layer within 0.1 of the base gets the base shear deduction. Tmax is
                    // floored at 0, but Srt_po is reduced without a floor.
                    if (this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin.Y < 0.1)
                    {
                        this.WallStructureRef.Reinforcing[this.Idx].Tmax -= this.GetBaseShear();
                        if (this.WallStructureRef.Reinforcing[this.Idx].Tmax < 0)
                        {
                            this.WallStructureRef.Reinforcing[this.Idx].Tmax = 0;
                        }
                        this.WallStructureRef.Reinforcing[this.Idx].Srt_po -= this.GetBaseShear();
                    }
                }
                // Up to here these terms are pressures. Multiplying by VertSection / Rc turns each
                // one into the force for this layer's band; for example, 10 × 0.6 / 1 = 6.
                // Tmax_Water is left out because it was already scaled when it was set.
                this.WallStructureRef.Reinforcing[this.Idx].Tmax *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_po *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_Pa *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_Paw1 *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_Paw2 *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_Paw3 *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_Pqll *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_Pqll2 *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_Pqdl *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_PqUnformdl *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);
                this.WallStructureRef.Reinforcing[this.Idx].Tmax_PaC *= (this.WallStructureRef.Reinforcing[this.Idx].VertSection / this.WallStructureRef.Reinforcing[this.Idx].Rc);

                // The seismic pass reruns CalcGridPressure with the flag set to true, after the
                // static scaling. Srs_po then copies whatever Tmax_po that call leaves behind.
                if (this.WallStructureRef.Seismic.SeismicOn)
                {
                    // Calc seismic pressure.
                    this.CalcGridPressure(this.WallStructureRef.Reinforcing[this.Idx].VertCenter, true, this.WallStructureRef.Reinforcing[this.Idx]);
                    this.WallStructureRef.Reinforcing[this.Idx].Srs_po = this.WallStructureRef.Reinforcing[this.Idx].Tmax_po;
                }

                // Ka and Pa are stored on the layer; Pa is the internal active force multiplied by
                // the height of this layer's band.
                double lateralPa = this.WallStructureRef.InternalEP.FPa;
                double staticPa = this.WallStructureRef.InternalEP.FRho;
                double lateralKa = this.WallStructureRef.InternalEP.FKa;
                this.WallStructureRef.Reinforcing[this.Idx].Ka = lateralKa;
                this.WallStructureRef.Reinforcing[this.Idx].Pa = lateralPa * this.WallStructureRef.Reinforcing[this.Idx].VertSection;

                // bbWt accumulates the weight of the facing units above the layer, and grWt the
                // weight of the granular fill inside them.
                double bbWt = 0;
                double grWt = 0;

                //__ Calc Wall Wt
                foreach (Row row in this.WallStructureRef.WallRows)
                {
                    // Rows are summed in list order until the first row whose depth below the top
                    // exceeds the layer depth. Both values are rounded to 2 decimals so
                    // floating-point noise does not drop a row lying level with the layer.
                    if (Math.Round(this.WallStructureRef.Geometry.Ht - row.Blocks[0].BlockOrigin.Y, 2) > Math.Round(this.LayerDepth, 2))
                    {
                        break;
                    }
                    //__ Calc Wall Wt
                    if (this.WallStructureRef.Geometry.Water)
                    {
                        // With water present, the buoyant unit weights replace the dry ones.
                        // Unit-mass rows weight their concrete volume and granular volume
                        // separately; other rows use height × length × unit weight.
                        if (row.DesignedByUnitMass)
                        {
                            bbWt += row.Concrete_Vol * Routines.Routines.GetBlockBouyantWeight(this.WallStructureRef, row);
                            grWt += row.Granular_V * Routines.Routines.GetGravelBouyantWeight(this.WallStructureRef, row);
                        }
                        else
                        {
                            bbWt += row.Height_M * row.Length * Routines.Routines.GetBlockBouyantWeight(this.WallStructureRef, row);
                        }
                    }
                    else
                    {
                        if (row.DesignedByUnitMass)
                        {
                            bbWt += row.Concrete_Vol * row.Concrete_Density;
                            grWt += row.Granular_V * row.Granular_M;
                        }
                        else
                        {
                            bbWt += row.Height_M * row.Length * row.Density_M;
                        }
                    }
                }
                // adjust wall height for limited mass walls
                Double hingeHeight = this.GetHingeHeight(Routines.Routines.GetBlockHeight(), Routines.Routines.GetBlockDepth());
                // dHeight feeds only the two fixed-formula vendor cases below. For any analysis
                // method other than taCoherent, it is capped at the hinge height.
                Double h1 = this.WallStructureRef.Geometry.DesignHt;
                Double dHeight = this.WallStructureRef.Geometry.DesignHt;
                if (this.Section.AnalysisMethod != TAnalysisMethod.taCoherent)
                {
                    dHeight = Math.Min(hingeHeight, h1);
                }

                // The normal load depends on the block vendor name. One vendor uses dHeight × a
                // fixed unit weight in pcf × a fixed depth in feet, both converted. Another uses
                // dHeight × the soil unit weight × the block depth. All others use the summed row
                // weights.
                if (new string(GlobalVar.BlockVendor.CompanyName.Take(7).ToArray()) == "BOULDER")
                {
                    tp = dHeight * Util.pcf_kNm3(120) * Util.ft_mt(2);
                }
                else if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
                {
                    tp = dHeight * this.WallStructureRef.InternalSoil.Gamma * Routines.Routines.GetBlockDepth();
                }
                else
                {
                    tp = bbWt + grWt;
                }

                // A missing ConnRec stops the layout with an exception before any connection value
                // is computed.
                if (this.WallStructureRef.Reinforcing[this.Idx].ConnRec == null)
                {
                    throw new Exception("Grid record not found, terminating layout");
                }
                if (this.WallStructureRef.Reinforcing[this.Idx].ConnRec == null)
                {
                    throw new Exception("Connection record not found, terminating layout");
                }


                // GetConnection turns the normal load into a connection capacity, and Normal keeps
                // the load itself on the layer.
                this.WallStructureRef.Reinforcing[this.Idx].Conn = this.GetConnection(tp);
                this.WallStructureRef.Reinforcing[this.Idx].Normal = tp;
                if (this.WallStructureRef.Seismic.SeismicOn)
                {
                    this.WallStructureRef.Reinforcing[this.Idx].SConn = this.WallStructureRef.Reinforcing[this.Idx].Conn;
                }
                //__ Get reduced long-term design strength
                this.WallStructureRef.Reinforcing[this.Idx].Ltds = this.WallStructureRef.Reinforcing[this.Idx].Tult_M / (this.WallStructureRef.Reinforcing[this.Idx].RFcr * this.WallStructureRef.Reinforcing[this.Idx].RF_d * this.WallStructureRef.Reinforcing[this.Idx].RF_id);
                //__ Get Max allowable Tension
                this.WallStructureRef.Reinforcing[this.Idx].TAllow = this.WallStructureRef.Reinforcing[this.Idx].Ltds / this.WallStructureRef.IFoS.Uncertainty;
                // STAllow removes the RFcr division and swaps the static uncertainty factor for
                // the seismic one. Example: Tult 100, RFcr 2, RF_d 1.1, RF_id 1.1 gives Ltds ≈
                // 41.3; with Uncertainty 1.5, TAllow ≈ 27.5; with a seismic Uncertainty of 1.125,
                // STAllow ≈ 27.5 × 2 × 1.5 / 1.125 ≈ 73.4.
                if (this.WallStructureRef.Seismic.SeismicOn)
                {
                    this.WallStructureRef.Reinforcing[this.Idx].STAllow = this.WallStructureRef.Reinforcing[this.Idx].TAllow * this.WallStructureRef.Reinforcing[this.Idx].RFcr * this.WallStructureRef.IFoS.Uncertainty / this.WallStructureRef.seisIFoS.Uncertainty;
                    this.WallStructureRef.Reinforcing[this.Idx].Tult_tn = this.WallStructureRef.Reinforcing[this.Idx].Srs_cn + this.WallStructureRef.Reinforcing[this.Idx].Srt_cn;
                }

                // A non-positive TAllow, or one above 1e10, shows a message and sets Abort so the
                // caller's loops stop. The method then returns false without changing the layout
                // further.
                if (this.WallStructureRef.Reinforcing[this.Idx].TAllow <= 0)
                {
                    MessageBox.Show("error: Ta = 0");
                    this.Abort = true;
                    return false;
                }
                if (this.WallStructureRef.Reinforcing[this.Idx].TAllow > Math.Pow(10, 10))
                {
                    MessageBox.Show("error: Ta is infinite");
                    this.Abort = true;
                    return false;
                }

                // Design becomes the smaller of the allowable tension and the connection capacity.
                this.Ta = this.WallStructureRef.Reinforcing[this.Idx].TAllow;

                if (this.Ta < this.WallStructureRef.Reinforcing[this.Idx].Conn)
                {
                    this.Design = this.Ta;
                }
                else
                {
                    this.Design = this.WallStructureRef.Reinforcing[this.Idx].Conn;
                }

                // The seismic design value is the smaller of two quantities: Ta rescaled by the
                // static-to-seismic uncertainty ratio, and Conn rescaled by the static-to-seismic
                // ConnPeak ratio.
                if (((this.Ta * this.WallStructureRef.IFoS.Uncertainty) / this.WallStructureRef.seisIFoS.Uncertainty) < ((this.WallStructureRef.Reinforcing[this.Idx].Conn * this.WallStructureRef.IFoS.ConnPeak) / this.WallStructureRef.seisIFoS.ConnPeak))
                {
                    this.TsDesign = (this.Ta * this.WallStructureRef.IFoS.Uncertainty) / this.WallStructureRef.seisIFoS.Uncertainty;
                }
                else
                {
                    this.TsDesign = (this.WallStructureRef.Reinforcing[this.Idx].Conn * this.WallStructureRef.IFoS.ConnPeak) / this.WallStructureRef.seisIFoS.ConnPeak;
                }
                // In new-calculation mode the layer is accepted as soon as TensionOk passes for
                // Tmax. If it fails, a primary layer tightens the spacing, and a lighter grid is
                // upgraded before the loop retries.
                if (this.WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
                {
                    if (this.TensionOk(this.WallStructureRef.Reinforcing[this.Idx].Tmax))
                    {
                        return true;
                    }
                    if (this.WallStructureRef.Reinforcing[this.Idx].Reintype == TReinTypes.rfprimary)
                    {
                        // Cuts the spacing by one block and retries. Once the spacing would fall
                        // below one block, it is held at one block and the layer is accepted as it
                        // stands.
                        this.LayerSpacing -= this.BlockHt;
                        if (this.LayerSpacing < this.BlockHt)
                        {
                            this.LayerSpacing = this.BlockHt;
                            return true;
                        }
                    }
                    else
                    {
                        // Non-primary layers are replaced by a copy of the next stronger grid,
                        // falling back to PrimGrid. The copy keeps the current origin and length.
                        // It is also stored in _tmpReinforcing, so layers that SetGeogridLayout
                        // adds later start from the stronger grid.
                        Reinforcing nextGrid = this.GetNextGrid(this.WallStructureRef.Reinforcing[this.Idx]) ?? this.PrimGrid;
                        Reinforcing tmpReinforcing = nextGrid != null ? new Reinforcing(nextGrid) : null;
                        if (tmpReinforcing != null)
                        {
                            tmpReinforcing.ReinOrigin = this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin;
                            tmpReinforcing.Lngth = this.WallStructureRef.Reinforcing[this.Idx].Lngth;
                            this.WallStructureRef.Reinforcing[this.Idx] = tmpReinforcing;
                            this._tmpReinforcing = tmpReinforcing;
                            this._tmpReinforcing.Intermediate = false;
                            this._tmpReinforcing.IsOnBlockLayer = true;
                        }
                        else if (this.WallStructureRef.Reinforcing[this.Idx].Reintype == TReinTypes.rfprimary)
                        {
                            throw new Exception("no stronger grid available");
                        }
                    }
                }
                else
                {
                    // Outside new-calculation mode the layer is only evaluated: the stored results
                    // stand and the layer is accepted.
                    return true;
                }
            }
            // Reached only after Abort has been set.
            return false;
        }

        /// <summary>
        /// Get the next strongest grid
        /// </summary>
        /// <param name="renRecord"></param>
        /// <returns></returns>
        public override Reinforcing GetNextGrid(Reinforcing renRecord)
        {
            // Steps one grade stronger: third goes to SecGrid, secondary to PrimGrid, and anything
            // else, including primary, returns null.
            if (renRecord.Reintype == TReinTypes.rfthird)
            {
                return this.SecGrid;
            }
            else if (renRecord.Reintype == TReinTypes.rfsecondary)
            {
                return this.PrimGrid;
            }
            return null;
        }

        /// <summary>
        /// Sets the vertical section and its center for the current layer.
        /// </summary>
        public override void SetVerticalSection()
        {
            // Flags a layout whose last layer, the lowest one, sits within 0.1 ft of the base.
            Boolean isLastLayerOnBlocksection = false;
            if (this.WallStructureRef.Reinforcing[this.WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y < Util.ft_mt(0.1))
            {
                isLastLayerOnBlocksection = true;
            }
            // Upper is the grade top for the first layer. For any other layer it is midway between
            // this layer's height and the previous layer's origin; for example, Ht 6 and
            // LayerDepth 1.2 give a height of 4.8, and a previous layer at 5.4 gives Upper 5.1.
            if (this.Idx == 0)
            {
                this.Upper = this.WallStructureRef.GeoPts.GradeTop.Y;
            }
            else
            {
                this.Upper = (this.GetHeight(this.LayerDepth) + this.WallStructureRef.Reinforcing[this.Idx - 1].ReinOrigin.Y) / 2;
            }
            // While building, Lower is half a spacing below the layer. If that lands within 0.1 ft
            // of half the layer's height (for example height 0.6 with spacing 0.6 gives 0.3),
            // Lower becomes that half height when GlobalVar.BaseFriction is set and 0 otherwise.
            if (this.WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
            {
                this.Lower = this.GetHeight(this.LayerDepth) - (this.LayerSpacing / 2);
                if (Math.Abs(this.Lower - (this.GetHeight(this.LayerDepth) / 2)) < Util.ft_mt(0.1))
                {
                    if (GlobalVar.BaseFriction)
                    {
                        this.Lower = this.GetHeight(this.LayerDepth) / 2;
                    }
                    else
                    {
                        this.Lower = 0;
                    }
                }
            }
            else
            {
                // For an existing list, Lower is midway to the next layer. When a base layer
                // exists, the layer just above it stops at half its own height and the base layer
                // runs to 0. Without a base layer, the last layer runs to 0, or to half its height
                // when base friction is on.
                if (isLastLayerOnBlocksection)
                {
                    if (this.Idx == this.WallStructureRef.Reinforcing.Count - 2)
                    {
                        this.Lower = this.GetHeight(this.LayerDepth) / 2;
                    }
                    else if (this.Idx == this.WallStructureRef.Reinforcing.Count - 1)
                    {
                        this.Lower = 0;
                    }
                    else
                    {
                        this.Lower = (this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin.Y + this.WallStructureRef.Reinforcing[this.Idx + 1].ReinOrigin.Y) / 2; // get the interm layer
                    }
                }
                else
                {
                    if (this.Idx == this.WallStructureRef.Reinforcing.Count - 1)
                    {
                        if (!GlobalVar.BaseFriction)
                        {
                            this.Lower = 0;
                        }
                        else
                        {
                            this.Lower = this.GetHeight(this.LayerDepth) / 2;
                        }
                    }
                    else
                    {
                        this.Lower = (this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin.Y + this.WallStructureRef.Reinforcing[this.Idx + 1].ReinOrigin.Y) / 2; // get the interm layer
                    }
                }
            }
            // Clamps Lower to 0 so the band never extends below the base.
            if (this.Lower < 0)
            {
                this.Lower = 0;
            }
            // A band that reaches the base spans 0 to Upper without base friction. With base
            // friction it starts at half the layer's height; for example, Upper 1.0 and height 0.4
            // give VertSection 0.8, and VertCenter 0.6 is the midpoint of 0.2 and 1.0.
            if (this.Lower == 0)
            {
                if (!GlobalVar.BaseFriction)
                {
                    this.WallStructureRef.Reinforcing[this.Idx].VertSection = this.Upper;
                    this.WallStructureRef.Reinforcing[this.Idx].VertCenter = this.Upper / 2;
                }
                else
                {
                    this.WallStructureRef.Reinforcing[this.Idx].VertSection = this.Upper - (this.GetHeight(this.LayerDepth) / 2);
                    this.WallStructureRef.Reinforcing[this.Idx].VertCenter = (this.GetHeight(this.LayerDepth) / 4) + (this.Upper / 2);
                }
            }
            else
            {
                // Any other band spans Lower to Upper, with its centre at their midpoint.
                this.WallStructureRef.Reinforcing[this.Idx].VertSection = this.Upper - this.Lower;
                this.WallStructureRef.Reinforcing[this.Idx].VertCenter = (this.Upper + this.Lower) / 2;
            }
        }

        /// <summary>
        /// Returns the depth from the grade top at the back of the wall given the height above the batter line.
        /// </summary>
        /// <param name="reinforcingHt">Height above the batter line, in metres.</param>
        /// <returns>Depth from the grade top at the back of the wall, in metres.</returns>
        public override Double GetDepth(Double reinforcingHt)
        {
            // Depth is the wall height Ht minus the given height; for example, Ht 6 and a height
            // of 1.5 give a depth of 4.5.
            return (this.WallStructureRef.Geometry.Ht - reinforcingHt);
        }

        /// <summary>
        /// Returns the depth from the designated depth.
        /// </summary>
        /// <param name="reinforcingHt">The height above the batter line to get the depth.</param>
        /// <param name="topHeight">The top height (refence) height for the depth.</param>
        /// <returns>returns the depth.</returns>
        public override Double GetDepth(Double topHeight, Double reinforcingHt)
        {
            // Same subtraction, but measured from a caller-given top instead of the wall height.
            return (topHeight - reinforcingHt);
        }

        /// <summary>
        /// convert the Z coordinate to wall height 
        /// </summary>
        /// <param name="vht">The verticle height to compute. (Z-axis)</param>
        /// <returns>double</returns>
        public override Double GetHeight(Double vht)
        {
            // The inverse of the one-argument GetDepth for the same Ht: GetHeight(GetDepth(h))
            // returns h.
            return this.WallStructureRef.Geometry.Ht - vht;
        }

        /// <summary>
        /// Set geogrid layouts
        /// </summary>
        public override void SetGeogridLayout()
        {
            // Clears Abort so a previous aborted run does not stop this one at once.
            Abort = false;
            // Block height is taken only when at least one wall row exists; with no rows the
            // layout ends with an exception.
            if (this.WallStructureRef.WallRows.Count > 0)
            {
                this.BlockHt = Routines.Routines.GetBlockHeight();
            }
            else
            {
                throw new Exception("No Blocks have been selected.");
            }


            // For this vendor the spacing is a whole number of blocks: with an override,
            // MaxGridSpacing is rounded to whole blocks (for example 1.0 / 0.3 rounds to 3, giving
            // 0.9), otherwise it is one block. The top spacing matches it.
            if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
            {
                this.WMaxSpacing = this.WallStructureRef.Geometry.OverrideSpacing ? Math.Round((double)(this.WallStructureRef.Geometry.MaxGridSpacing / this.BlockHt), 0) * this.BlockHt : this.BlockHt;
                this.TopSpacing = this.WMaxSpacing;
                this.LayerSpacing = (this.WMaxSpacing / this.BlockHt) * this.BlockHt;
            }
            else
            {
                // For one grid and block vendor pair the top spacing is one block. Otherwise it is
                // two blocks when a block is under 1 ft tall, else one block.
                if (GlobalVar.GridVendor == "Tensar" && GlobalVar.BlockVendor.CompanyName == "ReCon")
                {
                    this.TopSpacing = this.BlockHt;
                }
                else
                {
                    if (!Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
                    {
                        if (this.BlockHt < Util.ft_mt(1))
                        {
                            this.TopSpacing = 2 * this.BlockHt;
                        }
                        else
                        {
                            this.TopSpacing = this.BlockHt;
                        }
                    }
                    else
                    {
                        this.TopSpacing = this.BlockHt;
                    }
                }
                // LayerSpacing is taken from the WMaxSpacing already held by the instance.
                this.LayerSpacing = (this.WMaxSpacing / this.BlockHt) * this.BlockHt;
            }
            this.Idx = 0;
            // A new layout needs a primary grid to upgrade into; an existing layout needs at least
            // one layer to check.
            if (this.WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
            {
                if (this.PrimGrid == null)
                {
                    throw new Exception("no primary reinforcing selected");
                }
            }
            else
            {
                if (this.WallStructureRef.Reinforcing.Count == 0)
                {
                    throw new Exception("no primary reinforcing selected");
                }
            }

            if (this.WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
            {
                // The list is rebuilt from scratch. SetReinforcingGeogrids adds the first layer
                // and returns the grid that later layers are copied from.
                this.WallStructureRef.Reinforcing = new List<Reinforcing>();
                this._tmpReinforcing = this.SetReinforcingGeogrids(this.WallStructureRef);
                if (this.WallStructureRef.Reinforcing.Count == 0)
                {
                    throw new Exception("No reinforcing has been added to the list");
                }

                //__ Round to first block size interval 
                double t0;
                // With a top elevation, the height comes from the converted elevation difference.
                // Otherwise Ht is truncated to whole blocks; for example, Ht 6.1 with blocks of
                // 0.2 gives 30 blocks, or 6.0.
                Double gridHeight = this.WallStructureRef.Geometry.TopElevation > 0 ? Util.ConvertUnits_in_ft(this.WallStructureRef.Geometry.TopElevation - this.WallStructureRef.Geometry.BaseElevation) : Math.Truncate(this.WallStructureRef.Geometry.Ht / this.BlockHt) * this.BlockHt;
                // The first layer's height t0 depends on the vendor. By default it is one top
                // spacing below the rounded height; for example, 6.0 − 0.4 = 5.6. One vendor
                // rounds that to whole blocks and then drops half a block.
                if (GlobalVar.BlockVendor.CompanyName == "LockLoad")
                {
                    t0 = Math.Round((gridHeight - this.TopSpacing) / this.BlockHt, 0) * this.BlockHt - this.BlockHt / 2;
                }
                else if (GlobalVar.BlocksAvailable[0].Vendor.CompanyName == "Redi-Rock PC")
                {
                    // For this vendor the full height is kept when it lies at least 1 ft below Ht;
                    // otherwise the first layer drops one block.
                    if (gridHeight <= this.WallStructureRef.Geometry.Ht - Util.ft_mt(1))
                    {
                        t0 = gridHeight;
                    }
                    else
                    {
                        t0 = gridHeight - this.BlockHt;
                    }
                }
                else
                {
                    t0 = gridHeight - this.TopSpacing;
                }
                // A further half-block drop applies when the block vendor name starts with the
                // given five letters and the eighth character of the grid vendor name is "R".
                if (new string(GlobalVar.BlockVendor.CompanyName.Take(5).ToArray()) == "ReCon" && GlobalVar.GridVendor.Length > 7 && GlobalVar.GridVendor.Substring(7, 1) == "R")
                {
                    t0 = t0 - (this.BlockHt / 2);
                }

                // Snaps the first layer to the project's spacing grid. It counts the rounded
                // number of WMaxSpacing steps from the first wall's reference elevation and
                // converts back relative to the base. If the snapped height sits more than a block
                // above t0, one spacing is dropped. Example, with reference and base at 0: t0 5.6
                // and WMaxSpacing 0.6 give 9 steps, or 5.4, which is used.
                if (this.WallStructureRef.Geometry.TopElevation > 0 && GlobalVar.Project.WallData.Count > 0)
                {
                    int spacingsAboveRef = Convert.ToInt16(Math.Round((t0 + Util.ConvertUnits_in_ft(this.WallStructureRef.Geometry.BaseElevation) - Util.ConvertUnits_in_ft(GlobalVar.Project.WallData[0].ReferenceElevation)) / this.WMaxSpacing, 0));
                    double fixedBackElevation = Util.ConvertUnits_in_ft(GlobalVar.Project.WallData[0].ReferenceElevation) + (spacingsAboveRef * this.WMaxSpacing) - Util.ConvertUnits_in_ft(this.WallStructureRef.Geometry.BaseElevation);
                    if (fixedBackElevation - t0 - this.BlockHt > 0.001)
                    {
                        t0 = fixedBackElevation - this.WMaxSpacing;
                    }
                    else
                    {
                        t0 = fixedBackElevation;
                    }
                }

                // The X offset of t0 × tan(Alpha − π/2) puts the origin on the battered face line
                // at height t0.
                this.WallStructureRef.Reinforcing[0].ReinOrigin = new PointF((float)(t0 * Math.Tan(this.WallStructureRef.Geometry.Alpha - (Math.PI / 2))), (float)t0);
                this.WallStructureRef.Reinforcing[0].Lngth = this.WallStructureRef.ResultData.FreinLength;
                // The first layer calls CalcReactions; layers added later call CalcGeometry
                // instead.
                this.CalcReactions(this.WallStructureRef.Reinforcing[0].ReinOrigin.Y, this.WallStructureRef.Reinforcing[0].Lngth);
                // LayerDepth is derived from the origin so that TestLayer and SetVerticalSection
                // see the same depth as the placed layer.
                this.LayerDepth = this.GetDepth(this.WallStructureRef.Reinforcing[0].ReinOrigin.Y);
                // TestLayer returns false only after Abort has been set, so the layout stops with
                // the layers placed so far.
                if (!this.TestLayer())
                {
                    return;
                }

                // Each pass goes one spacing deeper, using whatever spacing TestLayer left, and
                // stops within 0.1 of the base. New layers copy _tmpReinforcing, which may already
                // have been upgraded.
                this.LayerDepth += this.LayerSpacing;
                //__ Loop Until Ht is Zero
                while (this.WallStructureRef.Geometry.Ht - this.LayerDepth > 0.1 && !this.Abort)
                {
                    this.Idx += 1;
                    this.WallStructureRef.Reinforcing.Add(new Reinforcing(this._tmpReinforcing));
                    this.WallStructureRef.Reinforcing[this.Idx].Lngth = this.WallStructureRef.ResultData.FreinLength;
                    this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin = new PointF((float)((this.WallStructureRef.Geometry.Ht - this.LayerDepth) * Math.Tan(this.WallStructureRef.Geometry.Alpha - (Math.PI / 2))), (float)(this.WallStructureRef.Geometry.Ht - this.LayerDepth));
                    this.WallStructureRef.Reinforcing[this.Idx].Intermediate = false;
                    this.WallStructureRef.Reinforcing[this.Idx].IsOnBlockLayer = true;
                    this.CalcGeometry(this.LayerDepth, this.WallStructureRef.Reinforcing[this.Idx].Lngth);
                    if (!this.TestLayer())
                    {
                        return;
                    }
                    this.LayerDepth += this.LayerSpacing;
                    if (this.LayerDepth < this.WallStructureRef.Geometry.Ht && Math.Abs(this.WallStructureRef.Geometry.Ht - this.LayerDepth) > 0.1)
                    {
                        if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS") || GlobalVar.BlocksAvailable[0].Vendor.CompanyName == "Redi-Rock PC")
                        {
                            if (Math.Abs(this.WallStructureRef.Geometry.Ht - this.LayerDepth) < 0.1)
                            {
                                //__ Setting some geometry.
                                this.Idx += 1;
                                this.WallStructureRef.Reinforcing.Add(new Reinforcing(this._tmpReinforcing));
                                this.WallStructureRef.Reinforcing[this.Idx].Lngth = this.WallStructureRef.ResultData.FreinLength;
                                this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin = new PointF(0, (float)0);
                                this.WallStructureRef.Reinforcing[this.Idx].Rc = this.WallStructureRef.Geometry.Rc;
                                this.WallStructureRef.Reinforcing[this.Idx].Intermediate = false;
                                this.WallStructureRef.Reinforcing[this.Idx].IsOnBlockLayer = true;
                                this.CalcGeometry(this.LayerDepth, this.WallStructureRef.Reinforcing[this.Idx].Lngth);
                                if (!this.TestLayer())
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
                // The clearance used for the cap layer check is 0 for two vendors, and otherwise
                // the smaller of two blocks and 32 converted units.
                double spacing;
                //   __ Capping
                if (GlobalVar.BlocksAvailable[0].Vendor.CompanyName == "Redi-Rock PC" || Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
                {
                    //__ Redi-Rock, Token or Keystone does not allow intermediate layer on top of the wall unless there is block spacing between the top of the wall and the beginning of the intermediate layer. 
                    spacing = 0;
                }
                else
                {
                    spacing = Math.Min(2 * this.BlockHt, Util.ConvertUnits_in_ft(32));
                }
                //__ Redi-Rock, BASKETS or Keystone does not allow intermediate layer on top of the wall unless there is block spacing between the top of the wall and the beginning of the intermediate layer. 
                if ((GlobalVar.BlocksAvailable[0].Vendor.CompanyName == "Redi-Rock PC" || Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS")) && Math.Abs(this.WallStructureRef.Geometry.Ht - this.LayerDepth) < 0.1
                    || this.WallStructureRef.Geometry.Ht - this.WallStructureRef.Reinforcing[this.WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y - spacing > 0.1)
                {

                    // For the other vendors, when the last layer's height exceeds that clearance
                    // by more than 0.1, the cap layer is placed one block below the top.
                    if (this.WallStructureRef.Reinforcing[this.WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y - spacing > 0.1 && !Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS") && GlobalVar.BlocksAvailable[0].Vendor.CompanyName != "Redi-Rock PC")
                    {
                        this.LayerDepth = this.WallStructureRef.Geometry.Ht - this.BlockHt;
                    }
                    // The cap layer copies the previous last layer. Its X offset is tan(Batter +
                    // Tilt) × one block and its Y is Ht − LayerDepth. For one vendor, an Rc below
                    // 1 is halved. The cap layer's test result is not checked here.
                    if (Routines.Routines.GT(this.WallStructureRef.Geometry.Ht - this.LayerDepth, 0) || Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, "Redi-Rock PC") || Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS"))
                    {
                        this.Idx += 1;
                        this.WallStructureRef.Reinforcing.Add(new Reinforcing(this.WallStructureRef.Reinforcing[this.Idx - 1]));
                        this.WallStructureRef.Reinforcing[this.Idx].Intermediate = false;
                        this.WallStructureRef.Reinforcing[this.Idx].IsOnBlockLayer = true;
                        this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin = new PointF((float)(Math.Tan(this.WallStructureRef.Geometry.Batter + this.WallStructureRef.Geometry.Tilt) * this.BlockHt), (float)(this.WallStructureRef.Geometry.Ht - this.LayerDepth));
                        this.WallStructureRef.Reinforcing[this.Idx].Lngth = this.WallStructureRef.ResultData.FreinLength;
                        this.WallStructureRef.Reinforcing[this.Idx].Rc = GlobalVar.BlocksAvailable[0].Vendor.CompanyName == "Redi-Rock PC"
                                && this.WallStructureRef.Geometry.Rc < 1
                            ? this.WallStructureRef.Geometry.Rc / 2
                            : this.WallStructureRef.Geometry.Rc;
                        this.TestLayer();

                    }
                }
                // When both elevations are set, layouts whose first layer is not within 0.1 of one
                // block below the top elevation height return here for most vendors.
                if (this.WallStructureRef.Geometry.TopElevation != 0 && this.WallStructureRef.Geometry.BaseElevation != 0 && (!Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BASKETS")))
                {
                    if (GlobalVar.BlocksAvailable[0].Vendor.CompanyName != "Redi-Rock PC")
                    {
                        var capOffset = this.GetCapHt();
                        var maxCap = 0.0;
                        foreach (var cap in capOffset)
                        {
                            if (cap > maxCap) maxCap = cap;
                        }
                        if (!(Math.Abs(Util.ConvertUnits_in_ft(this.WallStructureRef.Geometry.TopElevation - this.WallStructureRef.Geometry.BaseElevation) - this.WallStructureRef.Reinforcing[0].ReinOrigin.Y - this.BlockHt) < 0.1))
                        {
                            return;
                        }
                    }
                    // If the second layer lies more than a block below the first, the first layer
                    // is lowered by one block, keeping its X.
                    if (GlobalVar.BlocksAvailable[0].Vendor.CompanyName != "Redi-Rock PC" && this.WallStructureRef.Reinforcing.Count > 1)
                    {
                        if (this.WallStructureRef.Reinforcing[1].ReinOrigin.Y < (float)((double)this.WallStructureRef.Reinforcing[0].ReinOrigin.Y - this.BlockHt))
                        {
                            this.WallStructureRef.Reinforcing[0].ReinOrigin = new PointF(this.WallStructureRef.Reinforcing[0].ReinOrigin.X, (float)((double)this.WallStructureRef.Reinforcing[0].ReinOrigin.Y - this.BlockHt));
                            return;
                        }
                    }
                }
            }
            else
            {
                // Check mode tests every stored layer in list order, deriving LayerDepth from each
                // origin, and continues whatever each result is.
                this.Idx = 0;
                while (this.Idx < this.WallStructureRef.Reinforcing.Count)
                {
                    this.LayerDepth = this.GetDepth(this.WallStructureRef.Reinforcing[this.Idx].ReinOrigin.Y);
                    this.TestLayer();
                    this.Idx += 1;
                }
            }
        }

        /// <summary>
        /// Sets The type of reinforcings included in the system.
        /// </summary>
        /// <param name="wallStructure">The wall structure of interest.</param>
        /// <returns></returns>
        public override Reinforcing SetReinforcingGeogrids(WallStructure wallStructure)
        {
            // Picks the lightest grid defined: ThirdGrid, else SecGrid, else PrimGrid. It sets
            // that grid's Rc from the wall, adds a copy flagged as on a block layer, and returns
            // the grid itself rather than the copy. If none is defined, nothing is added and null
            // is returned.
            Reinforcing tmpReinforcing1 = null;
            if (this.ThirdGrid != null)
            {
                this.ThirdGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(this.ThirdGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing1 = this.ThirdGrid;
            }
            else if (this.SecGrid != null)
            {
                this.SecGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(this.SecGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing1 = this.SecGrid;
            }
            else if (this.PrimGrid != null)
            {
                this.PrimGrid.Rc = wallStructure.Geometry.Rc;
                wallStructure.Reinforcing.Add(new Reinforcing(this.PrimGrid));
                wallStructure.Reinforcing[wallStructure.Reinforcing.Count - 1].IsOnBlockLayer = true;
                tmpReinforcing1 = this.PrimGrid;
            }
            return tmpReinforcing1;
        }
    }
}
