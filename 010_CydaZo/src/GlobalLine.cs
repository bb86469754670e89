/*
 * Holds plain geometry records: GlobalLine is a numbered segment between two float points, with a
 * layer index and a bottom flag, and LayerInfo pairs a soil layer with a list of such lines.
 */
using System.Collections.Generic;
using System.Drawing;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;


namespace CydaZo
{
    public class GlobalLine
    {
        public int ID { get; set; }
        public PointF StartPt { get; set; }
        public PointF EndPt { get; set; }
        public int Layer { get; set; }
        public bool Bottom { get; set; }

        public GlobalLine()
        {

        }

        public GlobalLine(int vid, PointF vstart, PointF vend, int vlayer, bool vbottom)
        {
            ID = vid;
            StartPt = vstart;
            EndPt = vend;
            Layer = vlayer;
            Bottom = vbottom;
        }
    }

    public class LayerInfo
    {
        public int ID { get; set; }
        public Soils SoilLayer { get; set; }
        public List<GlobalLine> Lines { get; set; }

        /// <summary>
        /// Writes soilzone onto the passed Soils object itself, so the caller's instance changes
        /// too; Lines stays null until someone assigns it.
        /// </summary>
        public LayerInfo(Soils soil, string soilzone)
        {
            SoilLayer = soil;
            SoilLayer.SoilZone = soilzone;
        }

        /// <summary>
        /// The copy shares the same Soils reference as the source and leaves Lines null.
        /// </summary>
        public LayerInfo(LayerInfo layer)
        {
            ID = layer.ID;
            SoilLayer = layer.SoilLayer;

        }
    }
}
