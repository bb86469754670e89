/*
 * Runs the reinforced-wall design sequence, with spacing, length and stability checks done against
 * the wall held in WallStructureRef and the current Section. Calculate is the driver. It refreshes
 * block data, derives the maximum grid spacing WMaxSpacing, builds the grid objects, and then
 * takes one of two paths. A new calculation derives reinforcement lengths, while a recalculation
 * reuses the lengths already stored. Both paths then call CalcReactions, which chains CalcGeometry
 * and CalcEarthForces before the weight, force and moment sums. The seismic flag on
 * WallStructureRef.Seismic is shared state that several steps switch off and later restore, so the
 * order of these calls matters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CydaZo.Routines;

namespace CydaZo
{
    public partial class ReinforcedDesignLRFD : ReinforcedDesign
    {
        #region Constructor, etc

        public Reinforcing _tmpReinforcing;

        public ReinforcedDesignLRFD(Section section)
            : base(section)
        {
            // Every instance starts on NCMA_09_3rd_Ed, so SetMinimumReinforcementLength takes its
            // first branch unless the method is changed after construction.
            section.DesignMethod = TDesignMethod.NCMA_09_3rd_Ed;
        }

        private GravityAASHTOLRFDDesign GravityAASHTOLRFDDesign { get; set; }
        #endregion

        #region CalculateorRectangles

        /// <summary>
        /// Returns false only when a recalculation finds no reinforcing layers. A new calculation
        /// with no layers throws instead. Results are written into WallStructureRef.ResultData and
        /// into the fields set by the Calc* steps, not returned.
        /// </summary>
        public override bool Calculate(TCalcMode calcMode, List<Reinforcing> reinforcing)
        {
            #region NCMA

            if (calcMode == TCalcMode.cmReCalc)
            {
                ReBuildWall(WallStructureRef);
            }

            // A first row shorter than 0.2 triggers a refresh: each block in BlocksAvailable is
            // copied again from the full list, matched by vendor name and long name. A block with
            // no match is reported in a message box and keeps its current data.
            if (WallStructureRef.WallRows[0].Height_M < 0.2)
            {
                foreach (WallBlocks thisBlock in GlobalVar.BlocksAvailable)
                {
                    int iLev = Routines.Routines.FindBlock( GlobalVar.BlockVendor.CompanyName, thisBlock.LongName, GlobalVar.AllBlocksAvailable);
                    if (iLev < 0)
                    {
                        MessageBox.Show("Unit " + thisBlock.LongName + " not found.");
                    }
                    else
                    {
                        thisBlock.Copy(GlobalVar.AllBlocksAvailable[iLev]);
                    }
                }
            }


            double blockDepth;
            double blockHeight;
            blockDepth = Routines.Routines.GetBlockDepth();
            blockHeight = Routines.Routines.GetBlockHeight();
            // The override path snaps the user's MaxGridSpacing to the nearest whole number of
            // block heights and applies no other limit.
            if (WallStructureRef.Geometry.OverrideSpacing)
            {
                WMaxSpacing = Math.Round(WallStructureRef.Geometry.MaxGridSpacing / blockHeight) * blockHeight;
            }
            else
            {
                // The default spacing is twice the block depth, snapped to whole block heights,
                // but is capped at Util.ft_mt(32.0 / 12.0). When the snapped cap rounds above that
                // limit, one block height is dropped so the result never exceeds it.
                if ((2 * blockDepth) > Util.ft_mt(32.0 / 12.0))
                {
                    int tmp = ((int)Math.Round(Util.ft_mt(32.0 / 12.0) / blockHeight));
                    WMaxSpacing = tmp * blockHeight;

                    if (WMaxSpacing > Util.ft_mt(32.0 / 12.0))
                    {
                        WMaxSpacing = (tmp - 1) * blockHeight;
                    }
                }
                else
                {
                    WMaxSpacing = ((int)Math.Round((2 * blockDepth) / blockHeight)) * blockHeight;
                }
                // This clamps the spacing to MaxGridSpacing. For example, with blockHeight 0.2 and
                // MaxGridSpacing 0.55, Round(2.75) gives 3, or 0.6. That exceeds 0.55, so the
                // spacing becomes 2 × 0.2 = 0.4. The result is never allowed below one block
                // height.
                if (WMaxSpacing > WallStructureRef.Geometry.MaxGridSpacing)
                {
                    int tmpGridMult = (int)Math.Round(WallStructureRef.Geometry.MaxGridSpacing / blockHeight);
                    WMaxSpacing = tmpGridMult * blockHeight;
                    if (Math.Round(WMaxSpacing, 2) > WallStructureRef.Geometry.MaxGridSpacing)
                    {
                        if (tmpGridMult > 1)
                            WMaxSpacing = (tmpGridMult - 1) * blockHeight;
                    }
                    if (WMaxSpacing < blockHeight)
                        WMaxSpacing = blockHeight;
                }
                /*special case for envirolok*/
                if (GlobalVar.BlockVendor.CompanyName == "Envirolok")
                {
                    if (4 * blockHeight < WallStructureRef.Geometry.MaxGridSpacing)
                    {
                        WMaxSpacing = 4 * blockHeight;
                    }
                }
            }
            CalcInitialize(this.Section, WallStructureRef);
            // Each layout overwrites the grid of its type, so the last layout of a type in
            // GridsAvailable wins. The Intermediate flag is checked separately, so one layout can
            // fill both a typed grid and IntermGrid.
            foreach (var reinLayout in GlobalVar.GridsAvailable)
            {
                switch (reinLayout.Reintype)
                {
                    case TReinTypes.rfprimary:
                        {
                            PrimGrid = new Reinforcing(reinLayout);
                            PrimGrid.Rc = WallStructureRef.Geometry.Rc;
                            this.Section.PrimaryGrid = reinLayout.Name;
                            break;
                        }
                    case TReinTypes.rfsecondary:
                        {
                            SecGrid = new Reinforcing(reinLayout);
                            SecGrid.Rc = WallStructureRef.Geometry.Rc;
                            this.Section.SecondaryGrid = reinLayout.Name;
                            break;
                        }
                    case TReinTypes.rfthird:
                        {
                            ThirdGrid = new Reinforcing(reinLayout);
                            ThirdGrid.Rc = WallStructureRef.Geometry.Rc;
                            this.Section.ThirdGrid = reinLayout.Name;
                            break;
                        }
                }

                if (reinLayout.Intermediate)
                {
                    IntermGrid = new Reinforcing(reinLayout);
                    IntermGrid.Rc = WallStructureRef.Geometry.Rc;
                }
            }


            CalcCenterOfMassBlock();
            if (calcMode == TCalcMode.cmNewCalc)
            {
                // A non-zero FixedLen replaces the computed minimum length outright, even when it
                // is shorter.
                WallStructureRef.ResultData.FreinLength = (SetMinimumReinforcementLength(WallStructureRef));
                if (WallStructureRef.Geometry.FixedLen > 0)
                {
                    WallStructureRef.ResultData.FreinLength = WallStructureRef.Geometry.FixedLen;
                }
                // initial calculation for minimum length of reinforcing.  Seismic may alter the value(ok)
                var seismicState = WallStructureRef.Seismic.SeismicOn;
                WallStructureRef.Seismic.SeismicOn = false;
                GetBaseShear();
                SetGeogridLayout();
                if (WallStructureRef.Reinforcing.Count == 0)
                {
                    throw (new Exception("No Reinforcing has been calculated"));
                }
                SetSlidingLength();
                // BaseGridReduction uses the last layer in the list. The pressure is taken at a
                // quarter of its origin Y and multiplied by half of that Y. For example, a Y of
                // 0.8 evaluates the pressure at 0.2 and scales it by 0.4.
                double tmp = (WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4);
                WallStructureRef.ResultData.BaseGridReduction = CalcGridPressure(tmp, seismicState) * ((WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 2));
                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                CalcPullout(WallStructureRef);
                WallStructureRef.Seismic.SeismicOn = seismicState; //put seismic back
                CalcSlidingRein();

                //now find the external stability
                WallStructureRef.Seismic.SeismicOn = false;
                CalcReactions(0, WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth);
                CalcPullout(WallStructureRef);
                CalcSliding();
                CalcOverturning();
                CalcEccentricity();
                CalcBearing(WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth);
                CalcShear();
                CalcBending();
                WallStructureRef.Seismic.SeismicOn = seismicState; //put seismic back
                // SetSlidingLength can change layer lengths after seismic is restored. The loop
                // that follows raises any layer shorter than FreinLength back up to it, so lengths
                // never fall below the static minimum.
                SetSlidingLength();
                //make sure seismic loading doesnt change length, this would cause wall to fail
                foreach (Reinforcing thisReinforcing in WallStructureRef.Reinforcing)
                {
                    if (thisReinforcing.Lngth < WallStructureRef.ResultData.FreinLength)
                        thisReinforcing.Lngth = WallStructureRef.ResultData.FreinLength;
                }
            }
            else
            {
                if (WallStructureRef.Geometry.FixedLen > 0)
                {
                    WallStructureRef.ResultData.FreinLength = WallStructureRef.Geometry.FixedLen;
                }
                // Only the first layer is tested for zero length, but when it is zero every layer
                // is reset. The reset value is MinLh × Ht. With O7HDepth on, it is MinLh × Ht plus
                // the length of the last wall row, rounded to one decimal.
                if ((WallStructureRef.Reinforcing.Count > 0 && WallStructureRef.Reinforcing[0].Lngth == 0))
                {
                    MessageBox.Show("Reinforcing lengths zero, defaulting to minLength");
                    foreach (Reinforcing thisReinforcing in WallStructureRef.Reinforcing)
                    {
                        double tmp;
                        if (GlobalVar.Preferences.O7HDepth)
                        {
                            tmp = Math.Round((WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht) + WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length, 1);
                        }
                        else
                        {
                            tmp = WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht;
                        }
                        thisReinforcing.Lngth = tmp;
                    }
                }
                if (WallStructureRef.Reinforcing.Count == 0)
                {

                    MessageBox.Show("no reinforcing, aborting calc.");
                    return false;
                }
                // In a recalculation the governing length is taken from the last stored layer
                // rather than derived.
                WallStructureRef.ResultData.FreinLength = (WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth);
                CalcSlidingRein();

                SetGeogridLayout();
                {
                    double tmp = (WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4);
                    WallStructureRef.ResultData.BaseGridReduction = CalcGridPressure(tmp, WallStructureRef.Seismic.SeismicOn) * ((WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 2));
                    CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                    // The seismic force steps run only with seismic on. They follow the static
                    // CalcReactions call that used FreinLength.
                    if(WallStructureRef.Seismic.SeismicOn) //print ncma seism forces
                    {
                        CalcSeismicExt();
                        CalcSeismicInt();
                        CalcSeismicTension();
                    }
                    GetBaseShear();
                    CalcSliding();
                    CalcOverturning();
                    // With seismic on, pullout is checked twice. The first check uses reactions
                    // recomputed with seismic off, then the flag is restored and pullout runs
                    // again with the seismic reactions still in place from the earlier call.
                    if (WallStructureRef.Seismic.SeismicOn)
                    {
                        bool tmpSeismic = WallStructureRef.Seismic.SeismicOn;
                        WallStructureRef.Seismic.SeismicOn = false;
                        CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                        CalcPullout(WallStructureRef);
                        WallStructureRef.Seismic.SeismicOn = tmpSeismic;
                    }
                    CalcPullout(WallStructureRef);
                    CalcEccentricity();
                    CalcBearing(WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth);
                    CalcShear();
                    CalcBending();
                }
            }
            // The final reactions are always computed without seismic. The weight, force and
            // moment sums below then run with the flag back at its saved value.
            if (WallStructureRef.Seismic.SeismicOn)
            {
                bool seismicState = WallStructureRef.Seismic.SeismicOn;
                WallStructureRef.Seismic.SeismicOn = false;
                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                WallStructureRef.Seismic.SeismicOn = seismicState;
            }
            else
            {
                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
            }
            CalcWeights();
            CalcVerticals();
            CalcHorizontals();
            CalcLengths();
            CalcLengthsCenter();
            CalcMoments();
            CalcMomentsCenter();
            SumForces();
            SumMoments();
            SumMomentsCenter();
            #endregion NCMA
            return true;
        }

        

        #endregion

        #region NCMA
        /// <summary>
        /// Returns a length that is a whole multiple of Increment and at least MinLh × Ht, unless
        /// MinLen is larger. For example, MinLh 0.7, Ht 5 and Increment 0.15 give 3.5. 3.5 / 0.15
        /// rounds to 23, or 3.45, which is below 3.5, so the result is 3.6. A MinLen of 4 would be
        /// returned as is.
        /// </summary>
        public override double SetMinimumReinforcementLength(WallStructure wallStructure)
        {
            double result;
            if (this.Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
            {
                // When MinLen is at least MinLh × Ht, it is returned without snapping to
                // Increment.
                if (wallStructure.Geometry.MinLen < wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht)
                {
                    result = Math.Round((wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht) / wallStructure.Geometry.Increment) * wallStructure.Geometry.Increment;
                    if (result < wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht)
                        result = result + wallStructure.Geometry.Increment;
                }
                else
                    result = wallStructure.Geometry.MinLen;
            }
            else
            {
                // The other branch counts whole increments in MinLh × Ht and adds one more when
                // the double remainder is positive. With O7HDepth on, it also adds the last wall
                // row's length. For example, 3.5 with Increment 0.5 gives tmpU 7 and no remainder,
                // so hDep is 3.5.
                double tmpU = (int)Math.Floor(wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht / wallStructure.Geometry.Increment);
                double len;
                double hDep;
                if (GlobalVar.Preferences.O7HDepth)
                {
                    if ((wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht % wallStructure.Geometry.Increment) > 0)
                    {
                        hDep = ((tmpU + 1) * wallStructure.Geometry.Increment + wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length);
                    }
                    else
                    {
                        hDep = (tmpU * wallStructure.Geometry.Increment + wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length);
                    }
                }
                else
                {
                    if ((wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht % wallStructure.Geometry.Increment) > 0)
                    {
                        hDep = ((tmpU + 1) * wallStructure.Geometry.Increment);
                    }
                    else
                    {
                        hDep = (tmpU * wallStructure.Geometry.Increment);
                    }
                }
                if (this.Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
                {
                    hDep = (int)(hDep / wallStructure.Geometry.Increment) * wallStructure.Geometry.Increment;
                }
                // After rounding to one decimal, the two loops step hDep up by Increment until it
                // reaches both MinLh × Ht and MinLen. The rounding can drop hDep slightly, which
                // the first loop corrects.
                hDep = Math.Round(hDep, 1);
                len = hDep;
                while (wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht > hDep)
                {
                    hDep = hDep + wallStructure.Geometry.Increment;
                    len = hDep;
                }
                while (wallStructure.Geometry.MinLen > hDep)
                {
                    hDep = hDep + wallStructure.Geometry.Increment;
                    len = hDep;
                }
                result = len;
            }
            return result;
        }

        /// <summary>
        /// Geometry has to run before the earth forces, because CalcEarthForces reads
        /// GeoPts.CalcSlopeInt, which CalcGeometry sets. The three sums run last, after every
        /// weight, force, length and moment step.
        /// </summary>
        public override void CalcReactions(double height, double length)
        {
            CalcGeometry(height, length);
            CalcEarthForces(height);
            CalcWeights();
            CalcVerticals();
            CalcHorizontals();
            WallStructureRef.ExternalEP.CalcSeismicPa();
            CalcLengths();
            CalcLengthsCenter();
            CalcMoments();
            CalcMomentsCenter();
            SumForces();
            SumMoments();
            SumMomentsCenter();
        }

        /// <summary>
        /// Starts from the base geometry, then resets the calculation points to a single-level
        /// local frame. Reinforcement ends, slope intercept and local heights are derived from the
        /// given length.
        /// </summary>
        public override void CalcGeometry(double localHt, double length)
        {
            base.CalcGeometry(localHt, length);
            EarthPressure tmpEarth = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            double bottomLength = length;

            // Applies only when the first two rows have equal lengths. GradeTop.X is moved out to
            // the horizontal reach of the first such row that ends past it, with its length
            // projected by cos(Tilt). A positive tilt adds the first row's height × tan(Tilt).
            if (WallStructureRef.WallRows.Count > 1)
            {
                if (WallStructureRef.WallRows[0].Length == WallStructureRef.WallRows[1].Length)
                {
                    if(WallStructureRef.WallRows[0].Length + WallStructureRef.WallRows[0].BlockOrigin.X > WallStructureRef.GeoPts.GradeTop.X)
                    {
                        WallStructureRef.GeoPts.GradeTop.X = (float)(WallStructureRef.WallRows[0].Length * Math.Cos(WallStructureRef.Geometry.Tilt) + WallStructureRef.WallRows[0].BlockOrigin.X);
                        if(WallStructureRef.Geometry.Tilt > 0)
                        {
                            WallStructureRef.GeoPts.GradeTop.X += (float)(WallStructureRef.WallRows[0].Height_M * Math.Tan(WallStructureRef.Geometry.Tilt));
                        }
                    }
                    else if(WallStructureRef.WallRows[1].Length + WallStructureRef.WallRows[1].BlockOrigin.X > WallStructureRef.GeoPts.GradeTop.X )
                    {
                        WallStructureRef.GeoPts.GradeTop.X = (float)(WallStructureRef.WallRows[1].Length * Math.Cos(WallStructureRef.Geometry.Tilt) + WallStructureRef.WallRows[1].BlockOrigin.X);
                        if (WallStructureRef.Geometry.Tilt > 0)
                        {
                            WallStructureRef.GeoPts.GradeTop.X += (float)(WallStructureRef.WallRows[0].Height_M * Math.Tan(WallStructureRef.Geometry.Tilt));
                        }
                    }
                }
            }

            // The second row's length is used as the top length when there is one. A single-row
            // wall uses its only row.
            double topLength;
            if (WallStructureRef.WallRows.Count > 1)
            {
                topLength = WallStructureRef.WallRows[1].Length;
            }
            else
            {
                topLength = WallStructureRef.WallRows[0].Length;
            }

            
            // slopeAngle holds the tangent of the slope angle, not the angle. It is used as a
            // rise-per-run factor for CalcVertBack.
            double slopeAngle = Math.Tan(WallStructureRef.Geometry.SlopeAngle);
            WallStructureRef.GeoPts.CalcBottomFront.X = WallStructureRef.GeoPts.BottomBack.X;
            WallStructureRef.GeoPts.CalcBottomFront.Y = WallStructureRef.GeoPts.BottomBack.Y;
            WallStructureRef.GeoPts.ReinEndBottom.X = (float)(WallStructureRef.GeoPts.BottomFront.X + bottomLength);
            WallStructureRef.GeoPts.ReinEndBottom.Y = WallStructureRef.GeoPts.BottomBack.Y;
            WallStructureRef.GeoPts.ReinEndTop.X = (float)(WallStructureRef.GeoPts.GradeTopFront.X + bottomLength - topLength);
            WallStructureRef.GeoPts.ReinEndTop.Y = WallStructureRef.GeoPts.GradeTop.Y;

            // The calculated bottom end is measured from zero in the local frame. It is never
            // shorter than topLength, so a bottom length of 3 with a top length of 3.5 becomes
            // 3.5.
            WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)bottomLength; //reset to local scale for ncma calcs(ncma is one level calcs only)
            if (WallStructureRef.GeoPts.CalcReinEndBottom.X < (float)topLength)
            {
                WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)topLength;
            }
            WallStructureRef.GeoPts.CalcReinEndBottom.Y = WallStructureRef.GeoPts.CalcBottomFront.Y;
            // The top end is offset from the bottom end by tan(FFaceAngle) × Ht, which follows the
            // external face angle over the full wall height.
            WallStructureRef.GeoPts.CalcReinEndTop.X = (float)(WallStructureRef.GeoPts.CalcReinEndBottom.X + Math.Tan(WallStructureRef.ExternalEP.FFaceAngle) * WallStructureRef.Geometry.Ht);
            WallStructureRef.GeoPts.CalcReinEndTop.Y = WallStructureRef.GeoPts.ReinEndTop.Y;
            double tmpAngle = tmpEarth.FFaceAngle;

            // For AASHTO and LRFD designs with a batter under 10 degrees, the slope intercept is
            // found along a vertical line at π/2. In all other cases the line is tilted back by
            // the face angle.
            if (this.Section.DesignType == TDesign.AASHTO || this.Section.DesignType == TDesign.LRFD)
            {
                if (WallStructureRef.Geometry.Batter < Util.Radians(10))
                {
                    WallStructureRef.GeoPts.CalcSlopeInt = tmpEarth.FindSlopeIntercept(WallStructureRef, Math.PI / 2, false);
                }
                else
                {
                    WallStructureRef.GeoPts.CalcSlopeInt = tmpEarth.FindSlopeIntercept(WallStructureRef, Math.PI / 2 - tmpAngle, false);
                }
            }
            else
            {
                WallStructureRef.GeoPts.CalcSlopeInt = tmpEarth.FindSlopeIntercept(WallStructureRef, Math.PI / 2 - tmpAngle, false);
            }
            // In gravity mode the external local height uses SlopeInt plus the last row's length ×
            // sin(Tilt). Otherwise the internal height is measured from localHt to the top, and
            // the external height is the intercept's rise above BottomBack.
            if (GlobalVar.Gravity)
            {
                tmpEarth.FLocalHeight = (WallStructureRef.GeoPts.SlopeInt.Y + Math.Sin(WallStructureRef.Geometry.Tilt) * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length);
            }
            else
            {
                WallStructureRef.InternalEP.FLocalHeight = (WallStructureRef.Geometry.Ht - localHt);
                tmpEarth.FLocalHeight = (WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.BottomBack.Y);
            }
            WallStructureRef.GeoPts.CalcVertBack.X = WallStructureRef.GeoPts.ReinEndBottom.X;
            // When the slope levels off beyond the top reinforcement end, CalcVertBack.Y is
            // projected up the slope from SlopeToe. Otherwise it takes the slope-off height.
            if (WallStructureRef.GeoPts.SlopeOff.X > WallStructureRef.GeoPts.ReinEndTop.X)
            {
                WallStructureRef.GeoPts.CalcVertBack.Y = (float)((WallStructureRef.GeoPts.ReinEndBottom.X -
                    WallStructureRef.GeoPts.SlopeToe.X) * slopeAngle + WallStructureRef.GeoPts.GradeTop.Y);
            }
            else
            {
                WallStructureRef.GeoPts.CalcVertBack.Y = WallStructureRef.GeoPts.SlopeOff.Y;

            }
        }

        /// <summary>
        /// Copies soil properties into the external and internal earth-pressure objects and chooses
        /// wall friction and slope angles. It then computes both pressures, and at localHt 0 also
        /// the failure-plane lines. GammaSub is GammaSat minus the water unit weight.
        /// </summary>
        public override void CalcEarthForces(double localHt)
        {
            WallStructureRef.ExternalEP.FPhi = WallStructureRef.ExternalSoil.Phi;
            WallStructureRef.ExternalEP.FCoh = WallStructureRef.ExternalSoil.Coh;
            WallStructureRef.ExternalEP.FGamma = WallStructureRef.ExternalSoil.Gamma;
            WallStructureRef.ExternalEP.FGammaSub = WallStructureRef.ExternalSoil.GammaSat - GlobalVar.GammaWater;
            WallStructureRef.ExternalEP.FFillType = WallStructureRef.ExternalSoil.FillTypes;
            // With NCMAVerticalForceBeta, the external delta is zero on flat ground. On a slope it
            // equals the slope angle, or an effective broken-back angle when the slope ends within
            // twice the intercept height. The FSlopeAngle set here is overwritten below, so only
            // its copy in FDelta remains.
            if (this.Section.NCMAVerticalForceBeta)
            {
                if (WallStructureRef.Geometry.SlopeAngle == 0)
                {
                    WallStructureRef.ExternalEP.FDelta = 0;
                }
                else
                {
                    if (WallStructureRef.GeoPts.SlopeOff.X < 2 * WallStructureRef.GeoPts.CalcSlopeInt.Y)
                    {//slope is between wall and intercept
                        WallStructureRef.ExternalEP.FSlopeAngle =
                            Math.Atan((WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.CalcSlopeInt.Y) /
                                       (2 * WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.CalcSlopeInt.X));
                    }
                    else
                    {
                        WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                    }
                    WallStructureRef.ExternalEP.FDelta = WallStructureRef.ExternalEP.FSlopeAngle;
                }

            }
            else
            {
                // Without the beta option, delta is the preference factor × Phi when SpecDelta is
                // on, or the full Phi otherwise.
                if (GlobalVar.Preferences.SpecDelta)
                {
                    WallStructureRef.ExternalEP.FDelta = GlobalVar.Preferences.Delta * WallStructureRef.ExternalSoil.Phi;
                }
                else
                {
                    WallStructureRef.ExternalEP.FDelta = WallStructureRef.ExternalSoil.Phi;
                }
            }
            WallStructureRef.InternalEP.FPhi = WallStructureRef.InternalSoil.Phi;
            WallStructureRef.InternalEP.FCoh = WallStructureRef.InternalSoil.Coh;
            WallStructureRef.InternalEP.FGamma = WallStructureRef.InternalSoil.Gamma;
            WallStructureRef.InternalEP.FGammaSub = WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater;
            WallStructureRef.InternalEP.FFillType = WallStructureRef.InternalSoil.FillTypes;
            // Internal delta is always two thirds of the internal Phi. The float cast makes the
            // 2/3 a fractional division instead of integer division, which would give zero.
            WallStructureRef.InternalEP.FDelta = (float)2 / 3 * WallStructureRef.InternalSoil.Phi;
            // The resultant angle is delta minus the face angle, never negative. For example, a
            // delta of 0.5 and a face angle of 0.1 give 0.4, while a face angle of 0.6 gives 0.
            if ((WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle) > 0)
            {
                WallStructureRef.ExternalEP.ResultAngle = WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle;
            }
            else
            {
                WallStructureRef.ExternalEP.ResultAngle = 0;
            }

            if ((WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle) > 0)
            {
                WallStructureRef.InternalEP.ResultAngle = WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle;
            }
            else
            {
                WallStructureRef.InternalEP.ResultAngle = 0;
            }
            // The external slope angle is zeroed when the slope ends before the grade-top X, so
            // only a slope reaching past the grade top loads the external pressure.
            WallStructureRef.InternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
            if (WallStructureRef.Geometry.SlopeAngle != 0)
            {
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.GradeTop.X)
                {
                    WallStructureRef.ExternalEP.FSlopeAngle = 0;
                }
                else
                {
                    WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                }
            }
            else
            {
                WallStructureRef.ExternalEP.FSlopeAngle = 0;
            }
            WallStructureRef.ExternalEP.CalcEarthPressure(localHt);
            WallStructureRef.InternalEP.CalcEarthPressure(localHt);
            // Failure-plane lines are only computed for the full-height case, where localHt is
            // zero. Calls at other heights leave the previous lines in GeoPts.
            if (localHt == 0)
            {
                WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.InternalEP.FRho, true);
                if (GlobalVar.Gravity)
                {
                    WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.ExternalEP.FRho, false);
                }
                else
                {
                    // AASHTO design (both LRFD and 02)  uses PHI + (PHI/2), NCMA uses RHO
                    if ((this.Section.DesignMethod == TDesignMethod.AASHTO_LRFD) || (this.Section.DesignMethod == TDesignMethod.AASHTO_LRFD_2012) || (this.Section.DesignMethod == TDesignMethod.AASHTO_2002) || (this.Section.DesignMethod == TDesignMethod.CAN_CSA_S6) || (this.Section.DesignMethod == TDesignMethod.AASHTO_2020_STIFFNESS))
                    {
                        WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, (Math.PI / 4 + WallStructureRef.InternalSoil.Phi / 2), true);
                    }
                    else
                    {
                        WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.InternalEP.FRho, true);
                    }
                    WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.ExternalEP.FRho, false);
                }
            }
        }


        #endregion

      
    }
}
