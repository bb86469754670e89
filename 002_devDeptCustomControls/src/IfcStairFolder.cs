namespace devDept.CustomControls
{
	/// <summary>
	/// IFC stair folder
	/// </summary>
	public class IfcStairFolder : IfcObject
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcStairFolder()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcStair;
			// Stair type with the shared element image, so it shows as a folder rather than a
			// stair.
			ImageKey = "IfcElement";
		}

		#endregion [Constructors]
	}
}
