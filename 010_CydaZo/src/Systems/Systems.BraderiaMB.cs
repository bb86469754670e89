/*
 * Holds the value types that describe a PMB stacked wall for drawing: a record of integer tag
 * fields, the choice of top unit, and a per-stack record. The per-stack record carries the units
 * flags, block size, corner geometry and stack position. It also holds the list of block layouts
 * for that stack, which links the geometry to the blocks that are drawn.
 */
#define _MODIFIED2

using System;
using System.Collections.Generic;


namespace CydaZo.Systems
{
    /// <summary>
    /// Integer slots keyed by short codes; every one of them is zero in a default instance.
    /// </summary>
    public struct PMBTagRecord
    {
        public int C00;
        public int CH0;
        public int C0D;
        public int CLR;
        public int F00;
        public int F0H;
        public int FH0;
        public int FHH;
        public int FLC;
        public int FRC;
        public int FLR;
        public int FOC;
        public int HCB;
        public int B00;
        public int B0H;
        public int BH0;
        public int BHH;
        public int T00;
        public int T0H;
        public int TH0;
        public int THH;
        public int TLC;
        public int TRC;
        public int TLH;
        public int TRH;
        public int TLR;
        public int TRX;
        public int TLX;
        public int S00;
        public int SH0;
    }
    /// <summary>
    /// Top-of-stack choices; None is zero, so a default record has no top unit.
    /// </summary>
    public enum PMBStackedTopOptionType
    {
        None,
        TopCap,
        TopBlock24,
        TopBlock2412,
        TopHalf,
        TopFull,
    }

    /// <summary>
    /// Geometry and position of one stack. Because this is a struct, a copy duplicates every number
    /// but shares the same BlockLayouts list, so a layout added through one copy is visible through
    /// all of them; in a default instance the list is null.
    /// </summary>
    public struct PMBStackedCodeRecord
    {
        public bool Inches;
        public bool Millimeters;
        public double BlockHeight;
        public double BlockWidth;
        public PMBStackedTopOptionType TopOption;
        /// <summary>
        /// These booleans sit alongside TopOption, whose members also include TopFull and TopHalf;
        /// assigning one does not change the other.
        /// </summary>
        public bool TopFull;
        public bool TopHalf;
        public double VerticalOffset;
        public double TopBlockOffset;
        public double TopBlockHeight;
        public double CapBlockHeight;
        public double LeftX;            //block bottom corners
        public double RightX;
        public double LeftYTop;
        public double LeftYTop2;
        public double LeftYTop3;
        public double CenterYTop;
        public double RightYTop;
        public double RightYTop2;
        public double RightYTop3;
        public double LeftYBase;
        public double LeftYBase2;
        public double RightYBase;
        public double RightYBase2;
        public double MinBase;

        public bool InsideCornerLeft;
        public bool InsideCornerRight;
        public bool OutsideCornerLeft;
        public bool OutsideCornerRight;
        public bool NextOutsideCornerLeft;
        public bool PrevOutsideCornerRight;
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
        public int ElevationIndex;
        public List<BlockLayout> BlockLayouts;
    }
}
