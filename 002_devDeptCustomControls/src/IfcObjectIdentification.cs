using System.ComponentModel;

namespace devDept.CustomControls
{
	/// <summary>
	/// Object identification
	/// </summary>
	public class IfcObjectIdentification
	{
		/// <summary>
		/// Starts as Unknown, while ID and GUID stay null until assigned.
		/// </summary>
		private IfcObjectType type;

		#region [Properties]

		/// <summary>
		/// Object row ID
		/// </summary>
		[Category("Identification")]
		[Description("Row ID")]
		[ReadOnly(true)]
		public string ID { get; set; }

		/// <summary>
		/// Object IFC type
		/// </summary>
		[Category("Identification")]
		[Description("Type")]
		[ReadOnly(true)]
		public IfcObjectType Type
		{
			get { return (type); }
			set { type = value; }
		}

		/// <summary>
		/// Object IFC GUID
		/// </summary>
		[Category("Identification")]
		[Description("GUID")]
		[ReadOnly(true)]
		public string GUID { get; set; }

		#endregion [Properties]

		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcObjectIdentification()
		{
			// Initialize attributes
			type = IfcObjectType.Unknown;
		}

		#endregion [Constructors]
	}
}
