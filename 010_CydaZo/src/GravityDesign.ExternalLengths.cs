/*
 * Computes the lever arms of the external forces on a gravity wall. For each force slot it fills a
 * horizontal arm in LenX and a vertical arm in LenY of a Results object. The arms can be measured
 * to the wall base, to the top of the leveling pad, or to the base of a concrete pad, and there is
 * a separate routine for water forces. Each method stores wallStructure.Geometry.DesignHtExt
 * before it computes anything, and later arms in the same method copy earlier slots, so the order
 * of the assignments matters. Horizontal arms add a height fraction times tan(FFaceAngle) to a
 * base x-coordinate, which shifts the point along a battered face.
 */
using System;
using System.Linq;
using CydaZo.Routines;
using System.Windows.Forms;

namespace CydaZo
{
    public partial class GravityDesign : WallDesign
    {
        /// <summary>
        /// Calculate the lengths for external forces to location of line of action
        /// From Y. H. Huang "Stability analysis of earth slopes"
        /// </summary>
        private void CalcLengthsForExternalForces(Results tmpResults, WallStructure wallStructure)
        {

            // The earth pressure object supplies FFaceAngle. Math.Tan reads it in radians, so a
            // zero angle adds no horizontal shift.
            EarthPressure earthPressure = Routines.Routines.GetEarthPressureExternal(wallStructure);
            // DesignHtExt is stored here for later consumers, but every formula in this method
            // reads DesignHt instead.
            if (Section.VertInterface)
                wallStructure.Geometry.DesignHtExt = Routines.Routines.GetBackHeight(wallStructure, Section.VertInterface); //< Ticket #263
            else                
                wallStructure.Geometry.DesignHtExt = wallStructure.Geometry.DesignHt; //<Ticket #263

            // In the top-of-wall check, horizontal arms start from the block depth instead of base
            // coordinates. Slots 11, 25 and 30 get the same values as slot 10, and the Boussinesq
            // flags are not consulted.
            if (GlobalVar.CheckTopOfWall)
            {
                double blockThk = Routines.Routines.GetBlockDepth();
                // The third-height point is the centroid of a triangular distribution. For
                // example, DesignHt 3, an angle of 0.1 rad and blockThk 0.6 give LenX = 0.6 + 1 ×
                // 0.1003 ≈ 0.70 and LenY = 1.
                tmpResults.LenX[9] = blockThk + wallStructure.Geometry.DesignHt / 3 * Math.Tan(earthPressure.FFaceAngle);
                tmpResults.LenY[9] = wallStructure.Geometry.DesignHt / 3;

                // The half-height point is the centroid of a uniform distribution, moved along the
                // face by the same tangent rule.
                tmpResults.LenX[10] = blockThk + wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
                tmpResults.LenY[10] = wallStructure.Geometry.DesignHt / 2; //<Ticket #268

                tmpResults.LenX[11] = blockThk + wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
                tmpResults.LenY[11] = wallStructure.Geometry.DesignHt / 2; //<Ticket #268

                tmpResults.LenX[30] = blockThk + wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
                tmpResults.LenY[30] = wallStructure.Geometry.DesignHt / 2; //<Ticket #268

                tmpResults.LenX[25] = blockThk + wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
                tmpResults.LenY[25] = wallStructure.Geometry.DesignHt / 2; //<Ticket #268
            }
            else
            {
                // The water case applies only when water is enabled and the back water elevation
                // is at or above zero. Otherwise the arm uses one third of the retained grade
                // height.
                if (base.WallStructureRef.Geometry.Water && base.WallStructureRef.GeoPts.W_ElevBack.Y >= 0) //<Ticket #268
                {
                    // CalcEquivalentHt supplies the vertical arm, and the horizontal arm follows
                    // from it by the tangent rule.
                    tmpResults.LenY[9] = CalcEquivalentHt();
                    tmpResults.LenX[9] =
                       wallStructure.GeoPts.BottomBack.X + tmpResults.LenY[9] * Math.Tan(earthPressure.FFaceAngle);
                }
                else
                {
                    // The height is the grade top above the base back corner. For example,
                    // GradeTop.Y 4 and BottomBack.Y 0.5 give LenY 3.5 / 3 ≈ 1.17.
                    tmpResults.LenY[9] = (base.WallStructureRef.GeoPts.GradeTop.Y - base.WallStructureRef.GeoPts.BottomBack.Y) / 3;
                    tmpResults.LenX[9] =
                        wallStructure.GeoPts.BottomBack.X + tmpResults.LenY[9] * Math.Tan(earthPressure.FFaceAngle);
                } //<Ticket #268


                // Slots 11 and 30 subtract BottomFront.X, which makes their arms relative to the
                // front of the base. Slots 9, 10 and 25 are not reduced this way.
                tmpResults.LenX[11] = wallStructure.GeoPts.BottomBack.X +
                  wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle) - wallStructure.GeoPts.BottomFront.X;
                tmpResults.LenY[11] = wallStructure.Geometry.DesignHt / 2;

                tmpResults.LenX[30] = wallStructure.GeoPts.BottomBack.X +
                  wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle) - wallStructure.GeoPts.BottomFront.X;
                tmpResults.LenY[30] = wallStructure.Geometry.DesignHt / 2;
                // When the Boussinesq flag is set, slot 10 is left untouched here and keeps
                // whatever value it already had. Slot 25 below follows its own second flag in the
                // same way.
                if (!base.WallStructureRef.Geometry.LiveLoadBoussinesq) //< Ticket #268
                {
                    tmpResults.LenX[10] =
                       wallStructure.GeoPts.BottomBack.X + wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
                    tmpResults.LenY[10] = wallStructure.Geometry.DesignHt / 2; //<Ticket #268
                }
                if (!base.WallStructureRef.Geometry.LiveLoad2Boussinesq)
                {
                    tmpResults.LenX[25] =
                       wallStructure.GeoPts.BottomBack.X + wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
                    tmpResults.LenY[25] = wallStructure.Geometry.DesignHt / 2; //<Ticket #268
                } //<Ticket #6007
            }

