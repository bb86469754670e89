namespace devDept.CustomControls
{
	/// <summary>
	/// IFC railing
	/// </summary>
	public class IfcRailing : IfcPart
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcRailing()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcRailing;
			// Type goes before ImageKey, because the key is the type's enum name.
			ImageKey = Type.ToString();
		}

		#endregion [Constructors]
	}
}
