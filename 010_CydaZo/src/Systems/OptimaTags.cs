namespace CydaZo.Systems
{
    /// <summary>
    /// Indexes (in GlobalVar.AllBlocksAvailable) of the blocks one Optima radio button stands
    /// for; -1 where the group has no such block.
    /// </summary>
    public class OptimaTags
    {
        public int Cap = -1;
        public int Top = -1;
        public int Std = -1;
        public int Q5 = -1;
        public int Q3 = -1;
        public int Half = -1;

        public OptimaTags() { }

        public OptimaTags(int cap, int top, int std, int q5, int q3, int half)
        {
            Cap = cap;
            Top = top;
            Std = std;
            Q5 = q5;
            Q3 = q3;
            Half = half;
        }
    }
}
