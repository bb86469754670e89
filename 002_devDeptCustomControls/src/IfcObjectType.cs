namespace devDept.CustomControls
{
	/// <summary>
	/// Kind of an IFC object shown in the property tabs; Unknown when the object has no identification.
	/// </summary>
	public enum IfcObjectType
	{
		Unknown,
		IfcFile,
		IfcProject,
		IfcSite,
		IfcBuilding,
		IfcBuildingStorey,
		IfcBeam,
		IfcBuildingElementProxy,
		IfcColumn,
		IfcDiscreteAccessory,
		IfcElementAssembly,
		IfcFastener,
		IfcMechanicalFastener,
		IfcMember,
		IfcPlate,
		IfcRailing,
		IfcStair
	}
}
