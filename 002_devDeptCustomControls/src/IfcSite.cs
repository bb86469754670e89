namespace devDept.CustomControls
{
	/// <summary>
	/// IFC site
	/// </summary>
	public class IfcSite : IfcObject
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcSite()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcSite;
			// Type must be set first, because its enum name becomes the image key.
			ImageKey = Type.ToString();
		}

		#endregion [Constructors]
	}
}
