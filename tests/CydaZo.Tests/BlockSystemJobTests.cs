using System.IO;
using System.Linq;
using System.Windows.Forms;
using CydaZo.Systems;
using Xunit;

namespace CydaZo.Tests
{
    /// <summary>
    /// Each block system's layout, run from the start on the default 10 ft wall with the project's
    /// BlockFile line naming the system's catalogue. The expected rows follow the system's own
    /// stacking rules and the minimum length-to-height ratio (MinLh 0.35 in MiroRix.ini): a course
    /// takes the shallowest unit of its type whose depth / (10 ft - course elevation) is at least
    /// 0.35, never shallower than the course above, the deepest unit when none is deep enough.
    /// </summary>
    public class BlockSystemJobTests
    {
        /// <summary>Rows from the top down: unit name, elevation of the row's base and depth, in ft.</summary>
        private static Section Layout(string blockFile, params (string name, double y, double depth)[] rows)
        {
            return Layout(new[] { ("BlockFile", blockFile) }, rows);
        }

        private static Section Layout((string, string)[] changes, params (string name, double y, double depth)[] rows)
        {
            ProjectObjectToSerialize project = ProjectRun.Run(changes);
            Section section = project.Sections[0];
            WallStructure wall = section.WallStructure;
            Assert.Equal(rows.Select(r => r.name), wall.WallRows.Select(r => r.BlockName));
            for (int i = 0; i < rows.Length; i++)
            {
                Assert.Equal(rows[i].y, wall.WallRows[i].BlockOrigin.Y, 2);
                Assert.Equal(rows[i].depth, wall.WallRows[i].Length, 2);
            }
            // The system's design ran on the laid-out wall.
            Assert.True(wall.OFoS.Sliding > 0 && wall.OFoS.Overturning > 0 && wall.Bearing > 0);
            return section;
        }

        private static (string, double, double)[] Courses(string name, double top, double step, int count, double depth)
        {
            return Enumerable.Range(0, count).Select(i => (name, top - i * step, depth)).ToArray();
        }

        [Fact]
        public void SrwStackedLaysFifteenEightInchCoursesUnderTheCap()
        {
            // 120 in / 8 in = 15 courses and the 4 in cap C00 on top at 10 ft. Depths 1.5, 2.0 and
            // 2.5 ft: F00 while 1.5 / (10 - y) >= 0.35, i.e. y >= 5.71; F01 while y >= 4.29; then F02.
            double c = 2.0 / 3.0;
            var rows = new[] { ("C00", 10.0, 1.0) }
                .Concat(Courses("F00", 14 * c, c, 6, 1.5))
                .Concat(Courses("F01", 8 * c, c, 2, 2.0))
                .Concat(Courses("F02", 6 * c, c, 7, 2.5)).ToArray();
            Section section = Layout("Blocks_SRW.txt", rows);
            Assert.Equal(15, section.BlockStackCode.Split(',').Count(s => s == "F"));
        }

        [Fact]
        public void PmbStackedEndsOnItsBaseUnit()
        {
            // As SRW, but the catalogue's deepest face unit is F01 (2 ft) and the lowest course is
            // the base unit B00.
            double c = 2.0 / 3.0;
            var rows = new[] { ("C00", 10.0, 1.0) }
                .Concat(Courses("F00", 14 * c, c, 6, 1.5))
                .Concat(Courses("F01", 8 * c, c, 8, 2.0))
                .Concat(new[] { ("B00", 0.0, 2.0) }).ToArray();
            Layout("Blocks_PMB.txt", rows);
        }

        [Fact]
        public void BskStackedLaysOneBasketMoreThanTheHeightHolds()
        {
            // trunc(120 in / 12 in) + 1 = 11 baskets of 3 ft; no base unit, so the bottom is F00.
            Layout("Blocks_BSK.txt", Courses("F00", 10.0, 1.0, 11, 3.0));
        }

