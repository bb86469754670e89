/*
 * Holds a set of double-valued safety factors and eccentricity limits, together with many per-case
 * result slots that other code fills in. An instance is populated in one of several ways: zeroed,
 * seeded from one of two fixed tables chosen by a bool, copied from another instance, reset to
 * fixed tables by CopyOldData or CopySeismic, or read from a cSaveItems store. SaveObjectData
 * writes thirteen factors under string keys and LoadObjectData reads them back under the same
 * keys, so the two key lists have to stay in step for a round trip. Three sliding properties cap
 * whatever is assigned to them at 100.
 */
using System;
using System.Runtime.Serialization;


namespace CydaZo
{
    public class FactorsOfSafety : Object
    {
        /// <summary>
        /// Every member ends up 0 here, because the members not listed are doubles that already
        /// default to 0.
        /// </summary>
        public FactorsOfSafety()
        {
            Sliding=0.0;
            Overturning=0.0;
            Bearing=0.0;
            Eccentricity=0.0;
            EccentricityWall=0.0;
            Bending=0.0;
            Shear = 0.0;
            ConnPeak=0.0;
            Uncertainty=0.0;
            Pullout=0.0;
            Gr_Overturning=0.0;
            Gr_Overturning_Internal=0.0;
            Bearing_GR=0.0;
        }

        /// <summary>
        /// The seismic table is the static table scaled by 0.75. For example, Sliding goes from 1.5
        /// to 1.125, Eccentricity from 0.25 to 0.1875, and EccentricityWall from 0.375 to 0.28125.
        /// Overturning, Bearing and Bearing_GR drop from 2 to 1.5, which is the same 0.75 ratio
        /// written as a literal. Members outside these thirteen stay 0.
        /// </summary>
        public FactorsOfSafety(bool seismic)
        {
            if(!seismic)
            {
                Sliding = 1.5;
                Overturning = 2;
                Bearing = 2;
                Eccentricity = 0.25;
                EccentricityWall = 0.375;
                Bending = 1.5;
                Shear = 1.5;
                ConnPeak = 1.5;
                Uncertainty = 1.5;
                Pullout = 1.5;
                Gr_Overturning = 1.5;
                Gr_Overturning_Internal = 1.5;
                Bearing_GR = 2;
            }
            else
            {
                Sliding = 1.5 * 3.0 / 4.0;
                Overturning = 1.5;
                Bearing = 1.5;
                Eccentricity = 0.25 * 3.0 / 4.0;
                EccentricityWall = 0.375 * 3.0 / 4.0;
                Bending = 1.5 * 0.75;
                Shear = 1.5 * 0.75;
                ConnPeak = 1.5 * 0.75;
                Uncertainty = 1.5 * 0.75;
                Pullout = 1.5 * 0.75;
                Gr_Overturning = 1.5 * 0.75;
                Gr_Overturning_Internal = 1.5 * 0.75;
                Bearing_GR = 1.5;
            }
        }

        /// <summary>
        /// A null argument returns early and leaves an all-zero instance. Only the listed members
        /// are carried over. Members such as SlidingPae, BearingWSurcharge and the per-case Pae/Pir
        /// slots stay 0, so use Copy when those values are needed.
        /// </summary>
        public FactorsOfSafety(FactorsOfSafety fos)
        {
            if (fos == null)
                return;

            Sliding = fos.Sliding;
            Overturning = fos.Overturning;
            Overturning2 = fos.Overturning2;
            Gr_Overturning = fos.Gr_Overturning;
            Gr_Overturning_Internal = fos.Gr_Overturning_Internal;
            Bearing = fos.Bearing;
            Bearing_GR = fos.Bearing_GR;
            Eccentricity = fos.Eccentricity;
            EccentricityWall = fos.EccentricityWall;
            Eccentricity_S1a=fos.Eccentricity_S1a;
            Eccentricity_S1b=fos.Eccentricity_S1b;
            Eccentricity_S1aF=fos.Eccentricity_S1aF;
            Eccentricity_S1bF=fos.Eccentricity_S1bF;
            Eccentricity = fos.Eccentricity;
            EccLRFD_S1b=fos.EccLRFD_S1b;
            // These two assignments go through the capping setters, which re-apply the 100 limit
            // to values that were already capped in the source.
            SlidingFndn=fos.SlidingFndn;
            SlidingBase=fos.SlidingBase;
            Pullout = fos.Pullout;
            Bending = fos.Bending;
            Shear = fos.Shear;
            ConnPeak = fos.ConnPeak;
            Uncertainty = fos.Uncertainty;
        }
        /// <summary>
        /// The per-case fields below are marked to be left out of runtime serialization, and
        /// SaveObjectData does not write them either, so their values live only in memory.
        /// </summary>
        [NonSerialized]
        public double BearingLRFD_S1b = 0.0;
        [NonSerialized]
        public double BearingLRFD_Pae_S1b = 0.0;
        [NonSerialized]
        public double BearingLRFD_Pir_S1b = 0.0;

