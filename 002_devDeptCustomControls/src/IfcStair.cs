namespace devDept.CustomControls
{
	/// <summary>
	/// IFC stair
	/// </summary>
	public class IfcStair : IfcPart
	{
		#region [Constructors]

		/// <summary>
		/// Constructor
		/// </summary>
		public IfcStair()
		{
			// Initialize attributes
			Type = IfcObjectType.IfcStair;
			// ImageKey reads the Type just assigned, so these two lines keep their order.
			ImageKey = Type.ToString();
		}

		#endregion [Constructors]
	}
}