        [Fact]
        public void GravixTrimsTheTopUnitAndClosesWithAnExtendedUnit()
        {
            // 10 ft less whole 3 ft (1.5 block) steps leaves 1 ft: top unit T 1 ft high at 9 ft.
            // 9 ft = 9 half blocks: F, F, F (2 ft each), then 3 half blocks close with X (3 ft).
            Section section = Layout("Blocks_Gravix.txt",
                ("T00", 9.0, 2.5), ("F00", 7.0, 2.5), ("F00", 5.0, 2.5), ("F00", 3.0, 2.5), ("X00", 0.0, 3.5));
            Assert.Equal("T001.00,F,F,F,X", section.BlockStackCode);
        }

        [Fact]
        public void OptimaStacksStandardPanelsWithTheirGapUnderATrimmedTopPanel()
        {
            // 120 in: standard 24 in panels with a 0.75 in gap while the next one leaves more than
            // 24 + 0.75 + the 16.19 in step above it: 4 panels, 99 in; the top panel takes the
            // 21 in (1.75 ft) left. Panels are 12 in deep; the wall is reinforced with GG-30.
            double p = 24.75 / 12;
            Section section = Layout(new[] { ("BlockFile", "Blocks_Optima.txt"), ("PrimaryGrid", "GG-30") },
                new[] { ("T00", 8.25, 1.0) }.Concat(Courses("FS0", 3 * p, p, 4, 1.0)).ToArray());
            Assert.Equal("T001.75,FS,FS,FS,FS", section.BlockStackCode);
            Assert.False(GlobalVar.Gravity);
            Assert.NotEmpty(section.WallStructure.Reinforcing);
            Assert.All(section.WallStructure.Reinforcing, r => Assert.Equal("GG-30", r.Name));
        }

        [Fact]
        public void OptimaRunsTheSeismicChecksOfItsReinforcedWall()
        {
            // The seismic pass of the reinforced design, not the facing-only gravity check.
            WallStructure ws = ProjectRun.Run(("BlockFile", "Blocks_Optima.txt"), ("PrimaryGrid", "GG-50"), ("Height", "8"), ("SeismicOn", "True"), ("FKhext", "0.15")).Sections[0].WallStructure;
            Assert.True(ws.seisOFoS.Overturning > 1.0);
        }

        [Fact]
        public void GravixKeepsTheAashto2002MethodItWasGiven()
        {
            // Its AASHTO 2002 design builds on the NCMA one, whose constructor sets NCMA.
            ProjectObjectToSerialize project = ProjectRun.Run(("BlockFile", "Blocks_Gravix.txt"), ("DesignMethod", "AASHTO_2002"));
            Assert.Equal(TDesignMethod.AASHTO_2002, project.Sections[0].DesignMethod);
        }

        [Fact]
        public void GravixKeepsItsHalfUnitOutOfTheFaceCourses()
        {
            // 20 ft: the lower face courses need more than the deepest face unit F02 (5 ft); they
            // keep F02, not the half unit H00 that follows it in the catalogue.
            Section s = ProjectRun.Run(("BlockFile", "Blocks_Gravix.txt"), ("Height", "20")).Sections[0];
            Assert.Contains(s.WallStructure.WallRows, r => r.BlockName == "F02");
            Assert.DoesNotContain(s.WallStructure.WallRows, r => r.BlockName == "H00");
        }

        [Fact]
        public void MagnumStoneCapsSixCoursesOnItsBaseUnit()
        {
            // Stack code 0.00,-,F,-,F,-,F,-: seven 18 in courses, the top one becoming the cap C00.
            // 3.5 ft F00 meets 0.35 at every course (3.5 / 10); the bottom one is the base unit B00.
            Layout("Blocks_MagnumStone.txt",
                new[] { ("C00", 9.0, 2.0) }.Concat(Courses("F00", 7.5, 1.5, 5, 3.5)).Concat(new[] { ("B00", 0.0, 5.0) }).ToArray());
        }

