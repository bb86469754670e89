/*
 * Holds the dimensions, density, weight and centroid of one block of soil, and where its wedge
 * starts. A block can be copied, built as a plain rectangle, or built from values worked out
 * elsewhere. LoadObjectData and SaveObjectData read and write the same keys, so a saved block can
 * be rebuilt from a cSaveItems store.
 */
using System.Drawing;

namespace CydaZo
{
    public class SoilBlock
    {
        public double Height { get; set; }
        public double TopWidth { get; set; }
        public double BottomWidth { get; set; }
        public double Area { get; set; }
        public double Density { get; set; }
        public double Weight { get; set; }
        public PointF Centroid { get; set; }      
        public PointF SoilWedgeOrigin { get; set; }
        public int PointCount { get; set; }
        public SoilBlock()
        {

        }
        public SoilBlock(SoilBlock soilBlock)
        {
            Height = soilBlock.Height;
            TopWidth = soilBlock.TopWidth;
            BottomWidth = soilBlock.BottomWidth;
            Area = soilBlock.Area;
            Density = soilBlock.Density;
            Weight = soilBlock.Weight;
            Centroid = soilBlock.Centroid;
            SoilWedgeOrigin = soilBlock.SoilWedgeOrigin;
            PointCount= soilBlock.PointCount;
        }
        /// <summary>
        /// Builds a rectangle: depth is used as both widths, so height 2 and depth 3 give area 6
        /// and a centroid at (1.5, 1), measured from the block's own corner. Weight and PointCount
        /// stay 0.
        /// </summary>
        public SoilBlock(double height, double depth, double density, PointF origin)
        {
            Height = height;
            TopWidth = depth;
            BottomWidth = depth;
            Density = density;
            Area = Height * depth;
            Centroid = new PointF((float)(depth / 2), (float)(height / 2));
            SoilWedgeOrigin = origin;
        }
        /// <summary>
        /// Takes area and centroid as given, without checking them against the widths. Weight is
        /// not set and stays 0.
        /// </summary>
        public SoilBlock(double height, double topWidth, double baseWidth, double density, double area, PointF centroid, PointF origin, int pointCount)
        {
            Height = height;
            TopWidth = topWidth;
            BottomWidth = baseWidth;
            Density = density;
            Area = area;
            Centroid = centroid;
            SoilWedgeOrigin = origin;
            PointCount= pointCount;
        }
        ~SoilBlock()
        {

        }
        /// <summary>
        /// Overwrites the same nine values as the copy constructor. Both must be kept in step when
        /// a property is added.
        /// </summary>
        public void Copy(SoilBlock source)
        {
            Height = source.Height;
            TopWidth = source.TopWidth;
            BottomWidth = source.BottomWidth;
            Density = source.Density;
            Area = source.Area;
            Centroid = source.Centroid;
            SoilWedgeOrigin = source.SoilWedgeOrigin;
            Weight = source.Weight;
            PointCount = source.PointCount;
        }
        public SoilBlock (cSaveItems items)
        {
            LoadObjectData(items);
        }
        /// <summary>
        /// Keys do not match property names: "Width" fills TopWidth and "Depth" fills BottomWidth.
        /// A missing key gives 0 or (0,0), and a null store leaves every value as it was.
        /// </summary>
        public void LoadObjectData(cSaveItems items)
        {
            if (items !=null)
            {
                Height = items.GetValue("Height", 0d);
                TopWidth = items.GetValue("Width", 0d);
                BottomWidth = items.GetValue("Depth", 0d);
                Area = items.GetValue("Area", 0d);
                Density = items.GetValue("Density", 0d);
                Weight = items.GetValue("Weight", 0d);
                Centroid = items.GetValue("Centroid", new PointF(0,0));
                SoilWedgeOrigin = items.GetValue("Origin", new PointF(0, 0));
            }
        }
        /// <summary>
        /// PointCount is not written, so a block rebuilt from these items has PointCount 0.
        /// </summary>
        public void SaveObjectData(cSaveItems items)
        {
            if (items !=null)
            {
                items.AddValue("Height", Height);
                items.AddValue("Width", TopWidth);
                items.AddValue("Depth", BottomWidth);
                items.AddValue("Area", Area);
                items.AddValue("Density", Density);
                items.AddValue("Weight", Weight); 
                items.AddValue("Centroid", Centroid);
                items.AddValue("Origin", SoilWedgeOrigin);
            }
        }
    }
}
