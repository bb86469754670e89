namespace devDept.CustomControls
{
	/// <summary>
	/// IFC railing folder
	/// </summary>
	public class IfcRailingFolder : IfcObject
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcRailingFolder()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcRailing;
			// Railing type with the shared element image, so it shows as a folder rather than a
			// railing.
			ImageKey = "IfcElement";
		}

		#endregion [Constructors]
	}
}
