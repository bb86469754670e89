using System.Linq;
using CustomControlsExample;
using Xunit;

namespace CustomControls.Tests
{
    /// <summary>Each control's job, run through the example host.</summary>
    public class JobTests
    {
        [Fact]
        public void IfcPropertiesShowOneTabPerPropertySet()
        {
            var lines = Jobs.IfcProperties(Jobs.SampleIfc());
            Assert.Contains("Identification: ID=, Type=IfcBeam, GUID=", lines);
            Assert.Contains("Pset_BeamCommon: Span=6000, LoadBearing=True", lines);
        }

        [Fact]
        public void APartWithoutTheLastPartsMaterialOrSetShowsNoneOfItsTabs()
        {
            var tabs = new devDept.CustomControls.PropertyGridTabs();
            tabs.IfcObject = Jobs.SampleIfc();
            Assert.Single(tabs.Controls.Find("tp_IfcPartMaterial", true));
            // The next beam has no material, and its set of the same name no properties.
            var beam = new devDept.CustomControls.IfcBeam { Material = null };
            beam.PropertySets["Pset_BeamCommon"] = new devDept.CustomControls.IfcObjectPropertySet { Name = "Pset_BeamCommon" };
            tabs.IfcObject = beam;
            Assert.Empty(tabs.Controls.Find("tp_IfcPartMaterial", true));
            Assert.Empty(tabs.Controls.Find("tpPset_Pset_BeamCommon", true));
        }

        [Fact]
        public void SketchDrawsJoinedLinesRectangleAndCircleThenSelectsDeletesConstrainsAndDimensions()
        {
            // 400 x 300 pixels, world origin at the centre: pixel (x, y) is world (x - 200, 150 - y).
            var lines = Jobs.Sketch(Jobs.NewSketcher());
            Assert.Equal("curves: Line (0, 0) (60, 0), Line (60, 0) (60, 40), Line (-100, 50) (-60, 50), Line (-60, 50) (-60, 90), "
                         + "Line (-60, 90) (-100, 90), Line (-100, 90) (-100, 50), Circle (110, -50) (110, -50)", lines[0]);
            Assert.Equal("selected: Line", lines[2]);
            Assert.Equal("after delete: Line", lines[3]);
            // The horizontal/vertical tool on the upright line makes it vertical; the length tool keeps the typed 80.
            Assert.Equal("last constraints: Vertical, Length 80", lines[4]);
        }

        [Fact]
        public void TreeMenuExtrudesTheDrawnRectangle()
        {
            var lines = Jobs.ExtrudeFromMenu();
            // The sketch sits on the top plane, so the extrude is the next step with its sketch below it.
            Assert.Equal(new[] { "Top Plane", "Front Plane", "Right Plane", "Extrude #0", "Sketch" }, lines.Skip(1).Take(5).Select(l => l.Trim()));
            // Rectangle from pixel (100, 100) to (140, 60) is world (-100, 50) to (-60, 90); 15 deep from z = 0.
            Assert.Equal("body (-100, 50, 0)-(-60, 90, 15)", lines.Last());
        }

        [Fact]
        public void OtherFeaturesReplayInOrder()
        {
            var lines = Jobs.MoreFeatures();
            Assert.Equal("reload True, wrong 0", lines[0]);
            // The 40 x 20 x 10 box mirrored about YZ runs from x = -40 to 0.
            Assert.Equal("MirrorFeature (-40, 0, 0)-(0, 20, 10)", lines[2]);
            Assert.Equal(new[] { "Imported", "MirrorFeature", "PlaneParallel", "CutByPlane", "Fillet", "Chamfer", "SweepAdd" },
                         lines.Skip(1).Select(l => l.Split(' ')[0]));
            Assert.Equal(6, lines.Count(l => l.Contains("(")));
            // The sweep joins the chamfered body, which the stand-in's union keeps as it is.
            Assert.Equal(lines[6].Replace("Chamfer", "SweepAdd"), lines[7]);
        }

        [Fact]
        public void HistorySavedAsXmlLoadsTheSameSteps()
        {
            var lines = Jobs.HistorySaveLoad(Jobs.NewFolder("CustomControls.Tests.History"));
            Assert.Equal("files: bushing.xml, Sketch*.xml", lines[0]);
            Assert.Equal("saved: Revolve, PlaneParallel, ExtrudeAdd, PlaneParallel, ExtrudeAdd, RevolveRemove", lines[1]);
            Assert.Equal(lines[1].Replace("saved", "loaded"), lines[2]);
            Assert.Equal("sketches: 4", lines[3]);
        }

        [Fact]
        public void DialogsGiveTheTypedValues()
        {
            var lines = Jobs.Dialogs();
            Assert.Equal("value: OK 7.5 reference False", lines[0]);
            // The second amount of -3 stays on: the interval runs from it to the typed 12.
            Assert.Equal("feature: OK amount 12, second -3, interval -3..12", lines[1]);
        }

        [Fact]
        public void FeatureHistoryListsTheBushingSteps()
        {
            var lines = Jobs.FeatureHistory(out _);
            var steps = lines.Where(l => l.StartsWith("  ") && !l.StartsWith("    ")).Select(l => l.Trim()).ToArray();
            Assert.Equal(new[] { "Top Plane", "Front Plane", "Right Plane", "Revolve #0", "PlaneParallel #0", "ExtrudeAdd #0",
                                 "PlaneParallel #1", "ExtrudeAdd #1", "RevolveRemove #0" }, steps);
            Assert.Equal("bodies: 1", lines.Last());
        }

