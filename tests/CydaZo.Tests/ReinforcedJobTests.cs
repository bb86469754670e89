using System;
using System.Linq;
using Xunit;

namespace CydaZo.Tests
{
    /// <summary>
    /// Reinforced (geogrid) walls on the SRW stacked system, one design method a test, each run
    /// through the program's start: the default 10 ft section with the primary grid GG-30 and
    /// reinforcing forced. Each layer's Tmax is worked out again from the code's formula,
    /// sigma_h = Ka * gamma * depth (times cos(delta) where the method takes the horizontal part)
    /// over the layer's tributary height, and its LTDS from the grid's data.
    /// </summary>
    public class ReinforcedJobTests
    {
        static WallStructure Design(string method, params (string, string)[] more)
        {
            ProjectObjectToSerialize project = ProjectRun.Run(new[] { ("DesignMethod", method), ("PrimaryGrid", "GG-30"), ("ForceReinforcing", "True") }.Concat(more).ToArray());
            Assert.False(GlobalVar.Gravity);
            WallStructure ws = project.Sections[0].WallStructure;
            Assert.NotEmpty(ws.Reinforcing);
            return ws;
        }

        /// <summary>
        /// Layers lie inside the wall, from the bottom up no farther apart than the maximum
        /// spacing, each with Tmax = sigma_h * tributary height, sigma_h = Ka * (gamma * depth + live
        /// load) at the centre of the layer's section, and LTDS = Tult / (RFcr * RFd * RFid).
        /// </summary>
        static void AssertLayers(WallStructure ws, double cosDelta)
        {
            double ht = ws.Geometry.Ht, gamma = ws.InternalSoil.Gamma, ka = ws.InternalEP.FKa, q = ws.Geometry.LiveLoad;
            double below = 0;
            foreach (Reinforcing r in ws.Reinforcing.OrderBy(r => r.ReinOrigin.Y))
            {
                Assert.InRange(r.ReinOrigin.Y - below, 0.01, ws.Geometry.MaxGridSpacing + 0.01);
                below = r.ReinOrigin.Y;
                Assert.Equal("GG-30", r.Name.Trim());
                Assert.True(r.Lngth >= ws.Geometry.MinLh * ht - 0.01);
                Assert.Equal(ka * (gamma * (ht - r.VertCenter) + q) * cosDelta * r.VertSection / r.Rc, r.Tmax, 1);
                Assert.Equal(r.Tult_M / (r.RFcr * r.RF_d * r.RF_id), r.Ltds, 1);
            }
            Assert.True(below < ht);
        }

        /// <summary>NCMA 09 under a 250 psf live load over 20 ft behind the wall.</summary>
        [Fact]
        public void Ncma09LaysOutGridsWithTheirTension()
        {
            WallStructure ws = Design("NCMA_09_3rd_Ed", ("LiveLoad", "250"), ("LiveWidth", "20"));
            Assert.Equal(250, ws.Geometry.LiveLoad);
            // The loaded project's rows are laid out afresh, not stacked under the new ones.
            Assert.Equal(ws.WallRows.Count, ws.WallRows.Select(row => Math.Round(row.BlockOrigin.Y, 2)).Distinct().Count());
            AssertLayers(ws, Math.Cos(ws.InternalEP.ResultAngle));
            // The grid's NCMA durability factor and the reinforced soil's (select fill) columns.
            Reinforcing r = ws.Reinforcing[0];
            Assert.Equal(r.RFd[0], r.RF_d);
            Assert.Equal(r.CiIdx[2], r.Ci);
            Assert.True(ws.OFoS.Sliding >= ws.IFoS.Sliding);
            // The reinforced soil bears on the base: at least gamma * H * (L - deepest unit), with
            // the resultant inside the middle third of the grids' length.
            double l = ws.Reinforcing.Max(g => g.Lngth), unit = ws.WallRows.Max(row => row.Length);
            Assert.True(ws.ResultData.SumV1 >= ws.InternalSoil.Gamma * ws.Geometry.Ht * (l - unit));
            Assert.InRange(ws.OFoS.Eccentricity, -l / 6, l / 6);
        }

        /// <summary>
        /// NCMA 09 under a 200 psf uniform surcharge: the base sliding is driven by the earth
        /// thrust and the surcharge thrust, each counted once (their horizontal parts).
        /// </summary>
        [Fact]
        public void Ncma09SlidingTakesTheUniformSurchargeThrustOnce()
        {
            WallStructure ws = Design("NCMA_09_3rd_Ed", ("UniformLoad", "200"));
            EarthPressure ep = ws.ExternalEP;
            Assert.Equal((ep.FPa + ep.FPaSUniform) * Math.Cos(ep.ResultAngle), ws.ResultData.SumForcesDr, 1);
        }

