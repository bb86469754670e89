/*
 * Searches circular slip surfaces through a block wall and its soils and reports factors of safety
 * by the method of slices. MakeRegions creates the soil layers, and DefineRegions outlines them
 * into GlobalVar.LayerData; DefineInputPoints and a DefineExitPoints overload fill the candidate
 * entry and exit points. Calc_Compound_Stability and Calc_Global_Stability pair entries with
 * exits, fit a circle with FindCenters and grow it with IncRadius. For each circle, CallBishop
 * cuts slices, assigns layers and weights, seeds a factor with NormalMethod and iterates Bishop.
 * The current circle lives in GlobalVar.arc, the GlobalVar.Global flag switches branches
 * throughout, and accepted circles collect in SlopeStructure.CompoundData or GlobalData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CydaZo;
using CydaZo.Routines;

namespace CydaZo
{
    /// <summary>
    /// Most working state is shared through GlobalVar rather than held here: the current circle,
    /// the layer list and both slice lists. Settings such as SearchIncrements, the Selected index
    /// limits and the radius limits are read through GlobalVar.SlopeDesign, not through this
    /// instance, so that reference must point at the object running the search.
    /// </summary>
    public class SlopeDesign
    {
        /// <summary>
        /// Set by the constructor from the design. CalcFaceResistance reads its DesignMethod to
        /// pick which vertical force sum feeds the base shear, and DefineRegions reads
        /// VertInterface through GlobalVar.SlopeDesign.
        /// </summary>
        public Section Section { get; set; }
        /// <summary>
        /// Built by the constructor from the design's wall structure. It holds the wall rows,
        /// geometry points, soils and reinforcement the calculations read, and it receives the
        /// slice lists and the accepted circles. It stays null when the constructor finds no wall
        /// design, and most methods dereference it.
        /// </summary>
        public SlopeStructure SlopeStructure;

        //Wall into layers
        public DSNLayerData Foundation;
        /// <summary>
        /// Layer regions are created by MakeRegions and outlined by DefineRegions, which adds them
        /// to GlobalVar.LayerData as Foundation, LevelingPad, Wall, ReinforcedFill, RetainedFill
        /// and, when SelectFill is set, RockFill. Code elsewhere in this class indexes LayerData by
        /// that order, for example 0 for foundation soil, 3 for reinforced fill and 4 for retained
        /// fill. The stability runs replace Wall.Soils with either the reinforced fill soil or the
        /// face soil.
        /// </summary>
        public DSNLayerData Wall { get; set; }
        public DSNLayerData LevelingPad { get; set; }
        public DSNLayerData ReinforcedFill;
        public DSNLayerData RetainedFill;
        /// <summary>
        /// Stays null unless SlopeStructure.SelectFill is set when MakeRegions runs; DefineRegions
        /// then outlines it and adds it last to LayerData.
        /// </summary>
        public DSNLayerData RockFill;

        //Variables for Compound Failure Arc Circle Search
        public List<PointF> EnterPts;
        /// <summary>
        /// Candidate exit points on the ground in front of the wall or on its face, paired with
        /// EnterPts by both stability searches. Either DefineExitPoints overload clears and refills
        /// it.
        /// </summary>
        public List<PointF> ExitPts;
        /// <summary>
        /// Holds, for each index of ExitPts, the block origin at that exit elevation. Only the
        /// parameterless DefineExitPoints fills it, in step with ExitPts. Calc_Compound_Stability
        /// copies FacePts[exitCount] into the circle's Point4, so a compound search needs that
        /// overload to have run.
        /// </summary>
        public List<PointF> FacePts;
        /// <summary>
        /// Step length used by IncRadius to push the circle outward and by Calc_Global_Stability to
        /// shift the middle point to the right. GlobalDesign replaces a value of zero or less with
        /// 1.
        /// </summary>
        public double SearchIncrements;
        public double PointIncrements;
        /// <summary>
        /// Number of SearchIncrements steps that IncRadius places the middle point away from the
        /// chord midpoint. Calc_Compound_Stability resets it to 1 for each pair, CompoundDesign
        /// starts it at 2, and GlobalDesign starts it from the current offset of the curve point.
        /// </summary>
        public int arccounter;
        /// <summary>
        /// When non-zero, GlobalDesign writes this value into the circle's radius before the first
        /// analysis.
        /// </summary>
        public double arcradius;
        /// <summary>
        /// One-based index limits on the entry and exit points; the To fields give the inclusive
        /// upper index. Calc_Compound_Stability treats a value of zero or more as active, while
        /// Calc_Global_Stability needs a value above zero.
        /// </summary>
        public int SelectedInput;
        public int SelectedOutput;
        public int SelectedInputTo;
        public int SelectedOutputTo;
        /// <summary>
        /// Radius limits checked by IncRadius. Only values above -1 are applied, so -1 or less
        /// leaves that side open.
        /// </summary>
        public double SelectedRadiusMin;
        public double SelectedRadiusMax;

        /// <summary>
        /// Fraction of GradeTop.Y used as the spacing between search points. Both point-defining
        /// methods overwrite it with their argument divided by 100, so 20 gives 0.2.
        /// </summary>
        double _increment = 0.2;

        /// <summary>
        /// Takes the last wall structure of the design's section. With no rows it shows a message
        /// and returns before Section and SlopeStructure are set. Otherwise it builds a fresh
        /// SlopeStructure, empties the shared slice lists and picks the soil used for the wall
        /// face.
        /// </summary>
        public SlopeDesign(Design design)
        {
            WallStructure wallref = design.Section.WallStructures[design.Section.WallStructures.Count - 1];

            if (wallref == null || wallref.WallRows.Count == 0)
            {
                MessageBox.Show("No wall design has been done, please do a gravity " + Environment.NewLine + "or reinforced design first.");
                return ;
            }

            Section = design.Section;
            // Slice containers start empty and both GlobalVar slice lists are replaced, so slices
            // left by an earlier design are not carried into this one.
            SlopeStructure = new SlopeStructure(design.WallStructureRef,design.Section.DesignMethod) {Slices = new List<List<Slices>>(),SliceData = new List<Slices>()};
            GlobalVar.compoundslicedata = new List<Slices>();
            GlobalVar.globalslicedata = new List<Slices>();

            // One block vendor, matched by company name, gets fixed face strength values. For
            // other vendors the values come from the second wall row when it has concrete.
            if (GlobalVar.BlockVendor.CompanyName == @"Envirolok")
            {
                // Uses a fixed 34 degree friction angle, an intercept converted from 100 psf, and
                // the unit weight of the second wall row.
                SlopeStructure.BlockFace = new Soils(Util.Radians(34.0), Util.psf_kNm2(100), SlopeStructure.WallRows[1].Density_M, "Face", 0.3, 2.68);
            }
            else
            {
                // Row index 1 must exist for the blend below. With a single row or no concrete
                // volume, the internal soil's friction angle is used instead.
                if (SlopeStructure.WallRows.Count > 1 && SlopeStructure.WallRows[1].Concrete_Vol > 0)
                {
                    // Unit weight is the volume-weighted blend of block concrete and drain-zone
                    // soil. For example, Concrete_Vol 0.6 at density 22 and Granular_V 0.4 at
                    // gamma 19 give (13.2 + 7.6) / 1.0 = 20.8. Friction is fixed at 30 degrees and
                    // the intercept comes from the row.
                    SlopeStructure.BlockFace = new Soils(Util.Radians(30.0), SlopeStructure.WallRows[1].Intercept_M, (SlopeStructure.WallRows[1].Concrete_Vol * SlopeStructure.WallRows[1].Density_M + SlopeStructure.WallRows[1].Granular_V * SlopeStructure.DrainZoneSoil.Gamma) / (SlopeStructure.WallRows[1].Concrete_Vol + SlopeStructure.WallRows[1].Granular_V), "Face", 0.4, 2.68);
                }
                else
                {
                    // Fallback: internal soil friction, zero intercept and the first row's
                    // density.
                    SlopeStructure.BlockFace = new Soils(SlopeStructure.InternalSoil.Phi, Util.psf_kNm2(0.0), SlopeStructure.WallRows[0].Density_M, "Face", 0.3, 2.68);
                }
            }

        }

        /// <summary>
        /// Returns through the refs the origin and the back corner of the wall row whose elevation
        /// band contains the given elevation. Row i matches when its origin lies at or below the
        /// elevation and row i-1's origin lies at or above it. There is no break, so the last
        /// matching row wins, and an elevation equal to a row boundary resolves to the higher
        /// index. When nothing matches, both refs keep their incoming values.
        /// </summary>
        public void FindBlockOrigin(double elevation, ref PointF origin, ref PointF backPoint)
        {
            for (int i = 1; i < SlopeStructure.WallRows.Count; ++i)
            {
                if (elevation >= SlopeStructure.WallRows[i].BlockOrigin.Y && elevation <= SlopeStructure.WallRows[i - 1].BlockOrigin.Y)
                {
                    origin = SlopeStructure.WallRows[i].BlockOrigin;
                    // The back corner is the origin shifted right by the row length, at the same
                    // elevation.
                    backPoint = new PointF((float)(SlopeStructure.WallRows[i].BlockOrigin.X + SlopeStructure.WallRows[i].Length), SlopeStructure.WallRows[i].BlockOrigin.Y);
                }
            }
        }

        /// <summary>
        /// Builds exit points on the wall face, one per block course, with FacePts filled index for
        /// index. Both branches pair the points the same way: the exit point is the block origin
        /// when noFace is set and the back corner otherwise, and the face point is always the
        /// origin.
        /// </summary>
        public void DefineExitPoints()
        {
            // Course height: gravity walls with more than one row use row 1, a single-row gravity
            // wall uses row 0, and other walls use row 1. The named vendor always uses row 0.
            var blockHeight = GlobalVar.Gravity ? SlopeStructure.WallRows.Count > 1 ? SlopeStructure.WallRows[1].Height_M : SlopeStructure.WallRows[0].Height_M : SlopeStructure.WallRows[1].Height_M;
            if (GlobalVar.BlockVendor.CompanyName == @"Envirolok") blockHeight = SlopeStructure.WallRows[0].Height_M;

            if (ExitPts == null) ExitPts = new List<PointF>();
            else ExitPts.Clear();
            if (FacePts == null) FacePts = new List<PointF>();
            else FacePts.Clear();

            // Gravity walls, other than the named vendor, take every row from the last index to
            // the first.
            if (GlobalVar.Gravity && GlobalVar.BlockVendor.CompanyName != @"Envirolok")
            {
                for (int i = SlopeStructure.WallRows.Count - 1; i > -1; --i)
                {
                    var exitPt = SlopeStructure.noFace
                    ? new PointF(SlopeStructure.WallRows[i].BlockOrigin.X, SlopeStructure.WallRows[i].BlockOrigin.Y)
                    : new PointF((float)(SlopeStructure.WallRows[i].BlockOrigin.X + SlopeStructure.WallRows[i].Length), SlopeStructure.WallRows[i].BlockOrigin.Y);
                    ExitPts.Add(exitPt);
                    var facePt = new PointF(SlopeStructure.WallRows[i].BlockOrigin.X, SlopeStructure.WallRows[i].BlockOrigin.Y);
                    FacePts.Add(facePt);
                }
            }
            else
            {
                // The starting course is the embedment depth divided by course height, rounded to
                // the nearest integer (ties to even) and raised to at least 1. For example,
                // Embed.Y 0.45 and height 0.2 give 2.25, so course 2 at elevation 0.4.
                var i = Convert.ToInt32(SlopeStructure.GeoPts.Embed.Y / blockHeight);
                if (i < 1) i = 1;

                var exitPt = new PointF(0, 0);
                var facePt = new PointF(0, 0);

                // Runs at least once and stops when the next course elevation reaches the wall
                // height. FindBlockOrigin writes the origin into exitPt and the back corner into
                // facePt, so the local names are swapped relative to what they hold. When no row
                // matches, the previous course's points are repeated.
                do
                {
                    FindBlockOrigin(i * blockHeight, ref exitPt, ref facePt);
                    ExitPts.Add(SlopeStructure.noFace ? exitPt : facePt);
                    FacePts.Add(exitPt);
                    ++i;
                }
                while (i * blockHeight < SlopeStructure.Geometry.Ht);
            }
        }

        /// <summary>
        /// Compound search through the wall face. For each entry and exit pair it builds a starting
        /// circle and hands it to CompoundDesign, which keeps every circle of growing radius until
        /// one fails. It needs EnterPts, ExitPts and a FacePts entry for each exit, and it reports
        /// progress by entry position. Results are then sorted so that CompoundData[0] has the
        /// lowest Bishop factor.
        /// </summary>
        public void Calc_Compound_Stability(dSetProgessBar setProgressBar)
        {
            // Setting Global to false switches slicing, bottom points, the normal method and the
            // Bishop sums into their compound branches.
            GlobalVar.Global = false;
            SlopeStructure.CompoundData.Clear();

            // With no face, the wall region is analysed with reinforced fill soil; otherwise it
            // uses the face soil chosen by the constructor.
            Wall.Soils = SlopeStructure.noFace ? ReinforcedFill.Soils : SlopeStructure.BlockFace;

            int enterCount = 0;
            int exitCount = 0;
            var tempdata = new List<Slices>();
            if (enterCount > EnterPts.Count - 1) enterCount = EnterPts.Count - 1;
            if (exitCount > ExitPts.Count - 1) exitCount = ExitPts.Count - 1;

            // A first circle is built from the first entry and exit, with the chord midpoint as
            // the middle point, and runs FindCenters and one IncRadius step before the loop. The
            // loop then rebuilds the circle for every pair, including the first.
            PointF vpt2 = new PointF((EnterPts[enterCount].X + ExitPts[exitCount].X) / 2.0F, (EnterPts[enterCount].Y + ExitPts[exitCount].Y) / 2.0F);

            GlobalVar.arc = new FailurePointData(EnterPts[enterCount], vpt2, ExitPts[exitCount]);
            GlobalVar.arc.ID++;
            // Point4 carries the face point at the exit elevation; compound slicing starts at its
            // X.
            GlobalVar.arc.Point4 = FacePts[exitCount];
            FindCenters(GlobalVar.arc.Point2);

            arccounter = 1;
            IncRadius(GlobalVar.SlopeDesign.SearchIncrements);
            do
            {
                // Progress is the entry's X position across the range of entry X values; for
                // example, entries from 10 to 30 with the current one at 15 give 25. Values above
                // 100 are not reported.
                var progress = (int)((EnterPts[enterCount].X - EnterPts[0].X) / (EnterPts[EnterPts.Count - 1].X - EnterPts[0].X) * 100.0F);
                if (progress <= 100) setProgressBar(progress);
                do
                {
                    //Check to see if we are in the selected input output range
                    if (GlobalVar.SlopeDesign.SelectedInput >= 0)
                    {
                        // Selection indices are one-based: with SelectedInput 3 and
                        // SelectedInputTo 5, only entry indices 2 to 4 are analysed. An entry
                        // outside the range is skipped by stepping through its exits one at a
                        // time, because continue jumps to the exit loop's condition.
                        if (enterCount < GlobalVar.SlopeDesign.SelectedInput - 1)
                        {
                            ++exitCount;
                            continue;
                        }
                        if (enterCount > GlobalVar.SlopeDesign.SelectedInputTo - 1)
                        {
                            ++exitCount;
                            continue;
                        }
                    }
                    // Applies the same filter to the exit index; for example, SelectedOutput 1
                    // with SelectedOutputTo 4 keeps exits 0 to 3.
                    if (GlobalVar.SlopeDesign.SelectedOutput >= 0)
                    {
                        if (exitCount < GlobalVar.SlopeDesign.SelectedOutput - 1)
                        {
                            ++exitCount;
                            continue;
                        }
                        if (exitCount > GlobalVar.SlopeDesign.SelectedOutputTo - 1)
                        {
                            ++exitCount;
                            continue;
                        }
                    }
                    // Each pair starts from a straight chord. The middle point is the midpoint of
                    // entry and exit, Point4 takes the matching face point, and FindCenters
                    // followed by IncRadius moves the middle point one step off the chord so the
                    // circle has curvature.
                    vpt2 = new PointF((EnterPts[enterCount].X + ExitPts[exitCount].X) / 2.0F, (EnterPts[enterCount].Y + ExitPts[exitCount].Y) / 2.0F);

                    GlobalVar.arc = new FailurePointData(EnterPts[enterCount], vpt2, ExitPts[exitCount]);
                    GlobalVar.arc.ID++;
                    GlobalVar.arc.Point4 = FacePts[exitCount];
                    FindCenters(vpt2);

                    IncRadius(GlobalVar.SlopeDesign.SearchIncrements);

                    tempdata.Clear();
                    // FindCenters runs again on the curve point that IncRadius produced. A failed
                    // check rejects the pair and moves on to the next exit.
                    if (!FindCenters(GlobalVar.arc.Point2))
                    {
                        ++exitCount;
                        continue;
                    }
                    // CompoundDesign grows this circle and records each acceptable one. arccounter
                    // is reset afterwards so the next pair starts one step from its chord.
                    CompoundDesign();
                    ++exitCount;
                    arccounter = 1;
                }
                while (exitCount < ExitPts.Count);
                ++enterCount;
                exitCount = 0;
                arccounter = 1;
            }
            while (enterCount < EnterPts.Count);
            // The ascending sort on the Bishop factor puts the critical circle first.
            SlopeStructure.CompoundData.Sort(delegate (FailurePointData p1, FailurePointData p2) { return p1.MinBishopFs.CompareTo(p2.MinBishopFs); });
        }

        /// <summary>
        /// Pullout resistance of a reinforcement layer, capped at its long-term strength. It uses
        /// reinforced fill soil from LayerData index 3: 2 × length × height × unit weight × tan φ,
        /// scaled by 0.9 and divided by 1.5. For example, height 2, length 3, unit weight 18 and
        /// tan φ 0.6 give 2·3·2·18·0.6·0.9/1.5 = 77.76, so with ltds 50 the result is 50. A
        /// negative height throws.
        /// </summary>
        double CalcPullout(double slht, double reinLength, double ltds)
        {
            if (slht < 0)
                throw new ArgumentOutOfRangeException(@"slht");
            double u = 2.0 * reinLength * slht * GlobalVar.LayerData[3].Soils.Gamma * Math.Tan(GlobalVar.LayerData[3].Soils.Phi) * 0.9 / 1.5;
            if (u < ltds)
                return u;
            else
                return ltds;
        }

        /// <summary>
        /// Sums the leading slices whose mid-base lies left of the circle's Point3: their widths go
        /// into sumCoh and their weights into sumVertical. Both refs are overwritten, not added to.
        /// Each slice's Weight is counted once, at the last layer index. NormalMethod uses the
        /// results as face length and face normal force.
        /// </summary>
        static void CalcFace(ref double sumCoh, ref double sumVertical, List<Slices> sliceData)
        {
            int n = 0; // counter variable
            double sumWeight = 0.0, Lh = 0;
            while (sliceData[n].MidBase.X < GlobalVar.arc.Point3.X) //cweight horizontal distance
            {
                Lh += sliceData[n].SliceWidth;
                for (int i = sliceData[n].LayerInfo.Count() - 1; i >= 0; --i)
                {
                    // if its the first layer the soil is unsaturated
                    if (i == sliceData[n].LayerInfo.Count() - 1)
                        sumWeight += sliceData[n].Weight;
                    // else soil is saturated
                    else
                        continue; // Weight already holds the whole slice
                }
                ++n;
            }
            // sum weight
            sumVertical = sumWeight;
            sumCoh = Lh;
        }

        /// <summary>
        /// Shear capacity at the face for a given normal force and contact length. It is the lower
        /// of the connection strength of the reinforcement at Point4's elevation and the block
        /// interface strength of wall row 1. For example, normal 10, length 2, intercept 5 and a
        /// slope tangent of 0.5 give an interface value of 15, and a connection value of 12 makes
        /// the result 12.
        /// </summary>
        private double CalcFaceResistance(double normal, double length)
        {
            double interceptResistance;
            double resistance = 0.0;
            // The first reinforcement within 0.1 ft of Point4's elevation sets the connection
            // value. A connection value of zero or less counts as none, and then the interface
            // value alone is returned.
            foreach (Reinforcing t in SlopeStructure.Reinforcing)
            {
                if (!(Math.Abs(t.ReinOrigin.Y - GlobalVar.arc.Point4.Y) < Util.ft_mt(0.1))) continue;
                resistance = normal * Math.Tan(t.ConnRec.PeakSlope1) + t.ConnRec.PeakIntercept1_M;
                break;
            }

            // Global circles always get the interface-limited value and skip the base case below.
            if (GlobalVar.Global)
            {
                interceptResistance = length * SlopeStructure.WallRows[1].Intercept_M
                    + normal * Math.Tan(SlopeStructure.WallRows[1].Slope);
                if (resistance > 0)
                    return Math.Min(resistance, interceptResistance);
                else
                    return (interceptResistance);
            }
            // A compound circle exiting within 0.1 ft of zero elevation uses the wall's base shear
            // instead. The shear comes from SumV for the NCMA_09_3rd_Ed and AASHTO_2002 methods
            // and from SumVLRFD_Service for the others, and the connection value is discarded.
            if (GlobalVar.arc.Point3.Y < Util.ft_mt(0.1))
            {
                resistance = Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed || Section.DesignMethod == TDesignMethod.AASHTO_2002 ? SlopeStructure.GetBaseShear(SlopeStructure.ResultData.SumV) : SlopeStructure.GetBaseShear(SlopeStructure.ResultData.SumVLRFD_Service);
                return resistance;
            }
            interceptResistance = length * SlopeStructure.WallRows[1].Intercept_M
                + normal * Math.Tan(SlopeStructure.WallRows[1].Slope);
            if (resistance > 0)
                return (Math.Min(resistance, interceptResistance));
            return (interceptResistance);
        }

        /// <summary>
        /// Non-iterative slice sum: factor = (soil resistance + boundary force + reinforcement) /
        /// driving. The result is written to GlobalVar.arc.MinNormalFs only when it exceeds 0.001
        /// and soil resistance exceeds 1.0; otherwise the circle's previous MinNormalFs is returned
        /// unchanged. Along the way it sets each slice's surcharge weights, which Bishop reads
        /// later, and in compound mode it may overwrite slice soil properties. rotation scales the
        /// reinforcement direction as a fraction of the base angle.
        /// </summary>
        public double NormalMethod(double rotation, List<Slices> slicesData)
        {
            int reinforcedSlice; //  slice number that the reinforcing is on.
            int layerIndex;
            double sliceWidth, slope, lengthReinf, weight, rotationAngle, pullout, interceptResistance, seismicForce, seismicArm;
            double sumRes = 0.0, sumDrv = 0.0, sumReinforcement = 0.0, sumBoundary = 0.0, faceLength = 0.0, faceWeight = 0.0;
            // Boundary force at the face: [0] and [1] are its components, [2] is the angle
            // atan([1]/[0]), and [3] is the magnitude.
            var boundaryForce = new double[4];
            foreach (Slices t1 in slicesData)
            {
                sliceWidth = t1.SliceWidth;
                slope = t1.MidTop.Y - t1.MidBase.Y;
                weight = t1.Weight;
                // Slices with no width or no height above the arc add nothing.
                if (sliceWidth <= 0 || slope <= 0) continue; //continue to next slice


                if (!GlobalVar.Global)
                {
                    // In compound mode only slices starting at or right of Point3 count; material
                    // left of it enters through the face boundary force.
                    if (!(t1.Slice_pts[0].X >= GlobalVar.arc.Point3.X)) continue;
                    if (t1.Slice_pts[0].X == GlobalVar.arc.Point3.X) //slice stradle point 3, then rotate boundary forces
                        CalcFace(ref faceLength, ref faceWeight, slicesData);
                    else
                    {
                        // A surcharge applies only to a slice lying strictly inside the load's
                        // offset-to-width span, as load times slice width. The second uniform span
                        // reuses UniformLoad and adds to the first.
                        if (t1.Slice_pts[1].X > SlopeStructure.GeoPts.LLOffset.X && t1.Slice_pts[2].X < SlopeStructure.GeoPts.LLWidth.X)
                            t1.QLiveWeight = SlopeStructure.Geometry.LiveLoad * sliceWidth;
                        else
                            t1.QLiveWeight = 0.0;

                        if (t1.Slice_pts[1].X > SlopeStructure.GeoPts.LL2Offset.X && t1.Slice_pts[2].X < SlopeStructure.GeoPts.LL2Width.X)
                            t1.QLl2Weight = SlopeStructure.Geometry.LiveLoad2 * sliceWidth;
                        else
                            t1.QLl2Weight = 0.0;

                        // Dead load also needs its offset elevation to lie above the slice's
                        // mid-base, in addition to the span test.
                        if (SlopeStructure.GeoPts.DLOffset.Y > t1.MidBase.Y)
                        {
                            if (t1.Slice_pts[1].X > SlopeStructure.GeoPts.DLOffset.X && t1.Slice_pts[2].X < SlopeStructure.GeoPts.DLWidth.X)
                                t1.QDeadWeight = SlopeStructure.Geometry.DeadLoad * sliceWidth;
                            else
                            {
                                t1.QDeadWeight = 0.0;
                            }
                        }
                        else { t1.QDeadWeight = 0.0; }

                        if (t1.Slice_pts[1].X > SlopeStructure.GeoPts.UniformOffset.X && t1.Slice_pts[2].X < SlopeStructure.GeoPts.UniformWidth.X)
                            t1.QUniformWeight = SlopeStructure.Geometry.UniformLoad * sliceWidth;
                        else
                            t1.QUniformWeight = 0.0;

                        if (t1.Slice_pts[1].X > SlopeStructure.GeoPts.UniformOffset2.X && t1.Slice_pts[2].X < SlopeStructure.GeoPts.UniformWidth2.X)
                            t1.QUniformWeight += SlopeStructure.Geometry.UniformLoad * sliceWidth;
                        else
                            t1.QUniformWeight += 0.0;

                        // Surcharges join the weight used below for both resistance and driving.
                        weight += t1.QLiveWeight + t1.QLl2Weight + t1.QDeadWeight + t1.QUniformWeight;
                    }

                    #region sum forces

                    if (weight <= 0) continue;
                    // Seismic force is weight × SeismicAm / 2. Its moment arm, divided by the
                    // radius below, converts it into a force along the arc.
                    if (SlopeStructure.Seismic.SeismicOn)
                    {
                        seismicForce = weight * SlopeStructure.Seismic.SeismicAm / 2.0;
                        seismicArm = (GlobalVar.arc.Radius - slope / 2.0 * Math.Cos(t1.Alpha)) * Math.Cos(t1.Alpha);
                    }
                    else
                    {
                        seismicForce = 0.0; seismicArm = 0.0;
                    }
                    var distArmSoilLoad = GlobalVar.arc.Radius;
                    // Reinforcement counts for a slice when its elevation lies between the Y of
                    // Slice_pts[0] (inclusive) and Slice_pts[3] (exclusive) and its far end
                    // reaches past the slice mid-base.
                    for (int i = 0; i < SlopeStructure.Reinforcing.Count; ++i)
                    {
                        if (SlopeStructure.Reinforcing[i].ReinOrigin.Y < t1.Slice_pts[0].Y) continue;
                        if (SlopeStructure.Reinforcing[i].ReinOrigin.Y >= t1.Slice_pts[3].Y) continue;
                        if (SlopeStructure.Reinforcing[i].ReinOrigin.X + SlopeStructure.Reinforcing[i].Lngth <= t1.MidBase.X) //if the reinforcing is centered on this slice
                            continue;
                        reinforcedSlice = i;
                        if (SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X + SlopeStructure.Reinforcing[reinforcedSlice].Lngth > t1.MidBase.X)
                            // if the reinforcing slice has crossed the vertical of the failure mass
                        {

                            rotationAngle = rotation * t1.Alpha;
                            // Embedment is the shorter side measured from the mid-base: with
                            // origin 0, length 5 and mid-base 2 it is min(2, 3) = 2.
                            if (Math.Abs(t1.MidBase.X - SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X) < Math.Abs(SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X + SlopeStructure.Reinforcing[i].Lngth - t1.MidBase.X))
                                lengthReinf = t1.MidBase.X - SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X;
                            else
                                lengthReinf = SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X + SlopeStructure.Reinforcing[i].Lngth - t1.MidBase.X;
                            pullout = CalcPullout(slope, lengthReinf, SlopeStructure.Reinforcing[reinforcedSlice].Ltds);
                            // Pullout is projected onto the base direction rotated by rotation ×
                            // Alpha, so rotation 1 gives cos 0, the full pullout.
                            sumReinforcement += pullout * Math.Cos(t1.Alpha - rotationAngle);
                        }
                    }
                    if (!GlobalVar.Global)
                    {
                        if (!SlopeStructure.noFace)
                        {
                            // With a face, slices between Point4 and Point3 take retained fill
                            // properties from LayerData index 4.
                            if (t1.MidBase.X > GlobalVar.arc.Point4.X && t1.MidBase.X < GlobalVar.arc.Point3.X)
                            {
                                t1.Soil.Phi = GlobalVar.LayerData[4].Soils.Phi;
                                t1.Soil.Coh = GlobalVar.LayerData[4].Soils.Coh;
                                t1.Soil.Gamma = GlobalVar.LayerData[4].Soils.Gamma;
                            }
                        }
                        else
                        {
                            if (t1.Slice_pts[1].X <= GlobalVar.arc.Point3.X)
                            {
                                foreach (Reinforcing t2 in SlopeStructure.Reinforcing)
                                {
                                    if (!(t2.ReinOrigin.Y + 0.2 >= GlobalVar.arc.Point3.Y)) continue;
                                    // Without a face, slices left of Point3 take the weaker of the
                                    // connection and reinforcement shear strengths, each evaluated
                                    // with the face length and face weight. Every reinforcement at
                                    // or above Point3, within a 0.2 tolerance, is tested, and the
                                    // last one decides.
                                    if (faceLength * t2.ConnRec.PeakIntercept1_M + faceWeight * Math.Tan(t2.ConnRec.PeakSlope1) < faceLength * t2.ShearRec.Intercept_M + faceWeight * Math.Tan(Util.Radians(t2.ShearRec.Slope)))
                                    {
                                        t1.Soil.Phi = t2.ConnRec.PeakSlope1;
                                        t1.Soil.Coh = t2.ConnRec.PeakIntercept1_M;
                                    }
                                    else
                                    {
                                        t1.Soil.Phi = t2.ShearRec.Slope;
                                        t1.Soil.Coh = t2.ShearRec.Intercept_M;

                                    }
                                }
                            }
                        }
                    }
                    // The slice whose Slice_pts[1] sits exactly on Point3 contributes the boundary
                    // force instead of its own resistance and driving.
                    if (t1.Slice_pts[1].X == GlobalVar.arc.Point3.X && !GlobalVar.Global) //this finds the condition of krep sumRes
                    {
                        // The passive coefficient (1 + sin φ)/(1 − sin φ) of the foundation soil
                        // applies when Point3 is at zero elevation, with layer index 1 for the
                        // face shear. Otherwise there is no passive term and layer index 2 is
                        // used.
                        if (GlobalVar.arc.Point3.Y == 0)
                        {
                            if (SlopeStructure.Geometry.LpThickness == 0)
                                interceptResistance = (1.0 + Math.Sin(GlobalVar.LayerData[0].Soils.Phi)) / (1.0 - Math.Sin(GlobalVar.LayerData[0].Soils.Phi));
                            else
                                interceptResistance = (1.0 + Math.Sin(GlobalVar.LayerData[0].Soils.Phi)) / (1.0 - Math.Sin(GlobalVar.LayerData[0].Soils.Phi));
                            layerIndex = 1;
                        }
                        else
                        {
                            interceptResistance = 0.0;
                            layerIndex = 2;
                        }

                        // Passive thrust is ½ γ Embed² K; for example, γ 18, Embed 0.6 and φ 30°
                        // (K = 3) give 0.5·18·0.36·3 = 9.72.
                        double ahdp = 0.5 * GlobalVar.LayerData[0].Soils.Gamma * Util.Square(SlopeStructure.Geometry.Embed) * interceptResistance;
                        boundaryForce[0] = faceLength * GlobalVar.LayerData[layerIndex].Soils.Coh + faceWeight * Math.Tan(GlobalVar.LayerData[layerIndex].Soils.Phi) + ahdp;
                        // Without a face the boundary force is horizontal. With a face, both
                        // components are set to Util.ppf_knm(200), which gives an angle of 45
                        // degrees.
                        if (SlopeStructure.noFace)
                        {
                            boundaryForce[1] = 0.0; boundaryForce[2] = 0.0;
                        }
                        else
                        {
                            boundaryForce[0] = Util.ppf_knm(200.0); boundaryForce[1] = Util.ppf_knm(200.0);
                            if (boundaryForce[0] > 0) boundaryForce[2] = Math.Atan(boundaryForce[1] / boundaryForce[0]);
                            else boundaryForce[2] = Math.PI / 2;
                        }

                        // The magnitude is projected onto the base by cos(Alpha − angle); with no
                        // face this reduces to boundaryForce[0] × cos Alpha.
                        boundaryForce[3] = Math.Sqrt(Util.Square(boundaryForce[0]) + Util.Square(boundaryForce[1]));
                        sumBoundary += boundaryForce[3] * Math.Cos(t1.Alpha - boundaryForce[2]);
                    }
                    else
                    {
                        // Slice terms use the first recorded layer's soil: cohesion × width plus
                        // (1 − ru) × W cos α tan φ resisting, against W sin α plus the seismic
                        // share driving.
                        sumRes += t1.LayerInfo[0].SoilLayer.Coh * sliceWidth + (1 - t1.ru) * weight * Math.Cos(t1.Alpha) * Math.Tan(t1.LayerInfo[0].SoilLayer.Phi);
                        sumDrv += weight * Math.Sin(t1.Alpha) + seismicForce * seismicArm / distArmSoilLoad;

                    }
                    #endregion
                }
                else //global calcs
                {
                    // Global slices test the load spans inclusively for live and dead load and
                    // strictly for uniform load.
                    if (t1.Slice_pts[1].X >= SlopeStructure.GeoPts.LLOffset.X && t1.Slice_pts[2].X <= SlopeStructure.GeoPts.LLWidth.X)
                        t1.QLiveWeight = SlopeStructure.Geometry.LiveLoad * sliceWidth;
                    else
                        t1.QLiveWeight = 0.0;

                    if (t1.Slice_pts[1].X >= SlopeStructure.GeoPts.LL2Offset.X && t1.Slice_pts[2].X <= SlopeStructure.GeoPts.LL2Width.X)
                        t1.QLl2Weight = SlopeStructure.Geometry.LiveLoad2 * sliceWidth;
                    else
                        t1.QLl2Weight = 0.0;

                    //Dead Loads

                    if (SlopeStructure.GeoPts.DLOffset.Y > t1.MidBase.Y)
                    {
                        if (t1.Slice_pts[1].X >= SlopeStructure.GeoPts.DLOffset.X && t1.Slice_pts[2].X <= SlopeStructure.GeoPts.DLWidth.X)
                            t1.QDeadWeight = SlopeStructure.Geometry.DeadLoad * sliceWidth;
                        else
                        { t1.QDeadWeight = 0.0; }
                    }
                    else { t1.QDeadWeight = 0.0; }

                    //Uniform Loads
                    if (t1.Slice_pts[1].X > SlopeStructure.GeoPts.UniformOffset.X && t1.Slice_pts[2].X < SlopeStructure.GeoPts.UniformWidth.X)
                        t1.QUniformWeight = SlopeStructure.Geometry.UniformLoad * sliceWidth;
                    else
                        t1.QUniformWeight = 0.0;

                    if (t1.Slice_pts[1].X > SlopeStructure.GeoPts.UniformOffset2.X && t1.Slice_pts[2].X < SlopeStructure.GeoPts.UniformWidth2.X)
                        t1.QUniformWeight += SlopeStructure.Geometry.UniformLoad * sliceWidth;
                    else
                        t1.QUniformWeight += 0.0;
                    // In global mode the surcharges are added to the weight only when seismic is
                    // off, and the seismic force uses the weight without them.
                    if (SlopeStructure.Seismic.SeismicOn)
                    {
                        seismicForce = weight * SlopeStructure.Seismic.SeismicAm / 2.0;
                        seismicArm = (GlobalVar.arc.Radius - slope / 2.0 * Math.Cos(t1.Alpha)) * Math.Cos(t1.Alpha);
                    }
                    else
                    {
                        weight += t1.QLiveWeight + t1.QLl2Weight + t1.QDeadWeight + t1.QUniformWeight;
                        seismicForce = 0.0; seismicArm = 0.0;
                    }
                    var distArmSoilLoad = GlobalVar.arc.Radius;
                    #region globalcalcs
                    // Reinforcement is skipped entirely when noRein is set.
                    if (!SlopeStructure.noRein)
                    {
                        for (int i = 0; i < SlopeStructure.Reinforcing.Count; ++i)
                        {
                            if (SlopeStructure.Reinforcing[i].ReinOrigin.Y < t1.Slice_pts[0].Y) continue;
                            if (SlopeStructure.Reinforcing[i].ReinOrigin.Y >= t1.Slice_pts[3].Y) continue;
                            // if the reinforcing is centered on this slice
                            if (SlopeStructure.Reinforcing[i].ReinOrigin.X + SlopeStructure.Reinforcing[i].Lngth <= t1.MidBase.X) continue;
                            reinforcedSlice = i;
                            if (SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X + SlopeStructure.Reinforcing[reinforcedSlice].Lngth > t1.MidBase.X)
                            // if the reinforcing slice has crossed the vertical of the failure mass
                            {
                                rotationAngle = rotation * t1.Alpha;
                                if (Math.Abs(t1.MidBase.X - SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X) < Math.Abs(SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X + SlopeStructure.Reinforcing[i].Lngth - t1.MidBase.X))
                                    lengthReinf = t1.MidBase.X - SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X;
                                else
                                    lengthReinf = SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X + SlopeStructure.Reinforcing[i].Lngth - t1.MidBase.X;
                                pullout = CalcPullout(slope, lengthReinf, SlopeStructure.Reinforcing[reinforcedSlice].Ltds);
                                sumReinforcement += pullout * Math.Cos(t1.Alpha - rotationAngle);
                            }
                        }
                    }
                    // Slices without recorded layers are skipped before the soil sums.
                    if (t1.LayerInfo.Count == 0) continue;

                    sumRes += t1.LayerInfo[0].SoilLayer.Coh * sliceWidth + (1 - t1.ru) * weight * Math.Cos(t1.Alpha) * Math.Tan(t1.LayerInfo[0].SoilLayer.Phi);
                    sumDrv += weight * Math.Sin(t1.Alpha) + seismicForce * seismicArm / distArmSoilLoad;
                    #endregion
                }
            }
            //Normal Method
            if (sumRes < 0) sumRes = 0;
            // Negative sums are clamped, and a negative driving sum becomes 0.001 so the ratio
            // stays positive.
            if (sumDrv < 0)
                sumDrv = 0.001;
            try
            {
                // Example: sumRes 300, no boundary force, reinforcement 60 and driving 240 give
                // (300 + 0)/240 + 60/240 = 1.5.
                if ((sumRes + sumBoundary) / sumDrv + sumReinforcement / sumDrv > 0.001)
                {
                    // A soil resistance of 1.0 or less keeps the previous MinNormalFs even when
                    // the ratio passes the threshold.
                    if (sumRes <= 1.0) return GlobalVar.arc.MinNormalFs;  // no active soil passive soil not in a reinforced soil model, so do not use resistance.
                    GlobalVar.arc.MinNormalFs = (sumRes + sumBoundary) / sumDrv + sumReinforcement / sumDrv;
                    return GlobalVar.arc.MinNormalFs;
                }
            }
            catch (Exception)
            { MessageBox.Show("error in Normal Method"); }
            return GlobalVar.arc.MinNormalFs;
        }

        /// <summary>
        /// Iterative Bishop factor for the given slices, starting from GlobalVar.arc.MinNormalFs,
        /// so NormalMethod must run first. Each pass recomputes resistance and driving with the
        /// previous factor in the base term m = cos α + sin α tan φ / F, then averages the new
        /// ratio with the previous value, stopping once successive values differ by 0.01 or less.
        /// It returns -1 if any slice has no layer and 0 when driving is not positive, both without
        /// updating MinBishopFs. Otherwise it stores the factor and moment sums in GlobalVar.arc.
        /// </summary>
        double Bishop(double rotation, List<Slices> slicesData)
        {
            double driving = 0.0;
            double resisting = 0.0;
            var reinforceResist = 0.0;
            var soilResistForce = 0.0;
            var qLiveWeightSum = 0.0;
            var waterWeightSum = 0.0;
            var rotateDriving = 0.0;
            var rotateResist = 0.0;
            var tanPhi = 0.0;
            var distArmSoilLoad = 0.0;
            var distArmReinf = 0.0;
            var kAp = 0.0;

            double startValue = 0.0;
            // A MinNormalFs of zero or less skips the loop, and the final check then stores 0.
            double newValue = GlobalVar.arc.MinNormalFs;
            var aHDp = 0.0;
            double FS;
            //FS should definetly converge above 20 iterations
            var i = 0;
            while (Math.Abs(newValue - startValue) > 0.01 && newValue > 0.0)
            {
                // The counter rises once per pass, so after 21 passes without settling, the latest
                // value is returned without storing the moment sums.
                if (i > 20) return newValue;
                startValue = newValue;
                resisting = 0.0;
                driving = 0.0;
                reinforceResist = 0.0;
                rotateDriving = 0.0;
                soilResistForce = 0.0;
                rotateResist = 0.0;
                waterWeightSum = 0.0;
                qLiveWeightSum = 0.0;
                var soilResistBlock = false;

                foreach (Slices t1 in slicesData)
                {

                    if (t1.LayerInfo.Count == 0) return -1.0;
                    else
                    {
                        //temp variables
                        const double fm = 1.5;
                        // m is computed here with a fixed 1.5, but every branch below that uses FS
                        // first replaces it with the value based on the previous factor.
                        FS = Calculate_malpha(t1, fm);

                        #region sum backface forces and weights
                        // In compound mode, slices at or left of Point3 contribute their total
                        // width as face length and their total positive weight as face normal
                        // force. The first slice at or right of Point3 turns these into the face
                        // resistance.
                        if (t1.Slice_pts[1].X <= GlobalVar.arc.Point3.X && !GlobalVar.Global)
                        {
                            qLiveWeightSum = qLiveWeightSum + t1.SliceWidth;
                            if (t1.Weight > 0) waterWeightSum = waterWeightSum + t1.Weight;
                        }


                        #endregion
                        if (t1.Slice_pts[1].X >= GlobalVar.arc.Point3.X)
                        {
                            double weight = 0.0;
                            var reinforceHorizontal = 0.0;
                            weight = t1.Weight;
                            var height = t1.MidTop.Y - t1.MidBase.Y;
                            var sliceWidth = t1.SliceWidth;
                            //Weight of soil and load center points below MSE wall
                            if (weight < 0) continue;
                            if (SlopeStructure.Seismic.SeismicOn)
                            {
                                reinforceHorizontal = weight * SlopeStructure.Seismic.FKh_global;
                                t1.QHoriz = reinforceHorizontal;
                                distArmSoilLoad = (GlobalVar.arc.Radius - height / 2.0 * Math.Cos(t1.Alpha)) * Math.Cos(t1.Alpha);
                            }
                            else
                            {
                                reinforceHorizontal = 0.0;
                                distArmSoilLoad = 0.0;
                            }
                            // distArmReinf is the radius; multiplying forces by their arms and
                            // dividing by it turns seismic moments into forces along the arc.
                            distArmReinf = GlobalVar.arc.Radius;
                            if (!SlopeStructure.noRein)
                            {
                                //if the reinforcing is on this slice
                                for (var i2 = 0; i2 < SlopeStructure.Reinforcing.Count; ++i2)
                                {

                                    if (SlopeStructure.Reinforcing[i2].ReinOrigin.Y < t1.Slice_pts[0].Y) continue;
                                    if (SlopeStructure.Reinforcing[i2].ReinOrigin.Y >= t1.Slice_pts[3].Y) continue;
                                    // if the reinforcing is centered on this slice, there checks the X value
                                    if (SlopeStructure.Reinforcing[i2].ReinOrigin.X + SlopeStructure.Reinforcing[i2].Lngth <= t1.MidBase.X) continue;
                                    int reinforcedSlice = i2;
                                    double rotationAngle = rotation * t1.Alpha;
                                    // Embedment here is always the distance from the mid-base to
                                    // the reinforcement's far end.
                                    double lengthReinf = SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.X
                                    + SlopeStructure.Reinforcing[i2].Lngth - t1.MidBase.X;
                                    double pullout;
                                    // Long-term strength is scaled by Rc. Seismic cases use the
                                    // slice height as overburden. Static cases use the depth from
                                    // the slice's mid-top down to the reinforcement, with no
                                    // pullout when the reinforcement lies above the top.
                                    if (SlopeStructure.Seismic.SeismicOn)
                                        pullout = CalcPullout(height, lengthReinf, SlopeStructure.Reinforcing[reinforcedSlice].Ltds * SlopeStructure.Reinforcing[reinforcedSlice].Rc);
                                    else
                                    {
                                        if (t1.MidTop.Y-SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.Y<0f)
                                        pullout = 0;
                                        else
                                            pullout =CalcPullout(t1.MidTop.Y-SlopeStructure.Reinforcing[reinforcedSlice].ReinOrigin.Y, lengthReinf, SlopeStructure.Reinforcing[reinforcedSlice].Ltds*SlopeStructure.Reinforcing[reinforcedSlice].Rc);
                                    }
                                    // When Routines.ReturnValueBaskets() returns true, embedments
                                    // shorter than 4 ft have their pullout doubled.
                                    if(Routines.Routines.ReturnValueBaskets())
                                    {
                                        if (lengthReinf < Util.ft_mt(4))
                                            pullout *= 2.0;
                                    }
                                    // With AASHTOMethod, the projected pullout is added to the
                                    // resisting side. Otherwise a Bishop-form resisting term is
                                    // subtracted from resistance later, and the projected pullout
                                    // reduces the driving side.
                                    if (SlopeStructure.AASHTOMethod) reinforceResist += pullout * Math.Cos(t1.Alpha - rotationAngle);
                                    else
                                    {
                                        reinforceResist += (pullout * Math.Sin(rotationAngle) * Math.Tan(t1.LayerInfo[0].SoilLayer.Phi)) / (startValue * Math.Cos(t1.Alpha) + Math.Sin(t1.Alpha) * Math.Tan(t1.LayerInfo[0].SoilLayer.Phi));
                                        rotateDriving += pullout * Math.Cos(t1.Alpha - rotationAngle);
                                    }
                                }
                            }

                            if (GlobalVar.Global)
                            {
                                // Global slices in the Face soil zone use CalcFaceResistance with
                                // the seismically reduced weight as the normal force. Their
                                // resistance goes into soilResistForce rather than being divided
                                // by m.
                                if (t1.LayerInfo[0].SoilLayer.SoilZone == "Face")
                                {
                                    soilResistForce = soilResistForce + CalcFaceResistance(t1.Weight * (1 - SlopeStructure.Seismic.FKvext), t1.SliceWidth);
                                    tanPhi = Math.Tan(t1.LayerInfo[0].SoilLayer.Phi);
                                    FS = Math.Cos(t1.Alpha) + Math.Sin(t1.Alpha) * tanPhi / startValue;
                                    if (SlopeStructure.Seismic.SeismicOn)
                                        driving = driving + weight * (1 - SlopeStructure.Seismic.FKvext) * Math.Sin(t1.Alpha) + reinforceHorizontal * distArmSoilLoad / distArmReinf;
                                    else
                                        driving = driving + (weight + t1.QLiveWeight + t1.QLl2Weight + t1.QDeadWeight + t1.QUniformWeight) * Math.Sin(t1.Alpha) + reinforceHorizontal * distArmSoilLoad / distArmReinf;
                                    // rotateResist collects the cohesion moments c × width / m ×
                                    // R, which are stored later as SCli.
                                    rotateResist = rotateResist + (t1.LayerInfo[0].SoilLayer.Coh * sliceWidth / FS) * distArmReinf;
                                }
                                else
                                {
                                    tanPhi = Math.Tan(t1.LayerInfo[0].SoilLayer.Phi);
                                    FS = Math.Cos(t1.Alpha) + Math.Sin(t1.Alpha) * tanPhi / startValue;
                                    if (SlopeStructure.Seismic.SeismicOn)
                                    {
                                        resisting += (t1.LayerInfo[0].SoilLayer.Coh * sliceWidth +
                                            (1 - t1.ru) * (weight * (1 - SlopeStructure.Seismic.FKvext)) * tanPhi) / FS;
                                        driving = driving + weight * Math.Sin(t1.Alpha) + reinforceHorizontal * distArmSoilLoad / distArmReinf;
                                    }
                                    else
                                    {
                                        resisting += (t1.LayerInfo[0].SoilLayer.Coh * sliceWidth +
                                            (1 - t1.ru) * (weight + t1.QLiveWeight + t1.QLl2Weight + t1.QDeadWeight + t1.QUniformWeight) * tanPhi) / FS;
                                        driving = driving + (weight + t1.QLiveWeight + t1.QLl2Weight + t1.QDeadWeight + t1.QUniformWeight) * Math.Sin(t1.Alpha) + reinforceHorizontal * distArmSoilLoad / distArmReinf;
                                    }
                                    rotateResist = rotateResist + (t1.LayerInfo[0].SoilLayer.Coh * sliceWidth / FS) * distArmReinf;
                                }
                            }
                            else
                            {
                                // The first compound slice at or right of Point3 supplies the face
                                // or base resistance from the collected length and normal force.
                                // It adds nothing to the resisting or driving sums itself.
                                if ((t1.Slice_pts[1].X >= GlobalVar.arc.Point3.X) && !soilResistBlock)
                                {
                                    soilResistBlock = true;
                                    if (SlopeStructure.noFace)
                                    {
                                        // Without a face, the lower of the reinforced-fill shear
                                        // and the foundation-soil shear along the collected length
                                        // governs. The passive term is added when Point3 is at
                                        // zero elevation.
                                        if (GlobalVar.arc.Point3.Y == 0)
                                        {
                                            kAp = (1.0 + Math.Sin(GlobalVar.LayerData[0].Soils.Phi)) / (1.0 - Math.Sin(GlobalVar.LayerData[0].Soils.Phi));
                                        }
                                        else
                                        {
                                            kAp = 0.0;
                                        }
                                        aHDp = 0.5 * GlobalVar.LayerData[0].Soils.Gamma * Util.Square(SlopeStructure.Geometry.Embed) * kAp;
                                        var soilPullout = qLiveWeightSum * GlobalVar.LayerData[3].Soils.Coh + waterWeightSum * Math.Tan(GlobalVar.LayerData[3].Soils.Phi) + aHDp;
                                        var soilFailure = qLiveWeightSum * GlobalVar.LayerData[0].Soils.Coh + waterWeightSum * Math.Tan(GlobalVar.LayerData[0].Soils.Phi) + aHDp;
                                        var soilWallInterface = Math.Min(soilPullout, soilFailure);
                                        soilResistForce = soilWallInterface;
                                    }
                                    else
                                    {
                                        // With a face, CalcFaceResistance gets the collected
                                        // weight and length. The passive term applies when Point3
                                        // is within 0.1 ft of zero elevation.
                                        if (GlobalVar.arc.Point3.Y < Util.ft_mt(0.1))
                                        {
                                            kAp = (1.0 + Math.Sin(GlobalVar.LayerData[0].Soils.Phi)) / (1.0 - Math.Sin(GlobalVar.LayerData[0].Soils.Phi));
                                        }
                                        else
                                        {
                                            kAp = 0.0;
                                        }
                                        aHDp = 0.5 * GlobalVar.LayerData[0].Soils.Gamma * Util.Square(SlopeStructure.Geometry.Embed) * kAp;
                                        soilResistForce = CalcFaceResistance(waterWeightSum, qLiveWeightSum) + aHDp;
                                    }

                                }
                                else
                                {
                                    // The remaining compound slices add the usual Bishop terms;
                                    // surcharges join the weight only when seismic is off.
                                    tanPhi = Math.Tan(t1.LayerInfo[0].SoilLayer.Phi);
                                    FS = Math.Cos(t1.Alpha) + Math.Sin(t1.Alpha) * tanPhi / startValue;
                                    double weightFB = 0.0;
                                    if (SlopeStructure.Seismic.SeismicOn)
                                        weightFB = weight * (1 - SlopeStructure.Seismic.FKvext);
                                    else
                                    {
                                        weightFB = (weight + t1.QLiveWeight + t1.QLl2Weight + t1.QDeadWeight + t1.QUniformWeight);
                                    }
                                    resisting += (t1.LayerInfo[0].SoilLayer.Coh * sliceWidth +
                                           (1 - t1.ru) * weightFB * tanPhi) / FS;
                                    driving = driving + weightFB * Math.Sin(t1.Alpha) + reinforceHorizontal * distArmSoilLoad / distArmReinf;
                                    rotateResist = rotateResist + (t1.LayerInfo[0].SoilLayer.Coh * sliceWidth / FS) * distArmReinf;
                                }

                            }
                        }
                    }
                }
                if (resisting < 0) resisting = 0.0;
                // A driving sum of zero or less returns 0 without touching MinBishopFs.
                if (driving <= 0) return (0.0);
                if (SlopeStructure.AASHTOMethod)
                {
                    // A negative start value, or a rotated pullout larger than the driving sum,
                    // sets both values to 1e4. The difference is then zero, and the loop ends at
                    // that value.
                    if (rotateDriving > driving || startValue < 0)
                    {
                        startValue = 1e4;
                        newValue = startValue;
                    }
                    else
                    {
                        newValue = (resisting + reinforceResist + soilResistForce) / driving;

                        // Damping: the new ratio is averaged with the previous value. For example,
                        // start 1.6 and ratio 1.2 give 1.4, and a next ratio of 1.3 gives 1.35.
                        newValue = (newValue + startValue) / 2;
                    }

                    // A negative result becomes 110% of the previous value.
                    if (newValue < 0) newValue = startValue * 1.10;
                    ++i;
                }
                else
                {
                    // The same guard for the rotated-pullout form, applied only when rotateDriving
                    // is positive.
                    if (rotateDriving > 0 && rotateDriving > driving)
                    {
                        startValue = 1e4;
                        newValue = startValue;
                    }
                    else
                    {
                        try
                        {
                            // A zero denominator gives -1 before averaging; with a start of 1.6
                            // the average is 0.3, and only a negative average is raised to 110% of
                            // the start.
                            if(driving-rotateDriving==0)
                                newValue=-1;
                            else
                                newValue = (resisting - reinforceResist + soilResistForce) / (driving - rotateDriving);
                        }
                        catch
                        {
                            newValue = -1;
                        }
                        newValue = (newValue + startValue) / 2;
                    }
                    if (newValue < 0) newValue = startValue * 1.1f;
                    ++i;
                }

            }
            // Moment sums are stored only for a factor above 0.001 with resistance above 1.0;
            // otherwise the factor becomes 0. Forces are multiplied by the radius to give moments.
            if (newValue > 0.001 && resisting > 1.0)
            {
                GlobalVar.arc.SCli = rotateResist;
                if (SlopeStructure.AASHTOMethod)
                {
                    GlobalVar.arc.SResisting = (resisting + reinforceResist + soilResistForce) * distArmReinf;
                    GlobalVar.arc.SDriving = driving * distArmReinf;
                    GlobalVar.arc.STa = rotateDriving;
                    GlobalVar.arc.STb = reinforceResist;
                }
                else
                {
                    GlobalVar.arc.SResisting = (resisting + reinforceResist + soilResistForce) * distArmReinf;
                    GlobalVar.arc.SDriving = driving * distArmReinf;
                    GlobalVar.arc.STa = rotateDriving;
                    GlobalVar.arc.STb = reinforceResist;
                }
            }
            else newValue = 0.0;
            GlobalVar.arc.MinBishopFs = newValue;
            return newValue;
        }

        double CalcA1(Slices t)
        {
            var ap = 0.0;
            var q = t.QLiveWeight + t.QLl2Weight + t.QDeadWeight + t.QUniformWeight;
            var A1 = ((t.Weight * (1 - SlopeStructure.Seismic.FKvext) + ap * Math.Cos(t.Beta) + q * Math.Cos(0.0)) * Math.Sin(t.Alpha));
            return A1;
        }

        double CalcA2(Slices t)
        {
            var ap = 0.0;
            var q = t.QLiveWeight + t.QLl2Weight + t.QDeadWeight + t.QUniformWeight;
            var a2 = (ap * Math.Sin(t.Beta) + q * Math.Sin(0.0)) * (Math.Cos(t.Alpha) - t.Centroid / GlobalVar.arc.Radius);
            return a2;
        }
        double CalcA3(Slices t)
        {
            var kh = SlopeStructure.Seismic.FKhext;
            var a3 = kh * t.Weight * (Math.Cos(t.Alpha) - t.Centroid / GlobalVar.arc.Radius);
            return a3;
        }
        double CalcNormalPrime(Slices t, double malpha)
        {
            var ap = 0.0;
            var bp = 0.0;
            var q = t.QLiveWeight + t.QLl2Weight + t.QDeadWeight + t.QUniformWeight;
            const double nap = 0.0;
            const double fm = 1.5;
            var n = 1.0 / malpha * (t.Weight * (1.0 - SlopeStructure.Seismic.FKvext) - t.LayerInfo[0].SoilLayer.Coh * Math.Sin(t.Alpha) / fm - ap * Math.Cos(t.Alpha) + bp * Math.Cos(t.Beta) + q * Math.Cos(nap));
            return n;
        }

        /// <summary>
        /// Bishop base factor cos α (1 + tan α tan φ / fm), using the first recorded layer's
        /// friction. With α 30°, φ 30° and fm 1.5 it is 0.866 × (1 + 0.333/1.5) = 1.058.
        /// </summary>
        double Calculate_malpha(Slices t, double fm)
        {
            /*the mohr-coulomb shear strength equation, and assume F.S. for the entire slip surface */
            var malpha = Math.Cos(t.Alpha) * (1 + Math.Tan(t.Alpha) * Math.Tan(t.LayerInfo[0].SoilLayer.Phi) / fm);
            return malpha;
        }

        double CalcMomentDriving(Slices t, double radius, double wt, ref double sumsm)
        {
            var kh = SlopeStructure.Seismic.FKhext;
            var kV = SlopeStructure.Seismic.FKvext;
            var beta = t.Beta;
            const double nap = 0.0;
            var nbp = 0.0;
            var height = t.MidTop.Y - t.MidBase.Y;
            const double fm = 1.5;

            sumsm = sumsm + (t.LayerInfo[0].SoilLayer.Coh + wt * Math.Tan(t.LayerInfo[0].SoilLayer.Phi)) / fm;
            var driveMoment = ((wt * (1 - kV) + nap * Math.Cos(beta) + nbp * Math.Cos(nap)) * Math.Sin(t.Alpha) - sumsm - (nap * Math.Sin(beta) + nbp * Math.Sin(nap)) * (Math.Cos(t.Alpha) - height / radius) + kh * wt * (Math.Cos(t.Alpha) - t.Centroid / radius));
            return driveMoment;
        }

        /// <summary>
        /// [ Retreives the Y coordinate of the top layer at the x coordinate. ]
        /// <remarks> </remarks>
        /// </summary>
        /// <param name="vpt"> X coordinate. </param>
        /// <returns> The Y coordinate of the top layer. </returns>
        static double GetTopPoint(double vpt)
        {
            // Starts at -100 so that any segment found is higher; if none is found, the result
            // stays -100. Each layer's face segments except its last are tested for X in (start,
            // end], and the highest interpolated Y wins.
            var ptTop = -100.0;
            foreach (DSNLayerData t in GlobalVar.LayerData)
            {
                if (t.FaceLine == null) continue;
                for (var i = 0; i < t.FaceLine.Count - 1; ++i)
                {
                    if (!(vpt > t.FaceLine[i].StartPt.X) || !(vpt <= t.FaceLine[i].EndPt.X)) continue;
                    // Linear interpolation: segment (0,2)-(4,6) at X 1 gives 2 + 4 × 1/4 = 3.
                    double newPttop = t.FaceLine[i].StartPt.Y + (t.FaceLine[i].EndPt.Y - t.FaceLine[i].StartPt.Y) * (vpt - t.FaceLine[i].StartPt.X) / (t.FaceLine[i].EndPt.X - t.FaceLine[i].StartPt.X);
                    if (ptTop < newPttop) ptTop = newPttop;
                }
            }
            return ptTop;
        }

        /// <summary>
        /// [ Retreives the Y coordinate of the bottom layer at the x coordinate. ]
        /// <remarks> </remarks>
        ///
        /// </summary>
        /// <param name="vpt"> X coordinate. </param>
        static double GetBottomPoint(double vpt)
        {
            // Global circles, and compound circles right of Point3, take the lower circle
            // intersection y = cy − sqrt(R² − dx²). Beyond the circle's horizontal reach the
            // radicand is negative, so the centre's Y is used instead. Compound points at or left
            // of Point3 get the flat level of Point4.
            if (GlobalVar.Global || vpt > GlobalVar.arc.Point3.X)
            // global failure model, kept generic in case more mass movement analysis types are added.
            {
                try
                {
                    // Example: centre (5,10) and radius 6 give 10 − 6 = 4 at X 5, and 10 at X 11.
                    var newPtBottom = GlobalVar.arc.CenterPt.Y - Math.Sqrt(Util.Square(GlobalVar.arc.Radius) - Util.Square(GlobalVar.arc.CenterPt.X - vpt));
                    return Util.Square(GlobalVar.arc.Radius) - Util.Square(GlobalVar.arc.CenterPt.X - vpt) >= 0 ? newPtBottom : GlobalVar.arc.CenterPt.Y;
                }
                catch { return -1.0; }
            }
            return GlobalVar.arc.Point4.Y;

        }

        /// <summary>
        /// [ Creates a line at the top of the failure mass to of the bottom of the face support. ]
        /// </summary>
        DSNLayerData DevelopTopLine()
        {
            // Builds the ground surface polyline from the left bottom corner through the toe
            // slope, the embedment, the wall's top front and grade top, then the back slope,
            // ending at the right bottom corner. CalculateSlices walks it segment by segment.
            var line = new DSNLayerData(0, @"Outline", SlopeStructure.ZeroSoil)
            {
                FacePt = new List<FacePts>()
                {
    new FacePts(0,-1,1,SlopeStructure.GeoPts.MinXBottom),
    new FacePts(1,0,2,SlopeStructure.GeoPts.ToeSlopeOffset),
    new FacePts(2,1,3,SlopeStructure.GeoPts.ToeSlopeBench),
    new FacePts(3,2,4,SlopeStructure.GeoPts.Embed),
    new FacePts(4,3,5,SlopeStructure.GeoPts.GradeTopFront),
                }
            };

            // Grade top is placed 1 ft further back when the slope toe lies more than 1 ft behind
            // it or the slope angle is zero.
            if (SlopeStructure.GeoPts.SlopeToe.X > SlopeStructure.GeoPts.GradeTop.X + Util.ft_mt(1.0) || SlopeStructure.Geometry.SlopeAngle == 0.0)
                line.FacePt.Add(new FacePts(5, 4, 6, new PointF((float)(SlopeStructure.GeoPts.GradeTop.X + Util.ft_mt(1.0)), SlopeStructure.GeoPts.GradeTop.Y)));
            else
                line.FacePt.Add(new FacePts(5, 4, 6, SlopeStructure.GeoPts.GradeTop));

            if (SlopeStructure.GeoPts.SlopeToe.X > SlopeStructure.GeoPts.GradeTop.X)
            {
                //this is the toe of the backslope
                line.FacePt.Add(new FacePts(line.FacePt.Count, line.FacePt.Count - 1, line.FacePt.Count + 1,
                    SlopeStructure.GeoPts.SlopeToe));
            }

            if (SlopeStructure.GeoPts.SlopeOff.X > SlopeStructure.GeoPts.SlopeToe.X)
            {
                //this is the top of the backslope
                line.FacePt.Add(new FacePts(line.FacePt.Count, line.FacePt.Count - 1, line.FacePt.Count + 1,
                    SlopeStructure.GeoPts.SlopeOff));
            }

            line.FacePt.Add(new FacePts(line.FacePt.Count, line.FacePt.Count - 1, 0, SlopeStructure.GeoPts.MaxXBottom));

            return line;
        }

        /// <summary>
        /// [ Slices the failure mass up into increment sizes provided. ]
        /// <remarks> </remarks>
        /// </summary>
        /// <param name="slices"> List of Slices which will slice the failure mass. </param>
        void CalculateSlices(ICollection<Slices> slices)
        {
            var topLine = DevelopTopLine();
            var basePoints = new PointF[4];
            // The target slice width is one fortieth of the horizontal span being sliced, so a 20
            // m span gives 0.5 m. Each ground segment then receives a whole number of equal
            // slices, at least one.
            var increments = 40;
            double sliceIncrement;
            // Global slicing spans from Point3 to Point1; compound slicing starts at Point4.
            if (GlobalVar.Global)
                sliceIncrement = (GlobalVar.arc.Point1.X - GlobalVar.arc.Point3.X) / increments;
            else
                sliceIncrement = (GlobalVar.arc.Point1.X - GlobalVar.arc.Point4.X) / increments;
            var tempIncrement = 0.0;
            var j = 0;
            // Finds the ground segment containing the starting X. A polyline with a single point
            // yields no slices.
            if (j < topLine.FacePt.Count - 1)
            {
                if (GlobalVar.Global)
                {
                    while (topLine.FacePt[j + 1].Point.X < GlobalVar.arc.Point3.X)
                        ++j;
                }
                else
                {
                    while (topLine.FacePt[j + 1].Point.X < GlobalVar.arc.Point4.X)
                        ++j;
                }
            }
            else return;

            double newDistance = !GlobalVar.Global ? GlobalVar.arc.Point4.X : GlobalVar.arc.Point3.X; //generic for mass movement, in case we add more modes
            var tempIncrackX = 0.0;
            // The outer loop picks a slice width for the current segment. The inner loop cuts
            // slices until it reaches the segment end, the split point or Point1.
            while (newDistance < GlobalVar.arc.Point1.X)
            {
                if (!GlobalVar.Global)
                {
                    if (topLine.FacePt[j].Point.X < GlobalVar.arc.Point3.X)
                    {
                        if (topLine.FacePt[j + 1].Point.X > GlobalVar.arc.Point3.X)
                        {
                            // In compound mode, a segment that straddles Point3 is cut in two
                            // parts so that a slice edge falls exactly on Point3. The first part
                            // runs up to Point3; then, once tempIncrackX equals Point3.X, the
                            // second runs from Point3 to the segment end. For example, a segment
                            // from 2 to 5 with Point3 at 3.2 and a target of 0.5 gives 2 slices of
                            // 0.6, then 3 slices of 0.6.
                            if (tempIncrackX == GlobalVar.arc.Point3.X)
                            {
                                // Only this cast is checked, so an overflowing count throws here.
                                increments = checked((int)Math.Truncate((topLine.FacePt[j + 1].Point.X - GlobalVar.arc.Point3.X) / sliceIncrement));
                                if (increments == 0) increments = 1;
                                tempIncrement = (topLine.FacePt[j + 1].Point.X - GlobalVar.arc.Point3.X) / increments;
                                tempIncrackX = topLine.FacePt[j + 1].Point.X;
                            }
                            else
                            {
                                increments = (int)Math.Truncate((GlobalVar.arc.Point3.X - topLine.FacePt[j].Point.X) / sliceIncrement);
                                if (increments == 0) increments = 1;
                                tempIncrement = (GlobalVar.arc.Point3.X - topLine.FacePt[j].Point.X) / increments;
                                tempIncrackX = GlobalVar.arc.Point3.X;
                            }
                        }
                        else
                        {
                            // Whole segment: for example, a width of 3.2 with a target of 0.5
                            // truncates to 6 slices of 0.5333.
                            increments = (int)Math.Truncate((topLine.FacePt[j + 1].Point.X - topLine.FacePt[j].Point.X) / sliceIncrement);
                            if (increments == 0) increments = 1;
                            tempIncrement = (topLine.FacePt[j + 1].Point.X - topLine.FacePt[j].Point.X) / increments;
                            tempIncrackX = topLine.FacePt[j + 1].Point.X;
                        }
                    }
                    else
                    {
                        increments = (int)Math.Truncate((topLine.FacePt[j + 1].Point.X - topLine.FacePt[j].Point.X) / sliceIncrement);
                        if (increments == 0) increments = 1;
                        tempIncrement = (topLine.FacePt[j + 1].Point.X - topLine.FacePt[j].Point.X) / increments;
                        tempIncrackX = topLine.FacePt[j + 1].Point.X;
                    }
                }
                else
                {
                    if (j < topLine.FacePt.Count - 1)
                    {
                        increments = (int)Math.Truncate((topLine.FacePt[j + 1].Point.X - topLine.FacePt[j].Point.X) / sliceIncrement);
                        if (increments == 0) increments = 1;
                        tempIncrement = (topLine.FacePt[j + 1].Point.X - topLine.FacePt[j].Point.X) / increments;
                        tempIncrackX = topLine.FacePt[j + 1].Point.X;
                    }
                }
                double upperboundX;
                do
                {
                    // do until you reach the slope surface or arc
                    if (newDistance + tempIncrement < topLine.FacePt[j + 1].Point.X && newDistance + tempIncrement < GlobalVar.arc.Point1.X)
                        upperboundX = newDistance + tempIncrement;
                    else if (newDistance + tempIncrement > GlobalVar.arc.Point1.X)
                        upperboundX = GlobalVar.arc.Point1.X;
                    else
                        upperboundX = topLine.FacePt[j + 1].Point.X;// set slice right edge to edge of layer if entire slice fits in layer

                    // Each slice is a quadrilateral: left base, left top, right top and right
                    // base, in that order. Tops come from GetTopPoint and bases from
                    // GetBottomPoint.
                    basePoints[0] = new PointF((float)newDistance, (float)GetBottomPoint(newDistance));
                    basePoints[1] = new PointF((float)newDistance, (float)GetTopPoint(newDistance));

                    basePoints[2] = new PointF((float)upperboundX, (float)GetTopPoint(upperboundX));
                    basePoints[3] = new PointF((float)upperboundX, (float)GetBottomPoint(upperboundX));
                    // Slivers narrower than 0.001 are skipped; continue re-tests the loop
                    // condition with the advanced position.
                    if ((basePoints[3].X - basePoints[0].X) < 0.001)
                    {
                        newDistance = upperboundX;
                        continue;
                    }

                    var midBAse = new PointF((basePoints[0].X + basePoints[3].X) / 2.0F, (basePoints[0].Y + basePoints[3].Y) / 2.0F);
                    var midTopSlice = new PointF((basePoints[1].X + basePoints[2].X) / 2.0F, (basePoints[1].Y + basePoints[2].Y) / 2.0F);
                    // Where the arc is above the ground, the mid-base is pulled up to the mid-top,
                    // giving zero height, and such slices are not added.
                    if (midBAse.Y >= midTopSlice.Y)
                    {
                        midBAse.Y = midTopSlice.Y;
                    }
                    if (midTopSlice.Y - midBAse.Y > 0)
                        slices.Add(new Slices(slices.Count, basePoints[0], basePoints[1], basePoints[2], basePoints[3], tempIncrement, midBAse, midTopSlice));

                    newDistance = upperboundX;
                    //finish once we get to arc
                    if (upperboundX >= GlobalVar.arc.Point1.X)
                        break;
                }
                while (newDistance < tempIncrackX && newDistance < GlobalVar.arc.Point1.X);
                // Global mode always moves to the next segment. Compound mode stays on a
                // straddling segment until its second part is done.
                if (j < topLine.FacePt.Count - 1)
                {
                    //move to next line
                    if (GlobalVar.Global) ++j;
                    else if (tempIncrackX == topLine.FacePt[j + 1].Point.X)
                        ++j;
                }
                // Slicing stops at Point1 or at the last polyline point.
                if (upperboundX >= GlobalVar.arc.Point1.X || j + 1 == topLine.FacePt.Count) return; // if divides even then return
            }
        }

        /// <summary>
        /// Cuts one layer polygon with the vertical line at pt and returns the pieces, each running
        /// from a bottom-edge crossing up to a top-edge crossing. Edges marked Bottom by
        /// CreateLines give the lower bounds and the others the upper bounds. For layer 0 left of
        /// its MinX, its first edge's start Y is the top and the start Y of the edge before the
        /// last is the bottom.
        /// </summary>
        static IEnumerable<DSNLayerData> FindLayers(double pt, DSNLayerData layer)
        {
            var topls = new List<double>();
            var botls = new List<double>();
            var templayrids = new List<DSNLayerData>();

            foreach (var t in layer.FaceLine)
            {
                if (t.Bottom) continue;

                // Crossings use X in [start, end), so a vertical edge never produces one.
                if (layer.LayerID == 0 && pt < layer.MinX)
                    topls.Add((double)layer.FaceLine[0].StartPt.Y);
                else if (pt >= t.StartPt.X && pt < t.EndPt.X)
                    topls.Add((t.EndPt.Y - t.StartPt.Y) * (pt - t.StartPt.X) / (t.EndPt.X - t.StartPt.X) + t.StartPt.Y);
            }

            foreach (var t in layer.FaceLine)
            {
                if (!t.Bottom) continue;
                if (layer.LayerID == 0 && pt < layer.MinX)
                {
                    botls.Add((double)layer.FaceLine[layer.FaceLine.Count - 2].StartPt.Y);
                }
                else if (pt >= t.StartPt.X && pt < t.EndPt.X)
                    botls.Add((t.EndPt.Y - t.StartPt.Y) * (pt - t.StartPt.X) / (t.EndPt.X - t.StartPt.X) + t.StartPt.Y);
            }
            // Both lists are sorted ascending and paired by index, so the lowest top pairs with
            // the lowest bottom.
            topls.Sort(delegate (double p1, double p2) { return p1.CompareTo(p2); });
            botls.Sort(delegate (double p1, double p2) { return p1.CompareTo(p2); });
            //layer.LayerID order only needed for display
            var tmplayId = 0;
            var tempName = "";
            // tempName is set to the layer's own name after each add, so from the second pass on
            // the name test always holds.
            for (var i = 0; i < botls.Count; ++i)
            {
                if (Routines.Routines.GT(templayrids.Count, 0) && layer.Name_ == tempName)
                    continue;

                templayrids.Add(new DSNLayerData(tmplayId, layer.Name_, topls[i], botls[i], layer.Soils, 0.0));
                tempName = layer.Name_;
            }
            return templayrids;
        }

        /// <summary>
        /// Collects the pieces of every layer whose X range contains xcoor and keeps those with
        /// positive thickness. It orders them with BubbleSort.MySort and renumbers LayerID from
        /// Count − 1 down to 0 in that order.
        /// </summary>
        List<DSNLayerData> DevelopListOfLayers(double xcoor)
        {
            var lr = new List<DSNLayerData>();
            foreach (var t in GlobalVar.LayerData.Where(t => xcoor >= t.MinX && xcoor <= t.MaxX))
                lr.AddRange(FindLayers(xcoor, t).Where(f => f.TopPt > f.BottomPt));
            var vBAcktobaSck = true;
            lr = BubbleSort.MySort(lr, vBAcktobaSck);
            //order not needed here, but for a later stage like display, so we set order here
            var ptCounter = lr.Count - 1;
            foreach (var t in lr)
            {
                t.LayerID = ptCounter;
                ptCounter -= 1;
            }
            return lr;
        }

        /// <summary>
        /// Water table elevation at a point, interpolated linearly between the front, back and
        /// drain points and, for non-gravity walls, the reinforced-zone back and extent points.
        /// Right of the last point, the back elevation is returned. For example, front (0,2) and
        /// back (4,4) give 4 − 3 × 2/4 = 2.5 at X 1.
        /// </summary>
        float GetWaterElevation(PointF pt)
        {
            if (pt.X <= SlopeStructure.GeoPts.W_ElevFront.X) return SlopeStructure.GeoPts.W_ElevFront.Y;
            if (pt.X < SlopeStructure.GeoPts.W_ElevBack.X)
                return SlopeStructure.GeoPts.W_ElevBack.Y - (SlopeStructure.GeoPts.W_ElevBack.X - pt.X) * (SlopeStructure.GeoPts.W_ElevBack.Y - SlopeStructure.GeoPts.W_ElevFront.Y) / (SlopeStructure.GeoPts.W_ElevBack.X - SlopeStructure.GeoPts.W_ElevFront.X);
            if (pt.X < SlopeStructure.GeoPts.W_ElevDrain.X)
                return SlopeStructure.GeoPts.W_ElevDrain.Y - (SlopeStructure.GeoPts.W_ElevDrain.X - pt.X) * (SlopeStructure.GeoPts.W_ElevDrain.Y - SlopeStructure.GeoPts.W_ElevBack.Y) / (SlopeStructure.GeoPts.W_ElevDrain.X - SlopeStructure.GeoPts.W_ElevBack.X);
            if (!GlobalVar.Gravity)
            {
                if (pt.X < SlopeStructure.GeoPts.W_ElevMSEBack.X)
                    return SlopeStructure.GeoPts.W_ElevMSEBack.Y - (SlopeStructure.GeoPts.W_ElevMSEBack.X - pt.X) * (SlopeStructure.GeoPts.W_ElevMSEBack.Y - SlopeStructure.GeoPts.W_ElevDrain.Y) / (SlopeStructure.GeoPts.W_ElevMSEBack.X - SlopeStructure.GeoPts.W_ElevDrain.X);
                if (pt.X < SlopeStructure.GeoPts.W_Extent.X)
                    return SlopeStructure.GeoPts.W_Extent.Y - (SlopeStructure.GeoPts.W_Extent.X - pt.X) * (SlopeStructure.GeoPts.W_Extent.Y - SlopeStructure.GeoPts.W_ElevMSEBack.Y) / (SlopeStructure.GeoPts.W_Extent.X - SlopeStructure.GeoPts.W_ElevMSEBack.X);
            }
            return SlopeStructure.GeoPts.W_ElevBack.Y;
        }

        /// <summary>
        /// For each slice, stacks the layer pieces at its mid-base X between the arc and the ground
        /// and records them in LayerInfo. It builds the slice weight from dry unit weight above the
        /// water table and GammaSat − GammaWater below it, and writes the totals to the circle. A
        /// mid-base with no layers shows a message and stops, leaving the remaining slices
        /// untouched.
        /// </summary>
        void SetLayerDataToSlices(IEnumerable<Slices> sliceData)
        {
            if (sliceData == null)
                throw new ArgumentNullException(@"sliceData");

            var pttopls = new List<double>();
            var ptbotls = new List<double>();
            var pttop = -10000.0;
            var ptbot = -10000.0;
            var sliceWght = 0.0;
            var totArea = 0.0;
            var fs = new double[2];
            foreach (Slices t in sliceData)
            {
                pttopls.Clear();
                ptbotls.Clear();
                var templayrinfo = DevelopListOfLayers(t.MidBase.X);
                if (templayrinfo.Count == 0)
                {
                    MessageBox.Show(@"No Layers added to List at " + t.MidBase.X.ToString(@"F2"));
                    return;
                }
                foreach (var t1 in templayrinfo)
                {
                    pttop = t1.TopPt;
                    ptbot = t1.BottomPt;
                    if (pttop < t.MidBase.Y) continue; //failure surface lower than entire layer.
                    if (pttop < ptbot) pttop = ptbot;
                    // Water applies only when the slice base is below the front water elevation.
                    // Otherwise MidWater is -100, so the saturated tests below fail for any piece
                    // above that level.
                    if (SlopeStructure.Geometry.Water && t.MidBase.Y < (float)SlopeStructure.GeoPts.W_ElevFront.Y)
                    {
                        t.MidWater = GetWaterElevation(t.MidBase);
                        t.HeightOfWater = t.MidWater;
                    }
                    else t.MidWater = -100;
                    if (t.MidBase.Y >= t1.TopPt) continue;
                    // Pieces are clipped to the slice's mid-top. Each new piece starts at the top
                    // of the previously recorded one, or at the base for the first, so recorded
                    // pieces never overlap. A piece that would end at or below its start is
                    // skipped.
                    if (pttop > t.MidTop.Y) pttop = t.MidTop.Y;

                    if (pttopls.Count > 0)
                        ptbot = pttopls[pttopls.Count - 1];
                    else // No layers have been added so see if at the base of the slice
                    {
                        if (ptbot <= t.MidBase.Y)
                            ptbot = t.MidBase.Y;
                    }
                    if (ptbot >= pttop) continue;

                    if (pttop >= t.MidBase.Y)
                    {
                        pttopls.Add(pttop);
                        ptbotls.Add(ptbot);
                        t.LayerInfo.Add(new LayerInfo(t1.Soils, t1.Name_));

                        if (SlopeStructure.Geometry.Water)
                        {
                            // if we are within the water table
                            if (t.MidWater > ptbot)
                            {
                                // if we are below the water table					
                                if (t.MidWater > pttop)
                                {
                                    // Example: a piece from 2 to 5 with water at 3, width 0.5, γ
                                    // 18, γsat 20 and γw 9.81 adds 2 × 0.5 × 18 = 18 dry plus 1 ×
                                    // 0.5 × 10.19 = 5.095 submerged.
                                    t.Weight = t.Weight + Math.Abs((pttop - ptbot)) * t.SliceWidth * (t1.Soils.GammaSat - GlobalVar.GammaWater);  //add saturated
                                }
                                // if we are crossing the water table										
                                else
								{
                                    t.Weight = t.Weight + Math.Abs((pttop - t.MidWater)) * t.SliceWidth * (t1.Soils.Gamma);	// add dry
                                    t.Weight = t.Weight + Math.Abs((t.MidWater - ptbot)) * t.SliceWidth * (t1.Soils.GammaSat - GlobalVar.GammaWater);  //add saturated
                                }
                            }
                            else
                                t.Weight=t.Weight+Math.Abs((pttop-ptbot))*t.SliceWidth*(t1.Soils.Gamma);	// add dry
                        }
                        else
                        {
                            t.Weight = t.Weight + (pttop - ptbot) * t.SliceWidth * (t1.Soils.Gamma);// add dry                                
                        }
                        totArea += Math.Abs(pttop - ptbot) * t.SliceWidth;
                    }

                    //this bit is needed to figure out what soil a layer is in.
                    // used for local facial resistance;
                    t.Soil.Phi = t.LayerInfo[0].SoilLayer.Phi;
                    t.Soil.Coh = t.LayerInfo[0].SoilLayer.Coh;
                    t.Soil.Gamma = t.LayerInfo[0].SoilLayer.Gamma;
                    t.Soil.SoilZone = t.LayerInfo[0].SoilLayer.SoilZone;
                }
                sliceWght += t.Weight;
                // With nothing recorded, the last piece in the list is assigned using the last top
                // and bottom seen in the loop. Compound mode records that piece's own top instead
                // of the loop's top.
                if (t.LayerInfo.Count == 0)
                {
                    if (GlobalVar.Global)
                    {
                        pttopls.Add(pttop);
                        ptbotls.Add(ptbot);
                        t.LayerInfo.Add(new LayerInfo(templayrinfo[templayrinfo.Count - 1].Soils, templayrinfo[templayrinfo.Count - 1].Name_));
                        t.Weight = t.Weight + (pttop - ptbot) * t.SliceWidth * (templayrinfo[templayrinfo.Count - 1].Soils.Gamma);// add dry
                        sliceWght += (pttop - ptbot) * t.SliceWidth * (templayrinfo[templayrinfo.Count - 1].Soils.Gamma);
                        totArea += (pttop - ptbot) * t.SliceWidth;
                    }
                    else
                    {
                        pttopls.Add(templayrinfo[templayrinfo.Count - 1].TopPt);
                        ptbotls.Add(ptbot);
                        t.LayerInfo.Add(new LayerInfo(templayrinfo[templayrinfo.Count - 1].Soils, templayrinfo[templayrinfo.Count - 1].Name_));
                        t.Weight = t.Weight + (pttop - ptbot) * t.SliceWidth * (templayrinfo[templayrinfo.Count - 1].Soils.Gamma);// add dry
                        sliceWght += (pttop - ptbot) * t.SliceWidth * (templayrinfo[templayrinfo.Count - 1].Soils.Gamma);
                        totArea += (pttop - ptbot) * t.SliceWidth;

                    }
                }

                // Gross area and gross weight use the slice's full mid height and the unit weight
                // of LayerData index 1, independent of the recorded pieces.
                fs[0] = fs[0] + (t.MidTop.Y - t.MidBase.Y) * t.SliceWidth;
                fs[1] = fs[1] + (t.MidTop.Y - t.MidBase.Y) * t.SliceWidth * GlobalVar.LayerData[1].Soils.Gamma;

                if (t.LayerInfo.Count == 0) MessageBox.Show(@"No Layers counted");
            }
            GlobalVar.arc.TotalWeight = sliceWght;
            GlobalVar.arc.TotalArea = totArea;
            GlobalVar.arc.GrossArea[0] = fs[0];
            GlobalVar.arc.GrossArea[1] = fs[1];

        }

        /// <summary>
        /// [ Increases the radius of the arc through the stability mass an increment every iteration. ]
        /// <remarks> </remarks>
        /// </summary>
        /// <param name="increment"> May be negative </param>
        public bool IncRadius(double increment)
        {
            // The middle point moves along the perpendicular to the chord, arccounter × increment
            // from the chord midpoint. For example, chord slope 0.5 gives a direction of atan(−2)
            // ≈ −63.4°, so 2 steps of 0.5 move the point by (0.447, −0.894). A horizontal chord
            // gives −1/0 = −∞, which means a straight downward move.
            var vpt2 = new PointF(0, 0)
            {
                X = (float)(GlobalVar.arc.AbMidPt.X + arccounter * increment * Math.Cos(Math.Atan(-1.0 / GlobalVar.arc.Angle))),
                Y = (float)(GlobalVar.arc.AbMidPt.Y + arccounter * increment * Math.Sin(Math.Atan(-1.0 / GlobalVar.arc.Angle))),
            };

            // A new FailurePointData with the next ID replaces GlobalVar.arc before the centre is
            // refitted. Later changes therefore go to the new object, not to a circle already
            // stored by CompoundDesign or GlobalDesign.
            GlobalVar.arc = new FailurePointData(GlobalVar.arc.ID + 1, GlobalVar.arc);
            FindCenters(vpt2);
            // A negative SelectedRadiusMax or SelectedRadiusMin means no limit. Past the maximum,
            // the method sets Radius to 0 and returns false.
            if (GlobalVar.SlopeDesign.SelectedRadiusMax > -1)
            {
                if (GlobalVar.arc.Radius > GlobalVar.SlopeDesign.SelectedRadiusMax)
                {
                    GlobalVar.arc.Radius = 0.0;
                    return false;
                }
            }
            // Below the minimum, the radius is zeroed but true is still returned; callers stop on
            // the zero radius either way.
            if (GlobalVar.SlopeDesign.SelectedRadiusMin > -1)
            {
                if (GlobalVar.arc.Radius < GlobalVar.SlopeDesign.SelectedRadiusMin) GlobalVar.arc.Radius = 0.0;
                else
                    if (!FindCenters(vpt2)) GlobalVar.arc.Radius = 0.0;
            }
            else
                if (!FindCenters(vpt2)) GlobalVar.arc.Radius = 0.0;
            return true;
        }

        /// <summary>
        /// [ Finds the center of circle of the stability mass.
        /// This should be issued after increments to the radius have been calculated. ]
        /// <remarks> </remarks>
        /// </summary>
        /// <returns> True if successful, false if not. </returns>
        public bool FindCenters(PointF vpt2)
        {
            var point2 = vpt2;
            var centerPt = new PointF(0.0F, 0.0F);
            PointF ePt;

            // Point1 is the entry, Point3 the exit and point2 the middle point. AbMidPt and the
            // chord slope a are stored for IncRadius.
            var abmidpt = new PointF((GlobalVar.arc.Point1.X + GlobalVar.arc.Point3.X) / 2, (GlobalVar.arc.Point1.Y + GlobalVar.arc.Point3.Y) / 2);
            var a = (GlobalVar.arc.Point1.Y - GlobalVar.arc.Point3.Y) / (GlobalVar.arc.Point1.X - GlobalVar.arc.Point3.X);
            var a2 = -1 / a;
            // Slopes of the two chords, entry to middle and middle to exit. The second stays 0
            // unless the exit lies left of the middle point.
            var midEnterPoint = (point2.Y - GlobalVar.arc.Point1.Y) / (point2.X - GlobalVar.arc.Point1.X);
            var ep1ExitPoint = 0.0;
            if (GlobalVar.arc.Point3.X < point2.X)
            {
                ep1ExitPoint = (GlobalVar.arc.Point3.Y - point2.Y) / (GlobalVar.arc.Point3.X - point2.X);
            }

            // Circumcentre of the three points from the two chord slopes; epy receives the
            // centre's X and epx its Y. For example, entry (4,0), middle (2,2) and exit (0,0) give
            // slopes −1 and 1, epy = (0 + 1·6 + 1·2)/(2·2) = 2 and epx = 1·(2 − 3) + 1 = 0, so the
            // centre is (2,0).
            var epy = (midEnterPoint * ep1ExitPoint * (GlobalVar.arc.Point1.Y - GlobalVar.arc.Point3.Y) + ep1ExitPoint * (GlobalVar.arc.Point1.X + point2.X) - midEnterPoint * (point2.X + GlobalVar.arc.Point3.X)) / (2 * (ep1ExitPoint - midEnterPoint));
            var epx = (-1 / midEnterPoint) * (epy - (GlobalVar.arc.Point1.X + point2.X) / 2.0F) + (GlobalVar.arc.Point1.Y + point2.Y) / 2.0F;
            ePt = new PointF((float)epy, (float)epx);

            // The radius is the centre's distance to the exit point; in the example above it is 2.
            var length = Math.Sqrt(Util.Square(epy - GlobalVar.arc.Point3.X) + Util.Square(epx - GlobalVar.arc.Point3.Y));
            // CurvePt is the centre moved one radius along the chord's perpendicular direction
            // atan(−1/a), and it becomes the new middle point. In the example, the horizontal
            // chord gives (2, −2), the circle's lowest point.
            centerPt.X = (float)(ePt.X + length * Math.Cos((Math.Atan(a2))));
            centerPt.Y = (float)(ePt.Y + length * Math.Sin((Math.Atan(a2))));
            GlobalVar.arc.AbMidPt = abmidpt;
            GlobalVar.arc.Radius = length;
            GlobalVar.arc.CenterPt = ePt;
            GlobalVar.arc.Angle = a;
            GlobalVar.arc.CurvePt = centerPt;
            GlobalVar.arc.Point2 = centerPt;
            // The circle is rejected when its centre lies below the entry point. Global circles
            // are also rejected when the curve point lies above the entry point.
            if (GlobalVar.Global)
            {
                if (ePt.Y < GlobalVar.arc.Point1.Y || centerPt.Y > GlobalVar.arc.Point1.Y) return false;
            }
            else
                if (ePt.Y < GlobalVar.arc.Point1.Y) return false;
            return true;
        }

        /// <summary>
        /// [ Runs the Bishop analysis for the current compound arc with increasing radius. ]
        /// </summary>
        public void CompoundDesign()
        {
            // Clears the compound slice lists, then analyses the current circle and grows it until
            // a circle has zero radius or a Bishop factor of 0.1 or less.
            GlobalVar.compoundslicedata.Clear();
            SlopeStructure.SliceData.Clear();

            arccounter = 2;
            do
            {
                CallBishop();
                if (GlobalVar.arc.Radius > 0 && GlobalVar.arc.MinBishopFs > 0.1)
                {
                    // A copy of the slice list is kept for each accepted circle, and SliceData
                    // stores its index in SlopeStructure.Slices.
                    SlopeStructure.Slices.Add(new List<Slices>(GlobalVar.compoundslicedata));
                    GlobalVar.arc.SliceData = SlopeStructure.Slices.Count - 1;

                    SlopeStructure.CompoundData.Add(GlobalVar.arc);
                }
                else break;
                GlobalVar.compoundslicedata.Clear();
                IncRadius(GlobalVar.SlopeDesign.SearchIncrements);
                ++arccounter;
            } while (GlobalVar.arc.Radius > 0);
        }

        //'if sigma Normal(s) keeps slip surface, convexliness downwards, then its Bishop's simplified method.
        //'If sigma Normal(s) makes slip surface have some concave points, than its Bishop's accurate method.
        //'In this program, variable Global must be given a value and then call Bishop method to realise slope failure analysis.
        public bool GlobalDesign()
        {
            GlobalVar.globalslicedata.Clear();
            // The distance from the chord midpoint to the current curve point is converted to a
            // step count so that IncRadius continues outward from this circle. For example, 3 m
            // with increments of 0.5 gives arccounter 6, and after the first analysis the next
            // circle is placed 7 × 0.5 = 3.5 m out.
            var linelength = Math.Sqrt((double)(Util.Square(GlobalVar.arc.CurvePt.X - GlobalVar.arc.AbMidPt.X) + Util.Square(GlobalVar.arc.CurvePt.Y - GlobalVar.arc.AbMidPt.Y)));
            // A zero step would divide by zero in the count below, so a step of zero or less is
            // replaced by 1 after a message.
            if (GlobalVar.SlopeDesign.SearchIncrements <= 0)
            {
                MessageBox.Show(@"Search Increments are zero.");
                GlobalVar.SlopeDesign.SearchIncrements = 1;
            }
            arccounter = (int)(linelength / GlobalVar.SlopeDesign.SearchIncrements);
            // Only the radius is overridden; CenterPt keeps the value FindCenters gave.
            if (!(arcradius == 0))
            {
                GlobalVar.arc.Radius = arcradius;
            }
            //find minimum FS for current full wall desgin				
            do
            {
                CallBishop();
                // Unlike in CompoundDesign, a rejected circle does not end the loop; only a zero
                // radius from IncRadius does.
                if (GlobalVar.arc.Radius > 0 && GlobalVar.arc.MinBishopFs > .001f)
                {
                    GlobalVar.SlopeDesign.SlopeStructure.Slices.Add(new List<Slices>(GlobalVar.globalslicedata));
                    GlobalVar.arc.Slices = GlobalVar.SlopeDesign.SlopeStructure.Slices[GlobalVar.SlopeDesign.SlopeStructure.Slices.Count - 1];
                    GlobalVar.arc.SliceData = GlobalVar.SlopeDesign.SlopeStructure.Slices.Count - 1;

                    GlobalVar.SlopeDesign.SlopeStructure.GlobalData.Add(GlobalVar.arc);
                }
                GlobalVar.globalslicedata.Clear();

                ++arccounter;
                IncRadius(GlobalVar.SlopeDesign.SearchIncrements);
            }
            while (GlobalVar.arc.Radius > 0);
            return true;
        }

        /// <summary>
        /// [ Calculates the forces for the normal method. ]
        /// </summary>
        /// <param name="rotation"> </param>
        public double CallNormalMethod(double rotation)
        {
            // Chooses the slice list matching the GlobalVar.Global mode.
            return GlobalVar.Global ? NormalMethod(rotation, GlobalVar.globalslicedata) : NormalMethod(rotation, GlobalVar.compoundslicedata);
        }

        /// <summary>
        /// [ Calls the Bishop method. ]
        /// </summary>
        public double CallBishop()
        {

            // Order matters: slices are cut, then layers and weights are assigned, then
            // NormalMethod seeds GlobalVar.arc.MinNormalFs, which Bishop uses as its starting
            // factor. The NormalMethod return value itself is not used.
            if (GlobalVar.Global)
            {
                CalculateSlices(GlobalVar.globalslicedata);
                SetLayerDataToSlices(GlobalVar.globalslicedata);
            }
            else
            {
                CalculateSlices(GlobalVar.compoundslicedata);
                SetLayerDataToSlices(GlobalVar.compoundslicedata);
            }

            CallNormalMethod(1);  // FS=0 case for CalNp & Wn.
            // SlopeStructure.PercentRotation sets the reinforcement rotation passed to Bishop.
            return Bishop(SlopeStructure.PercentRotation, GlobalVar.Global ? GlobalVar.globalslicedata : GlobalVar.compoundslicedata);
        }

        /// <summary>
        /// [ Define all the default layers. ]
        /// <remarks> </remarks>
        /// </summary>

        public void MakeRegions()
        {
            // Clears GlobalVar.LayerData and creates fresh layer objects with their soils and IDs.
            // DefineRegions must follow to give them outlines and add them back.
            GlobalVar.LayerData.Clear();
            Foundation = new DSNLayerData(1, @"Foundation", SlopeStructure.FoundationSoil);
            Wall = new DSNLayerData(2, @"Wall", SlopeStructure.BlockFace);
            LevelingPad = new DSNLayerData(3, @"LevelingPad", SlopeStructure.LevelingPadSoil);
            ReinforcedFill = new DSNLayerData(4, @"ReinforcedFill", SlopeStructure.InternalSoil);
            RetainedFill = new DSNLayerData(5, @"RetainedFill", SlopeStructure.ExternalSoil);
            if (SlopeStructure.SelectFill)
            {
                RockFill = new DSNLayerData(6, @"RockFill", SlopeStructure.InternalSoil);
            }
            else { RockFill = null; }

        }

        /// <summary>
        /// [ Calculated the exterior line of the back of the wall. ]
        /// </summary>

        public List<PointF> CalcBackofWall()
        {
            // Builds the back-of-wall outline from grade top downward. For each row it adds the
            // back corner of the row above, then the back corner of the current row at the row
            // above's elevation, giving a stepped line. For example, row 0 at (0,2) with length 1
            // and row 1 at (0.1,1.8) with length 1.2 add (1,2) and (1.3,2).
            var backOfBlock = new List<PointF>() { SlopeStructure.GeoPts.GradeTop };
            var firstL = 0;
            for (var i = 1; i < SlopeStructure.WallRows.Count; ++i)
            {
                if (SlopeStructure.WallRows[i].Length > SlopeStructure.WallRows[firstL].Length)
                {
                    backOfBlock.Add(new PointF((float)(SlopeStructure.WallRows[i - 1].BlockOrigin.X + SlopeStructure.WallRows[i - 1].Length), SlopeStructure.WallRows[i - 1].BlockOrigin.Y));
                    backOfBlock.Add(new PointF((float)(SlopeStructure.WallRows[i].BlockOrigin.X + SlopeStructure.WallRows[i].Length), SlopeStructure.WallRows[i - 1].BlockOrigin.Y));
                    firstL = i;
                }
                else
                {
                    backOfBlock.Add(new PointF((float)(SlopeStructure.WallRows[i - 1].BlockOrigin.X + SlopeStructure.WallRows[i - 1].Length), SlopeStructure.WallRows[i - 1].BlockOrigin.Y));
                    backOfBlock.Add(new PointF((float)(SlopeStructure.WallRows[i].BlockOrigin.X + SlopeStructure.WallRows[i].Length), SlopeStructure.WallRows[i - 1].BlockOrigin.Y));
                    firstL = i;
                }
            }
            // The last point is pulled back to BottomBack.X when it lies beyond it, and then
            // BottomBack closes the line.
            if (backOfBlock[backOfBlock.Count - 1].X > SlopeStructure.GeoPts.BottomBack.X)
                backOfBlock[backOfBlock.Count - 1] = new PointF(SlopeStructure.GeoPts.BottomBack.X, backOfBlock[backOfBlock.Count - 1].Y);
            backOfBlock.Add(SlopeStructure.GeoPts.BottomBack);
            return backOfBlock;
        }

        /// <summary>
        /// Turns consecutive outline points into segments stored left to right. A segment heading
        /// right is a top edge; one heading left or straight down is marked Bottom with its ends
        /// swapped. For example, (5,0) followed by (1,0) becomes start (1,0), end (5,0), Bottom
        /// true. FindLayers relies on this split.
        /// </summary>
        static List<GlobalLine> CreateLines(List<FacePts> vpts)
        {
            var tmppts = new List<GlobalLine>();
            for (var i = 1; i < vpts.Count; ++i)
            {
                var mypt = new GlobalLine();
                if (vpts[i].Point.X > vpts[i - 1].Point.X)
                {
                    mypt.StartPt = vpts[i - 1].Point;
                    mypt.EndPt = vpts[i].Point;
                    mypt.Bottom = false;
                }
                else
                {
                    mypt.StartPt = vpts[i].Point;
                    mypt.EndPt = vpts[i - 1].Point;
                    mypt.Bottom = true;

                }
                tmppts.Add(mypt);
            }
            return tmppts;
        }

        /// <summary>
        /// Widens the incoming min and max by the X values of the points. Callers here seed both
        /// with 0, so the results are min(0, smallest X) and max(0, largest X).
        /// </summary>
        static void SetMinMax(List<FacePts> vpoints, ref double vmin, ref double vmax)
        {
            foreach (var t in vpoints)
                if (t.Point.X < vmin) vmin = t.Point.X;
            foreach (var t in vpoints)
                if (t.Point.X > vmax) vmax = t.Point.X;
        }

        /// <summary>
        /// Outlines every layer region as a closed point list, builds its segments and X range, and
        /// adds the layers to GlobalVar.LayerData in a fixed order that other methods index by.
        /// MakeRegions must have created the layer objects first. The reinforced and retained fill
        /// outlines branch on gravity versus other walls, on SelectFill, and on where the surface
        /// breaks fall, using GetSlopePts codes.
        /// </summary>
        public void DefineRegions()
        {
            int n;
            var facePt = 0;
            GlobalVar.LayerData.Clear();
            // Foundation outline: the ground surface from the left bottom corner to the embedment,
            // down to the wall base with a notch for the leveling pad, across to the right bottom
            // corner, then 20 ft down and back across.
            Foundation.FacePt = new List<FacePts>()
            {
                new FacePts(0, -1, 2, SlopeStructure.GeoPts.MinXBottom),
                new FacePts(1, 0, 2, SlopeStructure.GeoPts.ToeSlopeOffset),
                new FacePts(2, 1, 3, SlopeStructure.GeoPts.ToeSlopeBench),
                new FacePts(3, 2, 4, SlopeStructure.GeoPts.Embed),
                new FacePts(4, 3, 5, new PointF(SlopeStructure.GeoPts.Embed.X,
                                                SlopeStructure.GeoPts.BottomFront.Y)),
                new FacePts(5, 3, 6, new PointF((float)(SlopeStructure.GeoPts.BottomFront.X - Util.ft_mt(.5)),
                                                SlopeStructure.GeoPts.BottomFront.Y)),
                new FacePts(6, 3, 7, new PointF(SlopeStructure.GeoPts.BottomFront.X,
                                                (float)(SlopeStructure.GeoPts.BottomFront.Y - SlopeStructure.Geometry.LpThickness))),
                new FacePts(7, 3, 8, new PointF((float)(SlopeStructure.GeoPts.BottomBack.X + SlopeStructure.Geometry.LpWidthRear),
                                                (float)(SlopeStructure.GeoPts.BottomBack.Y - SlopeStructure.Geometry.LpThickness))),
                new FacePts(8, 3, 9, new PointF((float)(SlopeStructure.GeoPts.BottomBack.X + SlopeStructure.Geometry.LpWidthRear + Util.ft_mt(.5)),
                                                SlopeStructure.GeoPts.BottomBack.Y)),
                new FacePts(9, 5, 10, SlopeStructure.GeoPts.MaxXBottom),
                new FacePts(10, 6, 11, new PointF(SlopeStructure.GeoPts.MaxXBottom.X,
                                                  (float)(SlopeStructure.GeoPts.MaxXBottom.Y - Util.ft_mt(20)))),
                new FacePts(11, 7, 12, new PointF(SlopeStructure.GeoPts.MinXBottom.X,
                                                  (float)(SlopeStructure.GeoPts.MinXBottom.Y - Util.ft_mt(20)))),
                new FacePts(12, 8, -1, SlopeStructure.GeoPts.MinXBottom)
            };
            Foundation.FaceLine = CreateLines(Foundation.FacePt);
            var x0Min = 0.0;
            var x0Max = 0.0;
            SetMinMax(Foundation.FacePt, ref x0Min, ref x0Max);
            Foundation.MinX = x0Min;
            Foundation.MaxX = x0Max;

            // The leveling pad outline spans LpWidthFront ahead of the front and LpWidthRear
            // behind the back at the base, with its lower corners offset 0.1 outward.
            LevelingPad.FacePt = new List<FacePts>()
            {
                new FacePts(0, -1, 1, new PointF(
                    (float)(SlopeStructure.GeoPts.BottomFront.X - SlopeStructure.Geometry.LpWidthFront - 0.1),
                    (float)(SlopeStructure.GeoPts.BottomFront.Y - SlopeStructure.Geometry.LpThickness))),
                new FacePts(1, 0, 2, new PointF(
                    (float)(SlopeStructure.GeoPts.BottomFront.X - SlopeStructure.Geometry.LpWidthFront),
                    (SlopeStructure.GeoPts.BottomFront.Y))),
                new FacePts(2, 1, 3, new PointF(
                    (float)(SlopeStructure.GeoPts.BottomBack.X + SlopeStructure.Geometry.LpWidthRear),
                    (SlopeStructure.GeoPts.BottomFront.Y))),
                new FacePts(3, 2, 4, new PointF(
                    (float)(SlopeStructure.GeoPts.BottomBack.X + SlopeStructure.Geometry.LpWidthRear + .1),
                    (float)(SlopeStructure.GeoPts.BottomFront.Y - SlopeStructure.Geometry.LpThickness))),
                new FacePts(4, 3, 5, new PointF(
                    (float)(SlopeStructure.GeoPts.BottomFront.X - SlopeStructure.Geometry.LpWidthFront - .1),
                    (float)(SlopeStructure.GeoPts.BottomFront.Y - SlopeStructure.Geometry.LpThickness)))
            };

            LevelingPad.FaceLine = CreateLines(LevelingPad.FacePt);
            x0Min = 0.0;
            x0Max = 0.0;
            SetMinMax(LevelingPad.FacePt, ref x0Min, ref x0Max);
            LevelingPad.MinX = x0Min;
            LevelingPad.MaxX = x0Max;

            // Wall outline: front bottom, top front and grade top, then the stepped back of the
            // wall from CalcBackofWall down to BottomBack, closed to the first point.
            Wall.FacePt = new List<FacePts>()
            {
                new FacePts(0, -1, 2, SlopeStructure.GeoPts.BottomFront),
                new FacePts(1, 0, 2, SlopeStructure.GeoPts.GradeTopFront),
                new FacePts(2, 1, 3, SlopeStructure.GeoPts.GradeTop)
            };
            var backOfBlock = CalcBackofWall();
            // Back-of-wall points are appended with running indices, and the final point repeats
            // the first to close the outline.
            var n3 = Wall.FacePt.Count;
            for (var n4 = 0; n4 < backOfBlock.Count; ++n4)
            {
                Wall.FacePt.Add(new FacePts(n3, n3 - 1, n3 + 1, backOfBlock[n4]));
                ++n3;
            }
            Wall.FacePt.Add(new FacePts(n3 + 1, n3 - 1, -1, Wall.FacePt[0].Point));
            Wall.FaceLine = CreateLines(Wall.FacePt);
            x0Min = 0.0;
            x0Max = 0.0;
            SetMinMax(Wall.FacePt, ref x0Min, ref x0Max);
            Wall.MinX = x0Min;
            Wall.MaxX = x0Max;

            ReinforcedFill.FacePt = new List<FacePts>();
            n = 0;
            var wallTransX = 0.0;
            // Gravity walls get a reinforced fill strip behind the blocks. The outline climbs the
            // wall's back from BottomBack to grade top, runs wallTransX back along grade top,
            // drops to BottomBack.X plus crushedStoneOffset, and closes.
            if (GlobalVar.Gravity)
            {
                // Locates BottomBack in the wall outline; CalcBackofWall always ends with that
                // point.
                for (; Wall.FacePt[n].Point != SlopeStructure.GeoPts.BottomBack; ++n) { }
                var count = 0;
                // Walks the wall outline backwards, up the back face, stopping at the first point
                // at grade top elevation.
                while (Wall.FacePt[n].Point.Y <= SlopeStructure.GeoPts.GradeTop.Y)
                {
                    ReinforcedFill.FacePt.Add(new FacePts(count, count + 1, count - 1, new PointF(Wall.FacePt[n].Point.X, Wall.FacePt[n].Point.Y)));
                    ++count;
                    if (Wall.FacePt[n].Point.Y == SlopeStructure.GeoPts.GradeTop.Y) break;
                    --n;
                }
                // wallTransX normally equals the crushed stone offset. With VertInterface the
                // offset is zero and wallTransX spans from grade top to BottomBack.
                double crushedStoneOffset = SlopeStructure.InternalSoil.CrushedStoneOffset;
                wallTransX = crushedStoneOffset;
                if (GlobalVar.SlopeDesign.Section.VertInterface)
                {
                    crushedStoneOffset = 0.0;// blocks are at horizontal to gradetop.
                    wallTransX = SlopeStructure.GeoPts.BottomBack.X - SlopeStructure.GeoPts.GradeTop.X;
                    //temporary fudge for vert interface code, does not work with angled slope.

                    facePt = GetSlopePts(wallTransX, SlopeStructure.GeoPts.MaxXTop.X);
                }
                else
                    facePt = GetSlopePts(crushedStoneOffset, SlopeStructure.GeoPts.MaxXTop.X);
                ReinforcedFill.FacePt.Add(new FacePts(count, count + 1, count - 1, new PointF(SlopeStructure.GeoPts.GradeTop.X, SlopeStructure.GeoPts.GradeTop.Y)));
                ++count;
                if (wallTransX > 0)
                {
                    ReinforcedFill.FacePt.Add(new FacePts(count, count + 1, count - 1, new PointF((float)(SlopeStructure.GeoPts.GradeTop.X + wallTransX), SlopeStructure.GeoPts.GradeTop.Y)));
                    ++count;
                }
                // The strip's bottom rear corner sits at the leveling pad level only when
                // ForcesToBaseOfConcretePad and SelectFill are both set.
                if (!GlobalVar.Preferences.ForcesToBaseOfConcretePad || !SlopeStructure.SelectFill)
                    ReinforcedFill.FacePt.Add(new FacePts(count, count + 1, count - 1, new PointF((float)(SlopeStructure.GeoPts.BottomBack.X + crushedStoneOffset), SlopeStructure.GeoPts.BottomBack.Y)));
                else
                    ReinforcedFill.FacePt.Add(new FacePts(count, count + 1, count - 1, new PointF((float)(SlopeStructure.GeoPts.BottomBack.X + crushedStoneOffset), SlopeStructure.GeoPts.BottomBackLvlPd.Y)));
                ++count;
                // The closing point repeats the first, so CreateLines emits the final edge back to
                // the start.
                ReinforcedFill.FacePt.Add(new FacePts(count, count + 1, count - 1, ReinforcedFill.FacePt[0].Point));
                ReinforcedFill.FaceLine = CreateLines(ReinforcedFill.FacePt);
                x0Min = 0.0;
                x0Max = 0.0;
                SetMinMax(ReinforcedFill.FacePt, ref x0Min, ref x0Max);
                ReinforcedFill.MinX = x0Min;
                ReinforcedFill.MaxX = x0Max;
            }
            else
            {
                // Reinforced walls: BottomBack, grade top, the ground surface out to the end of
                // the reinforcement, down to CalcReinEndBottom and back to the start.
                var n0 = 0;
                ReinforcedFill.FacePt.Add(new FacePts(n0, -1, n0 + 1, SlopeStructure.GeoPts.BottomBack));
                ++n0;
                ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.GradeTop));
                ++n0;
                facePt = GetSlopePts(SlopeStructure.GeoPts.GradeTop.X, SlopeStructure.GeoPts.CalcReinEndTop.X);
                ++n0;
                // Codes from GetSlopePts: 11 and 33 go straight to the reinforcement's top end, 12
                // and 22 add the slope toe and a point on the slope above the end, and 13 and 23
                // add the toe, the slope top and a point at slope-top level. Other codes add
                // nothing.
                switch (facePt)
                {
                    case 11:
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.CalcReinEndTop));
                        ++n0;
                        break;

                    case 12:
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.SlopeToe));
                        ++n0;
                        // Point on the slope: toe (5,2), angle 30° and end X 8 give Y = 2 + 0.577
                        // × 3 = 3.73.
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, new PointF(SlopeStructure.GeoPts.CalcReinEndTop.X, (float)(Math.Tan(SlopeStructure.Geometry.SlopeAngle) * (SlopeStructure.GeoPts.CalcReinEndTop.X - SlopeStructure.GeoPts.SlopeToe.X) + SlopeStructure.GeoPts.SlopeToe.Y))));
                        ++n0;
                        break;

                    case 13:
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.SlopeToe));
                        ++n0;
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.SlopeOff));
                        ++n0;
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, new PointF(SlopeStructure.GeoPts.CalcReinEndTop.X, SlopeStructure.GeoPts.SlopeOff.Y)));
                        ++n0;
                        break;

                    case 22:
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.SlopeToe));
                        ++n0;
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, new PointF(SlopeStructure.GeoPts.CalcReinEndTop.X, (float)(Math.Tan(SlopeStructure.Geometry.SlopeAngle) * (SlopeStructure.GeoPts.CalcReinEndTop.X - SlopeStructure.GeoPts.SlopeToe.X) + SlopeStructure.GeoPts.SlopeToe.Y))));
                        ++n0;
                        break;

                    case 23:
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.SlopeToe));
                        ++n0;
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.SlopeOff));
                        ++n0;
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, new PointF(SlopeStructure.GeoPts.CalcReinEndTop.X, SlopeStructure.GeoPts.SlopeOff.Y)));
                        ++n0;
                        break;

                    case 33:
                        ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.CalcReinEndTop));
                        ++n0;
                        break;
                }
                ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, n0 + 1, SlopeStructure.GeoPts.CalcReinEndBottom));
                ReinforcedFill.FacePt.Add(new FacePts(n0, n0 - 1, -1, ReinforcedFill.FacePt[0].Point));
                ReinforcedFill.FaceLine = CreateLines(ReinforcedFill.FacePt);
                x0Min = 0.0;
                x0Max = 0.0;
                SetMinMax(ReinforcedFill.FacePt, ref x0Min, ref x0Max);
                ReinforcedFill.MinX = x0Min;
                ReinforcedFill.MaxX = x0Max;
            }

            RetainedFill.FacePt = new List<FacePts>();
            // Finds the first reinforced fill point after index 0 at BottomBack's elevation; the
            // retained fill outline starts there.
            n = 1;
            while (ReinforcedFill.FacePt[n].Point.Y != SlopeStructure.GeoPts.BottomBack.Y) ++n;
            if (GlobalVar.Gravity)
            {
                var num = 0;
                // Without select fill, the retained fill follows the reinforced fill strip
                // backwards from that point up to GradeTop. It then follows the ground surface to
                // MaxXTop, goes down to the right bottom corner, and returns to the start.
                if (!SlopeStructure.SelectFill)
                {
                    while (true)
                    {
                        // When wallTransX is zero, the first point is the strip's own first point.
                        if (num == 0)
                        {
                            if (wallTransX == 0.0)
                                RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, ReinforcedFill.FacePt[0].Point));
                            else
                                RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, ReinforcedFill.FacePt[n].Point));
                            ++num;
                        }
                        else
                        {
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, ReinforcedFill.FacePt[n].Point));
                            ++num;
                        }
                        if (ReinforcedFill.FacePt[n].Point == SlopeStructure.GeoPts.GradeTop) break;
                        --n;
                        if (n < 0) break;
                    }
                    n = ReinforcedFill.FacePt.Count - 3;
                    // Surface breaks are chosen from the reinforced fill's fourth point out to
                    // MaxXTop.
                    facePt = GetSlopePts(ReinforcedFill.FacePt[3].Point.X, SlopeStructure.GeoPts.MaxXTop.X);
                    switch (facePt)
                    {
                        case 11:
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 12:
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, new PointF(SlopeStructure.GeoPts.MaxXTop.X, (float)(Math.Tan(SlopeStructure.Geometry.SlopeAngle) * (SlopeStructure.GeoPts.MaxXTop.X - SlopeStructure.GeoPts.SlopeToe.X) + SlopeStructure.GeoPts.GradeTop.Y))));
                            ++num;
                            break;

                        case 13:
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 22:
                            // The toe is added only when the outline so far ends left of it. The
                            // 33 case applies the same test to the toe and the slope top, and adds
                            // the slope top only when it lies before MaxXTop.
                            if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                                RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 23:
                            if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                            {
                                RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                                ++num;
                            }
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 33:
                            if (SlopeStructure.GeoPts.SlopeOff.X < SlopeStructure.GeoPts.MaxXTop.X)
                            {
                                if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                                {
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                                    ++num;
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                                    ++num;
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                    ++num;
                                }
                                else
                                {
                                    if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeOff.X)
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                                        ++num;
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                    else
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                }
                            }
                            else
                            {
                                if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                                {
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                                    ++num;
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                    ++num;
                                }
                                else
                                {
                                    if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeOff.X)
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                    else
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                }
                            }
                            break;
                    }
                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXBottom));
                    ++num;
                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, -1, RetainedFill.FacePt[0].Point));
                }
                else
                {
                    // Select fill: RockFill is outlined from the R_ points. R_SlopeOffset.X above
                    // -1, and R_SlopeToe differing from R_GradeTopOffset, decide which points are
                    // present. The retained fill then starts at RockFill's three rear points in
                    // reverse order: R_BottomBack, R_BottomBackOffset and R_SlopeIntercept.
                    if (SlopeStructure.SelectFill)
                    {
                        RockFill.FacePt = new List<FacePts>();
                        RockFill.FacePt.Add(new FacePts(0, -1, 1, SlopeStructure.GeoPts.R_GradeTopOffset));
                        if (SlopeStructure.GeoPts.R_SlopeToe.X != SlopeStructure.GeoPts.R_GradeTopOffset.X)
                        {
                            RockFill.FacePt.Add(new FacePts(1, 0, 2, SlopeStructure.GeoPts.R_SlopeToe));
                            if (SlopeStructure.GeoPts.R_SlopeOffset.X > -1)
                            {
                                RockFill.FacePt.Add(new FacePts(2, 1, 3, SlopeStructure.GeoPts.R_SlopeOffset));
                                RockFill.FacePt.Add(new FacePts(3, 2, 4, SlopeStructure.GeoPts.R_SlopeIntercept));
                                RockFill.FacePt.Add(new FacePts(4, 3, 5, SlopeStructure.GeoPts.R_BottomBackOffset));
                                RockFill.FacePt.Add(new FacePts(5, 4, 6, SlopeStructure.GeoPts.R_BottomBack));
                                RockFill.FacePt.Add(new FacePts(6, 5, -1, RockFill.FacePt[0].Point));
                            }
                            else
                            {
                                RockFill.FacePt.Add(new FacePts(2, 1, 3, SlopeStructure.GeoPts.R_SlopeIntercept));
                                RockFill.FacePt.Add(new FacePts(3, 2, 4, SlopeStructure.GeoPts.R_BottomBackOffset));
                                RockFill.FacePt.Add(new FacePts(4, 3, 5, SlopeStructure.GeoPts.R_BottomBack));
                                RockFill.FacePt.Add(new FacePts(5, 4, -1, RockFill.FacePt[0].Point));
                            }
                        }
                        else
                        {
                            if (SlopeStructure.GeoPts.R_SlopeOffset.X > SlopeStructure.GeoPts.R_SlopeToe.X)
                            {
                                RockFill.FacePt.Add(new FacePts(1, 0, 2, SlopeStructure.GeoPts.R_SlopeOffset));
                                RockFill.FacePt.Add(new FacePts(2, 1, 3, SlopeStructure.GeoPts.R_SlopeIntercept));
                                RockFill.FacePt.Add(new FacePts(3, 2, 4, SlopeStructure.GeoPts.R_BottomBackOffset));
                                RockFill.FacePt.Add(new FacePts(4, 3, 5, SlopeStructure.GeoPts.R_BottomBack));
                                RockFill.FacePt.Add(new FacePts(5, 5, -1, RockFill.FacePt[0].Point));
                            }
                            else
                            {
                                RockFill.FacePt.Add(new FacePts(1, 0, 2, SlopeStructure.GeoPts.R_SlopeIntercept));
                                RockFill.FacePt.Add(new FacePts(2, 1, 3, SlopeStructure.GeoPts.R_BottomBackOffset));
                                RockFill.FacePt.Add(new FacePts(3, 2, 4, SlopeStructure.GeoPts.R_BottomBack));
                                RockFill.FacePt.Add(new FacePts(4, 3, -1, RockFill.FacePt[0].Point));
                            }
                        }
                        RockFill.FaceLine = CreateLines(RockFill.FacePt);
                        x0Min = 0.0;
                        x0Max = 0.0;
                        SetMinMax(RockFill.FacePt, ref x0Min, ref x0Max);
                        RockFill.MinX = x0Min;
                        RockFill.MaxX = x0Max;
                    }
                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, RockFill.FacePt[RockFill.FacePt.Count - 2].Point));
                    ++num;
                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, RockFill.FacePt[RockFill.FacePt.Count - 3].Point));
                    ++num;
                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, RockFill.FacePt[RockFill.FacePt.Count - 4].Point));
                    n = 1;
                    // Surface breaks are counted from R_SlopeIntercept's X out to MaxXTop.
                    facePt = GetSlopePts(RockFill.FacePt[RockFill.FacePt.Count - 4].Point.X, SlopeStructure.GeoPts.MaxXTop.X);
                    switch (facePt)
                    {
                        case 11:
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 12:
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, new PointF(SlopeStructure.GeoPts.MaxXTop.X, (float)(Math.Tan(SlopeStructure.Geometry.SlopeAngle) * (SlopeStructure.GeoPts.MaxXTop.X - SlopeStructure.GeoPts.SlopeToe.X) + SlopeStructure.GeoPts.GradeTop.Y))));
                            ++num;
                            break;

                        case 13:
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 22:
                            if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                                RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 23:
                            if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                            {
                                RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                                ++num;
                            }
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                            ++num;
                            RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                            ++num;
                            break;

                        case 33:
                            if (SlopeStructure.GeoPts.SlopeOff.X < SlopeStructure.GeoPts.MaxXTop.X)
                            {
                                if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                                {
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                                    ++num;
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                                    ++num;
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                    ++num;
                                }
                                else
                                {
                                    if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeOff.X)
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeOff));
                                        ++num;
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                    else
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                }
                            }
                            else
                            {
                                if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeToe.X)
                                {
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.SlopeToe));
                                    ++num;
                                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                    ++num;
                                }
                                else
                                {
                                    if (RetainedFill.FacePt[RetainedFill.FacePt.Count - 1].Point.X < SlopeStructure.GeoPts.SlopeOff.X)
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                    else
                                    {
                                        RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXTop));
                                        ++num;
                                    }
                                }
                            }
                            break;
                    }
                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, num - 1, SlopeStructure.GeoPts.MaxXBottom));
                    ++num;
                    RetainedFill.FacePt.Add(new FacePts(num, num + 1, -1, RetainedFill.FacePt[0].Point));
                }
                RetainedFill.FaceLine = CreateLines(RetainedFill.FacePt);
                x0Min = 0.0;
                x0Max = 0.0;
                SetMinMax(RetainedFill.FacePt, ref x0Min, ref x0Max);
                RetainedFill.MinX = x0Min;
                RetainedFill.MaxX = x0Max;
            }
            else
            {
                // Reinforced walls: the retained fill starts at the reinforced fill's last two
                // distinct points, the bottom and then the top of the reinforcement end, and
                // follows the surface from there.
                var num2 = 0;
                // The code is computed from the X of CalcReinEndBottom.
                facePt = GetSlopePts(ReinforcedFill.FacePt[ReinforcedFill.FacePt.Count - 2].Point.X, SlopeStructure.GeoPts.MaxXTop.X);
                RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, ReinforcedFill.FacePt[ReinforcedFill.FacePt.Count - 2].Point));
                RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, ReinforcedFill.FacePt[ReinforcedFill.FacePt.Count - 3].Point));
                switch (facePt)
                {
                    case 11:
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.MaxXTop));
                        ++num2;
                        break;

                    case 12:
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.SlopeToe));
                        ++num2;
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.SlopeOff));
                        ++num2;
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.MaxXTop));
                        ++num2;
                        break;

                    case 13:
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.SlopeToe));
                        ++num2;
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.SlopeOff));
                        ++num2;
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.MaxXTop));
                        ++num2;
                        break;

                    case 22:
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.MaxXTop));
                        ++num2;
                        break;

                    case 23:
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.SlopeOff));
                        ++num2;
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.MaxXTop));
                        ++num2;
                        break;

                    case 33:
                        RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.MaxXTop));
                        ++num2;
                        break;
                }
                RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, SlopeStructure.GeoPts.MaxXBottom));
                ++num2;
                RetainedFill.FacePt.Add(new FacePts(num2, num2 + 1, num2 - 1, RetainedFill.FacePt[0].Point));
                RetainedFill.FaceLine = CreateLines(RetainedFill.FacePt);
                x0Min = 0.0;
                x0Max = 0.0;
                SetMinMax(RetainedFill.FacePt, ref x0Min, ref x0Max);
                RetainedFill.MinX = x0Min;
                RetainedFill.MaxX = x0Max;
            }


            // The order here fixes the indices other methods use: 0 Foundation, 1 LevelingPad, 2
            // Wall, 3 ReinforcedFill, 4 RetainedFill, 5 RockFill.
            GlobalVar.LayerData.Add(Foundation);
            GlobalVar.LayerData.Add(LevelingPad);
            GlobalVar.LayerData.Add(Wall);
            GlobalVar.LayerData.Add(ReinforcedFill);
            GlobalVar.LayerData.Add(RetainedFill);
            if (SlopeStructure.SelectFill)
            {
                GlobalVar.LayerData.Add(RockFill);
            }
        }

        /// <summary>
        /// Two-digit code locating a span against the back slope. The tens digit gives 10, 20 or 30
        /// for a distance at or before the toe, between toe and slope top, or beyond. The units
        /// digit gives 1, 2 or 3 the same way for maxDistance, where a value equal to the toe
        /// counts as 3. For example, toe 3, slope top 8, distance 2 and maxDistance 10 give 10 + 3
        /// = 13.
        /// </summary>
        private int GetSlopePts(double distance, double maxDistance)
        {
            int val;
            if (distance <= SlopeStructure.GeoPts.SlopeToe.X)
            {
                val = 10;
            }
            else if (distance > SlopeStructure.GeoPts.SlopeToe.X && distance < SlopeStructure.GeoPts.SlopeOff.X)
            {
                val = 20;
            }
            else
            {
                val = 30;
            }
            if (maxDistance < SlopeStructure.GeoPts.SlopeToe.X)
            {
                val += 1;
            }
            else if (maxDistance > SlopeStructure.GeoPts.SlopeToe.X && maxDistance < SlopeStructure.GeoPts.SlopeOff.X)
            {
                val += 2;
            }
            else
            {
                val += 3;
            }
            return (val);
        }

        /// <summary>
        /// Ground Y on the top surface at a given X: the toe elevation before the toe or on a flat
        /// slope, the slope-top elevation past the slope top, and otherwise a point along the
        /// slope. For example, toe (5,3), 45° and X 7 give 5.
        /// </summary>
        public PointF GetCoorOnEnterLine(double vXcoor)
        {
            if (vXcoor < SlopeStructure.GeoPts.SlopeToe.X || SlopeStructure.Geometry.SlopeAngle == 0.0)
            {
                return new PointF((float)vXcoor, SlopeStructure.GeoPts.SlopeToe.Y);
            }
            return vXcoor > SlopeStructure.GeoPts.SlopeOff.X
                ? new PointF((float)vXcoor, SlopeStructure.GeoPts.SlopeOff.Y)
                : new PointF((float)vXcoor, (float)(SlopeStructure.GeoPts.SlopeToe.Y + (vXcoor - SlopeStructure.GeoPts.SlopeToe.X) * Math.Tan(SlopeStructure.Geometry.SlopeAngle)));
        }

        /// <summary>
        /// [ Increase the Entry points and calculate their coordinates. ]
        /// </summary>

        public void DefineInputPoints(double vincrement)
        {
            // Entry points start 1 ft behind grade top, or for gravity walls behind the further of
            // grade top and BottomBack. They step back by vincrement percent of GradeTop.Y, so 20
            // with GradeTop.Y 3 gives 0.6, until X reaches DepthOfSearch × GradeTop.Y + GradeTop.X
            // + the rear reference X. At least one point is added.
            _increment = vincrement / 100.0;
            if (EnterPts == null) EnterPts = new List<PointF>();
            else EnterPts.Clear();
            var newX = GlobalVar.Gravity
                ? Math.Max(SlopeStructure.GeoPts.GradeTop.X, SlopeStructure.GeoPts.BottomBack.X) + Util.ft_mt(1.0)
                : SlopeStructure.GeoPts.GradeTop.X + Util.ft_mt(1.0);


            var xIncrement = _increment * SlopeStructure.GeoPts.GradeTop.Y;
            var backReferencePt = GlobalVar.Gravity ? SlopeStructure.GeoPts.BottomBack.X : SlopeStructure.GeoPts.CalcReinEndBottom.X;
            do
            {
                EnterPts.Add(GetCoorOnEnterLine(newX));
                newX += xIncrement;
            }
            while (newX < SlopeStructure.DepthOfSearch * SlopeStructure.GeoPts.GradeTop.Y + SlopeStructure.GeoPts.GradeTop.X + backReferencePt);
        }

        /// <summary>
        /// Ground Y in front of the wall: embedment level right of the toe-slope bench or when the
        /// toe slope is flat, a fixed lower level left of the toe-slope offset, and a point along
        /// the toe slope between them.
        /// </summary>
        public PointF GetCoorOnExitLine(double Xcoor)
        {
            if (Xcoor > SlopeStructure.GeoPts.ToeSlopeBench.X)
                return new PointF((float)Xcoor, SlopeStructure.GeoPts.Embed.Y);

            if (SlopeStructure.Geometry.ToeSlopeAngle == 0.0)
                return new PointF((float)Xcoor, SlopeStructure.GeoPts.Embed.Y);

            return Xcoor < SlopeStructure.GeoPts.ToeSlopeOffset.X
                ? new PointF((float)Xcoor, (float)(SlopeStructure.GeoPts.Embed.Y - (SlopeStructure.GeoPts.ToeSlopeBench.X - SlopeStructure.GeoPts.ToeSlopeOffset.X) * Math.Tan(SlopeStructure.Geometry.ToeSlopeAngle)))
                : new PointF((float)Xcoor, (float)(SlopeStructure.GeoPts.Embed.Y + (Xcoor - SlopeStructure.GeoPts.ToeSlopeBench.X) * Math.Tan(SlopeStructure.Geometry.ToeSlopeAngle)));
        }

        /// <summary>
        /// Exit points along the front ground, starting 3 ft ahead of the embedment and stepping
        /// left by the same percentage of GradeTop.Y until X passes −hRemaining. Points left of
        /// MinXBottom are stepped over without being added, because continue jumps to the loop
        /// condition. FacePts is left unchanged, and only Calc_Compound_Stability reads FacePts.
        /// </summary>
        public void DefineExitPoints(double vincrement)
        {
            if (ExitPts == null) ExitPts = new List<PointF>();
            else ExitPts.Clear();

            _increment = vincrement / 100.0;
            var yIncrement = _increment * SlopeStructure.GeoPts.GradeTop.Y;
            var xPosition = SlopeStructure.GeoPts.Embed.X - Util.ft_mt(3.0);

            // The search depth is the larger of DepthOfSearch × GradeTop.Y and the toe-slope
            // offset's distance from zero; for example, 1.5 × 3 = 4.5 against 6 gives 6.
            var hRemaining = SlopeStructure.DepthOfSearch * SlopeStructure.GeoPts.GradeTop.Y < Math.Abs(SlopeStructure.GeoPts.ToeSlopeOffset.X)
                ? Math.Abs(SlopeStructure.GeoPts.ToeSlopeOffset.X)
                : SlopeStructure.DepthOfSearch * SlopeStructure.GeoPts.GradeTop.Y;

            do
            {
                if (xPosition - yIncrement < SlopeStructure.GeoPts.MinXBottom.X)
                {
                    xPosition -= yIncrement;
                    continue;
                }

                ExitPts.Add(GetCoorOnExitLine(xPosition));
                xPosition -= yIncrement;
            }
            while (xPosition > -hRemaining);
        }

        /// <summary>
        /// [ Calculates the minimum Fs for the global mass. ]
        /// <remarks> </remarks>
        /// </summary>

        public void Calc_Global_Stability(dSetProgessBar setprogressbar)
        {
            // Global search: pairs each entry with each exit, finds a middle point under the
            // chord, fits a circle and lets GlobalDesign grow it, adding every accepted circle to
            // GlobalData. Selection indices are one-based and active above zero, and the search
            // starts at the first selected entry and exit.
            GlobalVar.Global = true;
            SlopeStructure.GlobalData.Clear();
            if (SlopeStructure.noFace) Wall.Soils = ReinforcedFill.Soils;
            else Wall.Soils = GlobalVar.SlopeDesign.Wall.Soils;
            var enterCount = 0;
            var exitCount = 0;
            if (GlobalVar.SlopeDesign.SelectedInput > 0)
                enterCount = GlobalVar.SlopeDesign.SelectedInput - 1;
            if (GlobalVar.SlopeDesign.SelectedOutput > 0)
                exitCount = GlobalVar.SlopeDesign.SelectedOutput - 1;

            var vpt3 = new PointF(SlopeStructure.GeoPts.BottomBack.X, SlopeStructure.GeoPts.BottomBack.Y);
            do
            {
                // Progress is the entry's X position across the entry range; values above 100 are
                // not reported.
                var progress = (int)((EnterPts[enterCount].X - EnterPts[0].X) / (EnterPts[EnterPts.Count - 1].X - EnterPts[0].X) * 100.0F);
                if (progress <= 100) setprogressbar(progress);
                do
                {
                    // An entry past SelectedInputTo ends the exit loop, and the outer loop then
                    // moves to the next entry.
                    if (GlobalVar.SlopeDesign.SelectedInput > 0)
                    {
                        if (enterCount < GlobalVar.SlopeDesign.SelectedInput - 1)
                        {
                            ++enterCount;
                            continue;
                        }
                        if (enterCount > GlobalVar.SlopeDesign.SelectedInputTo - 1)
                            break;
                    }
                    if (GlobalVar.SlopeDesign.SelectedOutput > 0)
                    {
                        if (exitCount < GlobalVar.SlopeDesign.SelectedOutput - 1)
                        {
                            ++exitCount;
                            continue;
                        }
                        if (exitCount > GlobalVar.SlopeDesign.SelectedOutputTo - 1)
                        {
                            ++exitCount;
                            continue;
                        }
                    }
                    vpt3 = new PointF(SlopeStructure.GeoPts.BottomBack.X, SlopeStructure.GeoPts.BottomBack.Y);
                    var grad = (EnterPts[enterCount].Y - vpt3.Y) / (EnterPts[enterCount].X - vpt3.X);
                    var grad1 = (EnterPts[enterCount].Y - ExitPts[exitCount].Y) / (EnterPts[enterCount].X - ExitPts[exitCount].X);
                    // The middle point starts at BottomBack and moves right by SearchIncrements
                    // while it lies above the straight entry–exit line and left of the entry. For
                    // example, entry (10,5) and exit (−2,−1) give a chord slope of 0.5; BottomBack
                    // (1,1) gives a slope of 4/9, so the point moves to 1.5 (slope 0.47) and then
                    // to 2 (slope 0.5), where it stops.
                    while (grad < grad1 && EnterPts[enterCount].X - vpt3.X > 0)
                    {
                        vpt3.X += (float)GlobalVar.SlopeDesign.SearchIncrements;
                        grad = (EnterPts[enterCount].Y - vpt3.Y) / (EnterPts[enterCount].X - vpt3.X);
                    }
                    GlobalVar.arc = new FailurePointData(EnterPts[enterCount], vpt3, ExitPts[exitCount]);
                    GlobalVar.arc.ID++;

                    // Circles that fail FindCenters' checks are skipped and the next exit is
                    // tried.
                    if (!FindCenters(vpt3))
                    {
                        ++exitCount;
                        continue;
                    }
                    // GlobalDesign grows the circle until IncRadius yields a zero radius, keeping
                    // each circle with a positive Bishop factor.
                    GlobalDesign();
                    ++exitCount;
                }
                while (exitCount < ExitPts.Count);
                ++enterCount;
                exitCount = 0;
            }
            while (enterCount < EnterPts.Count);
        }
    }
}
