using System;
using System.Linq;
using CydaZo;
using Xunit;
using static System.Math;

namespace CydaZo.Tests
{
    /// <summary>
    /// Gravity walls of the SRW stacked system (no primary grid) designed by each method through
    /// the program's start, checked against the code's own formulas worked from the wall's inputs.
    /// </summary>
    public class GravityJobTests
    {
        /// <summary>AASHTO LRFD load factors (strength max, min, extreme max, min, service) and resistance factors.</summary>
        static readonly (string, string)[] LrfdFactors =
        {
            ("GD_dc", "1.25 0.9 1.25 0.9 1"), ("GD_eh", "1.5 0.9 1.5 0.9 1"), ("GD_ev", "1.35 1 1.35 1 1"),
            ("GD_es", "1.5 0.75 1.5 0.75 1"), ("GD_ll", "1.75 1.75 0.5 0.5 1"), ("RF_gbr", "0.65 1 1"),
            ("RF_gsl", "1 1 1"), ("RF_ps", "0.5 1 1"), ("RF_br", "0.65 1 1")
        };

        /// <summary>Coulomb Ka as EarthPressure.CalcKa writes it, face angle psi from vertical.</summary>
        static double Coulomb(double phi, double delta, double psi, double beta)
        {
            double a = PI / 2 + psi;
            double d = 1 + Sqrt(Sin(phi + delta) * Sin(phi - beta) / (Sin(a - delta) * Sin(a + beta)));
            return Pow(Sin(a + phi), 2) / (Pow(Sin(a), 2) * Sin(a - delta) * d * d);
        }

        [Fact]
        public void NcmaWallSlidesAndOverturnsUnderCoulombThrust()
        {
            Section s = ProjectRun.Run(("DesignMethod", "NCMA_09_3rd_Ed"), ("Height", "4")).Sections[0];
            WallStructure ws = s.WallStructure;
            EarthPressure ep = ws.ExternalEP;
            Assert.IsType<GravityNCMA97>(s.BlockSystem.Design);
            // 4 ft of 8 in courses under a cap, every course the shallowest face unit.
            Assert.Equal(Round(4 / GlobalVar.FaceBlockHeight) + 1, ws.WallRows.Count);

            double phi = ws.ExternalSoil.Phi, delta = 2.0 / 3.0 * phi, psi = ws.Geometry.Batter, h = 4;
            Assert.Equal(Coulomb(phi, delta, psi, ws.Geometry.SlopeAngle), ep.FKa, 4);
            double pa = 0.5 * ws.ExternalSoil.Gamma * h * h * ep.FKa;
            Assert.Equal(pa, ep.FPa, 2);
            double ph = pa * Cos(delta - psi);
            // Gravel pad: friction on the pad's phi; the thrust acts at a third of the height.
            Assert.Equal(ws.ResultData.SumV * Tan(ws.LevelingPadSoil.Phi) / ph, ws.OFoS.Sliding, 3);
            Assert.Equal(ws.ResultData.SumMomRe / (ph * h / 3), ws.OFoS.Overturning, 3);
            Assert.InRange(ws.OFoS.Sliding, 1.5, 100);
        }

        [Fact]
        public void NcmaSecondDeadLoadSurchargeOverturnsAtMidHeight()
        {
            WallStructure ws = ProjectRun.Run(("DesignMethod", "NCMA_09_3rd_Ed"), ("Height", "4"), ("DeadLoad2", "200"), ("Dead2Width", "10")).Sections[0].WallStructure;
            EarthPressure ep = ws.ExternalEP;
            // The second dead load's thrust is uniform over the height, so it acts at mid height
            // beside the earth thrust at a third of it.
            double cos = Cos(ep.ResultAngle), h = 4;
            Assert.True(ep.FPqDL2 > 0);
            Assert.Equal(ws.ResultData.SumMomRe / (ep.FPa * cos * h / 3 + ep.FPqDL2 * cos * h / 2), ws.OFoS.Overturning, 3);
        }