        [Fact]
        public void ToolFollowsTheDiameterAndShowsTheErrorOfAnInvalidOne()
        {
            var lines = Jobs.Tool();
            Assert.StartsWith("diameter 12,", lines[0]);
            Assert.Equal("diameter 4: Corner radius must not exceed half the diameter., tool diameter 12", lines[2]);
        }

        [Fact]
        public void ShaftIsKeptAtLeastAsLongAsTheFlutes()
        {
            var tool = new devDept.CustomControls.Controls.Manufacture.ToolConfigurator();
            System.Windows.Forms.NumericUpDown Box(string name) => (System.Windows.Forms.NumericUpDown)tool.Controls.Find(name, true)[0];
            // Flutes of 20 pass the 15 shaft: the shaft follows to 20 and may grow up to 20 more.
            Box("fluteLengthNumericUpDown").Value = 20;
            Assert.Equal(20, Box("shaftLengthNumericUpDown").Value);
            Assert.Equal(40, Box("shaftLengthNumericUpDown").Maximum);
        }

        [Fact]
        public void ShorterFlutesBringTheLongestShaftDownWithThem()
        {
            var tool = new devDept.CustomControls.Controls.Manufacture.ToolConfigurator();
            System.Windows.Forms.NumericUpDown Box(string name) => (System.Windows.Forms.NumericUpDown)tool.Controls.Find(name, true)[0];
            Box("fluteLengthNumericUpDown").Value = 20;
            Box("shaftLengthNumericUpDown").Value = 40;
            // Flutes of 10 allow a shaft of 10 to 30, so the 40 shaft comes down to 30.
            Box("fluteLengthNumericUpDown").Value = 10;
            Assert.Equal(30, Box("shaftLengthNumericUpDown").Value);
        }

        [Fact]
        public void AnInvalidToolSetBeforeTheDesignShowsItsErrorOnceAttached()
        {
            var tool = new devDept.CustomControls.Controls.Manufacture.ToolConfigurator();
            ((System.Windows.Forms.NumericUpDown)tool.Controls.Find("diameterNumericUpDown", true)[0]).Value = 4;
            tool.Design = new devDept.Eyeshot.Control.Design();
            Assert.Null(tool.Cutter);
            Assert.Equal("Corner radius must not exceed half the diameter.", tool.Controls.Find("configErrorLabel", true)[0].Text);
        }

        [Fact]
        public void StockIsTheDefaultBoxThenACylinder()
        {
            var lines = Jobs.Stock();
            Assert.Equal("box (-100, -50)-(100, 50)", lines[0]);
            Assert.EndsWith("z -30..0", lines[1]);
            // Radius 40 about the origin, over the cylinder's default heights -7..3.
            Assert.Equal("cylinder: Region (-40, -40)-(40, 40), z -7..3", lines[3]);
        }

        [Fact]
        public void VisibilitySwitchesShowAndHide()
        {
            var lines = Jobs.Visibility();
            Assert.Equal("before: stock False, tool True", lines[0]);
            Assert.Equal("after: stock True, tool False", lines[1]);
        }

        [Fact]
        public void SimulationConstrainsLoadsMeshesAndSolvesTheBar()
        {
            var lines = Jobs.Simulation();
            Assert.Equal(new[] { "Fixed [Face #0]", "Loads", "Entity #0", "Load [100.0 N Force on Face #0]" },
                         lines.SkipWhile(l => l.Trim() != "Constraints").Skip(2).Take(4).Select(l => l.Trim()));
            // The mesh node hangs under the static analysis' Meshes/Entity #0, numbered after the one node there.
            Assert.Equal(new[] { "Meshes", "Entity #0", "Meshing #1 [Uniform size 0.00]", "Element shape quality" },
                         lines.SkipWhile(l => l.Trim() != "Meshes").Take(4).Select(l => l.Trim()));
            // The bar's 10 points are its nodes; the 5 of the bottom face (z = 0) are fixed and carry the force.
            Assert.EndsWith("mesh nodes 10, fixed 5, loads ForceOnFace -100, material Steel, solved True", lines[lines.Count - 2]);
            Assert.Equal("assembly: Brep [Steel]", lines.Last());
        }

        [Fact]
        public void SamplesAboveTheTrialEditionAreRefused()
        {
            var lines = Jobs.Samples();
            Assert.Equal("listed: Hello sample, Top edition sample", lines[0]);
            Assert.Equal("top edition sample: Licensing, loaded 0", lines[1]);
            Assert.Equal("hello sample: loaded HelloSample, title Eyeshot 0 TrialVersion Samples [Hello sample]", lines[2]);
            Assert.Equal("filtered: Hello sample", lines[3]);
        }

        [Fact]
        public void BlockListMarksReferencedBlocks()
        {
            Assert.Equal(new[] { "RootBlock | Millimeters | 0, 0, 0 | True", "Bolt | Millimeters | 0, 0, 0 | True", "Nut | Millimeters | 0, 0, 0 | False" },
                         Jobs.BlockList());
        }
    }
}
