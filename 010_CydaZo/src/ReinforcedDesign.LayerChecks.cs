/*
 * Checks the reinforcing layer at index Idx of a reinforced wall and swaps in other grids until
 * that layer carries its tension. TestLayer first calls SetVerticalSection and
 * SetVerticalSectionIntermediate, which give the layer a band of wall height it is responsible
 * for. It then scales the tensions from CalcGridPressure to that band, sums the weight of the
 * facing rows above the layer as the connection's normal load, and derives allowable and design
 * tensions. In new-calculation mode, a layer that fails TensionOk either has its primary spacing
 * tightened or is replaced by a copy of the grid from GetNextGrid, and then it is tested again.
 * The methods share class state such as Idx, Upper, Lower, LayerSpacing, Ta, Design and TsDesign,
 * so Upper and Lower end each pass holding the intermediate band's values.
 */
using CydaZo.Routines;

namespace CydaZo
{
    public partial class ReinforcedDesign : GravityDesign
    {
        /// <summary>
        /// Returns true when the layer is accepted, when it is a basket layer without a connection
        /// record, or when primary spacing was changed. Returns false when Abort is set. Throws if
        /// a non-basket layer has no connection record or no next grid exists. The results are
        /// written onto Section.WallStructure.Reinforcing[Idx] and into Ta, Design and TsDesign.
        /// </summary>
        public virtual bool TestLayer()
        {
            // Each pass re-tests the grid now at Idx. Only a grid replacement further down leads
            // to another pass. Every other path returns, so the loop ends on its own only if Abort
            // is already set.
            while (!Abort)
            {
                // Both bands must be set before the pressure calls, because VertCenter,
                // VertCenterInterm, VertSection and VertSectionInterm feed the scaling below.
                SetVerticalSection();
                SetVerticalSectionIntermediate();
                // Pressure stays 0 unless water is on, the layer lies below the back water level,
                // and the back level is above the front level.
                double Pressure = 0;
                if (Section.WallStructure.Geometry.Water)
                {
                    // Water differential acts only on layers below the back water elevation. Other
                    // layers get a Tmax_Water of zero.
                    if (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y < Section.WallStructure.GeoPts.W_ElevBack.Y)
                    {
                        if (Section.WallStructure.GeoPts.W_ElevBack.Y > Section.WallStructure.GeoPts.W_ElevFront.Y)
                        {
                            // With the front level above the layer, the head is measured from the
                            // layer itself. For example, back 3.0, front 1.0 and layer 2.0 give
                            // (3.0 − 2.0) × GammaWater.
                            if (Section.WallStructure.GeoPts.W_ElevFront.Y < Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y)
                            {
                                Pressure =
                                    (Section.WallStructure.GeoPts.W_ElevBack.Y -
                                         Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y) *
                                        GlobalVar.GammaWater;
                            }
                            else
                            {
                                // With the layer below the front level, the head is the full
                                // difference between back and front. For example, back 3.0, front
                                // 1.0 and layer 0.5 give 2.0 × GammaWater.
                                Pressure = (Section.WallStructure.GeoPts.W_ElevBack.Y -
                                       Section.WallStructure.GeoPts.W_ElevFront.Y) * GlobalVar.GammaWater;
                            }
                        }

                        // Tmax_Water is computed from the unscaled Pressure, so it is converted
                        // here on its own with the same VertSection / Rc factor.
                        Section.WallStructure.Reinforcing[Idx].Tmax_Water = (Pressure *
                         Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                    }
                    else
                    {
                        Section.WallStructure.Reinforcing[Idx].Tmax_Water = 0;
                    }
                }

                // Reactions use the band centre of this layer but the length of the first layer in
                // the list.
                CalcReactions(Section.WallStructure.Reinforcing[Idx].VertCenter, Section.WallStructure.Reinforcing[0].Lngth);
                CalcGridPressure(Section.WallStructure.Reinforcing[Idx].VertCenter, false, Section.WallStructure.Reinforcing[Idx]);
                // The water pressure is added before the scaling that follows, so it is converted
                // to the per-grid value together with the earth-pressure tension.
                Section.WallStructure.Reinforcing[Idx].Tmax += Pressure;
                Section.WallStructure.Reinforcing[Idx].Tmax_po += Pressure;
                Section.WallStructure.Reinforcing[Idx].Tmax *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc); // Convert per linear length to per grid 
                // The "Cn" tensions are scaled by the intermediate band (VertSectionInterm), while
                // the others use VertSection. For example, VertSection 0.6 and Rc 1.0 multiply
                // Tmax by 0.6.
                Section.WallStructure.Reinforcing[Idx].Tmax_cn *= (Section.WallStructure.Reinforcing[Idx].VertSectionInterm / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_po *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Pa *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Paw1 *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Paw2 *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Paw3 *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Pqll *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].TmaxCn_Pqll *= (Section.WallStructure.Reinforcing[Idx].VertSectionInterm / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Pqll2 *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].TmaxCn_Pqll2 *= (Section.WallStructure.Reinforcing[Idx].VertSectionInterm / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Pqdl *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].TmaxCn_Pqdl *= (Section.WallStructure.Reinforcing[Idx].VertSectionInterm / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_Pqdl2 *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].TmaxCn_Pqdl2 *= (Section.WallStructure.Reinforcing[Idx].VertSectionInterm / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_PqUnformdl *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].TmaxCn_PqUnformdl *= (Section.WallStructure.Reinforcing[Idx].VertSectionInterm / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].Tmax_PaC *= (Section.WallStructure.Reinforcing[Idx].VertSection / Section.WallStructure.Reinforcing[Idx].Rc);
                Section.WallStructure.Reinforcing[Idx].TmaxCn_PaC *= (Section.WallStructure.Reinforcing[Idx].VertSectionInterm / Section.WallStructure.Reinforcing[Idx].Rc);
                // Seismic grid pressures are evaluated at both band centres. Srs_po takes Tmax_po
                // after it has been scaled.
                if (Section.WallStructure.Seismic.SeismicOn)
                {
                    CalcGridPressure(Section.WallStructure.Reinforcing[Idx].VertCenter, true, Section.WallStructure.Reinforcing[Idx]);
                    CalcGridPressure(Section.WallStructure.Reinforcing[Idx].VertCenterInterm, true, Section.WallStructure.Reinforcing[Idx]);
                    Section.WallStructure.Reinforcing[Idx].Srs_po = Section.WallStructure.Reinforcing[Idx].Tmax_po;
                }
                Section.WallStructure.Reinforcing[Idx].Ka = Section.WallStructure.InternalEP.FKa;
                // The net active force over the band is (FPa − FPaC) × VertSection, clamped below
                // at zero.
                Section.WallStructure.Reinforcing[Idx].Pa = (Section.WallStructure.InternalEP.FPa -
                        Section.WallStructure.InternalEP.FPaC) * Section.WallStructure.Reinforcing[Idx].VertSection;
                if (Section.WallStructure.Reinforcing[Idx].Pa < 0)
                    Section.WallStructure.Reinforcing[Idx].Pa = 0;
                double NormLoad = 0;
                double Live = 0;
                double Dead = 0;
                double TmpHeight, FullyGrouted;
                // The loop sums the weight of facing rows from the top down to the layer. It stops
                // at the first row lying deeper than the layer, so it relies on WallRows being
                // ordered from the top.
                foreach (Row iRowInUse in Section.WallStructure.WallRows)
                {
                    double TranslatedHeight;
                    // TranslatedHeight is the depth of the row's base below the wall top, rounded
                    // to 2 decimals. For the vendor matched by CheckName, a row whose depth equals
                    // its own block height gets one more block height added.
                    if (Routines.Routines.CheckName(GlobalVar.BlocksAvailable[0].Vendor.CompanyName, 2, "PC") && System.Math.Round(Section.WallStructure.Geometry.Ht - iRowInUse.Blocks[0].BlockOrigin.Y, 2) == iRowInUse.Blocks[0].Height_M)
                        TranslatedHeight = System.Math.Round(Section.WallStructure.Geometry.Ht - iRowInUse.Blocks[0].BlockOrigin.Y, 2) + iRowInUse.Blocks[0].Height_M;
                    else
                        TranslatedHeight = System.Math.Round(Section.WallStructure.Geometry.Ht - iRowInUse.Blocks[0].BlockOrigin.Y, 2);
                    // Example: with Ht 3.0 and a layer at Y 1.8 (depth 1.2), a row based at Y 2.4
                    // (depth 0.6) counts, while a row at Y 1.6 (depth 1.4) ends the loop.
                    if (TranslatedHeight <= Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y)
                    {
                        if (Section.WallStructure.Geometry.Water)
                        {
                            // With water on, buoyant unit weights replace the dry densities. Rows
                            // designed by unit mass add block weight to Live and infill weight to
                            // Dead.
                            if (iRowInUse.DesignedByUnitMass)
                            {
                                Live += iRowInUse.Concrete_Vol * Routines.Routines.GetBlockBouyantWeight(Section.WallStructure, iRowInUse);
                                Dead += iRowInUse.Granular_V * Routines.Routines.GetGravelBouyantWeight(Section.WallStructure, iRowInUse);
                            }
                            else
                            {
                                // Rows not designed by unit mass are weighed as height × length ×
                                // buoyant unit weight, with no separate infill term.
                                Live += iRowInUse.Height_M * iRowInUse.Length *
                                        Routines.Routines.GetBlockBouyantWeight(Section.WallStructure, iRowInUse);
                            }
                        }
                        else
                        {
                            // In the dry case, unit-mass rows use concrete volume × density plus
                            // granular volume × Granular_M.
                            if (iRowInUse.DesignedByUnitMass)
                            {
                                Live += iRowInUse.Concrete_Vol * iRowInUse.Concrete_Density;
                                Dead += iRowInUse.Granular_V * iRowInUse.Granular_M;
                            }
                            else
                            {
                                Live += iRowInUse.Height_M * iRowInUse.Length * iRowInUse.Density_M;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                TmpHeight = GetHingeHeight(Routines.Routines.GetBlockHeight(),
                    Routines.Routines.GetBlockDepth());
                // Boulder, basket and GeoWeb walls take their normal load from the full design
                // height instead of from the row sum above the layer.
                FullyGrouted = Section.WallStructure.Geometry.DesignHt;
                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 7, "BOULDER")) // Boulder
                {
                    // The normal load is design height × 120 pcf converted to kN/m³ × 2 ft
                    // converted to metres.
                    NormLoad = FullyGrouted * Util.pcf_kNm3(120) *
                        Util.ft_mt(2); // Boulder wall 
                }
                else if (Routines.Routines.ReturnValueBaskets() || Routines.Routines.ReturnValueGeoWeb())
                {
                    // Here the normal load is design height × internal soil unit weight × block
                    // depth.
                    NormLoad = FullyGrouted * Section.WallStructure.InternalSoil.Gamma *
                               Routines.Routines.GetBlockDepth(); // baskets & GeoWebs
                }
                else
                {
                    // For all other facings, the normal load is the row weight summed above the
                    // layer.
                    NormLoad = Live + Dead;
                }
                // A basket layer with no connection record is accepted here, without any connection or
                // strength check.
                if (Routines.Routines.ReturnValueBaskets() && Section.WallStructure.Reinforcing[Idx].ConnRec == null)
                    return true;
                // Every non-basket layer must have a connection record. Without one, the whole
                // layout stops with an exception.
                if (!Routines.Routines.ReturnValueBaskets() && Section.WallStructure.Reinforcing[Idx].ConnRec == null)
                {
                    throw new System.Exception("Grid record not found, terminating layout");
                }
                // The connection capacity comes from the normal load, and both are stored on the
                // layer.
                Section.WallStructure.Reinforcing[Idx].Conn = GetConnection(NormLoad);
                Section.WallStructure.Reinforcing[Idx].Normal = NormLoad;
                if (Section.WallStructure.Seismic.SeismicOn)
                {
                    Section.WallStructure.Reinforcing[Idx].SConn =
                        Section.WallStructure.Reinforcing[Idx].Conn;
                }
                // TAllow is the long-term design strength divided by the static uncertainty
                // factor.
                Section.WallStructure.Reinforcing[Idx].TAllow = Section.WallStructure.Reinforcing[Idx].Ltds /
                                                                Section.WallStructure.IFoS.Uncertainty;
                if (Section.WallStructure.Seismic.SeismicOn)
                {
                    // TAllow is multiplied back by IFoS.Uncertainty, so STAllow equals Ltds × RFcr
                    // / seisIFoS.Uncertainty. For example, Ltds 30, RFcr 2 and seismic uncertainty
                    // 1.1 give about 54.5.
                    Section.WallStructure.Reinforcing[Idx].STAllow =Section.WallStructure.Reinforcing[Idx].TAllow*  Section.WallStructure.Reinforcing[Idx].RFcr*Section.WallStructure.IFoS.Uncertainty/ Section.WallStructure.seisIFoS.Uncertainty;
                    Section.WallStructure.Reinforcing[Idx].Tult_tn = Section.WallStructure.Reinforcing[Idx].Srs_cn +
                                                                     Section.WallStructure.Reinforcing[Idx].Srt_cn;
                }
                // A non-positive or huge TAllow shows a message, sets Abort and returns false,
                // before any tension comparison is made.
                if (Section.WallStructure.Reinforcing[Idx].TAllow <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("error: Ta = 0");
                    Abort = true;
                    return false;
                }
                if (Section.WallStructure.Reinforcing[Idx].TAllow > System.Math.Pow(10, 10))
                {
                    System.Windows.Forms.MessageBox.Show("error: Ta is infinite");
                    Abort = true;
                    return false;
                }
                Ta = Section.WallStructure.Reinforcing[Idx].TAllow;
                // Design is the smaller of Ta and Conn / ConnPeak. For example, Ta 20 with Conn 36
                // and ConnPeak 1.5 gives min(20, 24) = 20.
                if (Ta < Section.WallStructure.Reinforcing[Idx].Conn / Section.WallStructure.IFoS.ConnPeak)
                {
                    Design = Ta;
                }
                else
                {
                    Design = Section.WallStructure.Reinforcing[Idx].Conn / Section.WallStructure.IFoS.ConnPeak;
                }
                // TsDesign is the same minimum with seismic factors: Ta is rescaled by the
                // static-to-seismic uncertainty ratio and compared with Conn / seisIFoS.ConnPeak.
                if (Ta * Section.WallStructure.IFoS.Uncertainty / Section.WallStructure.seisIFoS.Uncertainty <
                    Section.WallStructure.Reinforcing[Idx].Conn /
                    Section.WallStructure.seisIFoS.ConnPeak)
                {
                    TsDesign = Ta * Section.WallStructure.IFoS.Uncertainty / Section.WallStructure.seisIFoS.Uncertainty;
                }
                else
                {
                    TsDesign = Section.WallStructure.Reinforcing[Idx].Conn / Section.WallStructure.seisIFoS.ConnPeak;
                }
                // Outside new-calculation mode the layer is accepted after one pass, without a
                // tension check.
                if (Section.WallStructure.CalcMode == TCalcMode.cmNewCalc)
                {
                    if (TensionOk(Section.WallStructure.Reinforcing[Idx].Tmax))
                    {
                        return true;
                    }
                    // A failing primary grid is not replaced. The method returns true after
                    // leaving spacing as it is or after shrinking it.
                    if (Section.WallStructure.Reinforcing[Idx].Reintype == TReinTypes.rfprimary)
                    {
                        if (GlobalVar.Preferences.FixedReinforcingSpacing)
                            return true;
                        // A basket layer with no spacing yet set gets half a block height.
                        if (Routines.Routines.ReturnValueBaskets() && Routines.Routines.LTE(LayerSpacing, 0))
                        {
                            LayerSpacing = (BlockHt / 2);
                            return true;
                        }
                        // Spacing shrinks by one block height, with one block height as the floor.
                        // For example, with BlockHt 0.2, spacing 0.6 becomes 0.4, and spacing 0.3
                        // becomes 0.2 instead of 0.1.
                        LayerSpacing -= BlockHt;
                        if (Routines.Routines.LT(LayerSpacing, BlockHt))
                            LayerSpacing = BlockHt;
                        return true;
                    }
                    // Non-primary grids are replaced by the grid from GetNextGrid. A copy is
                    // built, so the stored ForthGrid, ThirdGrid, SecGrid or PrimGrid object is not
                    // put into the list itself.
                    Reinforcing nextGrid = GetNextGrid(Section.WallStructure.Reinforcing[Idx]);
                    Reinforcing termGrid = nextGrid == null ? null : new Reinforcing(nextGrid);
                    if (termGrid != null)
                    {
                        // The replacement keeps the position and length of the failing layer, so
                        // the next pass tests it at the same place.
                        termGrid.ReinOrigin = Section.WallStructure.Reinforcing[Idx].ReinOrigin;
                        termGrid.Lngth = Section.WallStructure.Reinforcing[Idx].Lngth;
                        Section.WallStructure.Reinforcing[Idx] = termGrid;
                        tmpReinforcing = termGrid;

                        // The replacement is marked as a full layer on a block course, whatever
                        // flags the source grid had.
                        tmpReinforcing.Intermediate = false;
                        tmpReinforcing.IsOnBlockLayer = true;
                    }
                    else
                    {
                        // A null next grid ends the layout with an exception instead of another
                        // pass.
                        throw new System.Exception("no stronger grid available");
                    }
                }
                else
                {
                    return true;
                }
            }
            // Reached only when Abort is true at the loop test.
            return false;
        }

        /// <summary>
        /// Maps fifth to ForthGrid, forth to ThirdGrid, third to SecGrid, and secondary to
        /// PrimGrid. Any other type, primary included, maps to PrimGrid, so repeated calls climb
        /// the chain until they reach PrimGrid.
        /// </summary>
        public virtual Reinforcing GetNextGrid(Reinforcing renRecord)
        {
            if (renRecord.Reintype == TReinTypes.rffifth)
            {
                return ForthGrid;
            }
            else if (renRecord.Reintype == TReinTypes.rfforth)
            {
                return ThirdGrid;
            }
            else if (renRecord.Reintype == TReinTypes.rfthird)
            {
                return SecGrid;
            }
            else if (renRecord.Reintype == TReinTypes.rfsecondary)
            {
                return PrimGrid;
            }
            else
                return PrimGrid;
        }

        /// <summary>
        /// Sets the band of wall height that layer Idx carries, as elevations Upper and Lower
        /// halfway to its neighbours. Intermediate layers are skipped when finding those
        /// neighbours. The band is written as VertTop/VertBottom depths, VertSection and
        /// VertCenter. Example: with Ht 3.0 and layers at 2.4, 1.8 and 1.2, Idx 1 gets Upper 2.1,
        /// Lower 1.5, VertSection 0.6, VertCenter 1.8, VertTop 0.9 and VertBottom 1.5.
        /// </summary>
        public virtual void SetVerticalSection()
        {
            // Bottom marks a wall whose last layer sits within 0.1 ft of the base.
            bool Bottom = false;
            double tmpY = 0;
            double tmpYBelow = 0;
            if (Section.WallStructure.Reinforcing[Section.WallStructure.Reinforcing.Count - 1].ReinOrigin.Y <
                Util.ft_mt(0.1))
            {
                Bottom = true;
            }
            // The top layer's band reaches up to the top of grade. The other layers stop halfway
            // to the layer above.
            if (Idx == 0)
            {
                Upper = Section.WallStructure.GeoPts.GradeTop.Y;
            }
            else
            {
                tmpY = GetUpperReinforcingY(Idx, Section.WallStructure);
                Upper = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y + tmpY) / 2;
            }
            tmpYBelow = GetLowerReinforcingY(Idx, Section.WallStructure);
            // For the last layer, Lower is LayerSpacing/2 below it when spacing is set, otherwise
            // half its elevation when base friction is on, otherwise the base.
            if (Idx < Section.WallStructure.Reinforcing.Count - 1)
                Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y + tmpYBelow) / 2d;
            else if (LayerSpacing > 0)
                Lower = Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y - LayerSpacing / 2.0;
            else if (GlobalVar.BaseFriction)
            {
                Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y) / 2.0f;
            }
            else
            {
                Lower = 0;
            }
            // When the last layer is at the base, the layer above it reaches down to half of
            // GetHeight(LayerDepth), and the base layer itself reaches down to zero.
            if (Bottom)
            {
                if (Idx == Section.WallStructure.Reinforcing.Count - 2)

                {
                    Lower = GetHeight(LayerDepth) / 2;
                }
                else if (Idx == Section.WallStructure.Reinforcing.Count - 1)
                {
                    Lower = 0;
                }
                else
                    Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y + tmpYBelow) / 2;
            }

