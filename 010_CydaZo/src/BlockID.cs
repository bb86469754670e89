/*
 * Lists the block systems with fixed integer values, where zero means none.
 */
namespace CydaZo
{
	public enum BlockID
	{
		None = 0,
		EWP_Gravix = 1,
		EWP_Optima = 2,
		MS_Stacked = 3,
		MS_Classic = 4,
		SRW_Stacked = 5,
		SRW_Classic = 6,
		ReCon_Stacked = 7,
		ReCon_Classic = 8,
		UltraBlock = 9

	}
}
