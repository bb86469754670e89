/*
 * Holds load factors in the Gd arrays and resistance factors in the Rf arrays, each indexed by
 * load or resistance case, and moves them between instances and a cSaveItems store. The
 * parameterless constructor fills the defaults. The copy constructor and Copy copy element by
 * element into the destination's own arrays, while LoadObjectData replaces the arrays with
 * whatever the store holds. Array lengths are not enforced: a loaded array can differ from its
 * declared size, and the copy loops assume at least five Gd and three Rf entries on both sides.
 */
namespace CydaZo
{
    public class Factors
    {
        #region Data Members
        /// <summary>
        /// The initializers give zero-filled arrays whose lengths the copy and cSaveItems
        /// constructors start from. GdEs and GdLl carry a sixth entry, and RfOt and RfPs have
        /// entries beyond the three resistance cases.
        /// </summary>
        public float[] GdDc { get; set; } = new float[5];   //  Dead Load of Structures
        public float[] GdEh { get; set; } = new float[5];   //  Earth Load for Drained Earth Pressure
        public float[] GdEv { get; set; } = new float[5];   //  Vertical Pressure of Earth Loads
        public float[] GdEs { get; set; } = new float[6];   //  Surface Pressure referred to in 12.6.5 of NCMA TEK 14-7A 
        public float[] GdEl { get; set; } = new float[5];   //  Locked-In Lateral Stress
        public float[] GdLl { get; set; } = new float[6];   //  Live Load Surcharge
        public float[] GdLs { get; set; } = new float[5];   //  Created from Ll and Uniform Surface Load (12.11.2.4.1 AASHTO)
        public float[] GdPl { get; set; } = new float[5];   //  Pedestrian Live Load
        public float[] GdEVcn { get; set; } = new float[5];
        public float[] RfBr { get; set; } = new float[3];   //  Vehicular Collision force
        public float[] RfSl { get; set; } = new float[3];   //  Surcharge Load
        public float[] RfSlRein { get; set; } = new float[3];   //  Surcharge load for Reinforced walls
        public float[] RfTen { get; set; } = new float[3];  //  Tension Crack Load
        public float[] RfPo { get; set; } = new float[3];   //  Porewater Pressure
        public float[] RfOt { get; set; } = new float[5];   //  Other Load
        public float[] RfGbr { get; set; } = new float[3];  //  Resistance Factor - GSY External Sliding Bearing
        public float[] RfGsl { get; set; } = new float[3];  //  Resistance Factor - GSY Structure Sliding
        public float[] RfGCipSl { get; set; } = new float[3];  //  Resistance Factor - Cip Reinforcement Pullout
        public float[] RfGssSl { get; set; } = new float[3];  //  Resistance Factor - Gss Reinforcement Pullout
        public float[] RfPs { get; set; } = new float[4];   //  Resistance Factor - Passive Resistance
        #endregion

        #region Constructors
        /// <summary>
        /// The AASHTO LRFD defaults: load factors per TLFTypes (strength max, strength min, extreme
        /// event max, min, service), resistance factors per TRFTypes (static, seismic, service).
        /// </summary>
        public Factors()
        {
            // Each literal replaces the initializer's array with one of the same length. For
            // example, GdDc[0] is 1.25 and GdDc[1] is 0.9, and the live-load factors GdLl, GdLs
            // and GdPl are 0 at indices 1 and 3.
            GdDc = new float[] { 1.25F, 0.9F, 1.25F, 0.9F, 1.0F };
            GdEh = new float[] { 1.5F, 0.9F, 1.5F, 0.9F, 1.0F };
            GdEv = new float[] { 1.35F, 1.0F, 1.35F, 1.0F, 1.0F };
            GdEVcn = new float[] { 1.35F, 1.0F, 1.35F, 1.0F, 1.0F };
            GdEs = new float[] { 1.5F, 0.75F, 1.5F, 0.75F, 1.0F, 1.0F };
            GdEl = new float[] { 1.0F, 1.0F, 1.0F, 1.0F, 1.0F };
            GdLl = new float[] { 1.75F, 0F, 0.5F, 0F, 1.0F, 1.0F };
            GdLs = new float[] { 1.75F, 0F, 0.5F, 0F, 1.0F };
            GdPl = new float[] { 1.75F, 0F, 0.5F, 0F, 1.0F };
            RfBr = new float[] { 0.65F, 0.9F, 1.0F };
            RfGbr = new float[] { 0.65F, 0.9F, 1.0F };
            RfTen = new float[] { 0.9F, 1.2F, 1.0F };
            RfPo = new float[] { 0.9F, 1.2F, 1.0F };
            RfPs = new float[] { 0.5F, 1.0F, 1.0F, 1.0F };
            RfSl = new float[] { 1.0F, 1.0F, 1.0F };
            RfSlRein = new float[] { 1.0F, 1.0F, 1.0F };
            RfGsl = new float[] { 1.0F, 1.0F, 1.0F };
            RfGCipSl = new float[] { 1.0F, 1.0F, 1.0F };
            RfGssSl = new float[] { 1.0F, 1.0F, 1.0F };
            RfOt = new float[] { 1.0F, 1.0F, 1.0F, 1.0F, 1.0F };
        }

