using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Translators;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Vector2D = devDept.Geometry.Vector2D;
using Vector3D = devDept.Geometry.Vector3D;
using UnitVector2D = devDept.Geometry.UnitVector2D;
using UnitVector3D = devDept.Geometry.UnitVector3D;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;

namespace devDept.CustomControls
{
	/// <summary>
	/// A history step whose body comes from outside; it does no geometry work and Execute always
	/// returns true.
	/// </summary>
	public class Imported<T> : Feature<T> where T : Entity
	{
		protected const string FILE_PATH_ATTRIBUTE = "file";

		protected override string ElementName => "Imported";

		protected override Color VisualRepresentationColor => Color.Orange;

		public Imported() : base() { }

		public Imported(T b) : base()
		{
			Result = b;
		}

		public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException) { return true; }

		protected override Entity[] GetVisualReferenceInternal()
		{
			// With a null Result nothing is drawn; otherwise a clone of the body of any entity
			// type is drawn.
			if (Result != null)
			{
				// Clone used here for the Brep as only the Entity returned by this method must not be modified (cloned) and returned to the caller.
				return new Entity[] { (Entity)Result.Clone() };
			}

			return new Entity[0];
		}

		public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement import, string outputFolder)
		{
			// The file name comes from the hash code, so it is unique only among objects alive at
			// save time and changes each run.
			string resultSerializationFilePath = string.Format("Brep{0}.eye", GetHashCode());

			// The body is written to a separate .eye file in outputFolder, and only its relative
			// name is kept in the XML.
			new WriteFile(new WriteFileParams(new Entity[] {Result}), Path.Combine(outputFolder, resultSerializationFilePath), null).DoWork();

			// Adding link to brep attribute for serialization.
			XmlAttribute breps = doc.CreateAttribute(FILE_PATH_ATTRIBUTE);
			breps.Value = resultSerializationFilePath;
			import.Attributes.Append(breps);
		}

		protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
		{
			// The body is read back from the .eye file that AsXmlElementInternal wrote beside the XML.
			var readFile = new ReadFile(Path.Combine(inputFolder, element.GetAttribute(FILE_PATH_ATTRIBUTE)));
			readFile.DoWork();
			Result = readFile.Entities.OfType<T>().FirstOrDefault();
		}

	}

}
