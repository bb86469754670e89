using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Eyeshot.Translators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace devDept.CustomControls
{
	/// <summary>
	/// Base for every history step whose output is an entity of type T; each step links to the one
	/// before it through prevFeature and rebuilds from that step's result.
	/// </summary>
	public abstract class Feature<T> : FeatureBase where T : Entity
	{

		protected Feature(FeatureBase fb = null) : base(fb) { }

		public T Result { get; protected set; }
		public override bool HasResult() => Result != null;

		//Apply the feature or return true if already existing.
		public abstract bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException);

		protected T GetPreviousResult()
		{
			return GetPreviousResult(prevFeature);
		}

		/// <summary>
		/// Goes back to the previous feature with a result.
		/// </summary>
		/// <param name="prevFeat"></param>
		/// <returns></returns>
		private T GetPreviousResult(FeatureBase prevFeat)
		{
			// The walk stops at the first ancestor that is not a Feature<T>, so a chain that
			// leaves type T returns null instead of an earlier result.
			Feature<T> featT = prevFeat as Feature<T>;
			if (featT == null)
				return null;

			// Steps with no result are skipped, so a plane or sketch step passes on the body of
			// the last step that produced one.
			if (featT.Result != null)
				return (T)featT.Result.Clone();
			else
				return GetPreviousResult(featT.prevFeature);
		}

		/// <summary>
		/// Reads an XmlElement instance representing a feature of type <typeparamref name="T"/> that has been saved previously
		/// and recreates that <typeparamref name="T"/> and its full list of history steps for further operations.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="inputFolder"></param>
		/// <param name="rootSketchEntityById"></param>
		/// <param name="featureById"></param>
		/// <param name="sketchByFeature"></param>
		/// <param name="sketchEntities"></param>
		/// <returns></returns>
		public static Feature<T> FromXmlElement(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
		{
			// Builds one instance of every concrete FeatureBase subclass and keeps the first whose
			// ElementName matches the XML element name; an unknown name leaves feat null and the
			// next line throws.
			Feature<T> feat = Assembly.GetAssembly(typeof(Feature<T>)).GetTypes()
					.Where(t => t.IsClass && !t.IsAbstract && t.IsSubclassOf(typeof(FeatureBase)))
					.Select(t => (Feature<T>)Activator.CreateInstance(t.MakeGenericType(typeof(T)))).Where(t => t.ElementName == element.Name).FirstOrDefault();

			feat.GetCommonPropertiesFromXml(element, featureById);

			// Executing feature-specific operations.
			feat.FromXmlElementInternal(element, inputFolder, rootSketchEntityById, featureById, sketchByFeature, sketchEntities);

			return feat;
		}

		/// <summary>
		/// Reads and interprets all elements specific to the <see cref="FeatureBase"/> type.
		/// This also has the responsibility of saving the previous <see cref="FeatureBase"/> entry in case there is one.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="featureById"></param>
		private void GetCommonPropertiesFromXml(XmlElement element, Dictionary<string, Feature<T>> featureById)
		{
			// Adding this feature to the dictionary of instances with IDs.
			string thisId = element.GetAttribute(ID_ATTRIBUTE);
			// Registration comes before the parent lookup, and parents are looked up by ID, so a
			// parent element must be read before its children.
			featureById[thisId] = this;

			string prevId = element.GetAttribute(PREV_FEATURE_ID);
			if (!string.IsNullOrEmpty(prevId))
			{
				// The indexer throws KeyNotFoundException if the parent ID has not been read yet.
				prevFeature = featureById[prevId];
			}
		}

		/// <summary>
		/// Formats this instance as a new <see cref="XmlElement"/> to be added to document <paramref name="doc"/>
		/// with all sketches added to <paramref name="sketches"/>.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="sketches"></param>
		/// <returns></returns>
		public XmlElement AsXmlElement(XmlDocument doc, XmlElement sketches, string outputFolder)
		{
			// Creating the root element for this instance.
			XmlElement thisElem = doc.CreateElement(ElementName);

			// The ID is written first so that later elements can refer to this one through
			// PREV_FEATURE_ID.
			AddIdAttribute(doc, thisElem);

			// Adding an attribute telling the feature this one derives from.
			// No need to add a restrictions to this, although PlaneMain is the only type that can act as a parent, since the 
			// PlaneMain constructor is protected and doesn't allow incorrect references.
			if (prevFeature != null && !(prevFeature is PlaneMain<T>))
			{
				// A parent of type PlaneMain gets no parent attribute, so after loading, such a
				// feature has no prevFeature unless something else restores it.
				XmlAttribute prevFeatAtt = doc.CreateAttribute(PREV_FEATURE_ID);
				prevFeatAtt.Value = prevFeature.ID;
				thisElem.Attributes.Append(prevFeatAtt);
			}

			AsXmlElementInternal(doc, sketches, ref thisElem, outputFolder);

			return thisElem;
		}

		#region ABSTRACT METHODS THAT ALL CHILD CLASSES MUST IMPLEMENT

		protected abstract void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById,
			Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities);

		#endregion ABSTRACT METHODS THAT ALL CHILD CLASSES MUST IMPLEMENT
	}

}