        /// <summary>
        /// Starts from the zero-filled initializer arrays, not the defaults, then copies the first
        /// five entries of each Gd array and the first three of each Rf array. Entries past those
        /// counts stay 0: GdEs[5], GdLl[5], RfOt[3], RfOt[4] and RfPs[3]. A null argument returns
        /// with every factor at 0.
        /// </summary>
        public Factors(Factors factors)
        {
            if (factors == null) return;

            for (int i = 0;i < 5; i++) GdDc[i] = factors.GdDc[i];
            for (int i = 0; i < 5; i++) GdEh[i] = factors.GdEh[i];
            for (int i = 0; i < 5; i++) GdEv[i] = factors.GdEv[i];
            for (int i = 0; i < 5; i++) GdEVcn[i] = factors.GdEVcn[i];
            for (int i = 0; i < 5; i++) GdEs[i] = factors.GdEs[i];
            for (int i = 0; i < 5; i++) GdEl[i] = factors.GdEl[i];
            for (int i = 0; i < 5; i++) GdLl[i] = factors.GdLl[i];
            for (int i = 0; i < 5; i++) GdLs[i] = factors.GdLs[i];
            for (int i = 0; i < 5; i++) GdPl[i] = factors.GdPl[i];

            for (int i = 0; i < 3; i++) RfBr[i] = factors.RfBr[i];
            for (int i = 0; i < 3; i++) RfSl[i] = factors.RfSl[i];
            for (int i = 0; i < 3; i++) RfSlRein[i] = factors.RfSlRein[i];
            for (int i = 0; i < 3; i++) RfTen[i] = factors.RfTen[i];
            for (int i = 0; i < 3; i++) RfPo[i] = factors.RfPo[i];
            for (int i = 0; i < 3; i++) RfOt[i] = factors.RfOt[i];
            for (int i = 0; i < 3; i++) RfGbr[i] = factors.RfGbr[i];
            for (int i = 0; i < 3; i++) RfGsl[i] = factors.RfGsl[i];
            for (int i = 0; i < 3; i++) RfGCipSl[i] = factors.RfGCipSl[i];
            for (int i = 0; i < 3; i++) RfGssSl[i] = factors.RfGssSl[i];
            for (int i = 0; i < 3; i++) RfPs[i] = factors.RfPs[i];
        }

        #endregion

        #region Functions
        /// <summary>
        /// Copies into this instance's existing arrays element by element, so any other reference
        /// to these arrays sees the new values, and the arrays keep their own lengths. The same
        /// five- and three-entry counts apply, so extra destination entries keep their old values.
        /// A stored array shorter than those counts on either side throws IndexOutOfRangeException,
        /// and a null argument throws.
        /// </summary>
        public virtual void Copy(Factors factors)
        {
            for (int i = 0; i < 5; i++) GdDc[i] = factors.GdDc[i];
            for (int i = 0; i < 5; i++) GdEh[i] = factors.GdEh[i];
            for (int i = 0; i < 5; i++) GdEv[i] = factors.GdEv[i];
            for (int i = 0; i < 5; i++) GdEVcn[i] = factors.GdEVcn[i];
            for (int i = 0; i < 5; i++) GdEs[i] = factors.GdEs[i];
            for (int i = 0; i < 5; i++) GdEl[i] = factors.GdEl[i];
            for (int i = 0; i < 5; i++) GdLl[i] = factors.GdLl[i];
            for (int i = 0; i < 5; i++) GdLs[i] = factors.GdLs[i];
            for (int i = 0; i < 5; i++) GdPl[i] = factors.GdPl[i];

            for (int i = 0; i < 3; i++) RfBr[i] = factors.RfBr[i];
            RfBr[1] = factors.RfBr[1];
            RfBr[2] = factors.RfBr[2];
            for (int i = 0; i < 3; i++) RfSl[i] = factors.RfSl[i];
            for (int i = 0; i < 3; i++) RfSlRein[i] = factors.RfSlRein[i];
            for (int i = 0; i < 3; i++) RfTen[i] = factors.RfTen[i];
            for (int i = 0; i < 3; i++) RfPo[i] = factors.RfPo[i];
            for (int i = 0; i < 3; i++) RfOt[i] = factors.RfOt[i];
            for (int i = 0; i < 3; i++) RfGbr[i] = factors.RfGbr[i];
            for (int i = 0; i < 3; i++) RfGsl[i] = factors.RfGsl[i];
            for (int i = 0; i < 3; i++) RfGCipSl[i] = factors.RfGCipSl[i];
            for (int i = 0; i < 3; i++) RfGssSl[i] = factors.RfGssSl[i];
            for (int i = 0; i < 3; i++) RfPs[i] = factors.RfPs[i];
        }
        #endregion


