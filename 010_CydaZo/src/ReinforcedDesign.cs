/*
 * Designs a reinforced segmental retaining wall section on top of the gravity design. Calculate
 * either builds a new layout or re-checks an existing reinforcing layout. A new layout picks a
 * maximum layer spacing from the block size, seeds a minimum reinforcing length and sizes the
 * layers through sliding, pullout and stability checks that run with seismic switched off. Both
 * paths end by rerunning CalcReactions and the force and moment sums, so the outputs match the
 * final lengths. CalcReactions chains CalcGeometry (section points for a given reinforcing length)
 * to CalcEarthForces (soil parameters and slope angles fed into the earth-pressure objects).
 * WallStructureRef, its GeoPts and the Seismic.SeismicOn flag are shared and changed throughout,
 * so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CydaZo.Routines;

namespace CydaZo {
    public partial class ReinforcedDesign : GravityDesign {

        /// <summary>
        /// Largest vertical gap between reinforcing layers. A new calculation in Calculate sets it
        /// to a whole number of block heights.
        /// </summary>
        public double WMaxSpacing;
        /// <summary>
        /// This and the following grid fields are filled by reference through
        /// InitializeGeogridLayers at the start of a new calculation.
        /// </summary>
        public Reinforcing PrimGrid;
        public Reinforcing SecGrid;
        public Reinforcing ThirdGrid;
        public Reinforcing ForthGrid;
        public Reinforcing FifthGrid;
        public Reinforcing IntermGrid;
        public int Idx;
        public double LayerDepth;
        public double Upper;
        public double Lower;
        public double TmpHt;
        public double Design;
        public double TsDesign;
        public double Ta;
        public double LayerSpacing;
        public double BlockHt;
        public double TopSpacing;
        public Boolean Abort;
        private Reinforcing tmpReinforcing;
        
        /// <summary>
        /// Forces the section's design method to NCMA_09_3rd_Ed, which steers
        /// SetMinimumReinforcementLength into its first branch. It also clears GlobalVar.Gravity,
        /// so the plain-slope branch of CalcEarthForces stores both the internal and the external
        /// failure-plane lines.
        /// </summary>
        public ReinforcedDesign(Section section) : base(section) {
            section.DesignMethod = TDesignMethod.NCMA_09_3rd_Ed;
            GlobalVar.Gravity = false;
        }

        /// <summary>
        /// Returns true when it finishes and throws when no reinforcing layers exist. cmNewCalc
        /// designs from scratch. Every other mode, including cmReCalc after its rebuild, takes the
        /// else branch, which evaluates the lengths already on the reinforcing list.
        /// </summary>
        public override Boolean Calculate(TCalcMode calcMode, List<Reinforcing> reinforcing) {
            // The rebuild runs before the mode test, so a recalculation then evaluates the rebuilt
            // wall in the existing-layout branch.
            if (calcMode == TCalcMode.cmReCalc) ReBuildWall(WallStructureRef);

            if (calcMode == TCalcMode.cmNewCalc) {
                // Change blocks to old blocks if less than 8 inches
                if(WallStructureRef.WallRows[0].Height_M < 0.2) {
                    // When the first row is lower than 0.2 m, each available block is overwritten
                    // with its match from the full catalog. The match is looked up by Blktype when
                    // one is set and by LongName otherwise. A block with no match is reported and
                    // left unchanged.
                    foreach(var block in GlobalVar.BlocksAvailable) {
                        int index;
                        if(block.Blktype != null) index = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, block.Blktype, GlobalVar.AllBlocksAvailable, true);
                        else index = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, block.LongName, GlobalVar.AllBlocksAvailable, false);
                        if(index < 0) {
                            MessageBox.Show("Unit " + block.LongName + " not found.");
                        }
                        else block.Copy(GlobalVar.AllBlocksAvailable[index]);
                    }
                }
                // Block depth and height set the default spacing limit below.
                double blockDepth = Routines.Routines.GetBlockDepth();
                double blockHeight = Routines.Routines.GetBlockHeight();
                // With the override on, the user's MaxGridSpacing is rounded to the nearest whole
                // number of block heights, and the result can land above it. Example: 0.75 with
                // 0.2 blocks gives round(3.75) = 4, so the spacing is 0.8.
                if (WallStructureRef.Geometry.OverrideSpacing) {
                    WMaxSpacing = Math.Round(WallStructureRef.Geometry.MaxGridSpacing / blockHeight, 0) * blockHeight;
                }
                else {
                    // By default the spacing is two block depths, capped at the 32/12 value passed
                    // through Util.ft_mt. When two depths exceed the cap, the cap is rounded to
                    // whole blocks and stepped down one block if rounding went over. Example: a
                    // cap near 0.81 with 0.2 blocks gives 4.06, which rounds to 4 blocks, so the
                    // spacing is 0.8.
                    if (2 * blockDepth > Util.ft_mt(32.0 / 12.0)) {
                        int multiple = (int)Math.Round(Util.ft_mt(32.0 / 12.0) / blockHeight, 0);
                        WMaxSpacing = multiple * blockHeight;
                        if (WMaxSpacing > Util.ft_mt(32.0 / 12.0)) {
                            WMaxSpacing = (multiple - 1) * blockHeight;
                        }
                    }
                    else {
                        // Example: depth 0.3 and height 0.2 give 0.6 / 0.2 = 3 blocks, so the
                        // spacing is 0.6.
                        WMaxSpacing = (int)Math.Round(2 * blockDepth / blockHeight, 0) * blockHeight;
                    }

                    if (WMaxSpacing > WallStructureRef.Geometry.MaxGridSpacing) {
                        // MaxGridSpacing then limits the result. It is rounded to whole blocks,
                        // stepped down one block if the value rounded to two decimals still
                        // exceeds the limit and more than one block remains, and never left below
                        // one block height. Example: a limit of 0.5 with 0.2 blocks gives 2.5,
                        // which Math.Round takes to the even 2, so the spacing is 0.4.
                        int multiple = (int)Math.Round(WallStructureRef.Geometry.MaxGridSpacing / blockHeight, 0);
                        WMaxSpacing = multiple * blockHeight;
                        if (Math.Round(WMaxSpacing, 2) > WallStructureRef.Geometry.MaxGridSpacing && multiple > 1) {
                            WMaxSpacing = (multiple - 1) * blockHeight;
                        }
                        if(WMaxSpacing < blockHeight) {
                            WMaxSpacing = blockHeight;
                        }
                    }
                    // In the case of envirolok, we cannot exceed 4 block heights (32in).  This takes priority
                    if(GlobalVar.BlockVendor.CompanyName == "Envirolok") {
                        if (4 * blockHeight < WallStructureRef.Geometry.MaxGridSpacing) {
                            WMaxSpacing = 4 * blockHeight;
                        }
                    }
                }

                Routines.Routines.InitializeGeogridLayers(Section, ref PrimGrid, ref SecGrid, ref ThirdGrid, ref ForthGrid, ref FifthGrid, ref IntermGrid);

                CalcCenterOfMassBlock();

                // Next calculate a reference base reinforcing length, based upon the NCMA Wall height /? ratio
                WallStructureRef.ResultData.FreinLength = SetMinimumReinforcementLength(WallStructureRef);

                // Check if fixed length override is true, if so set length to fixed length
                if(Section.WallStructure.Geometry.FixedLen > 0) {
                    WallStructureRef.ResultData.FreinLength = Section.WallStructure.Geometry.FixedLen;
                }

                // The user's seismic setting is saved and switched off so the base shear, length
                // rules, layout and first reactions are static. It is restored after the first
                // pullout, cleared again for the FS checks, then restored for good.
                Boolean SWTemp = WallStructureRef.Seismic.SeismicOn;
                WallStructureRef.Seismic.SeismicOn = false;

                
                GetBaseShear();

                SetSlidingLength();
                SetOverturningLength();

                // Before creating the reinforcing profile, determine the pressure at the base
                // so the minimum layout length is set correctly
                SetGeogridLayout();
                // Get the grid pressure at the bottom layer
                if (WallStructureRef.Reinforcing.Count == 0) {
                    // This check must come before the next lines, which index the last (bottom)
                    // layer.
                    throw new Exception("No Reinforcing has been calculated");
                }
                // The depth used is a quarter of the bottom layer's origin Y, and the pressure
                // found there is multiplied by half that Y. Example: origin Y 0.4 gives the
                // pressure at 0.1 times 0.2. The saved user seismic setting is passed, not the
                // cleared flag.
                double halfSpacing = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4f;
                WallStructureRef.ResultData.BaseGridReduction = CalcGridPressure(halfSpacing, SWTemp) * (WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 2f);

                // Passes back worse case reactions when static
                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                CalcPullout(WallStructureRef);
                WallStructureRef.Seismic.SeismicOn = SWTemp;

                // Continuing with NCMA's suggested methods, previously calculated the peak reinforcing pull out forces (replaced by reBuildWall())
                // Now find the associated minimum length of reinforcing based upon sliding
                CalcSlidingRein();

                

                // FS checks require calculations with a known reinforcing length, the first iteration will use the previously defined conditions
                WallStructureRef.Seismic.SeismicOn = false;
                // The checks use the bottom layer's length as left by CalcSlidingRein, rather than
                // the seeded FreinLength used in the first reaction pass.
                CalcReactions(0, WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth);
                
                CalcPullout(WallStructureRef);
                CalcSliding();
                CalcOverturning();
                CalcEccentricity();
                CalcBearing(Routines.Routines.GetBaseLength(WallStructureRef));
                CalcShear();
                CalcBending();

                // Reset the seismic flag to the user selected setting
                WallStructureRef.Seismic.SeismicOn = SWTemp;

                //Restore from the NCMA Based Sliding Length calcs
                SetSlidingLength();

                // Any layer shorter than FreinLength (the seeded minimum, or FixedLen when one is
                // set) is raised to it. Longer layers keep their lengths.
                foreach (var Row in WallStructureRef.Reinforcing) {
                    if (Row.Lngth < WallStructureRef.ResultData.FreinLength) {
                        Row.Lngth = WallStructureRef.ResultData.FreinLength;
                    }
                }
            }else {
                // Check if fixed length override is true, if so set length to fixed length
                if (Section.WallStructure.Geometry.FixedLen > 0) {
                    WallStructureRef.ResultData.FreinLength = Section.WallStructure.Geometry.FixedLen;
                }

                //To get irregular geometry after setting NCMA min length
                if (WallStructureRef.Reinforcing.Count > 0 && WallStructureRef.Reinforcing[0].Lngth == 0) {
                    MessageBox.Show("Reinforcing lengths zero, defaulting to minLength");
                    foreach(var rein in WallStructureRef.Reinforcing) {
                        double minLength;
                        if (GlobalVar.Preferences.O7HDepth)
                            minLength = Math.Round(WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht + WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length, 1);
                        else
                            minLength = WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht;
                        rein.Lngth = minLength;
                    }
                }
                // An empty list skips the fill above and throws here, before the bottom layer is
                // read.
                if (WallStructureRef.Reinforcing.Count == 0) {
                    throw new Exception("No reinforcing, aborting calc");
                }
                // The bottom layer, last in the list, supplies FreinLength for every reaction pass
                // that follows.
                WallStructureRef.ResultData.FreinLength = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth;


                // Next setup the specific design geometry in terms of retained soil, pullout lengths, etc.
                CalcSlidingRein();

                // Find the adjusted lengths and place the geogrid
                SetGeogridLayout();
                // Get the grid pressure at the bottom layer
                double halfSpacing = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4f;

                // Same quarter-depth and half-height product as in the new-design path. Here the
                // current seismic flag is passed.
                WallStructureRef.ResultData.BaseGridReduction = CalcGridPressure(halfSpacing, WallStructureRef.Seismic.SeismicOn) * (WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 2f);

                // This is a cross-check that compares extrernal (static, active),
                // seismic extrernal (static, with seismic, dynamic increase), and 
                // inertia, so the reinforcing is set properly according to the above loads.
                CalcReactions(0.0, WallStructureRef.ResultData.FreinLength);

                // The seismic external, internal and tension steps run only with seismic on, after
                // reactions that include seismic.
                if (WallStructureRef.Seismic.SeismicOn) {
                    CalcSeismicExt();
                    CalcSeismicInt();
                    CalcSeismicTension();
                }

                GetBaseShear();
                CalcSliding();
                CalcOverturning();

                // However, only the static condition needs to pass these checks.
                // If seismic is on, temporarily change to static to check the standard FS
                if (WallStructureRef.Seismic.SeismicOn) {
                    // With seismic on, CalcPullout runs once statically here and again after the
                    // flag is restored, so both conditions are evaluated.
                    Boolean t = WallStructureRef.Seismic.SeismicOn;
                    WallStructureRef.Seismic.SeismicOn = false;

                    // Now run the static case, to check the static solutions are met
                    // and reset the reinforcing
                    CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                    CalcPullout(WallStructureRef);
                    WallStructureRef.Seismic.SeismicOn = t;
                }


                
                
                CalcPullout(WallStructureRef);
                CalcEccentricity();
                CalcBearing(Routines.Routines.GetBaseLength(WallStructureRef));
                CalcShear();
            }
            // Reset for data outputs (needed in gravity design and retaining walls)
            if (WallStructureRef.Seismic.SeismicOn) {
                Boolean SWTemp = WallStructureRef.Seismic.SeismicOn;
                WallStructureRef.Seismic.SeismicOn = false;
                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                WallStructureRef.Seismic.SeismicOn = SWTemp;
            }
            else {
                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
            }
            
            // These repeat the tail of CalcReactions on the final state for the data outputs.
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

            return true;
        }

        /// <summary>
        /// Returns the seed reinforcing length. For NCMA_09_3rd_Ed it starts at MinLen and adds
        /// Increment until the value reaches MinLh×Ht. Example: MinLen 1.2, MinLh 0.6, Ht 3 and
        /// Increment 0.3 give 1.2, 1.5, 1.8. A positive Increment is required for the loop to end.
        /// </summary>
        public virtual Double SetMinimumReinforcementLength(WallStructure wallStructure) {
            Double calculatedMinLength = wallStructure.Geometry.MinLen;
            if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed) {
                if (wallStructure.Geometry.MinLen < wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht) {
                    while (calculatedMinLength < wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht) {
                        calculatedMinLength += wallStructure.Geometry.Increment;
                    }
                    // The result is also written to FreinLength here, and Calculate stores the
                    // returned value there again.
                    wallStructure.ResultData.FreinLength = calculatedMinLength;
                }
                else {
                    // When MinLen already meets MinLh×Ht it is used unchanged, even if it is not a
                    // multiple of Increment.
                    wallStructure.ResultData.FreinLength = wallStructure.Geometry.MinLen;
                }
            }
            else {
                // The target MinLh times Ht is counted in whole increments. One more increment is
                // added when there is any remainder.
                double increments = (int)Math.Floor(wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht / wallStructure.Geometry.Increment);
                double temp;
                // O7HDepth adds the last wall row's length to the rounded-up target. Example:
                // MinLh×Ht 2.1 with Increment 0.5 floors to 4 with a remainder of 0.1, giving
                // 5×0.5 = 2.5, plus a 0.3 row = 2.8.
                if (GlobalVar.Preferences.O7HDepth) {
                    if ((wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht % wallStructure.Geometry.Increment) > 0) {
                        temp = (increments + 1) * wallStructure.Geometry.Increment + wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length;
                    }
                    else {
                        temp = increments * wallStructure.Geometry.Increment + wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length;
                    }
                }
                else {
                    if ((wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht % wallStructure.Geometry.Increment) > 0) {
                        temp = (increments + 1) * wallStructure.Geometry.Increment;
                    }
                    else {
                        temp = increments * wallStructure.Geometry.Increment;
                    }
                }
                if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed) {
                    temp = (int)(temp / wallStructure.Geometry.Increment) * wallStructure.Geometry.Increment;
                }
                // After rounding to one decimal, the value rises in whole increments until it
                // reaches MinLh×Ht and then MinLen, so it is at least both. Example: 2.5 with
                // MinLen 3.0 and Increment 0.5 becomes 3.0.
                temp = Math.Round(temp, 1);
                calculatedMinLength = temp;
                while (wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht > temp) {
                    temp = temp + wallStructure.Geometry.Increment;
                    calculatedMinLength = temp;
                }
                while (wallStructure.Geometry.MinLen > temp) {
                    temp = temp + wallStructure.Geometry.Increment;
                    calculatedMinLength = temp;
                }
            }
            
            
            return calculatedMinLength;
        }

        /// <summary>
        /// Rebuilds geometry for the given reinforcing length, then earth forces at the given
        /// height. It then runs the weight, vertical and horizontal forces, the seismic components
        /// on both pressure objects, and the lever arms, moments and sums. Every call in this class
        /// passes height 0.
        /// </summary>
        public virtual void CalcReactions(double height, double length) {

            CalcGeometry(height, length);
            // If gravity design, reinforcing lengths are unknown until inside this function.
            
            CalcEarthForces(height);

            CalcWeights();
            CalcVerticals();
            CalcHorizontals();

            WallStructureRef.ExternalEP.CalcSeismicPa();
            WallStructureRef.InternalEP.CalcSeismicPa();

            CalcLengths();   // stability analysis
            CalcLengthsCenter();   // stability analysis
            CalcMoments();
            CalcMomentsCenter();
            SumForces();
            SumMoments();
            SumMomentsCenter();
        }

        /// <summary>
        /// Runs the base gravity geometry for localHt, then places the reinforced-zone points from
        /// the reinforcing length. Only earthPresExternal, TFH_mt and slopeTan feed the points set
        /// below.
        /// </summary>
        public virtual void CalcGeometry(double localHt, double length) {
            base.CalcGeometry(localHt);

            EarthPressure earthPresExternal = Routines.Routines.GetEarthPressureExternal(WallStructureRef);

            // Now update geometry by reinforcing length and pullout geometry
            double length1 = length;

            // When the first two rows share a length, GradeTop.X moves out to the end of the first
            // of those rows that reaches past it. That end is projected by cos(Tilt) and, for
            // positive Tilt, shifted by the first row's height × tan(Tilt). Example: length 1.0,
            // origin 0.1 and Tilt 0 give 1.1.
            if (WallStructureRef.WallRows.Count > 1)
            {
                if(WallStructureRef.WallRows[0].Length == WallStructureRef.WallRows[1].Length)
                {
                    if (WallStructureRef.WallRows[0].Length + WallStructureRef.WallRows[0].BlockOrigin.X > WallStructureRef.GeoPts.GradeTop.X)
                    {
                        WallStructureRef.GeoPts.GradeTop.X = (float)(WallStructureRef.WallRows[0].Length * Math.Cos(WallStructureRef.Geometry.Tilt) + WallStructureRef.WallRows[0].BlockOrigin.X);
                        if (WallStructureRef.Geometry.Tilt > 0)
                        {
                            WallStructureRef.GeoPts.GradeTop.X += (float)(WallStructureRef.WallRows[0].Height_M * Math.Tan(WallStructureRef.Geometry.Tilt));
                        }
                    }
                    else if (WallStructureRef.WallRows[1].Length + WallStructureRef.WallRows[1].BlockOrigin.X > WallStructureRef.GeoPts.GradeTop.X)
                    {
                        WallStructureRef.GeoPts.GradeTop.X = (float)(WallStructureRef.WallRows[1].Length * Math.Cos(WallStructureRef.Geometry.Tilt) + WallStructureRef.WallRows[1].BlockOrigin.X);
                        if (WallStructureRef.Geometry.Tilt > 0)
                        {
                            WallStructureRef.GeoPts.GradeTop.X += (float)(WallStructureRef.WallRows[0].Height_M * Math.Tan(WallStructureRef.Geometry.Tilt));
                        }
                    }
                }
            }

            double blockHt = WallStructureRef.Geometry.Ht - localHt;
            int baseIndex = Routines.Routines.GetBaseIndex(WallStructureRef);

            // Bottom front is the first block of the base row. Bottom back drops below it by
            // sin(Tilt) × the base row length. Example: length 1.2 at a Tilt of 0.1 rad drops it
            // by about 0.12.
            WallStructureRef.GeoPts.BottomFront.X = WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.X;
            WallStructureRef.GeoPts.BottomFront.Y = WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.Y;
            WallStructureRef.GeoPts.BottomBack.X = Routines.Routines.GetBottomBackX(WallStructureRef, baseIndex);
            WallStructureRef.GeoPts.BottomBack.Y = (float)(WallStructureRef.GeoPts.BottomFront.Y - Math.Sin(WallStructureRef.Geometry.Tilt) * WallStructureRef.WallRows[baseIndex].Length);

            double blockHeight = Routines.Routines.GetBlockHeight();

            double TFH_mt;
            // TFH_mt is the second row's length when there are two or more rows, else the first
            // row's. It sets the floor for the calculated end and the offset at the top end.
            if (WallStructureRef.WallRows.Count > 1) TFH_mt = WallStructureRef.WallRows[1].Length;
            else TFH_mt = WallStructureRef.WallRows[0].Length;


            double slopeTan = Math.Tan(WallStructureRef.Geometry.SlopeAngle);

            // The calculation origin sits at bottom back. ReinEndBottom lies the reinforcing
            // length beyond the base front, level with bottom back. ReinEndTop sits at grade
            // height, the length minus TFH_mt beyond GradeTopFront.
            WallStructureRef.GeoPts.CalcBottomFront.X = WallStructureRef.GeoPts.BottomBack.X;
            WallStructureRef.GeoPts.CalcBottomFront.Y = WallStructureRef.GeoPts.BottomBack.Y;
            WallStructureRef.GeoPts.ReinEndBottom.X = (float)(WallStructureRef.GeoPts.BottomFront.X + length1);
            WallStructureRef.GeoPts.ReinEndBottom.Y = WallStructureRef.GeoPts.BottomBack.Y;
            WallStructureRef.GeoPts.ReinEndTop.X = (float)(WallStructureRef.GeoPts.GradeTopFront.X + length1 - TFH_mt);
            WallStructureRef.GeoPts.ReinEndTop.Y = WallStructureRef.GeoPts.GradeTop.Y;


            // The calculated bottom end uses the raw length, floored at TFH_mt (0.5 with TFH 0.6
            // becomes 0.6). The top end leans out by tan(FFaceAngle) × Ht.
            WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)(length1);
            if (WallStructureRef.GeoPts.CalcReinEndBottom.X < (float)TFH_mt)
                WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)TFH_mt;

            WallStructureRef.GeoPts.CalcReinEndBottom.Y = WallStructureRef.GeoPts.CalcBottomFront.Y;
            WallStructureRef.GeoPts.CalcReinEndTop.X =
                (float)(WallStructureRef.GeoPts.CalcReinEndBottom.X + Math.Tan(WallStructureRef.ExternalEP.FFaceAngle) * WallStructureRef.Geometry.Ht);
            WallStructureRef.GeoPts.CalcReinEndTop.Y = WallStructureRef.GeoPts.ReinEndTop.Y;

            double angle_external = earthPresExternal.FFaceAngle;
            // The intercept is searched along the line at a right angle minus the external face
            // angle.
            WallStructureRef.GeoPts.CalcSlopeInt = earthPresExternal.FindSlopeIntercept(WallStructureRef,
                                                     0.5 * Math.PI - angle_external, false);

            // The internal local height is the total height less localHt. The external local
            // height is the slope intercept's height above bottom back.
            WallStructureRef.InternalEP.FLocalHeight = WallStructureRef.Geometry.Ht - localHt;
            earthPresExternal.FLocalHeight = WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.BottomBack.Y;

            WallStructureRef.GeoPts.CalcVertBack.X = WallStructureRef.GeoPts.ReinEndBottom.X;

            // When the crest lies beyond the reinforcing top end, the back height is read on the
            // slope line through SlopeToe at the reinforcing end, measured from GradeTop.Y.
            // Otherwise it is the crest height SlopeOff.Y.
            if (WallStructureRef.GeoPts.SlopeOff.X > WallStructureRef.GeoPts.ReinEndTop.X) {
                WallStructureRef.GeoPts.CalcVertBack.Y = (float)((WallStructureRef.GeoPts.ReinEndBottom.X - WallStructureRef.GeoPts.SlopeToe.X) * slopeTan + WallStructureRef.GeoPts.GradeTop.Y);
            }
            else {
                WallStructureRef.GeoPts.CalcVertBack.Y = WallStructureRef.GeoPts.SlopeOff.Y;
            }
        }

        public virtual void CalcEarthForces(double localHt) {
            // Each call copies the soil properties into both pressure objects, sets the friction
            // and result angles, chooses the slope angles, then computes the pressures.
            WallStructureRef.ExternalEP.FPhi = WallStructureRef.ExternalSoil.Phi;
            WallStructureRef.ExternalEP.FCoh = WallStructureRef.ExternalSoil.Coh;
            WallStructureRef.ExternalEP.FGamma = WallStructureRef.ExternalSoil.Gamma;
            // Submerged unit weight is saturated weight less the water weight.
            WallStructureRef.ExternalEP.FGammaSub = WallStructureRef.ExternalSoil.GammaSat - GlobalVar.GammaWater;
            WallStructureRef.ExternalEP.FFillType = WallStructureRef.ExternalSoil.FillTypes;

            // External delta is Preferences.Delta × phi when SpecDelta is on, otherwise phi
            // itself. Internal delta is always two thirds of phi, so a phi of 30 gives 20.
            if (GlobalVar.Preferences.SpecDelta)
                WallStructureRef.ExternalEP.FDelta = GlobalVar.Preferences.Delta * WallStructureRef.ExternalSoil.Phi;
            else WallStructureRef.ExternalEP.FDelta = WallStructureRef.ExternalSoil.Phi;

            WallStructureRef.InternalEP.FPhi = WallStructureRef.InternalSoil.Phi;
            WallStructureRef.InternalEP.FCoh = WallStructureRef.InternalSoil.Coh;
            WallStructureRef.InternalEP.FGamma = WallStructureRef.InternalSoil.Gamma;
            WallStructureRef.InternalEP.FGammaSub = WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater;
            WallStructureRef.InternalEP.FFillType = WallStructureRef.InternalSoil.FillTypes;
            WallStructureRef.InternalEP.FDelta = 0.6666667f * WallStructureRef.InternalSoil.Phi;

            // Result angle is delta less the face angle, floored at zero. Example: delta 20 and
            // face 25 give 0.
            if (WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle > 0) {
                WallStructureRef.ExternalEP.ResultAngle = WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle;
            }
            else {
                WallStructureRef.ExternalEP.ResultAngle = 0;
            }
            if (WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle > 0) {
                WallStructureRef.InternalEP.ResultAngle = WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle;
            }
            else {
                WallStructureRef.InternalEP.ResultAngle = 0;
            }

            if (WallStructureRef.InternalEP.FZoneInternal && GlobalVar.Preferences.UseEquivalentSlope)
            {
                // Per-layer mode recomputes the internal angle on every call. The external angle
                // changes only when a layer sits at DesignHt and the slope is not flat, and it
                // otherwise keeps its previous value. The external angle is 0 when the crest ends
                // before GradeTop, the full slope when the crest lies beyond twice the back height
                // at full height, and the equivalent angle otherwise.
                if(GlobalVar.Preferences.UseEquivalentSlopeStEachLayer)
                {
                    int foundIndex = Routines.Routines.FindReinforcingIndex(WallStructureRef, WallStructureRef.Geometry.DesignHt, WallStructureRef.Reinforcing);
                    Boolean reinFound = !(foundIndex == -1);
                    WallStructureRef.InternalEP.FSlopeAngle = CalcEquivalentSlopeAngle(WallStructureRef, true);
                    WallStructureRef.Geometry.InternalEquivalentSlopeAngle = WallStructureRef.InternalEP.FSlopeAngle;

                    if (reinFound)
                    {
                        if (WallStructureRef.Geometry.SlopeAngle != 0)
                        {
                            if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.GradeTop.X)
                            {
                                WallStructureRef.ExternalEP.FSlopeAngle = 0;
                                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
                            }
                            else if (WallStructureRef.GeoPts.SlopeOff.X > 2.0 * Routines.Routines.GetBackHeight(WallStructureRef, false) && Routines.Routines.EQ(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
                            {
                                WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
                            }
                            else
                            {
                                WallStructureRef.ExternalEP.FSlopeAngle = CalcEquivalentSlopeAngle(WallStructureRef, false);
                                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
                            }
                        }
                    }

                }
                else
                {
                    // Outside per-layer mode both angles are updated only at full height, where a
                    // flat slope gives an external angle of 0. At other heights the previous
                    // angles stay.
                    if (Routines.Routines.EQ(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
                    {
                        WallStructureRef.InternalEP.FSlopeAngle = CalcEquivalentSlopeAngle(WallStructureRef, true);
                        WallStructureRef.Geometry.InternalEquivalentSlopeAngle = WallStructureRef.InternalEP.FSlopeAngle;

                        if (WallStructureRef.Geometry.SlopeAngle != 0)
                        {
                            if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.GradeTop.X)
                            {
                                WallStructureRef.ExternalEP.FSlopeAngle = 0;
                                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
                            }
                            else if (WallStructureRef.GeoPts.SlopeOff.X > 2.0 * Routines.Routines.GetBackHeight(WallStructureRef, false) && Routines.Routines.EQ(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
                            {
                                WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
                            }
                            else
                            {
                                WallStructureRef.ExternalEP.FSlopeAngle = CalcEquivalentSlopeAngle(WallStructureRef, false);
                                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
                            }
                        }
                        else
                        {
                            WallStructureRef.ExternalEP.FSlopeAngle = 0;
                            WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
                        }
                    }
                }

                WallStructureRef.ExternalEP.CalcEarthPressure(localHt);
                WallStructureRef.InternalEP.CalcEarthPressure(localHt);
                // Failure-plane lines are stored only at the base (localHt 0), from each object's
                // FRho.
                if (localHt == 0) {
                    WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(Section.WallStructure, WallStructureRef.InternalEP.FRho, true);
                    WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(Section.WallStructure, WallStructureRef.ExternalEP.FRho, false);
                }
            }
            else {
                // Without equivalent slopes the internal side uses the real slope. The external
                // side uses 0 when the slope is flat or ends before GradeTop, and the real slope
                // otherwise.
                WallStructureRef.InternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                
                if (WallStructureRef.Geometry.SlopeAngle != 0.0) {
                    if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.GradeTop.X) {
                        WallStructureRef.ExternalEP.FSlopeAngle = 0;
                    }
                    else {
                        WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                    }
                }
                else {
                    WallStructureRef.ExternalEP.FSlopeAngle = 0.0f;
                }
                WallStructureRef.ExternalEP.CalcEarthPressure(localHt);
                WallStructureRef.InternalEP.CalcEarthPressure(localHt);
                if (localHt == 0) {   
                    // GlobalVar.Gravity, cleared by this class's constructor, decides whether the
                    // internal line is stored as well.
                    if (GlobalVar.Gravity) {
                        // In NCMA manual, gravity walls, there's internal and external, but only external displays.
                        WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(Section.WallStructure, WallStructureRef.ExternalEP.FRho, false);
                    }
                    else {
                        WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(Section.WallStructure, WallStructureRef.InternalEP.FRho, true);
                        WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(Section.WallStructure, WallStructureRef.ExternalEP.FRho, false);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives the angle in radians from a start point to the ground at a horizontal distance of
        /// twice the start point's Y. On the internal side the start is GradeTop. If the crest
        /// comes before the projected point, the target takes the crest height; otherwise it is
        /// read on the slope line from SlopeToe. Example: GradeTop (1,2), projection X 5, crest
        /// (3,3) give atan(1/4).
        /// </summary>
        public override double CalcEquivalentSlopeAngle(WallStructure wallStructureRef, Boolean intZone) {
            GeometryPoints geoPts = wallStructureRef.GeoPts;
            double eqAngle;
            PointF grdTop, grdTopProj;
            float grdTopProjMaxX, grdTopProjMaxY;
            PointF slopeIntPoint;
            if (intZone)
            {
                grdTop = new PointF(geoPts.GradeTop.X, geoPts.GradeTop.Y);
                grdTopProjMaxX = (2.0f * grdTop.Y) + geoPts.GradeTop.X;
                if (geoPts.SlopeOff.X < grdTopProjMaxX)
                    grdTopProjMaxY = geoPts.SlopeOff.Y;
                else
                {
                    grdTopProjMaxY = (float)((grdTopProjMaxX - geoPts.SlopeToe.X) * Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geoPts.SlopeToe.Y);
                }
                slopeIntPoint = new PointF(grdTopProjMaxX, grdTopProjMaxY); //Reversing so if it passes max, it has a lesser angle

                // A flat slope returns 0. A slope that starts at GradeTop and runs past the
                // projection returns the full slope angle.
                if (wallStructureRef.Geometry.SlopeAngle == 0)
                    return 0;

                if (Routines.Routines.EQ(geoPts.SlopeToe.X, geoPts.GradeTop.X) && geoPts.SlopeOff.X >= grdTopProjMaxX)
                {
                    return wallStructureRef.Geometry.SlopeAngle;
                }
                else if (geoPts.SlopeOff.X >= slopeIntPoint.X)
                {
                    eqAngle = Math.Atan((slopeIntPoint.Y - grdTop.Y) / (slopeIntPoint.X - grdTop.X));
                }
                else
                {
                    eqAngle = Math.Atan((geoPts.SlopeOff.Y - grdTop.Y) / (slopeIntPoint.X - grdTop.X));
                }
                return eqAngle;
            }
            else
            {
                // On the external side the start comes from GetPointAtBackOfMass, and the
                // projection reaches twice its Y beyond CalcReinEndBottom.X. The result is 0 when
                // the slope is flat or the crest lies at or before that end. It is the full angle
                // when the toe lies at or before the end and the crest lies past the projection.
                // Otherwise it is the rise over run from the start point.
                grdTop = GetPointAtBackOfMass(wallStructureRef);
                grdTopProjMaxX = (2.0f * grdTop.Y) + geoPts.CalcReinEndBottom.X;
                if (geoPts.SlopeOff.X <= geoPts.CalcReinEndBottom.X)
                    grdTopProjMaxY = geoPts.SlopeOff.Y;
                else if (geoPts.SlopeOff.X < grdTopProjMaxX)
                    grdTopProjMaxY = geoPts.SlopeOff.Y;
                else
                {
                    grdTopProjMaxY = (float)((grdTopProjMaxX - geoPts.SlopeToe.X) * Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geoPts.SlopeToe.Y);
                }
                slopeIntPoint = new PointF(grdTopProjMaxX, grdTopProjMaxY); //Reversing so if it passes max, it has a lesser angle
                
                if (wallStructureRef.Geometry.SlopeAngle == 0 || geoPts.SlopeOff.X <= geoPts.CalcReinEndBottom.X)
                    return 0;
                else if (geoPts.SlopeToe.X <= geoPts.CalcReinEndBottom.X && geoPts.SlopeOff.X >= grdTopProjMaxX)
                {
                    return wallStructureRef.Geometry.SlopeAngle;
                }
                else if (geoPts.SlopeToe.X <= geoPts.CalcReinEndBottom.X)
                {
                    if (geoPts.SlopeOff.X >= slopeIntPoint.X)
                    {
                        eqAngle = Math.Atan((slopeIntPoint.Y - grdTop.Y) / (slopeIntPoint.X - grdTop.X));
                    }
                    else
                    {
                        eqAngle = Math.Atan((geoPts.SlopeOff.Y - grdTop.Y) / (slopeIntPoint.X - grdTop.X));
                    }
                    return eqAngle;
                }
                else
                {
                    if (geoPts.SlopeOff.X > slopeIntPoint.X)
                    {
                        eqAngle = Math.Atan((slopeIntPoint.Y - grdTop.Y) / (slopeIntPoint.X - grdTop.X));
                        return eqAngle;
                    }
                    else
                    {
                        eqAngle = Math.Atan((slopeIntPoint.Y - grdTop.Y) / (slopeIntPoint.X - grdTop.X));
                        return eqAngle;
                    }
                }

                
            }
                
                
            
        }

        //This function is used when the embedment depth is greater than zero, Version 4.04 Report Bug #6
        private PointF GetPointAtBackOfMass(WallStructure wallStructureRef) {
            // Returns the ground point above ReinEndBottom. That point is on the slope line when
            // the end falls between toe and crest, at toe height when the slope starts beyond the
            // end, and (0,0) otherwise. Example: toe X 1, end X 3, a slope with tan 0.5 and
            // GradeTop.Y 2 give (3,3).
            PointF pointAtBackOfMass = new PointF(0, 0);
            GeometryPoints geoPts = wallStructureRef.GeoPts;
            if (geoPts.SlopeToe.X <= geoPts.ReinEndBottom.X && geoPts.SlopeOff.X > geoPts.ReinEndBottom.X) {
                pointAtBackOfMass = new PointF(geoPts.ReinEndBottom.X, (float)((geoPts.ReinEndBottom.X - geoPts.SlopeToe.X) * Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geoPts.GradeTop.Y));
            }
            else if (geoPts.SlopeToe.X > geoPts.ReinEndBottom.X) {
                pointAtBackOfMass = new PointF(geoPts.ReinEndBottom.X, geoPts.SlopeToe.Y);
            }
            return pointAtBackOfMass;
        }

    }
}
