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
    }
}
