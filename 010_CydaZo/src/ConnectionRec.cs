/*
 * Holds one connection's PeakSlope and PeakIntercept pairs, PeakBreak, MaxNormal, TLot, creep and
 * rupture settings, and the block and grid records it links. Four of the values are stored in
 * backing fields after Util.kNm conversion and are read back through Util.kNm_ppf. The
 * constructors either copy another record or take explicit values, while Copy and CopyToNewVendor
 * overwrite an existing record. LoadObjectData and SaveObjectData move the backing-field values
 * through cSaveItems without conversion, with the block and grid records as nested objects.
 */
using System;
using System.Windows.Forms;

namespace CydaZo {
   public class ConnectionRec {

      #region private fields

      /// <summary>
      /// These raw, converted values are what SaveObjectData writes and LoadObjectData reads.
      /// </summary>
      private double peakIntercept1_M;
      private double peakBreak_M;
      private double peakIntercept2_M;
      private double maxNormal_M;

      #endregion

      #region properties

      public DateTime RevisionDate { get; set; }
      public int ID { get; set; }
      public double PeakSlope1 { get; set; }
      public double PeakIntercept1_M { get => Util.kNm_ppf(peakIntercept1_M); set => peakIntercept1_M = Util.kNm(value); }
      public double PeakBreak_M { get => Util.kNm_ppf(peakBreak_M); set => peakBreak_M = Util.kNm(value); }
      public double PeakSlope2 { get; set; }
      public double PeakIntercept2_M { get => Util.kNm_ppf(peakIntercept2_M); set => peakIntercept2_M = Util.kNm(value); }
      public double MaxNormal_M { get => Util.kNm_ppf(maxNormal_M); set => maxNormal_M = Util.kNm(value); }
      public BlockRec BlkRec { get; set; }
      public GridRec GridRec { get; set; }
      public double TLot { get; set; }
      public double ConnCreep { get; set; }
      public bool RuptureConn { get; set; }
      #endregion

      #region constructor

      #region empty constructor

      public ConnectionRec() {
      }
      #endregion

      #region copy constructor

      /// <summary>
      /// The four converted values pass through vdata's getters and this record's setters, so they
      /// are converted out and back again, whereas Copy assigns the backing fields directly. BlkRec
      /// is shared with vdata rather than copied.
      /// </summary>
      public ConnectionRec(ConnectionRec vdata) {
         ID = vdata.ID;
         RevisionDate = vdata.RevisionDate;
         PeakSlope1 = vdata.PeakSlope1;
         PeakIntercept1_M = vdata.PeakIntercept1_M;
         PeakBreak_M = vdata.PeakBreak_M;
         PeakSlope2 = vdata.PeakSlope2;
         PeakIntercept2_M = vdata.PeakIntercept2_M;
         MaxNormal_M = vdata.MaxNormal_M;
         RuptureConn = vdata.RuptureConn;
         ConnCreep = vdata.ConnCreep;
         GridRec = vdata.GridRec;
         BlkRec = vdata.BlkRec;
         TLot = vdata.TLot;
      }

      /// <summary>
      /// Same as the copy constructor, but links the given grid record instead of vdata's.
      /// </summary>
      public ConnectionRec(ConnectionRec vdata, GridRec vgrid) {
         ID = vdata.ID;
         RevisionDate = vdata.RevisionDate;
         PeakSlope1 = vdata.PeakSlope1;
         PeakIntercept1_M = vdata.PeakIntercept1_M;
         PeakBreak_M = vdata.PeakBreak_M;
         PeakSlope2 = vdata.PeakSlope2;
         PeakIntercept2_M = vdata.PeakIntercept2_M;
         MaxNormal_M = vdata.MaxNormal_M;
         RuptureConn = vdata.RuptureConn;
         ConnCreep = vdata.ConnCreep;
         GridRec = vgrid;
         BlkRec = vdata.BlkRec;
         TLot = vdata.TLot;
      }

      /// <summary>
      /// Same as the copy constructor, but links the given block record instead of vdata's.
      /// </summary>
      public ConnectionRec(ConnectionRec vdata, BlockRec vblock) {
         ID = vdata.ID;
         RevisionDate = vdata.RevisionDate;
         PeakSlope1 = vdata.PeakSlope1;
         PeakIntercept1_M = vdata.PeakIntercept1_M;
         PeakBreak_M = vdata.PeakBreak_M;
         PeakSlope2 = vdata.PeakSlope2;
         PeakIntercept2_M = vdata.PeakIntercept2_M;
         MaxNormal_M = vdata.MaxNormal_M;
         RuptureConn = vdata.RuptureConn;
         ConnCreep = vdata.ConnCreep;
         GridRec = vdata.GridRec;
         BlkRec = vblock;
         TLot = vdata.TLot;
      }
      #endregion

      #region variable constructors

      /// <summary>
      /// The intercept, break and max-normal arguments are in property units and are converted by
      /// the setters, and RevisionDate is stamped with today's date. RuptureConn, ConnCreep, BlkRec
      /// and GridRec are not set here; a load, by contrast, defaults ConnCreep to 1.0.
      /// </summary>
      public ConnectionRec(int _id, double _pkslope, double _pkint, double _pkbrk, double _pkslope2, double _pkint2, double _maxnorm, double _tlot) {
         ID = _id;
         RevisionDate = DateTime.Today;
         PeakSlope1 = _pkslope;
         PeakIntercept1_M = _pkint;
         PeakBreak_M = _pkbrk;
         PeakSlope2 = _pkslope2;
         PeakIntercept2_M = _pkint2;
         MaxNormal_M = _maxnorm;
         TLot = _tlot;
      }

