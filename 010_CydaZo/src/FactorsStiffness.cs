/*
 * Extends Factors with five float arrays and moves them between instances and a cSaveItems store.
 * The base Factors part is always handled first. Copying fills the arrays this instance already
 * owns value by value, while loading replaces them with what the store returns.
 */
namespace CydaZo
{
    public class FactorsStiffness : Factors
    {
        /// <summary>
        /// Lengths are fixed here (5, 3, 3, 3, 5), and the copy loops run over the destination's
        /// length, so each source array must be at least that long.
        /// </summary>
        public float[] GdSf { get; set; } = new float[5];
        public float[] RfRr { get; set; } = new float[3];
        public float[] RfCr { get; set; } = new float[3];
        public float[] RfSf { get; set; } = new float[3];
        public float[] GdEvCon { get; set; } = new float[5];

        /// <summary>
        /// The arrays are filled value by value rather than shared, so later edits to either
        /// instance do not reach the other; a null source leaves them zero-filled.
        /// </summary>
        public FactorsStiffness(FactorsStiffness factorsStiffness) : base(factorsStiffness)
        {
            if (factorsStiffness != null)
            {
                for (int i = 0; i < GdSf.Length; i++)
                    GdSf[i] = factorsStiffness.GdSf[i];
                for (int i = 0; i < RfRr.Length; i++)
                    RfRr[i] = factorsStiffness.RfRr[i];
                for (int i = 0; i < RfCr.Length; i++)
                    RfCr[i] = factorsStiffness.RfCr[i];
                for (int i = 0; i < RfSf.Length; i++)
                    RfSf[i] = factorsStiffness.RfSf[i];
                for (int i = 0; i < GdEvCon.Length; i++)
                    GdEvCon[i] = factorsStiffness.GdEvCon[i];
            }
        }

        public FactorsStiffness(Factors factors) : base(factors)
        {
        }

        public void Copy(FactorsStiffness factorsStiffness)
        {
            // The cast selects the base-class overload; without it this call would resolve back to
            // this method and recurse.
            Copy((Factors)factorsStiffness);

            for (int i = 0; i < GdSf.Length; i++)
                GdSf[i] = factorsStiffness.GdSf[i];
            for (int i = 0; i < RfRr.Length; i++)
                RfRr[i] = factorsStiffness.RfRr[i];
            for (int i = 0; i < RfCr.Length; i++)
                RfCr[i] = factorsStiffness.RfCr[i];
            for (int i = 0; i < RfSf.Length; i++)
                RfSf[i] = factorsStiffness.RfSf[i];
            for (int i = 0; i < GdEvCon.Length; i++)
                GdEvCon[i] = factorsStiffness.GdEvCon[i];

        }

        public FactorsStiffness () : base () {}

        public FactorsStiffness(cSaveItems items) { LoadObjectData (items); }

        /// <summary>
        /// Sealed, so the call from the constructor lands here in every subclass. A missing key
        /// gives zeros for GdSf and GdEvCon but ones for the three Rf arrays.
        /// </summary>
        public sealed override void LoadObjectData (cSaveItems items)
        {
            base.LoadObjectData (items); 
            if (items == null) return;
            GdSf = items.GetValue ("GdSf", new float [5]);
            GdEvCon = items.GetValue("GdEvCon", new float[5]);
            // Older files stored RfCr first under "RfRr"; the first match is RfCr there.
            RfCr = items.GetValue("RfCr", items.GetValue("RfRr", new float[3] { 1, 1, 1 }));
            RfRr = items.GetValue("RfRr", new float [3]{ 1, 1, 1 });
            RfSf = items.GetValue("RfSf", new float[3] { 1, 1, 1 });
        }

        public override void SaveObjectData (cSaveItems items)
        {
            base.SaveObjectData (items);
            if (items != null)
            {
                items.AddValue ("GdSf", GdSf); //Sliding factor factor
                items.AddValue ("GdEvCon", GdEvCon);  //Eccentricity factor
                items.AddValue("RfCr", RfCr); //Cumulative Reduction Factor  (Global Stability)
                items.AddValue("RfRr", RfRr); //Reduction Factor Global Stability Bearing Factor (Global Stability)
                items.AddValue("RfSf", RfSf); //Reduction Factor Sliding   (Sliding)
            }
        }         
    }
}
