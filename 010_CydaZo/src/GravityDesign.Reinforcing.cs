using System.Collections.Generic;

namespace CydaZo
{
    public partial class GravityDesign
    {
        /// <summary>
        /// A gravity wall has no reinforcement, so it is checked as a gravity wall; the
        /// reinforced designs override this.
        /// </summary>
        public override bool Calculate(TCalcMode calcMode, List<Reinforcing> reinforcing)
        {
            return Calculate(calcMode);
        }
    }
}