        [Fact]
        public void MagnumStoneCapsACodeEndingInAFaceCourse()
        {
            // 8 ft: the code 0.00,-,F,-,F,-,F ends in a face course; the block screen's default top
            // (Top Cap) adds the cap, so the courses still reach the base at 0.00.
            Section s = ProjectRun.Run(("BlockFile", "Blocks_MagnumStone.txt"), ("Height", "8")).Sections[0];
            Assert.Equal("C00", s.WallStructure.WallRows[0].BlockName);
            Assert.Equal(0.0, s.WallStructure.WallRows.Last().BlockOrigin.Y, 2);
            Assert.Equal(8.0, s.WallStructure.Geometry.DesignHt, 2);
            Assert.True(s.WallStructure.Bearing > 0);
        }

        [Fact]
        public void MagnumStoneKeepsItsBaseUnitOutOfTheFaceCourses()
        {
            // 18 ft: the courses at 3 and 1.5 ft need more than the deepest face unit F01
            // (5 / 15 < 0.35), so they keep F01; only the bottom course is the base unit B00.
            Section s = ProjectRun.Run(("BlockFile", "Blocks_MagnumStone.txt"), ("Height", "18")).Sections[0];
            Assert.Equal(new[] { "F01", "F01", "B00" }, s.WallStructure.WallRows.Skip(s.WallStructure.WallRows.Count - 3).Select(r => r.BlockName));
        }

        [Fact]
        public void GravixLevelingCourseTakesTheConcreteOfItsOwnUnit()
        {
            // The Gravix catalogue with its top unit made a barrier cap and the face units F00
            // (30 in deep) and F02 (60 in) made leveling units: under the cap comes a leveling
            // course of L00, with the concrete that L00 has at that course's height.
            string l = "\n0002 TX Custom1 576,12,12,27,27", catalogue = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName() + ".txt");
            File.WriteAllText(catalogue, File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "Blocks_Gravix.txt"))
                .Replace("0002 TX Name T00", "0002 TX Name TB36").Replace("0002 TX Blktype T00", "0002 TX Blktype TB0")
                .Replace("0002 TX Name F00", "0002 TX Name L00").Replace("0002 TX Blktype F00", "0002 TX Blktype L00" + l)
                .Replace("0002 TX Name F02", "0002 TX Name L01").Replace("0002 TX Blktype F02", "0002 TX Blktype L01" + l));
            Row row = ProjectRun.Run(("BlockFile", catalogue)).Sections[0].WallStructure.WallRows[1];
            Assert.Equal("L00", row.BlockName);
            Assert.Equal(GlobalVar.BlocksAvailable.Single(b => b.Blktype == "L00").Concrete_Vol, row.Blocks[0].Concrete_Vol, 6);
        }

        [Fact]
        public void SrwStackedOffersTheHalfClosedCapWithItsHalfHighCapAndAHalfCap()
        {
            // The SRW C00 is as wide as the face units and half as high (4 in to 8 in): ticked with
            // a half cap CH0, the block screen offers the double cap and the half closed cap, which
            // stacks a half cap on a C00 as the double cap stacks two C00.
            ProjectRun.Run(("BlockFile", "Blocks_SRW.txt"));
            GlobalVar.AllBlocksAvailable.Add(new WallBlocks(GlobalVar.AllBlocksAvailable[0]) { Blktype = "CH0" });
            var caps = new GroupBox();
            foreach (string name in new[] { "None", "Double", "HalfOpen", "HalfClosed", "PMBStepped", "DualStepped" })
                caps.Controls.Add(new RadioButton { Name = "rbn" + name + "Cap" });
            SRWStackedRoutines.PopulateBlockList(new GroupBox(), caps, GlobalVar.AllBlocksAvailable);
            foreach (CheckBox box in SRWStackedRoutines.ButtonBox1.Controls)
                box.Checked = GlobalVar.AllBlocksAvailable[(int)box.Tag].Blktype.StartsWith("C");
            SRWStackedRoutines.UpdateCapOptions(true);
            Assert.True(SRWStackedRoutines.rbDoubleCap.Enabled);
            Assert.True(SRWStackedRoutines.rbHalfClosedCap.Enabled);
        }
    }
}
