namespace devDept.CustomControls
{
	/// <summary>
	/// IFC plate folder
	/// </summary>
	public class IfcPlateFolder : IfcObject
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcPlateFolder()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcPlate;
			// Same type as a plate but the shared element image, so the icon tells folders from
			// their items.
			ImageKey = "IfcElement";
		}

		#endregion [Constructors]
	}
}