            // Slots 13 to 16 are set the same way whatever the top-of-wall setting, each at half
            // the design height.
            tmpResults.LenX[13] = wallStructure.GeoPts.BottomBack.X +
              wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
            tmpResults.LenY[13] =
               .5 * wallStructure.Geometry.DesignHt;

            tmpResults.LenX[14] = wallStructure.GeoPts.BottomBack.X +
              wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
            tmpResults.LenY[14] =
               .5 * wallStructure.Geometry.DesignHt;

            tmpResults.LenX[15] = wallStructure.GeoPts.BottomBack.X +
              wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
            tmpResults.LenY[15] =
                .5 * wallStructure.Geometry.DesignHt;

            tmpResults.LenX[16] =
                wallStructure.GeoPts.BottomBack.X +
                wallStructure.Geometry.DesignHt / 2 * Math.Tan(earthPressure.FFaceAngle);
            // The float literal is promoted to double, and the height is half the rise from the
            // base back corner to the slope intersection.
            tmpResults.LenY[16] = .5f * (wallStructure.GeoPts.SlopeInt.Y - wallStructure.GeoPts.BottomBack.Y);

            // This depends on LenX[9] from the branches above, so it must stay after them.
            tmpResults.LenX[17] =
                tmpResults.LenX[9] / 2;
            tmpResults.LenY[17] =
                wallStructure.GeoPts.SlopeInt.Y;

