/*
 * Computes one trial failure wedge behind the wall for a given plane angle and writes the
 * resulting earth thrust, surcharge thrusts and optional seismic thrust into the shared
 * EarthPressure object. The constructor does all the work in a fixed order. It picks the back-face
 * angle and wedge height for the gravity, MSE external or internal case, finds where the plane
 * meets the ground, and derives break angles and positions at the slope toe, the crest and the
 * dead-load strip edges. It then sums triangular pieces into the wedge area, turns dry and
 * submerged area into weight, and clips each surcharge strip to the part lying inside the wedge.
 * CalcP solves the force balance, so each new wedge overwrites the previous wedge's values in Ep.
 * When printing is enabled, a detail row is appended to the newest global trial-wedge record.
 */
using CydaZo.Routines;

namespace CydaZo
{
    using System;
    using System.Drawing;
    using static CydaZo.Routines.Routines;

    /// <summary>
    /// TrialWedge class
    /// </summary>
    public class TrialWedge
    {
        /// <summary>
        /// Wall model that supplies geometry points, soil, seismic and reinforcing data; it is
        /// taken from Ep.WallStructure rather than passed in separately.
        /// </summary>
        private readonly WallStructure wallStructureRef;
        /// <summary>
        /// Section whose VertInterface flag switches break points, back height and dead-load
        /// offsets between the heel (BottomBack) and grade-top references.
        /// </summary>
        private readonly Section sectionLocal;
        /// <summary>
        /// Selects the gravity formulas for external wedges in the constructor and the load
        /// methods; CalcArea, CalcAreaTop and CalcLength test the global GlobalVar.Gravity flag
        /// instead.
        /// </summary>
        public bool Gravity;
        /// <summary>
        /// Angle of the wall back from horizontal in radians: PI/2 plus the face angle, so PI/2 is
        /// a vertical back.
        /// </summary>
        private readonly double fAlpha;
        /// <summary>
        /// Backfill slope in radians; an exact 0.0 selects the flat-backfill branches of the
        /// break-point and break-angle methods.
        /// </summary>
        private readonly double slopeAngle;
        /// <summary>
        /// Trial failure-plane angle from horizontal in radians. A larger value is a steeper plane
        /// that meets the ground nearer the wall.
        /// </summary>
        private readonly double rho;
        /// <summary>
        /// Vertical height of the wedge; when it is not positive, CalcP sets every thrust to 0.
        /// </summary>
        private readonly double yDistance;
        /// <summary>
        /// Cross-section area of the wedge from CalcArea; CalcP uses weight / area as the effective
        /// unit weight.
        /// </summary>
        private readonly double area;
        private readonly double weight;
        /// <summary>
        /// Each surcharge field holds load intensity times the horizontal length of that strip
        /// inside the wedge, not a pressure; CalcP divides it by the top length to get an average
        /// intensity.
        /// </summary>
        private readonly double liveLoad;
        private readonly double liveLoad2;
        private readonly double deadLoad;
        private readonly double deadLoad2;
        private readonly double uniformExternal;
        /// <summary>
        /// Top length from CalcLength. The value -100 marks a missing intercept; it makes CalcP
        /// zero the surcharge thrusts and skip printing.
        /// </summary>
        private double length;
        /// <summary>
        /// Angles from horizontal of the rays from the wedge base to the slope toe (0) and to the
        /// slope crest (1); CalcArea compares rho with them to pick the area case.
        /// </summary>
        private double breakAngle0;
        private double breakAngle1;
        /// <summary>
        /// Angles of the rays to the near (…0) and far (…1) edges of the first and second dead-load
        /// strips; CalcDeadLoad and CalcDeadLoad2 compare rho with them.
        /// </summary>
        private readonly double breakAngleDeadLoad0;
        private readonly double breakAngleDeadLoad1;
        private readonly double breakAngleDeadLoad20;
        private readonly double breakAngleDeadLoad21;
        /// <summary>
        /// Horizontal positions of the toe and crest, set by CalcArea. The surcharge-length methods
        /// clip strips against them, so CalcArea must run before any load method.
        /// </summary>
        private double breakPt0;
        private double breakPt1;

        /// <summary>
        /// Wedge number copied into each print row.
        /// </summary>
        private int n;
        /// <summary>
        /// Intercept of the failure plane with the ground surface. Only the point for this wedge's
        /// zone is computed; the other stays at (0, 0).
        /// </summary>
        private PointF FPLinesExtLocal;
        private PointF FPLinesIntLocal;

        /// <summary>
        /// Shared earth-pressure object. It supplies unit weights, phi, delta and cohesion, and
        /// receives every result CalcP computes.
        /// </summary>
        private EarthPressure Ep { get; set; }

        /// <summary>
        /// True for an internal-zone wedge. It is set once as the negation of the constructor's
        /// external flag and picks the internal intercept, phi, delta and print lists.
        /// </summary>
        private bool FZoneInternalLocal { get; set; }

        public PointF Origin { get; }

        public double PaeEnd1 { get; }

        /// <summary>
        /// Builds an empty wedge: no calculation runs and Ep stays null.
        /// </summary>
        public TrialWedge()
        {
        }

        /// <summary>
        /// Runs the whole wedge calculation. The order matters: SetFailurePlane fills the intercept
        /// that the load methods read, CalcArea sets breakPt0 and breakPt1 that the load methods
        /// clip against, and CalcP needs weight, area and every load total.
        /// </summary>
        public TrialWedge(EarthPressure earthPressure, Section section, PointF origin, double angle, int header,
            bool external, bool gravity)
        {
            Ep = earthPressure;
            sectionLocal = section;
            // Every geometry, soil and seismic lookup below goes through this reference.
            wallStructureRef = Ep.WallStructure;

            FZoneInternalLocal = !external;
            Origin = origin;
            Gravity = gravity;
            // External wedges take the face angle from ExternalEP, and internal wedges take it
            // from InternalEP.
            if (external)
            {
                slopeAngle = Ep.WallStructure.Geometry.SlopeAngle;

                if (gravity)
                {
                    fAlpha = (Math.PI / 2) + wallStructureRef.ExternalEP.FFaceAngle;
                }
                else
                {
                    // Under the AASHTO method, a batter flatter than 10 degrees is treated as a
                    // vertical back (PI/2), which removes the face angle from every later formula.
                    if (IsAASHTOMethod(section) && wallStructureRef.Geometry.Batter < Util.Radians(10))
                    {
                        fAlpha = (Math.PI / 2);
                    }
                    else
                    {
                        fAlpha = (Math.PI / 2) + wallStructureRef.ExternalEP.FFaceAngle;
                    }
                }
            }
            else
            {
                fAlpha = (Math.PI / 2) + wallStructureRef.InternalEP.FFaceAngle;
                slopeAngle = wallStructureRef.Geometry.SlopeAngle;
            }

            n = header;
            rho = angle;

            // The wedge height depends on the case: back height or design height for gravity
            // walls, and a height above the reinforcement end for MSE external wedges.
            if (external)
            {
                if (gravity)
                {
                    // With a leveling-pad calculation the height comes from GetBackHeight for this
                    // section's interface; otherwise the design height is used.
                    if (GetCalcLevelingPad(wallStructureRef))
                        yDistance = GetBackHeight(wallStructureRef,
                            section.VertInterface);
                    else if (wallStructureRef.TopDesignCheck)
                        yDistance = wallStructureRef.Geometry.DesignHt;
                    else yDistance = wallStructureRef.Geometry.DesignHt;
                }
                else
                {
                    // Vertical distance from the bottom end of the reinforcement up to
                    // CalcSlopeInt; for example, 14.0 − 0.5 gives 13.5.
                    yDistance = wallStructureRef.GeoPts.CalcSlopeInt.Y -
                                wallStructureRef.GeoPts.CalcReinEndBottom.Y;
                }
            }
            else
            {
                // Internal wedges use the full design height.
                yDistance = wallStructureRef.Geometry.DesignHt;
            }

            // Must come before any load calculation, because the surcharge and length methods read
            // FPLinesExtLocal or FPLinesIntLocal.
            SetFailurePlane(rho, external);
            if (external)
            {
                // Gravity external wedges use the heel-based overloads without arguments; MSE
                // external and internal wedges use the overloads that take the flag and work from
                // the reinforcement end.
                if (Gravity)
                {
                    breakAngle0 = CalcBreakAngle0();
                    breakAngle1 = CalcBreakAngle1();
                    breakAngleDeadLoad0 = CalcBreakAngleDeadLoad0();
                    breakAngleDeadLoad1 = CalcBreakAngleDeadLoad1();
                    breakAngleDeadLoad20 = CalcBreakAngleDeadLoad20();
                    breakAngleDeadLoad21 = CalcBreakAngleDeadLoad21();
                }
                else
                {
                    breakAngle0 = CalcBreakAngle0(external);
                    breakAngle1 = CalcBreakAngle1(external);
                    breakAngleDeadLoad0 = CalcBreakAngleDeadLoad0(external);
                    breakAngleDeadLoad1 = CalcBreakAngleDeadLoad1(external);
                    breakAngleDeadLoad20 = CalcBreakAngleDeadLoad20(external);
                    breakAngleDeadLoad21 = CalcBreakAngleDeadLoad21(external);
                }
            }
            else
            {
                breakAngle0 = CalcBreakAngle0(external);
                breakAngle1 = CalcBreakAngle1(external);
                breakAngleDeadLoad0 = CalcBreakAngleDeadLoad0(external);
                breakAngleDeadLoad1 = CalcBreakAngleDeadLoad1(external);
                breakAngleDeadLoad20 = CalcBreakAngleDeadLoad20(external);
                breakAngleDeadLoad21 = CalcBreakAngleDeadLoad21(external);
            }

            // Keeps the crest ray no steeper than the toe ray, so rho falls into exactly one of
            // the three area cases. CalcArea then recomputes breakAngle0 and breakAngle1 itself.
            if (breakAngle1 > breakAngle0)
            {
                breakAngle1 = breakAngle0;
            }

            area = CalcArea(external);
            // Area of the wedge lying below the water level, computed by a shared routine for the
            // same plane angle and interface.
            double CalcAreaOfWater = CydaZo.Routines.Routines.CalcAreaOfWater(wallStructureRef, rho,
                sectionLocal.VertInterface);

            // Compares at four decimals so rounding noise cannot push the water share past the
            // total. A larger water area is capped at the wedge area, leaving no dry part.
            if (Math.Round(CalcAreaOfWater, 4) > (Math.Round(area, 4)))
            {
                CalcAreaOfWater = area;
            }

            // Dry part at FGamma plus submerged part at FGammaSub. For example, area 10, water
            // area 4, FGamma 120 and FGammaSub 57.6 give 6·120 + 4·57.6 = 950.4.
            weight = ((area - CalcAreaOfWater) * Ep.FGamma) + (CalcAreaOfWater * Ep.FGammaSub);

            // Strips flagged for Boussinesq treatment are skipped here. liveLoad stays 0, so CalcP
            // adds no wedge-based thrust for them.
            if (!wallStructureRef.Geometry.LiveLoadBoussinesq)
            {
                if (wallStructureRef.Geometry.LiveLoad > 0.0)
                {
                    liveLoad = CalcLiveLoad(external);
                }
            }

            if (!wallStructureRef.Geometry.LiveLoad2Boussinesq)
            {
                if (wallStructureRef.Geometry.LiveLoad2 > 0.0)
                {
                    liveLoad2 = CalcLiveLoad2(external);
                }
            }

            // A dead load of zero or less leaves deadLoad at 0 without calling CalcDeadLoad.
            if (wallStructureRef.Geometry.DeadLoad > 0.0)
            {
                deadLoad = CalcDeadLoad(external);
            }

            if (wallStructureRef.Geometry.DeadLoad2 > 0.0)
            {
                deadLoad2 = CalcDeadLoad2(external);
            }

            // Uses the breakPt0 and breakPt1 fields that CalcArea has just set.
            if (wallStructureRef.Geometry.UniformLoad > 0.0)
            {
                uniformExternal = CalcUniformLoad(external, breakPt0, breakPt1);
            }

            // Last step: converts weight and the load totals into thrusts on Ep.
            CalcP();
        }

