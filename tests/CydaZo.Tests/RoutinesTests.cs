using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using CydaZo;
using Xunit;
using R = CydaZo.Routines.Routines;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CydaZo.Tests
{
    public class RoutinesTests
    {
        private static WallStructure Wall()
        {
            Util.EngUnits = true;
            GlobalVar.Calc_Levelpd = false;
            return new WallStructure();
        }

        private static Row RowAt(double x, double y, double length, double height)
        {
            Row row = new Row { Length = length, Height_M = height };
            row.Blocks = new List<BlockRec> { new BlockRec { BlockOrigin = new PointF((float)x, (float)y), Depth_M = length, Height_M = height } };
            row.BlockOrigin = row.Blocks[0].BlockOrigin;
            return row;
        }

        [Fact]
        public void ComparisonsAllowTheTolerance()
        {
            Assert.True(R.EQ(1.0, 1.0005));
            Assert.False(R.GT(1.0005, 1.0));
            Assert.True(R.GT(1.002, 1.0));
            Assert.True(R.GTE(0.9995, 1.0));
            Assert.False(R.LT(0.9995, 1.0));
            Assert.True(R.LTE(1.0005, 1.0));
            Assert.True(2.0.GT(1.0));
        }

        [Fact]
        public void CheckNameComparesPrefixSuffixAndWholeName()
        {
            Assert.True(R.CheckName("Redi-Rock PC", 2, "PC"));
            Assert.True(R.CheckName("BASKETS OF AMERICA", 0, 7, "BASKETS"));
            Assert.True(R.CheckName("BASELOK GEOCELL 2", 0, 8, "BASELOK GEOCELL"));
            Assert.False(R.CheckName("BASK", 0, 7, "BASKETS"));
            Assert.False(R.CheckName("ReConWall", "ReCon"));
        }

        [Fact]
        public void DesignMethodFamilies()
        {
            Section section = new Section("S") { DesignMethod = TDesignMethod.CAN_CSA_S6 };
            Assert.True(R.IsAASHTOMethod(section));
            Assert.True(R.IsLRFDMethod(section));
            Assert.Equal(TDesign.LRFD, section.DesignType);
            section.DesignMethod = TDesignMethod.AASHTO_2002;
            Assert.False(R.IsLRFDMethod(section));
            Assert.Equal(TDesign.AASHTO, section.DesignType);
        }

        [Fact]
        public void BlocksStepBackWithTheBatterAndTilt()
        {
            WallStructure wall = Wall();
            wall.Geometry.Batter = Math.Atan(0.1);
            PointF front = R.GetNewPositionVertical(wall, 2.0);
            Assert.Equal(0.2, front.X, 4);
            Assert.Equal(2.0, front.Y, 4);
            PointF behind = R.GetNewPositionVertical(new PointF(0.5f, 1f), 1.2, 1.0);
            Assert.Equal(1.7, behind.X, 4);

            wall.Geometry.Tilt = 0.1;
            wall.WallRows.Add(RowAt(0.5, 0, 2.0, 0.5));
            Assert.Equal(0.5 + 2.0 * Math.Cos(0.1), R.GetBottomBackX(wall, 0), 4);
        }

        [Fact]
        public void BaseIndexFollowsTheDesignHeight()
        {
            WallStructure wall = Wall();
            wall.Geometry.Ht = 1.5;
            wall.WallRows.Add(RowAt(0, 1.0, 1, 0.5));
            wall.WallRows.Add(RowAt(0, 0.5, 1, 0.5));
            wall.WallRows.Add(RowAt(0, 0.0, 1, 0.5));
            wall.Geometry.DesignHt = 1.0;
            Assert.Equal(1, R.GetBaseIndex(wall));
            wall.Geometry.DesignHt = 1.5;
            Assert.Equal(2, R.GetBaseIndex(wall));
            Assert.Equal(1, R.GetBaseIndexByDepth(wall, 0.8));
        }

        [Fact]
        public void WaterUnderTheWedgeAndPorePressureRatio()
        {
            WallStructure wall = Wall();
            wall.Geometry.Water = true;
            wall.GeoPts.W_ElevBack = new PointF(1f, 2f);
            wall.GeoPts.GradeTop = new PointF(1f, 6f);
            // Triangle 2 high under a 45 degree plane: 0.5 * 2 * 2 = 2.
            Assert.Equal(2.0, R.CalcAreaOfWater(wall, Math.PI / 4, true), 6);
            // Wedge of 8: 6 dry at 120 and 2 wet at 125 weigh 970; ru = 62.4 * 2 / 970.
            Assert.Equal(62.4 * 2 / 970.0, R.CalcRuRatio(wall, 8.0, Math.PI / 4, 120, 125, true), 6);
            Assert.True(R.CheckForWaterAboveBase(wall));

            SoilBlock soil = new SoilBlock(2.0, 1.0, 120.0, new PointF(0f, 0f));
            Assert.Equal(120.0 - 62.4, R.GetSoilBouyantWeight(wall, soil), 6);
            wall.GeoPts.W_ElevBack = new PointF(1f, 0.5f);
            Assert.Equal(120.0, R.GetSoilBouyantWeight(wall, soil), 6);
        }

        [Fact]
        public void PadFrictionAndBaseShear()
        {
            WallStructure wall = Wall();
            wall.FoundationSoil.Phi = 0.5;
            wall.LevelingPadSoil.Phi = Math.PI / 6;
            wall.Geometry.LpThickness = 0.2;
            Assert.Equal(0.5, R.GetLevelingPadInteractionCoefficient(wall).Item1, 6);
            wall.Geometry.LpThickness = 0.5;
            Assert.Equal(Math.PI / 6, R.GetLevelingPadInteractionCoefficient(wall).Item1, 6);

            wall.LevelingPadSoil.InteractionCoef = 1.0;
            Row row = RowAt(0, 0, 1, 0.5);
            row.StoneIntercept_M = 50;
            wall.WallRows.Add(row);
            Assert.Equal(1000 * Math.Tan(Math.PI / 6) + 50, wall.GetBaseShear(1000), 3);
            wall.LevelingPad = LevelingPdTypes.lpConcrete;
            Assert.Equal(0.6, R.GetLevelingPadInteractionCoefficient(wall).Item3, 6);
            Assert.Equal(600, wall.GetBaseShear(1000), 3);
        }

        [Fact]
        public void LoadCasesAndFactors()
        {
            WallStructure wall = Wall();
            Assert.Equal("A", R.GetLoadCase(wall));
            wall.Geometry.LiveLoad = 250; wall.Geometry.LiveOffset = 1; wall.Geometry.LiveWidth = 2;
            Assert.Equal("B1", R.GetLoadCase(wall));
            wall.Geometry.LiveLoad2 = 100; wall.Geometry.LiveLoad2Offset = 4; wall.Geometry.LiveLoad2Width = 2;
            Assert.Equal("C12", R.GetLoadCase(wall));
            wall.Geometry.LiveLoad2Offset = 2;
            Assert.Equal("B3", R.GetLoadCase(wall));
            Assert.Equal(1, R.GetLoadFactor(-0.5));
            Assert.Equal(0, R.GetLoadFactor(0.5));
        }

        [Fact]
        public void ActiveWedgeWeighsTheTriangleBehindTheFace()
        {
            WallStructure wall = Wall();
            wall.Geometry.Ht = 10;
            wall.InternalSoil.Gamma = 120;
            wall.InternalEP.FRho = Math.PI / 3;
            Assert.Equal(0.5 * 100 / Math.Tan(Math.PI / 3) * 120, R.ActiveWedge(wall), 3);
        }

        [Fact]
        public void SoilStandsOnTheStepBehindTheRowAbove()
        {
            WallStructure wall = Wall();
            wall.Geometry.Ht = 1.0;
            wall.ExternalSoil.Gamma = 120;
            wall.WallRows.Add(RowAt(0.2, 0.5, 1.0, 0.5));
            wall.WallRows.Add(RowAt(0.0, 0.0, 1.5, 0.5));
            R.AddSoilBlocks(wall);
            Assert.Equal(0.0, wall.SoilBlocks[0].Area, 6);
            // Back of the base row 1.5, back of the row above 1.2: 0.3 wide, 0.5 high to the grade.
            Assert.Equal(0.15, wall.SoilBlocks[1].Area, 4);
            Assert.Equal(1.2, wall.SoilBlocks[1].SoilWedgeOrigin.X, 4);
            Assert.Equal(120, wall.SoilBlocks[1].Density, 6);
        }

        [Fact]
        public void BaseToHeightAndTopOfWallRows()
        {
            WallStructure wall = Wall();
            wall.Geometry.Ht = 4;
            wall.Geometry.MinLh = 0.6;
            for (int i = 0; i < 5; i++) wall.WallRows.Add(RowAt(0, 3.5 - 0.5 * i, i == 4 ? 2.5 : 1.0, 0.5));
            Assert.True(R.CheckBaseToHeight(wall));
            wall.WallRows[4].Length = 2.3;
            Assert.False(R.CheckBaseToHeight(wall));
            Assert.Equal(4, R.GetWallBlockCount(wall));
            wall.Reinforcing.Add(new Reinforcing { ReinOrigin = new PointF(1f, 2f) });
            Assert.Equal(3, R.GetWallBlockCount(wall));
        }

        [Fact]
        public void EquivalentSlopeOverTwiceTheHeight()
        {
            WallStructure wall = Wall();
            wall.Geometry.SlopeAngle = Math.Atan(0.5);
            wall.GeoPts.GradeTop = new PointF(1f, 4f);
            wall.GeoPts.SlopeToe = new PointF(2f, 4f);
            wall.GeoPts.SlopeOff = new PointF(20f, 13f);
            R.GetEquivalentSlope(wall, 4.0, false, false);
            // 2H = 8 behind x = 1 reaches x = 9: 7 of slope at 1:2 rise 3.5.
            Assert.Equal(Math.Atan(3.5 / 8), wall.ExternalEP.FSlopeAngle, 6);
            Assert.Equal(Math.Atan(3.5 / 8), wall.Geometry.ExternalEquivalentSlopeAngle, 6);
        }

        [Fact]
        public void HollowUnitsCountTheirConcreteOnly()
        {
            WallStructure wall = Wall();
            Row row = RowAt(0, 0, 1, 0.5);
            row.HollowUnit = true;
            row.Blocks[0].Concrete_Vol = 1.0;
            row.Blocks[0].Concrete_Density = 150;
            row.Blocks[0].Granular_V = 0.5;
            row.Blocks[0].Granular_M = 120;
            wall.WallRows.Add(row);
            Assert.Equal(150.0 / 210.0, R.GetReductionFactorForHollowBlock(wall), 6);
            row.HollowUnit = false;
            Assert.Equal(1.0, R.GetReductionFactorForHollowBlock(wall), 6);
        }

        [Fact]
        public void PeakConnectionFollowsTheBilinearEnvelope()
        {
            Util.EngUnits = true;
            Section section = new Section("S");
            ReinDesignNCMA09 design = new ReinDesignNCMA09(section);
            Reinforcing layer = new Reinforcing();
            layer.ConnRec = new ConnectionRec { PeakSlope1 = Math.Atan(0.5), PeakIntercept1_M = 100, PeakBreak_M = 1000, PeakSlope2 = Math.Atan(0.2), PeakIntercept2_M = 400, MaxNormal_M = 3000 };
            section.WallStructure.Reinforcing.Add(layer);
            Assert.Equal(350, design.GetPeakConnection(500), 3);
            Assert.Equal(800, design.GetPeakConnection(2000), 3);
            Assert.Equal(1000, design.GetConnection(5000), 3);
            Assert.Equal(5000, layer.Normal, 3);
        }

        private static ProjectObjectToSerialize SavedInBinaryForm(ProjectObjectToSerialize project)
        {
            string file = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName() + ".bin");
            new P1_Serializer().SerializeObject(file, project);
            ProjectObjectToSerialize loaded = new ProjectObjectToSerialize();
            Assert.True(new P1_Serializer().DeSerializeObject(file, loaded));
            return loaded;
        }

        [Fact]
        public void GridLayerKeepsItsSeismicAllowableTensionWhenSaved()
        {
            ProjectObjectToSerialize project = ProjectRun.Run(("DesignMethod", "AASHTO_LRFD_2012"), ("PrimaryGrid", "GG-50"), ("ForceReinforcing", "True"), ("SeismicOn", "True"), ("FKhext", "0.1"));
            Reinforcing layer = project.Sections[0].WallStructure.Reinforcing[0];
            Assert.True(layer.STAllow > 0);
            Assert.Equal(layer.STAllow, SavedInBinaryForm(project).Sections[0].WallStructure.Reinforcing[0].STAllow, 6);
        }

        [Fact]
        public void LongTextComesBackWholeFromTheBinaryForm()
        {
            string site = string.Concat(Enumerable.Repeat("Lot 12, 400 North Ridge Road, ", 10));
            Assert.Equal(site, SavedInBinaryForm(ProjectRun.Run(("SiteLocation", site))).Project.SiteLocation);
        }

        [Fact]
        public void VerticalSeismicCoefficientsAreKeptInTheProjectFile()
        {
            Seismic seismic = ProjectRun.Run(("SeismicOn", "True"), ("FKhext", "0.1"), ("FKvext", "0.05"), ("FKvint", "0.04")).Sections[0].WallStructure.Seismic;
            Assert.Equal(0.05, seismic.FKvext);
            Assert.Equal(0.04, seismic.FKvint);
        }
    }
}
