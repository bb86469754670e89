using System.ComponentModel;

namespace devDept.CustomControls
{
	/// <summary>
	/// Part material
	/// </summary>
	public class IfcPartMaterial
	{
		#region [Properties]

		/// <summary>
		/// Material name
		/// </summary>
		[Category("Material")]
		[Description("Material name")]
		[ReadOnly(true)]
		public string Name { get; set; }

		#endregion [Properties]

		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcPartMaterial()
		{
			// Initialize attributes
			Name = string.Empty;
		}

		#endregion [Constructors]
	}
}