      public ConnectionRec(int _connid, double _pkslope, double _pkint, double _pkbrk, double _pkslope2, double _pkint2, double _maxnorm, bool _rupconn, double _conncr, BlockRec vblk, GridRec vgrid, double _tlot) {
         RevisionDate = DateTime.Today;
         ID = _connid;
         PeakSlope1 = _pkslope;
         PeakIntercept1_M = _pkint;
         PeakBreak_M = _pkbrk;
         PeakSlope2 = _pkslope2;
         PeakIntercept2_M = _pkint2;
         MaxNormal_M = _maxnorm;
         RuptureConn = _rupconn;
         ConnCreep = _conncr;
         this.GridRec = vgrid;
         BlkRec = vblk;
         TLot = _tlot;
      }
      #endregion
      #endregion

      #region public methods
      /// <summary>
      /// Backing fields are copied directly, with no unit round trip. Copy is then called on the
      /// existing BlkRec and GridRec, so both must already be non-null.
      /// </summary>
      public void Copy(ConnectionRec source) {
         RevisionDate = source.RevisionDate;
         ID = source.ID;
         PeakSlope1 = source.PeakSlope1;
         peakIntercept1_M = source.peakIntercept1_M;
         peakBreak_M = source.peakBreak_M;
         PeakSlope2 = source.PeakSlope2;
         peakIntercept2_M = source.peakIntercept2_M;
         maxNormal_M = source.maxNormal_M;
         RuptureConn = source.RuptureConn;
         ConnCreep = source.ConnCreep;
         GridRec.Copy(source.GridRec);
         BlkRec.Copy(source.BlkRec);
         TLot = source.TLot;
      }

      /// <summary>
      /// Unlike Copy, this reads through the getters and writes through the setters. GridRec is
      /// shared with source, and BlkRec is replaced by a new copy that carries the new vendor.
      /// </summary>
      public void CopyToNewVendor(ConnectionRec source, Vendor vvendor) {
         RevisionDate = source.RevisionDate;
         ID = source.ID;
         PeakSlope1 = source.PeakSlope1;
         PeakIntercept1_M = source.PeakIntercept1_M;
         PeakBreak_M = source.PeakBreak_M;
         PeakSlope2 = source.PeakSlope2;
         PeakIntercept2_M = source.PeakIntercept2_M;
         MaxNormal_M = source.MaxNormal_M;
         RuptureConn = source.RuptureConn;
         ConnCreep = source.ConnCreep;
         GridRec = source.GridRec;
         // BlkRec is a copy, so setting its Vendor leaves the source's block as it is.
         BlkRec = new BlockRec();
         BlkRec.Copy(source.BlkRec);
         BlkRec.Vendor = vvendor;
         TLot = source.TLot;
      }

      #region saving and loading methods

      public ConnectionRec(cSaveItems items) {
         LoadObjectData(items);
      }

      public void LoadObjectData(cSaveItems items) {
         if (items != null) {
            // Missing keys default to today's date, zero values, no rupture, a creep factor of 1.0
            // and a TLot of −1.0. The intercept, break and max-normal keys hold backing-field
            // values and are read without conversion.
            RevisionDate = items.GetValue("Modified", DateTime.Today);
            ID = items.GetValue("ConnID", 0);
            PeakSlope1 = items.GetValue("PeakSlope1", 0.0);
            peakIntercept1_M = items.GetValue("PeakIntercept1", 0.0);
            peakBreak_M = items.GetValue("PeakBreak", 0.0);
            PeakSlope2 = items.GetValue("PeakSlope2", 0.0);
            peakIntercept2_M = items.GetValue("PeakIntercept2", 0.0);
            maxNormal_M = items.GetValue("MaxNormal", 0.0);
            RuptureConn = items.GetValue("RupConn", false);
            ConnCreep = items.GetValue("ConnCr", 1.0);
            TLot = items.GetValue("TLot", -1.0);
            // New BlockRec and GridRec objects are built from the nested groups named BlkRec and
            // GridRec, replacing any previous links.
            BlkRec = new BlockRec(items.GetObjectItems("BlkRec"));
            GridRec = new GridRec(items.GetObjectItems("GridRec"));
         }
      }
      public void SaveObjectData(cSaveItems items) {
         if (items != null) {
            try {
               // The date is stored under "Modified" and the ID under "ConnID", the names that
               // LoadObjectData reads back.
               items.AddValue("Modified", RevisionDate);
               items.AddValue("ConnID", ID);
               items.AddValue("PeakSlope1", PeakSlope1);
               items.AddValue("PeakIntercept1", peakIntercept1_M);
               items.AddValue("PeakBreak", peakBreak_M);
               items.AddValue("PeakSlope2", PeakSlope2);
               items.AddValue("PeakIntercept2", peakIntercept2_M);
               items.AddValue("MaxNormal", maxNormal_M);
               items.AddValue("RupConn", RuptureConn);
               items.AddValue("ConnCr", ConnCreep);
               items.AddValue("TLot", TLot);

               // A null BlkRec or GridRec throws here; the catch shows the message only once per
               // project save (GlobalVar.ConnectionNotSaved) and passes the exception on to the
               // caller, as the other records' saves do.
               BlkRec.SaveObjectData(items.AddObject("BlkRec"));
               GridRec.SaveObjectData(items.AddObject("GridRec"));
            } catch {
               if (!GlobalVar.ConnectionNotSaved) MessageBox.Show("Connection Not saved");
               GlobalVar.ConnectionNotSaved = true;
               throw;
            }
         }
      }
      #endregion

      #endregion
   }
}
