/*
 * Computes the pressure on the wall from a strip surcharge (live load) by stepping down the design
 * height. Each step is logged to a tab-separated text file, and the resulting force, moment and
 * arm are stored. CalcBoussinesqLL1 and CalcBoussinesqLL2 run the same loop for the first and
 * second live load; the first writes Ep.FPqLL and ResultData slot 10, the second Ep.FPqLL2 and
 * slot 25. At each depth, GetOffsetLengths finds the strip's edge distances for the wall row at
 * that depth. The angles theta1, theta2, beta and alpha follow from those distances, and CalcPs
 * turns beta and alpha into a pressure. Force and moment are summed by the trapezoid rule between
 * successive samples. Intermediate values live in public properties, which each step overwrites.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CydaZo.Routines;

namespace CydaZo
{
    public class Boussinesq
    {
        #region private variables

        private readonly WallStructure wallStructureRef; // Global structure reference
        private readonly Section sectionLocal; //Local resistance section being used
        #endregion

        #region private properties

        private EarthPressure Ep { get; set; }

        private bool FZoneInternalLocal { get; set; }

        #endregion

        #region public variables

        /// <summary>
        /// Rebuilt by each CalcBoussinesqLL1 call, with one entry per depth sample from 0 to count.
        /// </summary>
        public List<PsList> PsItems;

        /// <summary>
        /// Rebuilt by each CalcBoussinesqLL2 call, in the same layout as PsItems.
        /// </summary>
        public List<PsList> PsItems2;
        #endregion

        #region public properties
        /// <summary>
        /// Depth step between samples, set to 1.0 by the constructor. It fixes both the number of
        /// steps and the width of each trapezoid slice.
        /// </summary>
        public double increment { get; set; }
        private int count { get; set; }
        public double Offset { get; set; }
        public double b { get; set; } // Length of the footing
        public double S { get; set; }
        public double X1 { get; set; }
        public double X2 { get; set; }
        public double alpha { get; set; }
        public double theta1 { get; set; }
        public double theta2 { get; set; }
        public double beta { get; set; }
        public double Ps { get; set; }
        public double Ps2 { get; set; }
        public double xArm { get; set; }
        public double yArm { get; set; }
        #endregion

        /// <summary>
        /// The wall structure is taken from the EarthPressure object, so the pressure results and
        /// the geometry belong to the same wall.
        /// </summary>
        public Boussinesq(EarthPressure earthPressure, Section section, bool external, bool gravity)
        {
            Ep = earthPressure;
            sectionLocal = section;
            wallStructureRef = Ep.WallStructure;
            FZoneInternalLocal = external;
            increment = 1.0; //default increment for calculations
        }

        public void CalcBoussinesqLL1()
        {
            // The running force is reset so that a repeated call does not add to the previous
            // result.
            Ep.FPqLL = 0;
            PsItems = new List<PsList>();

            var yy = wallStructureRef.Geometry.DesignHt;
            // Number of depth steps; e.g. DesignHt 3.4 with increment 1.0 rounds to 3 steps, the
            // pressures taken at depths 0, 1, 2 and 3.
            count = (int)Math.Round(yy / increment, 0);

            var fn = "BoussinesqLL1 Row " + wallStructureRef.WallRows.Count;
            // The file name carries the current number of wall rows, so runs with the same row
            // count overwrite the same file.
            var writer = new StreamWriter(GlobalVar.DefaultPath + "\\" + fn + ".txt");

            PrintHeader(writer, wallStructureRef.WallRows.Count);

            var yMoment = 0.0;

            // The loop takes count + 1 samples: i = 0 is the surface and i = count is the deepest
            // point.
            for (var i = 0; i <= count; ++i)
            {
                var z = i * increment;

                (var temp0, var temp1, var temp2, var temp3, var baseIndex) = GetOffsetLengths(wallStructureRef.Geometry.LiveOffset, wallStructureRef.Geometry.LiveWidth, z);
                X1 = temp0;
                X2 = temp1;
                S = temp2;
                xArm = temp3;
                // At the surface (z = 0) the angles are set to zero instead of being computed from
                // a division by a zero depth.
                theta1 = z > 0 ? Math.Atan(X1 / z) : 0.0;
                theta2 = z > 0 ? Math.Atan(X2 / z) : 0.0;
                // For example, X1 = 1, X2 = 3 and z = 2 give theta1 ≈ 26.57°, theta2 ≈ 56.31°,
                // beta ≈ 29.74° and alpha ≈ 41.44°.
                beta = theta2 - theta1;
                alpha = (theta1 + theta2) / 2;
                double priorPs, currentPs;

                // The surface sample is recorded with zero pressure. The second sample pairs its
                // pressure with a zero prior, which equals that stored surface value, and later
                // samples pair with the last stored pressure.
                if (PsItems.Count == 0)
                {
                    priorPs = 0;
                    currentPs = 0;
                }
                else if (PsItems.Count == 1)
                {
                    priorPs = 0;
                    currentPs = CalcPs(wallStructureRef.Geometry.LiveLoad);
                }
                else
                {
                    priorPs = PsItems[PsItems.Count - 1].ps;
                    currentPs = CalcPs(wallStructureRef.Geometry.LiveLoad);
                }

                var index = Routines.Routines.GetBaseIndex(wallStructureRef);
                // The lever arm is the wall height, less the Y of the base row's block origin,
                // less the current depth.
                yArm = wallStructureRef.Geometry.Ht - wallStructureRef.WallRows[index].BlockOrigin.Y - z;
                // Each slice adds the trapezoid area (prior + current) / 2 × increment to the
                // force and that area × yArm to the moment. For example, prior 2.0, current 3.0
                // and increment 1.0 add 2.5 to the force.
                yMoment += yArm * (priorPs + currentPs) / 2 * increment; //! Moment at surcharge is calculated from the Ps values on the axis
                PsItems.Add(new PsList("Row " + wallStructureRef.WallRows.Count, z, currentPs, xArm, yArm) { });
                Ep.FPqLL += (priorPs + currentPs) / 2 * increment;

                PrintBody(writer, i, z, X1, X2, theta1, theta2, beta, alpha, currentPs, Ep.FPqLL);
            }

            // Slot 10 of MomY and LenY holds this load's moment and arm. The arm is moment divided
            // by force, and it is left at 0 when the force is not positive, to avoid a division by
            // zero.
            wallStructureRef.ResultData.MomY[10] = yMoment;
            wallStructureRef.ResultData.LenY[10] = Ep.FPqLL > 0 ? yMoment / Ep.FPqLL : 0;

            PrintMoments(writer, wallStructureRef.ResultData.MomY[10], wallStructureRef.ResultData.LenY[10]);
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// Runs the same steps as CalcBoussinesqLL1 using the second live load's offset, width and
        /// intensity. Here an exception is shown in a message box rather than passed on, and the
        /// finally block closes the file in every case.
        /// </summary>
        public void CalcBoussinesqLL2()
        {
            Ep.FPqLL2 = 0;
            PsItems2 = new List<PsList>();

            var yy = wallStructureRef.Geometry.DesignHt;
            count = (int)Math.Round(yy / increment, 0);

            var fn = "BoussinesqLL2 Row " + wallStructureRef.WallRows.Count;
            var writer = new StreamWriter(GlobalVar.DefaultPath + "\\" + fn + ".txt");

            try
            {
                PrintHeader(writer, wallStructureRef.WallRows.Count);

                var yMoment = 0.0;

                for (var i = 0; i <= count; ++i)
                {
                    var z = i * increment;

                    (var temp0, var temp1, var temp2, var temp3, var baseIndex) = GetOffsetLengths(wallStructureRef.Geometry.LiveLoad2Offset, wallStructureRef.Geometry.LiveLoad2Width, z);
                    X1 = temp0;
                    X2 = temp1;
                    S = temp2;
                    xArm = temp3;
                    theta1 = z > 0 ? Math.Atan(X1 / z) : 0.0;
                    theta2 = z > 0 ? Math.Atan(X2 / z) : 0.0;
                    beta = theta2 - theta1;
                    alpha = (theta1 + theta2) / 2;
                    double priorPs, currentPs;

                    if (PsItems2.Count == 0)
                    {
                        priorPs = 0;
                        currentPs = 0;
                    }
                    else if (PsItems2.Count == 1)
                    {
                        priorPs = 0;
                        currentPs = CalcPs(wallStructureRef.Geometry.LiveLoad2);
                    }
                    else
                    {
                        priorPs = PsItems2[PsItems2.Count - 1].ps;
                        currentPs = CalcPs(wallStructureRef.Geometry.LiveLoad2);
                    }

                    var index = Routines.Routines.GetBaseIndex(wallStructureRef);
                    yArm = wallStructureRef.Geometry.Ht - wallStructureRef.WallRows[index].BlockOrigin.Y - z;
                    yMoment += yArm * (priorPs + currentPs) / 2 * increment; //! Moment at surcharge is calculated from the Ps values on the axis
                    PsItems2.Add(new PsList("Row " + wallStructureRef.WallRows.Count, z, currentPs, xArm, yArm) { });
                    Ep.FPqLL2 += (priorPs + currentPs) / 2 * increment;

                    PrintBody(writer, i, z, X1, X2, theta1, theta2, beta, alpha, currentPs, Ep.FPqLL2);
                }

                wallStructureRef.ResultData.MomY[25] = yMoment;
                wallStructureRef.ResultData.LenY[25] = Ep.FPqLL2 > 0 ? yMoment / Ep.FPqLL2 : 0;

                PrintMoments(writer, wallStructureRef.ResultData.MomY[25], wallStructureRef.ResultData.LenY[25]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                writer.Flush();
                writer.Close();
            }
        }

        #region Private Methods

        private void PrintHeader(StreamWriter writer, int row)
        {
            writer.WriteLine();
            writer.WriteLine("Row: " + row);
            writer.WriteLine("count\tdepth\toffset\tb\tS\tX1\tX2\ttheta1\ttheta2\tbeta\talpha\tps\tPaS");
        }

        /// <summary>
        /// Writes one tab-separated row with the angles in degrees. The offset column repeats X1,
        /// and the b column is the strip width seen at this depth, X2 − X1.
        /// </summary>
        private void PrintBody(StreamWriter writer, int i, double depth, double x1, double x2, double theta1, double theta2, double beta, double alpha, double currentPs, double fPaS)
        {

            writer.Write(i.ToString("F0"));
            writer.Write("\t" + depth.ToString("F2"));
            writer.Write("\t" + x1.ToString("F2"));
            writer.Write("\t" + (x2 - x1).ToString("F2"));
            // S is read from the property, which GetOffsetLengths set for this same step.
            writer.Write("\t" + S.ToString("F2"));
            writer.Write("\t" + x1.ToString("F2"));
            writer.Write("\t" + x2.ToString("F2"));
            writer.Write("\t" + Util.Degrees(theta1).ToString("F2"));
            writer.Write("\t" + Util.Degrees(theta2).ToString("F2"));
            writer.Write("\t" + Util.Degrees(beta).ToString("F2"));
            writer.Write("\t" + Util.Degrees(alpha).ToString("F2"));
            writer.Write("\t" + currentPs.ToString("F2"));
            writer.WriteLine("\t" + fPaS.ToString("F2"));
        }

        private void PrintMoments(StreamWriter writer, double yMoment, double yMomentArm)
        {
            writer.WriteLine();
            writer.WriteLine("\tY Moment\tY Moment Arm");
            writer.Write("\t" + yMoment.ToString("F2"));
            writer.WriteLine("\t" + yMomentArm.ToString("F2"));
        }

        /// <summary>
        /// Returns X1 and X2 (the distances to the strip's two edges), their midpoint S, the row
        /// length as xArm, and the index of the row at this depth. It also writes X1, X2, S and
        /// xArm straight into the properties, which the caller then assigns again from the tuple.
        /// </summary>
        private Tuple<double, double, double, double, int> GetOffsetLengths(double offset, double width, double depth)
        {
            var baseIndex = Routines.Routines.GetBaseIndexByDepth(wallStructureRef, depth);

            var baseLength = wallStructureRef.WallRows[0].Length;
            var rowLength = wallStructureRef.WallRows[baseIndex].Length;

            // The subtraction from the offset depends on the HeightAtFace preference. For example,
            // offset 2.0, width 1.5, row length 0.6 and base length 0.5 on a row above the base
            // give X1 = 1.4 and X2 = 2.9 with HeightAtFace set, and X1 = 1.9 and X2 = 3.4 without
            // it.
            if (GlobalVar.Preferences.HeightAtFace)
            {
                if (baseIndex > 0)
                {
                    X1 = offset - rowLength; // Top corner
                    X2 = X1 + width; // Bottom Corner
                }
                else
                {
                    X1 = offset - baseLength; // Top corner
                    X2 = X1 + width; // Bottom Corner
                }
            }
            else
            {
                if (baseIndex > 0)
                {
                    X1 = offset - (rowLength - baseLength); // Top corner
                    X2 = offset + width - (rowLength - baseLength); // Bottom corner
                }
                else
                {
                    X1 = offset;
                    X2 = offset + width;
                }
            }

            // A negative edge distance is clipped to zero before it reaches the angle calculation;
            // for example, X1 = −0.3 becomes 0, which makes theta1 zero.
            if (X1 < 0) X1 = 0;
            if (X2 < 0) X2 = 0;

            xArm = rowLength;
            S = (X1 + X2) / 2;

            return new Tuple<double, double, double, double, int>(X1, X2, S, xArm, baseIndex);
        }

        /// <summary>
        /// Computes ps = 2q/π × (β − sin β × cos 2α) from the beta and alpha properties, so they
        /// must be set for the current step first. Continuing the earlier example with q = 10 gives
        /// ps ≈ 2.91.
        /// </summary>
        private double CalcPs(double load)
        {
            var ps = 2 * load / Math.PI * (beta - Math.Sin(beta) * Math.Cos(2 * alpha));
            return ps;
        }

        #endregion

        #region embedded classes

        /// <summary>
        /// Holds one depth sample: the row label, depth, pressure, and the horizontal and vertical
        /// arms at that depth.
        /// </summary>
        public class PsList
        {
            public string wallRow { get; set; }
            public double depth { get; set; }
            public double ps { get; set; }
            public double xArm { get; set; }
            public double yArm { get; set; }

            public PsList(string row, double z, double sigma, double x, double y)
            {
                wallRow = row;
                depth = z;
                ps = sigma;
                xArm = x;
                yArm = y;
            }
        }

        #endregion
    }
}
