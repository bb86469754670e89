using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using devDept.CustomControls;
using System.Text.Json.Serialization;
using devDept.Eyeshot;

namespace devDept.CustomControls
{
	/// <summary>
	/// Represents a <see cref="Feature{T}"/> holding a <see cref="SketchEntity"/> whose <see cref="Plane"/> is taken
	/// from a previous plane feature or from a face of the previous result.
	/// </summary>
	public class SketchFeature<T> : Feature<T> where T : Entity
	{
		protected override string ElementName => "SketchFeature";

		/// <summary>
		/// The <see cref="SketchEntity"/> feature of this operation.
		/// </summary>
		public SketchEntity SketchEntity { get; set; }

		/// <summary>
		/// Lets subclasses keep their sketch out of the design; nothing in this class reads it.
		/// </summary>
		protected virtual bool InsertSketchEntityInDesign => true;

		/// <summary>
		/// Sketch path attribute.
		/// </summary>
		protected const string SKETCH_PATH_ATTRIBUTE = "file";

		protected const string SKETCH_ELEMENT = "Sketch";

		public SketchFeature(FeatureBase previous, SketchEntity sketchEntity) : base(previous)
		{
			SketchEntity = sketchEntity;
		}

		public SketchFeature() : base() { }

		public override bool HasResult() => Result != null;

		public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException)
		{
			// Getting previous result or using the current body provided.
			T previousResult = currentBody == null ? GetPreviousResult() : (T)currentBody.Clone();

			// If the current configuration is the FEATURE-PLANE-SKETCH SKETCH-EXTRUDE chain.
			if (typeof(T) == typeof(Brep))
			{
				// A sketch attached to a face gets its plane from the current body, so it follows
				// the face if earlier steps change it.
				if (SketchEntity.EntityData is PlaneFaceInfo planeFaceInfo)
				{
					var plane = planeFaceInfo.GetSketchPlane(previousResult, out _);
					if (plane == null)
						return false;

					this.SketchEntity.Plane = plane;
					this.SketchEntity.Regen(sketchRegenDeviation);
				}
			}

			// A parent plane step overrides the face-based plane set above.
			if (prevFeature is PlaneFeature<T> plnFeat)
			{
				var plane = plnFeat.Plane;
				if (plane == null)
					return false;

				this.SketchEntity.Plane = plane;
				this.SketchEntity.Regen(sketchRegenDeviation);
			}

			// Update intersection curves if sketchEntity in the sketch feature is on a Brep.
			if (typeof(T) == typeof(Brep))
				DesignHistory.UpdateProjectedCurves(this.SketchEntity, previousResult as Brep, skipActionMode);

			return ExecuteInternal(previousResult);
		}

		/// <summary>
		/// Hook for subclasses that build a result from the sketch; the base class makes none.
		/// </summary>
		protected virtual bool ExecuteInternal(T previousResult)
		{
			return true;
		}

		/// <summary>
		/// Allows sketch features to have a minimum value to the sketch <see cref="Plane"/> deviation value that regenerates the entity.
		/// </summary>
		protected const double sketchRegenDeviation = 0.01;

		public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement currElement, string outputFolder)
		{
			AddSketchElement(SketchEntity, doc, sketches, currElement, outputFolder);
		}

		private const string FEATURE_SKETCH_ELEMENT = "FeatureSketch";

		protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById,
			Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
		{
			if (!GetSketch(element, rootSketchEntityById, out SketchEntity readSketchEntity))
				throw new EyeshotException("Expected Sketch ID.");
			
			SketchEntity = readSketchEntity;
		}

		protected void AddSketchElement(SketchEntity sketchEntity, XmlDocument doc, XmlElement sketches, XmlElement currElement, string outputFolder)
		{
			if (sketchEntity != null)
			{
				// Creating sketch element.
				XmlElement sketchEntElem = doc.CreateElement(SKETCH_ELEMENT);
				// Creating sketch ID.
				XmlAttribute sketchAtt = doc.CreateAttribute(ID_ATTRIBUTE);

				// A sketch shared by several features is written only once; later features refer
				// to the same save ID.
				if (!DesignHistory.SketchesBySaveId.ContainsKey(sketchEntity))
				{
					// Creating separate XmlDocument for this entity.
					string sketchFile = string.Format("Sketch{0}.xml", GetHashCode());

					// We add the Sketch document to the sketches Xml element.
					DesignHistory.AddSketchAsXmlElement(doc, sketches, FEATURE_SKETCH_ELEMENT, sketchEntity, null, sketchFile, outputFolder);
				}

				sketchAtt.Value = DesignHistory.SketchesBySaveId[sketchEntity];

				// Appending attribute to sketch element.
				sketchEntElem.Attributes.Append(sketchAtt);
				// Appending sketch element to ext element.
				currElement.AppendChild(sketchEntElem);
			}
		}

		protected bool GetSketch(XmlElement element, Dictionary<string, SketchEntity> rootSketchEntityById, out SketchEntity readSketchEntity)
		{
			string sketchId = element.GetAttribute(ID_ATTRIBUTE);
			readSketchEntity = null;
			// The ID on the element is tried first, then the ID on the first Sketch child element.
			if (!TryGetSketchEntity(rootSketchEntityById, sketchId, out readSketchEntity))
			{
				XmlNodeList sketchElement = element.GetElementsByTagName(SKETCH_ELEMENT);
				if (sketchElement.Count > 0)
				{
					sketchId = ((XmlElement)sketchElement[0]).GetAttribute(ID_ATTRIBUTE);
					if (TryGetSketchEntity(rootSketchEntityById, sketchId, out readSketchEntity))
					{
						return true;
					}
				}
				return false;
			}
			return true;
		}

		private bool TryGetSketchEntity(Dictionary<string, SketchEntity> rootSketchEntityById, string sketchId, out SketchEntity sketchEntity)
		{
			if (!string.IsNullOrEmpty(sketchId))
			{
				if (rootSketchEntityById.ContainsKey(sketchId))
				{
					sketchEntity = rootSketchEntityById[sketchId];
					return true;
				}
			}

			sketchEntity = null;
			return false;
		}
	}

}
