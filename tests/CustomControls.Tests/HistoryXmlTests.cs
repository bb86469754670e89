using System.IO;
using System.Linq;
using devDept.CustomControls;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Xunit;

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
    }
}
