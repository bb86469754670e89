using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CydaZo.Tests
{
    /// <summary>
    /// Follow-up faults found after the jobs ran from the start.
    /// </summary>
    public class FollowUpTests
    {
        [Fact]
        public void GravixCompoundArcThroughTheBaseIsHeldByTheGravelPadsFrictionAndThePassiveToe()
        {
            ProjectRun.Run(("BlockFile", "Blocks_Gravix.txt"), ("DesignForSlopes", "True"));
            SlopeStructure slope = GlobalVar.SlopeDesign.SlopeStructure;
            FailurePointData arc = slope.CompoundData.First(a => a.Point3.Y < 0.01);
            Soils foundation = GlobalVar.LayerData[0].Soils;

            // Where the arc leaves through the base, the wall slides on the gravel pad: N tan(phi_pad)
            // (interaction 1 on gravel) plus the base unit's stone intercept, and the embedment
            // adds 0.5 gamma Embed^2 Kp with Kp = (1 + sin phi) / (1 - sin phi).
            double kp = (1 + Math.Sin(foundation.Phi)) / (1 - Math.Sin(foundation.Phi));
            double face = slope.ResultData.SumV * Math.Tan(slope.LevelingPadSoil.Phi) + slope.WallRows.Last().StoneIntercept_M
                + 0.5 * foundation.Gamma * Util.Square(slope.Geometry.Embed) * kp;
            // Bishop: F = [sum (c b + W tan phi) / (cos a + sin a tan phi / F) + face] / sum W sin a
            // over the soil slices behind the exit, past the first one (it carries the face).
            List<Slices> soil = slope.Slices[arc.SliceData].Where(t => t.Slice_pts[1].X >= arc.Point3.X).Skip(1).ToList();
            double driving = soil.Sum(t => t.Weight * Math.Sin(t.Alpha)), fs = 1.0;
            for (int i = 0; i < 100; i++)
                fs = (soil.Sum(t =>
                {
                    Soils s = t.LayerInfo[0].SoilLayer;
                    return (s.Coh * t.SliceWidth + t.Weight * Math.Tan(s.Phi)) / (Math.Cos(t.Alpha) + Math.Sin(t.Alpha) * Math.Tan(s.Phi) / fs);
                }) + face) / driving;
            Assert.InRange(arc.MinBishopFs, fs - 0.02, fs + 0.02);
        }

        [Fact]
        public void SeismicDrivingMomentCountsTheWaterThrustOnce()
        {
            // Water 5 ft high behind (up to the drain) and 1 ft in front of an NCMA gravity wall,
            // seismic 0.15: the seismic driving moment takes the static one's items less the live
            // load (item 10), plus the seismic thrusts 12 to 16; the water (item 22) stays in once.
            Results r = ProjectRun.Run(("water", "True"), ("ElevFront", "1"), ("ElevBack", "5"), ("ElevDrain", "5"), ("DepthDrain", "2"), ("SeismicOn", "True"), ("FKhext", "0.15")).Sections[0].WallStructure.ResultData;
            Assert.True(r.MomX[22] > 0);
            Assert.Equal(r.SumMomDr - r.MomX[10] + Enumerable.Range(12, 5).Sum(i => r.MomX[i]), r.SumMomDrS, 6);
            // So do the moments about the centre of the base, the driving parts only.
            Assert.Equal(r.SumMomDrC - Math.Max(r.MomXC[10], 0) + Enumerable.Range(12, 5).Sum(i => Math.Max(r.MomXC[i], 0)), r.SumMomDrSC, 6);
        }

        [Fact]
        public void EmbeddedDeadLoadOnTheBackslopeSitsBelowTheGradeAtItsMiddle()
        {
            // A 4 ft footing 2 ft behind the face, 1 ft into a 0.3 rad backslope 10 ft long: its
            // base lies 1 ft below the slope at its middle, for each of the two dead loads.
            WallStructure ws = ProjectRun.Run(("SlopeAngle", "0.3"), ("SlopeLength", "10"), ("DeadLoad", "500"), ("DeadOffset", "2"), ("DeadWidth", "4"), ("DeadLoadEmbedment", "1"),
                ("DeadLoad2", "400"), ("Dead2Offset", "2"), ("Dead2Width", "4"), ("DeadLoad2Embedment", "1")).Sections[0].WallStructure;
            GeometryPoints p = ws.GeoPts;
            double y = p.SlopeToe.Y + (p.DLOffset.X + 2 - p.SlopeToe.X) * Math.Tan(0.3) - 1;
            Assert.Equal(y, p.DLOffset.Y, 3);
            Assert.Equal(y, p.DL2Offset.Y, 3);
        }
    }
}