        [NonSerialized]
        public double Eccentricity_Pae_S1a = 0.0;
        [NonSerialized]
        public double Eccentricity_Pir_S1a = 0.0;
        [NonSerialized]
        public double Eccentricity_Pae_S1aF = 0.0;
        [NonSerialized]
        public double Eccentricity_Pir_S1aF = 0.0;

        [NonSerialized]
        public double Eccentricity_Pae_S1b = 0.0;
        [NonSerialized]
        public double Eccentricity_Pir_S1b = 0.0;
        [NonSerialized]
        public double Eccentricity_Pae_S1bF = 0.0;
        [NonSerialized]
        public double Eccentricity_Pir_S1bF = 0.0;

        [NonSerialized]
        public double EccLRFD_S1a = 0.0;
        [NonSerialized]
        public double EccLRFD_Pae_S1a = 0.0;
        [NonSerialized]
        public double EccLRFD_Pir_S1a = 0.0;
        
        [NonSerialized]
        public double EccLRFD_S1b = 0.0;
        [NonSerialized]
        public double EccLRFD_Pae_S1b = 0.0;
        [NonSerialized]
        public double EccLRFD_Pir_S1b = 0.0;

        /// <summary>
        /// This copies far more than the copy constructor does, including every sliding, bearing
        /// and eccentricity per-case slot. It skips the *_Service, *_ServiceF and EccMaxInternal
        /// members, which keep their current values. There is no null check, so the source must not
        /// be null.
        /// </summary>
        public void Copy(FactorsOfSafety source)
        {
            Sliding = source.Sliding;
            SlidingFndn = source.SlidingFndn;
            SlidingBase = source.SlidingBase;
            SlidingPaeBase = source.SlidingPaeBase;
            SlidingPirBase = source.SlidingPirBase;
            SlidingMinPae = source.SlidingMinPae;
            SlidingMinPir = source.SlidingMinPir;
            SlidingReinPae = source.SlidingReinPae;
            SlidingReinPir = source.SlidingReinPir;

            SlidingPae = source.SlidingPae;
            SlidingPaeFndn = source.SlidingPaeFndn;
            SlidingPir = source.SlidingPir;
            SlidingPirFndn = source.SlidingPirFndn;
            Gr_Overturning = source.Gr_Overturning;
            Gr_Overturning_Internal = source.Gr_Overturning_Internal;
            Overturning = source.Overturning;
            Overturning2 = source.Overturning2;
            Bearing = source.Bearing;
            BearingWSurcharge = source.BearingWSurcharge;
            Bearing_GR = source.Bearing_GR;
            BearingLRFD_S1b = source.BearingLRFD_S1b;
            BearingLRFD_Pae_S1b = source.BearingLRFD_Pae_S1b;
            BearingLRFD_Pir_S1b = source.BearingLRFD_Pir_S1b;
            Eccentricity = source.Eccentricity;
            EccentricityWall = source.EccentricityWall;
            Eccentricity = source.Eccentricity;
            EccLRFD_S1a = source.EccLRFD_S1a;
            EccLRFD_Pae_S1a = source.EccLRFD_Pae_S1a;
            EccLRFD_Pir_S1a = source.EccLRFD_Pir_S1a;
            EccLRFD_S1aF = source.EccLRFD_S1aF;
            EccLRFD_Pae_S1aF = source.EccLRFD_Pae_S1aF;
            EccLRFD_Pir_S1aF = source.EccLRFD_Pir_S1aF;
            EccLRFD_S1b = source.EccLRFD_S1b;
            EccLRFD_Pae_S1b = source.EccLRFD_Pae_S1b;
            EccLRFD_Pir_S1b = source.EccLRFD_Pir_S1b;
            EccLRFD_S1bF = source.EccLRFD_S1bF;
            EccLRFD_Pae_S1bF = source.EccLRFD_Pae_S1bF;
            EccLRFD_Pir_S1bF = source.EccLRFD_Pir_S1bF;

            Eccentricity_S1a = source.Eccentricity_S1a;
            Eccentricity_Pae_S1a = source.Eccentricity_Pae_S1a;
            Eccentricity_Pir_S1a = source.Eccentricity_Pir_S1a;
            Eccentricity_S1b = source.Eccentricity_S1b;
            Eccentricity_Pae_S1b = source.Eccentricity_Pae_S1b;
            Eccentricity_Pir_S1b = source.Eccentricity_Pir_S1b;
            Eccentricity_S1aF = source.Eccentricity_S1aF;
            Eccentricity_Pae_S1aF = source.Eccentricity_Pae_S1aF;
            Eccentricity_Pir_S1aF = source.Eccentricity_Pir_S1aF;
            Eccentricity_S1bF = source.Eccentricity_S1bF;
            Eccentricity_Pae_S1bF = source.Eccentricity_Pae_S1bF;
            Eccentricity_Pir_S1bF = source.Eccentricity_Pir_S1bF;
            
            EccentricityNoSurcharge = source.EccentricityNoSurcharge;
            SlidingRein = source.SlidingRein;
            Bending = source.Bending;
            Shear = source.Shear;
            ConnPeak = source.ConnPeak;
            Uncertainty = source.Uncertainty;
            Pullout = source.Pullout;
            SPullout = source.SPullout;
            // Both the private overturningmin field and the OverturningMin property are copied,
            // because they hold separate values.
            overturningmin = source.overturningmin;
            OverturningMin = source.OverturningMin;
        }