        [Fact]
        public void Aashto2002TallWallIsLaidOutOnceAfterLoading()
        {
            // The 10 ft default wall, saved and loaded back: the rows of the loaded wall no longer
            // double up and the minimum L/H walk ends.
            Section s = ProjectRun.Run(("DesignMethod", "AASHTO_2002")).Sections[0];
            WallStructure ws = s.WallStructure;
            EarthPressure ep = ws.ExternalEP;
            Assert.IsType<GravityAASHTO96>(s.BlockSystem.Design);
            Assert.Equal(Round(ws.Geometry.Ht / GlobalVar.FaceBlockHeight) + 1, ws.WallRows.Count);
            double ph = 0.5 * ws.ExternalSoil.Gamma * Pow(ws.Geometry.Ht, 2) * ep.FKa * Cos(ep.FDelta - ep.FFaceAngle);
            Assert.Equal(ws.ResultData.SumMomRe / (ph * ws.Geometry.Ht / 3), ws.OFoS.Overturning, 3);
        }

        [Fact]
        public void LrfdWallSlidingIsFactoredResistanceOverFactoredThrust()
        {
            Section s = ProjectRun.Run(LrfdFactors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2020"), ("Height", "4") }).ToArray()).Sections[0];
            WallStructure ws = s.WallStructure;
            Assert.IsType<GravityLrfd2020Design>(s.BlockSystem.Design);

            double phi = ws.ExternalSoil.Phi, delta = phi / 2, h = 4;
            Assert.Equal(Coulomb(phi, delta, ws.Geometry.Batter, ws.Geometry.SlopeAngle), ws.ExternalEP.FKa, 4);
            // Sliding is checked last at the base on the pad, where the thrust acts on a vertical
            // plane (face angle 0): Strength I, EH 1.5 on that thrust, resistance factor 1.0.
            double ka = Coulomb(phi, delta, 0, ws.Geometry.SlopeAngle);
            Assert.Equal(ka, ws.ExternalEP_lvlpad.FKa, 4);
            double drive = 1.5 * 0.5 * ws.ExternalSoil.Gamma * h * h * ka * Cos(delta);
            Assert.Equal(ws.ResultData.SumForcesReLRFD_S1a / drive, ws.OFoS.Sliding, 3);
            Assert.InRange(ws.OFoS.Sliding, 1.0, 100);
            Assert.InRange(ws.OFoS.BearingLRFD_S1b, 1.0, 100);
        }

        [Fact]
        public void LrfdConcretePadEccentricitiesAreOverThePadWidth()
        {
            WallStructure ws = ProjectRun.Run(LrfdFactors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2012"), ("Height", "4"), ("LevelingPad", "lpConcrete") }).ToArray()).Sections[0].WallStructure;
            FactorsOfSafety o = ws.OFoS;
            double b = ws.Geometry.LpWidth;
            Assert.True(o.EccLRFD_ServiceF > 0);
            Assert.Equal(o.EccLRFD_S1aF / b, o.Eccentricity_S1aF, 4);
            Assert.Equal(o.EccLRFD_ServiceF / b, o.Eccentricity_ServiceF, 4);
        }

        [Fact]
        public void SecondLiveLoadDesignsTheWallAsTheFirstDoes()
        {
            // 250 psf, 10 ft wide, 3 ft behind the face: as the first and as the second live load.
            WallStructure one = ProjectRun.Run(("LiveLoad", "250"), ("LiveOffset", "3"), ("LiveWidth", "10")).Sections[0].WallStructure;
            WallStructure two = ProjectRun.Run(("LiveLoad2", "250"), ("LiveLoad2Offset", "3"), ("LiveLoad2Width", "10")).Sections[0].WallStructure;
            Assert.Equal(one.WallRows.Select(r => r.BlockName), two.WallRows.Select(r => r.BlockName));
            Assert.Equal(one.OFoS.Sliding, two.OFoS.Sliding, 6);
        }

        [Fact]
        public void NcmaSeismicAddsMononobeOkabeIncrement()
        {
            Section s = ProjectRun.Run(("DesignMethod", "NCMA_09_3rd_Ed"), ("Height", "4"), ("SeismicOn", "True"), ("FKhext", "0.1")).Sections[0];
            WallStructure ws = s.WallStructure;
            EarthPressure ep = ws.ExternalEP;
            double phi = ws.ExternalSoil.Phi, delta = 2.0 / 3.0 * phi, psi = ws.Geometry.Batter, h = 4;
            double theta = Atan(0.1 / (1 - ws.Seismic.FKvext));
            // Mononobe-Okabe as EarthPressure.KaeCalc writes it, level backfill.
            double kae = Pow(Cos(phi - theta + psi), 2) / (Cos(theta) * Pow(Cos(psi), 2) * Cos(delta - psi + theta)
                * Pow(1 + Sqrt(Sin(phi + delta) * Sin(phi - theta) / (Cos(delta - psi + theta) * Cos(psi))), 2));
            Assert.Equal(kae, ep.FKae, 4);
            double gh2 = 0.5 * ws.ExternalSoil.Gamma * h * h;
            Assert.Equal(gh2 * (kae - ep.FKa), ep.FPae, 2);
            // Static thrust at H/3, seismic increment at H/2; pad friction 0.8 tan(phi).
            double pah = gh2 * ep.FKa * Cos(delta - psi), paeh = ep.FPae * Cos(delta - psi);
            Assert.Equal(ws.ResultData.SumVs * 0.8 * Tan(ws.LevelingPadSoil.Phi) / (pah + paeh + ep.FPir), ws.seisOFoS.Sliding, 3);
            Assert.Equal(ws.ResultData.SumMomReS / (pah * h / 3 + paeh * h / 2), ws.seisOFoS.Overturning, 3);
            Assert.InRange(ws.seisOFoS.Overturning, 1.1, ws.OFoS.Overturning);
        }

        [Fact]
        public void LrfdSeismicPaeCaseCarriesTheStaticThrust()
        {
            Section s = ProjectRun.Run(LrfdFactors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2014"), ("Height", "4"), ("SeismicOn", "True"), ("FKhext", "0.1") }).ToArray()).Sections[0];
            WallStructure ws = s.WallStructure;
            EarthPressure ep = ws.ExternalEP;
            // Extreme I, Pae case: EH 1.5 on the static thrust and its seismic increment, plus
            // half the wall inertia.
            double drive = 1.5 * (ep.FPa + ep.FPae) * Cos(ep.ResultAngle) + 0.5 * ep.FPif;
            Assert.Equal(drive, ws.ResultData.SumForcesDrS_Pae_LRFD_S1a, 2);
            Assert.InRange(ws.seisOFoS.SlidingPae, 1.0, ws.OFoS.Sliding);
            // The seismic strength eccentricity is taken on the seismic vertical load, e/B within the base.
            Assert.InRange(ws.seisOFoS.Eccentricity_S1a, -0.5, 0.5);
        }

        [Fact]
        public void LrfdSeismicPirCaseCountsTheDeadLoadThrustOnce()
        {
            Section s = ProjectRun.Run(LrfdFactors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2014"), ("Height", "4"), ("SeismicOn", "True"), ("FKhext", "0.1"), ("DeadLoad", "200"), ("DeadWidth", "10") }).ToArray()).Sections[0];
            EarthPressure ep = s.WallStructure.ExternalEP;
            // Extreme I, Pir case: EH 1.5 on the static thrust plus the full wall inertia, and ES
            // 1.5 on the dead load surcharge thrust.
            Assert.True(ep.FPqDL > 0);
            double drive = 1.5 * (ep.FPa + ep.FPqDL) * Cos(ep.ResultAngle) + ep.FPif;
            Assert.Equal(drive, s.WallStructure.ResultData.SumForcesDrS_Pir_LRFD_S1a, 2);
        }

        [Fact]
        public void LrfdSeismicBearingResistingMomentsAtTheBaseCentreAddTheResistingSeismicParts()
        {
            // With the extreme event DC and EV factors alike for max and min, the S1b seismic
            // resisting sums (the Pae and Pir bearing eccentricities) hold the same terms as the
            // S1a ones: their seismic parts resist, none of the Pae or Pir driving parts enter.
            var factors = LrfdFactors.Where(f => f.Item1 != "GD_dc" && f.Item1 != "GD_ev")
                .Concat(new[] { ("GD_dc", "1.25 0.9 1 1 1"), ("GD_ev", "1.35 1 1 1 1") });
            Section s = ProjectRun.Run(factors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2014"), ("Height", "4"), ("SeismicOn", "True"), ("FKhext", "0.1") }).ToArray()).Sections[0];
            Results rd = s.WallStructure.ResultData;
            Assert.Equal(rd.SumMomReCSLRFD_Pae_S1a, rd.SumMomReCSLRFD_Pae_S1b, 6);
            Assert.Equal(rd.SumMomReCSLRFD_Pir_S1a, rd.SumMomReCSLRFD_Pir_S1b, 6);
        }

        [Fact]
        public void LrfdThinConcretePadSlidesOnTheFoundationSoil()
        {
            // The same wall on a 0.25 ft and on a 0.5 ft concrete pad: the base unit slides on the
            // foundation soil's friction angle on the thin pad, at the coefficient 0.6 on the other.
            WallStructure thin = ProjectRun.Run(LrfdFactors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2020"), ("Height", "4"), ("LevelingPad", "lpConcrete"), ("LPThickness", "0.25") }).ToArray()).Sections[0].WallStructure;
            WallStructure thick = ProjectRun.Run(LrfdFactors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2020"), ("Height", "4"), ("LevelingPad", "lpConcrete"), ("LPThickness", "0.5") }).ToArray()).Sections[0].WallStructure;
            Assert.Equal(thick.OFoS.SlidingBase * Tan(thin.FoundationSoil.Phi) / 0.6, thin.OFoS.SlidingBase, 4);
        }

        [Fact]
        public void LrfdGravelPadFoundationSlidingTakesTheFrictionFactor()
        {
            // Sliding on the foundation with friction factors (no passive): the foundation's
            // friction factor on the factored vertical load, not the weaker soil interface.
            WallStructure ws = ProjectRun.Run(LrfdFactors.Concat(new[] { ("DesignMethod", "AASHTO_LRFD_2014"), ("Height", "4"), ("SlidingOnFoundation", "True"), ("UseFrictionFactors", "True"), ("Passive", "False") }).ToArray()).Sections[0].WallStructure;
            Results rd = ws.ResultData;
            Assert.True(rd.SumVFndnLRFD_S1aSLDG > 0);
            Assert.Equal(rd.SumVFndnLRFD_S1aSLDG * ws.FoundationSoil.FrictionFactors, rd.SumForcesReFndnLRFD_S1a, 3);
        }

        [Fact]
        public void InGroundWallOnAConcretePadTakesItsThrustOnTheVerticalPlaneThroughThePadHeel()
        {
            // A vertical interface gives the pad's earth pressure face angle 0: the thrust acts on
            // the vertical plane through the pad's heel, so its vertical part bears at the heel,
            // half the pad width behind the pad's centre (no tilt).
            WallStructure ws = ProjectRun.Run(("DesignMethod", "NCMA_09_3rd_Ed"), ("Height", "4"), ("LevelingPad", "lpConcrete"), ("VertInterface", "True")).Sections[0].WallStructure;
            Results rd = ws.ResultData;
            Assert.Equal(0, ws.ExternalEP_lvlpad.FFaceAngle);
            double halfPad = (ws.GeoPts.BottomBackLvlPd.X - ws.GeoPts.BottomFrontLvlPd.X) / 2;
            Assert.True(rd.Vert[9] > 0);
            Assert.Equal(-rd.Vert[9] * halfPad, rd.MomYC[9], 3);
        }

        [Fact]
        public void TiltedWallOfFilledUnitsKeepsItsCentreOfMassOverTheBase()
        {
            // Batter and tilt over 8 degrees start the hinge search. A PMB unit's fill is in its
            // row weight, so the stack's centre of mass stays over the base row and every course
            // bears on the base.
            WallStructure ws = ProjectRun.Run(("BlockFile", "Blocks_PMB.txt"), ("Tilt", "0.1")).Sections[0].WallStructure;
            Assert.InRange(ws.CenterOfMass.X, 0, ws.WallRows[ws.WallRows.Count - 1].Length);
            Assert.InRange(ws.OFoS.Sliding, 1.5, 100);
        }
    }
}
