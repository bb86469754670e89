using System.Linq;
using Xunit;

namespace CydaZo.Tests
{
    /// <summary>The default project run in metric units (EngUnits False): its 10 is then 10 m.</summary>
    public class MetricTests
    {
        [Fact]
        public void OptimaStacksItsPanelsInMetres()
        {
            // Panel 0.6096 m, gap 0.75 in = 0.01905 m, step 1.3489 ft = 0.41115 m. A panel goes in
            // while its base is below 10 - 0.6096 - 0.01905 - 0.41115 = 8.9602: bases 0.62865 k,
            // k = 0..14, so 15 panels up to 9.42975 m; the top panel takes the 0.57 m left.
            ProjectObjectToSerialize project = ProjectRun.Run(("EngUnits", "False"), ("BlockFile", "Blocks_Optima.txt"), ("PrimaryGrid", "GG-30"));
            Section section = project.Sections[0];
            Assert.Equal("T000.57" + string.Concat(Enumerable.Repeat(",FS", 15)), section.BlockStackCode);
            var rows = section.WallStructure.WallRows;
            Assert.Equal(16, rows.Count);
            Assert.Equal(10 - 0.57, rows[0].BlockOrigin.Y, 3);
            Assert.Equal(10 - 0.57 - 15 * 0.62865, rows[15].BlockOrigin.Y, 3);
            Assert.NotEmpty(section.WallStructure.Reinforcing);
        }
    
        [Fact]
        public void GravixTopUnitHeightIsReadInMetres()
        {
            // The stack code gives the top unit's height in the project's unit (m here); the rows
            // below it are whole units, so the top unit sits that height below the 10 m grade and
            // the bottom unit on the base.
            Section section = ProjectRun.Run(("EngUnits", "False"), ("BlockFile", "Blocks_Gravix.txt")).Sections[0];
            double top = double.Parse(section.BlockStackCode.Split(',')[0].Substring(1), System.Globalization.CultureInfo.InvariantCulture);
            var rows = section.WallStructure.WallRows;
            Assert.Equal(10 - top, rows[0].BlockOrigin.Y, 2);
            Assert.Equal(0, rows[rows.Count - 1].BlockOrigin.Y, 2);
        }
    }
}