        /// <summary>
        /// The source is not read. Thirteen factors are reset to the same values the non-seismic
        /// constructor uses, and every other member keeps whatever it held.
        /// </summary>
        public void CopyOldData(FactorsOfSafety source)
        {
            Sliding = 1.5;
            Overturning = 2;
            Gr_Overturning = 1.5;
            Gr_Overturning_Internal = 1.5;
            Bearing = 2;
            Bearing_GR = 2;
            Eccentricity = 0.25;
            EccentricityWall = 0.375;
            Bending = 1.5;
            Shear = 1.5;
            ConnPeak = 1.5;
            Uncertainty = 1.5;
            Pullout = 1.5;
        }

        /// <summary>
        /// The source is not read. Most factors get the 0.75-scaled values, for example 1.5 * 0.75
        /// = 1.125. Unlike the seismic constructor, this method sets Bearing and Bearing_GR to 2
        /// and keeps Eccentricity and EccentricityWall at 0.25 and 0.375. Members that are not
        /// listed keep their values.
        /// </summary>
        public void CopySeismic(FactorsOfSafety source)
        {
            Sliding = 1.5 * 0.75;
            Overturning = 1.5;
            Gr_Overturning = 1.5 * 0.75;
            Gr_Overturning_Internal = 1.5 * 0.75;
            Bearing = 2;
            Bearing_GR = 2;
            Eccentricity = 0.25;
            EccentricityWall = 0.375;
            Bending = 1.5 * 0.75;
            Shear = 1.5 * 0.75;
            ConnPeak = 1.5 * 0.75;
            Uncertainty = 1.5 * 0.75;
            Pullout = 1.5 * 0.75;
        }

        /// <summary>
        /// OptionalField lets a serialized stream that lacks this field still deserialize, and the
        /// field then holds 0.
        /// </summary>
        [OptionalField]
        double slidingrein;
        public double SlidingReinPae;
        public double SlidingReinPir;
        /// <summary>
        /// The setter clamps only from above. Assigning 250 stores 100, while 99.9, negative values
        /// and NaN are stored unchanged, because NaN &gt; 100.0 is false.
        /// </summary>
        public double SlidingRein
        {
            get
            {
                return this.slidingrein;
            }
            set
            {
                if (value > 100.0)
                {
                    slidingrein = 100.0;
                }
                else
                {
                    slidingrein = value;
                }
            }
        }

        public double SlidingPae { get; set; }
        public double SlidingPir { get; set; }
        public double SlidingPaeBase { get; set; }
        public double SlidingPirBase { get; set; }


        public double SlidingPaeFndn { get; set; }
        public double SlidingPirFndn { get; set; }
        public double SlidingMinPae { get; set; }
        public double SlidingMinPir { get; set; }

        double slidingfndn;
        /// <summary>
        /// This uses the same upper cap of 100 as SlidingRein. Values at or below the cap, and NaN,
        /// pass through unchanged.
        /// </summary>
        public double SlidingFndn
        {
            get
            {
                return this.slidingfndn;
            }
            set
            {
                if (value > 100.0)
                {
                    slidingfndn = 100.0;
                }
                else
                {
                    slidingfndn = value;
                }
            }
        }

        public double Sliding { get; set; }

        double slidingbase;
        /// <summary>
        /// This also caps at 100 through the setter. The copy methods assign through this property,
        /// so a copied value can never exceed 100 here.
        /// </summary>
        public double SlidingBase
        {
            get
            {
                return this.slidingbase;
            }
            set
            {
                if (value > 100.0)
                {
                    slidingbase = 100.0;
                }
                else
                {
                    slidingbase = value;
                }
            }
        }

        public double Gr_Overturning { get; set; }
        public double Gr_Overturning_Internal { get; set; }
        public double Overturning { get; set; }


