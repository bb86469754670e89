/*
 * Declares the single-field BSK tag record and the callback signature for drawing one stacked BSK
 * block.
 */
#define _MODIFIED2



namespace CydaZo.Systems
{
    public struct BSKTagRecord
    {
        public int F00;
    }

    public delegate long DrawBSKStackedBlock(PointD point, double rotation, string bname, string lname, float lineweight, int hash);
}
