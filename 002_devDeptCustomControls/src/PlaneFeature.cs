using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using devDept.CustomControls;
using System.Text.Json.Serialization;

namespace devDept.CustomControls
{
	/// <summary>
	/// Represents a <see cref="Feature{T}"/> from which a new sketching <see cref="Plane"/> can be inferred.
	/// </summary>
	public class PlaneFeature<T> : Feature<T> where T : Entity
	{
		protected override string ElementName => PLANE_ELEMENT;

		protected override Color VisualRepresentationColor => Color.HotPink;

		protected Plane _plane;
		public Plane Source { get; protected set; }

		public PlaneFeature() : base() { }

		/// <summary>
		/// Adds a plane with no feature dependencies.
		/// </summary>
		/// <param name="pln"></param>
		public PlaneFeature(Plane pln) : base()
		{
			Source = pln;
		}

		/// <summary>
		/// Adds a plane with a feature that it derives from.
		/// </summary>
		/// <param name="prevFeature"></param>
		/// <param name="pln"></param>
		public PlaneFeature(FeatureBase prevFeature, Plane pln) : base(prevFeature)
		{
			Source = pln;
		}

		/// <summary>
		/// For serialization only.
		/// </summary>
		/// <param name="prevFeature"></param>
		public PlaneFeature(FeatureBase prevFeature) : base(prevFeature) { }

		/// <summary>
		/// Computed lazily; the first read runs Execute against the previous result, and a subclass
		/// whose Execute does not set _plane returns null every time.
		/// </summary>
		public Plane Plane
		{
			get
			{
				if (_plane == null)
					Execute(GetPreviousResult(), skipActionType.ThrowException);
				return _plane;
			}
		}

		protected override Entity[] GetVisualReferenceInternal()
		{
			// Falls back to a point marker at the origin when no plane could be computed.
			if (Plane == null)
				return new Entity[] { new devDept.Eyeshot.Entities.Point(Point3D.Origin, 2.0f) };
			else
				return new Entity[] { new Quad(Plane, -100, -100, 200, 200) };
		}

		public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException)
		{
			return true;
		}

		/// <summary>
		/// Gets the XY <see cref="Plane"/> out of the face <paramref name="faceIndex"/> from Brep <paramref name="currentBody"/>.
		/// </summary>
		/// <param name="currentBody"></param>
		/// <param name="faceIndex"></param>
		/// <returns>
		/// A <see cref="Plane"/> only if the face's surface is <see cref="devDept.Geometry.PlanarSurf"/> or <see cref="devDept.Geometry.TabulatedSurf"/>.
		/// </returns>
		protected Plane GetPlaneFromFace(T currentBody, int faceIndex)
		{
			// A plane step with no parent has no face to read, so it returns null.
			if (prevFeature == null)
				return null;

			if (typeof(T) == typeof(Brep))
			{
				// Obtaining the resulting Brep of the previous operation carried through.
				Brep prevBody = currentBody == null ? GetPreviousResult() as Brep : (Brep)currentBody.Clone();

				// An out-of-range face index falls through and returns null.
				if (faceIndex < prevBody.Faces.Length && faceIndex >= 0)
				{
					// Aliasing the Brep.Face for local reference.
					Brep.Face refFace = prevBody.Faces[faceIndex];
					// First trying to fetch a plane from a PlanarSurf.
					if (refFace.Surface is PlanarSurf)
					{
						Plane retr = (Plane)((PlanarSurf)refFace.Surface).Plane.Clone();
						// A face with reversed sense gets a flipped plane, so the normal points
						// out of the material.
						if (!refFace.Sense)
						{
							// Self-fixing origin.
							retr.Flip();
						}

						// Setting the proper origin for the face plane and rotating the fetched plane to be drawn relative
						// to the entity's coordinate system.
						retr.Origin = retr.PointAt(retr.Project(Point3D.Origin));
						return retr;
					}
					// If result from planar surface is null, trying another way to recover a plane from a special kind of TabulatedSurf.
					else if (refFace.Surface is TabulatedSurf)
					{
						// Fetching surface from Face again but as a TabulatedSurf.
						TabulatedSurf tabSurf = (TabulatedSurf)refFace.Surface;
						// Testing the tabulated surface's directrix to see if it's plannar (has only planar normals).
						if (tabSurf.Directrix is Line)
						{
							// Obtaining plane from tabulated surface parameters.
							Line directrix = (Line)tabSurf.Directrix;
							// The plane is spanned by the line direction and the extrusion vector,
							// so it is only valid when the two are not parallel.
							Plane retrievedPlane = new Plane(directrix.StartPoint, directrix.StartTangent, tabSurf.Generatrix);
							if (!refFace.Sense)
							{
								// Self-fixing origin.
								retrievedPlane.Flip();
							}

							// Setting the proper origin for the face plane and rotating the fetched plane to be drawn relative
							// to the entity's coordinate system.
							retrievedPlane.Origin = retrievedPlane.PointAt(retrievedPlane.Project(Point3D.Origin));
							return retrievedPlane;
						}
					}
				}
			}
			else if (typeof(T) == typeof(Mesh))
			{
				Mesh prevBody = currentBody == null ? GetPreviousResult() as Mesh : (Mesh)currentBody.Clone();
				// Mesh faces get no range check, and only the face's first triangle is used; its
				// three vertices define the plane.
				IndexTriangle tri = prevBody.Triangles[prevBody.Faces[faceIndex].Triangles[0]];
				Point3D[] vertices = tri.ToArray().Select(ixV => prevBody.Vertices[ixV]).ToArray();
				return new Plane(vertices[0], vertices[1], vertices[2]);
			}

			return null;
		}

