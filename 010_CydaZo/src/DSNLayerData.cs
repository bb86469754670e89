/*
 * Holds one named layer of a design section: an ID, a name, top and bottom elevations, a soil, a
 * water elevation, and lists of face points and face lines. The lists and the X extents are never
 * set by either constructor, so they stay null or 0 until a caller assigns them.
 */
using System.Collections.Generic;

namespace CydaZo
{
    public class DSNLayerData
    {
        public int LayerID { get; set; }
        public string Name_ { get; set; }
        public double BottomPt { get; set; }
        public double TopPt { get; set; } 
        public List<FacePts> FacePt { get; set; }
        public List<GlobalLine> FaceLine { get; set; }
        public Soils Soils { get; set; }
        public double MaxX { get; set; }
        public double MinX { get; set; }
        public double ElevWater { get; set; }

        /// <summary>
        /// Leaves TopPt, BottomPt and ElevWater at 0.
        /// </summary>
        public DSNLayerData(int vid, string vname, Soils vsoil)
        {
            LayerID = vid;
            Name_ = vname;
            // Builds a new Soils from vsoil rather than storing the caller's reference.
            this.Soils = new Soils(vsoil);
        }

        /// <summary>
        /// Takes top before bottom, the reverse of the property order above.
        /// </summary>
        public DSNLayerData(int vid, string vname, double vtop, double vbottom, Soils vsoil, double water)
        {
            LayerID = vid;
            Name_ = vname;
            TopPt = vtop;
            BottomPt = vbottom;
            this.Soils = new Soils(vsoil);
            ElevWater = water;
        }
    }
}
