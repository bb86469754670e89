/*
 * Builds the two-dimensional reference points of one wall section in WallStructureRef.GeoPts. It
 * takes the wall rows, the Geometry inputs and the earth-pressure settings and produces base and
 * leveling-pad corners, grade and backslope points, and live and dead load strips placed on the
 * ground profile. It also sets embedment and toe-slope points, plot extents, crushed-stone and
 * water points, and a parapet outline. The whole job is one ordered pass: base points come first,
 * then GradeTop, then SlopeToe and SlopeOff, and those two points bound the ground profile that
 * every load point is placed on. Along the way it writes results back into the earth-pressure
 * object (FFaceAngle, FLocalHeight), into Geometry.DesignHt in the non-gravity branch, and into
 * ResultData_LvlPd.elev. GlobalVar.Gravity picks the gravity or non-gravity branch at several
 * steps.
 */
using System;
using System.Drawing;
using System.Linq;
using CydaZo.Routines;

namespace CydaZo
{
    public partial class GravityDesign : WallDesign
    {

        /// <summary>
        /// Every GeoPts value depends on the current WallRows and Geometry, so this runs again
        /// after they change. designHt is used in four places: it is compared with Geometry.Ht to
        /// decide on the early pad setup, it is subtracted from GradeTop.Y to get DesignHt in the
        /// non-gravity branch, it sets ep.FLocalHeight in gravity mode, and it reaches
        /// GetHeightWithVerticalInterface only indirectly, through DesignHt.
        /// </summary>
        public override void CalcGeometry(double designHt)
        {
            // ep is read for FFaceAngle just below and then written with a new face angle and a
            // local height later in this method.
            EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
            // baseIndex picks the wall row that all base and leveling-pad points are measured
            // from.
            int baseIndex = Routines.Routines.GetBaseIndex(WallStructureRef);
            if (WallStructureRef.TopDesignCheck)
            {
                // With the top design check on, baseIndex becomes the wall block count whenever
                // the count is not greater than it. For example, baseIndex 7 with 5 blocks becomes
                // 5.
                if (!(Routines.Routines.GetWallBlockCount(WallStructureRef) > baseIndex)) baseIndex = Routines.Routines.GetWallBlockCount(WallStructureRef);
            }
            if (Routines.Routines.GTE(designHt, WallStructureRef.Geometry.Ht)) // set up LvlPd geo points, but don't show on plots
            {
                if (WallStructureRef.WallRows.Count > 0)
                {
                    // The pad's front corner sits LpWidthFront ahead of the base block origin and
                    // LpThickness below it.
                    WallStructureRef.GeoPts.BottomFrontLvlPd.X = (float)(WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.X - WallStructureRef.Geometry.LpWidthFront);
                    WallStructureRef.GeoPts.BottomFrontLvlPd.Y = (float)(WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.Y - WallStructureRef.Geometry.LpThickness);
                    // The back X spans the base row's horizontal length, cos(Tilt) times Length,
                    // plus the rear pad width. With origin (0,0), Tilt 0, Length 1.0 and
                    // LpWidthRear 0.5, X is 1.5.
                    WallStructureRef.GeoPts.BottomBackLvlPd.X = (float)(WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.X + WallStructureRef.Geometry.LpWidthRear + (Math.Cos(WallStructureRef.Geometry.Tilt) * WallStructureRef.WallRows[baseIndex].Length));
                    // The back Y drops by sin(Tilt) over the full pad width (row length plus both
                    // pad widths), so at Tilt 0 it equals the front pad Y. For example, with
                    // LpThickness 0.5 both corners sit at -0.5.
                    WallStructureRef.GeoPts.BottomBackLvlPd.Y = (float)(WallStructureRef.GeoPts.BottomFrontLvlPd.Y - (Math.Sin(WallStructureRef.Geometry.Tilt) * (WallStructureRef.WallRows[baseIndex].Length + WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear)));
                }
                else // when no wall rows.. this is used to clear plots
                {
                    WallStructureRef.GeoPts.BottomFrontLvlPd.X = 0;
                    WallStructureRef.GeoPts.BottomFrontLvlPd.Y = 0;
                    WallStructureRef.GeoPts.BottomBackLvlPd.X = 0;
                    WallStructureRef.GeoPts.BottomBackLvlPd.Y = 0;
                }
            }
            if (WallStructureRef.WallRows.Count > 0)
            {
                // BottomFront is the base block origin, and every later point on the base row is
                // measured from it.
                WallStructureRef.GeoPts.BottomFront.X = WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.X;
                WallStructureRef.GeoPts.BottomFront.Y = WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.Y;
                WallStructureRef.GeoPts.BottomBack.X = Routines.Routines.GetBottomBackX(WallStructureRef, baseIndex);
                // The base slopes down toward the back by sin(Tilt) times row length. With Tilt 0
                // the back is level with the front.
                WallStructureRef.GeoPts.BottomBack.Y = (float)(WallStructureRef.GeoPts.BottomFront.Y - (Math.Sin(WallStructureRef.Geometry.Tilt) * WallStructureRef.WallRows[baseIndex].Length));

                // Level Pad
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete && WallStructureRef.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
                {
                    // This recomputes the pad corners whenever a concrete pad is at least
                    // LvlPadLimit thick, even when designHt is below full height.
                    // BottomBackLvlPd.Y is not set here and keeps the value from the block above
                    // or from an earlier call.
                    WallStructureRef.GeoPts.BottomFrontLvlPd.X = (float)(WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.X - WallStructureRef.Geometry.LpWidthFront);
                    WallStructureRef.GeoPts.BottomFrontLvlPd.Y = (float)(WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.Y - WallStructureRef.Geometry.LpThickness);
                    WallStructureRef.GeoPts.BottomBackLvlPd.X = (float)(WallStructureRef.GeoPts.BottomFront.X + WallStructureRef.Geometry.LpWidthRear + (Math.Cos(WallStructureRef.Geometry.Tilt) * WallStructureRef.WallRows[baseIndex].Length));
                }

                // Both grade-top points must be set before the GradeZeroPt and slope steps below,
                // which read GradeTop.
                WallStructureRef.GeoPts.GradeTopFront = Routines.Routines.GetGradeTopXFront(WallStructureRef);

                WallStructureRef.GeoPts.GradeTop = Routines.Routines.GetGradeTopX(WallStructureRef);
            }
            else
            {
                WallStructureRef.GeoPts.BottomFront.X = 0;
                WallStructureRef.GeoPts.BottomFront.Y = 0;
                WallStructureRef.GeoPts.BottomBack.X = 0;
                WallStructureRef.GeoPts.BottomBack.Y = 0;

                // Level Pad
                if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete && WallStructureRef.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
                {
                    WallStructureRef.GeoPts.BottomFrontLvlPd.X = 0;
                    WallStructureRef.GeoPts.BottomFrontLvlPd.Y = 0;
                    WallStructureRef.GeoPts.BottomBackLvlPd.X = 0;
                }
                // With no rows, both grade-top points are placed at height Ht on the zero X line,
                // so the slope and load points below still have a grade to work from.
                WallStructureRef.GeoPts.GradeTopFront = new PointF(0, (float)WallStructureRef.Geometry.Ht);

                WallStructureRef.GeoPts.GradeTop = new PointF(0, (float)WallStructureRef.Geometry.Ht);
            }

            // Level pad shared points
            WallStructureRef.GeoPts.GradeZeroPt.Y = WallStructureRef.GeoPts.GradeTop.Y;
            // This reads ep.FFaceAngle as it stands before SetFaceAngle runs a few lines below. In
            // gravity mode a non-negative angle pins GradeZeroPt to X 0; otherwise GradeZeroPt
            // takes GradeTop.X.
            if (GlobalVar.Gravity && ep.FFaceAngle >= 0)
            {
                WallStructureRef.GeoPts.GradeZeroPt.X = 0;
            }
            else
            {
                WallStructureRef.GeoPts.GradeZeroPt.X = WallStructureRef.GeoPts.GradeTop.X;
            }

            // Find slope intercept from grade to toe
            if (GlobalVar.Gravity)
            {
                // The face angle has to be set before SlopeInt.X is computed, because that step
                // reads ep.FFaceAngle.
                ep.FFaceAngle = SetFaceAngle("External", false);
            }
            else
            {
                // Outside gravity mode the internal and external pressure objects both get the
                // "Internal" face angle.
                WallStructureRef.InternalEP.FFaceAngle = SetFaceAngle("Internal", false);
                ep.FFaceAngle = SetFaceAngle("Internal", false);
                // In this branch DesignHt is measured down from the grade top. For example,
                // GradeTop.Y 6 and designHt 2 give DesignHt 4.
                WallStructureRef.Geometry.DesignHt = WallStructureRef.GeoPts.GradeTop.Y - designHt;
            }

            // The backslope starts SlopeToeOffset behind GetFaceOfWall(), at grade-top height.
            // Every load point below measures its offset from the same GetFaceOfWall() value.
            WallStructureRef.GeoPts.SlopeToe.X = (float)(GetFaceOfWall() + WallStructureRef.Geometry.SlopeToeOffset);
            WallStructureRef.GeoPts.SlopeToe.Y = WallStructureRef.GeoPts.GradeTop.Y;

            // SlopeOff ends the inclined part of the ground, SlopeLength past the toe
            // horizontally.
            WallStructureRef.GeoPts.SlopeOff.X = (float)(WallStructureRef.GeoPts.SlopeToe.X + WallStructureRef.Geometry.SlopeLength);
            // Despite its name, this value is added to the height, so a positive SlopeAngle raises
            // SlopeOff. For example, toe at (1, 6), SlopeLength 4 and tan(SlopeAngle) 0.5 give
            // SlopeOff (5, 8).
            var slopeVertDrop = Convert.ToSingle(WallStructureRef.Geometry.SlopeLength * Math.Tan(WallStructureRef.Geometry.SlopeAngle));
            WallStructureRef.GeoPts.SlopeOff.Y = WallStructureRef.GeoPts.GradeTop.Y + slopeVertDrop;

            // Caution: it works for verticalInterface but
            // it also mess in-active wedge slope off geometry if setMaxZero and soilMinMax
            if (WallStructureRef.Geometry.DesignHt > Routines.Routines.GetHeightWithVerticalInterface(Section, WallStructureRef,
                WallStructureRef.Geometry.DesignHt))
            {
                // SlopeInt.X projects DesignHt along the face angle from the back of the pad, or
                // from the back of the base when DesignHt does not exceed
                // GetHeightWithVerticalInterface. For example, BottomBack.X 1.2, DesignHt 3 and a
                // 45° angle give 4.2.
                WallStructureRef.GeoPts.SlopeInt.X = (float)(WallStructureRef.GeoPts.BottomBackLvlPd.X + (WallStructureRef.Geometry.DesignHt * Math.Tan(ep.FFaceAngle)));
            }
            else
            {
                WallStructureRef.GeoPts.SlopeInt.X = (float)(WallStructureRef.GeoPts.BottomBack.X + (WallStructureRef.Geometry.DesignHt * Math.Tan(ep.FFaceAngle)));
            }
            // This clamp keeps the intercept from landing ahead of the grade top.
            if (WallStructureRef.GeoPts.SlopeInt.X < WallStructureRef.GeoPts.GradeTop.X) WallStructureRef.GeoPts.SlopeInt.X = WallStructureRef.GeoPts.GradeTop.X;
            // The intercept's height is the slope line evaluated at GradeTop.X, not at SlopeInt.X,
            // and it is not capped at SlopeOff.Y. When GradeTop is at or ahead of the toe, the
            // height stays at grade.
            if (WallStructureRef.GeoPts.GradeTop.X > WallStructureRef.GeoPts.SlopeToe.X)
            {
                WallStructureRef.GeoPts.SlopeInt.Y = WallStructureRef.GeoPts.GradeTop.Y + ((WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.SlopeToe.X) * (float)Math.Tan(WallStructureRef.Geometry.SlopeAngle));
            }
            else
            {
                WallStructureRef.GeoPts.SlopeInt.Y = WallStructureRef.GeoPts.GradeTop.Y;
            }
            // PointF is a struct, so CalcSlopeInt holds a separate copy that later writes to
            // SlopeInt do not change.
            WallStructureRef.GeoPts.CalcSlopeInt = WallStructureRef.GeoPts.SlopeInt;
            // The live-load strip starts LiveOffset behind the wall face.
            WallStructureRef.GeoPts.LLOffset.X = (float)(WallStructureRef.Geometry.LiveOffset + GetFaceOfWall());
            // Like every load point below, this uses a three-part ground profile: level at toe
            // height up to SlopeToe, on the slope line between SlopeToe and SlopeOff, and level at
            // SlopeOff height beyond it.
            if (WallStructureRef.GeoPts.LLOffset.X <= WallStructureRef.GeoPts.SlopeToe.X)
            {
                WallStructureRef.GeoPts.LLOffset.Y = WallStructureRef.GeoPts.SlopeToe.Y;
            }
            else if ((WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.SlopeOff.X))
            {
                // Worked example: toe (1, 6), tan 0.5 and LLOffset.X 3 give a height of 6 + 2 ×
                // 0.5 = 7.
                WallStructureRef.GeoPts.LLOffset.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
            }
            else
            {
                WallStructureRef.GeoPts.LLOffset.Y = WallStructureRef.GeoPts.SlopeOff.Y;
            }

            WallStructureRef.GeoPts.LLWidth.X = (float)(WallStructureRef.GeoPts.LLOffset.X + WallStructureRef.Geometry.LiveWidth);
            // The boundary tests differ from LLOffset's (here the X > SlopeOff test comes first),
            // but at X equal to SlopeOff the slope formula gives SlopeOff.Y anyway, so the result
            // is the same up to float rounding.
            if (WallStructureRef.GeoPts.LLWidth.X <= WallStructureRef.GeoPts.SlopeToe.X)
            {
                WallStructureRef.GeoPts.LLWidth.Y = WallStructureRef.GeoPts.SlopeToe.Y;
            }
            else if (WallStructureRef.GeoPts.LLWidth.X > WallStructureRef.GeoPts.SlopeOff.X)
            {
                WallStructureRef.GeoPts.LLWidth.Y = WallStructureRef.GeoPts.SlopeOff.Y;
            }
            else
            {
                WallStructureRef.GeoPts.LLWidth.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
            }

            // A zero embedment puts both dead-load ends on the ground profile. Any other value
            // lowers a level footing into the ground, in the branch below.
            if (WallStructureRef.Geometry.DeadLoadEmbedment == 0)
            {
                // The dead-load strip starts DeadOffset behind the wall face, using the same
                // profile as the live load.
                WallStructureRef.GeoPts.DLOffset.X = (float)(GetFaceOfWall() + WallStructureRef.Geometry.DeadOffset);
                if (WallStructureRef.GeoPts.DLOffset.X <= WallStructureRef.GeoPts.SlopeToe.X)
                {
                    WallStructureRef.GeoPts.DLOffset.Y = WallStructureRef.GeoPts.SlopeToe.Y;
                }
                else if (WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.SlopeOff.X)
                {
                    WallStructureRef.GeoPts.DLOffset.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
                }
                else
                {
                    WallStructureRef.GeoPts.DLOffset.Y = WallStructureRef.GeoPts.SlopeOff.Y;
                }

                WallStructureRef.GeoPts.DLWidth.X = (float)(WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth);
                // The dead load end is level with SlopeOff past it, level with the grade up to the
                // toe, and on the slope line between them.
                if (WallStructureRef.GeoPts.DLWidth.X > WallStructureRef.GeoPts.SlopeOff.X)
                {
                    WallStructureRef.GeoPts.DLWidth.Y = WallStructureRef.GeoPts.SlopeOff.Y;
                }
                else if (WallStructureRef.GeoPts.DLWidth.X <= WallStructureRef.GeoPts.SlopeToe.X)
                {
                    WallStructureRef.GeoPts.DLWidth.Y = WallStructureRef.GeoPts.SlopeToe.Y;
                }
                else
                {
                    WallStructureRef.GeoPts.DLWidth.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
                }
            }
            else
            {
                // With embedment, only DLOffset.Y is worked out, and DLWidth then copies it, so
                // the buried strip stays level.
                WallStructureRef.GeoPts.DLOffset.X = (float)(GetFaceOfWall() + WallStructureRef.Geometry.DeadOffset);
                if (WallStructureRef.GeoPts.DLOffset.X <= WallStructureRef.GeoPts.SlopeToe.X)
                {
                    // Where the strip starts on the level ground before the toe, it sits
                    // DeadLoadEmbedment below grade.
                    WallStructureRef.GeoPts.DLOffset.Y = WallStructureRef.GeoPts.SlopeToe.Y - (float)WallStructureRef.Geometry.DeadLoadEmbedment;
                }
                else if (WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.SlopeOff.X)
                {
                    // diffX measures the strip's start from the toe, and diffXend measures the
                    // strip's midpoint (start plus half of DeadWidth) from the toe.
                    double diffX = WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.SlopeToe.X;
                    double diffXend = (WallStructureRef.GeoPts.DLOffset.X + (WallStructureRef.Geometry.DeadWidth / 2)) - WallStructureRef.GeoPts.SlopeToe.X;
                    double Y = diffX * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y;
                    double Yend = diffXend * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y;

                    // If the midpoint would rise above the top of the slope, the SlopeOff height
                    // is used instead. Otherwise the embedment is taken below the ground at the
                    // midpoint. Example: toe (1, 6), tan 0.5, DLOffset.X 2, DeadWidth 2 and
                    // embedment 0.5 give Yend 7 and a height of 6.5.
                    if (Yend > WallStructureRef.GeoPts.SlopeOff.Y)
                    {
                        WallStructureRef.GeoPts.DLOffset.Y = (float)(WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.Geometry.DeadLoadEmbedment);
                    }
                    else
                    {
                        WallStructureRef.GeoPts.DLOffset.Y = (float)(diffXend * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y
                                                   - WallStructureRef.Geometry.DeadLoadEmbedment);
                    }

                    // The offset-edge height replaces the midpoint height chosen just above only
                    // where the edge stands higher than the midpoint.
                    if (Y > Yend)
                    {
                        WallStructureRef.GeoPts.DLOffset.Y = (float)(diffX * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y
                                                   - WallStructureRef.Geometry.DeadLoadEmbedment);
                    }
                }
                else
                {
                    // Past the slope, the strip sits below the level ground at SlopeOff height.
                    WallStructureRef.GeoPts.DLOffset.Y = WallStructureRef.GeoPts.SlopeOff.Y - (float)WallStructureRef.Geometry.DeadLoadEmbedment;
                }
                // Both ends share one height, so the footing is drawn level at the chosen depth.
                WallStructureRef.GeoPts.DLWidth.X = (float)(WallStructureRef.GeoPts.DLOffset.X + WallStructureRef.Geometry.DeadWidth);
                WallStructureRef.GeoPts.DLWidth.Y = WallStructureRef.GeoPts.DLOffset.Y;
            }

            // The second dead load follows exactly the same rules as the first, using Dead2Offset,
            // Dead2Width and DeadLoad2Embedment.
            if (WallStructureRef.Geometry.DeadLoad2Embedment == 0)
            {
                WallStructureRef.GeoPts.DL2Offset.X = (float)(GetFaceOfWall() + WallStructureRef.Geometry.Dead2Offset);
                if (WallStructureRef.GeoPts.DL2Offset.X <= WallStructureRef.GeoPts.SlopeToe.X)
                {
                    WallStructureRef.GeoPts.DL2Offset.Y = WallStructureRef.GeoPts.SlopeToe.Y;
                }
                else if (WallStructureRef.GeoPts.DL2Offset.X < WallStructureRef.GeoPts.SlopeOff.X)
                {
                    WallStructureRef.GeoPts.DL2Offset.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.DL2Offset.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
                }
                else
                {
                    WallStructureRef.GeoPts.DL2Offset.Y = WallStructureRef.GeoPts.SlopeOff.Y;
                }
                WallStructureRef.GeoPts.DL2Width.X = (float)(WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width);
                if (WallStructureRef.GeoPts.DL2Width.X > WallStructureRef.GeoPts.SlopeOff.X)
                {
                    WallStructureRef.GeoPts.DL2Width.Y = WallStructureRef.GeoPts.SlopeOff.Y;
                }
                else if (WallStructureRef.GeoPts.DL2Width.X <= WallStructureRef.GeoPts.SlopeToe.X)
                {
                    WallStructureRef.GeoPts.DL2Width.Y = WallStructureRef.GeoPts.SlopeToe.Y;
                }
                else
                {
                    WallStructureRef.GeoPts.DL2Width.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.DL2Width.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
                }
            }
            else
            {
                WallStructureRef.GeoPts.DL2Offset.X = (float)(GetFaceOfWall() + WallStructureRef.Geometry.Dead2Offset);
                if (WallStructureRef.GeoPts.DL2Offset.X <= WallStructureRef.GeoPts.SlopeToe.X)
                {
                    // On level ground before the toe, the strip sits DeadLoad2Embedment below the
                    // grade top.
                    WallStructureRef.GeoPts.DL2Offset.Y = WallStructureRef.GeoPts.SlopeToe.Y - (float)WallStructureRef.Geometry.DeadLoad2Embedment;
                }
                else if (WallStructureRef.GeoPts.DL2Offset.X < WallStructureRef.GeoPts.SlopeOff.X)
                {
                    // The edge and midpoint heights are computed as for the first dead load, here
                    // using half of Dead2Width.
                    double diffX = WallStructureRef.GeoPts.DL2Offset.X - WallStructureRef.GeoPts.SlopeToe.X;
                    double diffXend = (WallStructureRef.GeoPts.DL2Offset.X + (WallStructureRef.Geometry.Dead2Width / 2)) - WallStructureRef.GeoPts.SlopeToe.X;
                    double Y = diffX * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y;
                    double Yend = diffXend * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y;

                    // The slope-top cap and the midpoint depth follow the same rule as the first
                    // dead load.
                    if (Yend > WallStructureRef.GeoPts.SlopeOff.Y)
                    {
                        WallStructureRef.GeoPts.DL2Offset.Y = (float)(WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.Geometry.DeadLoad2Embedment);
                    }
                    else
                    {
                        WallStructureRef.GeoPts.DL2Offset.Y = (float)(diffXend * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y - WallStructureRef.Geometry.DeadLoad2Embedment);
                    }

                    // As with the first dead load, only where the edge stands higher than the midpoint.
                    if (Y > Yend)
                    {
                        WallStructureRef.GeoPts.DL2Offset.Y = (float)(diffX * Math.Tan(WallStructureRef.Geometry.SlopeAngle) + WallStructureRef.GeoPts.SlopeToe.Y - WallStructureRef.Geometry.DeadLoad2Embedment);
                    }
                }
                else
                {
                    WallStructureRef.GeoPts.DL2Offset.Y = WallStructureRef.GeoPts.SlopeOff.Y - (float)WallStructureRef.Geometry.DeadLoad2Embedment;
                }
                // The second footing is also kept level, with its width end copying the offset
                // height.
                WallStructureRef.GeoPts.DL2Width.X = (float)(WallStructureRef.GeoPts.DL2Offset.X + WallStructureRef.Geometry.Dead2Width);
                WallStructureRef.GeoPts.DL2Width.Y = WallStructureRef.GeoPts.DL2Offset.Y;
            }

            // The second live load always sits on the ground profile and has no embedment option.
            WallStructureRef.GeoPts.LL2Offset.X = (float)(GetFaceOfWall() + WallStructureRef.Geometry.LiveLoad2Offset);
            if (WallStructureRef.GeoPts.LL2Offset.X <= WallStructureRef.GeoPts.SlopeToe.X)
            {
                WallStructureRef.GeoPts.LL2Offset.Y = WallStructureRef.GeoPts.SlopeToe.Y;
            }
            else if (WallStructureRef.GeoPts.LL2Offset.X < WallStructureRef.GeoPts.SlopeOff.X)
            {
                WallStructureRef.GeoPts.LL2Offset.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
            }
            else
            {
                WallStructureRef.GeoPts.LL2Offset.Y = WallStructureRef.GeoPts.SlopeOff.Y;
            }
            WallStructureRef.GeoPts.LL2Width.X = (float)(WallStructureRef.GeoPts.LL2Offset.X + WallStructureRef.Geometry.LiveLoad2Width);
            // This uses a strict less-than at the toe, but at X equal to SlopeToe the slope
            // formula also gives the toe height, so the result is the same.
            if (WallStructureRef.GeoPts.LL2Width.X < WallStructureRef.GeoPts.SlopeToe.X)
            {
                WallStructureRef.GeoPts.LL2Width.Y = WallStructureRef.GeoPts.SlopeToe.Y;
            }
            else if (WallStructureRef.GeoPts.LL2Width.X > WallStructureRef.GeoPts.SlopeOff.X)
            {
                WallStructureRef.GeoPts.LL2Width.Y = WallStructureRef.GeoPts.SlopeOff.Y;
            }
            else
            {
                WallStructureRef.GeoPts.LL2Width.Y = Convert.ToSingle(WallStructureRef.GeoPts.SlopeToe.Y + ((WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle)));
            }

            //Get Uniform Load Widths
            GetUniformLoadWidths();

            WallStructureRef.GeoPts.Embed.X = 0;
            WallStructureRef.GeoPts.Embed.Y = (float)WallStructureRef.Geometry.Embed;

            // The right plot extent is set to ten times the grade-top height. For example,
            // GradeTop.Y 6 gives X 60.
            WallStructureRef.GeoPts.MaxXTop.X = (10 * WallStructureRef.GeoPts.GradeTop.Y);
            if (WallStructureRef.GeoPts.MaxXTop.X > WallStructureRef.GeoPts.SlopeOff.X)
            {
                WallStructureRef.GeoPts.MaxXTop.Y = WallStructureRef.GeoPts.SlopeOff.Y;

            }
            else
            {
                // Short of SlopeOff, the height follows the slope line from the toe. This line is
                // not clamped at the toe, so an X ahead of SlopeToe extends the line below toe
                // height when the slope is positive.
                WallStructureRef.GeoPts.MaxXTop.Y = (float)(Math.Tan(WallStructureRef.Geometry.SlopeAngle) * (WallStructureRef.GeoPts.MaxXTop.X - WallStructureRef.GeoPts.SlopeToe.X) + WallStructureRef.GeoPts.SlopeToe.Y);
            }

            if (GlobalVar.Gravity)
            {
                if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
                {
                    // In gravity mode, when a leveling pad enters the calculation, the local
                    // height includes the pad thickness. For example, designHt 3 and LpThickness
                    // 0.5 give 3.5.
                    ep.FLocalHeight = designHt + WallStructureRef.Geometry.LpThickness;
                }  else
                {
                    ep.FLocalHeight = designHt;
                }
                  
            }

            // The embed point is placed on a line leaning by Batter plus Tilt, with Tilt read
            // through Section.WallStructure. For example, Embed 0.6 and a combined angle whose
            // tangent is 0.1 give X 0.06.
            WallStructureRef.GeoPts.Embed = new PointF((float)(WallStructureRef.Geometry.Embed * Math.Tan(WallStructureRef.Geometry.Batter + Section.WallStructure.Geometry.Tilt)), (float)WallStructureRef.Geometry.Embed);

            // The toe slope begins ToeSlopeBench in front of the wall, at the height of Embed.
            WallStructureRef.GeoPts.ToeSlopeBench = new PointF((float)-WallStructureRef.Geometry.ToeSlopeBench, (float)WallStructureRef.Geometry.Embed);
            // The toe slope then runs ToeSlopeLength further forward and drops by ToeSlopeLength
            // times tan(ToeSlopeAngle).
            WallStructureRef.GeoPts.ToeSlopeOffset = new PointF((float)-(WallStructureRef.Geometry.ToeSlopeBench + WallStructureRef.Geometry.ToeSlopeLength), (float)(WallStructureRef.Geometry.Embed - (WallStructureRef.Geometry.ToeSlopeLength * Math.Tan(WallStructureRef.Geometry.ToeSlopeAngle))));
            // The bottom plot extents reach ten times Ht on each side. For example, Ht 5 gives -50
            // and 50. The left extent takes the height of the toe-slope end.
            WallStructureRef.GeoPts.MinXBottom = new PointF((float)(-10 * WallStructureRef.Geometry.Ht), WallStructureRef.GeoPts.ToeSlopeOffset.Y);
            WallStructureRef.GeoPts.MaxXBottom = new PointF((float)(10 * WallStructureRef.Geometry.Ht), 0);

            if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
            {
                // The reported pad elevation is the back pad corner's Y, set earlier either in
                // this call or by a previous call.
                WallStructureRef.ResultData_LvlPd.elev = WallStructureRef.GeoPts.BottomBackLvlPd.Y;
            }

            // Crushed stone
            if (WallStructureRef.SelectFill)
            {
                // The crushed-stone zone starts at the back of the base, and its offset edge lies
                // CrushedStoneOffset further back at the same height.
                WallStructureRef.GeoPts.R_BottomBack = WallStructureRef.GeoPts.BottomBack;
                WallStructureRef.GeoPts.R_BottomBackOffset = new PointF((float)(WallStructureRef.GeoPts.BottomBack.X + WallStructureRef.InternalSoil.CrushedStoneOffset), WallStructureRef.GeoPts.BottomBack.Y);
                // With this preference on, the zone is measured from the back of the leveling pad
                // instead.
                if (GlobalVar.Preferences.ForcesToBaseOfConcretePad)
                {
                    WallStructureRef.GeoPts.R_BottomBack = WallStructureRef.GeoPts.BottomBackLvlPd;
                    WallStructureRef.GeoPts.R_BottomBackOffset = new PointF((float)(WallStructureRef.GeoPts.BottomBackLvlPd.X + WallStructureRef.InternalSoil.CrushedStoneOffset), WallStructureRef.GeoPts.BottomBackLvlPd.Y);
                }

                PointF R_SlopeIntercept1 = Util.FindSlopeIntercept(WallStructureRef, WallStructureRef.Geometry.DesignHt, WallStructureRef.ExternalSoil.Phi);//use external soil to make sure no overlay with pressure diagram
                // The gravel intercept uses the full wall height Ht and the crushed-stone angle,
                // not DesignHt.
                PointF R_SlopeIntercept2 = Util.FindGravelSlopeIntercept(WallStructureRef, WallStructureRef.Geometry.Ht, WallStructureRef.InternalSoil.CrushedStoneAngle);
                PointF R_SlopeIntercept3 = new PointF(0, 0);
                if (R_SlopeIntercept1.X >= R_SlopeIntercept2.X - WallStructureRef.InternalSoil.CrushedStoneOffset)
                {
                    R_SlopeIntercept3 = R_SlopeIntercept1;
                }
                else
                {
                    R_SlopeIntercept3 = R_SlopeIntercept2;
                }
                // The stored intercept is the gravel intercept from FindGravelSlopeIntercept.
                WallStructureRef.GeoPts.R_SlopeIntercept = R_SlopeIntercept2;
                // The end of the slope is kept as the crushed-stone slope offset only when it lies
                // ahead of that intercept.
                if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.R_SlopeIntercept.X)
                {
                    WallStructureRef.GeoPts.R_SlopeOffset = WallStructureRef.GeoPts.SlopeOff;
                }
                else
                {
                    // Otherwise R_SlopeOffset is set to the fixed point (-100, -100).
                    WallStructureRef.GeoPts.R_SlopeOffset = new PointF(-100, -100);
                }
                WallStructureRef.GeoPts.R_SlopeToe = WallStructureRef.GeoPts.SlopeToe;
                WallStructureRef.GeoPts.R_GradeTopOffset = WallStructureRef.GeoPts.GradeTop;
            }

