/*
 * Holds a flat set of seismic values as public properties and does no calculation itself. The copy
 * constructor, Copy, LoadObjectData and SaveObjectData each handle all 25 properties, and each
 * property is stored under a key spelled like its name. A new property has to be added to all four
 * methods, or it will be dropped on copy or lost between save and load.
 */
namespace CydaZo
{
    public class Seismic
    {
        public double FKvint { get; set; }
        public double FKhint { get; set; }
        public double FKvext { get; set; }
        public double FKhext { get; set; }
        public double FKh_global { get; set; }
        public bool SeismicOn { get; set; }
        public double SeismicAm { get; set; }
        public double FKh_d { get; set; }
        public double Displacement { get; set; }
        public double DisplacementFull { get; set; }
        public bool DisplacementMethod { get; set; }
        public double PGA { get; set; }
        public double Fpga { get; set; }
        public double Fpgv { get; set; }
        public double Fv { get; set; }
        public double S1 { get; set; }
        public double PGV { get; set; }
        public double ky { get; set; }
        public double kmax { get; set; }
        public double Beta { get; set; }
        public double Alpha { get; set; }
        public double logd { get; set; }
        public int SeismicDesignMethod { get; set; }
        public string DesignEquation { get; set; }
        public bool SeismicSimple { get; set; }


        

        /// <summary>
        /// Leaves C# defaults (Displacement 0, DisplacementMethod false, DesignEquation null),
        /// which differ from the fallbacks LoadObjectData uses for missing keys.
        /// </summary>
        public Seismic() { }

        /// <summary>
        /// A null source returns early, giving the same state as the parameterless constructor;
        /// Copy has no such check.
        /// </summary>
        public Seismic(Seismic seismic)
        {
            if (seismic == null) return;

            FKh_global = seismic.FKh_global;
            Displacement = seismic.Displacement;
            DisplacementFull = seismic.DisplacementFull;
            SeismicOn = seismic.SeismicOn;            
            DisplacementMethod = seismic.DisplacementMethod;
            FKhext = seismic.FKhext;
            FKh_d = seismic.FKh_d;
            FKhint = seismic.FKhint;
            SeismicAm = seismic.SeismicAm;
            FKvext = seismic.FKvext;
            FKvint = seismic.FKvint;            
            PGA = seismic.PGA;
            Fpga = seismic.Fpga;
            Fpgv = seismic.Fpgv;
            Fv = seismic.Fv;
            S1 = seismic.S1;
            PGV = seismic.PGV;
            ky = seismic.ky;
            kmax = seismic.kmax;
            Beta = seismic.Beta;
            Alpha = seismic.Alpha;
            logd = seismic.logd;
            SeismicDesignMethod = seismic.SeismicDesignMethod;
            DesignEquation = seismic.DesignEquation;
            SeismicSimple = seismic.SeismicSimple;
        }

        /// <summary>
        /// Null items leave every property at its C# default, because LoadObjectData returns before
        /// reading anything.
        /// </summary>
        public Seismic(cSaveItems items) { LoadObjectData(items); }


