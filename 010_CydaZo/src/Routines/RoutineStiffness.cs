/*
 * Flags every row of a wall structure for gravity overturning, within a stiffness routine.
 */
using System.Windows.Forms;

namespace CydaZo.Routines
{
    public class RoutineStiffness : Routines
    {
        private static void ResetGravityOverturning(WallStructure wallStructure)
        {
            foreach (Row row in wallStructure.WallRows)
            {
                // Overwrites any earlier value; an empty row list changes nothing.
                row.Gr_Overturning = true;
            }
        }

    }
}
