/*
 * Stores one face point with its ID and the IDs of the points it connects from and to.
 */
using System.Linq;
using System.Drawing;

namespace CydaZo
{
    public class FacePts
    {
        public int ID { get; set; }
        public int PointFrom { get; set; }
        public int PointTo { get; set; }
        public PointF Point { get; set; }

        public FacePts(int id, int from, int to, PointF pt)
        {
            ID = id;
            PointFrom = from;
            PointTo = to;
            Point = pt;
        }
    }
}
