/*
 * Runs reinforced segmental-wall design for the AASHTO_2002 method. It inherits the step methods
 * of ReinDesignNCMA09 and overrides face angle, earth forces, geometry, seismic tension, the main
 * calculation and the block layout. Layout builds the block rows for a new wall and first tries a
 * gravity design. If that design is rejected, it runs Calculate twice: a new calc that sizes the
 * reinforcement, then a recalc that checks it. CalcReactions chains the numbered steps from
 * geometry to moment sums. Every step reads and writes shared wall-structure state, earth pressure
 * objects and global preferences, so the order of calls matters.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using CydaZo.Routines;

namespace CydaZo
{
    /// <summary>
    /// The step methods called here (CalcWeights, CalcSliding, CalcPullout and others) come from
    /// the base class. This class only reorders them and supplies the AASHTO_2002 versions of
    /// geometry, earth pressure and seismic tension.
    /// </summary>
    public class ReinDesignAASHTO2002 : ReinDesignNCMA09
    {
        /// <summary>
        /// The base constructor runs first. The design method and a fresh internal EarthPressure
        /// then replace whatever the base set up, so every later internal-pressure step uses this
        /// new object.
        /// </summary>
        public ReinDesignAASHTO2002(Section section)
            : base(section)
        {
            // Layout later switches on this value to pick GravityAASHTO96 as the gravity trial
            // design, and also to choose the connection ratio formula.
            section.DesignMethod = TDesignMethod.AASHTO_2002;
            section.WallStructure.InternalEP = new EarthPressure(section, section.WallStructure, false);
        }

        /// <summary>
        /// Batter below 10 degrees is treated as a vertical face and returns 0. Otherwise the
        /// batter itself is returned, in radians. For example, a batter of 8° gives 0, and a batter
        /// of 12° gives 12° in radians.
        /// </summary>
        public override double SetFaceAngle(string method, bool levelingPad)
        {
            if (WallStructureRef.Geometry.Batter < Util.Radians(10))
                return 0.0;
            else return WallStructureRef.Geometry.Batter;
        }

        /// <summary>
        /// Geometry must run first: it sets FLocalHeight on both earth pressure objects before
        /// CalcEarthForces calls their CalcEarthPressure. Weights, verticals and horizontals then
        /// build the force set that lengths and moments rely on.
        /// </summary>
        public override void CalcReactions(double height, double length)
        {
            CalcGeometry(height, length);
            CalcEarthForces(height);
            CalcWeights();
            CalcVerticals();
            CalcHorizontals();

            // Seismic Pa is computed for both pressure objects after the static forces and before
            // the lever arms. Calculate controls whether it counts by toggling Seismic.SeismicOn
            // around its calls.
            WallStructureRef.ExternalEP.CalcSeismicPa();
            WallStructureRef.InternalEP.CalcSeismicPa();

            // Lever arms must exist before moments. Moments must exist before the force and moment
            // sums, for both the toe and the center references.
            CalcLengths();
            CalcLengthsCenter();

            CalcMoments();
            CalcMomentsCenter();
            SumForces();
            SumMoments();
            SumMomentsCenter();
        }

        /// <summary>
        /// Copies soil properties into the external and internal pressure objects and sets wall
        /// friction and resultant angles. It then chooses slope angles and computes both pressures
        /// at the given height. Only at full height (localHt 0) does it also store the
        /// failure-plane lines in GeoPts.
        /// </summary>
        public override void CalcEarthForces(double localHt)
        {
            WallStructureRef.ExternalEP.FPhi = WallStructureRef.ExternalSoil.Phi;
            WallStructureRef.ExternalEP.FCoh = WallStructureRef.ExternalSoil.Coh;
            WallStructureRef.ExternalEP.FGamma = WallStructureRef.ExternalSoil.Gamma;
            // Submerged unit weight is saturated weight minus water weight. For example, 20 − 9.81
            // gives 10.19 in the same units.
            WallStructureRef.ExternalEP.FGammaSub = WallStructureRef.ExternalSoil.GammaSat - GlobalVar.GammaWater;
            WallStructureRef.ExternalEP.FFillType = WallStructureRef.ExternalSoil.FillTypes;
            // With SpecDelta, external wall friction is the Delta fraction times phi. For example,
            // 0.67 × 30° gives about 20.1°. Without it, the full phi is used.
            if (GlobalVar.Preferences.SpecDelta)
            {
                WallStructureRef.ExternalEP.FDelta = GlobalVar.Preferences.Delta * WallStructureRef.ExternalSoil.Phi;
            }
            else WallStructureRef.ExternalEP.FDelta = WallStructureRef.ExternalSoil.Phi;

            WallStructureRef.InternalEP.FPhi = WallStructureRef.InternalSoil.Phi;
            WallStructureRef.InternalEP.FCoh = WallStructureRef.InternalSoil.Coh;
            WallStructureRef.InternalEP.FGamma = WallStructureRef.InternalSoil.Gamma;
            WallStructureRef.InternalEP.FGammaSub = WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater;
            WallStructureRef.InternalEP.FFillType = WallStructureRef.InternalSoil.FillTypes;
            // Internal FDelta is only written here when UseEquivalentSlope is on, forcing zero.
            // Otherwise it keeps the value it already had.
            if (GlobalVar.Preferences.UseEquivalentSlope)
                WallStructureRef.InternalEP.FDelta = 0.0;
            // The resultant angle is wall friction minus face angle, floored at zero. For example,
            // delta 20° and face 12° give 8°. A face angle of 25° gives 0.
            if ((WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle) > 0)
            {
                WallStructureRef.ExternalEP.ResultAngle = WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle;
            }
            else
            {
                WallStructureRef.ExternalEP.ResultAngle = 0.0;
            }
            if ((WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle) > 0)
            {
                WallStructureRef.InternalEP.ResultAngle = WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle;
            }
            else
            {
                WallStructureRef.InternalEP.ResultAngle = 0.0;
            }

            // The internal pressure always takes the full backslope angle. Only the external one
            // is adjusted below.
            WallStructureRef.InternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;

            // Back Slope Angle and Off set back Yes really
            if (WallStructureRef.Geometry.SlopeAngle != 0)
            {
                // If the slope offset point lies left of the grade top, the backslope is ignored
                // for external pressure and the angle is set to 0.
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.GradeTop.X) //back slope is in front of TOS may not need
                {
                    WallStructureRef.ExternalEP.FSlopeAngle = 0.0;
                }
                else
                {
                    WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                }
            }
            else
            {
                WallStructureRef.ExternalEP.FSlopeAngle = 0.0;
            }

            // Both pressures are computed only after every input above is set. Moving these calls
            // earlier would use stale angles or weights.
            WallStructureRef.ExternalEP.CalcEarthPressure(localHt);
            WallStructureRef.InternalEP.CalcEarthPressure(localHt);

            // Failure-plane lines are only stored for the full-height call. Calls at other heights
            // skip this so GeoPts keeps the full-height lines.
            if (localHt == 0)
            {
                // Internal lines use the internal FRho first. In the non-gravity branch they are
                // recomputed with π/4 + φ/2 instead. For example, φ = 30° gives 60°.
                WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.InternalEP.FRho, true);
                if (GlobalVar.Gravity)
                {
                    // For gravity walls only the external line is added with FRho, and the
                    // internal line from FRho stays.
                    WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.ExternalEP.FRho, false);
                }
                else
                {
                    WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, Math.PI / 4 + WallStructureRef.InternalSoil.Phi / 2, true);
                    WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.ExternalEP.FRho, false);
                }
            }
        }

        /// <summary>
        /// Builds the points the force and moment steps use: base front and back, reinforcement end
        /// points, calculation-frame points, the external slope intercept, and the local heights of
        /// both pressure objects. Lbot is the reinforcement length passed in.
        /// </summary>
        public override void CalcGeometry(double localHt, double length)
        {
            // The base geometry for this height runs first. The points it fills, such as GradeTop,
            // SlopeOff and SlopeToe, are read below.
            base.CalcGeometry(localHt);
            EarthPressure meth = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            double Lbot = length;

            double H = WallStructureRef.Geometry.Ht - localHt;
            int j = 0;
            // The base row index picks the row whose first block origin becomes the bottom front
            // point.
            j = Routines.Routines.GetBaseIndex(WallStructureRef);
            WallStructureRef.GeoPts.BottomFront.X = (float)WallStructureRef.WallRows[j].Blocks[0].BlockOrigin.X;
            WallStructureRef.GeoPts.BottomFront.Y = (float)WallStructureRef.WallRows[j].Blocks[0].BlockOrigin.Y;
            WallStructureRef.GeoPts.BottomBack.X = (float)Routines.Routines.GetBottomBackX(WallStructureRef, j);
            // The bottom back is lowered by sin(Tilt) × row length. With zero tilt it stays level
            // with the bottom front.
            WallStructureRef.GeoPts.BottomBack.Y = (float)(WallStructureRef.GeoPts.BottomFront.Y - Math.Sin(WallStructureRef.Geometry.Tilt) *
                WallStructureRef.WallRows[j].Length);

            double BlockHt = Routines.Routines.GetBlockHeight();
            double TopBlkLen;
            // Rows are stored top down (Layout adds the top row first), so index 1 is the first
            // row below the top. A single-row wall falls back to row 0.
            if (WallStructureRef.WallRows.Count > 1)
            {
                TopBlkLen = WallStructureRef.WallRows[1].Length;
            }
            else
            {
                TopBlkLen = WallStructureRef.WallRows[0].Length;
            }
            double dSlope = Math.Tan(WallStructureRef.Geometry.SlopeAngle);
            // The calculation frame starts at the back of the base block, not the front face.
            WallStructureRef.GeoPts.CalcBottomFront.X = WallStructureRef.GeoPts.BottomBack.X;
            WallStructureRef.GeoPts.CalcBottomFront.Y = WallStructureRef.GeoPts.BottomBack.Y;
            // Drawn reinforcement ends sit Lbot from the front at the base. At the top they sit
            // Lbot − TopBlkLen from the grade-top front.
            WallStructureRef.GeoPts.ReinEndBottom.X = (float)(WallStructureRef.GeoPts.BottomFront.X + Lbot);
            WallStructureRef.GeoPts.ReinEndBottom.Y = WallStructureRef.GeoPts.BottomBack.Y;
            WallStructureRef.GeoPts.ReinEndTop.X = (float)(WallStructureRef.GeoPts.GradeTopFront.X + Lbot - TopBlkLen);
            WallStructureRef.GeoPts.ReinEndTop.Y = WallStructureRef.GeoPts.GradeTop.Y;

            // In the calculation frame, the reinforcement end is Lbot but never less than
            // TopBlkLen. For example, Lbot 0.2 with a 0.3 top block gives 0.3.
            WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)Lbot;
            if (WallStructureRef.GeoPts.CalcReinEndBottom.X < (float)TopBlkLen)
            {
                WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)TopBlkLen;
            }
            WallStructureRef.GeoPts.CalcReinEndBottom.Y = WallStructureRef.GeoPts.CalcBottomFront.Y;
            // The top end shifts back by tan(face angle) × Ht. For example, 10° and Ht 3 add about
            // 0.529. A vertical face adds nothing.
            WallStructureRef.GeoPts.CalcReinEndTop.X = (float)(WallStructureRef.GeoPts.CalcReinEndBottom.X +
                Math.Tan(WallStructureRef.ExternalEP.FFaceAngle) * WallStructureRef.Geometry.Ht);
            WallStructureRef.GeoPts.CalcReinEndTop.Y = (float)WallStructureRef.GeoPts.ReinEndTop.Y;

            // The intercept is found along π/2 − beta from the face angle. For a vertical face
            // (beta 0) that is 90°. The external local height is taken from the intercept's rise
            // above the bottom back.
            double beta = meth.FFaceAngle;
            WallStructureRef.GeoPts.CalcSlopeInt = meth.FindSlopeIntercept(WallStructureRef, (Math.PI / 2.0) - beta, false);
            // Internal local height is the wall height less the height being checked, so localHt 0
            // gives the full height.
            WallStructureRef.InternalEP.FLocalHeight = WallStructureRef.Geometry.Ht - localHt;
            meth.FLocalHeight = WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.BottomBack.Y;

            WallStructureRef.GeoPts.CalcVertBack.X = WallStructureRef.GeoPts.ReinEndBottom.X;

            // If the slope still rises past the reinforcement top end, the back height follows the
            // slope: (ReinEndBottom.X − SlopeToe.X) × tan + GradeTop.Y. For example, (4 − 1) × 0.5
            // + 3 = 4.5. Otherwise the slope has crested, and the SlopeOff height is used.
            if (WallStructureRef.GeoPts.SlopeOff.X > WallStructureRef.GeoPts.ReinEndTop.X)
            {
                WallStructureRef.GeoPts.CalcVertBack.Y = (float)((WallStructureRef.GeoPts.ReinEndBottom.X - WallStructureRef.GeoPts.SlopeToe.X) * dSlope
                    + WallStructureRef.GeoPts.GradeTop.Y);
            }
            else
            {
                WallStructureRef.GeoPts.CalcVertBack.Y = (float)(WallStructureRef.GeoPts.SlopeOff.Y);
            }
        }

        /// <summary>
        /// Either sizes reinforcement (cmNewCalc) or checks existing layers (other modes). Both
        /// paths finish by recomputing reactions and the step chain. It returns true whenever it
        /// does not throw.
        /// </summary>
        public override bool Calculate(TCalcMode calcMode, List<Reinforcing> _reinforcing)
        {
            // The calculation is initialized first. Only a recalc rebuilds the wall from its
            // stored layers.
            CalcInitialize(Section, WallStructureRef);
            if (calcMode == TCalcMode.cmReCalc) ReBuildWall(WallStructureRef);

            if (calcMode == TCalcMode.cmNewCalc)
            {
                // When the top row's Height_M is below 0.2, each available block is refreshed from
                // the full catalogue, by Blktype if set and otherwise by LongName. Units not found
                // raise a message box and are left unchanged.
                if (WallStructureRef.WallRows[0].Height_M < 0.2)
                {
                    foreach (WallBlocks BlockI in GlobalVar.BlocksAvailable)
                    {
                        int err;
                        if (BlockI.Blktype != null)
                            err = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, BlockI.Blktype, GlobalVar.AllBlocksAvailable, true);
                        else
                            err = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, BlockI.LongName, GlobalVar.AllBlocksAvailable, false);
                        if (err < 0)
                        {
                            MessageBox.Show("Unit " + BlockI.LongName + " not found.");
                        }
                        else BlockI.Copy(GlobalVar.AllBlocksAvailable[err]);
                    }
                }
                double UnitDepth = Routines.Routines.GetBlockDepth();
                double H = Routines.Routines.GetBlockHeight();
                // With OverrideSpacing, MaxGridSpacing is rounded to the nearest whole block
                // height. For example, 0.65 with 0.2 blocks gives 3.25, which rounds to 3, so 0.6.
                if (WallStructureRef.Geometry.OverrideSpacing)
                {
                    WMaxSpacing = Math.Round(WallStructureRef.Geometry.MaxGridSpacing / H) * H;
                }
                else
                {
                    // The spacing is limited to 8/3 ft converted to metres, about 0.813. For
                    // example, H 0.3 gives round(2.71) = 3, or 0.9, which is over the limit, so it
                    // drops to 0.6. H 0.2 gives 0.8, which stays.
                    if (2.0f * UnitDepth > Util.ft_mt(8.0 / 3.0))
                    {
                        int N = (int)Math.Round(Util.ft_mt(8.0 / 3.0) / H);
                        WMaxSpacing = N * H;
                        if (WMaxSpacing > Util.ft_mt(8.0 / 3.0))
                        {
                            WMaxSpacing = (N - 1) * H;
                        }
                    }
                    else
                    {
                        // Otherwise the spacing is twice the unit depth, rounded to a block
                        // multiple. For example, depth 0.3 and H 0.2 give 3 × 0.2 = 0.6.
                        WMaxSpacing = ((int)Math.Round(2.0f * UnitDepth / H)) * H;
                    }
                    // The result is then capped by MaxGridSpacing. Math.Round rounds halves to
                    // even, so 0.5 / 0.2 = 2.5 gives 2, or 0.4. It steps down one block if still
                    // over, compared at 2 decimals with N > 1, and is never below one block
                    // height.
                    if (WMaxSpacing > WallStructureRef.Geometry.MaxGridSpacing)
                    {
                        int N = (int)Math.Round(WallStructureRef.Geometry.MaxGridSpacing / H);
                        WMaxSpacing = N * H;
                        if (Math.Round(WMaxSpacing, 2) > WallStructureRef.Geometry.MaxGridSpacing && N > 1)
                        {
                            WMaxSpacing = (N - 1) * H;
                        }
                        if (WMaxSpacing < H)
                        {
                            WMaxSpacing = H;
                        }
                    }
                    // For one vendor name, 4 block heights replace everything above whenever that
                    // is below MaxGridSpacing.
                    if (GlobalVar.BlockVendor.CompanyName == "Envirolok")
                    {
                        if (4.0f * H < WallStructureRef.Geometry.MaxGridSpacing)
                        {
                            WMaxSpacing = 4 * H;
                        }
                    }
                }

                // Grid layer fields are passed by reference, so the primary through fifth and
                // intermediate grids are set on this instance.
                Routines.Routines.InitializeGeogridLayers(Section, ref PrimGrid, ref SecGrid, ref ThirdGrid, ref ForthGrid, ref FifthGrid, ref IntermGrid);

                CalcCenterOfMassBlock();
                // Get initial reinforcement length

                WallStructureRef.ResultData.FreinLength = SetMinimumReinforcementLength(WallStructureRef);
                if (Section.WallStructure.Geometry.FixedLen > 0)
                {
                    WallStructureRef.ResultData.FreinLength = Section.WallStructure.Geometry.FixedLen;
                }
                // Seismic is switched off so base shear, sliding, overturning and layout size the
                // layers statically. The saved flag is restored later.
                bool UseSeismic = WallStructureRef.Seismic.SeismicOn;
                WallStructureRef.Seismic.SeismicOn = false;
                GetBaseShear();
                SetSlidingLength();
                SetOverturningLength();
                SetGeogridLayout();
                // The layout must produce at least one layer. Every index of Count − 1 below
                // depends on it.
                if (WallStructureRef.Reinforcing.Count == 0) throw new Exception("No Reinforcing has been calculated");
                // Lgrid is a quarter of the last layer's origin height, and the pressure is scaled
                // by half that height. For example, Y 0.8 gives Lgrid 0.2 and a 0.4 multiplier.
                // The saved seismic flag is passed even while SeismicOn is off.
                double Lgrid = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4.0f;
                WallStructureRef.ResultData.BaseGridReduction = CalcGridPressure(Lgrid, UseSeismic) * (WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 2.0f);
                // Reactions at full height with the current length feed the pullout lengths.
                CalcReactions(0.0f, WallStructureRef.ResultData.FreinLength);
                // Get Pullout Lengths
                CalcPullout(WallStructureRef);
                // Seismic is restored only for CalcSlidingRein and then turned off again for the
                // stability checks.
                WallStructureRef.Seismic.SeismicOn = UseSeismic;
                CalcSlidingRein();
                //			Set CalcGridPressure to static
                WallStructureRef.Seismic.SeismicOn = false;
                // Get stability check pressures
                CalcReactions(0.0f, WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth);
                // Get Pullout Lengths
                CalcPullout(WallStructureRef);
                // Stability checks run statically against reactions computed with the last layer's
                // length: sliding, overturning, eccentricity, bearing on the base length, shear
                // and bending.
                CalcSliding();
                CalcOverturning();
                CalcEccentricity();
                CalcBearing(Routines.Routines.GetBaseLength(WallStructureRef));
                CalcShear();
                CalcBending();
                // Restore Reinforcing length and Seismic setting
                WallStructureRef.Seismic.SeismicOn = UseSeismic;
                // With seismic restored, sliding length is recomputed. Any layer shorter than
                // FreinLength is then raised to it, so a 2.4 layer with FreinLength 3.0 becomes
                // 3.0.
                SetSlidingLength();
                foreach (Reinforcing reinforcingRef in WallStructureRef.Reinforcing)
                {
                    if (reinforcingRef.Lngth < WallStructureRef.ResultData.FreinLength)
                    {
                        reinforcingRef.Lngth = WallStructureRef.ResultData.FreinLength;
                    }
                }
            }
            else
            {
                // In a recalc a positive FixedLen sets FreinLength, but the value is replaced
                // below by the last layer's length.
                if (Section.WallStructure.Geometry.FixedLen > 0)
                {
                    WallStructureRef.ResultData.FreinLength = Section.WallStructure.Geometry.FixedLen;
                }
                // Only the first layer is tested for zero, but then every layer gets the default
                // MinLh × Ht. With O7HDepth the bottom row length is added and the result rounded
                // to one decimal. For example, 0.7 × 4 + 0.3 gives 3.1.
                if (WallStructureRef.Reinforcing.Count > 0 && WallStructureRef.Reinforcing[0].Lngth == 0)
                {
                    MessageBox.Show("Reinforcing lengths zero, defaulting to minLength");
                    foreach (Reinforcing rein in WallStructureRef.Reinforcing)
                    {
                        double lth;
                        if (GlobalVar.Preferences.O7HDepth)
                        {
                            lth = Math.Round(WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht + WallStructureRef.WallRows.Last().Length, 1);
                        }
                        else
                        {
                            lth = WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht;
                        }
                        rein.Lngth = lth;
                    }
                }
                // An empty layer list aborts before the last-layer lookups.
                if (WallStructureRef.Reinforcing.Count == 0) throw new Exception("No reinforcing, aborting calc");
                // The check length is the last layer's length, whatever FreinLength held before.
                WallStructureRef.ResultData.FreinLength = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth;

                // Here sliding reinforcement runs before layout, the reverse of the new-calc
                // order.
                CalcSlidingRein();
                SetGeogridLayout();
                // Get Plane Grid Pressures ?
                double Lgrid = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4.0f;
                // Unlike the new calc, the grid pressure uses the current seismic flag.
                WallStructureRef.ResultData.BaseGridReduction = CalcGridPressure(Lgrid, WallStructureRef.Seismic.SeismicOn) * (WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 2.0f);
                CalcReactions(0.0f, WallStructureRef.ResultData.FreinLength);
                // Seismic external, internal and tension checks need the reactions just computed,
                // so they follow CalcReactions.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    CalcSeismicExt();
                    CalcSeismicInt();
                    CalcSeismicTension();
                }
                GetBaseShear();
                CalcSliding();
                CalcOverturning();
                // With seismic on, static reactions and pullout are computed first. Pullout is
                // then run again with seismic restored, so both results are available.
                if (WallStructureRef.Seismic.SeismicOn)
                {
                    // Calculate static Pullout for skin friction calcs.
                    bool UseSeismic = WallStructureRef.Seismic.SeismicOn;
                    WallStructureRef.Seismic.SeismicOn = false;
                    CalcReactions(0.0f, WallStructureRef.ResultData.FreinLength);
                    CalcPullout(WallStructureRef);
                    WallStructureRef.Seismic.SeismicOn = UseSeismic;
                }
                CalcPullout(WallStructureRef);
                CalcEccentricity();
                CalcBearing(Routines.Routines.GetBaseLength(WallStructureRef));
                CalcShear();
            }
            // Restore Seismic for walls

            if (WallStructureRef.Seismic.SeismicOn)
            {
                // Reset results without seismic.
                bool UseSeismic = WallStructureRef.Seismic.SeismicOn;
                // When seismic is on, the final reactions are computed statically and the flag is
                // restored afterwards.
                WallStructureRef.Seismic.SeismicOn = false;
                CalcReactions(0.0f, WallStructureRef.ResultData.FreinLength);
                WallStructureRef.Seismic.SeismicOn = UseSeismic;
            }
            else
            {
                CalcReactions(0.0f, WallStructureRef.ResultData.FreinLength);
            }
            // After the reactions, the chain from weights through moment sums runs again without
            // geometry, earth forces or seismic Pa. It reuses the pressures left by the last
            // CalcReactions under the current seismic flag.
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

            // No false return exists. Failures surface as the exceptions above.
            return true;
        }

        /// <summary>
        /// Spreads the seismic load over the layers, setting Tmd, Srt_po, Srt_tn and Tult_tn for
        /// each layer. The load's seismic part is FKhint times ActiveWedge. With NhiDesign each
        /// layer takes a share by tributary depth; otherwise every layer takes an equal share.
        /// </summary>
        public override void CalcSeismicTension()
        {
            double FactorSigmaT = Section.WallStructure.Seismic.FKhint * Routines.Routines.ActiveWedge(Section.WallStructure);
            if (GlobalVar.Preferences.NhiDesign)
            {
                for (int i = 0; i < Section.WallStructure.Reinforcing.Count; i++)
                {
                    double dy;
                    double dyn;
                    // Depth is Ht − ReinOrigin.Y, and each layer spans from the midpoint with the
                    // layer above to the midpoint with the next. For example, with Ht 3 and depths
                    // 0.6, 1.4, 2.2, the spans are 1.0, 0.8 and 1.2 (to Ht), totalling 3.0. With
                    // BaseFriction the last span ends at (3 + 2.2) / 2 = 2.6, giving 0.8.
                    if (i == 0)
                    {
                        dy = 0.0f;
                        if (i < Section.WallStructure.Reinforcing.Count - 1)
                            dyn = ((Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i + 1].ReinOrigin.Y) +
                                (Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i].ReinOrigin.Y)) / 2.0f;
                        else
                            if (GlobalVar.BaseFriction)
                                dyn = (Section.WallStructure.Geometry.Ht + (Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i].ReinOrigin.Y)) / 2.0f;
                            else
                                dyn = Section.WallStructure.Geometry.Ht;
                    }
                    else
                        if (i == Section.WallStructure.Reinforcing.Count - 1)//last reinforcing layer
                    {
                        // For the last layer, the bottom edge is Ht, or with BaseFriction the
                        // midpoint between Ht and its depth. A single layer takes the i == 0
                        // branch with the same rule.
                        dy = ((Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i].ReinOrigin.Y)
                            + (Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i - 1].ReinOrigin.Y)) / 2.0f;
                        if (GlobalVar.BaseFriction)
                            dyn = (Section.WallStructure.Geometry.Ht + (Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i].ReinOrigin.Y)) / 2.0f;
                        else
                            dyn = Section.WallStructure.Geometry.Ht;
                    }
                    else
                    {
                        dyn = ((Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i + 1].ReinOrigin.Y)
                            + (Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i].ReinOrigin.Y)) / 2.0f;
                        dy = ((Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i].ReinOrigin.Y)
                            + (Section.WallStructure.Geometry.Ht - Section.WallStructure.Reinforcing[i - 1].ReinOrigin.Y)) / 2.0f;
                    }
                    // The total load is spread evenly per unit depth and multiplied by the span.
                    // For example, a total of 30 over Ht 3 gives 10, so a 0.8 span carries 8.
                    double LayerLoad = (FactorSigmaT + Section.WallStructure.InternalEP.FPif + Section.WallStructure.InternalEP.FPidl + Section.WallStructure.InternalEP.FPidl2)
                        / Section.WallStructure.Geometry.Ht * (dyn - dy);
                    Section.WallStructure.Reinforcing[i].Tmd = LayerLoad;
                    // Srt_po is Tmd / Rc. Srt_tn further multiplies by RF_d and RF_id. Tult_tn
                    // adds Tmd to the layer's Tmax.
                    Section.WallStructure.Reinforcing[i].Srt_po = Section.WallStructure.Reinforcing[i].Tmd / Section.WallStructure.Reinforcing[i].Rc;
                    Section.WallStructure.Reinforcing[i].Srt_tn = Section.WallStructure.Reinforcing[i].Tmd
                        * Section.WallStructure.Reinforcing[i].RF_d * Section.WallStructure.Reinforcing[i].RF_id / Section.WallStructure.Reinforcing[i].Rc;
                    Section.WallStructure.Reinforcing[i].Tult_tn = Section.WallStructure.Reinforcing[i].Tmd + Section.WallStructure.Reinforcing[i].Tmax;
                }
            }
            else
            {
                double sumLe = 0.0; foreach (Reinforcing reinforcing in Section.WallStructure.Reinforcing) sumLe += reinforcing.Le;
                // Equal share: (FactorSigmaT + FPif + FPidl) divided by the layer count; for
                // example, 30 over 3 layers gives 10 each. FPidl2 is not included here. In this
                // branch Srt_tn has no division by Rc, and Srt_cn is also set.
                for (int i = 0; i < Section.WallStructure.Reinforcing.Count; i++)
                {
                    Section.WallStructure.Reinforcing[i].Tmd = (FactorSigmaT + Section.WallStructure.InternalEP.FPif +
                        Section.WallStructure.InternalEP.FPidl) / Section.WallStructure.Reinforcing.Count;
                    Section.WallStructure.Reinforcing[i].Srt_tn = Section.WallStructure.Reinforcing[i].Tmd
                        * Section.WallStructure.Reinforcing[i].RF_d * Section.WallStructure.Reinforcing[i].RF_id;

                    Section.WallStructure.Reinforcing[i].Srt_po = Section.WallStructure.Reinforcing[i].Tmd / Section.WallStructure.Reinforcing[i].Rc;
                    Section.WallStructure.Reinforcing[i].Srt_cn = Section.WallStructure.Reinforcing[i].Tmd / Section.WallStructure.Reinforcing[i].Rc;
                    Section.WallStructure.Reinforcing[i].Tult_tn = Section.WallStructure.Reinforcing[i].Tmd + Section.WallStructure.Reinforcing[i].Tmax;
                }
            }
        }

        /// <summary>
        /// For a new calc, builds the block rows and tries a gravity design, falling back to
        /// reinforced calculation. Any other mode only rechecks. Both then refresh geometry and
        /// collect the minimum factors of safety and total pullout across layers.
        /// </summary>
        public override void Layout(TCalcMode calc)
        {
            if (calc == TCalcMode.cmNewCalc)
            {
                double lcommon;
                // The common block height comes from the only block. With several blocks, it comes
                // from the first, unless that block's type starts with "C", in which case the
                // second is used.
                if (GlobalVar.BlocksAvailable.Count == 1)
                    lcommon = GlobalVar.BlocksAvailable[0].Height_M;

                else if (GlobalVar.BlocksAvailable[0].Blktype.Substring(0, 1) != "C")
                    lcommon = GlobalVar.BlocksAvailable[0].Height_M;
                else
                    lcommon = GlobalVar.BlocksAvailable[1].Height_M;

                int nblock;
                bool capOffsetBased = false;
                // One vendor, matched by CheckName over positions 0 and 10, gets its own row count
                // and top-block rules.
                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
                {
                    if (GlobalVar.CapBlocks.Count > 0)
                    {
                        // Convert.ToInt32 rounds halves to even. For example, Ht 3.0, cap 0.1 and
                        // lcommon 0.2 give 2.9 / 0.2 = 14.5, so 14. The leftover 3.0 − 2.9 = 0.1
                        // is compared with CapOffset.
                        nblock = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.CapBlocks[0].Height_M) / lcommon);
                        if (Section.WallStructure.Geometry.Ht - (lcommon * (float)nblock + GlobalVar.CapBlocks[0].Height_M) >
                            WallStructureRef.Geometry.CapOffset)
                        {
                            // No row is added here. The flag only records whether the leftover
                            // fits within CapOffset.
                            capOffsetBased = false;
                        }
                        else
                        {
                            capOffsetBased = true;
                        }
                    }
                    else
                    {
                        // Without cap blocks the face block height serves as the top. A leftover
                        // above CapOffset adds a row and sets the flag; otherwise the flag stays
                        // false.
                        nblock = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.FaceBlocks[0].Height_M) / lcommon);
                        if (Section.WallStructure.Geometry.Ht - (lcommon * (float)nblock + GlobalVar.FaceBlocks[0].Height_M) >
                            WallStructureRef.Geometry.CapOffset)
                        {
                            nblock += 1;
                            capOffsetBased = true;
                        }
                    }
                }
                else if (GlobalVar.CapBlocks.Count > 0)
                {
                    // For other vendors with caps, a leftover above CapOffset adds a row. In the
                    // example above, 0.1 > 0.05 gives 15 rows below the top.
                    nblock = Convert.ToInt32((Section.WallStructure.Geometry.Ht - GlobalVar.CapBlocks[0].Height_M) / lcommon);
                    if (Section.WallStructure.Geometry.Ht - (lcommon * (float)nblock + GlobalVar.CapBlocks[0].Height_M) >
                        WallStructureRef.Geometry.CapOffset)
                        nblock += 1;
                }
                else
                {
                    // Without caps the top course is a face block of the common height.
                    nblock = Convert.ToInt32((Section.WallStructure.Geometry.Ht - lcommon) / lcommon);
                    if (Section.WallStructure.Geometry.Ht - (lcommon * (float)nblock + lcommon) >
                        WallStructureRef.Geometry.CapOffset)
                        nblock += 1;
                }
                // The top row sits at nblock × lcommon. Each lower row steps down by lcommon, so
                // the bottom row ends near zero.
                double y = (float)((double)nblock * lcommon);
                Row wallRow = new Row();
                wallRow.Blocks = new List<BlockRec>();
                // With the flag set, that vendor's top row uses a cap block only when the gap left
                // above is under half a face block height. In every other case it uses a face
                // block. Other vendors use a cap whenever one exists.
                if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
                {
                    if (capOffsetBased)
                    {
                        if (GlobalVar.CapBlocks.Count > 0)
                        {
                            if (Section.WallStructure.Geometry.Ht - (nblock * lcommon + GlobalVar.CapBlocks[0].Height_M) < (GlobalVar.FaceBlocks[0].Height_M / 2.0f))
                                wallRow.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                            else
                                wallRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                        }
                        else wallRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                    }
                    else wallRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                }
                else
                {
                    if (GlobalVar.CapBlocks.Count > 0)
                        wallRow.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[0]));
                    else wallRow.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
                }
                Section.WallStructure.WallRows.Add(wallRow);

                Section.WallStructures.Add(WallStructureRef);
                // The face setback is y × tan(Alpha − π/2), growing with height. For example,
                // Alpha 100° and y 2.8 give about 0.494.
                if (GlobalVar.CapBlocks.Count > 0)
                    WallStructureRef.WallRows[0].Blocks[0].BlockOrigin = new PointF
                        ((float)(y * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2.0f)), (float)(y));
                else
                    WallStructureRef.WallRows[0].Blocks[0].BlockOrigin = new PointF
                        ((float)(y * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2.0f)), (float)(y));
                // The top row copies the new block's vendor and data, so later steps read them
                // from WallRows[0].
                WallStructureRef.WallRows[0].Blocks[0].Vendor = wallRow.Blocks[0].Vendor;
                WallStructureRef.WallRows[0].CopyBlock(wallRow.Blocks[0]);
                y = y - (float)lcommon;

                // nblock face rows follow the top row, giving nblock + 1 rows in all.
                for (int i = 1; i <= nblock; ++i)
                {
                    wallRow = new Row();
                    wallRow.Blocks = new List<BlockRec>();
                    WallBlocks tBlock = new WallBlocks(GlobalVar.FaceBlocks[0]);
                    wallRow.Blocks.Add(tBlock);
                    // Values under 0.001 are snapped to zero so accumulated float drift cannot
                    // leave the base row slightly off the datum.
                    if (y < 0.001) y = 0f;
                    wallRow.Blocks[0].BlockOrigin = new PointF((float)(y * Math.Tan(WallStructureRef.Geometry.Alpha - Math.PI / 2.0f)), (float)y);
                    WallStructureRef.WallRows.Add(wallRow);
                    Section.WallStructures.Add(WallStructureRef);
                    WallStructureRef.WallRows[i].Blocks[0].Vendor = wallRow.Blocks[0].Vendor;
                    WallStructureRef.WallRows[i].CopyBlock(wallRow.Blocks[0]);
                    y = y - (float)lcommon;
                }
                // Design height is the wall height less the bottom row's origin height.
                WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - WallStructureRef.WallRows[Section.WallStructure.WallRows.Count - 1].BlockOrigin.Y;
                WallStructureRef.BlkVendor = GlobalVar.BlockVendor.CompanyName;
                WallStructureRef.GrdVendor = GlobalVar.GridVendor;

                // The gravity trial class follows the design method; AASHTO_2002 maps to
                // GravityAASHTO96.
                Design gravWall = null;
                switch (Section.DesignMethod)
                {
                    case TDesignMethod.AASHTO_2002:
                        gravWall = new GravityAASHTO96(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2012:
                        gravWall = new GravityLRFD2012Design(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2014:
                        gravWall = new GravityLrfd2014Design(Section);
                        break;
                    case TDesignMethod.CAN_CSA_S6:
                        gravWall = new GravityCsa2012Design(Section);
                        break;
                    case TDesignMethod.AASHTO_LRFD_2020:
                        gravWall = new GravityLrfd2020Design(Section);
                        break;
                }
                // The gravity result is rejected when ForceReinforcing is set or the
                // base-to-height check fails. If it is still accepted and ReturnValueBaskets
                // returns false, Layout stops and keeps the gravity design.
                bool result = gravWall.Calculate(TCalcMode.cmNewCalc);
                if (Section.ForceReinforcing || !Routines.Routines.CheckBaseToHeight(Section.WallStructure)) result = false;
                if (result && !Routines.Routines.ReturnValueBaskets()) return;

                // The wall switches to reinforced: layers are refreshed, a new calc sizes them,
                // the top of wall is checked, and a recalc verifies the sized layers.
                GlobalVar.Gravity = false;
                foreach (Reinforcing rein in Section.WallStructure.Reinforcing) Routines.Routines.UpdateReinforcing(rein);
                WallStructureRef.CalcMode = TCalcMode.cmNewCalc;
                Calculate(TCalcMode.cmNewCalc, Section.WallStructure.Reinforcing);
                Routines.Routines.CheckTopOfWall(Section, Section.WallStructure);
                Section.WallStructure.CalcMode = TCalcMode.cmReCalc;
                Calculate(TCalcMode.cmReCalc, Section.WallStructure.Reinforcing);
            }
            else
            {
                // A non-new layout only rechecks the top of wall and recalculates the existing
                // layers.
                Routines.Routines.CheckTopOfWall(Section, Section.WallStructure);
                Section.WallStructure.CalcMode = TCalcMode.cmReCalc;
                Calculate(TCalcMode.cmReCalc, Section.WallStructure.Reinforcing);
            }
            // The single-argument overload refreshes geometry for the full wall height after the
            // calculations.
            CalcGeometry(WallStructureRef.Geometry.Ht);
            // The minima start at 1000 so the first layer's value replaces them. Pullout totals
            // start at zero before summing.
            Section.WallStructure.OFoS.SlidingRein = 1000;
            Section.WallStructure.OFoS.ConnPeak = 1000;
            Section.WallStructure.seisOFoS.SlidingRein = 1000;
            Section.WallStructure.seisOFoS.SlidingReinPae = 1000;
            Section.WallStructure.seisOFoS.SlidingReinPir = 1000;
            Section.WallStructure.TotalPullout = 0.0f;
            Section.WallStructure.TotalPulloutS = 0.0f;
            for (int k = 0; k < Section.WallStructure.Reinforcing.Count; k++)
            {
                if (Section.WallStructure.Reinforcing[k].OFoS.SlidingRein < Section.WallStructure.OFoS.SlidingRein)
                    Section.WallStructure.OFoS.SlidingRein = Section.WallStructure.Reinforcing[k].OFoS.SlidingRein;
                //Seismic
                if (Section.WallStructure.Seismic.SeismicOn)
                {
                    // Seismic minima are only taken when seismic is on and a layer has SeisOFoS,
                    // so layers without it are skipped.
                    if (Section.WallStructure.Reinforcing[k].SeisOFoS != null)
                        if (Section.WallStructure.Reinforcing[k].SeisOFoS.SlidingRein < Section.WallStructure.seisOFoS.SlidingRein)
                            Section.WallStructure.seisOFoS.SlidingRein = Section.WallStructure.Reinforcing[k].SeisOFoS.SlidingRein;
                    if (Section.WallStructure.Reinforcing[k].SeisOFoS != null)
                        if (Section.WallStructure.Reinforcing[k].SeisOFoS.SlidingReinPae < Section.WallStructure.seisOFoS.SlidingReinPae)
                            Section.WallStructure.seisOFoS.SlidingReinPae = Section.WallStructure.Reinforcing[k].SeisOFoS.SlidingReinPae;
                    if (Section.WallStructure.Reinforcing[k].SeisOFoS != null)
                        if (Section.WallStructure.Reinforcing[k].SeisOFoS.SlidingReinPir < Section.WallStructure.seisOFoS.SlidingReinPir)
                            Section.WallStructure.seisOFoS.SlidingReinPir = Section.WallStructure.Reinforcing[k].SeisOFoS.SlidingReinPir;
                }
                // End Seismic
                Section.WallStructure.TotalPullout += Section.WallStructure.Reinforcing[k].Pullout;
                // With this preference, the block shear is added once for the wall, with the first
                // layer.
                if (GlobalVar.Preferences.BlockShearInTotalPullout && k == 0)
                    Section.WallStructure.TotalPullout += Section.WallStructure.GetBaseShear(WallStructureRef.ResultData.Vert[1]);
                Section.WallStructure.TotalPulloutS += Section.WallStructure.Reinforcing[k].SPullout;
                if (GlobalVar.Preferences.BlockShearInTotalPullout && k == 0)
                    Section.WallStructure.TotalPulloutS += Section.WallStructure.GetBaseShear(WallStructureRef.ResultData.Vert[1]);

                // The connection ratio is Conn / Tmax, scaled by IFoS.ConnPeak only for
                // AASHTO_2002. For example, Conn 20, Tmax 10 and ConnPeak 1.5 give 3.0 versus 2.0.
                // The smallest ratio over all layers is kept.
                double vOFoS = WallStructureRef.Reinforcing[k].Conn * WallStructureRef.IFoS.ConnPeak / WallStructureRef.Reinforcing[k].Tmax;
                if (Section.DesignMethod == TDesignMethod.AASHTO_2002)
                {
                    vOFoS = WallStructureRef.Reinforcing[k].Conn * WallStructureRef.IFoS.ConnPeak / WallStructureRef.Reinforcing[k].Tmax;
                }
                else
                {
                    vOFoS = WallStructureRef.Reinforcing[k].Conn / WallStructureRef.Reinforcing[k].Tmax;
                }
                if (vOFoS < Section.WallStructure.OFoS.ConnPeak)
                    Section.WallStructure.OFoS.ConnPeak = vOFoS;
            }
        }
    }
}