        /// <summary>
        /// This backing field is not used by the OverturningMin auto-property next to it. The two
        /// store independent values, and Copy transfers each of them separately.
        /// </summary>
        double overturningmin;
        public double OverturningMin { get; set; }
        public double Overturning2 { get; set; }
        public double Bearing { get; set; }
        public double BearingWSurcharge { get; set; }
        public double Bearing_GR { get; set; }
        public double BearingLRFD_Service { get; set; }
        public double sBearingLRFD_Service { get; set; }
        public double Eccentricity { get; set; }
        public double EccentricityWall { get; set; }
        public double Eccentricity_S1a { get; set; }
        public double Eccentricity_S1b { get; set; }
        public double Eccentricity_Service { get; set; }

        public double Eccentricity_S1aF { get; set; }
        public double Eccentricity_S1bF { get; set; }
        public double Eccentricity_ServiceF { get; set; }

        public double EccMaxInternal { get; set; }

        public double EccentricityNoSurcharge { get; set; }

        public double EccLRFD_S1bF { get; set; }
        public double EccLRFD_Pae_S1bF { get; set; }
     
        public double EccLRFD_Pir_S1bF { get; set; }
        public double EccLRFD_Service { get; set; }

        public double EccLRFD_S1aF { get; set; }
        public double EccLRFD_Pae_S1aF { get; set; }
        public double EccLRFD_Pir_S1aF { get; set; }
        public double EccLRFD_ServiceF { get; set; }

        public double Bending { get; set; }
        public double Shear { get; set; }
        public double ConnPeak { get; set; }

        public double Uncertainty { get; set; }

        public double Pullout { get; set; }
        public double SPullout { get; set; }

        /// <summary>
        /// This builds the instance from a store by delegating to LoadObjectData. With a null
        /// store, every member stays 0. Members that LoadObjectData does not read also stay 0.
        /// </summary>
        public FactorsOfSafety(cSaveItems items)
        {
            LoadObjectData(items);
        }

        /// <summary>
        /// This reads the same thirteen factors that SaveObjectData writes. Each result is cast
        /// with an unboxing (double), so the stored object has to be a boxed double, which is the
        /// type SaveObjectData writes.
        /// </summary>
        public void LoadObjectData(cSaveItems items)
        {
            // A null store leaves the object exactly as it was.
            if (items == null)
                return;

            Sliding = (double)items.GetValue("Sliding", 1.0);
            Overturning = (double)items.GetValue("Overturning", 1.0);
            Gr_Overturning = (double)items.GetValue("Gr_Overturning", 1.0);
            Bearing = (double)items.GetValue("Bearing", 1.0);
            Bearing_GR = (double)items.GetValue("Bearing_GR", 1.0);
            Shear = (double)items.GetValue("Shear", 1.0);
            Bending = (double)items.GetValue("Bending", 1.0);
            Uncertainty = (double)items.GetValue("Uncertainty", 1.0);
            Pullout = (double)items.GetValue("Pullout", 1.0);
            ConnPeak = (double)items.GetValue("ConnPeak", 1.0);
            // Bearing_GR is read a second time under "BearingGR", the key that SaveObjectData
            // writes. This later read decides the final value, and the earlier "Bearing_GR" read
            // is overwritten.
            Bearing_GR = (double)items.GetValue("BearingGR", 1.0);
            Gr_Overturning_Internal = (double)items.GetValue("Gr_Overturning_Internal", 1.0);
            // Eccentricity and EccentricityWall are stored under the shortened keys "Ecc" and
            // "EccWall", which must match the keys used in SaveObjectData.
            Eccentricity = (double)items.GetValue("Ecc", 1.0);
            EccentricityWall = (double)items.GetValue("EccWall", 1.0);
        }

        /// <summary>
        /// This writes only the thirteen main factors. Per-case results, capped sliding values and
        /// the eccentricity slots are not stored, so after a reload they hold 0 when the object is
        /// created from the store.
        /// </summary>
        public void SaveObjectData(cSaveItems items)
        {
            // A null store writes nothing and raises no error.
            if (items == null)
                return;

            items.AddValue("Sliding", Sliding);
            items.AddValue("Overturning", Overturning);
            items.AddValue("Gr_Overturning", Gr_Overturning);
            items.AddValue("Gr_Overturning_Internal", Gr_Overturning_Internal);
            items.AddValue("Bearing", Bearing);
            items.AddValue("BearingGR", Bearing_GR);
            items.AddValue("Shear", Shear);
            items.AddValue("Bending", Bending);
            items.AddValue("Uncertainty", Uncertainty);
            items.AddValue("Pullout", Pullout);
            items.AddValue("ConnPeak", ConnPeak);
            items.AddValue("Ecc", Eccentricity);
            items.AddValue("EccWall", EccentricityWall);
        }
    }
}
