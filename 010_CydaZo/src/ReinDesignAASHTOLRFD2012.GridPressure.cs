/*
 * Computes the horizontal grid pressure behind a reinforced wall for AASHTO LRFD 2012 design, from
 * soil weight and from live, dead, uniform and slope surcharges. The first overload returns one
 * factored pressure at a given height. The second works on the reinforcement at Idx: it computes
 * unfactored components, stores each times FKa on that record, and then calls AddLoadFactors. Each
 * strip load is spread over a horizontal distance behind the wall (tmaxead or global_lf_p), and
 * only the part of the strip inside that distance counts. Both overloads call CalcReactions first,
 * and the second also writes the shared GlobalVar.global_lf_p.
 */
using System;
using System.Windows.Forms;

namespace CydaZo
{
    public partial class ReinDesignAASHTOLRFD2012: ReinDesignAASHTO2002
    {
        //  Code specific overrides to calculate grid pressures

        public override double CalcGridPressure(double height, bool seismic)
        {
            // Returns a single factored pressure: the soil, live, dead, uniform and, on a sloped
            // grade, slope components are each scaled by FKa, multiplied by load factors chosen by
            // seismic and NhiDesign, and summed.
            double offset;
            double pah = 0, pall = 0, pall2=0, pad = 0, pad2 = 0, pausflat = 0, pauflat = 0, pausslp = 0, paslp = 0, pauw1 = 0, pauw3 = 0, paw1 = 0, paw2 = 0, paw3 = 0;
            double pausflat_eq = 0; // to handle reinforcement design in the presence of water when max factor applied separately.
            double psad = 0, psad2 = 0;

            double sptead = 0, tmaxead = 0;

            // CalcReactions receives the raw height argument, because GetDepth reassigns height
            // only on the next line; swapping the two lines would change what CalcReactions
            // receives.
            CalcReactions(height, WallStructureRef.ResultData.FreinLength);

            // From here on, height is the value returned by GetDepth, and it drives both the soil
            // pressure and tmaxead.
            height = GetDepth(height);
            var DesignDeadLoad = WallStructureRef.Geometry.DeadLoad;
            var DesignDeadLoad2 = WallStructureRef.Geometry.DeadLoad2;
            var DesignLiveLoad = WallStructureRef.Geometry.LiveLoad;
            var DesignLiveLoad2= WallStructureRef.Geometry.LiveLoad2;
            var DesignUniformLoad = WallStructureRef.Geometry.UniformLoad;
            // tmaxead is the horizontal reach over which surcharges are spread at this depth:
            // depth·tan(π/2 − FRho), plus the block depth, plus (Ht − DesignHt)·tan(Batter).
            // Example: FRho = π/3 gives tan ≈ 0.577, so depth 3 with block depth 1 and Ht equal to
            // DesignHt gives about 2.73.
            tmaxead = Math.Tan(Math.PI / 2.0 - WallStructureRef.InternalEP.FRho) * height + Routines.Routines.GetBlockDepth() + (WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.DesignHt) * Math.Tan(WallStructureRef.Geometry.Batter);
            // In full-depth mode, sptead uses the full wall height Ht instead of the current
            // depth; only the level-grade live load branch reads it, and it stays 0 otherwise.
            if (GlobalVar.Preferences.FullDepthTMax)
                sptead = Math.Tan(Math.PI / 2.0 - WallStructureRef.InternalEP.FRho) * WallStructureRef.Geometry.Ht + Routines.Routines.GetBlockDepth();

            // The soil component is depth times the reinforced soil unit weight times FKa, so it
            // grows linearly with depth.
            psad = height * WallStructureRef.InternalSoil.Gamma * WallStructureRef.InternalEP.FKa;

            // A slope angle of exactly 0 selects the level-grade branch. Any other angle adds a
            // slope surcharge and leaves the second live load at 0.
            if (WallStructureRef.Geometry.SlopeAngle == 0)
            {
                //LL
                offset = WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                // offset is how far behind the grade top the strip starts; a strip starting at or
                // in front of the grade top is clamped to 0.
                if (offset <= 0) offset = 0;
                // Each strip has three cases: a strip starting at or beyond tmaxead adds nothing,
                // a strip crossing tmaxead adds load·(tmaxead − offset)/tmaxead, and a strip
                // ending inside adds load·(end − offset)/tmaxead. Example: tmaxead 4, grade top at
                // 0, strip from 1 to 3 with load 250 gives 250·2/4 = 125 before FKa.
                if (WallStructureRef.GeoPts.LLOffset.X < tmaxead)
                    if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > tmaxead)
                        if (GlobalVar.Preferences.FullDepthTMax)
                        {
                            // In full-depth mode, sptead is both the limit and the divisor of the
                            // ratio, while the crossing test above still compares against tmaxead.
                            pall = DesignLiveLoad * (sptead - offset) / sptead * WallStructureRef.InternalEP.FKa;
                            pauflat = pall;
                        }
                        else
                        {
                            pall = DesignLiveLoad * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;
                            pauflat = DesignLiveLoad * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;
                        }

                    else
                    {
                        // When the strip ends before tmaxead, only the length from offset to its
                        // end, LLOffset.X + LiveWidth, is counted.
                        pall = DesignLiveLoad * (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth - offset) / tmaxead * WallStructureRef.InternalEP.FKa;
                        pauflat = DesignLiveLoad * (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth - offset) / tmaxead * WallStructureRef.InternalEP.FKa;
                    }

                //LL2
                offset = WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                // The second live load follows the same three cases against tmaxead, with no
                // full-depth alternative.
                if (WallStructureRef.GeoPts.LL2Offset.X < tmaxead)
                    if (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width > tmaxead)
                        pall2 = DesignLiveLoad2 * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                    else
                        pall2 = DesignLiveLoad2 * (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                //DL
                offset = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                // Dead strips use the same spreading rule; they are kept apart from the live loads
                // because the final sum gives them the GdEs factor.
                if (WallStructureRef.GeoPts.DLOffset.X < tmaxead)
                    if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > tmaxead)
                        pad = DesignDeadLoad * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                    else
                        pad = DesignDeadLoad * (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                //DL2
                offset = WallStructureRef.GeoPts.DL2Offset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.DL2Offset.X < tmaxead)
                    if (WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width > tmaxead)
                        pad2 = DesignDeadLoad2 * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                    else
                        pad2 = DesignDeadLoad2 * (WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                //Uniform Load
                offset = WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                // For the uniform load, UniformWidth.X is read as the far end of the strip, not as
                // a width added to the offset, so it is compared with tmaxead directly.
                if (WallStructureRef.GeoPts.UniformOffset.X < tmaxead)
                    if (WallStructureRef.GeoPts.UniformWidth.X > tmaxead)
                        pausflat = DesignUniformLoad * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;
                    else
                        pausflat = DesignUniformLoad * (WallStructureRef.GeoPts.UniformWidth.X - offset) / tmaxead * WallStructureRef.InternalEP.FKa;
            }
            else
            {
                //LL
                offset = WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X <= 0.0 ? 0 : WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                // On a sloped grade the offset is clamped with a conditional expression, which has
                // the same effect as the level-branch clamp.
                if (WallStructureRef.GeoPts.LLOffset.X < tmaxead)
                    if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > tmaxead)

                        pall = DesignLiveLoad * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                    else
                        pall = DesignLiveLoad * (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                //DL
                offset = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X <= 0.0 ? 0 : WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (WallStructureRef.GeoPts.DLOffset.X < tmaxead)
                    if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > tmaxead)
                        pad = DesignDeadLoad * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                    else
                        pad = DesignDeadLoad * (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                //DL2
                offset = WallStructureRef.GeoPts.DL2Offset.X - WallStructureRef.GeoPts.GradeTop.X <= 0.0 ? 0 : WallStructureRef.GeoPts.DL2Offset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (WallStructureRef.GeoPts.DL2Offset.X < tmaxead)
                    if (WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width > tmaxead)
                        pad2 = DesignDeadLoad2 * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                    else
                        pad2 = DesignDeadLoad2 * (WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                //Uniform load
                offset = WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.UniformOffset.X < tmaxead)
                    if (WallStructureRef.GeoPts.UniformWidth.X > tmaxead)
                        pausflat = DesignUniformLoad * (tmaxead - offset) / tmaxead * WallStructureRef.InternalEP.FKa;
                    else
                        pausflat = DesignUniformLoad * (WallStructureRef.GeoPts.UniformWidth.X - offset) / tmaxead * WallStructureRef.InternalEP.FKa;

                //slope
                double equivSlopeElevation = 0.7 * WallStructureRef.Geometry.Ht + Routines.Routines.GetBlockDepth();
                // The slope reach is 0.7·Ht plus the block depth. When SlopeOff.X lies at or
                // beyond it, the surcharge is a triangle: yy = (reach −
                // SlopeToe.X)·tan(SlopeAngle) and pausslp = 0.5·yy·γ·FKa, with γ from the external
                // soil. Example: reach 5, toe at 1 and tan 0.5 give yy = 2, so pausslp = γ·FKa.
                if (WallStructureRef.GeoPts.SlopeOff.X >= equivSlopeElevation)
                {
                    double xx = equivSlopeElevation - WallStructureRef.GeoPts.SlopeToe.X;
                    double yy = xx * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                    pausslp = 0.5 * yy * WallStructureRef.ExternalSoil.Gamma * WallStructureRef.InternalEP.FKa;
                }
                else
                {
                    // When the slope ends before the reach, the triangle is also multiplied by the
                    // rise SlopeOff.Y − GradeTop.Y and by (reach − SlopeLength)/(reach −
                    // SlopeToe.X).
                    double xx = equivSlopeElevation - WallStructureRef.GeoPts.SlopeToe.X;
                    double yy = xx * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                    pausslp = 0.5 * yy * (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y) * (equivSlopeElevation - WallStructureRef.Geometry.SlopeLength) / (equivSlopeElevation - WallStructureRef.GeoPts.SlopeToe.X) * WallStructureRef.ExternalSoil.Gamma * WallStructureRef.InternalEP.FKa;
                }
            }

            // Index 0 of each factor array serves the static combination and index 2 the seismic
            // one.
            if (!seismic)
            {
                // With NhiDesign set, the static case applies GdEv to the live loads instead of
                // GdLl; dead strips always take GdEs.
                if (GlobalVar.Preferences.NhiDesign)
                    pah = psad * WallStructureRef.Factors.GdEv[0] + pall * WallStructureRef.Factors.GdEv[0] + pall2 * WallStructureRef.Factors.GdEv[0] + pad * WallStructureRef.Factors.GdEs[0] + pad2 * WallStructureRef.Factors.GdEs[0] + pausslp * WallStructureRef.Factors.GdEv[0] + pausflat * WallStructureRef.Factors.GdEv[0];
                else
                    pah = psad * WallStructureRef.Factors.GdEv[0] + pall * WallStructureRef.Factors.GdLl[0] + pall2 * WallStructureRef.Factors.GdLl[0] + pad * WallStructureRef.Factors.GdEs[0] + pad2 * WallStructureRef.Factors.GdEs[0] + pausslp * WallStructureRef.Factors.GdEv[0] + pausflat * WallStructureRef.Factors.GdEv[0];
            }

            else
            {
                // In the seismic NhiDesign case, the soil and slope terms take GdEh[2], while the
                // uniform load keeps GdEv[2].
                if (GlobalVar.Preferences.NhiDesign)
                    pah = psad * WallStructureRef.Factors.GdEh[2] + pall * WallStructureRef.Factors.GdLl[2] + pall2 * WallStructureRef.Factors.GdLl[2] + pad * WallStructureRef.Factors.GdEs[2] + pad2 * WallStructureRef.Factors.GdEs[2] + pausslp * WallStructureRef.Factors.GdEh[2] + pausflat * WallStructureRef.Factors.GdEv[2];
                else
                    pah = psad * WallStructureRef.Factors.GdEv[2] + pall * WallStructureRef.Factors.GdLl[2] + pall2 * WallStructureRef.Factors.GdLl[2] + pad * WallStructureRef.Factors.GdEs[2] + pad2 * WallStructureRef.Factors.GdEs[2] + pausslp * WallStructureRef.Factors.GdEv[2] + pausflat * WallStructureRef.Factors.GdEv[2];
            }
            // The returned value already includes FKa and the load factors, and this overload
            // stores nothing on the wall.
            return pah;
        }

