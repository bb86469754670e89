namespace devDept.CustomControls
{
	/// <summary>
	/// IFC plate
	/// </summary>
	public class IfcPlate : IfcPart
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcPlate()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcPlate;
			// Type must be assigned first, because the image key is taken from its enum name.
			ImageKey = Type.ToString();
		}

		#endregion [Constructors]
	}
}