        #region object management
        /// <summary>
        /// The arrays start zero-filled from the initializers. With a null items they stay that
        /// way, because the parameterless constructor's defaults are never applied here.
        /// </summary>
        public Factors( cSaveItems items)
        {
            LoadObjectData(items);
        }

        #region load save routines

        /// <summary>
        /// Replaces each array with the stored one, and missing keys get fallbacks unlike the
        /// parameterless constructor's. GdDc, GdEh, GdEv, GdEs and GdLl become five ones; GdEl,
        /// GdLs, GdPl and GdEVcn become five zeros; the first six Rf arrays become three zeros; the
        /// remaining five become three ones. A missing GD_es or GD_ll therefore yields five entries
        /// rather than six, and a missing RF_ot or RF_ps yields three.
        /// </summary>
        public virtual void LoadObjectData(cSaveItems items)
        {
            if (items != null)
            {
                GdDc = items.GetValue("GD_dc", new float[] { 1.0F, 1.0F, 1.0F, 1.0F, 1.0F });
                GdEh = items.GetValue("GD_eh", new float[] { 1.0F, 1.0F, 1.0F, 1.0F, 1.0F });
                GdEv = items.GetValue("GD_ev", new float[] { 1.0F, 1.0F, 1.0F, 1.0F, 1.0F });
                GdEs = items.GetValue("GD_es", new float[] { 1.0F, 1.0F, 1.0F, 1.0F, 1.0F });
                GdLl = items.GetValue("GD_ll", new float[] { 1.0F, 1.0F, 1.0F, 1.0F, 1.0F });
                GdEl = items.GetValue("GD_el", new float[5]);
                GdLs = items.GetValue("GD_ls", new float[5]);
                GdPl = items.GetValue("GD_pl", new float[5]);
                GdEVcn = items.GetValue("GD_evcn", new float[5]);

                RfBr = items.GetValue("RF_br", new float[3]);
                RfSl = items.GetValue("RF_sl", new float[3]);
                RfSlRein = items.GetValue("RF_slrein", new float[3]);
                RfTen = items.GetValue("RF_ten", new float[3]);
                RfPo = items.GetValue("RF_po", new float[3]);
                RfOt = items.GetValue("RF_ot", new float[3]);

                RfGbr = items.GetValue("RF_gbr", new float[] { 1.0F, 1.0F, 1.0F });
                RfGsl = items.GetValue("RF_gsl", new float[] { 1.0F, 1.0F, 1.0F });
                RfGssSl = items.GetValue("RF_gsssl", new float[] { 1.0F, 1.0F, 1.0F });
                RfPs = items.GetValue("RF_ps", new float[] { 1.0F, 1.0F, 1.0F });
                RfGCipSl = items.GetValue("RF_gcipsl", new float[] { 1.0F, 1.0F, 1.0F });
            }
        }

        /// <summary>
        /// Writes every array whole, at whatever length it has, under the keys LoadObjectData
        /// reads. A null items does nothing.
        /// </summary>
        public virtual void SaveObjectData(cSaveItems items)
        {
            if (items == null) return;
            items.AddValue("GD_dc", GdDc);
            items.AddValue("GD_eh", GdEh);
            items.AddValue("GD_ev", GdEv);
            items.AddValue("GD_es", GdEs);
            items.AddValue("GD_ll", GdLl);
            items.AddValue("GD_el", GdEl);
            items.AddValue("GD_ls", GdLs);
            items.AddValue("GD_pl", GdPl);
            items.AddValue("GD_evcn", GdEVcn);
            items.AddValue("RF_br", RfBr);
            items.AddValue("RF_sl", RfSl);
            items.AddValue("RF_slrein", RfSlRein);
            items.AddValue("RF_gbr", RfGbr);
            items.AddValue("RF_gsl", RfGsl);
            items.AddValue("RF_gcipsl", RfGCipSl);
            items.AddValue("RF_gsssl", RfGssSl);
            items.AddValue("RF_ps", RfPs);
            items.AddValue("RF_ten", RfTen);
            items.AddValue("RF_po", RfPo);
            items.AddValue("RF_ot", RfOt);
        }

        #endregion


        #endregion

    }
}