            // Lower is clamped at the base. An exact zero then picks the base case below.
            if (Lower < 0)
            {
                Lower = 0;
            }
            // With Lower at zero, VertCenter is half the section height, which equals the
            // midpoint.
            if (Lower == 0)
            {
                if (GlobalVar.BaseFriction)
                {
                    // Under base friction, the bottom depth is set to LayerDepth, and Lower is
                    // moved up to half the layer's elevation before the section is computed. The
                    // band therefore ends above the base.
                    Section.WallStructure.Reinforcing[Idx].VertTop = Section.WallStructure.Geometry.Ht - Upper;
                    Section.WallStructure.Reinforcing[Idx].VertBottom = LayerDepth;
                    Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y / 2f);
                    Section.WallStructure.Reinforcing[Idx].VertSection =
                        Upper - Lower;
                    Section.WallStructure.Reinforcing[Idx].VertCenter =
                       (Upper - Lower) / 2;
                }
                else
                {
                    Section.WallStructure.Reinforcing[Idx].VertTop = Section.WallStructure.Geometry.Ht - Upper;
                    Section.WallStructure.Reinforcing[Idx].VertBottom =
                        Section.WallStructure.Geometry.Ht - Lower;
                    Section.WallStructure.Reinforcing[Idx].VertSection =
                        Upper - Lower;
                    Section.WallStructure.Reinforcing[Idx].VertCenter =
                       (Upper - Lower) / 2;
                }
            }
            else
            {
                // Depths are measured down from the wall top as Ht minus elevation.
                Section.WallStructure.Reinforcing[Idx].VertTop = Section.WallStructure.Geometry.Ht - Upper;
                Section.WallStructure.Reinforcing[Idx].VertBottom = Section.WallStructure.Geometry.Ht - Lower;
                Section.WallStructure.Reinforcing[Idx].VertSection =
                    Upper - Lower;
                Section.WallStructure.Reinforcing[Idx].VertCenter =
                   (Upper + Lower) / 2;
            }
        }

        /// <summary>
        /// Does the same as SetVerticalSection but with the immediate neighbours at Idx − 1 and Idx
        /// + 1, intermediate or not. The results go to the *Interm fields. It runs second, so it
        /// leaves its own values in the shared Upper and Lower.
        /// </summary>
        public virtual void SetVerticalSectionIntermediate()
        {
            bool Bottom = false;
            double tmpY = 0;
            double tmpYBelow = 0;
            
            if (Section.WallStructure.Reinforcing[Section.WallStructure.Reinforcing.Count - 1].ReinOrigin.Y < Util.ft_mt(0.1))
            {
                Bottom = true;
            }

            if (Idx == 0)
            {
                Upper = Section.WallStructure.GeoPts.GradeTop.Y;
            }
            else
            {
                // Every layer counts as a neighbour here, so an intermediate layer narrows this
                // band.
                tmpY = Section.WallStructure.Reinforcing[Idx - 1].ReinOrigin.Y;
                Upper = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y + tmpY) / 2;
            }

            // For the last layer tmpYBelow stays 0, but that value is not used, because the
            // spacing, base-friction and base branches set Lower instead.
            if (Idx < Section.WallStructure.Reinforcing.Count - 1)
                tmpYBelow = Section.WallStructure.Reinforcing[Idx + 1].ReinOrigin.Y;

            if (Idx < Section.WallStructure.Reinforcing.Count - 1)
                Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y + tmpYBelow) / 2d;
            else if (LayerSpacing > 0)
                Lower = Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y - LayerSpacing / 2.0;
            else if (GlobalVar.BaseFriction)
            {
                Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y) / 2.0f;
            }
            else
            {
                Lower = 0;
            }

            if (Bottom)
            {
                if (Idx == Section.WallStructure.Reinforcing.Count - 2)
                {
                    Lower = GetHeight(LayerDepth) / 2;
                }
                else if (Idx == Section.WallStructure.Reinforcing.Count - 1)
                {
                    Lower = 0;
                }
                else
                    Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y + tmpYBelow) / 2;
            }

            if (Lower < 0)
            {
                Lower = 0;
            }
            if (Lower == 0)
            {
                if (GlobalVar.BaseFriction)
                {
                    Section.WallStructure.Reinforcing[Idx].VertTopInterm = Section.WallStructure.Geometry.Ht - Upper;
                    Section.WallStructure.Reinforcing[Idx].VertBottomInterm = LayerDepth;
                    Lower = (Section.WallStructure.Reinforcing[Idx].ReinOrigin.Y / 2f);
                    Section.WallStructure.Reinforcing[Idx].VertSectionInterm =
                        Upper - Lower;
                    Section.WallStructure.Reinforcing[Idx].VertCenterInterm =
                       (Upper - Lower) / 2;
                }
                else
                {
                    Section.WallStructure.Reinforcing[Idx].VertTopInterm = Section.WallStructure.Geometry.Ht - Upper;
                    Section.WallStructure.Reinforcing[Idx].VertBottomInterm =
                        Section.WallStructure.Geometry.Ht - Lower;
                    Section.WallStructure.Reinforcing[Idx].VertSectionInterm =
                        Upper - Lower;
                    Section.WallStructure.Reinforcing[Idx].VertCenterInterm =
                       (Upper - Lower) / 2;
                }
            }
            else
            {
                Section.WallStructure.Reinforcing[Idx].VertTopInterm = Section.WallStructure.Geometry.Ht - Upper;
                Section.WallStructure.Reinforcing[Idx].VertBottomInterm = Section.WallStructure.Geometry.Ht - Lower;
                Section.WallStructure.Reinforcing[Idx].VertSectionInterm =
                    Upper - Lower;
                Section.WallStructure.Reinforcing[Idx].VertCenterInterm =
                   (Upper + Lower) / 2;
            }
        }

        /// <summary>
        /// Returns the elevation of the next layer down, skipping one intermediate layer. It
        /// returns 0 for the last layer.
        /// </summary>
        private double GetLowerReinforcingY(int idx, WallStructure wallStructure)
        {
            if (idx < wallStructure.Reinforcing.Count - 1)
                if (!wallStructure.Reinforcing[idx + 1].Intermediate)
                    return wallStructure.Reinforcing[idx + 1].ReinOrigin.Y;
                else
                    return wallStructure.Reinforcing[idx + 2].ReinOrigin.Y;
            else
                return 0;
        }

        /// <summary>
        /// Returns the elevation of the next layer up, skipping one intermediate layer. It falls
        /// back to the wall height when there is no non-intermediate layer above within two places.
        /// </summary>
        private double GetUpperReinforcingY(int idx, WallStructure wallStructure)
        {
            if ((idx > 0) && !wallStructure.Reinforcing[idx - 1].Intermediate)
                return wallStructure.Reinforcing[idx - 1].ReinOrigin.Y;
            else if (idx > 1)
                return wallStructure.Reinforcing[idx - 2].ReinOrigin.Y;
            else
            {
                return wallStructure.Geometry.Ht;
            }
        }

        /// <summary>
        /// Converts an elevation to a depth below the wall top, floored at zero. For example, Ht
        /// 3.0 with 3.5 gives 0.
        /// </summary>
        public virtual double GetDepth(double reinforcingHt)
        {
            double tmpGetDepth = 0;
            tmpGetDepth = Section.WallStructure.Geometry.Ht - reinforcingHt;
            return tmpGetDepth > 0 ? tmpGetDepth : 0;
        }

        /// <summary>
        /// Plain difference with no floor, so a height above topHeight gives a negative result.
        /// </summary>
        public virtual double GetDepth(double topHeight, double reinforcingHt)
        {
            return topHeight - reinforcingHt;
        }

        /// <summary>
        /// Converts a depth to an elevation measured from the base, or an elevation to a depth,
        /// since the sum with the wall height is the same either way.
        /// </summary>
        public override double GetHeight(double vht)
        {
            return Section.WallStructure.Geometry.Ht - vht;
        }
    }
}
