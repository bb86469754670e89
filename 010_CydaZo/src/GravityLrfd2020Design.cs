/*
 * Adds no overrides to the 2014 gravity design; it only tags the section's design method as AASHTO
 * LRFD 2020.
 */
using System.Drawing;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace CydaZo
{
    public class GravityLrfd2020Design : GravityLrfd2014Design
    {
        public GravityLrfd2020Design(Section section) : base(section)
        {
            Section.DesignMethod = TDesignMethod.AASHTO_LRFD_2020;
        }
    }
}
