using System.Collections.Generic;
using System.ComponentModel;

namespace devDept.CustomControls
{
	/// <summary>
	/// Abstract generic object representing an IFC object
	/// </summary>
	public abstract class IfcObject
	{
		#region [Properties]

		/// <summary>
		/// IFC object image key
		/// </summary>
		[Browsable(false)]
		public string ImageKey { get; set; }

		/// <summary>
		/// IFC object name
		/// </summary>
		[Category("General")]
		[Description("Name")]
		[ReadOnly(true)]
		public string Name { get; set; }

		/// <summary>
		/// IFC object description
		/// </summary>
		[Category("General")]
		[Description("Description")]
		[ReadOnly(true)]
		public string Description { get; set; }

		/// <summary>
		/// IFC object identification
		/// </summary>
		[Browsable(false)]
		public IfcObjectIdentification Identification { get; set; }

		/// <summary>
		/// IFC object type
		/// </summary>
		[Browsable(false)]
		public IfcObjectType Type
		{
			get
			{
				// Identification has a public setter and can be null; Type then reads as Unknown
				// instead of throwing.
				return Identification != null ? Identification.Type : IfcObjectType.Unknown;
			}
			set
			{
				// With no Identification the value is dropped without error, so a later read still
				// returns Unknown.
				if (Identification != null)
					Identification.Type = value;
			}
		}

		/// <summary>
		/// IFC object GUID
		/// </summary>
		[Browsable(false)]
		public string GUID
		{
			get
			{
				// Reads as an empty string, not null, when Identification is null.
				return Identification != null ? Identification.GUID : string.Empty;
			}
			set
			{
				// As with Type, the assignment is lost when Identification is null.
				if (Identification != null)
					Identification.GUID = value;
			}
		}

		/// <summary>
		/// IFC object ID
		/// </summary>
		[Browsable(false)]
		public string ID
		{
			get
			{
				// Empty string when Identification is null; a non-null Identification whose ID was
				// never set still returns null.
				return Identification != null ? Identification.ID : string.Empty;
			}
			set
			{
				if (Identification != null)
					Identification.ID = value;
			}
		}

		/// <summary>
		/// IFC object layer
		/// </summary>
		[Category("General")]
		[Description("Layer")]
		[ReadOnly(true)]
		public string Layer { get; set; }

		/// <summary>
		/// IFC object location
		/// </summary>
		[Browsable(false)]
		public IfcObjectLocation Location { get; set; }

		/// <summary>
		/// IFC object transformations
		/// </summary>
		[Browsable(false)]
		public IfcObjectTransformation Transformations { get; set; }

		/// <summary>
		/// IFC object property sets
		/// </summary>
		[Browsable(false)]
		public Dictionary<string, IfcObjectPropertySet> PropertySets { get; set; }

		#endregion [Properties]

		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcObject()
		{
			// Initialize attributes
			ImageKey = string.Empty;
			Name = string.Empty;
			Layer = string.Empty;
			Description = string.Empty;
			// Derived constructors assign Type through Identification after this runs, so it must
			// exist here or their Type stays Unknown.
			Identification = new IfcObjectIdentification();
			Location = new IfcObjectLocation();
			Transformations = new IfcObjectTransformation();
			// Keyed by property set name with the default comparer, so keys differing only in case
			// are separate entries.
			PropertySets = new Dictionary<string, IfcObjectPropertySet>();
		}

		#endregion [Constructors]
	}
}
