using System.Collections.Generic;
using System.Drawing;
using System.IO;
using CydaZo;
using Xunit;

namespace CydaZo.Tests
{
    public class PersistenceTests
    {
        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cydazo-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void IniFileWritesAndReadsBack()
        {
            string path = Path.Combine(TempDir(), "t.ini");
            IniFile ini = new IniFile(path);
            ini.IniWriteValue("Geometry", "Ht", "10");
            ini.IniWriteValue("Soils", "Phi", "0.5");
            ini.IniWriteValue("geometry", "HT", "12");
            Assert.Equal("12", ini.IniReadValue("Geometry", "Ht", "x"));
            Assert.Equal("0.5", new IniFile(path).IniReadValue("Soils", "Phi", "x"));
            Assert.Equal("x", ini.IniReadValue("Soils", "Gamma", "x"));
            Assert.Equal(4, File.ReadAllLines(path).Length);
        }

        [Fact]
        public void SectionRoundTripsThroughTheProjectFile()
        {
            Util.EngUnits = true;
            Section section = new Section("North") { DesignMethod = TDesignMethod.AASHTO_LRFD_2014, PrimaryGrid = "G1", TrialWedge = true, VertInterface = true };
            section.WallStructure.Geometry.Ht = 12.5;
            section.WallStructure.LevelingPad = LevelingPdTypes.lpConcrete;
            section.WallStructure.InternalSoil.Phi = 0.6;
            section.WallStructure.Bearing = 2.25;
            // A block as the catalogue loads it (every text field set), then named.
            BlockRec block = new BlockRec(new cSaveItems()) { BlockName = "F1", Depth_M = 1.5 };
            // The layout gives each row its vendor.
            Row row = new Row(block) { Length = 1.5, Height_M = 0.6, BlockOrigin = new PointF(0.1f, 0.2f), Vendor = block.Vendor };
            row.Blocks = new List<BlockRec> { block };
            section.WallStructure.WallRows.Add(row);

            cSaveItems items = new cSaveItems();
            section.SaveObjectData(items);
            string file = Path.Combine(TempDir(), "p.bin");
            Assert.True(items.SaveBinaryFile(file));
            cSaveItems read = new cSaveItems();
            Assert.True(read.LoadBinaryFile(file));
            Section loaded = new Section(read);

            Assert.Equal("North", loaded.Name);
            Assert.Equal(TDesignMethod.AASHTO_LRFD_2014, loaded.DesignMethod);
            Assert.Equal("G1", loaded.PrimaryGrid);
            Assert.True(loaded.TrialWedge && loaded.VertInterface);
            WallStructure wall = loaded.WallStructure;
            Assert.Equal(12.5, wall.Geometry.Ht, 6);
            Assert.Equal(LevelingPdTypes.lpConcrete, wall.LevelingPad);
            Assert.Equal(0.6, wall.InternalSoil.Phi, 6);
            Assert.Equal(2.25, wall.Bearing, 6);
            Assert.Single(wall.WallRows);
            Assert.Equal(1.5, wall.WallRows[0].Length, 6);
            Assert.Equal("F1", wall.WallRows[0].Blocks[0].BlockName);
        }

        [Fact]
        public void SectionDefaultsRoundTripThroughTheMainIni()
        {
            Util.EngUnits = true;
            GlobalVar.DefaultPath = TempDir();
            GlobalVar.SoftwareVendor = "";
            Section section = new Section("A") { DesignMethod = TDesignMethod.AASHTO_LRFD_2020, ZeroDelta = true };
            section.WallStructure.Geometry.Ht = 14;
            section.WallStructure.ExternalSoil.Phi = 0.55;
            section.SaveDefaults(section);

            Section fresh = new Section("B");
            fresh.ReadDefaults(fresh);
            Assert.Equal(TDesignMethod.AASHTO_LRFD_2020, fresh.DesignMethod);
            Assert.True(fresh.ZeroDelta);
            Assert.Equal(14, fresh.WallStructure.Geometry.Ht, 6);
            Assert.Equal(0.55, fresh.WallStructure.ExternalSoil.Phi, 6);
        }

        [Fact]
        public void CopiedWallKeepsItsOwnGeometry()
        {
            WallStructure wall = new WallStructure();
            wall.Geometry.Ht = 8;
            WallStructure copy = new WallStructure(wall, TDesignMethod.AASHTO_LRFD_2012);
            copy.Geometry.DesignHt = 3;
            Assert.Equal(0, wall.Geometry.DesignHt, 6);
            Assert.Equal(8, copy.Geometry.Ht, 6);
            Assert.IsType<EarthPressureAASHTO>(copy.ExternalEP);
            Assert.Same(copy, copy.ExternalEP.WallStructure);
        }
    }
}
