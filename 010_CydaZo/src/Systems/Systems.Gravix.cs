/*
 * Declares the records, enums and callback signatures used to lay out and draw Gravix and SRW
 * stacked walls. The drawing callbacks take an insertion point, rotation, block and layer names, a
 * line weight and a hash, and they return a long. The Gravix creation callback builds a block from
 * lines and circles and reports success as a bool. The stack-code records carry block size, corner
 * heights and stack position, plus a BlockLayouts list for the blocks that are placed.
 */
#define _MODIFIED2

using System;
using System.Collections.Generic;


namespace CydaZo.Systems
{

    public struct GravixTagRecord
    {
        public int C00;
        public int L00;
        public int T00;
        public int P00;
        public int F00;
        public int X00;
        public int H00;
    }
    public enum GravixTopBlockType
    {
        TopLevel,
        TB46,
        TB45,
        TB42,
        TB36,
        PP42,
        E90
    }

    /// <summary>
    /// Separate left and right heights let the block have unequal sides; the caller supplies the
    /// lines and circles lists.
    /// </summary>
    public delegate bool CreateGravixLTBlock(string bname, string lname, double width, double lheight, double rheight, List<LineD> lines, List<CircleD> circles);

    public delegate long DrawGravixBlock(PointD point, double rotation, string bname, string lname, float lineweight, int hash);


    /// <summary>
    /// Struct copies share the BlockLayouts list; a default instance has that list null and
    /// TopBlock set to TopLevel.
    /// </summary>
    public struct GravixStackCodeRecord
    {
        public bool Inches, Millimeters;
        public double BlockHeight;
        public double BlockWidth;
        public GravixTopBlockType TopBlock;
        public double VerticalOffset;
        public double TopBlockOffset;
        public double TopBlockHeight;
        public bool UseXFirst, XBlockWall;
        public double LeftX;            //block bottom corners
        public double RightX;
        public double LeftYTop;
        public double RightYTop;
        public double MinBase;
        public int Hashcode;
        public int Index;
        public bool First;
        public double Bottom;

        public double PrevY;
        public double LastY;
        public string StackCode;

        public double SHeight;
        public double DesignHeight;
        public double LeftSHeight;
        public double RightSHeight;
        public List<BlockLayout> BlockLayouts;
    }
    public delegate long DrawSRWStackedBlock(PointD point, double rotation, string bname, string lname, float lineweight, int hash);
    /// <summary>
    /// Integer tag slots in the same style as the PMB and Gravix tag records; all of them are zero
    /// in a default instance.
    /// </summary>
    public struct SRWTagRecord
    {
        public int C00;
        public int C0D;
        public int CH0;
        public int C0H;
        public int CHH;
        public int F00;
        public int FH0;
        public int FH01;
        public int FLC;
        public int FLC1;
        public int FRC;
        public int FRC1;
        public int FQ1;
        public int FQ2;
        public int FQ3;
    }
    public enum SRWLayer
    {
        Default,
        Cap,
        Top,
        Wall,
        Base,
        Half,
        End,
        Corner
    }
    /// <summary>
    /// Bit flags, so options combine: FullCap | DoubleCap is 3, and 3 &amp; HalfCaps is 2, which is
    /// non-zero. NoneCap is zero, so it can only be tested by equality, because x &amp; NoneCap is
    /// always 0.
    /// </summary>
    [Flags]
    public enum SRWStackedTopOptionType
    {
        NoneCap = 0,
        FullCap = 1,
        DoubleCap = 2,
        HalfOpenCap = 4,
        HalfClosedCap = 8,
        DualSteppedCap = 16,
        AnalysisCap = 32,
        /// <summary>
        /// Equals 2 + 4 + 8 + 16 = 30. FullCap and AnalysisCap fall outside it, so a value of 32 on
        /// its own matches no half cap.
        /// </summary>
        HalfCaps = DoubleCap | HalfOpenCap | HalfClosedCap | DualSteppedCap
    }

    /// <summary>
    /// Mirrors the PMB stack record apart from several PMB-only fields; here TopOption is a flag
    /// set and may hold several caps at once.
    /// </summary>
    public struct SRWStackedStackCodeRecord
    {
        public bool Inches;
        public bool Millimeters;
        public double BlockHeight;
        public double BlockWidth;
        public SRWStackedTopOptionType TopOption;
        public double VerticalOffset;
        public double TopBlockOffset;
        public double TopBlockHeight;
        public double LeftX;            //block bottom corners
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
        public bool InsideCornerLeft;
        public bool InsideCornerRight;
        public bool OutsideCornerLeft;
        public bool OutsideCornerRight;
        public int Index;
        public bool First;
        public bool Last;
        public bool Spacer;
        public bool Column;
        public double Bottom;
        public double PrevY;
        public string StackCode;
        public double TopStackY;
        public double BottomStackY;
        public double SHeight;
        public double DesignHeight;
        public double LeftSHeight;
        public double RightSHeight;
        public List<BlockLayout> BlockLayouts;
    }
}