        /// <summary>
        /// NCMA 09 internal sliding along each grid: the friction on the grid's normal force plus
        /// the facing shear, counted once (at most the units' shear at the layer).
        /// </summary>
        [Fact]
        public void Ncma09InternalSlidingCountsTheFacingShearOnce()
        {
            WallStructure ws = Design("NCMA_09_3rd_Ed");
            foreach (Reinforcing r in ws.Reinforcing.Where(r => !r.Intermediate))
            {
                double friction = r.NormalSliding * Math.Tan(ws.InternalSoil.Phi) * (r.Rc * r.Cd + 1 - r.Rc);
                Assert.InRange(r.FRresisting - friction, 0, r.FaceShear + 0.01);
            }
        }

        /// <summary>
        /// NCMA 09 with water behind the wall up to a drain at 6 ft and in front at 1 ft: a grid
        /// between the two levels carries the back water head above it, (back level - grid) *
        /// gamma_w over its tributary height.
        /// </summary>
        [Fact]
        public void Ncma09GridAboveTheFrontWaterCarriesTheBackWaterHead()
        {
            WallStructure ws = Design("NCMA_09_3rd_Ed", ("water", "True"), ("ElevFront", "1"), ("ElevDrain", "6"), ("ElevBack", "6"));
            Reinforcing r = ws.Reinforcing.First(g => g.ReinOrigin.Y > ws.GeoPts.W_ElevFront.Y && g.ReinOrigin.Y < ws.GeoPts.W_ElevBack.Y);
            Assert.Equal((ws.GeoPts.W_ElevBack.Y - r.ReinOrigin.Y) * GlobalVar.GammaWater * r.VertSection / r.Rc, r.Tmax_Water, 1);
        }

        [Fact]
        public void Aashto2002LaysOutGridsWithTheirTension()
        {
            WallStructure ws = Design("AASHTO_2002");
            AssertLayers(ws, Math.Cos(ws.InternalEP.ResultAngle));
            Assert.Equal(ws.Reinforcing[0].RFd[1], ws.Reinforcing[0].RF_d);
        }

        /// <summary>
        /// LRFD 2012, 2014 and 2020 share one design (2020 runs it all): Tmax at service load
        /// factor 1, the allowable tension LTDS * phi, pullout capped there, and the connection
        /// from the block's peak envelope at the layer's facing weight, reduced as the grid's
        /// ultimate strength over its lot strength, creep, RFd and phi.
        /// </summary>
        [Fact]
        public void AashtoLrfdLaysOutGridsWithTheirTension()
        {
            WallStructure ws = Design("AASHTO_LRFD_2020");
            AssertLayers(ws, 1.0);
            double phi = ws.Factors.RfTen[0];
            foreach (Reinforcing r in ws.Reinforcing)
            {
                Assert.Equal(r.Ltds * phi, r.TAllow, 1);
                Assert.True(r.Pullout <= r.TAllow + 0.01);
                ConnectionRec c = r.ConnRec;
                double peak = r.Normal < c.PeakBreak_M ? c.PeakIntercept1_M + r.Normal * Math.Tan(c.PeakSlope1) : c.PeakIntercept2_M + r.Normal * Math.Tan(c.PeakSlope2);
                Assert.Equal(peak * r.Tult_M / Util.kNm_ppf(c.TLot) / c.ConnCreep / r.RF_d * phi, r.Conn, 1);
            }
        }

        /// <summary>
        /// Each LRFD layer reaches at least the minimum embedment length past the failure plane.
        /// </summary>
        [Fact]
        public void AashtoLrfdGridsReachTheMinimumEmbedmentPastTheFailurePlane()
        {
            WallStructure ws = Design("AASHTO_LRFD_2020");
            Assert.All(ws.Reinforcing, r => Assert.True(r.Le >= ws.Geometry.MinEmbedmentLength - 0.01, r.Le.ToString()));
        }

        /// <summary>
        /// The LRFD design lengthens a layer until its pullout capacity carries its pullout
        /// tension, here under a second dead load of 500 psf over 20 ft behind the wall.
        /// </summary>
        [Fact]
        public void AashtoLrfdLengthensGridsUntilPulloutCarriesTheTension()
        {
            WallStructure ws = Design("AASHTO_LRFD_2020", ("DeadLoad2", "500"), ("Dead2Width", "20"));
            Assert.All(ws.Reinforcing, r => Assert.True(r.Pullout >= r.Tmax_po, r.Pullout + " < " + r.Tmax_po));
        }

