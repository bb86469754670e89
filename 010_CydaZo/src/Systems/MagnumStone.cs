/*
 * Declares a callback that takes a point, rotation, two names, a line weight and a hash, and
 * returns a bool.
 */
namespace CydaZo.Systems
{
	public delegate bool DrawMagnumStoneBlock(PointD point, double rotation, string bname, string lname, float lineweight, int hash);
}
