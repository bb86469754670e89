/*
 * Typed list of BlockRec items; each constructor forwards to the matching List constructor for an
 * empty, pre-sized or copied list.
 */
using System.Collections.Generic;

namespace CydaZo
{
    public sealed class AnlBlockRecords : List<BlockRec>
    {
        public AnlBlockRecords()
        {
        }

        public AnlBlockRecords(int capacity)
            : base(capacity)
        {
        }

        public AnlBlockRecords(IEnumerable<BlockRec> steps)
            : base(steps)
        {
        }
    }
}
