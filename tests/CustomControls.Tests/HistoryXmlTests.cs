using System.IO;
using System.Linq;
using devDept.CustomControls;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Xunit;

// DesignHistory.Save keeps the ids of the sketches it writes in the static SketchesBySaveId, so two
// saves at once (this class's and JobTests' HistorySavedAsXmlLoadsTheSameSteps) clear each other's
// ids; the test classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CustomControls.Tests
{
    public class HistoryXmlTests
    {
        /// <summary>Each feature writes its own element name, so a saved history loads back as the same kinds.</summary>
        [Fact]
        public void BooleanFeaturesLoadBackAsTheirOwnKind()
        {
            var folder = CustomControlsExample.Jobs.NewFolder("CustomControls.Tests.Kinds");
            var profile = new SketchEntity(Plane.XY);
            profile.AddLine(new Point2D(10, 0), new Point2D(20, 0));
            var rail = new SketchEntity(Plane.XY);
            rail.AddLine(new Point2D(0, 0), new Point2D(0, 30));
            var history = new DesignHistory(new Design());
            var imported = new Imported<Brep>(Region.CreateRectangle(Plane.XY, 0, 0, 40, 20).ExtrudeAsBrep(new Interval(0, 10)));
            history.AddFeature(imported);
            // The sweep saves only its rail's id, so the rail is a sketch of the history.
            history.AddFeature(new SketchFeature<Brep>(null, rail));
            history.AddFeature(new RevolveIntersect<Brep>(imported, profile, 1.0, Vector3D.AxisY, Point3D.Origin));
            history.AddFeature(new SweepRemove<Brep>(imported, profile, rail, 0.01, 0.01));
            var file = Path.Combine(folder, "kinds.xml");
            history.Save(file);

            var loaded = DesignHistory.Load<Brep>(file, new Design(), out _);

            Assert.Equal(new[] { "Imported", "Sketch", "RevolveIntersect", "SweepRemove" }, loaded.Features.Select(f => f.GetLabel()));
        }

        /// <summary>A cut by plane loads back cutting by the loaded plane feature it was saved with.</summary>
        [Fact]
        public void CutByPlaneLoadsBackWithItsPlaneFeature()
        {
            var folder = CustomControlsExample.Jobs.NewFolder("CustomControls.Tests.CutByPlane");
            var history = new DesignHistory(new Design());
            var imported = new Imported<Brep>(Region.CreateRectangle(Plane.XY, 0, 0, 40, 20).ExtrudeAsBrep(new Interval(0, 10)));
            var plane = new PlaneParallel<Brep>(imported, Plane.XY, 5);
            history.AddFeature(imported);
            history.AddFeature(plane);
            history.AddFeature(new CutByPlane<Brep>(plane, plane, true));
            var file = Path.Combine(folder, "cut.xml");
            history.Save(file);

            var loaded = DesignHistory.Load<Brep>(file, new Design(), out _);

            var cut = (CutByPlane<Brep>)loaded.Features[2];
            Assert.Same(loaded.Features[1], cut.PlaneFeature);
            Assert.True(cut.Flip);
        }
    }
}
