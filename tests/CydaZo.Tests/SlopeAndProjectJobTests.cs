using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CydaZo.Tests
{
    /// <summary>
    /// Slope stability, trial wedge, Boussinesq surcharge, project save and load, and the defaults,
    /// each run through the program's start on the default 10 ft gravity wall (phi 30 degrees).
    /// </summary>
    public class SlopeAndProjectJobTests
    {
        [Fact]
        public void CompoundStabilityFindsArcsThroughTheWallAndItsFactorIsResistingOverDriving()
        {
            ProjectRun.Run(("DesignForSlopes", "True"));
            SlopeStructure slope = GlobalVar.SlopeDesign.SlopeStructure;
            FailurePointData arc = slope.CompoundData[0];

            Assert.Equal(slope.CompoundData.Min(a => a.MinBishopFs), arc.MinBishopFs);
            // It exits at the back of a row of the wall.
            Assert.Contains(slope.WallRows, r => Math.Abs(r.BlockOrigin.X + r.Length - arc.Point3.X) < 1e-3 && Math.Abs(r.BlockOrigin.Y - arc.Point3.Y) < 1e-3);
            // Bishop's driving sum: every soil slice right of the exit, past the first one (that
            // one carries the face resistance), W sin(alpha), as a moment about the centre.
            List<Slices> soil = slope.Slices[arc.SliceData].Where(t => t.Slice_pts[1].X >= arc.Point3.X).Skip(1).ToList();
            Assert.Equal(soil.Sum(t => t.Weight * Math.Sin(t.Alpha)) * arc.Radius, arc.SDriving, 6);
            // The iteration stops when two averaged passes differ by 0.01 at most.
            Assert.InRange(arc.MinBishopFs - arc.SResisting / arc.SDriving, -0.02, 0.02);
        }

        /// <summary>
        /// F = [sum (c b + (W + q) tan phi) / (cos a + sin a tan phi / F) + face shear] / sum (W + q) sin a,
        /// q the slice's surcharges, where slices under the block face shear through the units
        /// (row's c_u and s_u): b c_u + W tan(s_u).
        /// </summary>
        static double GlobalBishopFs(List<Slices> slices, Row row)
        {
            Func<Slices, double> q = t => t.QLiveWeight + t.QLl2Weight + t.QDeadWeight + t.QUniformWeight;
            Func<double, double> resisting = f => slices.Sum(t =>
            {
                Soils s = t.LayerInfo[0].SoilLayer;
                if (s.SoilZone == "Face")
                    return t.SliceWidth * row.Intercept_M + t.Weight * Math.Tan(row.Slope);
                return (s.Coh * t.SliceWidth + (t.Weight + q(t)) * Math.Tan(s.Phi)) / (Math.Cos(t.Alpha) + Math.Sin(t.Alpha) * Math.Tan(s.Phi) / f);
            });
            double driving = slices.Sum(t => (t.Weight + q(t)) * Math.Sin(t.Alpha)), fs = 1.0;
            for (int i = 0; i < 100; i++)
                fs = resisting(fs) / driving;
            return fs;
        }

        [Fact]
        public void GlobalStabilityFactorSolvesBishopsEquationOnTheCriticalArcsSlices()
        {
            ProjectRun.Run(("DesignForSlopes", "True"));
            SlopeStructure slope = GlobalVar.SlopeDesign.SlopeStructure;
            FailurePointData arc = slope.GlobalData.OrderBy(a => a.MinBishopFs).First();
            List<Slices> slices = slope.Slices[arc.SliceData];

            // Slice bases lie on the arc.
            foreach (Slices t in slices)
                Assert.Equal(arc.Radius, Math.Sqrt(Util.Square(t.Slice_pts[0].X - arc.CenterPt.X) + Util.Square(t.Slice_pts[0].Y - arc.CenterPt.Y)), 2);
            double fs = GlobalBishopFs(slices, slope.WallRows[1]);
            Assert.InRange(arc.MinBishopFs, fs - 0.02, fs + 0.02);
        }

        [Fact]
        public void GlobalStabilityCountsAUniformSurchargeInTheSoilsFrictionAsInTheDrivingForce()
        {
            ProjectRun.Run(("DesignForSlopes", "True"), ("UniformLoad", "250"));
            SlopeStructure slope = GlobalVar.SlopeDesign.SlopeStructure;
            FailurePointData arc = slope.GlobalData.OrderBy(a => a.MinBishopFs).First();
            List<Slices> slices = slope.Slices[arc.SliceData];
            Assert.Contains(slices, t => t.QUniformWeight > 0);
            double fs = GlobalBishopFs(slices, slope.WallRows[1]);
            Assert.InRange(arc.MinBishopFs, fs - 0.02, fs + 0.02);
        }

        [Fact]
        public void TrialWedgeOnAPlaneBackfillGivesCoulombsThrust()
        {
            ProjectObjectToSerialize project = ProjectRun.Run(("TrialWedge", "True"));
            EarthPressure ep = project.Sections[0].WallStructure.ExternalEP;

            Assert.True(ep.FKaTrialWedge);
            double alpha = Math.PI / 2 + ep.FFaceAngle, phi = ep.FPhi, delta = ep.FDelta;
            double ka = Math.Pow(Math.Sin(alpha + phi), 2) / (Math.Pow(Math.Sin(alpha), 2) * Math.Sin(alpha - delta)
                * Math.Pow(1 + Math.Sqrt(Math.Sin(phi + delta) * Math.Sin(phi) / (Math.Sin(alpha - delta) * Math.Sin(alpha))), 2));
            double pa = 0.5 * ep.FGamma * ep.FLocalHeight * ep.FLocalHeight * ka;
            Assert.InRange(ep.FPa, pa * 0.995, pa * 1.005);
        }

        [Fact]
        public void FailurePlaneMeetsABackslopeThatStartsInFrontOfTheHeel()
        {
            // A 1:3 backslope from the top of the wall, in front of the 2.5 ft deep base's heel.
            WallStructure wall = ProjectRun.Run(("TrialWedge", "True"), ("SlopeAngle", "0.32175"), ("SlopeLength", "200")).Sections[0].WallStructure;
            PointF p = wall.GeoPts.FPLinesExt, heel = wall.GeoPts.BottomBack, toe = wall.GeoPts.SlopeToe;
            Assert.True(toe.X < heel.X);
            // The point lies on the plane rising from the heel at rho and on the slope.
            Assert.Equal((p.X - heel.X) * Math.Tan(wall.ExternalEP.FRho), p.Y - heel.Y, 2);
            Assert.Equal(toe.Y + (p.X - toe.X) * Math.Tan(wall.Geometry.SlopeAngle), p.Y, 2);
        }

        [Fact]
        public void BoussinesqStripLoadGivesTheClosedFormLateralForce()
        {
            // A 250 psf strip from the back of the wall, 200 ft wide.
            ProjectObjectToSerialize project = ProjectRun.Run(("LiveLoadBoussinesq", "True"), ("LiveLoad", "250"), ("LiveOffset", "0"), ("LiveWidth", "200"));
            WallStructure wall = project.Sections[0].WallStructure;
            double q = 250, h = wall.Geometry.DesignHt;

            // Integral of 2q/pi (beta - sin beta cos 2 alpha) over 0..H is 2q/pi H (atan(x2/H) -
            // atan(x1/H)); the code takes the pressure at the surface as zero (it is q for a strip
            // starting at the wall), which takes q/2 over its first 1 ft step off.
            double expected = 2 * q / Math.PI * h * Math.Atan(200 / h) - q / 2;
            Assert.InRange(wall.ExternalEP.FPqLL, expected * 0.998, expected * 1.002);
        }

        [Fact]
        public void ProjectSavedInTheBinaryFormLoadsBackWithTheSameInputsAndResults()
        {
            ProjectObjectToSerialize project = ProjectRun.Run(("Height", "12"), ("LiveLoad", "100"));
            string file = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName() + ".bin");
            new P1_Serializer().SerializeObject(file, project);

            AssertSameProject(project, Program.Run(file));
        }

        [Fact]
        public void OldSerializerWritesWhatItsReadingConstructorReads()
        {
            ProjectObjectToSerialize project = ProjectRun.Run(("Height", "12"), ("LiveLoad", "100"));
            string file = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName() + ".old");
            new Serializer().SerializeObject(file, new ObjectToSerialize { Preferences = project.Preferences, Project = project.Project, Sections = project.Sections });

            string error = "";
            ObjectToSerialize read = new Serializer().DeSerializeObject(file, ref error);
            Assert.Equal("", error);
            Assert.Single(read.Sections);
            Assert.Equal(project.Preferences.MinLh, read.Preferences.MinLh);
            Assert.Equal(project.Project.Designer, read.Project.Designer);
            // The start reads the older form (its stream starts with a zero byte).
            AssertSameProject(project, Program.Run(file));
        }

        [Serializable]
        public class NotAProject : System.Runtime.Serialization.IDeserializationCallback
        {
            public static bool Built;
            public void OnDeserialization(object sender) { Built = true; }
        }

        [Fact]
        public void OldFormReadsOnlyTheProgramsOwnTypes()
        {
            string file = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName() + ".old");
            using (FileStream stream = File.Create(file))
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new NotAProject());

            string error = "";
            Assert.Null(new Serializer().DeSerializeObject(file, ref error));
            Assert.False(NotAProject.Built);
            Assert.Contains("NotAProject", error);
        }

        static void AssertSameProject(ProjectObjectToSerialize saved, ProjectObjectToSerialize loaded)
        {
            WallStructure a = saved.Sections[0].WallStructure, b = loaded.Sections[0].WallStructure;
            Assert.Equal(12, b.Geometry.Ht);
            Assert.Equal(100, b.Geometry.LiveLoad);
            Assert.Equal(a.WallRows.Select(r => r.BlockName), b.WallRows.Select(r => r.BlockName));
            Assert.Equal(a.OFoS.Sliding, b.OFoS.Sliding, 9);
            Assert.Equal(a.OFoS.Overturning, b.OFoS.Overturning, 9);
            Assert.Equal(a.ExternalEP.FPa, b.ExternalEP.FPa, 9);
        }

        [Fact]
        public void DefaultsSavedAreReadBack()
        {
            Util.EngUnits = true;
            GlobalVar.DefaultPath = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName());
            Directory.CreateDirectory(GlobalVar.DefaultPath);
            GlobalVar.SoftwareVendor = "";
            var preferences = new Preferences { TrialWedge = true, MinLh = 0.5, DrawBlockLabels = false, DrainageStone = 110, MaxBottomSpacing = 3 };
            var geometry = new Geometry { Water = true, SlopeAngle = 0.4 };

            // Preferences.SaveDefaults ends with a "Preferences Saved" box; a WinForms timer ticking
            // in the box's modal loop closes it.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
                timer.Start();
                preferences.SaveDefaults(preferences);
            }
            geometry.SaveDefaults(geometry);
            var pad = new Soils { Phi = 0.7, Gamma = 130, VoidRatio = 0.3 };
            pad.SaveDefaults(pad, "levelingPadGravel");

            var p = new Preferences();
            p.ReadDefaults(p);
            var g = new Geometry();
            g.ReadDefaults(g);
            var padRead = new Soils();
            padRead.ReadDefaults(padRead, "levelingPadGravel");
            Assert.True(p.TrialWedge);
            Assert.False(p.DrawBlockLabels);
            Assert.Equal(0.5, p.MinLh);
            Assert.Equal(110, p.DrainageStone);
            Assert.Equal(3, p.MaxBottomSpacing);
            Assert.True(g.Water);
            Assert.Equal(0.4, g.SlopeAngle, 6);
            Assert.Equal(new[] { 0.7, 130, 0.3 }, new[] { padRead.Phi, padRead.Gamma, padRead.VoidRatio }.Select(v => Math.Round(v, 6)));
        }
    }
}