            // Only the horizontal arm of slot 22 is set here, from half the grade height along the
            // face, relative to the front of the base.
            tmpResults.LenX[22] = wallStructure.GeoPts.BottomBack.X
                + (wallStructure.GeoPts.GradeTop.Y - wallStructure.GeoPts.BottomBack.Y) / 2f * Math.Tan(earthPressure.FFaceAngle) -
                             wallStructure.GeoPts.BottomFront.X;
        }
        /// <summary>
        /// Calc the lenghts for the water
        /// </summary>
        /// <param name="tmpResults">an instance of results</param>
        /// <param name="wallStructure">an instance of the wall structure</param>
        private void CalcLengthsWithWater(Results tmpResults,WallStructure wallStructure)
        {
            // The horizontal arm for slot 22 is the sum of the front and back base x-coordinates,
            // read from WallStructureRef rather than the parameter.
            tmpResults.LenX[22] = WallStructureRef.GeoPts.BottomFront.X + WallStructureRef.GeoPts.BottomBack.X;
            //check to see if back water table is at or below the ht
            if (wallStructure.GeoPts.W_ElevBack.Y <= wallStructure.Geometry.Ht)
            {
                // Below the wall height, the arm is one third of the water depth, the centroid of
                // a triangular hydrostatic pressure.
                tmpResults.LenY[22] = wallStructure.GeoPts.W_ElevBack.Y / 3;
                tmpResults.LenY[23] = wallStructure.GeoPts.W_ElevFront.Y / 3;
            }
            else
            {
                // Above the wall height, the depth is capped at Ht, so both arms become Ht / 3.
                tmpResults.LenY[22] = wallStructure.Geometry.Ht / 3;
                tmpResults.LenY[23] = wallStructure.Geometry.Ht / 3;
            }


            // LenY[23] is assigned again in the block below, so its final value comes from
            // WallStructureRef's front water elevation, not from the lines above.
            tmpResults.LenX[23] = WallStructureRef.GeoPts.BottomFront.Y;
            if (WallStructureRef.GeoPts.W_ElevFront.Y <= WallStructureRef.Geometry.Ht)
            {
                tmpResults.LenY[23] = WallStructureRef.GeoPts.W_ElevFront.Y / 3;
            }
            else
            {
                tmpResults.LenY[23] = WallStructureRef.Geometry.Ht / 3;
            }
        }

        /// <summary>
        /// Calc the lengths to top of the Level Pad
        /// </summary>
        /// <param name="tmpResults">An instance of a results</param>
        /// <param name="wallStructure">An instance of a wall structure</param>
        private void CalcExternalLengthsToTopOfLevelingPad(Results tmpResults, WallStructure wallStructure)
        {
            // The earth pressure is read from WallStructureRef, while the geometry comes from the
            // wallStructure parameter.
            EarthPressure earthPressure = Routines.Routines.GetEarthPressureExternal(
                WallStructureRef);

            // DesignHtExt is recomputed for every call here. All of the vertical arms for slots 9,
            // 10, 25 and 13 to 15 below depend on it.
            wallStructure.Geometry.DesignHtExt = Routines.Routines.GetBackHeight(wallStructure, Section.VertInterface); //< Ticket #208

            // An exact zero face angle means a vertical face, so each arm is the base width. Slot
            // 30 is not written in this branch.
            if (earthPressure.FFaceAngle == 0)
            {
                tmpResults.LenX[9] = wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.BottomFront.X;
                tmpResults.LenX[10] = wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.BottomFront.X;
                tmpResults.LenX[11] = wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.BottomFront.X;
                tmpResults.LenX[25] = wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.BottomFront.X;

            }
            else
              if (wallStructure.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                // For a concrete pad, the front pad width is added and a fraction of the
                // horizontal run from GradeTop.X to BottomBack.X is subtracted. For example,
                // BottomBack.X 1.2, GradeTop.X 0.9 and LpWidthFront 0.15 give 1.2 + 0.15 − 0.1 =
                // 1.25.
                tmpResults.LenX[9] = wallStructure.GeoPts.BottomBack.X + wallStructure.Geometry.LpWidthFront -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 3;
                tmpResults.LenX[10] = wallStructure.GeoPts.BottomBack.X + wallStructure.Geometry.LpWidthFront -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
                tmpResults.LenX[11] = wallStructure.GeoPts.BottomBack.X + wallStructure.Geometry.LpWidthFront -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
                tmpResults.LenX[30] = wallStructure.GeoPts.BottomBack.X + wallStructure.Geometry.LpWidthFront -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
                tmpResults.LenX[25] = wallStructure.GeoPts.BottomBack.X + wallStructure.Geometry.LpWidthFront -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
            }
            else
            {
                // Without a concrete pad, BottomFront.X takes the place of the pad width in the
                // same formula.
                tmpResults.LenX[9] = wallStructure.GeoPts.BottomBack.X + wallStructure.GeoPts.BottomFront.X -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 3;
                tmpResults.LenX[10] = wallStructure.GeoPts.BottomBack.X + wallStructure.GeoPts.BottomFront.X -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
                tmpResults.LenX[11] = wallStructure.GeoPts.BottomBack.X + wallStructure.GeoPts.BottomFront.X -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
                tmpResults.LenX[30] = wallStructure.GeoPts.BottomBack.X + wallStructure.GeoPts.BottomFront.X -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
                tmpResults.LenX[25] = wallStructure.GeoPts.BottomBack.X + wallStructure.GeoPts.BottomFront.X -
                  (wallStructure.GeoPts.BottomBack.X - wallStructure.GeoPts.GradeTop.X) / 2;
            }

            // Vertical arms are measured above BottomBack.Y: one third of the remaining height for
            // slot 9, half of it for slots 10 and 25.
            tmpResults.LenY[9] = (wallStructure.Geometry.DesignHtExt - WallStructureRef.GeoPts.BottomBack.Y) / 3;
            tmpResults.LenY[10] = (wallStructure.Geometry.DesignHtExt - WallStructureRef.GeoPts.BottomBack.Y) / 2;
            // Slots 11 and 30 use the wall height less each one's own embedment, instead of
            // DesignHtExt.
            tmpResults.LenY[11] = (WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.DeadLoadEmbedment - WallStructureRef.GeoPts.BottomBack.Y) / 2;
            tmpResults.LenY[30] = (WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.DeadLoad2Embedment - WallStructureRef.GeoPts.BottomBack.Y) / 2;
            tmpResults.LenY[25] = (wallStructure.Geometry.DesignHtExt - WallStructureRef.GeoPts.BottomBack.Y) / 2;

            // Slots 13 to 15 take half the grade-top elevation horizontally and 0.6 of the height
            // above the base vertically.
            tmpResults.LenX[13] = WallStructureRef.GeoPts.GradeTop.Y / 2f;
            tmpResults.LenY[13] =
               .6f * (wallStructure.Geometry.DesignHtExt - WallStructureRef.GeoPts.BottomBack.Y);

            tmpResults.LenX[14] = WallStructureRef.GeoPts.GradeTop.Y / 2f;
            tmpResults.LenY[14] =
               .6f * (wallStructure.Geometry.DesignHtExt - WallStructureRef.GeoPts.BottomBack.Y);

            tmpResults.LenX[15] = WallStructureRef.GeoPts.GradeTop.Y / 2f;
            tmpResults.LenY[15] =
                .6f * (wallStructure.Geometry.DesignHtExt - WallStructureRef.GeoPts.BottomBack.Y);

            // Slot 16 copies slot 10, so it must come after the branches that set LenX[10].
            tmpResults.LenX[16] =
               tmpResults.LenX[10];
            tmpResults.LenY[16] = .6f * (
               WallStructureRef.GeoPts.SlopeInt.Y -
               WallStructureRef.GeoPts.BottomBack.Y);

            tmpResults.LenX[17] =
                tmpResults.LenX[10] / 2;
            tmpResults.LenY[17] =
                WallStructureRef.GeoPts.SlopeInt.Y;

            // Slots 19, 20 and 22 mirror both arms of slot 10. For slot 22 this overwrites any
            // earlier value.
            tmpResults.LenX[19] =
               tmpResults.LenX[10];

            tmpResults.LenY[19] =
               tmpResults.LenY[10];

            tmpResults.LenX[20] =
               tmpResults.LenX[10];

            tmpResults.LenY[20] =
               tmpResults.LenY[10];

            tmpResults.LenX[22] =
               tmpResults.LenX[10];

            tmpResults.LenY[22] =
               tmpResults.LenY[10];
        }
        //<TICKET #4205
        /// <summary>
        /// Calc the length to base of concrete pad
        /// </summary>
        /// <param name="tmpResults">an instance of the results class</param>
        /// <param name="wallStructure">an instance of the wall structure class</param>
        private void CalcLengthsToBaseOfConcretePad(Results tmpResults, WallStructure wallStructure)
        {
            // DesignHtExt is refreshed before it is used as the full height in each vertical arm
            // below.
            wallStructure.Geometry.DesignHtExt = Routines.Routines.GetBackHeight(wallStructure, Section.VertInterface); //< Ticket #208

            // Slots 9, 10, 11 and 30 are written into ResultData_LvlPd, measured from the pad's
            // back corner plus the front pad width. For example, BottomBackLvlPd.X 1.5, GradeTop.X
            // 0.9 and LpWidthFront 0.15 give 1.5 − 0.2 + 0.15 = 1.45 for slot 9.
            wallStructure.ResultData_LvlPd.LenX[9] = wallStructure.GeoPts.BottomBackLvlPd.X - (wallStructure.GeoPts.BottomBackLvlPd.X - wallStructure.GeoPts.GradeTop.X) / 3 + wallStructure.Geometry.LpWidthFront;
            wallStructure.ResultData_LvlPd.LenY[9] = wallStructure.Geometry.DesignHtExt / 3;

            wallStructure.ResultData_LvlPd.LenX[10] = wallStructure.GeoPts.BottomBackLvlPd.X - (wallStructure.GeoPts.BottomBackLvlPd.X - wallStructure.GeoPts.GradeTop.X) / 2 + wallStructure.Geometry.LpWidthFront;
            wallStructure.ResultData_LvlPd.LenY[10] = wallStructure.Geometry.DesignHtExt / 2;

            wallStructure.ResultData_LvlPd.LenX[11] = wallStructure.GeoPts.BottomBackLvlPd.X - (wallStructure.GeoPts.BottomBackLvlPd.X - wallStructure.GeoPts.GradeTop.X) / 2 + wallStructure.Geometry.LpWidthFront;
            wallStructure.ResultData_LvlPd.LenY[11] = wallStructure.Geometry.DesignHtExt / 2;

            wallStructure.ResultData_LvlPd.LenX[30] = wallStructure.GeoPts.BottomBackLvlPd.X - (wallStructure.GeoPts.BottomBackLvlPd.X - wallStructure.GeoPts.GradeTop.X) / 2 + wallStructure.Geometry.LpWidthFront;
            wallStructure.ResultData_LvlPd.LenY[30] = wallStructure.Geometry.DesignHtExt / 2;

            // This method writes slot 10 only into ResultData_LvlPd, so tmpResults.LenX[10] is
            // whatever tmpResults held on entry. Every copy of LenX[10] below depends on that.
            tmpResults.LenX[13] = tmpResults.LenX[10];
            tmpResults.LenY[13] = .5 * wallStructure.Geometry.DesignHtExt;

            tmpResults.LenX[14] = tmpResults.LenX[10];
            tmpResults.LenY[14] =
               .5 * wallStructure.Geometry.DesignHtExt;

            tmpResults.LenX[15] = tmpResults.LenX[10];
            tmpResults.LenY[15] =
                .5 * wallStructure.Geometry.DesignHtExt;

            tmpResults.LenX[16] =
               tmpResults.LenX[10];
            // The height here is half the slope intersection elevation itself, not measured from a
            // base point.
            tmpResults.LenY[16] = .5f * wallStructure.GeoPts.SlopeInt.Y;

            tmpResults.LenX[17] =
                tmpResults.LenX[10] / 2;
            tmpResults.LenY[17] =
                wallStructure.GeoPts.SlopeInt.Y + wallStructure.Geometry.LpThickness; //Ticket #4299 +wallStructure.Geometry.LpThickness so that force will start from the top of the level pad

            tmpResults.LenX[19] =
               tmpResults.LenX[10];

            // Slots 19, 20 and 22 copy slot 10 of tmpResults, not the pad values computed above.
            tmpResults.LenY[19] =
               tmpResults.LenY[10];

            tmpResults.LenX[20] =
               tmpResults.LenX[10];

            tmpResults.LenY[20] =
               tmpResults.LenY[10];

            tmpResults.LenX[22] =
               tmpResults.LenX[10];

            tmpResults.LenY[22] =
               tmpResults.LenY[10];

            // Slot 25 uses the pad formula but goes into tmpResults rather than ResultData_LvlPd.
            tmpResults.LenX[25] = wallStructure.GeoPts.BottomBackLvlPd.X - (wallStructure.GeoPts.BottomBackLvlPd.X - wallStructure.GeoPts.GradeTop.X) / 2 + wallStructure.Geometry.LpWidthFront;
            tmpResults.LenY[25] = wallStructure.Geometry.DesignHtExt / 2;
        }
        //#4205
    }
}