            // Wall Blocks
            //WallStructureRef.GeoPts.W_Origin,WallStructureRef.GeoPts.W_ElevFront, and WallStructureRef.GeoPts.W_ElevDrain are use to calculate design water full length down below to front base of wall design geometry
            //and important to aid in water wedge if exists. 
            //For water forces in test route, it is important to also draw the wall sections to be drained. In which, we draw it from the origin to back of wall
            if (WallStructureRef.WallRows.Count > 0)
            {
                // The water points set here are W_Origin, W_ElevFront, W_ElevBack, W_ElevDrain,
                // W_ElevMSEBack and W_Extent. W_Origin starts at Util.ft_mt(-20) in front of the
                // wall, at the front water elevation.
                WallStructureRef.GeoPts.W_Origin = new PointF((float)Util.ft_mt(-20), (float)WallStructureRef.Geometry.ElevFront);
                WallStructureRef.GeoPts.W_ElevFront = new PointF(0, (float)WallStructureRef.Geometry.ElevFront);
                float depthBlock = 0;
                float xLeft = 0;
                if (WallStructureRef.Geometry.Water)
                {
                    // Rows are scanned in index order. The first row whose origin lies below
                    // ElevDrain sets depthBlock and xLeft; if none does, the last row's values
                    // remain. For example, with origins at Y 1.2, 0.6 and 0.0 and ElevDrain 0.5,
                    // row 2 is used.
                    for (int i = 0; i < WallStructureRef.WallRows.Count; i = checked(i + 1))
                    {
                        depthBlock = (float)WallStructureRef.WallRows[i].Length;
                        xLeft = WallStructureRef.WallRows[i].BlockOrigin.X;

                        if (WallStructureRef.WallRows[i].BlockOrigin.Y < WallStructureRef.Geometry.ElevDrain)
                        {
                            depthBlock = (float)WallStructureRef.WallRows[i].Length;
                            xLeft = WallStructureRef.WallRows[i].BlockOrigin.X;
                            break;
                        }
                    }

                    // The first back point sits behind the chosen row at ElevBack. The drain point
                    // lies a further DepthDrain back, at ElevDrain.
                    WallStructureRef.GeoPts.W_ElevBack = new PointF(xLeft + depthBlock, (float)WallStructureRef.Geometry.ElevBack);
                    WallStructureRef.GeoPts.W_ElevDrain = new PointF(xLeft + depthBlock + (float)WallStructureRef.Geometry.DepthDrain, (float)WallStructureRef.Geometry.ElevDrain);
                    // When the front water is at or above the drain, the back point is level with
                    // the front water and one row length behind it.
                    if (WallStructureRef.GeoPts.W_ElevFront.Y >= WallStructureRef.GeoPts.W_ElevDrain.Y)
                    {
                        WallStructureRef.GeoPts.W_ElevBack = new PointF(WallStructureRef.GeoPts.W_ElevFront.X + depthBlock, WallStructureRef.GeoPts.W_ElevFront.Y);
                    }
                    else
                    {
                        // This angle sum, in radians, is used directly as a multiplier on the
                        // drain height.
                        double angleRatio = (WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
                        // The back height is taken from Util.Interpolate between the front-water
                        // and drain points, at X equal to the row length plus that product. It is
                        // then capped at the drain height.
                        double yBack = Util.Interpolate("Y", depthBlock + angleRatio * WallStructureRef.GeoPts.W_ElevDrain.Y, WallStructureRef.GeoPts.W_ElevFront.X, WallStructureRef.GeoPts.W_ElevDrain.X, WallStructureRef.GeoPts.W_ElevFront.Y, WallStructureRef.GeoPts.W_ElevDrain.Y);
                        if (yBack > WallStructureRef.GeoPts.W_ElevDrain.Y)
                        {
                            yBack = WallStructureRef.GeoPts.W_ElevDrain.Y;
                        }
                        // xBack is recovered from the capped height on the same front-to-drain
                        // pair, so the point stays on that line.
                        double xBack = Util.Interpolate("X", yBack, WallStructureRef.GeoPts.W_ElevFront.X, WallStructureRef.GeoPts.W_ElevDrain.X, WallStructureRef.GeoPts.W_ElevFront.Y, WallStructureRef.GeoPts.W_ElevDrain.Y);
                        if (Section.VertInterface)
                        {
                            // With a vertical interface, the back point moves to the base row's
                            // length, and its height is re-read from the same front-to-drain pair.
                            xBack = depthBlock = (float)WallStructureRef.WallRows[baseIndex].Length;
                            yBack = Util.Interpolate("Y", xBack, WallStructureRef.GeoPts.W_ElevFront.X, WallStructureRef.GeoPts.W_ElevDrain.X, WallStructureRef.GeoPts.W_ElevFront.Y, WallStructureRef.GeoPts.W_ElevDrain.Y);

                        }
                        WallStructureRef.GeoPts.W_ElevBack = new PointF((float)xBack, (float)yBack);

                    }
                    if (!GlobalVar.Gravity)
                    {
                        // In non-gravity mode the back water level is placed at the bottom end of
                        // the reinforcement.
                        WallStructureRef.GeoPts.W_ElevMSEBack = new PointF(WallStructureRef.GeoPts.ReinEndBottom.X, (float)WallStructureRef.Geometry.ElevMSEBack);
                    }
                    else
                    {
                        WallStructureRef.GeoPts.W_ElevMSEBack = new PointF((float)Util.ft_mt(40), (float)WallStructureRef.Geometry.ElevMSEBack);
                    }
                }
                // In gravity mode, W_ElevMSEBack ends up equal to W_ElevBack whether or not Water
                // is set, replacing any value assigned above.
                if (GlobalVar.Gravity)
                {
                    WallStructureRef.GeoPts.W_ElevMSEBack = WallStructureRef.GeoPts.W_ElevBack;
                }
                if (GlobalVar.Gravity)
                {
                    // The water extent always lies at Util.ft_mt(40). Its height is ElevDrain for
                    // gravity walls and ElevMSEBack otherwise.
                    WallStructureRef.GeoPts.W_Extent = new PointF((float)Util.ft_mt(40), (float)WallStructureRef.Geometry.ElevDrain);
                }
                else
                {
                    WallStructureRef.GeoPts.W_Extent = new PointF((float)Util.ft_mt(40), (float)WallStructureRef.Geometry.ElevMSEBack);
                }
            }
            if (WallStructureRef.Geometry.ParapetWallHeight > 0 && WallStructureRef.GeoPts.GradeTopFront.Y > 0 && WallStructureRef.WallRows.Count > 0)
            {
                // The parapet is drawn only when it has height, the front grade is above zero and
                // rows exist. Its base sits on top of row 0's first block.
                WallStructureRef.GeoPts.P_Origin = new PointF(WallStructureRef.WallRows[0].BlockOrigin.X, (float)(WallStructureRef.WallRows[0].BlockOrigin.Y + WallStructureRef.WallRows[0].Blocks[0].Height_M));
                // The parapet rectangle rises ParapetWallHeight from its origin. For example,
                // origin (0.3, 4.4) and height 1.0 give a top front at (0.3, 5.4).
                WallStructureRef.GeoPts.P_TopFront = new PointF(WallStructureRef.GeoPts.P_Origin.X, (float)(WallStructureRef.GeoPts.P_Origin.Y + WallStructureRef.Geometry.ParapetWallHeight));
                // The two back corners sit ParapetWallWidth behind the front ones. For example,
                // width 0.3 gives (0.6, 5.4) at the top and (0.6, 4.4) at the base.
                WallStructureRef.GeoPts.P_TopBack = new PointF((float)(WallStructureRef.GeoPts.P_TopFront.X + WallStructureRef.Geometry.ParapetWallWidth), WallStructureRef.GeoPts.P_TopFront.Y);
                WallStructureRef.GeoPts.P_OriginBack = new PointF((float)(WallStructureRef.GeoPts.P_Origin.X + WallStructureRef.Geometry.ParapetWallWidth), WallStructureRef.GeoPts.P_Origin.Y);
            }
        }
    }
}
