using devDept.CustomControls;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.Json.Serialization;
using System.Xml;
using Line = devDept.Eyeshot.Entities.Line;
using devDept.Eyeshot;

namespace devDept.CustomControls
{
	public abstract class FeatureOnEdge<T> : Feature<T>
		where T : Entity
	{

		/// <summary>
		/// Index into the Edges array of the previous Brep result, so it is only meaningful while
		/// that body keeps the same edge order.
		/// </summary>
		protected int _edgeIndex;
		public double Radius;

		public FeatureOnEdge() : base() { }

		/// <summary>
		/// Creates a prototype edge operation. No real Breps are checked yet.
		/// </summary>
		/// <param name="prev"></param>
		/// <param name="edgeIndex"></param>
		public FeatureOnEdge(FeatureBase prev, int edgeIndex, double radius)
		{
			prevFeature = prev;
			_edgeIndex = edgeIndex;
			Radius = radius;
		}

		public override bool Execute(T currentBody = default, skipActionType skipActionMode = skipActionType.ThrowException)
		{
			// Works on a Brep only: the edge of the previous body (or the given one) is changed in
			// place and that body becomes the result.
			T previousResult = currentBody == null ? GetPreviousResult() : (T)currentBody.Clone();
			Brep body = previousResult as Brep;
			if (body == null || body.Edges.Length <= _edgeIndex)
				return false;

			if (!ApplyOnEdge(body))
				return false;

			Result = previousResult;
			return true;
		}

		protected abstract bool ApplyOnEdge(Brep body);

		protected override Entity[] GetVisualReferenceInternal()
		{
			// Edge highlighting exists only for Brep results; other entity types show nothing.
			if (typeof(T) != typeof(Brep))
				return Array.Empty<Entity>();

			Brep prv = GetPreviousResult() as Brep;
			// An index past the end of the edge list, or a missing previous body, gives an empty
			// array instead of throwing.
			if (prv != null && prv.Edges.Length > this._edgeIndex)
			{
				Entity chamferedEdge = (Entity)prv.Edges[this._edgeIndex].Curve;
				// The edge is drawn at line weight 2.5 so it stands out from the body.
				chamferedEdge.LineWeightMethod = colorMethodType.byLayer;
				chamferedEdge.LineWeight = 2.5f;
				return new Entity[] { chamferedEdge };
			}
			else
				return new Entity[0];
		}

		public override void AsXmlElementInternal(XmlDocument doc, XmlElement sketches, ref XmlElement chamfer, string outputFolder)
		{
			// Creating edge vertex for chamfer.
			XmlAttribute edgeAtt = doc.CreateAttribute(EDGE_ATTRIBUTE);
			edgeAtt.Value = _edgeIndex.ToString();

			XmlAttribute radAtt = doc.CreateAttribute(RADIUS_ATTIRBUTE);
			// Written with the invariant culture so the file reads back the same under any locale.
			radAtt.Value = Radius.ToString(CultureInfo.InvariantCulture);

			// Appending attributes and children to root.
			chamfer.Attributes.Append(edgeAtt);
			chamfer.Attributes.Append(radAtt);
		}

		protected override void FromXmlElementInternal(XmlElement element, string inputFolder, Dictionary<string, SketchEntity> rootSketchEntityById, Dictionary<string, Feature<T>> featureById, Dictionary<Feature<T>, SketchEntity> sketchByFeature, List<SketchEntity> sketchEntities)
		{
			// int.Parse and double.Parse throw if the attribute is missing, because GetAttribute
			// then returns an empty string.
			_edgeIndex = int.Parse(element.GetAttribute(EDGE_ATTRIBUTE));
			Radius = ParseNumber(element.GetAttribute(RADIUS_ATTIRBUTE));
		}
	}

	public class Fillet<T> : FeatureOnEdge<T> where T : Entity
	{

		protected override string ElementName
		{
			get => "Fillet";
		}

		protected override Color VisualRepresentationColor {
			get => Color.Aquamarine;
		}

		public Fillet() : base() { }

		/// <summary>
		/// Creates a prototype Fillet operation. No real Breps are checked yet.
		/// </summary>
		/// <param name="prev"></param>
		/// <param name="edgeIndex"></param>
		public Fillet(FeatureBase prev, int edgeIndex, double radius) : base(prev, edgeIndex, radius) { }

		protected override bool ApplyOnEdge(Brep body) => body.Fillet(new[] { _edgeIndex }, Radius);

	}

	public class Chamfer<T> : FeatureOnEdge<T> where T : Entity
	{

		protected override string ElementName
		{
			get => "Chamfer";
		}

		protected override Color VisualRepresentationColor
		{
			get => Color.Purple;
		}

		public Chamfer() : base() { }

		public Chamfer(FeatureBase prev, int edgeIndex, double radius) : base(prev, edgeIndex, radius) { }

		protected override bool ApplyOnEdge(Brep body) => body.Chamfer(new[] { _edgeIndex }, Radius);

	}

}
