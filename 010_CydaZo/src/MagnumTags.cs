/*
 * Holds four block list positions and a display name; MagnumStoneRoutines fills these slots while
 * building its block chooser and reads them back when it picks blocks.
 */
namespace CydaZo
{
    public class MagnumTags
    {
        public int FullW1 { get; set; }

        public int HalfW1 { get; set; }

        public int FullW2 { get; set; }

        public int HalfW2 { get; set; }

        public string Name { get; set; }

        public MagnumTags(int fullw1, int halfw1, int fullw2, int halfw2, string name)
        {
            FullW1 = fullw1;
            HalfW1 = halfw1;
            FullW2 = fullw2;
            HalfW2 = halfw2;
            Name = name;
        }

        /// <summary>
        /// Every position starts at -1, which callers test with &gt;= 0 to mean not set, and Name
        /// starts empty.
        /// </summary>
        public MagnumTags()
        {
            FullW1 = -1;
            HalfW1 = -1;
            FullW2 = -1;
            HalfW2 = -1;
            Name = "";
        }
    }
}
