/*
 * Defines a struct that gathers one stack's layout values in a single record. It holds unit flags,
 * block sizes, the top option, left, centre and right edge coordinates, and flags for the record's
 * place in a sequence. The enum of top options is defined here too.
 */
namespace CydaZo.Systems
{
	public struct MagnumStoneStackCodeRecord
	{
		/// <summary>
		/// Inches and Millimeters are separate flags, and nothing in the struct keeps them
		/// exclusive.
		/// </summary>
		public bool Inches;
		public bool Millimeters;
		public double BlockHeight;
		public double BlockWidth;
		public MagnumStoneTopOptionType TopOption;
		public bool TopFull;
		public bool TopHalf;
		public double VerticalOffset;
		public double TopBlockOffset;
		public double TopBlockHeight;
		public double LeftX;
		public double RightX;
		public double LeftYTop;
		public double LeftYTop2;
		public double CenterYTop;
		public double RightYTop;
		public double RightYTop2;
		public double LeftYBase;
		public double LeftYBase2;
		public double RightYBase;
		public double RightYBase2;
		public double MinBase;
		public int Index;
		public bool First;
		public bool Last;
		public bool Spacer;
		public double Bottom;
		public double PrevY;
		public string StackCode;
		public double TopStackY;
		public double BottomStackY;
		public double DesignHeight;
		public double LeftSHeight;
		public double RightSHeight;

	}

	/// <summary>
	/// None is the first member, so a default-initialised record has TopOption set to None.
	/// </summary>
	public enum MagnumStoneTopOptionType { None, TopCap, TopBlock24, TopBlock2412 };
}