        /// <summary>
        /// Each property is read on its own with a fallback, so a store missing some keys still
        /// loads. For example, a store holding only PGA = 0.4 gives PGA 0.4, Displacement 3,
        /// DisplacementMethod true, SeismicOn false and zero for the other numbers.
        /// </summary>
        public void LoadObjectData(cSaveItems items)
        {
            if (items == null)
                return;

            SeismicOn = items.GetValue("SeismicOn", false);
            // Only Displacement (3), DisplacementMethod (true) and DesignEquation (an empty
            // string, not null) have fallbacks other than 0 or false.
            Displacement = items.GetValue("Displacement", 3d);
            DisplacementMethod = items.GetValue("DisplacementMethod", true);
            PGA = items.GetValue("PGA", 0d);
            Fpga = items.GetValue("Fpga", 0d);
            Fpgv = items.GetValue("Fpgv", 0d);
            Fv = items.GetValue("Fv", 0d);
            S1 = items.GetValue("S1", 0d);
            PGV = items.GetValue("PGV", 0d);
            ky = items.GetValue("ky", 0d);
            FKhint = items.GetValue("FKhint", 0d);
            FKvint = items.GetValue("FKvint", 0d);
            SeismicAm = items.GetValue("SeismicAm", 0d);
            FKhext = items.GetValue("FKhext", 0d);
            FKvext = items.GetValue("FKvext", 0d);
            FKh_global = items.GetValue("FKh_global", 0d);
            FKh_d = items.GetValue("FKh_d", 0d);
            DisplacementFull = items.GetValue("DisplacementFull", 0d);
            kmax = items.GetValue("kmax", 0d);
            Beta = items.GetValue("Beta", 0d);
            Alpha = items.GetValue("Alpha", 0d);
            logd = items.GetValue("logd", 0d);
            SeismicDesignMethod = items.GetValue("SeismicDesignMethod", 0);
            DesignEquation = items.GetValue("DesignEquation", "");
            SeismicSimple = items.GetValue("SeismicSimple", false);

        }

        /// <summary>
        /// Writes the same 25 keys that LoadObjectData reads; the two methods list them in
        /// different orders, since values are found by key name. Changing a key string means values
        /// saved under the old key fall back to their defaults on load.
        /// </summary>
        public void SaveObjectData(cSaveItems items)
        {
            if (items == null)
                return;

            items.AddValue("SeismicOn", SeismicOn);
            items.AddValue("Displacement", Displacement);
            items.AddValue("DisplacementMethod", DisplacementMethod);
            items.AddValue("PGA", PGA);
            items.AddValue("Fpga", Fpga);
            items.AddValue("Fpgv", Fpgv);
            items.AddValue("Fv", Fv);
            items.AddValue("S1", S1);
            items.AddValue("PGV", PGV);
            items.AddValue("kmax", kmax);
            items.AddValue("FKhint", FKhint);
            items.AddValue("FKvint", FKvint);
            items.AddValue("SeismicAm", SeismicAm);
            items.AddValue("FKhext", FKhext);
            items.AddValue("FKvext", FKvext);
            items.AddValue("FKh_global", FKh_global);
            items.AddValue("FKh_d", FKh_d);
            items.AddValue("DisplacementFull", DisplacementFull);
            items.AddValue("ky", ky);
            items.AddValue("Beta", Beta);
            items.AddValue("Alpha", Alpha);
            items.AddValue("logd", logd);
            items.AddValue("SeismicDesignMethod", SeismicDesignMethod);
            items.AddValue("DesignEquation", DesignEquation);
            items.AddValue("SeismicSimple", SeismicSimple);

        }

        /// <summary>
        /// Overwrites every property with the source's value, and dereferences source without a
        /// null check, so it must not be null. DesignEquation is the only reference-typed member;
        /// strings are immutable, so the two instances cannot affect each other through it.
        /// </summary>
        public void Copy(Seismic source)
        {
            kmax = source.kmax;
            FKhint = source.FKhint;
            SeismicAm = source.SeismicAm;
            FKvint = source.FKvint;
            SeismicOn = source.SeismicOn;
            DisplacementFull = source.DisplacementFull;
            FKh_global = source.FKh_global;
            FKh_d = source.FKh_d;
            FKhext = source.FKhext;
            FKvext = source.FKvext;
            Displacement = source.Displacement;
            DisplacementMethod = source.DisplacementMethod;
            PGA = source.PGA;
            Fpga = source.Fpga;
            Fpgv = source.Fpgv;
            Fv = source.Fv;
            S1 = source.S1;
            PGV = source.PGV;
            ky = source.ky;
            Beta = source.Beta;
            Alpha = source.Alpha;
            logd = source.logd;
            SeismicDesignMethod = source.SeismicDesignMethod;
            DesignEquation = source.DesignEquation;
            SeismicSimple = source.SeismicSimple;
        }

    }
}
