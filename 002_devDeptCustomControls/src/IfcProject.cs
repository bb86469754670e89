namespace devDept.CustomControls
{
	/// <summary>
	/// IFC project
	/// </summary>
	public class IfcProject : IfcObject
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcProject()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcProject;
			// The image key comes from the enum name, so Type must be set first.
			ImageKey = Type.ToString();
		}

		#endregion [Constructors]
	}
}
