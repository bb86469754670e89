/*
 * Records where a projected curve came from and later re-fetches that source to see whether it
 * still exists and still matches. The source is a Brep edge or vertex index, or an element of a
 * constraint-solver sketch. GetOriginalProjectedCurve first runs the subclass lookup. Only when
 * the index is still in range does it fill in reference geometry missing after deserialization and
 * compare against it. SetProjectionInfo attaches an info to imported entities as EntityData and
 * styles them with the shared projected-curve color. PlaneFaceInfo applies the same index check to
 * a face's sketch plane.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Linq;
using System.Drawing;
using System.Text.Json.Serialization;
using Point = devDept.Eyeshot.Entities.Point;
using devDept.Eyeshot;

namespace devDept.CustomControls {
	public abstract class ProjectionInfo {

		protected abstract ICurve GetOriginalProjectedCurveInternal(object param, out bool changesDetected);

		public ProjectionInfo(int index) {
			this.Index = index;
		}

		// meant to be used for deserialization only
		virtual protected void SetMissingData(object param) {
		}

		virtual protected bool AnyChangesHappened(ICurve crv) {
			return false;
		}

		/// <summary>
		/// The order matters. An out-of-range index yields null and returns at once, so
		/// SetMissingData and AnyChangesHappened never see a missing source. Otherwise, missing
		/// reference data is restored from param before comparing. For example, a deserialized edge
		/// info with a null OriginalEdge clones the current edge, so the type comparison that
		/// follows reports no change.
		/// </summary>
		public ICurve GetOriginalProjectedCurve(object param, out bool changesDetected) {
			ICurve res = GetOriginalProjectedCurveInternal(param, out changesDetected);
			if (changesDetected)
				return res;
			SetMissingData(param);
			changesDetected = AnyChangesHappened(res);
			return res;
		}

		/// <summary>
		/// Resolves the type by name inside this namespace. Null arguments are dropped before a
		/// constructor is chosen by the runtime types of the rest, so
		/// Create("ProjectionInfoBrepEdge", 3, null) looks for the (int) overload. Returns null
		/// when the type or a matching constructor is not found.
		/// </summary>
		public static ProjectionInfo Create(string typeName, params object[] args) {
			var type = Type.GetType(typeof(ProjectionInfo).Namespace + "." + typeName);
			if (type == null)
				return null;
			var argsWithoutNull = args.Where(a => a != null).ToArray();
			var cons = type.GetConstructor(argsWithoutNull.Select(a => a.GetType()).ToArray());
			if (cons == null)
				return null;
			return (ProjectionInfo)cons.Invoke(argsWithoutNull);
		}

		public static void SetProjectionInfo(ICurve[] importedEntities, ProjectionInfo info) {
			for (int i = 0; i < importedEntities.Length; i++) {
				Entity importedEntity = (Entity)importedEntities[i];

				// Outside the CoreAPI edition, each curve given a Brep-edge info gets its own
				// copy. That copy keeps Index and OriginalEdge and stores its position i in the
				// imported array as PatchIndex. In every other case, the single info instance is
				// shared by all the entities.
				if (Utility.ProductEdition != Eyeshot.licenseType.CoreAPI && info is ProjectionInfoBrepEdge && importedEntity is Curve) {
					ProjectionInfoBrepEdge oldPInfo = (ProjectionInfoBrepEdge)info;                  
					importedEntity.EntityData = new ProjectionInfoBrepEdge(oldPInfo.Index, oldPInfo.OriginalEdge, i);
				} else {
					importedEntity.EntityData = info;
				}
				// Points get the point thickness; every other entity gets the curve thickness.
				SetAttributesProjectedCurve(importedEntity, importedEntity is Point ? SketchEntity.PointsThickness : SketchEntity.CurvesThickness);
			}
		}

		public static void SetAttributesProjectedCurve(Entity entity, float thickness) {
			entity.ColorMethod = colorMethodType.byEntity;
			entity.Color = ProjectedCurvesColor;
			entity.LineWeightMethod = colorMethodType.byEntity;
			entity.LineWeight = thickness;
		}

		/// <summary>
		/// Read when an entity is styled, so changing it does not recolor entities already styled.
		/// </summary>
		public static Color ProjectedCurvesColor { get; set; } = Color.BlueViolet;

		public int Index { get; set; } // index of brep edge or vertex 
	}

	// a ProjectionInfo subtype for a projected curve obtained "cutting" a Brep edge
	// Note: by design we only keep edges of shells and not real wires. Anyway real wire would have to be converted as Shell and so projection infos are valid.
	public class ProjectionInfoBrepEdge : ProjectionInfo {

		public ICurve OriginalEdge { get; private set; } 
		/// <summary>
		/// -1 means no position in an imported array was given.
		/// </summary>
		public int PatchIndex { get; set; } = -1;

		public ProjectionInfoBrepEdge(int index) 
			: base(index) {
		}

		public ProjectionInfoBrepEdge(int index, ICurve originalEdge) 
			: base(index) {
			OriginalEdge = originalEdge;
		}

		public ProjectionInfoBrepEdge(int index, ICurve originalEdge, int patchIndex) 
			: base(index) {
			OriginalEdge = originalEdge;
			PatchIndex = patchIndex;
		}

		protected override void SetMissingData(object param) {
			if (OriginalEdge == null) {
				Brep brep = param as Brep;
				if (brep == null)
					throw new EyeshotException("Expected Brep");
				// Stores a clone of the current edge curve, so the reference is kept as a separate
				// object from the Brep's edge.
				OriginalEdge = (ICurve)((ICloneable)brep.Edges[Index].Curve).Clone();
			}
			base.SetMissingData(param);
		}

		protected override ICurve GetOriginalProjectedCurveInternal(object param, out bool changesDetected) {
			Brep brep = param as Brep;
			if (brep == null)
				throw new EyeshotException("Expected Brep");
			// An index at or beyond the edge count means the edge is gone; e.g. Index 5 on a Brep
			// with 5 edges reports a change and returns null.
			changesDetected = brep.Edges.Length <= Index;
			return changesDetected ? null : brep.Edges[Index].Curve;
		}

		protected override bool AnyChangesHappened(ICurve crv) {
			// Only the curve type is compared, so an edge that moved but kept its type counts as
			// unchanged.
			return OriginalEdge.GetType() != crv.GetType();
		}

	}

	// a ProjectionInfo subtype for a projected curve obtained "cutting" a Brep vertex
	public class ProjectionInfoBrepVertex : ProjectionInfo {

		public Point OriginalVertex { get; private set; }

		public ProjectionInfoBrepVertex(int index) 
			: base(index) {
		}

		public ProjectionInfoBrepVertex(int index, ICurve originalVertex) 
			: base(index) {
			// The vertex arrives typed as ICurve; it must be cloneable and the clone must be a
			// Point.
			OriginalVertex = (Point)((ICloneable)originalVertex).Clone();
		}


		protected override void SetMissingData(object param) {
			if (OriginalVertex == null) {
				Brep brep = param as Brep;
				if (brep == null)
					throw new EyeshotException("Expected Brep");
				OriginalVertex = new Point(((Entity)brep).Vertices[Index]);
			}
			base.SetMissingData(param);
		}

		/// <summary>
		/// This subclass does not override AnyChangesHappened, so only a vanished vertex index
		/// counts as a change.
		/// </summary>
		protected override ICurve GetOriginalProjectedCurveInternal(object param, out bool changesDetected) {
			Brep brep = param as Brep;
			if (brep == null)
				throw new EyeshotException("Expected Brep");
			changesDetected = ((Entity)brep).Vertices.Length <= Index;
			return changesDetected ? null : new Point(((Entity)brep).Vertices[Index]);
		}

	}

	// stores info for conversion of a plane Brep face to a Sketch
	public class PlaneFaceInfo {
		public Brep.Face OriginalFace { get; set; } 
		public int Index { get; set; } // index of brep face

		public PlaneFaceInfo(int index) {
			Index = index;
		}

		public PlaneFaceInfo(int index, Brep.Face[] faces) {
			Index = index;
			OriginalFace = faces[Index];
		}

		protected bool AnyChangesHappened(Surface surf) {
			return OriginalFace.GetType() != surf.GetType();
		}

		public Plane GetSketchPlane(object param, out bool changesDetected) {
			Brep brep = param as Brep;
			if (brep == null)
				throw new EyeshotException("Expected Brep");
			// Uses the same out-of-range rule as edges; the plane is taken from the current face,
			// and OriginalFace is not consulted here.
			changesDetected = brep.Faces.Length <= Index;
			return changesDetected ? null : brep.Faces[Index].GetSketchPlane();
		}
	}

	// a ProjectionInfo subtype for a projected curve as a Sketch element
	//Warning: NOT to be used to store a real Sketch saved in the file.
	public class ProjectionInfoSketchItem : ProjectionInfo {
		public devDept.Geometry.ConstraintSolver.Sketch Sketch { get; private set; }

		public ProjectionInfoSketchItem(int index, devDept.Geometry.ConstraintSolver.Sketch sketch)
			: base(index) {
			Sketch = sketch;
		}

		/// <summary>
		/// param is ignored; the stored sketch is the source. Count and ElementAt enumerate the
		/// entities on each call.
		/// </summary>
		protected override ICurve GetOriginalProjectedCurveInternal(object param, out bool changesDetected) {
			var entities = Sketch.Entities;
			changesDetected = entities.Count() <= Index;
			return changesDetected ? null : entities.ElementAt(Index).GetGeometricEntity();
		}
	}

}