        /// <summary>
        /// Picks the reinforcement record by Idx and fills its Tmax fields, plus its Tult fields in
        /// the seismic case, with unfactored components times FKa. Load factors are applied
        /// afterwards by AddLoadFactors.
        /// </summary>
        public override void CalcGridPressure(double height, bool seismic, Reinforcing reinforcing)
        {
            // An intermediate tie gets no pressures and no AddLoadFactors call, so its stored
            // fields keep whatever values they already had.
            if (WallStructureRef.Reinforcing[Idx].Intermediate) // means an intermediate tie between two ties of normal type so only purpose is for appearance on the drawings and thus no calculations needed here.
            {
            }
            else
            {
                // CalcReactions runs twice: here with the height argument, and again below with
                // the tie's VertCenter after global_lf_p is set.
                CalcReactions(height, WallStructureRef.ResultData.FreinLength);

                double offset;
                double pah = 0, pall = 0, pall2 = 0, pad = 0, pad2 = 0, pausflat = 0, pauflat = 0, pausslp = 0, paslp = 0, pauw1 = 0, pauw3 = 0, paw1 = 0, paw2 = 0, paw3 = 0;
                double pausflat_eq = 0; // to handle reinforcement design in the presence of water when max factor applied separately.
                double psad = 0, psad2 = 0;

                double sptead = 0, tmaxead = 0;
                int idx = 0;
                idx = Idx;
                // Depth is measured down from the wall top Ht to the tie centre.
                double Depth = WallStructureRef.Geometry.Ht - WallStructureRef.Reinforcing[Idx].VertCenter;

                double waterDepth = 0, depthBelowWater = 0;
                // With water above the base, waterDepth is the distance from the top down to the
                // back water level W_ElevBack.Y, and depthBelowWater is how far the tie sits below
                // it, or 0. Example: Ht 6 and water at 2 give waterDepth 4, so a tie at depth 5 is
                // 1 below the water.
                if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
                {
                    double backWaterDepth = WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevBack.Y;
                    if (backWaterDepth <= Depth)
                    {
                        waterDepth = WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevBack.Y;
                        depthBelowWater = Depth - waterDepth > 0 ? Depth - waterDepth : 0;
                    }
                    else
                    {
                        waterDepth = WallStructureRef.Geometry.Ht - WallStructureRef.GeoPts.W_ElevBack.Y;
                        depthBelowWater = 0;
                    }
                }

                // global_lf_p is the spreading reach for the full wall height and is used for the
                // first live load. It lives in shared GlobalVar state, so it stays set after this
                // method returns.
                GlobalVar.global_lf_p = Math.Tan(Math.PI / 2.0 - WallStructureRef.InternalEP.FRho) * WallStructureRef.Geometry.Ht + Routines.Routines.GetBlockDepth();

                CalcReactions(WallStructureRef.Reinforcing[Idx].VertCenter, WallStructureRef.ResultData.FreinLength);

                var DesignDeadLoad = WallStructureRef.Geometry.DeadLoad;
                var DesignDeadLoad2 = WallStructureRef.Geometry.DeadLoad2;
                var DesignLiveLoad = WallStructureRef.Geometry.LiveLoad;
                var DesignLiveLoad2 = WallStructureRef.Geometry.LiveLoad2;
                var DesignUniformLoad = WallStructureRef.Geometry.UniformLoad;

                // Here tmaxead is based on DesignHt rather than the tie depth, so it is the same
                // for every tie.
                tmaxead = Math.Tan(Math.PI / 2.0 - WallStructureRef.InternalEP.FRho) * WallStructureRef.Geometry.DesignHt + Routines.Routines.GetBlockDepth() + (WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.DesignHt) * Math.Tan(WallStructureRef.Geometry.Batter);

                // Without water, the soil term goes to pah as DesignHt·γ. With water and DesignHt
                // below the water depth, psad gets the dry soil weight; with deeper DesignHt, psad
                // covers the soil above the water and paw3 adds the submerged weight (GammaSat −
                // GammaWater). Example: DesignHt 6, waterDepth 4, γ 19, GammaSat 20, water 9.81
                // give psad 76 and paw3 = 76 + 2·10.19 = 96.38.
                if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
                {
                    if (WallStructureRef.Geometry.DesignHt <= waterDepth)
                    {
                        psad = WallStructureRef.Geometry.DesignHt * WallStructureRef.InternalSoil.Gamma;
                        paw2 = 0;
                    }
                    else if (WallStructureRef.Geometry.DesignHt > waterDepth)
                    {
                        psad = waterDepth * WallStructureRef.InternalSoil.Gamma;
                        paw2 = psad;
                        paw3 = paw2 + (WallStructureRef.Geometry.DesignHt - waterDepth) * (WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater);
                    }
                }
                else
                    pah = WallStructureRef.Geometry.DesignHt * WallStructureRef.InternalSoil.Gamma;

                offset = WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                // The first live load is spread over global_lf_p into pauflat. Unlike in the first
                // overload, these spreads carry no FKa, which is applied only when the values are
                // stored.
                if (WallStructureRef.GeoPts.LLOffset.X <= GlobalVar.global_lf_p)
                    if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > GlobalVar.global_lf_p)
                        pauflat = DesignLiveLoad * (GlobalVar.global_lf_p - offset) / GlobalVar.global_lf_p;

                    else
                        pauflat = DesignLiveLoad * (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth - offset) / GlobalVar.global_lf_p;

                // pall becomes the stored TmaxCn_Pqll: it equals pauflat in full-depth mode and is
                // otherwise spread over tmaxead.
                if (GlobalVar.Preferences.FullDepthTMax)
                    pall = pauflat;
                else
                {
                    if (WallStructureRef.GeoPts.LLOffset.X <= tmaxead)
                        if (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth > tmaxead)
                            pall = DesignLiveLoad * (tmaxead - offset) / tmaxead;
                        else
                            pall = DesignLiveLoad * (WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth - offset) / tmaxead;
                }

                // The second live load is spread over tmaxead into pall2, using the <= start test
                // like the other strips in this overload.
                offset = WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.LL2Offset.X <= tmaxead)
                    if (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width > tmaxead)
                        pall2 = DesignLiveLoad2 * (tmaxead - offset) / tmaxead;