        /// <summary>
        /// Finds the intercept of the trial plane with the ground through Ep.FindSlopeIntercept;
        /// the final true argument selects the internal geometry.
        /// </summary>
        private void SetFailurePlane(double rho, bool external)
        {
            // A zero angle, or one of 88 degrees or more, gets no intercept. Both points become
            // (0, 0), which CalcLength turns into -100 or a zero length.
            if ((rho == 0) || !(rho < Util.Radians(88)))
            {
                FPLinesIntLocal = new PointF(0, 0);
                FPLinesExtLocal = new PointF(0, 0);
            }
            else if (external)
            {
                FPLinesExtLocal = Ep.FindSlopeIntercept(wallStructureRef, rho, false);
            }
            else
            {
                FPLinesIntLocal = Ep.FindSlopeIntercept(wallStructureRef, rho, true);
            }
        }

        /// <summary>
        /// Toe position for gravity and internal wedges: the larger of SlopeToe.X and a reference
        /// edge. The reference is the heel for a vertical interface and GradeTop.X otherwise. For
        /// example, toe 3 and heel 5 give 5.
        /// </summary>
        private double CalcBreakPt0()
        {
            double breakPt0 = 0;
            if (sectionLocal.VertInterface)
            {
                breakPt0 = wallStructureRef.GeoPts.SlopeToe.X <= wallStructureRef.GeoPts.BottomBack.X
                    ? wallStructureRef.GeoPts.BottomBack.X
                    : wallStructureRef.GeoPts.SlopeToe.X;
            }
            else
            {
                breakPt0 = wallStructureRef.GeoPts.SlopeToe.X <= wallStructureRef.GeoPts.GradeTop.X
                    ? wallStructureRef.GeoPts.GradeTop.X
                    : wallStructureRef.GeoPts.SlopeToe.X;
            }

            return breakPt0;
        }

        /// <summary>
        /// Toe position for MSE external wedges. Flat backfill returns the reinforcement bottom
        /// end. A toe beyond that end returns the gap SlopeToe.X − ReinEndBottom.X (for example, 18
        /// − 12 = 6); otherwise the result is the reinforcement end itself.
        /// </summary>
        private double CalcBreakPt0(bool mse)
        {
            if (slopeAngle == 0.0) //  slope_angle = 0
            {
                return wallStructureRef.GeoPts.ReinEndBottom.X;
            }

            if (wallStructureRef.GeoPts.SlopeToe.X > wallStructureRef.GeoPts.ReinEndBottom.X)
            {
                return wallStructureRef.GeoPts.SlopeToe.X - wallStructureRef.GeoPts.ReinEndBottom.X;
            }

            return wallStructureRef.GeoPts.ReinEndBottom.X;
        }

        /// <summary>
        /// Crest position for gravity and internal wedges: SlopeOff.X on flat backfill, and on a
        /// slope the larger of SlopeOff.X and the heel.
        /// </summary>
        private double CalcBreakPt1()
        {
            double breakPt1 = 0;
            if (slopeAngle == 0.0)
            {
                breakPt1 = wallStructureRef.GeoPts.SlopeOff.X;
            }
            else
            {
                if (wallStructureRef.GeoPts.SlopeOff.X >= wallStructureRef.GeoPts.BottomBack.X)
                {
                    breakPt1 = wallStructureRef.GeoPts.SlopeOff.X;
                }
                else
                {
                    return wallStructureRef.GeoPts.BottomBack.X;
                }
            }

            return breakPt1;
        }

        /// <summary>
        /// Crest position for MSE external wedges: on flat backfill the larger of SlopeToe.X and
        /// GradeTop.X, and on a slope SlopeOff.X.
        /// </summary>
        private double CalcBreakPt1(bool mse)
        {
            double distOff = wallStructureRef.GeoPts.ReinEndBottom.X +
                             (yDistance * Math.Tan(wallStructureRef.Geometry.Batter));

            if (slopeAngle == 0.0)
            {
                return wallStructureRef.GeoPts.SlopeToe.X <= wallStructureRef.GeoPts.GradeTop.X
                    ? wallStructureRef.GeoPts.GradeTop.X
                    : wallStructureRef.GeoPts.SlopeToe.X;
            }

            return wallStructureRef.GeoPts.SlopeOff.X >= distOff
                ? wallStructureRef.GeoPts.SlopeOff.X
                : wallStructureRef.GeoPts.SlopeOff.X;
        }

        /// <summary>
        /// Angle of the ray from the heel (BottomBack) to the slope toe. Flat backfill gives 0, so
        /// any positive rho lands in CalcArea's offset-only case.
        /// </summary>
        private double CalcBreakAngle0()
        {
            double bang = 0;
            if (slopeAngle == 0.0)
            {
                bang = 0;
            }
            else if (wallStructureRef.GeoPts.SlopeToe.X <= wallStructureRef.GeoPts.GradeTop.X)
            { 
                // A toe at or inside GradeTop gives PI − fAlpha, the exact angle at which
                // CalcAreaOffset returns 0, so no offset triangle is added.
                bang = ((Math.PI / 2)*2) - fAlpha;
            }
            else if (wallStructureRef.GeoPts.SlopeToe.X >= wallStructureRef.GeoPts.BottomBack.X)
            {
                // A toe beyond the heel gives an acute angle. For example, heel (5, 0) and toe (8,
                // 6) give atan(6/3) ≈ 63.4°.
                bang = Math.Atan(
                    (wallStructureRef.GeoPts.SlopeToe.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                    (wallStructureRef.GeoPts.SlopeToe.X - wallStructureRef.GeoPts.BottomBack.X));
            }
            else
            {
                // A toe between grade top and heel gives an obtuse angle. For example, heel (5, 0)
                // and toe (4, 6) give 180° − atan(6/1) ≈ 99.5°.
                bang = ((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.SlopeToe.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                                (wallStructureRef.GeoPts.BottomBack.X -
                                                 wallStructureRef.GeoPts.SlopeToe.X));
            }


            return bang;
        }

        /// <summary>
        /// Toe-ray angle for MSE external and internal wedges, measured from the reinforcement
        /// bottom end CalcReinEndBottom. It stays PI/2 when the toe is not beyond that end.
        /// </summary>
        private double CalcBreakAngle0(bool external)
        {
            double result = (Math.PI / 2); // If no slope, PI/2 is the break angle.
            if (slopeAngle == 0.0)
            {
                result = (Math.PI / 2);
            }
            else
            {
                if (wallStructureRef.GeoPts.SlopeToe.X > wallStructureRef.GeoPts.CalcReinEndBottom.X)
                {
                    // When the heel elevation is below 0.1, the toe height is used directly as the
                    // rise; otherwise the rise is measured from the reinforcement end's elevation.
                    if (wallStructureRef.GeoPts.BottomBack.Y < .1)
                    {
                        if (wallStructureRef.GeoPts.SlopeToe.X >= wallStructureRef.GeoPts.CalcReinEndBottom.X)
                            result = Math.Atan(wallStructureRef.GeoPts.SlopeToe.Y /
                                               (wallStructureRef.GeoPts.SlopeToe.X -
                                                wallStructureRef.GeoPts.CalcReinEndBottom.X));
                        else
                        {
                            result = (Math.PI / 2);
                        }
                    }
                    else
                    {
                        if (wallStructureRef.GeoPts.SlopeToe.X >= wallStructureRef.GeoPts.CalcReinEndBottom.X)
                            result = Math.Atan((wallStructureRef.GeoPts.SlopeToe.Y -
                                                wallStructureRef.GeoPts.CalcReinEndBottom.Y) /
                                               (wallStructureRef.GeoPts.SlopeToe.X -
                                                wallStructureRef.GeoPts.CalcReinEndBottom.X));
                        else
                        {
                            result = (Math.PI / 2);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Crest-ray angle from the heel, built like CalcBreakAngle0. It is acute when the crest
        /// lies beyond the heel and 180° minus the acute angle otherwise. For example, heel (5, 0)
        /// and crest (15, 8) give atan(8/10) ≈ 38.7°.
        /// </summary>
        private double CalcBreakAngle1()
        {
            double bang = 0;

            // If no slope, break angle should be 0.0.
            if (slopeAngle == 0.0)
            {
                return 0;
            }

            if (wallStructureRef.GeoPts.SlopeOff.X >= wallStructureRef.GeoPts.BottomBack.X)
            {
                bang = Math.Atan((wallStructureRef.GeoPts.SlopeOff.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                 (wallStructureRef.GeoPts.SlopeOff.X - wallStructureRef.GeoPts.BottomBack.X));
            }
            else
            {
                bang = ((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.SlopeOff.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                                (wallStructureRef.GeoPts.BottomBack.X -
                                                 wallStructureRef.GeoPts.SlopeOff.X));
            }

            return bang;
        }

        /// <summary>
        /// Crest-ray angle from the reinforcement end, which defaults to PI/2.
        /// </summary>
        private double CalcBreakAngle1(bool external)
        {
            double bang = (Math.PI / 2);
            // External: measured from CalcReinEndBottom when the crest lies beyond it, otherwise
            // PI/2.
            if (external)
                if (wallStructureRef.GeoPts.SlopeOff.X >= wallStructureRef.GeoPts.CalcReinEndBottom.X)
                {
                    bang = Math.Atan((wallStructureRef.GeoPts.SlopeOff.Y -
                                      wallStructureRef.GeoPts.CalcReinEndBottom.Y) /
                                     (wallStructureRef.GeoPts.SlopeOff.X - wallStructureRef.GeoPts.CalcReinEndBottom.X));
                }
                else
                {
                    bang = (Math.PI / 2);
                }
            else
            {
                // Internal: rise above the reinforcement end over the full SlopeOff.X run,
                // measured from x = 0.
                bang = Math.Atan((wallStructureRef.GeoPts.SlopeOff.Y - wallStructureRef.GeoPts.CalcReinEndBottom.Y) /
                                 wallStructureRef.GeoPts.SlopeOff.X);
            }

            return bang;
        }


        /// <summary>
        /// Ray from the heel to the near edge (DLOffset) of the first dead-load strip.
        /// </summary>
        private double CalcBreakAngleDeadLoad0()
        {
            double bang = 0;
            // A strip not above the heel returns 0, so any positive rho makes CalcDeadLoad return
            // 0 at once.
            if (wallStructureRef.GeoPts.DLOffset.Y <= wallStructureRef.GeoPts.BottomBack.Y)
            {
                return 0;
            }

            // A heel at or below elevation 0 uses DLOffset.Y as the rise; otherwise the heel
            // elevation is subtracted. The angle is obtuse when the edge lies on the wall side of
            // the heel.
            if (wallStructureRef.GeoPts.BottomBack.Y <= 0.0)
            {
                bang = (wallStructureRef.GeoPts.DLOffset.X >= wallStructureRef.GeoPts.BottomBack.X)
                    ? Math.Atan((wallStructureRef.GeoPts.DLOffset.Y) /
                                (wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.BottomBack.X))
                    : (((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DLOffset.Y) /
                                                (wallStructureRef.GeoPts.BottomBack.X - wallStructureRef.GeoPts.DLOffset.X)));
            }
            else
            {
                if (wallStructureRef.GeoPts.BottomBack.X > wallStructureRef.GeoPts.DLOffset.X)
                {
                    bang = (((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DLOffset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                                     (wallStructureRef.GeoPts.BottomBack.X -
                                                      wallStructureRef.GeoPts.DLOffset.X)));
                }
                else
                {
                    bang = Math.Atan((wallStructureRef.GeoPts.DLOffset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                     (wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.BottomBack.X));
                }
            }


            return bang;
        }

        /// <summary>
        /// Near-edge ray of the first strip for MSE external and internal wedges, with PI/2 when
        /// neither condition holds.
        /// </summary>
        private double CalcBreakAngleDeadLoad0(bool external)
        {
            double result = (Math.PI / 2);

            if (external)
            {
                // External: applies when the edge lies beyond ReinEndBottom.X; the run starts at
                // CalcReinEndBottom.X and the rise is DLOffset.Y from elevation 0.
                if (wallStructureRef.GeoPts.DLOffset.X > wallStructureRef.GeoPts.ReinEndBottom.X)
                {
                    result =
                        Math.Atan(wallStructureRef.GeoPts.DLOffset.Y /
                                  (wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.CalcReinEndBottom.X));
                }
            }
            else
            {
                // Internal: applies when the edge lies within the reinforcement; the ray starts at
                // x = 0.
                if (wallStructureRef.GeoPts.DLOffset.X <= wallStructureRef.GeoPts.ReinEndBottom.X)
                {
                    result = Math.Atan((wallStructureRef.GeoPts.DLOffset.Y) / wallStructureRef.GeoPts.DLOffset.X);
                }
            }

            return result;
        }

        /// <summary>
        /// Same construction as CalcBreakAngleDeadLoad0 for the near edge DL2Offset of the second
        /// strip, except that a strip not above the heel returns PI/2 rather than 0.
        /// </summary>
        private double CalcBreakAngleDeadLoad20()
        {
            double bang = (Math.PI / 2);
            if (wallStructureRef.GeoPts.DL2Offset.Y <= wallStructureRef.GeoPts.BottomBack.Y)
            {
                return (Math.PI / 2);
            }

            if (wallStructureRef.GeoPts.BottomBack.Y <= 0.0)
            {
                bang = (wallStructureRef.GeoPts.DL2Offset.X >= wallStructureRef.GeoPts.BottomBack.X)
                    ? Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) /
                                (wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.BottomBack.X))
                    : (((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) /
                                                (wallStructureRef.GeoPts.BottomBack.X - wallStructureRef.GeoPts.DL2Offset.X)));
            }
            else
            {
                if (wallStructureRef.GeoPts.BottomBack.X > wallStructureRef.GeoPts.DL2Offset.X)
                {
                    bang = (((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                                     (wallStructureRef.GeoPts.BottomBack.X -
                                                      wallStructureRef.GeoPts.DL2Offset.X)));
                }
                else
                {
                    bang = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                     (wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.BottomBack.X));
                }
            }


            return bang;
        }

        /// <summary>
        /// Near-edge ray of the second strip for MSE external and internal wedges.
        /// </summary>
        private double CalcBreakAngleDeadLoad20(bool external)
        {
            double result = (Math.PI / 2);

            if (external)
            {
                // External: 0 when the strip is not above the reinforcement bottom end; otherwise
                // rise DL2Offset.Y over the run from CalcReinEndBottom.X.
                if (wallStructureRef.GeoPts.DL2Offset.Y <= wallStructureRef.GeoPts.ReinEndBottom.Y)
                {
                    result = 0;
                }
                else if (wallStructureRef.GeoPts.DL2Offset.X <= wallStructureRef.GeoPts.ReinEndBottom.X)
                {
                    result = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) /
                                       (wallStructureRef.GeoPts.DL2Offset.X -
                                        wallStructureRef.GeoPts.CalcReinEndBottom.X));
                }
                else if (wallStructureRef.GeoPts.DL2Offset.X > wallStructureRef.GeoPts.ReinEndBottom.X)
                {
                    result = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) /
                                       (wallStructureRef.GeoPts.DL2Offset.X -
                                        wallStructureRef.GeoPts.CalcReinEndBottom.X));
                }
                else
                {
                    result = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) / wallStructureRef.GeoPts.DL2Offset.X -
                                       wallStructureRef.GeoPts.CalcReinEndBottom.X);
                }
            }
            else
            {
                // Internal: ray from x = 0 to the near edge.
                result = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) / (wallStructureRef.GeoPts.DL2Offset.X));
            }

            return result;
        }

        /// <summary>
        /// Ray from the heel to the far edge (DLWidth) of the first strip, at the strip's elevation
        /// DLOffset.Y. It uses the same rise rule and obtuse case as the near-edge angle, but has
        /// no early exit for a strip below the heel.
        /// </summary>
        private double CalcBreakAngleDeadLoad1()
        {
            double bang = 0;
            if (wallStructureRef.GeoPts.BottomBack.Y <= 0.0)
            {
                if (wallStructureRef.GeoPts.DLWidth.X >= wallStructureRef.GeoPts.BottomBack.X)
                    bang = Math.Atan((wallStructureRef.GeoPts.DLOffset.Y) /
                                     (wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.BottomBack.X));
                else
                {
                    bang = ((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DLOffset.Y) /
                                                    (wallStructureRef.GeoPts.BottomBack.X -
                                                     wallStructureRef.GeoPts.DLWidth.X));
                } // If
            }
            else
            {
                if (wallStructureRef.GeoPts.DLWidth.X >= wallStructureRef.GeoPts.BottomBack.X)
                    bang = Math.Atan((wallStructureRef.GeoPts.DLOffset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                     (wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.BottomBack.X));
                else
                {
                    bang = ((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DLOffset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                                    (wallStructureRef.GeoPts.BottomBack.X -
                                                     wallStructureRef.GeoPts.DLWidth.X));
                } // If
            }


            return bang;
        }

        /// <summary>
        /// Far-edge ray of the first strip for MSE external and internal wedges, with PI/2 when no
        /// case applies.
        /// </summary>
        private double CalcBreakAngleDeadLoad1(bool external)
        {
            double result = (Math.PI / 2);

            if (external)
            {
                // External: computed only when DLWidth.X lies beyond CalcReinEndBottom.X. The run
                // starts there when that point is at or below elevation 0, and at ReinEndBottom.X
                // otherwise; the rise is always taken above ReinEndBottom.Y.
                if (wallStructureRef.GeoPts.CalcReinEndBottom.Y <= 0.0)
                {
                    if (wallStructureRef.GeoPts.DLWidth.X > wallStructureRef.GeoPts.CalcReinEndBottom.X)
                    {
                        result = Math.Atan((wallStructureRef.GeoPts.DLOffset.Y -
                                            wallStructureRef.GeoPts.ReinEndBottom.Y) /
                                           (wallStructureRef.GeoPts.DLWidth.X -
                                            wallStructureRef.GeoPts.CalcReinEndBottom.X));
                    }
                }
                else
                {
                    if (wallStructureRef.GeoPts.DLWidth.X > wallStructureRef.GeoPts.CalcReinEndBottom.X)
                    {
                        result = Math.Atan((wallStructureRef.GeoPts.DLOffset.Y -
                                            wallStructureRef.GeoPts.ReinEndBottom.Y) /
                                           (wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.ReinEndBottom.X));
                    }
                }
            }
            else
            {
                // Internal: rise above ReinEndBottom over the DLWidth.X run from x = 0.
                result = Math.Atan((wallStructureRef.GeoPts.DLOffset.Y - wallStructureRef.GeoPts.ReinEndBottom.Y) /
                                   (wallStructureRef.GeoPts.DLWidth.X));
            }

            return result;
        }


        /// <summary>
        /// Same construction as CalcBreakAngleDeadLoad1 for the far edge DL2Width of the second
        /// strip, at elevation DL2Offset.Y.
        /// </summary>
        private double CalcBreakAngleDeadLoad21()
        {
            double bang = 0;
            if (wallStructureRef.GeoPts.BottomBack.Y <= 0.0)
            {
                if (wallStructureRef.GeoPts.DL2Width.X >= wallStructureRef.GeoPts.BottomBack.X)
                    bang = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) /
                                     (wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.BottomBack.X));
                else
                {
                    bang = ((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y) /
                                                    (wallStructureRef.GeoPts.BottomBack.X -
                                                     wallStructureRef.GeoPts.DL2Width.X));
                } // If
            }
            else
            {
                if (wallStructureRef.GeoPts.DL2Width.X >= wallStructureRef.GeoPts.BottomBack.X)
                    bang = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                     (wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.BottomBack.X));
                else
                {
                    bang = ((Math.PI / 2)*2) - Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y - wallStructureRef.GeoPts.BottomBack.Y) /
                                                    (wallStructureRef.GeoPts.BottomBack.X -
                                                     wallStructureRef.GeoPts.DL2Width.X));
                } // If
            }


