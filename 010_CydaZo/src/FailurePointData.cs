/*
 * Records one trial failure surface: its centre, radius, defining points, minimum factors of
 * safety, slices and area and force totals. Each constructor fills a different subset, and the
 * rest stay at default values. PointF is a struct, so points are copied by value.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CydaZo
{
    public class FailurePointData
    {
        public int ID { get; set; }
        public int SliceData { get; set; }
        public PointF CenterPt { get; set; }
        public double Angle { get; set; }
        public double Radius { get; set; }
        public PointF Point1 { get; set; }
        public PointF Point2 { get; set; }
        public PointF Point3 { get; set; }
        public PointF Point4 { get; set; }
        public PointF AbMidPt { get; set; }
        public PointF CurvePt { get; set; }
        public double MinBishopFs { get; set; }
        public double MinNormalFs { get; set; }
        public List<Slices> Slices { get; set; }
        /// <summary>
        /// Always allocated with two elements, even by the parameterless constructor, so it is
        /// never null on a new object.
        /// </summary>
        public double[] GrossArea { get; set; } = new double[2];
        public double SCli { get; set; }
        public double SResisting { get; set; }
        public double SDriving { get; set; }
        public double STa { get; set; }
        public double STb { get; set; }
        public double TotalWeight { get; set; }
        public double TotalArea { get; set; }

        public FailurePointData() { }

        /// <summary>
        /// Copies only the slice count, centre, radius and the four points from vdata. Angle,
        /// AbMidPt, CurvePt, the safety factors, the totals and Slices are not copied; Slices stays
        /// null.
        /// </summary>
        public FailurePointData(int vid, FailurePointData vdata)
        {
            ID = vid;
            SliceData = vdata.SliceData;
            CenterPt = vdata.CenterPt;
            Radius = vdata.Radius;
            Point1 = vdata.Point1;
            Point2 = vdata.Point2;
            Point3 = vdata.Point3;
            Point4 = vdata.Point4;
        }

        /// <summary>
        /// Keeps only Point1 and Point3 from vdata. Point2, Point4 and CenterPt stay at (0,0).
        /// </summary>
        public FailurePointData(int vid, int vslicedata, FailurePointData vdata)
        {
            ID = vid;
            SliceData = vslicedata;
            Point1 = vdata.Point1;
            Point3 = vdata.Point3;
        }

        /// <summary>
        /// Pairs a radius with its minimum Bishop factor of safety; all other members stay at
        /// defaults.
        /// </summary>
        public FailurePointData(double vrad, double vfos)
        {
            Radius = vrad;
            MinBishopFs = vfos;
        }

        /// <summary>
        /// Point4 and CenterPt stay at (0,0) and Radius at 0.
        /// </summary>
        public FailurePointData(PointF pt1, PointF pt2, PointF pt3)
        {
            Point1 = pt1;
            Point2 = pt2;
            Point3 = pt3;
        }
    }
}
