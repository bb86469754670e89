/*
 * Builds sample Eyeshot geometry in four independent static methods that share no state.
 * GetWebModel returns a new DesignDocument. Depending on the product edition, that document holds
 * either a solid web part or a 2D drawing of it with dimensions. CreateBushing writes into the
 * Design and tree view passed in. It adds a chain of features in which each one is built on the
 * previous, so they must run in that order. GetDrawing129 returns three separate Breps, and
 * GetDrawing153 returns one Brep with some faces colored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Geometry.ConstraintSolver;
using Region = devDept.Eyeshot.Entities.Region;

namespace devDept.CustomControls.Geometry
{
  public static class Builder
  {
    /// <summary>
    /// Non-trial editions get one extruded Brep. The trial edition gets flat lines, arcs and
    /// dimensions instead. In both cases `hole` adds or omits the bore geometry, and `colorName`
    /// goes through Color.FromName.
    /// </summary>
    public static DesignDocument GetWebModel(double length, bool hole, string colorName)
    {
      DesignDocument dsgDoc = new DesignDocument();

      if (Utility.ProductEdition != licenseType.TrialVersion)
      {
        // Clamping to 31 keeps the shoulders of profile2 positive. Each shoulder is (length - 30)
        // / 2 wide and the notch between them is always 30. With length 31 each shoulder is 0.5;
        // at 30 they would collapse to zero-length lines.
        length = Math.Max(31, length);

        // Closed 70 x 30 outline with a 40 x 15 channel cut up from the bottom between x = 15 and
        // x = 55.
        var profile = new CompositeCurve(new Line(Plane.XZ, 0, 0,  0, 30),
                                        new Line(Plane.XZ, 0, 30, 70, 30),
                                        new Line(Plane.XZ,  70, 30, 70,  0),
                                        new Line(Plane.XZ,  70,  0, 55,  0),
                                        new Line(Plane.XZ,  55,  0, 55, 15),
                                        new Line(Plane.XZ,  55, 15, 15, 15),
                                        new Line(Plane.XZ,  15, 15, 15,  0),
                                        new Line(Plane.XZ,  15,  0,  0,  0));

        // Rib section standing on the top face, from z 30 to 60, with a sloped edge from (20, 60)
        // down to (60, 40).
        var profile1 = new CompositeCurve(new Line(Plane.XZ, 0, 30, 0, 60),
                        new Line(Plane.XZ, 0, 60, 20, 60),
                        new Line(Plane.XZ, 20, 60, 60, 40),
                        new Line(Plane.XZ, 60, 40, 60, 30),
                        new Line(Plane.XZ, 60, 30, 0, 30));

        var region1 = new Region(profile1);

        // Spans 25 to 25 + length, which is exactly the gap between the two ribs. Its top drops
        // from 60 to 50 over the centered 30-wide notch.
        var profile2 = new CompositeCurve(new Line(Plane.YZ, 25, 30, 25, 60),
                        new Line(Plane.YZ, 25, 60, 25 + (length - 30) / 2, 60),
                        new Line(Plane.YZ, 25 + (length - 30) / 2, 60, 25 + (length - 30) / 2, 50),
                        new Line(Plane.YZ, 25 + (length - 30) / 2, 50, 25 + length - (length - 30) / 2, 50),
                        new Line(Plane.YZ, 25 + length - (length - 30) / 2, 50, 25 + length - (length - 30) / 2, 60),
                        new Line(Plane.YZ, 25 + length - (length - 30) / 2, 60, 25 + length, 60),
                        new Line(Plane.YZ, 25 + length, 60, 25 + length, 30),
                        new Line(Plane.YZ, 25 + length, 30, 25, 30));

        var region2 = new Region(profile2);

        // The extrusion length is length + 50. The ribs and the centering translation below are
        // all measured against it.
        var mainBrep = new Region(profile).ExtrudeAsBrep(length + 50, 0, 0);

        // Translate is cumulative. The first rib occupies 10 to 25. The second move of length + 15
        // puts the next copy at length + 25 to length + 40, leaving 10 at each end. Reordering
        // these calls breaks that symmetry.
        region1.Translate(0, 10, 0);
        mainBrep.ExtrudeAdd(region1, 15);

        region1.Translate(0, length + 15, 0);
        mainBrep.ExtrudeAdd(region1, 15);

        // Negative depth extrudes region2 opposite to its plane normal.
        mainBrep.ExtrudeAdd(region2, -20);


        if (hole)
        {
          // Radius-15 bore centered at x = 45, halfway along the extruded length, cut 40 deep.
          var cyl = Region.CreateCircle(Plane.XY, new Point2D(45, (length + 50) / 2), 15);
          mainBrep.ExtrudeRemove(cyl, 40);
        }

        // -35 is half the 70-wide profile and -(length + 50) / 2 is half the extruded length, so
        // the part ends up centered on the origin in those two coordinates.
        mainBrep.Translate(-35, -(length + 50) / 2, 0);

        mainBrep.ColorMethod = colorMethodType.byEntity;
        mainBrep.Color = Color.FromName(colorName);

        dsgDoc.Entities.Add(mainBrep);
      }
      else
      {
        // Only the upper half (y >= 0) is built directly. Clones mirrored across the XZ plane
        // supply the lower half further down.
        length = Math.Max(0, length);

        // Axes are world Y and world -X, so a point (u, v) on this plane lands at world (-v, u).
        // Dimensions placed on it therefore measure along Y.
        var mirrorPlane = new devDept.Geometry.Plane(Point3D.Origin, Vector3D.AxisY, -1 * Vector3D.AxisX);

        dsgDoc.Layers[0].LineWeight = 2;
        dsgDoc.Layers[0].Color = Color.Black;

        // The code addresses this new layer as index 1, right after layer 0.
        dsgDoc.Layers.Add("Dimension", Color.FromName(colorName));
        dsgDoc.Layers[1].LineWeight = 0.5f;

        // Positive entries are dashes and negative entries are gaps: dash 7, gap 2, dash 2, gap 2.
        dsgDoc.LineTypes.Add(new LineType("DashDot", new[] { 7f, -2f, 2f, -2f }));

        var lineL = new Line(-12, 0, 40 + length, 0);
        // byEntity makes the entity's own DashDot type apply instead of the layer's.
        lineL.LineTypeMethod = colorMethodType.byEntity;
        lineL.LineTypeName = "DashDot";
        dsgDoc.Entities.Add(lineL, "Dimension");

        var bigR3 = new Line(36 + length, 0, 36 + length, 3);
        dsgDoc.Entities.Add(bigR3);

        // Center (30 + length, 3) with radius 6 over 0 to π/2 runs from (36 + length, 3), the top
        // of bigR3, to (30 + length, 9), the start of horizulneL.
        var bigR6 = new Arc(new Point3D(30 + length, 3, 0), 6, 0, Math.PI / 2.0);
        dsgDoc.Entities.Add(bigR6);

        var horizulneL = new Line(30 + length, 9, 30, 9);
        dsgDoc.Entities.Add(horizulneL);

        // Built even when `hole` is false, because tangent2, trimming and the offset intersections
        // below all read it.
        var bigR2 = new Arc(new Point3D(12.52, 9, 0), 1, Math.PI / 2.0, -Math.PI / 2.0);

        // x = -2.5 and x = -7.5 are the left extremes of the radius 2.5 and 7.5 arcs centered at
        // (0, 14). These lines reach them at y = 14.
        var phi = new Line(-2.5, 0, -2.5, 7 * 2);
        if (hole)
          dsgDoc.Entities.Add(phi);

        var smallPhi = new Line(-7.5, 0, -7.5, 7 * 2);
        dsgDoc.Entities.Add(smallPhi);

        var phi15 = new Arc(new Point3D(0, 14, 0), 7.5, Math.PI);
        var phi5 = new Arc(new Point3D(0, 14, 0), 2.5, Math.PI);

        // Running from π to 3π/2 around (30, 28) with radius 19, this arc ends at (30, 9), the end
        // of horizulneL.
        var bigR19 = new Arc(Plane.XY, new Point3D(30, 28, 0), 19, Math.PI, 3.0 * Math.PI / 2.0);
        // Index 0 picks one of the returned tangent lines. The trims below assume its StartPoint
        // lies on the first circle and its EndPoint on the second.
        var tangent1 = Utility.GetLinesTangentToTwoCircles(bigR19, phi15)[0];
        dsgDoc.Entities.Add(tangent1);

        var tangent2 = Utility.GetLinesTangentToTwoCircles(bigR2, phi5)[0];
        if (hole)
          dsgDoc.Entities.Add(tangent2);

        // Trimming runs after the tangents are computed. The tangent calculation needs the full
        // arcs.
        bigR19.TrimBy(tangent1.StartPoint, true);
        dsgDoc.Entities.Add(bigR19);

        phi15.TrimBy(tangent1.EndPoint, true);
        dsgDoc.Entities.Add(phi15);

        phi5.TrimBy(tangent2.EndPoint, true);
        if (hole)
          dsgDoc.Entities.Add(phi5);

        bigR2.TrimBy(tangent2.StartPoint, true);

        var phi126 = new Circle(12.52, 8, 0, 63.5);
        // The first intersection of the radius-63.5 circle with the negative x axis becomes the
        // center of the large arc.
        var intr = phi126.IntersectWith(new Line(-65, 0, 0, 0))[0];
        var bigR63_5 = new Arc(intr, 63.5, 0, Math.PI / 2.0);

        // Concentric companion arc offset by 1. It is cut at the second intersection with bigR2
        // ([1]), while bigR63_5 uses the first.
        var bigR63_5Bis = (Arc)bigR63_5.Offset(1, Vector3D.AxisZ)[0];
        var intr1 = bigR63_5.IntersectWith(bigR2, 0.0, true)[0];
        bigR63_5.TrimBy(intr1, false);

        if (hole)
        {
          dsgDoc.Entities.Add(bigR63_5);
        }

        var intr2 = bigR63_5Bis.IntersectWith(bigR2, 0.0, true)[1];
        bigR63_5Bis.TrimBy(intr2, false);

        if (hole)
        {
          dsgDoc.Entities.Add(bigR63_5Bis);
          dsgDoc.Entities.Add(bigR2);
        }

        // Each source entity is cloned before mirroring so the upper-half originals, some already
        // in the document, stay in place.
        var mirror = new Mirror(Plane.XZ);

        Entity entity = (Arc)bigR63_5.Clone();
        entity.TransformBy(mirror);
        if (hole)
          dsgDoc.Entities.Add(entity);

        entity = (Arc)bigR63_5Bis.Clone();
        entity.TransformBy(mirror);
        if (hole)
          dsgDoc.Entities.Add(entity);

        entity = (Line)bigR3.Clone();
        entity.TransformBy(mirror);
        dsgDoc.Entities.Add(entity);

        entity = (Arc)bigR6.Clone();
        entity.TransformBy(mirror);
        dsgDoc.Entities.Add(entity);

        entity = (Line)horizulneL.Clone();
        entity.TransformBy(mirror);
        dsgDoc.Entities.Add(entity);

        entity = (Arc)bigR2.Clone();
        entity.TransformBy(mirror);
        if (hole)
          dsgDoc.Entities.Add(entity);

        entity = (Line)tangent1.Clone();
        entity.TransformBy(mirror);
        dsgDoc.Entities.Add(entity);

        entity = (Line)tangent2.Clone();
        entity.TransformBy(mirror);
        if (hole)
          dsgDoc.Entities.Add(entity);

        entity = (Arc)phi15.Clone();
        entity.TransformBy(mirror);
        dsgDoc.Entities.Add(entity);

        entity = (Arc)phi5.Clone();
        entity.TransformBy(mirror);
        if (hole)
          dsgDoc.Entities.Add(entity);

        entity = (Line)phi.Clone();
        entity.TransformBy(mirror);
        if (hole)
          dsgDoc.Entities.Add(entity);

        entity = (Line)smallPhi.Clone();
        entity.TransformBy(mirror);
        dsgDoc.Entities.Add(entity);

        entity = (Arc)bigR19.Clone();
        entity.TransformBy(mirror);
        dsgDoc.Entities.Add(entity);

        var d1 = new RadialDim(bigR6, new Point2D(7, 7), 1);
        var d2 = new RadialDim(bigR19, new Point2D(-5, -15), 1);
        var d3 = new RadialDim(phi15, new Point2D(-10, 10), 1);
        var d5 = new RadialDim(phi5, new Point2D(-7, 12), 1);
        // These dimensions are created unconditionally but added only when `hole` is true.
        var d68 = new RadialDim(bigR63_5, new Point2D(60, 5), 1) { TrimLeader = true, CenterMarkSize = 0 };
        var d126 = new RadialDim(bigR63_5Bis, new Point2D(68, 5), 1) { ArrowsLocation = elementPositionType.alwaysOutside, TrimLeader = true, CenterMarkSize = 0 };

        // Text x (60 + length) / 2 is the midpoint of 30 and 30 + length.
        dsgDoc.Entities.Add(new LinearDim(Plane.XY, new Point2D(30, 28), new Point2D(30 + length, 3), new Point2D((60 + length) / 2, 36), 1), "Dimension");
        dsgDoc.Entities.Add(new LinearDim(Plane.XY, new Point2D(0, 14), new Point2D(30, 28), new Point2D(15, 36), 1), "Dimension");
        dsgDoc.Entities.Add(new LinearDim(Plane.XY, new Point2D(-7.5, -14), new Point2D(36 + length, -3), new Point2D((28.5 + length) / 2.0, -30), 1), "Dimension");
        
        if (hole)
          dsgDoc.Entities.Add(new LinearDim(Plane.XY, new Point2D(0, -14), new Point2D(12.52, -9), new Point2D(6.26, -25), 1), "Dimension");

        // Through mirrorPlane these points map to world (0, -21.5) and (0, 21.5), the outer
        // extremes of the radius-7.5 arc and its mirror. The dimension spans 43 with its text at
        // world (-15, 0).
        dsgDoc.Entities.Add(new LinearDim(mirrorPlane, new Point2D(-21.5, 0), new Point2D(21.5, 0), new Point2D(0, 15), 1), "Dimension");

        if (hole)
        {
          // (9, -12.52) maps to world (12.52, 9), the center of bigR2. (14, 0) maps to (0, 14),
          // the center of the phi arcs.
          dsgDoc.Entities.Add(new LinearDim(mirrorPlane, new Point2D(0, 10), new Point2D(9, -12.52), new Point2D(4.5, 10), 1), "Dimension");
          dsgDoc.Entities.Add(new LinearDim(mirrorPlane, new Point2D(9, -12.52), new Point2D(14, 0), new Point2D(11.5, 10), 1), "Dimension");
        }
        else
        {
          dsgDoc.Entities.Add(new LinearDim(mirrorPlane, new Point2D(0, 10), new Point2D(14, 0), new Point2D(7, 10), 1), "Dimension");
        }

        dsgDoc.Entities.Add(d1, "Dimension");

        if (hole)
        {
          dsgDoc.Entities.Add(d68, "Dimension");
          dsgDoc.Entities.Add(d126, "Dimension");
        }

        dsgDoc.Entities.Add(d2, "Dimension");
        dsgDoc.Entities.Add(d3, "Dimension");

        if (hole)
          dsgDoc.Entities.Add(d5, "Dimension");
      }

      return dsgDoc;
    }

    public static void CreateBushing(Design design1, FeatureTreeView featuresTreeView, System.Windows.Forms.TreeNode baseNode)
    {
      // The tree node is added first; every feature below is then recorded under the history in
      // creation order.
      featuresTreeView.Nodes.Add(baseNode);

      var sketch1 = new Sketch();

      // Eight points give eight lines. lines[i] runs from point i to point i + 1, and lines[7]
      // closes from (0, 53) back to (0, 0).
      var lines = sketch1.AddPolygon(new Point2D(0, 0), new Point2D(130, 0), new Point2D(130, 53), new Point2D(116, 53), new Point2D(116, 37.5), new Point2D(98, 37.5), new Point2D(98, 53), new Point2D(0, 53));

      sketch1.AddConstraintHorizontal(lines[0]);
      sketch1.AddConstraintVertical(lines[1]);
      sketch1.AddConstraintHorizontal(lines[2]);
      sketch1.AddConstraintVertical(lines[3]);
      sketch1.AddConstraintHorizontal(lines[4]);
      sketch1.AddConstraintVertical(lines[5]);
      // lines[2] and lines[6] lie on y = 53 on either side of the groove. Making them collinear
      // keeps the top edge straight.
      sketch1.AddConstraintCollinear(lines[2], lines[6]);
      sketch1.AddConstraintVertical(lines[7]);
      // The constrained edges have polygon lengths 130, 53, 14 and 18. The distance from lines[0]
      // to lines[4] is the groove floor height of 37.5.
      sketch1.AddConstraintLength(lines[0]);
      sketch1.AddConstraintLength(lines[1]);
      sketch1.AddConstraintLength(lines[2]);
      sketch1.AddConstraintLength(lines[4]);
      sketch1.AddConstraintDistance(lines[0], lines[4]);

      // Placing the origin on both lines[0] and lines[7] pins the (0, 0) corner.
      var o = sketch1.AddOrigin();
      sketch1.AddConstraintPointOn(o, lines[0]);
      sketch1.AddConstraintPointOn(o, lines[7]);

      var skEnt1 = new SketchEntity(sketch1);
      skEnt1.Visible = false;
      design1.Entities.Add(skEnt1);

      // A full 360-degree revolve about X turns the profile into a grooved round body.
      var r11 = new Revolve<Brep>(skEnt1, Utility.DegToRad(360), Vector3D.AxisX);
      r11.Execute(null, skipActionType.refreshRegen);

      featuresTreeView.AddToHistory(r11);

      // Each feature takes the previous one as its parent (r11, p12, e24, p25, e34, r41). Adding,
      // removing or reordering one changes what the next is built on.
      var p12 = new PlaneParallel<Brep>(r11, Plane.XZ, -22);

      featuresTreeView.AddToHistory(p12);

      var sketch2 = new Sketch();

      var o21 = sketch2.AddOrigin();
      var x21 = sketch2.AddAxisX(o21, 100.0);
      var y21 = sketch2.AddAxisY(o21, 100.0);

      // The indices used below assume AddSlot returns a line at [2] and circles at [1] and [3].
      var slot2 = sketch2.AddSlot(1, -1, 126, 15, Utility.DegToRad(80), true);
      sketch2.AddConstraintCollinear((SketchLine)slot2[2], y21);
      sketch2.AddConstraintDistance(((SketchCircle)slot2[3]).Center, x21, 63);

      // c23 is given radius 1, but the equal-radius constraint to c22 ties its final size to c22's
      // 15.
      var c22 = sketch2.AddCircle(1, 1, 15, true);
      sketch2.AddConstraintConcentric(c22, (SketchCircle)slot2[3]);

      var c23 = sketch2.AddCircle(1, 1, 1);
      sketch2.AddConstraintConcentric(c23, (SketchCircle)slot2[1]);
      sketch2.AddConstraintEqualRadius(c22, c23);

      var skEnt2 = new SketchEntity(sketch2);
      skEnt2.Visible = false;
      design1.Entities.Add(skEnt2);

      // Extrudes from -18 to 0 on the plane offset -22. The second slot below uses 0 to 18 on the
      // plane offset +22, so the two bosses face away from each other.
      var e24 = new ExtrudeAdd<Brep>(p12, skEnt2, new Interval(-18, 0), false);
      e24.Execute(null, skipActionType.refreshRegen);

      featuresTreeView.AddToHistory(e24);

      var p25 = new PlaneParallel<Brep>(e24, Plane.XZ, 22);

      featuresTreeView.AddToHistory(p25);

      var sketch3 = new Sketch();

      var o31 = sketch3.AddOrigin();
      var x31 = sketch3.AddAxisX(o31, 100.0);
      var y31 = sketch3.AddAxisY(o31, 100.0);

      // Same construction as sketch2, but with an angle of 90 degrees instead of 80.
      var slot3 = sketch3.AddSlot(1, -1, 126, 15, Utility.DegToRad(90), true);
      sketch3.AddConstraintCollinear((SketchLine)slot3[2], y31);
      sketch3.AddConstraintDistance(((SketchCircle)slot3[3]).Center, x31, 63);

      var c32 = sketch3.AddCircle(1, 1, 15, true);
      sketch3.AddConstraintConcentric(c32, (SketchCircle)slot3[3]);

      var c33 = sketch3.AddCircle(1, 1, 1);
      sketch3.AddConstraintConcentric(c33, (SketchCircle)slot3[1]);
      sketch3.AddConstraintEqualRadius(c32, c33);

      var skEnt3 = new SketchEntity(sketch3);
      skEnt3.Visible = false;
      design1.Entities.Add(skEnt3);

      var e34 = new ExtrudeAdd<Brep>(p25, skEnt3, new Interval(0, 18), false);
      e34.Execute(null, skipActionType.refreshRegen);

      featuresTreeView.AddToHistory(e34);

      var sketch4 = new Sketch();
      // Stepped bore profile: radius 37.5 from x 0 to 86, radius 27 from 86 to 106, and radius
      // 22.5 from 106 to 130.
      var lines4 = sketch4.AddPolygon(new List<Point2D> { new Point2D(0, 0), new Point2D(130, 0), new Point2D(130, 22.5), new Point2D(106, 22.5), new Point2D(106, 27), new Point2D(86, 27), new Point2D(86, 37.5), new Point2D(0, 37.5) });

      sketch4.AddConstraintLength(lines4[0]);
      sketch4.AddConstraintLength(lines4[1]);
      sketch4.AddConstraintLength(lines4[2]);
      sketch4.AddConstraintLength(lines4[4]);
      // Sets the heights of the two inner steps, 27 and 37.5, measured from the axis line.
      sketch4.AddConstraintDistance(lines4[0], lines4[4]);
      sketch4.AddConstraintDistance(lines4[0], lines4[6]);

      var o44 = sketch4.AddOrigin();
      sketch4.AddConstraintPointOn(o44, lines4[0]);
      sketch4.AddConstraintPointOn(o44, lines4[7]);

      var skEnt4 = new SketchEntity(sketch4);
      skEnt4.Visible = false;
      design1.Entities.Add(skEnt4);

      var r41 = new RevolveRemove<Brep>(e34, skEnt4, Utility.DegToRad(360), Vector3D.AxisX, Point3D.Origin);
      r41.Execute(null, skipActionType.refreshRegen);
      featuresTreeView.AddToHistory(r41);

      baseNode.Expand();

      // Rebuilds the tree view from the recorded history after all features exist.
      featuresTreeView.ReloadHistory(null, null, false);
    }

    public static Brep[] GetDrawing129()
    {
      var circle = new Circle(Plane.XZ, new Point2D(0, 0), 30);
      var mainBrep = new Region(circle).ExtrudeAsBrep(-38, 0, 0);

      var region = Region.CreateRectangle(Plane.XZ, -10, 0, 10, 68);
      region.Translate(0, 5, 0);
      mainBrep.ExtrudeAdd(region, -33);

      // The vertical line x = -21 meets the radius-30 circle where z = √(900 − 441) ≈ 21.42.
      var ptInt = new Line(Plane.XZ, -21, 30, -21, 0).IntersectWith(circle)[0];

      var arc = new Arc(Plane.XZ, new Point3D(-36, 0, 58), 10, Math.PI * 2);
      var line1 = new Line(Plane.XZ, ptInt.X, ptInt.Z + 9, -36, 58);
      // The circle on line1 as diameter meets the radius-10 arc at the point where the chord from
      // line1's start is perpendicular to that arc's radius. line3 is therefore tangent to the
      // arc.
      var ptInt1 = new Circle(Plane.XZ, line1.MidPoint, line1.Length() / 2.0).IntersectWith(arc)[0];
      var line2 = new Line(Plane.XZ, -10, 68, -36, 68);
      var line3 = new Line(Plane.XZ, ptInt1.X, ptInt1.Z, ptInt.X, ptInt.Z + 9);

      // These are aliases, not copies, so trimming `arc` changes `arc1` too. line2 at z = 68
      // touches the top of the arc centered at z = 58.
      var arc1 = arc;
      var line4 = line2;
      var line5 = line3;
      arc.TrimBy(Utility.Intersection(arc1, line4)[0], true);
      arc.TrimBy(Utility.Intersection(arc1, line5)[0], false);

      var yzProfile = new CompositeCurve(new Line(line2.StartPoint, (Point3D)((Point2D)arc.StartPoint).Clone()), arc, new Line((Point3D)((Point2D)arc.EndPoint).Clone(), line3.EndPoint), new Line(Plane.XZ, ptInt.X, ptInt.Z + 9, ptInt.X, 0), new Line(Plane.XZ, ptInt.X, 0, -10, 0), new Line(Plane.XZ, -10, 0, -10, 68));
      var yzReg = new Region(yzProfile);
      // The offset of 5 matches region's translation, so the arm sits on the rib added earlier.
      yzReg.Translate(0, 5, 0);
      mainBrep.ExtrudeAdd(yzReg, -14);

      var cyl = Region.CreateCircle(Plane.XZ, new Point2D(-36, 58), 5);
      mainBrep.ExtrudeRemove(cyl, -19);


      var region1 = Region.CreateRectangle(Plane.XZ, 0, 0, 21, 40);
      region1.Translate(0, 5, 0);
      mainBrep.ExtrudeAdd(region1, -14);

      var line6 = new Line(Plane.XY, 37, -16, 33, -16);
      var arc2 = new Arc(Plane.XY, new Point3D(33, -10, 0), 6, -Math.PI);
      var arc3 = arc2;
      var line7 = line6;
      arc2.TrimBy(Utility.Intersection(arc3, line7)[0], true);


      var yzProfile1 = new CompositeCurve(new Line(Plane.XY, 21, 5, 21, 19), new Line(Plane.XY, 21, 19, 49, 19), new Arc(Plane.XY, new Point3D(49, 13, 0), 6, Math.PI / 2.0), new Line(Plane.XY, 55, 13, 55, -10),
        new Arc(Plane.XY, new Point3D(49, -10, 0), 6, -Math.PI / 2.0), new Line(Plane.XY, 49, -16, 45, -16), new Line(Plane.XY, 45, -16, 45, -1), new Arc(Plane.XY, new Point3D(41, -1, 0), 4, Math.PI), new Line(Plane.XY, 37, -1, 37, -16),
        line6, arc2, new Line(Plane.XY, 27, -10, 27, -1), new Arc(Plane.XY, new Point3D(21, -1, 0), 6, Math.PI / 2.0));

      var yzReg1 = new Region(yzProfile1);
      yzReg1.Translate(0, 0, 30);
      mainBrep.ExtrudeAdd(yzReg1, -10);

      var cyl1 = Region.CreateRectangle(Plane.XZ, 0, 38, 5, 2);
      mainBrep.ExtrudeRemove(cyl1, -19);

      var cyl2 = Region.CreateCircle(Plane.XZ, new Point2D(0, 0), 17.5);
      mainBrep.ExtrudeRemove(cyl2, -38);

      // Separate pin built from the radius-5 hole region, not merged into mainBrep.
      var secBrep = cyl.ExtrudeAsBrep(-38, 0, 0);


      // Revolved about Y to make a stepped sleeve spanning radii 8.5 to 20.5.
      var phi15Profile = new LinearPath(new Point3D(15, -3), new Point3D(20.5, -3), new Point3D(20.5, 0), new Point3D(17.5, 0), new Point3D(17.5, 38), new Point3D(8.5, 38), new Point3D(8.5, 20), new Point3D(15, 20), new Point3D(15, -3));
      var phi15Brep = phi15Profile.RevolveAsBrep(0, Math.PI * 2, Vector3D.AxisY, Point3D.Origin, 0);

      // The pin is split at the arm's face. yzReg is then moved back 14, the arm's thickness, and
      // the pin is split again at the other face. This mutates yzReg.
      secBrep.SubdivideBy(yzReg.Plane);
      yzReg.Translate(yzReg.Plane.AxisZ * -14);
      secBrep.SubdivideBy(yzReg.Plane);


      var refPlane = Plane.XZ;
      // The curve of the sleeve's XZ-plane face is imprinted onto mainBrep's face on the same
      // plane.
      var idxMainBrep = mainBrep.GetPlanarFaceIndex(refPlane);
      var idxPhi15Brep = phi15Brep.GetPlanarFaceIndex(refPlane);
      var idxPhi15Crv = phi15Brep.Faces[idxPhi15Brep].Loops[0].Segments[0].CurveIndex;
      mainBrep.SubdivideBy(idxMainBrep, new ICurve[] { phi15Brep.Edges[idxPhi15Crv].Curve });

      mainBrep.RegenMode = regenType.RegenOnly;

      return new[] { mainBrep, secBrep, phi15Brep };
    }

    public static Brep GetDrawing153()
    {
      var line1 = new Line(Plane.YZ, 50, 90, 50, 0);
      var tmp2 = new Line(Plane.YZ, 50, 0, 0, 0);
      var tmp3 = new Line(Plane.YZ, 0, 0, 0, 90);
      var arc1 = new Arc(Plane.YZ, new Point2D(25, 60), 30, 0, Math.PI);

      // The radius-30 arc around (25, 60) crosses y = 50 at z = 60 + √275 ≈ 76.58. The parts
      // outside the rectangle are trimmed at that point and at y = 0.
      var pts1 = Utility.Intersection(arc1, line1);
      line1.TrimBy(pts1[0], true);
      arc1.TrimBy(pts1[0], true);

      pts1 = Utility.Intersection(arc1, tmp3);
      tmp3.TrimBy(pts1[0], false);
      arc1.TrimBy(pts1[0], false);

      var zyProfile = new CompositeCurve(line1, arc1, tmp2, tmp3);
      var mainBrep = new Region(zyProfile, Plane.YZ).ExtrudeAsBrep(50, 0, 0);

      var p1 = new Line(Plane.XZ, 10, 15, 40, 15);
      var p2 = new Line(Plane.XZ, 40, 15, 40, 100);
      var p3 = new Line(Plane.XZ, 40, 100, 10, 100);
      var p4 = new Line(Plane.XZ, 10, 100, 10, 15);

      Arc arc2;
      Arc arc3;
      // Rounds the two bottom corners of the pocket with radius 1.5.
      Curve.Fillet(p1, p2, 1.5, false, false, true, true, out arc2);
      Curve.Fillet(p1, p4, 1.5, true, true, true, true, out arc3);

      var innerProfile = new CompositeCurve(p1, p2, arc2, p3, p4, arc3);

      var innerReg = new Region(innerProfile, Plane.ZX);
      // Starting at -2 with depth 55 makes the pocket cut pass fully through the 50-deep body.
      innerReg.Translate(0, -2, 0);

      mainBrep.ExtrudeRemove(innerReg, 55);

      var cyl1 = Region.CreateCircle(Plane.XY, new Point2D(25, 25), 10);
      cyl1.Translate(0, 0, -2);
      mainBrep.ExtrudeRemove(cyl1, 20);

      var cyl2 = Region.CreateCircle(Plane.XY, new Point2D(25, 25), 17.5);
      mainBrep.ExtrudeRemove(cyl2, 2);

      var cyl3 = Region.CreateCircle(Plane.YZ, new Point2D(17.5, 25), 2.5);
      mainBrep.ExtrudeRemove(cyl3, 50);

      var cyl4 = Region.CreateCircle(Plane.YZ, new Point2D(25, 65), 11);
      mainBrep.ExtrudeRemove(cyl4, 50);

      // 50 · sin 20° ≈ 17.10, so height ≈ 43.10.
      var height = 26 + 50 * Math.Sin(Utility.DegToRad(20));

      // The profile overshoots 0 to 50 by 1 on each side so the cut clears the full width.
      var xzProfile = new CompositeCurve(
        new Line(Plane.YZ, 51, 25, -1, height + 1),
        new Line(Plane.YZ, -1, height + 1, -1, 100),
        new Line(Plane.YZ, -1, 100, 51, 100),
        new Line(Plane.YZ, 51, 100, 51, 25));

      var toRemove = new Region(xzProfile);
      // First cut covers x -2 to 4. Translate is cumulative, so +54 moves the region to 52 and the
      // negative cut covers 46 to 52.
      toRemove.Translate(-2, 0, 0);
      mainBrep.ExtrudeRemove(toRemove, 6);
      toRemove.Translate(54, 0, 0);
      mainBrep.ExtrudeRemove(toRemove, -6);

      // Face indices depend on the order of the operations above. Changing any earlier step can
      // recolor different faces.
      mainBrep.Faces[0].Color = Color.LightGray;
      mainBrep.Faces[7].Color = Color.LightGray;
      mainBrep.Faces[18].Color = Color.LightGray;
      mainBrep.Faces[19].Color = Color.LightGray;
      mainBrep.Faces[20].Color = Color.LightGray;
      mainBrep.Faces[21].Color = Color.LightGray;
      mainBrep.Faces[22].Color = Color.LightGray;

      return mainBrep;
    }
  }
}