            return bang;
        }


        /// <summary>
        /// Same construction as CalcBreakAngleDeadLoad1(bool) for the second strip.
        /// </summary>
        private double CalcBreakAngleDeadLoad21(bool external)
        {
            double result = (Math.PI / 2);

            if (external)
            {
                if (wallStructureRef.GeoPts.CalcReinEndBottom.Y <= 0.0)
                {
                    if (wallStructureRef.GeoPts.DL2Width.X > wallStructureRef.GeoPts.CalcReinEndBottom.X)
                    {
                        result = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y -
                                            wallStructureRef.GeoPts.ReinEndBottom.Y) /
                                           (wallStructureRef.GeoPts.DL2Width.X -
                                            wallStructureRef.GeoPts.CalcReinEndBottom.X));
                    }
                }
                else
                {
                    if (wallStructureRef.GeoPts.DL2Width.X > wallStructureRef.GeoPts.CalcReinEndBottom.X)
                    {
                        result = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y -
                                            wallStructureRef.GeoPts.ReinEndBottom.Y) /
                                           (wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.ReinEndBottom.X));
                    }
                }
            }
            else
            {
                result = Math.Atan((wallStructureRef.GeoPts.DL2Offset.Y - wallStructureRef.GeoPts.ReinEndBottom.Y) /
                                   (wallStructureRef.GeoPts.DL2Width.X));
            }


            return result;
        }

        /// <summary>
        /// Area of the triangle between the wall back, the level ground at its top and a ray at
        /// angle rho, solved by the law of sines. For example, a vertical back with yDistance 10
        /// and rho 45° gives l = 10, X2 ≈ 14.14, X1 ≈ 7.07 and area 50, matching 0.5·10·(10/tan
        /// 45°).
        /// </summary>
        private double CalcAreaOffset(double breakPoint0, double rho)
        {
            // A toe ray at or past PI − fAlpha means the toe sits on the wall side, so there is no
            // level strip and no offset triangle.
            if (((Math.PI / 2) * 2 - fAlpha) <= breakPoint0)
            {
                return 0;
            }

            // The angles Y1, Y2 and Y3 sum to PI; l is the length of the back, yDistance /
            // cos(face angle).
            double Y1 = (Math.PI / 2) - rho - (fAlpha - (Math.PI / 2));
            double Y2 = rho; //External_Top
            double Y3 = (Math.PI / 2) + (fAlpha - (Math.PI / 2));
            double l = yDistance / Math.Cos(fAlpha - (Math.PI / 2));
            double X2 = (l * Math.Sin(Y3)) / Math.Sin(Y2);
            double X1 = l * Math.Sin(Y1);

            double areaOffset = (0.5 * X2 * X1);

            // A negative product, for example when rho is steep enough that Y1 < 0, is clamped to
            // 0.
            return (areaOffset < 0 ? 0 : areaOffset);
        }


        /// <summary>
        /// Area between the toe ray at angle breakPt0 and a flatter ray at rho, closed by the slope
        /// surface; both arguments are angles here. For example, toe ray 90°, rho 60°, slope 20°
        /// and yDistance 10 give Y1 30°, Y2 40°, Y3 110°, X2 ≈ 14.62, X1 = 5 and area ≈ 36.6.
        /// </summary>
        private double CalcAreaSlope(double breakPt0, double rho)
        {
            double Y1 = breakPt0 - rho;
            double Y2 = rho - slopeAngle;
            double Y3 = (Math.PI / 2) + ((Math.PI / 2) - breakPt0) + slopeAngle;
            // Length of the toe ray, equal to yDistance / sin(breakPt0); Y1 + Y2 + Y3 always
            // equals PI.
            double l = yDistance / Math.Cos((Math.PI / 2) - breakPt0);

            double X2 = (l * Math.Sin(Y3)) / Math.Sin(Y2);
            double X1 = l * Math.Sin(Y1);

            double areaSlope = (0.5 * X2 * X1);

            // When rho is flatter than the slope, sin(Y2) is negative; the resulting negative area
            // is clamped to 0.
            return (areaSlope < 0 ? 0 : areaSlope);
        }

        /// <summary>
        /// Area between the crest ray at angle breakPt1 and the flatter plane at rho, closed by
        /// level ground beyond the crest: 0.5·L1·L2·sin(breakPt1 − rho). For example, height 14,
        /// rho 50° and crest ray 70° give L1 ≈ 18.28, L2 ≈ 14.90 and area ≈ 46.6.
        /// </summary>
        private double CalcAreaTop(double breakPt1, double rho)
        {
            // A plane steeper than the crest ray never reaches the level top.
            if (rho > breakPt1)
            {
                return 0;
            }

            double Y1 = breakPt1 - rho;
            double L2;
            double L1;
            // Global gravity and internal wedges measure the slope run from the farther of the
            // back depth and the toe; MSE external wedges measure it from the reinforcement end.
            if (GlobalVar.Gravity || FZoneInternalLocal)
            {
                double backDepth = GetBackDepth(wallStructureRef, sectionLocal.VertInterface);
                // Be consistent when calculating design horizon to calculate lengths

                double xTopDist = 0;
                if (LTE(wallStructureRef.GeoPts.SlopeToe.X, backDepth))
                {
                    xTopDist = (wallStructureRef.GeoPts.SlopeOff.X - backDepth) * Math.Tan(slopeAngle);
                }
                else
                {
                    xTopDist = (wallStructureRef.GeoPts.SlopeOff.X - wallStructureRef.GeoPts.SlopeToe.X) *
                               Math.Tan(slopeAngle);
                }

                // Both rays reach the level top, whose height is yDistance plus the slope's rise
                // xTopDist.
                L1 = (yDistance + xTopDist) / Math.Sin(rho);
                L2 = (yDistance + xTopDist) / Math.Sin(breakPt1);
            }
            else
            {
                // A crest on the wall side of the reinforcement end adds no slope rise to the
                // height.
                if (wallStructureRef.GeoPts.SlopeOff.X > wallStructureRef.GeoPts.CalcReinEndBottom.X)
                {
                    L1 = (yDistance +
                          (wallStructureRef.GeoPts.SlopeOff.X - wallStructureRef.GeoPts.CalcReinEndBottom.X) *
                          Math.Tan(slopeAngle)) / Math.Sin(rho);
                    L2 = (yDistance +
                          (wallStructureRef.GeoPts.SlopeOff.X - wallStructureRef.GeoPts.CalcReinEndBottom.X) *
                          Math.Tan(slopeAngle)) / Math.Sin(breakPt1);
                }
                else
                {
                    L1 = yDistance / Math.Sin(rho);
                    L2 = yDistance / Math.Sin(breakPt1);
                }
            }

            double X1 = L2 * Math.Sin(Y1);
            double areaTop = (0.5 * L1 * X1);
            return areaTop;
        }

        /// <summary>
        /// Sums the offset, slope and top triangles cut off by the plane. It also sets breakPt0 and
        /// breakPt1, which the load methods read afterwards, and overwrites breakAngle0 and
        /// breakAngle1.
        /// </summary>
        private double CalcArea(bool external)
        {
            double areaOffset, areaSlope, areaTop;
            double Area = 0;
            // The branch follows GlobalVar.Gravity rather than this wedge's Gravity field;
            // internal wedges share the heel-based overloads.
            if (GlobalVar.Gravity || (!external))
            {
                breakPt0 = CalcBreakPt0();
                breakPt1 = CalcBreakPt1();
                breakAngle0 = CalcBreakAngle0();
                breakAngle1 = CalcBreakAngle1();

                if (breakAngle1 > breakAngle0)
                {
                    breakAngle1 = breakAngle0;
                }

                // Case choice, for example with toe ray 63° and crest ray 39°: rho 70° gives
                // offset only, rho 50° gives offset plus part of the slope, and rho 30° gives all
                // three pieces.
                if (rho > breakAngle0)
                {
                    areaOffset = CalcAreaOffset(breakAngle0, rho);
                    areaSlope = 0;
                    areaTop = 0;
                }
                else if (rho > breakAngle1)
                {
                    // Passing breakAngle0 as the angle closes the offset triangle on the toe ray,
                    // leaving the rest of the wedge to CalcAreaSlope.
                    areaOffset = CalcAreaOffset(breakAngle0, breakAngle0);
                    areaSlope = CalcAreaSlope(breakAngle0, rho);
                    areaTop = 0;
                }
                else
                {
                    // A plane flatter than the crest ray takes the full slope triangle between the
                    // toe and crest rays plus the top triangle.
                    areaOffset = CalcAreaOffset(breakAngle0, breakAngle0);
                    areaSlope = CalcAreaSlope(breakAngle0, breakAngle1);
                    areaTop = CalcAreaTop(breakAngle1, rho);
                }

                Area = areaOffset + areaSlope + areaTop;
            }
            else
            {
                // MSE external wedges take their break points and angles from the reinforcement
                // end.
                breakPt0 = CalcBreakPt0(true);
                breakPt1 = CalcBreakPt1(true);
                breakAngle0 = CalcBreakAngle0(true);
                breakAngle1 = CalcBreakAngle1(true);

                if (rho > breakAngle0)
                {
                    areaOffset = CalcAreaOffset(breakAngle0, rho);
                    areaSlope = 0;
                    areaTop = 0;
                }
                else if (rho > breakAngle1)
                {
                    areaOffset = CalcAreaOffset(breakAngle0, breakAngle0);
                    areaSlope = CalcAreaSlope(breakAngle0, rho);
                    areaTop = 0;
                }
                else
                {
                    areaOffset = CalcAreaOffset(breakAngle0, breakAngle0);
                    areaSlope = CalcAreaSlope(breakAngle0, breakAngle1);
                    areaTop = CalcAreaTop(breakAngle1, rho);
                }

                Area = areaOffset + areaSlope + areaTop;
            }

            return Area;
        }

        /// <summary>
        /// Horizontal length of a surcharge strip, from offset to loadWidth (both x positions),
        /// that lies on level ground before the slope toe and inside the wedge.
        /// </summary>
        private double CalcLenSurchargeOffset(bool external, double offset, double loadWidth, double breakPt0)
        {
            if (external)
            {
                if (Gravity)
                {
                    // With a vertical interface, a strip that ends before the heel lies over the
                    // wall and adds nothing.
                    if (sectionLocal.VertInterface &&
                        loadWidth < wallStructureRef.GeoPts.BottomBack.X)
                    {
                        return 0;
                    }

                    // A near edge at or past the intercept or the toe leaves nothing on this
                    // segment.
                    if (offset >= FPLinesExtLocal.X)
                    {
                        return 0;
                    }

                    if (offset >= wallStructureRef.GeoPts.SlopeToe.X)
                    {
                        return 0;
                    }

                    if (loadWidth == 0)
                        return 0;

                    // When the strip runs past the intercept and the intercept lies on the slope,
                    // the strip is cut at the toe; for example, toe 8 and offset 3 give 5.
                    if (loadWidth > FPLinesExtLocal.X &&
                        FPLinesExtLocal.X >= wallStructureRef.GeoPts.SlopeToe.X)
                    {
                        double a = wallStructureRef.GeoPts.SlopeToe.X - offset;
                        return a;
                    }

                    if (loadWidth < FPLinesExtLocal.X)
                    {
                        double b = FPLinesExtLocal.X - offset;
                        return b;
                    }

                    double c = FPLinesExtLocal.X - offset;
                    return c;
                }

                //********************MSE Section**********************

                double distOff = wallStructureRef.GeoPts.ReinEndBottom.X +
                                 yDistance * Math.Tan(wallStructureRef.Geometry.Batter);

                // MSE case: distOff is the reinforcement end shifted by yDistance·tan(batter), and
                // a strip ending before it adds nothing.
                if (offset >= FPLinesExtLocal.X)
                {
                    return 0;
                }

                if (offset >= wallStructureRef.GeoPts.SlopeToe.X)
                {
                    return 0;
                }

                if (loadWidth < distOff)
                {
                    return 0;
                }

                // A strip reaching past the intercept is cut at breakPt0; otherwise it runs to its
                // own far edge.
                return loadWidth > FPLinesExtLocal.X ? breakPt0 - offset : (loadWidth - offset);
            }

            // ********************Internal Section*********************
            if (offset >= FPLinesIntLocal.X)
            {
                return 0;
            }

            if (offset >= wallStructureRef.GeoPts.SlopeToe.X)
            {
                return 0;
            }

            // Internal wedges clip against FPLinesIntLocal in the same way.
            return loadWidth > FPLinesIntLocal.X 
                ? breakPt0 - offset 
                : (FPLinesIntLocal.X - offset);
        }


        /// <summary>
        /// Length of a strip lying on the sloped ground between breakPt0 and breakPt1 (x positions
        /// of toe and crest) and short of the intercept. For example, toe 8, crest 14, intercept 12
        /// and strip 6 to 20 give 12 − 8 = 4.
        /// </summary>
        private double CalcLenSurchargeSlope(bool external, double offset, double loadWidth, double breakPt0, double breakPt1)
        {
            double ReinLength;
            int J;
            if (external)
            {
                double y = offset;
                // MSE: the near edge is raised to distOff, and a strip ending at or before distOff
                // adds nothing.
                if (!Gravity)
                {
                    double distOff = wallStructureRef.GeoPts.ReinEndBottom.X +
                                     yDistance * Math.Tan(wallStructureRef.Geometry.Batter);
                    if (offset < distOff)
                    {
                        y = distOff;
                    }

                    if (loadWidth <= distOff)
                    {
                        return 0;
                    }
                }

                // Nothing counts if the near edge is past the intercept or crest, or if the strip
                // ends before the toe.
                if (y > FPLinesExtLocal.X || y > breakPt1 || loadWidth < breakPt0)
                {
                    return 0;
                }

                // A strip covering the toe and running past the intercept counts from the toe to
                // the nearer of crest and intercept.
                if (y <= breakPt0 && loadWidth > FPLinesExtLocal.X)
                {
                    if (FPLinesExtLocal.X > breakPt1)
                    {
                        return breakPt1 - breakPt0;
                    }

                    return FPLinesExtLocal.X < breakPt0 ? 0 : FPLinesExtLocal.X - breakPt0;
                }

                if (y > breakPt0 && loadWidth > FPLinesExtLocal.X)
                {
                    if (FPLinesExtLocal.X > breakPt1)
                    {
                        return breakPt1 - y;
                    }

                    return FPLinesExtLocal.X - y;
                }

                // A strip running past the crest counts up to the crest, or up to the intercept
                // when that comes first.
                if (loadWidth >= breakPt1)
                {
                    if (y <= breakPt0 && FPLinesExtLocal.X >= breakPt1)
                    {
                        return breakPt1 - breakPt0;
                    }

                    if (y >= breakPt0 && FPLinesExtLocal.X >= breakPt1)
                    {
                        return breakPt1 - y;
                    }

                    if (y > breakPt0 && FPLinesExtLocal.X < breakPt1)
                    {
                        return FPLinesExtLocal.X - y;
                    }
                }
                else if (FPLinesExtLocal.X > loadWidth)
                {
                    // A strip ending before both the crest and the intercept counts to its own far
                    // edge.
                    return loadWidth - y;
                }

                return FPLinesExtLocal.X - y;
            }

            // Internal wedges clip against the reinforcement length at the wedge height; a
            // FindReinforcingIndex result of -1 falls back to CalcReinEndBottom.X.
            J = FindReinforcingIndex(wallStructureRef, yDistance,
                wallStructureRef.Reinforcing);
            if (J == -1)
            {
                ReinLength = wallStructureRef.GeoPts.CalcReinEndBottom.X;
            }
            else
            {
                ReinLength = wallStructureRef.Reinforcing[J].Lngth;
            }

            // Nothing counts past the reinforcement, past the crest or before the toe.
            if (offset >= ReinLength || offset > breakPt1 || loadWidth < breakPt0)
            {
                return 0;
            }

            if (offset <= breakPt0 && loadWidth > FPLinesIntLocal.X)
            {
                if (FPLinesIntLocal.X > breakPt1)
                {
                    return breakPt1 - breakPt0;
                }

                return FPLinesIntLocal.X - breakPt0;
            }

            if (loadWidth >= breakPt1)
            {
                if (offset <= breakPt0 && FPLinesIntLocal.X >= breakPt1)
                {
                    return breakPt1 - breakPt0;
                }

                if (offset > breakPt0 && FPLinesIntLocal.X >= breakPt1)
                {
                    return breakPt1 - offset;
                }

                if (offset > breakPt0 && FPLinesIntLocal.X < breakPt1)
                {
                    return FPLinesIntLocal.X - offset;
                }
            }
            // A near edge on the slope counts to the nearest of intercept, far edge and crest.
            if (offset >= breakPt0)
            {
                if (FPLinesIntLocal.X < breakPt1)
                {
                    if (FPLinesIntLocal.X >= loadWidth)
                    {
                        return loadWidth - offset;
                    }

                    return FPLinesIntLocal.X - offset;
                }

                if (FPLinesIntLocal.X >= breakPt1)
                {
                    return breakPt1 - offset;
                }
            }

            return 0;
        }


        /// <summary>
        /// Length of a strip on the level ground beyond the crest (breakPt1) and short of the
        /// intercept. For example, crest 14, intercept 20 and strip 10 to 25 give 20 − 14 = 6.
        /// </summary>
        private double CalcLenSurchargeTop(bool external, double offset, double loadWidth, double breakPt1)
        {
            var distOff = offset;
            // For MSE external wedges the near edge is first raised to the reinforcement end.
            if (!Gravity)
            {
                if (external)
                {
                    if (offset < wallStructureRef.GeoPts.ReinEndBottom.X)
                    {
                        distOff = wallStructureRef.GeoPts.ReinEndBottom.X;
                    }
                }
            }

            if (external)
            {
                // An intercept at or before the near edge or the crest means the plane never
                // reaches the top segment.
                if (FPLinesExtLocal.X <= distOff)
                {
                    return 0;
                }

                if (FPLinesExtLocal.X <= this.breakPt1)
                {
                    return 0;
                }

                if (distOff <= breakPt1 && loadWidth >= FPLinesExtLocal.X)
                {
                    double b = FPLinesExtLocal.X - this.breakPt1;
                    return b;
                }

                if (distOff > breakPt1 && loadWidth > FPLinesExtLocal.X)
                {
                    double a = FPLinesExtLocal.X - distOff;
                    return a;
                }

                // A strip that ends before the intercept counts from the crest to its own far
                // edge.
                if (loadWidth < FPLinesExtLocal.X && distOff < breakPt1)
                {
                    double c = loadWidth - breakPt1;
                    return c;
                }

                double d = loadWidth - offset;
                return d;
            }

            // Internal wedges clip against the reinforcement length at the wedge height, falling
            // back to CalcReinEndBottom.X when no layer is found.
            int J = FindReinforcingIndex(wallStructureRef, yDistance,
                wallStructureRef.Reinforcing);
            double ReinLength;
            if (J == -1)
            {
                ReinLength = wallStructureRef.GeoPts.CalcReinEndBottom.X;
            }
            else
            {
                ReinLength = wallStructureRef.Reinforcing[J].Lngth;
            }

            if (offset >= ReinLength)
            {
                return 0;
            }

            if (loadWidth < breakPt1)
            {
                return 0;
            }

            if (FPLinesIntLocal.X <= breakPt1)
            {
                return 0;
            }

            if (distOff <= breakPt1 && loadWidth >= FPLinesIntLocal.X)
            {
                double d = FPLinesIntLocal.X - breakPt1;
                return d;
            }

            if (distOff > breakPt1 && loadWidth > FPLinesIntLocal.X)
            {
                // Clamped at 0 when the intercept lies before the near edge.
                return FPLinesIntLocal.X - offset < 0 ? 0 : FPLinesIntLocal.X - offset;
            }

            if (loadWidth < FPLinesIntLocal.X && offset < breakPt1)
            {
                double e = loadWidth - breakPt1;
                return e;
            }

            double a1 = loadWidth - distOff;
            return a1;
        }


        /// <summary>
        /// Total strip length inside a gravity external wedge, split across the offset, slope and
        /// top segments so that a strip crossing the toe or crest is counted once on each.
        /// </summary>
        private double CalcSurchargeLength(bool external, double offset, double loadWidth, double breakPt0,
            double breakPt1, double rho)
        {
            // With a vertical interface the near edge is first moved out to the heel.
            if (sectionLocal.VertInterface && offset < wallStructureRef.GeoPts.BottomBack.X)
            {
                offset = wallStructureRef.GeoPts.BottomBack.X;
            }

            // Every other wedge type returns 0 from this helper.
            if (!(external && Gravity))
            {
                return 0;
            }

            double a = CalcLenSurchargeOffset(true, offset, loadWidth, breakPt0);
            double b = CalcLenSurchargeSlope(true, offset, loadWidth, breakPt0, breakPt1);
            double c = CalcLenSurchargeTop(true, offset, loadWidth, breakPt1);
            double d = a + b + c;

            return d;
        }


        /// <summary>
        /// Length of ground surface between the wall reference and the intercept; CalcP divides the
        /// surcharge totals by it. The value -100 marks a missing intercept.
        /// </summary>
        private double CalcLength()
        {
            double length = 0;
            if (FZoneInternalLocal)
            {
                if (FPLinesIntLocal.X <= 0)
                {
                    return -100;
                }

                // Internal: past the crest the length is intercept − GradeZeroPt.X. Past the toe
                // the two terms sum to the same value. Otherwise the length stops at the toe; for
                // example, GradeZeroPt.X 0, toe 8 and intercept 6 give 8.
                if (wallStructureRef.Geometry.SlopeAngle > 0 && FPLinesIntLocal.X > breakPt1)
                {
                    return FPLinesIntLocal.X - wallStructureRef.GeoPts.GradeZeroPt.X;
                }

                if (FPLinesIntLocal.X > breakPt0)
                {
                    return breakPt0 - wallStructureRef.GeoPts.GradeZeroPt.X + (FPLinesIntLocal.X - breakPt0);
                }

                return breakPt0 - wallStructureRef.GeoPts.GradeZeroPt.X;
            }

            double distOff = wallStructureRef.GeoPts.CalcReinEndBottom.X +
                             yDistance * wallStructureRef.Geometry.Batter;
            if (GlobalVar.Gravity)
            {
                if (FPLinesExtLocal.X > 0)
                {
                    // The HeightAtFace preference measures from the front grade point instead of
                    // GradeTop.
                    if (GlobalVar.Preferences.HeightAtFace)
                    {
                        length = FPLinesExtLocal.X - wallStructureRef.GeoPts.GradeTopFront.X;
                    }
                    else
                    {
                        length = FPLinesExtLocal.X - wallStructureRef.GeoPts.GradeTop.X;
                    }
                }
                else
                {
                    length = -100;
                }
            }
            else
            {
                // MSE: distance from the reinforced-zone edge to the intercept, clamped at 0
                // through GT.
                double dtemp = GT(FPLinesExtLocal.X - distOff, 0) ? FPLinesExtLocal.X - distOff : 0;
                length = dtemp;
            }

            return length;
        }

        /// <summary>
        /// Returns load times the part of the strip from offset to llWidth that lies inside the
        /// wedge.
        /// </summary>
        private double CalcLiveLoads(bool external, double load, double offset, double llWidth)
        {
            double areaOffset;

            if (external)
            {
                if (Gravity)
                {
                    // Gravity external wedges use the three-segment split from
                    // CalcSurchargeLength.
                    areaOffset = CalcSurchargeLength(true, offset, llWidth, breakPt0, breakPt1, rho);
                    return areaOffset * load;
                }

                // live_load:
                double distOffN = wallStructureRef.GeoPts.ReinEndBottom.X +
                                  yDistance * Math.Tan(wallStructureRef.Geometry.Batter);
                // MSE: the strip is clipped to the span from max(offset, distOffN) to min(llWidth,
                // intercept). For example, distOffN 12, offset 10, llWidth 20, intercept 16 and
                // load 250 give (16 − 12)·250 = 1000.
                if ((llWidth < distOffN) ||
                    (offset > FPLinesExtLocal.X) ||
                    (FPLinesExtLocal.X < distOffN))
                {
                    return 0;
                }

                if (llWidth > FPLinesExtLocal.X)
                {
                    if (offset < distOffN)
                    {
                        areaOffset = FPLinesExtLocal.X < llWidth ? (FPLinesExtLocal.X - distOffN) : (llWidth - distOffN);
                        return areaOffset * load;
                    }

                    areaOffset = FPLinesExtLocal.X < llWidth ? (FPLinesExtLocal.X - offset) : (llWidth - offset);
                    return areaOffset * load;
                }

                if (offset < distOffN)
                {
                    areaOffset = llWidth - distOffN;
                    return areaOffset * load;
                }

                if (FPLinesExtLocal.X >= llWidth)
                {
                    areaOffset = llWidth - offset;
                }
                else
                {
                    areaOffset = FPLinesExtLocal.X - offset;
                }

                return areaOffset * load;
            }

            //live_load_int:
            if (offset > FPLinesIntLocal.X)
            {
                // Internal: a near edge past the intercept adds nothing.
                return 0;
            }

            // Internal: the strip is cut at the intercept; for example, offset 2, llWidth 10,
            // intercept 6 and load 100 give 400.
            if (llWidth > FPLinesIntLocal.X)
            {
                areaOffset = FPLinesIntLocal.X - offset;
                return areaOffset * load;
            }

            areaOffset = llWidth - offset;
            return areaOffset * load;
        }

        private double CalcLiveLoad(bool external)
        {
            // Reads the first live-load strip's x positions and intensity.
            double loadN = CalcLiveLoads(external, wallStructureRef.Geometry.LiveLoad,
                wallStructureRef.GeoPts.LLOffset.X, wallStructureRef.GeoPts.LLWidth.X);
            return loadN;
        }

        /// <summary>
        /// First dead-load strip inside the wedge, as DeadLoad times a length. The length comes
        /// from the surcharge-length pieces or from the law of cosines, dResult = sqrt(p1² + p2² −
        /// 2·p1·p2·cos dTheta). Here p1 and p2 are hypotenuses with rise fTemp and runs
        /// offsetToGrade and dWidth; for example, p1 = p2 = 5 and dTheta = 60° give 5.
        /// </summary>
        private double CalcDeadLoad(bool external)
        {
            double dResult = 0;
            double areaOffset = 0;

            // A plane steeper than the near-edge ray leaves the whole strip outside the wedge.
            if (rho > breakAngleDeadLoad0)
            {
                return 0;
            }

            // Embedment depth, Ht − DesignHt, clamped at 0; for example, Ht 12 and DesignHt 10
            // give 2.
            double embedmentMinus =
                wallStructureRef.Geometry.Ht - wallStructureRef.Geometry.DesignHt > 0
                    ? wallStructureRef.Geometry.Ht - wallStructureRef.Geometry.DesignHt
                    : 0;
            double offsetToGrade = 0;
            if (external)
            {
                // fTemp is the strip's height above the heel, and fWidth is the plane's horizontal
                // run at that height; for example, fTemp 3 at rho 45° gives 3.
                float fTemp = wallStructureRef.GeoPts.DLOffset.Y - wallStructureRef.GeoPts.BottomBack.Y;

                //Equations for distances of width and offset should be asking if they are in the wall 
                //before subtracting wall - is only safe for embedments.*

                double fWidth = fTemp / Math.Tan(rho);
                double dWidth = fWidth;
                if (Gravity)
                {
                    // A strip with no embedment is measured with the three surcharge-length
                    // pieces.
                    if (wallStructureRef.Geometry.DeadLoadEmbedment == 0)
                    {
                        double lenSOff = CalcLenSurchargeOffset(true,
                            wallStructureRef.GeoPts.DLOffset.X,
                            wallStructureRef.GeoPts.DLWidth.X, breakPt0);

                        double lenSSl = CalcLenSurchargeSlope(true,
                            wallStructureRef.GeoPts.DLOffset.X,
                            wallStructureRef.GeoPts.DLWidth.X, breakPt0, breakPt1);

                        double lenSTop = CalcLenSurchargeTop(true, wallStructureRef.GeoPts.DLOffset.X,
                            wallStructureRef.GeoPts.DLWidth.X, breakPt1);

                        dResult = (lenSOff + lenSSl + lenSTop);

                        areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                    }
                    else
                    {
                        // An embedded strip measures its near edge from grade top, or takes 0 for
                        // a vertical interface.
                        if (sectionLocal.VertInterface)
                        {
                            offsetToGrade = 0;
                        }
                        else
                        {
                            offsetToGrade = wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.GradeTop.X;
                        }
                    }

                    // A plane flatter than the far-edge ray passes the whole strip. The full width
                    // from max(DLOffset.X, GradeTop.X) to DLWidth.X counts, or nothing if the
                    // strip is not above the heel.
                    if (rho < breakAngleDeadLoad1)
                    {
                        if (fTemp > 0)
                        {
                            if (wallStructureRef.GeoPts.DLOffset.X > wallStructureRef.GeoPts.GradeTop.X)
                            {
                                dResult = wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.DLOffset.X;
                            }
                            else
                            {
                                dResult = wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.GradeTop.X;
                            }
                        }
                        else
                        {
                            dResult = 0;
                        }

                        areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                    }
                    else
                    {
                        // When the plane's run reaches past the strip's far edge, dWidth is capped
                        // at that edge.
                        if (fWidth >= wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.GradeTop.X)
                        {
                            dWidth = wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.GradeTop.X;
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad0 - rho;
                            dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                (2 * p1X * p2X * Math.Cos(dThetaX)));

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                        }
                        else
                        {
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad0 - rho;
                            // A non-positive angle between the rays leaves dResult at 0.
                            if (dThetaX > 0)
                            {
                                dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                    (2 * p1X * p2X * Math.Cos(dThetaX)));
                            }

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                        }
                    }
                }
                else
                {
                    // MSE, plane between the two edge rays: the height is taken above the
                    // embedment, and the near edge is measured from the reinforcement end, clamped
                    // at 0. Nothing counts when the plane's run ends before the near edge.
                    if (rho > breakAngleDeadLoad1)
                    {
                        fTemp = (float) (wallStructureRef.GeoPts.DLOffset.Y - embedmentMinus);
                        offsetToGrade = wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.ReinEndBottom.X > 0
                            ? (wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.ReinEndBottom.X)
                            : 0;

                        fWidth = fTemp / Math.Tan(rho);
                        dWidth = fWidth;

                        if (dWidth < offsetToGrade)
                        {
                            areaOffset = 0;
                        }
                        else
                        {
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad0 - rho;
                            dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                (2 * p1X * p2X * Math.Cos(dThetaX)));

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                        }
                    }
                    else
                    {
                        // MSE, plane flatter than the far-edge ray: both edges are held at no less
                        // than the reinforcement end, and the angle spans the two edge rays.
                        fTemp = (float) (wallStructureRef.GeoPts.DLOffset.Y - embedmentMinus);
                        offsetToGrade = wallStructureRef.GeoPts.DLOffset.X > wallStructureRef.GeoPts.ReinEndBottom.X
                            ? wallStructureRef.GeoPts.DLOffset.X
                            : wallStructureRef.GeoPts.ReinEndBottom.X;
                        dWidth = wallStructureRef.GeoPts.DLWidth.X > wallStructureRef.GeoPts.ReinEndBottom.X
                            ? wallStructureRef.GeoPts.DLWidth.X
                            : wallStructureRef.GeoPts.ReinEndBottom.X;

                        if (dWidth < offsetToGrade)
                        {
                            areaOffset = 0;
                        }
                        else
                        {
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad0 - breakAngleDeadLoad1;
                            dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                (2 * p1X * p2X * Math.Cos(dThetaX)));

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                        }
                    }
                }
            }
            else
            {
                // Internal wedges without embedment use the three surcharge-length pieces.
                if (wallStructureRef.Geometry.DeadLoadEmbedment == 0)
                {
                    double lenSOff = CalcLenSurchargeOffset(false, wallStructureRef.GeoPts.DLOffset.X,
                        wallStructureRef.GeoPts.DLWidth.X, breakPt0);
                    double lenSSl = CalcLenSurchargeSlope(false, wallStructureRef.GeoPts.DLOffset.X,
                        wallStructureRef.GeoPts.DLWidth.X, breakPt0, breakPt1);
                    double lenSTop = CalcLenSurchargeTop(false, wallStructureRef.GeoPts.DLOffset.X,
                        wallStructureRef.GeoPts.DLWidth.X, breakPt1);

                    dResult = (lenSOff + lenSSl + lenSTop);

                    areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                }
                else
                {
                    // Internal embedded strip: the near edge is measured from the heel, and the
                    // angle is taken between rho and the near-edge ray.
                    if (rho >= breakAngleDeadLoad1)
                    {
                        float temp = wallStructureRef.GeoPts.DLOffset.Y - (float) embedmentMinus;
                        offsetToGrade = wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.BottomBack.X;
                        double width = temp / Math.Tan(rho);
                        double dWidth = width - wallStructureRef.GeoPts.BottomBack.X;
                        var p1 = Math.Sqrt(Util.Square(temp) + Util.Square(offsetToGrade));
                        var p2 = Math.Sqrt(Util.Square(temp) + Util.Square(dWidth));
                        double dTheta = rho - breakAngleDeadLoad0;
                        dResult = Math.Sqrt(Util.Square(p1) + Util.Square(p2) - 2 * p1 * p2 * Math.Cos(dTheta));
                        areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                    }
                    else
                    {
                        // When the plane is flatter than the far-edge ray, a length is computed
                        // only if that ray is steeper than InternalSoil.Phi; otherwise the dead
                        // load stays 0.
                        if (breakAngleDeadLoad1 > wallStructureRef.InternalSoil.Phi)
                        {
                            float temp = wallStructureRef.GeoPts.DLOffset.Y - (float) embedmentMinus;
                            offsetToGrade = wallStructureRef.GeoPts.DLOffset.X - wallStructureRef.GeoPts.BottomBack.X;
                            float width = wallStructureRef.GeoPts.DLWidth.X - wallStructureRef.GeoPts.BottomBack.X;
                            var p1 = Math.Sqrt(Util.Square(temp) + Util.Square(offsetToGrade));
                            var p2 = Math.Sqrt(Util.Square(temp) + Util.Square(width));
                            double dTheta = breakAngleDeadLoad0 - breakAngleDeadLoad1;
                            dResult = Math.Sqrt(Util.Square(p1) + Util.Square(p2) -
                                                2 * p1 * p2 * Math.Cos(dTheta));
                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad;
                        }
                    }
                }
            }

            return areaOffset;
        }

        /// <summary>
        /// Same procedure as CalcDeadLoad for the second strip, using DL2Offset, DL2Width,
        /// DeadLoad2, DeadLoad2Embedment and the DeadLoad20/21 break angles.
        /// </summary>
        private double CalcDeadLoad2(bool external)
        {
            double dResult = 0;
            double areaOffset = 0;

            if (rho > breakAngleDeadLoad20)
            {
                return 0;
            }

            double embedmentMinus =
                wallStructureRef.Geometry.Ht - wallStructureRef.Geometry.DesignHt > 0
                    ? wallStructureRef.Geometry.Ht - wallStructureRef.Geometry.DesignHt
                    : 0;
            double offsetToGrade = 0;
            if (external)
            {
                float fTemp = wallStructureRef.GeoPts.DL2Offset.Y - wallStructureRef.GeoPts.BottomBack.Y;
                //Equations for distances of width and offset should be asking if they are in the wall 
                //before subtracting wall - is only safe for embedments.*

                double fWidth = fTemp / Math.Tan(rho);
                double dWidth = fWidth;
                if (Gravity)
                {
                    if (wallStructureRef.Geometry.DeadLoad2Embedment == 0)
                    {
                        double lenSOff = CalcLenSurchargeOffset(true,
                            wallStructureRef.GeoPts.DL2Offset.X,
                            wallStructureRef.GeoPts.DL2Width.X, breakPt0);

                        double lenSSl = CalcLenSurchargeSlope(true,
                            wallStructureRef.GeoPts.DL2Offset.X,
                            wallStructureRef.GeoPts.DL2Width.X, breakPt0, breakPt1);

                        double lenSTop = CalcLenSurchargeTop(true,
                            wallStructureRef.GeoPts.DL2Offset.X,
                            wallStructureRef.GeoPts.DL2Width.X, breakPt1);

                        // No embedment: the length is the sum of the three surcharge-length
                        // pieces.
                        dResult = (lenSOff + lenSSl + lenSTop);
                    }
                    else
                    {
                        if (sectionLocal.VertInterface)
                        {
                            offsetToGrade = 0;
                        }
                        else
                        {
                            offsetToGrade = wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.GradeTop.X;
                        }
                    }

                    // A plane flatter than the far-edge ray counts the full strip width beyond
                    // grade top, or nothing if the strip is not above the heel.
                    if (rho < breakAngleDeadLoad21)
                    {
                        if (fTemp > 0)
                        {
                            if (wallStructureRef.GeoPts.DL2Offset.X > wallStructureRef.GeoPts.GradeTop.X)
                            {
                                dResult = wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.DL2Offset.X;
                            }
                            else
                            {
                                dResult = wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.GradeTop.X;
                            }
                        }
                        else
                        {
                            dResult = 0;
                        }

                        areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                    }
                    else
                    {
                        // When the plane's run reaches past the far edge, dWidth is capped at that
                        // edge before the law of cosines is applied.
                        if (fWidth >= wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.GradeTop.X)
                        {
                            dWidth = wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.GradeTop.X;
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad20 - rho;
                            dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                2 * p1X * p2X * Math.Cos(dThetaX));

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                        }
                        else
                        {
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad20 - rho;
                            if (dThetaX > 0)
                            {
                                dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                    (2 * p1X * p2X * Math.Cos(dThetaX)));
                            }

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                        }
                    }
                }
                else
                {
                    // MSE, rho below the far-edge ray: the height is taken above the embedment,
                    // and the near edge is measured from the reinforcement end, clamped at 0.
                    if (rho < breakAngleDeadLoad21)
                    {
                        fTemp = (float) (wallStructureRef.GeoPts.DL2Offset.Y - embedmentMinus);
                        offsetToGrade = wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.ReinEndBottom.X > 0
                            ? (wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.ReinEndBottom.X)
                            : 0;

                        fWidth = fTemp / Math.Tan(rho);
                        dWidth = fWidth;
                        if (dWidth < offsetToGrade)
                        {
                            areaOffset = 0;
                        }
                        else
                        {
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad20 - rho;
                            dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                (2 * p1X * p2X * Math.Cos(dThetaX)));

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                        }
                    }
                    else if (breakAngleDeadLoad21 > wallStructureRef.InternalSoil.Phi)
                    {
                        // MSE, otherwise used only when the far-edge ray is steeper than
                        // InternalSoil.Phi.
                        fTemp = (float) (wallStructureRef.GeoPts.DL2Offset.Y - embedmentMinus);
                        offsetToGrade = wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.ReinEndBottom.X > 0
                            ? (wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.ReinEndBottom.X)
                            : 0;
                        // A far edge before the reinforcement end takes ReinEndBottom.X; otherwise
                        // dWidth is the distance past that end.
                        dWidth = wallStructureRef.GeoPts.DL2Width.X < wallStructureRef.GeoPts.ReinEndBottom.X
                            ? wallStructureRef.GeoPts.ReinEndBottom.X
                            : wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.ReinEndBottom.X;

                        if (dWidth < offsetToGrade)
                        {
                            areaOffset = 0;
                        }
                        else
                        {
                            double p1X = Math.Sqrt(Util.Square(fTemp) + Util.Square(offsetToGrade));
                            double p2X = Math.Sqrt(Util.Square(fTemp) + Util.Square(dWidth));
                            double dThetaX = breakAngleDeadLoad20 - breakAngleDeadLoad21;
                            dResult = Math.Sqrt(Util.Square(p1X) + Util.Square(p2X) -
                                                (2 * p1X * p2X * Math.Cos(dThetaX)));

                            areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                        }
                    }
                }
            }
            else
            {
                if (wallStructureRef.Geometry.DeadLoad2Embedment == 0)
                {
                    double lenSOff = CalcLenSurchargeOffset(false, wallStructureRef.GeoPts.DL2Offset.X,
                        wallStructureRef.GeoPts.DL2Width.X, breakPt0);
                    double lenSSl = CalcLenSurchargeSlope(false, wallStructureRef.GeoPts.DL2Offset.X,
                        wallStructureRef.GeoPts.DL2Width.X, breakPt0, breakPt1);
                    double lenSTop = CalcLenSurchargeTop(false, wallStructureRef.GeoPts.DL2Offset.X,
                        wallStructureRef.GeoPts.DL2Width.X, breakPt1);

                    dResult = (lenSOff + lenSSl + lenSTop);

                    areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                }
                else
                {
                    // Internal embedded strip: the near edge is measured from the heel, and the
                    // angle is taken between rho and the near-edge ray.
                    if (rho >= breakAngleDeadLoad21)
                    {
                        float temp = wallStructureRef.GeoPts.DL2Offset.Y - (float) embedmentMinus;
                        offsetToGrade = wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.BottomBack.X;
                        double width = temp / Math.Tan(rho);
                        double dWidth = width - wallStructureRef.GeoPts.BottomBack.X;
                        double p1 = Math.Sqrt(Util.Square(temp) + Util.Square(offsetToGrade));
                        double p2 = Math.Sqrt(Util.Square(temp) + Util.Square(dWidth));
                        double dTheta = rho - breakAngleDeadLoad20;
                        dResult = Math.Sqrt(Util.Square(p1) + Util.Square(p2) - 2 * p1 * p2 * Math.Cos(dTheta));
                        areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                    }
                    else
                    {
                        float temp = wallStructureRef.GeoPts.DL2Offset.Y - (float) embedmentMinus;
                        offsetToGrade = wallStructureRef.GeoPts.DL2Offset.X - wallStructureRef.GeoPts.BottomBack.X;
                        float width = wallStructureRef.GeoPts.DL2Width.X - wallStructureRef.GeoPts.BottomBack.X;
                        double p1 = Math.Sqrt(Util.Square(temp) + Util.Square(offsetToGrade));
                        double p2 = Math.Sqrt(Util.Square(temp) + Util.Square(width));
                        double dTheta = breakAngleDeadLoad20 - breakAngleDeadLoad21;
                        dResult = Math.Sqrt(Util.Square(p1) + Util.Square(p2) - 2 * p1 * p2 * Math.Cos(dTheta));
                        areaOffset = dResult * wallStructureRef.Geometry.DeadLoad2;
                    }
                }
            }

            return areaOffset;
        }

        private double CalcLiveLoad2(bool external)
        {
            // Reads the second live-load strip's x positions and intensity.
            double loadN = CalcLiveLoads(external, wallStructureRef.Geometry.LiveLoad2,
                wallStructureRef.GeoPts.LL2Offset.X, wallStructureRef.GeoPts.LL2Width.X);
            return loadN;
        }


        /// <summary>
        /// Uniform surcharge inside the wedge from up to three strips that share the single
        /// intensity UniformLoad. Gravity external, MSE external and internal wedges each clip the
        /// strips differently.
        /// </summary>
        private double CalcUniformLoad(bool external, double breakPt0, double breakPt1)
        {
            double load = 0;

            if (external)
            {
                double load1, load2;
                if (Gravity)
                {
                    // Gravity: each strip is split over the offset, slope and top segments.
                    double csloPos1 = CalcLenSurchargeOffset(true, wallStructureRef.GeoPts.UniformOffset.X,
                        wallStructureRef.GeoPts.UniformWidth.X, breakPt0);
                    double cslPos1 = CalcLenSurchargeSlope(true, wallStructureRef.GeoPts.UniformOffset.X,
                        wallStructureRef.GeoPts.UniformWidth.X, breakPt0, breakPt1);
                    double ctlPos1 = CalcLenSurchargeTop(true, wallStructureRef.GeoPts.UniformOffset.X,
                        wallStructureRef.GeoPts.UniformWidth.X, breakPt1);


                    double csloPos2 = CalcLenSurchargeOffset(true, wallStructureRef.GeoPts.UniformOffset2.X,
                        wallStructureRef.GeoPts.UniformWidth2.X, breakPt0);
                    double cslPos2 = CalcLenSurchargeSlope(true, wallStructureRef.GeoPts.UniformOffset2.X,
                        wallStructureRef.GeoPts.UniformWidth2.X, breakPt0, breakPt1);
                    double ctlPos2 = CalcLenSurchargeTop(true, wallStructureRef.GeoPts.UniformOffset2.X,
                        wallStructureRef.GeoPts.UniformWidth2.X, breakPt1);


                    double csloPos3 = CalcLenSurchargeOffset(true, wallStructureRef.GeoPts.UniformOffset3.X,
                        wallStructureRef.GeoPts.UniformWidth3.X, breakPt0);
                    double cslPos3 = CalcLenSurchargeSlope(true, wallStructureRef.GeoPts.UniformOffset3.X,
                        wallStructureRef.GeoPts.UniformWidth3.X, breakPt0, breakPt1);
                    double ctlPos3 = CalcLenSurchargeTop(true, wallStructureRef.GeoPts.UniformOffset3.X,
                        wallStructureRef.GeoPts.UniformWidth3.X, breakPt1);

                    double csloPosTotal = csloPos1 + csloPos2 + csloPos3;
                    double cslPosTotal = cslPos1 + cslPos2 + cslPos3;
                    double ctlPosTotal = ctlPos1 + ctlPos2 + ctlPos3;

                    // For example, strip lengths 4, 2 and 0 with UniformLoad 100 give 600.
                    load = (csloPosTotal + cslPosTotal + ctlPosTotal) * wallStructureRef.Geometry.UniformLoad;


                    return load;
                }

                // MSE: returns 0 when all three strips start past the intercept and end before the
                // reinforced-zone edge CalcReinEndBottom.X + yDistance·Batter.
                if (wallStructureRef.GeoPts.UniformWidth.X < wallStructureRef.GeoPts.CalcReinEndBottom.X +
                    yDistance * wallStructureRef.Geometry.Batter
                    && wallStructureRef.GeoPts.UniformOffset.X > FPLinesExtLocal.X
                    && wallStructureRef.GeoPts.UniformWidth2.X < wallStructureRef.GeoPts.CalcReinEndBottom.X +
                    yDistance * wallStructureRef.Geometry.Batter
                    && wallStructureRef.GeoPts.UniformOffset2.X > FPLinesExtLocal.X
                    && wallStructureRef.GeoPts.UniformWidth3.X < wallStructureRef.GeoPts.CalcReinEndBottom.X +
                    yDistance * wallStructureRef.Geometry.Batter
                    && wallStructureRef.GeoPts.UniformOffset3.X > FPLinesExtLocal.X)
                {
                    return 0;
                }

                // A strip starting before the intercept counts from the zone edge to the intercept
                // when it runs past it; otherwise it counts to its own far edge, if that edge
                // passes the zone edge. For example, zone edge 12, intercept 16, strip 10 to 20
                // and UniformLoad 100 give 400.
                if (wallStructureRef.GeoPts.UniformOffset.X < FPLinesExtLocal.X)
                {
                    if (wallStructureRef.GeoPts.UniformWidth.X > FPLinesExtLocal.X)
                    {
                        if (wallStructureRef.GeoPts.UniformOffset.X < wallStructureRef.GeoPts.CalcReinEndBottom.X +
                            yDistance * wallStructureRef.Geometry.Batter)
                        {
                            load = (FPLinesExtLocal.X - (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                                         yDistance * wallStructureRef.Geometry.Batter)) *
                                   wallStructureRef.Geometry.UniformLoad;
                        }
                        else
                        {
                            load = (FPLinesExtLocal.X - (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                                         yDistance * wallStructureRef.Geometry.Batter)) *
                                   wallStructureRef.Geometry.UniformLoad;
                        }
                    }
                    else
                    {
                        if (wallStructureRef.GeoPts.UniformWidth.X >
                            wallStructureRef.GeoPts.CalcReinEndBottom.X +
                            yDistance * wallStructureRef.Geometry.Batter)
                        {
                            load = (wallStructureRef.GeoPts.UniformWidth.X -
                                    (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                     yDistance * wallStructureRef.Geometry.Batter)) * wallStructureRef.Geometry.UniformLoad;
                        }
                    }
                }
                else
                {
                    load = 0;
                }

                load1 = 0;
                // The second strip follows the same rule as the first.
                if (wallStructureRef.GeoPts.UniformOffset2.X < FPLinesExtLocal.X)
                {
                    if (wallStructureRef.GeoPts.UniformWidth2.X > FPLinesExtLocal.X)
                    {
                        if (wallStructureRef.GeoPts.UniformOffset2.X < wallStructureRef.GeoPts.CalcReinEndBottom.X +
                            yDistance * wallStructureRef.Geometry.Batter)
                        {
                            load1 = (FPLinesExtLocal.X - (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                                          yDistance * wallStructureRef.Geometry.Batter)) *
                                    wallStructureRef.Geometry.UniformLoad;
                        }
                        else
                        {
                            load1 = (FPLinesExtLocal.X - (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                                          yDistance * wallStructureRef.Geometry.Batter)) *
                                    wallStructureRef.Geometry.UniformLoad;
                        }
                    }
                    else
                    {
                        if (wallStructureRef.GeoPts.UniformWidth2.X >
                            wallStructureRef.GeoPts.CalcReinEndBottom.X +
                            yDistance * wallStructureRef.Geometry.Batter)
                        {
                            load1 = (wallStructureRef.GeoPts.UniformWidth2.X -
                                     (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                      yDistance * wallStructureRef.Geometry.Batter)) * wallStructureRef.Geometry.UniformLoad;
                        }
                    }
                }
                else
                {
                    load1 = 0;
                }

                load2 = 0;
                // The third strip is counted only when both LiveLoad and LiveLoad2 are positive.
                if ((wallStructureRef.Geometry.LiveLoad > 0) && (wallStructureRef.Geometry.LiveLoad2 > 0))
                {
                    if (wallStructureRef.GeoPts.UniformOffset3.X < FPLinesExtLocal.X)
                    {
                        if (wallStructureRef.GeoPts.UniformWidth3.X > FPLinesExtLocal.X)
                        {
                            if (wallStructureRef.GeoPts.UniformOffset3.X <
                                wallStructureRef.GeoPts.CalcReinEndBottom.X + yDistance * wallStructureRef.Geometry.Batter)
                            {
                                load2 = (FPLinesExtLocal.X -
                                         (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                          yDistance * wallStructureRef.Geometry.Batter)) *
                                        wallStructureRef.Geometry.UniformLoad;
                            }
                            else
                            {
                                load2 = (FPLinesExtLocal.X -
                                         (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                          yDistance * wallStructureRef.Geometry.Batter)) *
                                        wallStructureRef.Geometry.UniformLoad;
                            }
                        }
                        else
                        {
                            if (wallStructureRef.GeoPts.UniformWidth3.X >
                                wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                yDistance * wallStructureRef.Geometry.Batter)
                            {
                                load2 = (wallStructureRef.GeoPts.UniformWidth3.X -
                                         (wallStructureRef.GeoPts.CalcReinEndBottom.X +
                                          yDistance * wallStructureRef.Geometry.Batter)) *
                                        wallStructureRef.Geometry.UniformLoad;
                            }
                        }
                    }
                    else
                    {
                        load2 = 0;
                    }
                }
                else
                {
                    load2 = 0;
                }

                return load + load1 + load2;
            }

            // Internal: the first strip contributes from its near edge to the nearer of its far
            // edge and the intercept, unless all three strips start past the intercept.
            if (wallStructureRef.GeoPts.UniformOffset.X > FPLinesIntLocal.X &&
                wallStructureRef.GeoPts.UniformOffset2.X > FPLinesIntLocal.X &&
                wallStructureRef.GeoPts.UniformOffset3.X > FPLinesIntLocal.X)
            {
                load = 0;
            }
            else
            {
                if (wallStructureRef.GeoPts.UniformWidth.X > FPLinesIntLocal.X)
                {
                    load = (FPLinesIntLocal.X - wallStructureRef.GeoPts.UniformOffset.X) *
                           wallStructureRef.Geometry.UniformLoad;
                }
                else
                {
                    load = (wallStructureRef.GeoPts.UniformWidth.X - wallStructureRef.GeoPts.UniformOffset.X) *
                           wallStructureRef.Geometry.UniformLoad;
                }
            }

            // The second and third strips are added only when their near edges lie before the
            // intercept.
            if (wallStructureRef.GeoPts.UniformOffset2.X < FPLinesIntLocal.X)
            {
                if (wallStructureRef.GeoPts.UniformWidth2.X > FPLinesIntLocal.X)
                {
                    load += (FPLinesIntLocal.X - wallStructureRef.GeoPts.UniformOffset2.X) *
                            wallStructureRef.Geometry.UniformLoad;
                }
                else
                {
                    load += (wallStructureRef.GeoPts.UniformWidth2.X - wallStructureRef.GeoPts.UniformOffset2.X) *
                            wallStructureRef.Geometry.UniformLoad;
                }
            }

            if (wallStructureRef.GeoPts.UniformOffset3.X < FPLinesIntLocal.X)
            {
                if (wallStructureRef.GeoPts.UniformWidth3.X > FPLinesIntLocal.X)
                {
                    load += (FPLinesIntLocal.X - wallStructureRef.GeoPts.UniformOffset3.X) *
                            wallStructureRef.Geometry.UniformLoad;
                }
                else
                {
                    load += (wallStructureRef.GeoPts.UniformWidth3.X - wallStructureRef.GeoPts.UniformOffset3.X) *
                            wallStructureRef.Geometry.UniformLoad;
                }
            }

            return load;
        }

        /// <summary>
        /// Solves the static balance of this wedge, then an optional seismic balance, and writes
        /// every result to Ep. FKa backs out a coefficient from the thrust pw against
        /// 0.5·(weight/area)·yDistance², so FPa reproduces pw whenever FKa is positive.
        /// </summary>
        private void CalcP()
        {
            // The straight length of the plane carries the cohesion force in the Caltrans and
            // seismic formulas.
            double LengthOfPlane = FZoneInternalLocal ? CalcLengthOfPlane(FPLinesIntLocal) : CalcLengthOfPlane(FPLinesExtLocal);

            // phi and delta come from the zone's own earth-pressure settings.
            double phi = FZoneInternalLocal ? wallStructureRef.InternalEP.FPhi : wallStructureRef.ExternalEP.FPhi;
            double delta = FZoneInternalLocal ? wallStructureRef.InternalEP.FDelta : wallStructureRef.ExternalEP.FDelta;
            double theta = fAlpha - Util.Radians(90);
            Ep.Weight = weight;

            double pw;
            // The Bowles branch and the default branch use the same expression with Ep.FPhi and
            // Ep.FDelta: pw = W·sin(rho − phi)/sin(PI − fAlpha − rho + phi + delta). For example,
            // W 1000, rho 60°, phi 30°, delta 0 and a vertical back give 0.5/sin 60°·1000 ≈ 577.4.
            if (GlobalVar.Preferences.Bowles)
            {
                double bowlesPw = weight * Math.Sin(rho - Ep.FPhi) /
                                  Math.Sin((Math.PI / 2) * 2 - fAlpha - rho + Ep.FPhi + Ep.FDelta);
                pw = bowlesPw;
            }
            else if (GlobalVar.Preferences.Caltrans)
            {
                // psi is minus the face angle. Cohesion along the plane is subtracted from
                // W·tan(rho − phi), and pw stays 0 when cohesion exceeds that term. With no
                // cohesion, a vertical back and delta 0, the earlier example again gives 577.4.
                double psi = Util.Radians(90) - fAlpha;
                double c = Ep.FCoh * LengthOfPlane *
                           (Math.Sin(rho) * Math.Tan(rho - phi) + Math.Cos(rho));
                double numerator = weight * Math.Tan(rho - phi);
                if (numerator > c)
                {
                    pw = (numerator - c) / ((1 + (Math.Tan(delta + psi) * Math.Tan(rho - phi))) * Math.Cos(delta + psi));
                }
                else
                {
                    pw = 0;
                }
            }
            else
            {
                //call AASHTO:
                double aaPw = weight * Math.Sin(rho - Ep.FPhi) /
                              Math.Sin((Math.PI / 2) * 2 - fAlpha - rho + Ep.FPhi + Ep.FDelta);
                pw = aaPw;
            }

            // Without a positive height the coefficient base would be 0, so every thrust is set to
            // 0 instead.
            if (yDistance > 0)
            {
                // For example, weight 950.4, area 10 and yDistance 10 give a base of 0.5·95.04·100
                // = 4752; pw 1500 then gives FKa ≈ 0.316 and FPa = 1500.
                Ep.FKa = pw / (0.5 * weight / area * Util.Square(yDistance));
                if (Ep.FKa > 0)
                {
                    Ep.FPa = (0.5 * weight / area * Util.Square(yDistance)) * Ep.FKa;
                }
                else
                {
                    Ep.FPa = 0;
                }

                // Stored on Ep as well, since the surcharge thrusts below depend on it.
                length = CalcLength();
                Ep.Lngth = length;

                if (length > 0)
                {
                    // Average strip intensity times FKa times height; for example, liveLoad 2000,
                    // length 10, FKa 0.3 and yDistance 10 give 600.
                    Ep.FPqLL = (liveLoad / length) * Ep.FKa * yDistance;
                    Ep.FPqLL2 = (liveLoad2 / length) * Ep.FKa * yDistance;
                    Ep.FPaSUniform = (uniformExternal / length) * Ep.FKa * yDistance;
                    Ep.FPqDL = (deadLoad / length) * Ep.FKa * yDistance;
                    Ep.FPqDL2 = (deadLoad2 / length) * Ep.FKa * yDistance;
                }
                else
                {
                    Ep.FPqLL = 0;
                    Ep.FPqLL2 = 0;
                    Ep.FPaSUniform = 0;
                    Ep.FPqDL = 0;
                    Ep.FPqDL2 = 0;
                }
            }
            else
            {
                Ep.FKa = 0;
                Ep.FPa = 0;
                Ep.FPqLL = 0;
                Ep.FPqLL2 = 0;
                Ep.FPaSUniform = 0;
                Ep.FPqDL = 0;
                Ep.FPqDL2 = 0;
            }

            // Cohesion term 2·c·√FKa·H; for example, c 100, FKa 0.25 and H 10 give 1000. It is not
            // part of FPaT.
            Ep.FPaC = 2 * Ep.FCoh * Math.Sqrt(Ep.FKa) * yDistance;

            Ep.FGammaTW = 0;
            // With water above the base, the effective unit weight weight / area is exposed as
            // FGammaTW.
            if (CheckForWaterAboveBase(wallStructureRef))
                Ep.FGammaTW = weight / area;

            // The total is the sum of FPa and the surcharge thrusts, clamped at 0.
            if (Ep.FPa + Ep.FPqLL + Ep.FPqLL2 + Ep.FPaSUniform + Ep.FPqDL + Ep.FPqDL2 < 0)
            {
                Ep.FPaT = 0;
            }
            else
            {
                Ep.FPaT = Ep.FPa + Ep.FPqLL + Ep.FPqLL2 + Ep.FPaSUniform + Ep.FPqDL + Ep.FPqDL2;
            }

            // Seismic balance with the zone's coefficients: the driving term becomes W·((1 −
            // kv)·tan(rho − phi) + kh), less cohesion, over the Caltrans denominator. For example,
            // W 1000, rho 60°, phi 30°, kh 0.1, kv 0, no cohesion, a vertical back and delta 0
            // give 577.4 + 100 = 677.4.
            if (wallStructureRef.Seismic.SeismicOn)
            {
                double seishorz = wallStructureRef.Seismic.FKhext;
                double seisvert = wallStructureRef.Seismic.FKvext;

                if (FZoneInternalLocal)
                {
                    phi = wallStructureRef.InternalEP.FPhi;
                    delta = wallStructureRef.InternalEP.FDelta;
                    seishorz = wallStructureRef.Seismic.FKhint;
                    seisvert = wallStructureRef.Seismic.FKvint;
                }

                double psi = Util.Radians(90) - fAlpha;
                double c = Ep.FCoh * LengthOfPlane *
                           (Math.Sin(rho) * Math.Tan(rho - phi) + Math.Cos(rho));
                double numeratore = weight * ((1 - seisvert) * Math.Tan(rho - phi) + seishorz);
                if (numeratore > c)
                {
                    Ep.FPae = (numeratore - c) / ((1 + (Math.Tan(delta + psi) * Math.Tan(rho - phi))) * Math.Cos(delta + psi));
                }
                else
                {
                    Ep.FPae = 0;
                }

                // FKae divides FPae by the same 0.5·γ·H² base used for FKa.
                Ep.FKae = Ep.FPae / (0.5 * weight / area * Util.Square(yDistance));

                // In the seismic case FGammaTW follows Geometry.Water, replacing the value set
                // above.
                if (wallStructureRef.Geometry.Water)
                    Ep.FGammaTW = weight / area;
                else
                    Ep.FGammaTW = 0;
            }

            // Print rows are built only when the global print flag is set.
            if (!GlobalVar.PrintTrialWedge)
            {
                return;
            }

            if (length <= 0)
            {
                return; // this removes the trial wedge print outs
            }

            // SavePrintResults chooses between the internal or external and static or seismic
            // lists itself.
            if (wallStructureRef.Seismic.SeismicOn)
            {
                if (FZoneInternalLocal)
                {
                    SavePrintResults();
                }
                else
                {
                    SavePrintResults();
                }
            }
            else
            {
                if (FZoneInternalLocal)
                {
                    SavePrintResults();
                }
                else
                {
                    SavePrintResults();
                }
            }
        }

        /// <summary>
        /// Straight length of the failure plane from its base to the intercept: CalcReinEndBottom
        /// for internal wedges and BottomBack otherwise. For example, base (5, 0) and intercept
        /// (13, 6) give 10.
        /// </summary>
        private double CalcLengthOfPlane(PointF failurePlanePt)
        {
            PointF btmPlane = FZoneInternalLocal
                ? wallStructureRef.GeoPts.CalcReinEndBottom
                : wallStructureRef.GeoPts.BottomBack;
            double lop = Math.Sqrt(Math.Pow((failurePlanePt.X - btmPlane.X), 2) +
                                   Math.Pow((failurePlanePt.Y - btmPlane.Y), 2));
            return lop;
        }

        // Seismic inertia angle (Mononobe-Okabe method).
        private double CalcThetaExternal()	
        {
            // atan(kh / (1 − kv)) with the external coefficients; for example, kh 0.2 and kv 0
            // give about 11.3°.
            double theta = Math.Atan(wallStructureRef.Seismic.FKhext / (1 - wallStructureRef.Seismic.FKvext));
            return theta;
        }

        /// <summary>
        /// Copies this wedge's inputs and Ep's results into a print row and appends it to the
        /// newest record of the matching global list. If that list is empty, the row is not stored.
        /// </summary>
        private void SavePrintResults()
        {
            if (!wallStructureRef.Seismic.SeismicOn)
            {
                GlobalVar.TrialWedgePrintDetails twDetails = new GlobalVar.TrialWedgePrintDetails();
                twDetails.Wedge = n;
                twDetails.YDistance = yDistance;
                twDetails.Rho = rho;
                twDetails.W = weight;
                twDetails.Length = length;
                twDetails.Qll = liveLoad;
                twDetails.Qll2 = liveLoad2;
                twDetails.Dl = deadLoad;
                twDetails.Dl2 = deadLoad2;
                twDetails.Fpa = Ep.FPa;
                twDetails.FpaS = Ep.FPqLL;
                twDetails.fpaS2 = Ep.FPqLL2;
                twDetails.fpaSd = Ep.FPqDL;
                twDetails.fpaSd2 = Ep.FPqDL2;
                twDetails.fpaSUniform = Ep.FPaSUniform;
                // The cohesion term is stored negated, and the printed total subtracts it.
                twDetails.fpaC = -Ep.FPaC;
                // This printed total is recomputed from the parts and is not clamped at 0, unlike
                // Ep.FPaT.
                twDetails.FpaT = Ep.FPa + Ep.FPqLL + Ep.FPqLL2 + Ep.FPqDL + Ep.FPqDL2 + Ep.FPaSUniform - Ep.FPaC;
                twDetails.FKa = Ep.FKa;
                if (FZoneInternalLocal)
                {
                    if (GlobalVar.TrialWedgeInternal.Count > 0)
                        GlobalVar.TrialWedgeInternal[GlobalVar.TrialWedgeInternal.Count - 1].TwDetails.Add(twDetails);
                }
                else
                {
                    if (GlobalVar.TrialWedgeExternal.Count > 0)
                        GlobalVar.TrialWedgeExternal[GlobalVar.TrialWedgeExternal.Count - 1].TwDetails.Add(twDetails);
                }
            }
            else
            {
                // Seismic rows also carry the inertia angle, FPae and FKae.
                double factheta = CalcThetaExternal();

                GlobalVar.TrialWedgePrintDetailsSeismic twDetailsSeismic = new GlobalVar.TrialWedgePrintDetailsSeismic();
                twDetailsSeismic.Wedge = n;
                twDetailsSeismic.YDistance = yDistance;
                twDetailsSeismic.Rho = rho;
                twDetailsSeismic.Theta = factheta;
                twDetailsSeismic.W = weight;
                twDetailsSeismic.Length = length;
                twDetailsSeismic.Qll = liveLoad;
                twDetailsSeismic.Qll2 = liveLoad2;
                twDetailsSeismic.Dl = deadLoad;
                twDetailsSeismic.Dl2 = deadLoad2;
                twDetailsSeismic.Fpa = Ep.FPa;
                twDetailsSeismic.Fpae = Ep.FPae;
                twDetailsSeismic.FpaS = Ep.FPqLL;
                twDetailsSeismic.fpaS2 = Ep.FPqLL2;
                twDetailsSeismic.fpaSd = Ep.FPqDL;
                twDetailsSeismic.fpaSd2 = Ep.FPqDL2;
                twDetailsSeismic.fpaSUniform = Ep.FPaSUniform;
                twDetailsSeismic.fpaC = -Ep.FPaC;
                // The seismic total uses FPae in place of FPa.
                twDetailsSeismic.FpaT = Ep.FPae + Ep.FPqLL + Ep.FPqLL2 + Ep.FPqDL + Ep.FPqDL2 + Ep.FPaSUniform - Ep.FPaC;
                twDetailsSeismic.FKa = Ep.FKa;
                twDetailsSeismic.FKae = Ep.FKae;
                if (FZoneInternalLocal)
                {
                    if (GlobalVar.TrialWedgeInternalSeismic.Count > 0)
                        GlobalVar.TrialWedgeInternalSeismic[GlobalVar.TrialWedgeInternalSeismic.Count - 1]
                            .TwDetailsSeismic.Add(twDetailsSeismic);
                }
                else
                {
                    if (GlobalVar.TrialWedgeExternalSeismic.Count > 0)
                    {
                        GlobalVar.TrialWedgeExternalSeismic[GlobalVar.TrialWedgeExternalSeismic.Count - 1]
                            .TwDetailsSeismic.Add(twDetailsSeismic);
                    }
                }
            }
        }
    }
}