                    else
                        pall2 = DesignLiveLoad2 * (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width - offset) / tmaxead;

                // In full-depth mode this block assigns pauflat to pall again; otherwise it
                // recomputes pall2 from the same inputs and gets the same value as above.
                if (GlobalVar.Preferences.FullDepthTMax)
                    pall = pauflat;
                else
                {
                    if (WallStructureRef.GeoPts.LL2Offset.X <= tmaxead)
                        if (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width > tmaxead)
                            pall2 = DesignLiveLoad2 * (tmaxead - offset) / tmaxead;
                        else
                            pall2 = DesignLiveLoad2 * (WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width - offset) / tmaxead;
                }

                // The first dead strip is spread over tmaxead into pad.
                offset = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.DLOffset.X <= tmaxead)
                    if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > tmaxead)
                        pad = DesignDeadLoad * (tmaxead - offset) / tmaxead;

                    else
                        pad = DesignDeadLoad * (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth - offset) / tmaxead;

                // In full-depth mode pad is copied into paslp, which the later blocks overwrite;
                // otherwise pad is recomputed from the same inputs.
                if (GlobalVar.Preferences.FullDepthTMax)
                    paslp = pad;
                else
                {
                    if (WallStructureRef.GeoPts.DLOffset.X <= tmaxead)
                        if (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth > tmaxead)
                            pad = DesignDeadLoad * (tmaxead - offset) / tmaxead;
                        else
                            pad = DesignDeadLoad * (WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth - offset) / tmaxead;
                }

                offset = WallStructureRef.GeoPts.DL2Offset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                // For pad2, DL2Width.X is read as the far end of the strip rather than Dead2Width
                // added to the start.
                if (WallStructureRef.GeoPts.DL2Offset.X <= tmaxead)
                    if (WallStructureRef.GeoPts.DL2Width.X > tmaxead)
                        pad2 = DesignDeadLoad2 * (tmaxead - offset) / tmaxead;

                    else
                        pad2 = DesignDeadLoad2 * (WallStructureRef.GeoPts.DL2Width.X - offset) / tmaxead;

                // In the other mode, paslp is computed with DL2Offset.X + Dead2Width as the end
                // point, which differs from the end point used for pad2 above.
                if (GlobalVar.Preferences.FullDepthTMax)
                    paslp = pad;
                else
                {
                    if (WallStructureRef.GeoPts.DL2Offset.X <= tmaxead)
                        if (WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width > tmaxead)
                            paslp = DesignDeadLoad2 * (tmaxead - offset) / tmaxead;
                        else
                            paslp = DesignDeadLoad2 * (WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width - offset) / tmaxead;
                }

                // The uniform load is spread into pausflat, with UniformWidth.X read as the far
                // end of the strip.
                offset = WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.GradeTop.X;
                if (offset <= 0) offset = 0;
                if (WallStructureRef.GeoPts.UniformOffset.X <= tmaxead)
                    if (WallStructureRef.GeoPts.UniformWidth.X > tmaxead)
                        pausflat = DesignUniformLoad * (tmaxead - offset) / tmaxead;
                    else
                        pausflat = DesignUniformLoad * (WallStructureRef.GeoPts.UniformWidth.X - offset) / tmaxead;

                if (GlobalVar.Preferences.FullDepthTMax)
                    paslp = pausflat;
                else
                {
                    // This block adds UniformWidth.X to UniformOffset.X as if it were a width,
                    // unlike the test just above.
                    if (WallStructureRef.GeoPts.UniformOffset.X <= tmaxead)
                        if (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X > tmaxead)
                            paslp = DesignUniformLoad * (tmaxead - offset) / tmaxead;
                        else
                            paslp = DesignUniformLoad * (WallStructureRef.GeoPts.UniformOffset.X + WallStructureRef.GeoPts.UniformWidth.X - offset) / tmaxead;
                }
                // The reach for the slope term is 0.7·Ht plus the block depth.
                double equivSlopeElevation = 0.7 * WallStructureRef.Geometry.Ht + Routines.Routines.GetBlockDepth();
                double slopeElevation = 2 * WallStructureRef.Geometry.Ht + Routines.Routines.GetBlockDepth();
                var EquivSlopeAngle = WallStructureRef.Geometry.AASHTOEquivalentSlopeAngle;
                double psl = 0;
                // Three slope cases: a toe at or past the reach gives 0; a slope reaching to or
                // past the reach gives 0.5·(reach − block depth)·tan(SlopeAngle)·γ; a shorter
                // slope uses reach·tan(AASHTOEquivalentSlopeAngle)·γ/2. Example: Ht 10 and block
                // depth 1 give reach 8, so tan 0.5 gives psl = 1.75 and pausslp = 1.75·γ.
                if (WallStructureRef.GeoPts.SlopeToe.X >= equivSlopeElevation)
                    pausslp = 0;
                else if (WallStructureRef.Geometry.SlopeLength + WallStructureRef.GeoPts.SlopeToe.X >= equivSlopeElevation)
                {
                    psl = 0.5 * (equivSlopeElevation - Routines.Routines.GetBlockDepth()) * Math.Tan(WallStructureRef.Geometry.SlopeAngle);
                    pausslp = psl * WallStructureRef.InternalSoil.Gamma;
                }
                else
                {
                    pausslp = equivSlopeElevation * Math.Tan(WallStructureRef.Geometry.AASHTOEquivalentSlopeAngle) * WallStructureRef.InternalSoil.Gamma / 2;
                }


                // In the static case, each component times FKa goes to its own field, and the
                // slope term goes to Tmax_Pqslp rather than into Tmax_Pa.
                if (!seismic)
                {
                    // For the sake of retaining wall parameters, this is pqslp times gamma.  Pqslp = Esl
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqslp = pausslp * WallStructureRef.InternalEP.FKa;

                    // For a dry wall, the soil term goes to Tmax_Pa and all three water fields are
                    // set to zero.
                    if (!Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
                    {
                        WallStructureRef.Reinforcing[Idx].Tmax_Pa = pah * WallStructureRef.InternalEP.FKa;
                        WallStructureRef.Reinforcing[Idx].Tmax_Paw1 = 0; WallStructureRef.Reinforcing[Idx].Tmax_Paw2 = 0; WallStructureRef.Reinforcing[Idx].Tmax_Paw3 = 0;
                    }
                    else
                    {
                        // With water, Tmax_Pa is 0 and the soil is split between Tmax_Paw1 and
                        // Tmax_Paw3. This branch never writes Tmax_Paw2, nor Tmax_Paw3 when
                        // DesignHt is within the dry depth, so those keep their earlier values.
                        WallStructureRef.Reinforcing[Idx].Tmax_Pa = 0;
                        if (WallStructureRef.Geometry.DesignHt <= waterDepth)
                        {
                            WallStructureRef.Reinforcing[Idx].Tmax_Paw1 = psad * WallStructureRef.InternalEP.FKa;
                        }
                        else if (WallStructureRef.Geometry.DesignHt > waterDepth)
                        {
                            WallStructureRef.Reinforcing[Idx].Tmax_Paw1 = psad * WallStructureRef.InternalEP.FKa;

                            WallStructureRef.Reinforcing[Idx].Tmax_Paw3 = paw3 * WallStructureRef.InternalEP.FKa;
                        }
                    }
                    // Tmax_Pqll takes the global_lf_p spread, while TmaxCn_Pqll takes the pall
                    // value chosen above.
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqll = pauflat * WallStructureRef.InternalEP.FKa; // prior to application of Ka this is Esll
                    WallStructureRef.Reinforcing[Idx].TmaxCn_Pqll = pall * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 = pall2 * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqdl = pad * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 = pad2 * WallStructureRef.InternalEP.FKa;

                    WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl = pausflat * WallStructureRef.InternalEP.FKa;
                }
                else
                {
                    // In the seismic case the slope term goes into Tmax_Pa, added to the soil term
                    // for a dry wall or alone when there is water. Tmax_Pqslp is not written in
                    // this branch.
                    if (!Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
                    {
                        WallStructureRef.Reinforcing[Idx].Tmax_Pa = (pah + pausslp) * WallStructureRef.InternalEP.FKa;
                        WallStructureRef.Reinforcing[Idx].Tmax_Paw1 = 0; WallStructureRef.Reinforcing[Idx].Tmax_Paw2 = 0; WallStructureRef.Reinforcing[Idx].Tmax_Paw3 = 0;
                    }
                    else
                    {
                        WallStructureRef.Reinforcing[Idx].Tmax_Pa = pausslp * WallStructureRef.InternalEP.FKa;
                        // Unlike the static branch, this branch zeroes Tmax_Paw2 and Tmax_Paw3
                        // when DesignHt lies within the dry depth.
                        if (WallStructureRef.Geometry.DesignHt <= waterDepth)
                        {
                            WallStructureRef.Reinforcing[Idx].Tmax_Paw1 = psad * WallStructureRef.InternalEP.FKa;
                            WallStructureRef.Reinforcing[Idx].Tmax_Paw2 = 0; WallStructureRef.Reinforcing[Idx].Tmax_Paw3 = 0;
                        }
                        else if (WallStructureRef.Geometry.DesignHt > waterDepth)
                        {
                            WallStructureRef.Reinforcing[Idx].Tmax_Paw1 = psad * WallStructureRef.InternalEP.FKa;
                            WallStructureRef.Reinforcing[Idx].Tmax_Paw3 = paw3 * WallStructureRef.InternalEP.FKa;
                        }
                    }
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqll = pauflat * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].TmaxCn_Pqll = pall * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 = pall2 * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqdl = pad * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 = pad2 * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl = pausflat * WallStructureRef.InternalEP.FKa;

                    // Only the seismic case fills Tult_Pqll and Tult_Pqll2, with the same values
                    // as the matching Tmax live load fields.
                    WallStructureRef.Reinforcing[Idx].Tult_Pqll = pauflat * WallStructureRef.InternalEP.FKa;
                    WallStructureRef.Reinforcing[Idx].Tult_Pqll2 = pall2 * WallStructureRef.InternalEP.FKa;

                }

                // AddLoadFactors runs after every field for Idx above has been written; those
                // values include FKa but no load factor yet.
                AddLoadFactors(Idx);
            }
        }
    }
}
