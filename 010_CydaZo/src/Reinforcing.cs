/*
 * Holds one reinforcement layer: grid material data from GridRec, its origin and length, reduction
 * and interaction factors, per-layer factors of safety, and many load, tributary-height and
 * resistance values that the design code fills in. Constructors build a layer from a bare grid
 * record, from another layer with new connection and shear records, as a plain copy, or with a
 * replaced vendor. Each of these paths shows a message box when the source vendor is null and then
 * carries on. LoadObjectData and SaveObjectData move a subset of the fields to and from cSaveItems
 * by key, and the computed loads are not saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo
{
    /// <summary>
    /// A layer is both a grid record and the working state for its own design results.
    /// </summary>
    public class Reinforcing : GridRec
    {
        public List<List<double>> Tmaxi;

        /// <summary>
        /// Design code divides seismic tension by Rc and splits sliding resistance by it. The
        /// grid-record constructor sets it to 1, and loading falls back to 1.
        /// </summary>
        public double Rc { get; set; }
        public FactorsOfSafety OFoS { get; set; }
        public FactorsOfSafety SeisOFoS { get; set; }
        public PointF ReinOrigin { get; set; }
        /// <summary>
        /// The seismic sliding design increases this by the geometry increment during a new
        /// calculation.
        /// </summary>
        public double Lngth { get; set; }
        public double Sv { get; set; }
        public double Dtmax { get; set; }
        public double RF_d { get; set; }
        public double RF_id { get; set; }
        public double Ci { get; set; }
        public double Cd { get; set; }
        public double Tultconn { get; set; }
        public double TultCrConn { get; set; }
        public double CRu { get; set; }
        public double CRru { get; set; }
        public double CRcr { get; set; }
        public double Conn { get; set; }
        public double SConn { get; set; }
        public double Srs_tn { get; set; }      // Seismic Tmax at unfactored (just Srt_tn *  Rc.)
        public double Srt_tn { get; set; }      // Seismic Tmax value at T maximum at factored (just X Rc)
        public double Srs_po { get; set; }      // Seismic Tmax at unfactored
        public double Srt_po { get; set; }      // Seismic Tmax value at pull out
        public double Srs_cn { get; set; }      // Seismic Tmax at unfactored pull out
        public double Srt_cn { get; set; }      // Seismic Tmax value at connection
        public int Index { get; set; }
        public double Tmax { get; set; }
        public double Tmax_po { get; set; }
        public double Ttotal { get; set; }
        public double Tmax_Pqslp { get; set; }
        public double Tmax_cn { get; set; }
        public List<List<double>> Tmax_poi { get; set; }
        public List<List<double>> Ttotali { get; set; }
        public List<List<double>> Tmax_Pqslpi { get; set; }
        public double Tult_tn { get; set; }
        public double Tult_cn { get; set; }
        public double Tult_po { get; set; }
        public double Strain { get; set; }
        public double Pullout { get; set; }
        public double LocalPullout { get; set; }
        public double SPullout { get; set; }
        public double SpulloutIntermediate { get; set; }
        public double Ta_FS { get; set; }
        public double Le { get; set; }
        public double LeLocal { get; set; }
        public double LeLocalInFront { get; set; }
        public bool IsOnBlockLayer { get; set; }
        public double Slope { get; set; }
        /// <summary>
        /// The backing field holds the value after Util.kNm2_psf, and the getter returns Util.kNm2
        /// of it, so both get and set pass through that conversion pair.
        /// </summary>
        private double _intercept_m;
        public double Intercept_M { get => Util.kNm2(_intercept_m); set => _intercept_m = Util.kNm2_psf(value); }
        public double Tmax_Pa { get; set; }
        public double Tmax_Paw1 { get; set; }
        public double Tmax_Paw2 { get; set; }
        public double Tmax_Paw3 { get; set; }
        public double Tmax_Pqll { get; set; }
        public double Tmax_Pqll2 { get; set; }
        public double Tmax_Pqdl { get; set; }
        public double Tmax_Pqdl2 { get; set; }
        public double Tmax_PqUnformdl { get; set; }
        public double Tmax_PaC { get; set; }
        public double Tmax_Water { get; set; }
        public double Tult_Pqll { get; set; }
        public double Tult_Pqll2 { get; set; }
        public double TmaxCn_Pqll { get; set; }
        public double TmaxCn_Pqll2 { get; set; }
        public double TmaxCn_Pqdl { get; set; }
        public double TmaxCn_Pqdl2 { get; set; }
        public double TmaxCn_PqUnformdl { get; set; }
        public double TmaxCn_PaC { get; set; }
        public double TmaxCn_Water { get; set; }
        public List<List<double>> Tmax_Pai { get; set; }
        public List<List<double>> Tmax_Paw1i { get; set; }
        public List<List<double>> Tmax_Paw2i { get; set; }
        public List<List<double>> Tmax_Paw3i { get; set; }
        public List<List<double>> Tmax_Paslli { get; set; }
        public List<List<double>> Tmax_Pasll2i { get; set; }
        public List<List<double>> Tmax_Pasdli { get; set; }
        public List<List<double>> Tmax_Pasdl2i { get; set; }
        public List<List<double>> Tmax_PasUnformdli { get; set; }
        public List<List<double>> Tmax_PaCi { get; set; }
        public List<List<double>> Tmax_Wateri { get; set; }
        public List<List<double>> Tult_Paslli { get; set; }
        public List<List<double>> Tult_Pasll2i { get; set; }
        public double PaExt { get; set; }
        public double PacExt { get; set; }
        public double PqExt { get; set; }
        public double Pq2Ext { get; set; }
        public double PqdExt { get; set; }
        public double Pqd2Ext { get; set; }
        public double PqUniformExt { get; set; }
        public double DepthExternal { get; set; }
        public double FaceShear { get; set; }
        public double FRresisting { get; set; }
        public double FDriving { get; set; }
        public double Tmd { get; set; }
        public double Ka { get; set; }
        public double Pa { get; set; }
        public double Pas { get; set; }
        public double Pas2 { get; set; }
        public double Pasd { get; set; }
        public TReinTypes Reintype { get; set; }
        public ConnectionRec ConnRec { get; set; }
        public ShearRec ShearRec { get; set; }
        /// <summary>
        /// CalcSeismicTension multiplies the per-height seismic load by this tributary section.
        /// </summary>
        public double VertSection { get; set; }
        public double VertTop { get; set; }
        public double VertBottom { get; set; }
        public double VertCenter { get; set; }
        public double VertSectionInterm { get; set; }
        public double VertTopInterm { get; set; }
        public double VertBottomInterm { get; set; }
        public double VertCenterInterm { get; set; }
        public double Rho { get; set; }     // Placeholder for apparent density for a given soil
        public double Normal { get; set; }     // Placeholder for normal force N
        public double NormalSliding { get; set; }     // Placeholder for normal force N from Tmax
        public double NormalPullout { get; set; }     // Placeholder for normal force N from pullout only condition
        /// <summary>
        /// The layout summary leaves intermediate layers out of every section-level minimum and
        /// pullout total.
        /// </summary>
        public bool Intermediate { get; set; }      // Altered, intermediate is only layer specific

        public Reinforcing() { }

        /// <summary>
        /// Builds a layer from a bare grid record by copying the material fields and setting Rc to
        /// 1. Origin, length, Sv, Ci, Cd, the connection and shear records and both
        /// factor-of-safety objects stay at their defaults.
        /// </summary>
        public Reinforcing(GridRec value)
        {
            GridId = value.GridId;
            GeogridKey = value.GeogridKey;
            Name = value.Name;
            Tult_M = value.Tult_M;
            RFcr = value.RFcr;
            RFd = value.RFd;
            RFid = value.RFid;
            Ltds = value.Ltds;
            Vendor = value.Vendor;
            // The message only warns; construction continues with a null vendor.
            if (value.Vendor == null) MessageBox.Show("Grid vendor blank");
            CiIdx = value.CiIdx;
            CdIdx = value.CdIdx;
            Alpha = value.Alpha;
            Rc = 1;
            TStrain_2prcnt = value.TStrain_2prcnt;      // This is an entry that might be found in a Geogrid's data, but is not
        }

        /// <summary>
        /// Copies material data and flags, builds new connection and shear records from the ones
        /// given, and starts fresh factor-of-safety objects. Origin, length, Sv and reinforcement
        /// type are not copied, so the caller has to place the layer.
        /// </summary>
        public Reinforcing(Reinforcing reinforcing, ConnectionRec connection, ShearRec shear)
        {
            GridId = reinforcing.GridId;
            GeogridKey = reinforcing.GeogridKey;
            Name = reinforcing.Name;
            Tult_M = reinforcing.Tult_M;
            RFcr = reinforcing.RFcr;
            RFd = reinforcing.RFd;
            RFid = reinforcing.RFid;
            RF_d = reinforcing.RF_d;
            RF_id = reinforcing.RF_id;
            CiIdx = reinforcing.CiIdx;
            CdIdx = reinforcing.CdIdx;
            Ci = reinforcing.Ci;
            Cd = reinforcing.Cd;
            Alpha = reinforcing.Alpha;
            Ltds = reinforcing.Ltds;
            TAllow = reinforcing.TAllow;
            ConnRec = new ConnectionRec(connection);
            ShearRec = new ShearRec(shear);
            OFoS = new FactorsOfSafety(false);
            SeisOFoS = new FactorsOfSafety(true);
            Vendor = reinforcing.Vendor;
            if (reinforcing.Vendor == null) MessageBox.Show("Grid vendor blank");
            Rc = reinforcing.Rc;
            TStrain_2prcnt = reinforcing.TStrain_2prcnt;
            Intermediate = reinforcing.Intermediate;
            IsOnBlockLayer = reinforcing.IsOnBlockLayer;
        }

        /// <summary>
        /// A null source returns a layer with every field at its default. Position, length, Sv and
        /// type are copied. ConnRec and ShearRec are assigned straight from the source instead of
        /// built new as in the constructor above, and the factors of safety start fresh.
        /// </summary>
        public Reinforcing(Reinforcing reinforcing)
        {
            if (reinforcing == null) return;
            GridId = reinforcing.GridId;
            GeogridKey = reinforcing.GeogridKey;
            Name = reinforcing.Name;
            Tult_M = reinforcing.Tult_M;
            RFcr = reinforcing.RFcr;
            RFd = reinforcing.RFd;
            RFid = reinforcing.RFid;
            CiIdx = reinforcing.CiIdx;
            CdIdx = reinforcing.CdIdx;
            RF_d = reinforcing.RF_d;
            RF_id = reinforcing.RF_id;
            Ci = reinforcing.Ci;
            Cd = reinforcing.Cd;
            Alpha = reinforcing.Alpha;
            Ltds = reinforcing.Ltds;
            TAllow = reinforcing.TAllow;
            ConnRec = reinforcing.ConnRec;
            ShearRec = reinforcing.ShearRec;
            ReinOrigin = reinforcing.ReinOrigin;
            Lngth = reinforcing.Lngth;
            Sv = reinforcing.Sv;
            Reintype = reinforcing.Reintype;
            OFoS = new FactorsOfSafety(false);
            SeisOFoS = new FactorsOfSafety(true);
            Vendor = reinforcing.Vendor;
            if (reinforcing.Vendor == null) MessageBox.Show("Grid vendor blank");
            Rc = reinforcing.Rc;
            TStrain_2prcnt = reinforcing.TStrain_2prcnt;
            Intermediate = reinforcing.Intermediate;  // Don't want to eliminate this
            IsOnBlockLayer = reinforcing.IsOnBlockLayer;
        }

        /// <summary>
        /// Copies the layer but uses newVendor; the null-vendor message still checks the source's
        /// vendor, not newVendor. RFd, RFid, CiIdx, CdIdx and Sv are not copied here.
        /// </summary>
        public Reinforcing(Reinforcing reinforcing, Vendor newVendor)
        {
            GridId = reinforcing.GridId;
            GeogridKey = reinforcing.GeogridKey;
            Name = reinforcing.Name;
            Tult_M = reinforcing.Tult_M;
            RFcr = reinforcing.RFcr;
            RF_d = reinforcing.RF_d;
            RF_id = reinforcing.RF_id;
            Ci = reinforcing.Ci;
            Cd = reinforcing.Cd;
            Alpha = reinforcing.Alpha;
            Ltds = reinforcing.Ltds;
            TAllow = reinforcing.TAllow;
            ConnRec = reinforcing.ConnRec;
            ShearRec = reinforcing.ShearRec;
            ReinOrigin = reinforcing.ReinOrigin;
            Lngth = reinforcing.Lngth;
            Reintype = reinforcing.Reintype;
            OFoS = new FactorsOfSafety(false);
            SeisOFoS = new FactorsOfSafety(true);
            Vendor = newVendor;
            if (reinforcing.Vendor == null) MessageBox.Show("Grid vendor blank");
            Rc = reinforcing.Rc;
            TStrain_2prcnt = reinforcing.TStrain_2prcnt;
            Intermediate = reinforcing.Intermediate;
            IsOnBlockLayer = reinforcing.IsOnBlockLayer;
        }

        /// <summary>
        /// All state comes from LoadObjectData, so a null items argument leaves every field at its
        /// default.
        /// </summary>
        public Reinforcing(cSaveItems items)
        {
            LoadObjectData(items);
        }

        /// <summary>
        /// Null items return at once. Each read passes a fallback value: origin (0,0), length 10,
        /// Sv 1; Rc, RF_d, RF_id, Ci and Cd 1; both flags false. Ci and Cd are stored under Ci_r
        /// and Cd_r, and connection, shear, both factor sets and the vendor are rebuilt from nested
        /// objects.
        /// </summary>
        public override void LoadObjectData(cSaveItems items)
        {
            if (items == null) return;
            base.LoadObjectData(items);
            ReinOrigin = items.GetValue("Origin", new PointF(0, 0));
            Lngth = items.GetValue("Length", 10.0);
            Sv = items.GetValue("Sv", 1.0);
            ConnRec = new ConnectionRec(items.GetObjectItems("Connection"));
            ShearRec = new ShearRec(items.GetObjectItems("Shear"));
            Rc = items.GetValue("Rc", 1.0);
            RF_d = items.GetValue("RF_d", 1.0);
            RF_id = items.GetValue("RF_id", 1.0);
            Ci = items.GetValue("Ci_r", 1.0);
            Cd = items.GetValue("Cd_r", 1.0);
            OFoS = new FactorsOfSafety(items.GetObjectItems("FoS"));
            SeisOFoS = new FactorsOfSafety(items.GetObjectItems("SeisFoS"));
            Vendor = new Vendor(items.GetObjectItems("Vendor"));
            Intermediate = items.GetValue("Intermediate", false);
            IsOnBlockLayer = items.GetValue("IsOnBlockLayer", false);
        }

        /// <summary>
        /// Writes under the same keys that LoadObjectData reads, with connection and shear as
        /// nested objects, so ConnRec and ShearRec must be non-null here. The factor-of-safety and
        /// vendor objects are not written.
        /// </summary>
        public override void SaveObjectData(cSaveItems items)
        {
            if (items == null) return;
            base.SaveObjectData(items);
            items.AddValue("Origin", ReinOrigin);
            items.AddValue("Length", Lngth);
            items.AddValue("Sv", Sv);
            ConnRec.SaveObjectData(items.AddObject("Connection"));
            ShearRec.SaveObjectData(items.AddObject("Shear"));
            items.AddValue("RF_d", RF_d);
            items.AddValue("RF_id", RF_id);
            items.AddValue("Ci_r", Ci);
            items.AddValue("Cd_r", Cd);
            items.AddValue("Rc", Rc);
            items.AddValue("Intermediate", Intermediate);
            items.AddValue("IsOnBlockLayer", IsOnBlockLayer);
        }

    }
}