		protected const string FACE_ID_ATTRIBUTE = "faceId";
		private const string SOURCE_ELEMENT = "Source";

		public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement plane, string outputFolder)
		{
			if (Source != null)
			{
				XmlElement src = XmlElementPlane(doc, SOURCE_ELEMENT, Source);
				plane.AppendChild(src);
			}
		}

		protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, 
			Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
		{
			XmlElement src = (XmlElement)element.GetElementsByTagName(SOURCE_ELEMENT)[0];
			if (src != null)
				Source = FromXmlElementPlane(src);
		}

	}

	/// <summary>
	/// A <see cref="PlaneFeature{T}"/> that returns its <see cref="PlaneFeature{T}.Source"/> <see cref="Plane"/> on demand.
	/// </summary>
	public class PlaneMain<T> : PlaneFeature<T> where T : Entity
	{

		public PlaneMain() : base() { }

		public PlaneMain(Plane plane) : base(plane) { }

		public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException)
		{
			// No execution since this is a fixed plane and doesn't modify in time.
			_plane = Source;
			return true;
		}

	}

	/// <summary>
	/// A <see cref="PlaneMain{T}"/> that represents the XY <see cref="Plane"/>.
	/// </summary>
	public class PlaneTop<T> : PlaneMain<T> where T : Entity
	{
		public PlaneTop() : base(Plane.XY) { }

		public override string GetLabel()
		{
			return "Top Plane";
		}
	}

	/// <summary>
	/// A <see cref="PlaneMain{T}"/> that represents the YZ <see cref="Plane"/>.
	/// </summary>
	public class PlaneRight<T> : PlaneMain<T> where T : Entity
	{
		public PlaneRight() : base(Plane.YZ) { }

		public override string GetLabel()
		{
			return "Right Plane";
		}
	}

	/// <summary>
	/// A <see cref="PlaneMain{T}"/> that represents the XZ <see cref="Plane"/>.
	/// </summary>
	public class PlaneFront<T> : PlaneMain<T> where T : Entity
	{
		public PlaneFront() : base(Plane.XZ) { }

		public override string GetLabel()
		{
			return "Front Plane";
		}

	}

	/// <summary>
	/// A <see cref="PlaneFeature{T}"/> with an <see cref="Amount"/> and <see cref="FaceIndex"/> properties to know 
	/// where the new <see cref="Plane"/> will be located. 
	/// </summary>
	/// <remarks>
	/// If <see cref="FaceIndex"/> is not set, <see cref="PlaneFeature{T}.Execute(T, skipActionType)"/> will use the <see cref="PlaneFeature{T}.Source"/> plane to offset it,
	/// otherwise it will use the current <see cref="DesignHistory"/> <see cref="Brep"/> face indicated by <see cref="FaceIndex"/>.
	/// </remarks>
	public class PlaneParallel<T> : PlaneFeature<T> where T : Entity
	{
		protected override string ElementName => "PlaneParallel";


		/// <summary>
		/// Parallel offset distance.
		/// </summary>
		public double Amount { get; set; }

		/// <summary>
		/// Requested face index. Declared at the <see cref="PlaneParallel{T}"/> class since it's a parameter that's specific of <see cref="T"/>s
		/// that result from 3D entities and can have faces.
		/// </summary>
		public int FaceIndex { get; set; }

		public PlaneParallel() : base()
		{
			// -1 means no face, so Execute offsets the Source plane instead.
			FaceIndex = -1;
		}

		public PlaneParallel(Plane source, double amount) : base(source)
		{
			Amount = amount;
			FaceIndex = -1;
		}

		/// <summary>
		/// For serialization.
		/// </summary>
		/// <param name="source"></param>
		public PlaneParallel(FeatureBase prevFeature, Plane source, double amount) : base(prevFeature, source)
		{
			Amount = amount;
			FaceIndex = -1;
		}

		public PlaneParallel(FeatureBase prevFeature, int faceIndex, double amount) : base(prevFeature)
		{
			Amount = amount;
			FaceIndex = faceIndex;

			// Runs at once so _plane is ready; it throws if the previous result has no usable
			// face.
			Execute(GetPreviousResult(), skipActionType.ThrowException);
		}

		public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException)
		{
			// GetPlaneFromFace can return null; that case is handled according to the skip mode.
			Plane fromPlane = FaceIndex == -1 ? Source : GetPlaneFromFace(currentBody, FaceIndex);
			if (fromPlane == null)
			{
				if (skipActionMode == skipActionType.ThrowException)
					throw new System.InvalidOperationException("No plane could be obtained for the parallel plane.");
				return false;
			}
			_plane = fromPlane.Offset(Amount);

			return true;
		}

		public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement plane, string outputFolder)
		{
			base.AsXmlElementInternal(doc, sketches, ref plane, outputFolder);

			// Creating parallel plane's offset distance attribute.
			XmlAttribute amount = doc.CreateAttribute(AMOUNT_ATTRIBUTE);
			amount.Value = Amount.ToString(CultureInfo.InvariantCulture);

			// Creating parallel plane's face index attribute when not -1.
			if (FaceIndex != -1)
			{
				XmlAttribute faceIndex = doc.CreateAttribute(FACE_ID_ATTRIBUTE);
				faceIndex.Value = FaceIndex.ToString();
				plane.Attributes.Append(faceIndex);
			}

			plane.Attributes.Append(amount);
		}

		protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById,
			Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
		{
			base.FromXmlElementInternal(element, inputFolder, rootSketchEntityById, featureById, sketchByFeature, sketchEntities);
			Amount = ParseNumber(element.GetAttribute(AMOUNT_ATTRIBUTE));
			string faceIndex = element.GetAttribute(FACE_ID_ATTRIBUTE);
			if(!string.IsNullOrEmpty(faceIndex))
				FaceIndex = int.Parse(faceIndex);
		}
	}

	/// <summary>
	/// A <see cref="PlaneFeature{T}"/> that is the result of rotating by <see cref="Angle"/> in radians around a rotation axis, 
	/// starting from the XY <see cref="Plane"/> as the initial orientation <see cref="Plane"/> with the point of origin located at the FeatureTree origin.
	/// </summary>
	public class PlaneAtAngle<T> : PlaneFeature<T> where T : Entity
	{
		protected override string ElementName => "PlaneAtAngle";


		/// <summary>
		/// The <see cref="Vector3D"/> to use as rotation axis for <see cref="Angle"/>.
		/// </summary>
		public Vector3D Axis { get; protected set; }

		/// <summary>
		/// Rotation angle in radians.
		/// </summary>
		public double Angle { get; set; }

		public PlaneAtAngle() : base() { }

		public PlaneAtAngle(Vector3D axis, double angleInRad) : base()
		{
			Axis = axis;
			Angle = angleInRad;
		}

		public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException)
		{
			// Only axis supported.
			if (Axis == Vector3D.AxisY || Axis == Vector3D.AxisX)
			{
				// Creating plane and assigning internally.
				Plane pln = Plane.XY;
				pln.Rotate(Angle, Axis);
				_plane = pln;

				return true;
			}

			return false;
		}

		public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement plane, string outputFolder)
		{
			base.AsXmlElementInternal(doc, sketches, ref plane, outputFolder);

			// Setting parameters as attributes.
			XmlAttribute angle = doc.CreateAttribute(ANGLE_ATTRIBUTE);
			angle.Value = Angle.ToString(CultureInfo.InvariantCulture);
			plane.Attributes.Append(angle);

			XmlElement axisElement = XmlElementVector3D(doc, AXIS_ELEMENT, Axis);
			plane.AppendChild(axisElement);
		}

		protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, 
			Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
		{
			base.FromXmlElementInternal(element, inputFolder, rootSketchEntityById, featureById, sketchByFeature, sketchEntities);
			Angle = ParseNumber(element.GetAttribute(ANGLE_ATTRIBUTE));
			Axis = FromXmlElementVector3D((XmlElement)element.GetElementsByTagName(AXIS_ELEMENT)[0]);
		}
	}

}
