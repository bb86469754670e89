using System.ComponentModel;

namespace devDept.CustomControls
{
	/// <summary>
	/// IFC part
	/// </summary>
	public class IfcPart : IfcObject
	{
		/// <summary>
		/// Each part gets its own material with an empty name, so Material is non-null unless set
		/// to null.
		/// </summary>
		private IfcPartMaterial material;

		#region [Properties]

		/// <summary>
		/// IFC part material
		/// </summary>
		[Browsable(false), Category("Material")]
		public IfcPartMaterial Material { get { return (material); } set { material = value; } }

		#endregion [Properties]

		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcPart()
		{
			// Initialize attributes
			material = new IfcPartMaterial();
		}

		#endregion [Constructors]
	}
}
