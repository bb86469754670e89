/*
 * Describes Optima panel walls: the four panel types, the top block choices, and the drawing and
 * block-creation callback signatures, which match the Gravix ones. The stack record holds a height
 * for each panel type, the panel width and step, end-wall values and the corner heights for one
 * stack. It also records which panel type starts the stack and which sits at the bottom.
 */
#define _MODIFIED2

using System;
using System.Collections.Generic;


namespace CydaZo.Systems
{
    public enum OptimaPanelType
    {
        PS,
        PH,
        P5,
        P3
    }

    /// <summary>
    /// Same members as GravixTopBlockType without E90, so TopLevel through PP42 have equal values
    /// in both enums.
    /// </summary>
    public enum OptimaTopBlockType
    {
        TopLevel,
        TB46,
        TB45,
        TB42,
        TB36,
        PP42
    }

    public delegate long DrawOptimaBlock(PointD point, double rotation, string bname, string lname, float lineweight, int hash);

    public delegate bool CreateOptimaLTBlock(string bname, string lname, double width, double lheight, double rheight, List<LineD> lines, List<CircleD> circles);

    /// <summary>
    /// Unlike the other stack records it has no list field, so copying it copies all of its state.
    /// </summary>
    public struct OptimaStackCodeRecord
    {
        public bool Inches;
        public bool Millimeters;
        public double PanelHeightStd;
        public double PanelHeightHalf;
        public double PanelHeight5Q;
        public double PanelHeight3Q;
        public double PanelWidth;
        public double PanelStep;
        public OptimaTopBlockType TopBlock;
        public OptimaPanelType FirstPanel;
        public double VerticalOffset;
        public double TopBlockOffset;
        public double TopBlockHeight;
        public double BlockGap;
        public double EndWallX;
        public double EndWallY;
        public double EndWallSlope;
        public double EndWallB;
        public bool PanelWidth8;
        public double LeftX;            //block bottom corners
        public double RightX;
        public double LeftYTop;
        public double RightYTop;
        public double MinBase;

        public int Index;
        public bool First;
        public double Bottom;
        public double Reference;
        public double LastY;
        public OptimaPanelType BottomPanel;
        public string StackCode;

        public double SHeight;
        public double DesignHeight;
        public double LeftSHeight;
        public double RightSHeight;
    }
}
