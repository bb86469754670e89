using System;
using System.Drawing;
using System.Collections.Generic;

namespace CydaZo
{
    /// <summary>
    /// Holds one slice's four corner points, the angles of the edge from point 0 to point 3 (Alpha)
    /// and from point 1 to point 2 (Beta), and its load and water values.
    /// </summary>
    public class Slices
    {
        public int ID { get; set; }
        public PointF[] Slice_pts { get; set; } = new PointF[4];
        public double Alpha { get; set; }
        public PointF MidTop { get; set; }
        public PointF MidBase { get; set; }
        public double MidWater { get; set; }
        public double Centroid { get; set; }
        public Soils Soil { get; set; }
        public double Weight { get; set; }
        public double QLiveWeight { get; set; }
        public double QLl2Weight { get; set; }
        public double QDeadWeight { get; set; }
        public double QUniformWeight { get; set; }
        public double QHoriz { get; set; }
        public double Beta { get; set; }
        public double SliceWidth { get; set; }
        public double ru { get; set; }
        public List<LayerInfo> LayerInfo { get; set; }
        public PointF[] PhreaticData { get; set; }
        /// <summary>
        /// The copy takes the geometry, Alpha and width, but not Beta or the load and water values,
        /// which stay zero; it gets a new Soils and recomputes Centroid.
        /// </summary>
        public Slices(Slices slice)
        {
            ID = slice.ID;
            Slice_pts[0] = slice.Slice_pts[0];
            Slice_pts[1] = slice.Slice_pts[1];
            Slice_pts[2] = slice.Slice_pts[2];
            Slice_pts[3] = slice.Slice_pts[3];
            // The same list object is shared, so layers added through either slice show in both.
            LayerInfo = slice.LayerInfo;
            Soil = new Soils();
            Alpha = slice.Alpha;
            SliceWidth = slice.SliceWidth;
            MidTop = slice.MidTop;
            MidBase = slice.MidBase;
            // For example, if point 0 is at Y 0, point 1 at 10, point 3 at 2 and point 2 at 8, the
            // half-heights are 5 and 3, and Centroid is MidBase.Y minus 1.
            double height_left = (Slice_pts[1].Y - Slice_pts[0].Y) / 2;
            double height_right = (Slice_pts[2].Y - Slice_pts[3].Y) / 2;
            Centroid = slice.MidBase.Y + ((height_right - height_left) / 2);
        }
        public Slices(int vid, PointF vx1, PointF vx2, PointF vx3, PointF vx4, double vslwidth, PointF vmidbasept, PointF vmidtoppt)
        {
            ID = vid;
            Slice_pts[0] = vx1;
            Slice_pts[1] = vx2;
            Slice_pts[2] = vx3;
            Slice_pts[3] = vx4;
            LayerInfo = new List<LayerInfo>();
            Soil = new Soils();
            double vy_h, vx_h;
            vy_h = vx4.Y - vx1.Y;
            vx_h = vx4.X - vx1.X;
            // The result is in radians; for vx1 (0,0) and vx4 (4,2) it is Atan(0.5), about 0.464.
            // A vertical edge gives ±π/2, and coincident points give NaN.
            this.Alpha = Math.Atan(vy_h / vx_h);
            this.SliceWidth = vslwidth;
            this.MidTop = vmidtoppt;
            this.MidBase = vmidbasept;
            vy_h = vx3.Y - vx2.Y;
            vx_h = vx3.X - vx2.X;
            this.Beta = Math.Atan(vy_h / vx_h);
        }
        public double HeightOfWater { get; set; }
    }
}