        /// <summary>
        /// The LRFD design reads the wall's own resistance factors from the project: a project
        /// whose tensile factors are zero stops on its allowable tension.
        /// </summary>
        [Fact]
        public void LrfdStopsOnZeroTensileResistanceFactors()
        {
            Exception e = Assert.ThrowsAny<Exception>(() => ProjectRun.Run(("DesignMethod", "AASHTO_LRFD_2014"), ("PrimaryGrid", "GG-30"), ("ForceReinforcing", "True"), ("RF_ten", "0 0 0")));
            Assert.Equal("error: Ta = 0", e.Message);
        }

        /// <summary>
        /// The seismic bearing of a reinforced wall is taken over the base it stands on (the
        /// grids' length less twice the eccentricity), not over the facing unit.
        /// </summary>
        [Fact]
        public void Ncma09SeismicBearingIsTakenOverTheReinforcedBase()
        {
            WallStructure ws = Design("NCMA_09_3rd_Ed", ("Height", "15"), ("SeismicOn", "True"), ("FKhext", "0.15"));
            Assert.True(ws.seisOFoS.Bearing > 1.0);
            Assert.InRange(ws.sBearing, 0.5 * ws.Bearing, 2.0 * ws.Bearing);
        }

        /// <summary>
        /// The LRFD seismic sliding is checked for the Pae and the Pir case, each over its own
        /// vertical and driving sums, of the order of the static ratio.
        /// </summary>
        [Fact]
        public void LrfdSeismicSlidingRatiosOfThePaeAndPirCases()
        {
            WallStructure ws = Design("AASHTO_LRFD_2014", ("Height", "15"), ("SeismicOn", "True"), ("FKhext", "0.15"));
            Assert.InRange(ws.seisOFoS.SlidingPae, 0.5 * ws.OFoS.Sliding, 2.0 * ws.OFoS.Sliding);
            Assert.InRange(ws.seisOFoS.SlidingPir, 0.5 * ws.OFoS.Sliding, 2.0 * ws.OFoS.Sliding);
        }

        /// <summary>
        /// The seismic case "a" factors every gravity term by its extreme-event minimum, driving as
        /// well as resisting, so raising the extreme maxima leaves its eccentricity as it was.
        /// </summary>
        [Fact]
        public void LrfdSeismicCaseAEccentricityTakesOnlyTheMinimumGravityFactors()
        {
            var seismic = new[] { ("SeismicOn", "True"), ("FKhext", "0.15") };
            WallStructure ws = Design("AASHTO_LRFD_2020", seismic);
            WallStructure raised = Design("AASHTO_LRFD_2020", seismic.Concat(new[] { ("GD_dc", "1.25 0.9 3 0.9 1"), ("GD_ev", "1.35 1 3 1 1"), ("GD_es", "1.5 0.75 3 0.75 1") }).ToArray());
            Assert.True(ws.seisOFoS.EccLRFD_S1a > 0);
            Assert.Equal(ws.seisOFoS.EccLRFD_S1a, raised.seisOFoS.EccLRFD_S1a, 6);
        }

        [Fact]
        public void CsaLaysOutGridsWithTheirTension()
        {
            WallStructure ws = Design("CAN_CSA_S6");
            AssertLayers(ws, 1.0);
            Assert.All(ws.Reinforcing, r => Assert.Equal(r.Ltds * ws.Factors.RfTen[0], r.TAllow, 1));
        }

        /// <summary>
        /// LRFD seismic with water behind the wall up to 6 ft: a grid below the water takes the
        /// soil above the water once, Ka * (gamma * (H - water level) + (gammaSat - gamma_w) *
        /// (water level - centre of its section)), over its tributary height.
        /// </summary>
        [Fact]
        public void LrfdSeismicGridBelowTheWaterTakesTheSoilAboveTheWaterOnce()
        {
            WallStructure ws = Design("AASHTO_LRFD_2020", ("water", "True"), ("ElevFront", "1"), ("ElevDrain", "6"), ("ElevBack", "6"), ("SeismicOn", "True"), ("FKhext", "0.15"));
            double wet = ws.GeoPts.W_ElevBack.Y, buoyant = ws.InternalSoil.GammaSat - GlobalVar.GammaWater;
            Assert.Contains(ws.Reinforcing, r => r.VertCenter < wet);
            foreach (Reinforcing r in ws.Reinforcing.Where(r => r.VertCenter < wet))
                Assert.Equal(ws.InternalEP.FKa * (ws.InternalSoil.Gamma * (ws.Geometry.Ht - wet) + buoyant * (wet - r.VertCenter))
                    * ws.Factors.GdEh[(int)TLFTypes.lfService] * r.VertSection / r.Rc, r.Tmax_Paw3, 1);
        }
    }
}
