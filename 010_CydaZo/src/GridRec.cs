using System;

namespace CydaZo
{
    /// <summary>
    /// Describes a grid
    /// </summary>
    public class GridRec
    {
        /// <summary>
        /// Gets or sets the Date last updated
        /// </summary>
        public DateTime RevisionDate { get; set; }

        /// <summary>
        /// Gets or sets the GridId.  This is the primary key for datastore.
        /// </summary>
        public int GridId { get; set; }

        /// <summary>
        /// Gets or sets the GeogridKey.  This is the secondary key for datastore.
        /// </summary>
        public string GeogridKey { get; set; }

        /// <summary>
        /// backing store for property name
        /// </summary>
        private string _name = new string(' ', 19);


        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name
        {
            // The stored name is always 19 characters long; trailing padding is trimmed off when
            // read.
            get => _name.TrimEnd();

            set
            {
                // A name shorter than 19 is padded out to 20, then cut to 19. A null value throws
                // here.
                if (value.Length < 19)
                {
                    for (var i = value.Length; i < 20; i++)
                    {
                        value += " ";
                    }
                }

                // A name of 19 characters or more is cut to its first 19.
                _name = value.Substring(0, 19);
            }
        }

        /// <summary>
        /// backing store for property Tult_M
        /// </summary>
        private double _tultM;

        /// <summary>
        /// Gets or sets the Tult_M
        /// </summary>
        public double Tult_M
        {
            // The value is stored through Util.kNm and read back through Util.kNm_ppf, so reads
            // and writes pass through these conversions.
            get => Util.kNm_ppf(_tultM);

            set => _tultM = Util.kNm(value);
        }

        /// <summary>
        /// Gets or sets the Reduction Factor for Creep
        /// </summary>
        public double RFcr { get; set; }

        /// <summary>
        /// Gets or sets the RFcncr
        /// </summary>
        public double RFcncr { get; set; }

        /// <summary>
        /// Gets or sets the Reduction Factors for Durability (NCMA, AASHTO)
        /// </summary>
        public double[] RFd { get; set; } = new double[2];

        /// <summary>
        /// Gets or sets the Reduction Factor for Installation
        /// </summary>
        public double[] RFid { get; set; } = new double[3];

        /// <summary>
        /// Gets or sets the Reduction Factor for Covered Model Connection or Higher
        /// </summary>
        public double[] CiIdx { get; set; } = new double[4];

        /// <summary>
        /// Gets or sets the Reduction Factor for Uncovered Model Connection or Higher
        /// </summary>
        public double[] CdIdx { get; set; } = new double[4];

        /// <summary>
        /// Gets or sets the Alpha
        /// </summary>
        public double Alpha { get; set; }

        /// <summary>
        /// Gets or sets the vendor
        /// </summary>
        public Vendor Vendor { get; set; }

        /// <summary>
        /// backing store for property LTDS
        /// </summary>
        private double _ltds;

        /// <summary>
        /// Gets or sets the LTDS
        /// </summary>
        public double Ltds
        {
            get => Util.kNm_ppf(_ltds);

            set => _ltds = Util.kNm(value);
        }

        /// <summary>
        /// backing store for property AASHTO90 Allowable Tensile Stress
        /// </summary>
        private double _tAllow;

        /// <summary>
        /// Gets or sets the AASHTO90 Allowable Tensile Stress
        /// </summary>
        public double TAllow
        {
            get => Util.kNm_ppf(_tAllow);

            set => _tAllow = Util.kNm(value);
        }

        /// <summary>
        /// backing store for property AASHTO90 Moldulus Allowable Tensile Stress
        /// </summary>
        private double _stAllow;

        /// <summary>
        /// Gets or sets the AASHTO90 Moldulus Allowable Tensile Stress
        /// </summary>
        public double STAllow
        {
            get => Util.kNm_ppf(_stAllow);

            set => _stAllow = Util.kNm(value);
        }

        /// <summary>
        /// Gets or sets the Connection Creep
        /// </summary>
        public double ConnCreep { get; set; }

        /// <summary>
        /// Gets or sets the LOT
        /// </summary>
        public double TLot { get; set; }

        /// <summary>
        /// Gets or sets the Tensile Strength for 2% Strain
        /// </summary>
        public double TStrain_2prcnt { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRec"/> class
        /// <para>
        /// This is the default constructor - no parameters.
        /// </para>
        /// </summary>
        public GridRec()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRec"/> class
        /// </summary>
        /// <param name="data">Grid record starting values</param>
        public GridRec(GridRec data)
        {
            this.RevisionDate = data.RevisionDate;
            this.GridId = data.GridId;
            this.GeogridKey = data.GeogridKey;

            this.Name = data.Name;
            this.Tult_M = data.Tult_M;
            this.RFcr = data.RFcr;
            // The arrays are copied one item at a time.
            this.RFd[0] = data.RFd[0];
            this.RFd[1] = data.RFd[1];
            this.RFid[0] = data.RFid[0];
            this.RFid[1] = data.RFid[1];
            this.RFid[2] = data.RFid[2];
            this.CiIdx[0] = data.CiIdx[0];
            this.CiIdx[1] = data.CiIdx[1];
            this.CiIdx[2] = data.CiIdx[2];
            this.CiIdx[3] = data.CiIdx[3];
            this.CdIdx[0] = data.CdIdx[0];
            this.CdIdx[1] = data.CdIdx[1];
            this.CdIdx[2] = data.CdIdx[2];
            this.CdIdx[3] = data.CdIdx[3];
            this.Alpha = data.Alpha;
            this.Vendor = data.Vendor;
            this._ltds = data._ltds;
            this._tAllow = data._tAllow;
            this._stAllow = data._stAllow;
            this.ConnCreep = data.ConnCreep;
            this.TLot = data.TLot;
            this.TStrain_2prcnt = data.TStrain_2prcnt;
        }


        public GridRec(int vid, string _name, double _tult, double _rfcr, double _rfd_NCMA, double _rfd_AASHTO, double _rfid_silt, double _rfid_sand, double _rfid_gravel, double _ci0, double _ci1, double _ci2, double _ci3, double _cd0, double _cd1, double _cd2, double _cd3, double _alpha, Vendor _vendor, double _connCreep, double lot, double _tstrain_2prcnt)
        {
            // GeogridKey is left empty and the revision date is set to today.
            this.RevisionDate = DateTime.Today;
            this.GridId = vid;
            this.GeogridKey = "";
            this.Name = _name;
            this.Tult_M = _tult;
            this.RFcr = _rfcr;
            this.RFd[0] = _rfd_NCMA;
            this.RFd[1] = _rfd_AASHTO;
            this.RFid[0] = _rfid_silt;
            this.RFid[1] = _rfid_sand;
            this.RFid[2] = _rfid_gravel;
            this.CiIdx[0] = _ci0;
            this.CiIdx[1] = _ci1;
            this.CiIdx[2] = _ci2;
            this.CiIdx[3] = _ci3;
            this.CdIdx[0] = _cd0;
            this.CdIdx[1] = _cd1;
            this.CdIdx[2] = _cd2;
            this.CdIdx[3] = _cd3;
            this.Vendor = _vendor;
            this.Alpha = _alpha;
            this.TLot = lot;
            this.ConnCreep = _connCreep;
            this.TStrain_2prcnt = _tstrain_2prcnt;
        }

        /// <summary>
        /// Copy the values from the source to this grid
        /// </summary>
        /// <param name="source">Source grid</param>
        public void Copy(GridRec source)
        {
            this.RevisionDate = source.RevisionDate;
            // GridId, GeogridKey and Vendor are not copied.
            this.Name = source.Name;
            this.Tult_M = source.Tult_M;
            this.RFcr = source.RFcr;
            this.RFd[0] = source.RFd[0];
            this.RFd[1] = source.RFd[1];
            this.RFid[0] = source.RFid[0];
            this.RFid[1] = source.RFid[1];
            this.RFid[2] = source.RFid[2];
            this.CiIdx[0] = source.CiIdx[0];
            this.CiIdx[1] = source.CiIdx[1];
            this.CiIdx[2] = source.CiIdx[2];
            this.CiIdx[3] = source.CiIdx[3];
            this.CdIdx[0] = source.CdIdx[0];
            this.CdIdx[1] = source.CdIdx[1];
            this.CdIdx[2] = source.CdIdx[2];
            this.CdIdx[3] = source.CdIdx[3];
            this.Ltds = source.Ltds;
            // The backing fields are copied directly, so no unit conversion runs on them.
            this._tAllow = source._tAllow;
            this._stAllow = source._stAllow;
            this.ConnCreep = source.ConnCreep;
            this.Alpha = source.Alpha;
            this.TLot = source.TLot;
            this.TStrain_2prcnt = source.TStrain_2prcnt;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridRec"/> class
        /// </summary>
        /// <param name="items">Save items</param>
        public GridRec(cSaveItems items)
        {
            this.LoadObjectData(items);
        }

        /// <summary>
        /// loads data from an save item set
        /// </summary>
        /// <param name="items">save items - also needs to be load items</param>
        public virtual void LoadObjectData(cSaveItems items)
        {
            if (items == null)
            {
                return;
            }

            this.RevisionDate = items.GetValue("Modified", DateTime.Today);
            this.GridId = items.GetValue("GridID", 0);
            this.GeogridKey = items.GetValue("GeoridKey", "");
            // Note that Name's setter pads and cuts this value, and a stored null would throw.
            this.Name = items.GetValue("Name", "");
            // The stored value goes straight into the backing field, so it is read as it was
            // saved, with no unit conversion.
            this._tultM = items.GetValue("Tult_M", 0.0);
            this.RFcr = items.GetValue("RFcr", 0.0);
            // The arrays loaded here replace the ones made at construction, so their lengths
            // follow the saved data.
            this.RFd = items.GetValue("RFd", new double[2]);
            this.RFid = items.GetValue("RFid", new double[3]);
            this.CiIdx = items.GetValue("Ci", new double[4]);
            this.CdIdx = items.GetValue("Cd", new double[4]);
            this.ConnCreep = items.GetValue("ConnCr", 0.0);
            this.Alpha = items.GetValue("Alpha", 0.0);
            this._ltds = items.GetValue("LTDS", 1.0);
            this._tAllow = items.GetValue("TAllow", 1.0);
            this._stAllow = items.GetValue("STAllow", 0.0);
            this.Vendor = new Vendor(items.GetObjectItems("Vendor"));
            this.TLot = items.GetValue("TLot", 1.0);
            this.TStrain_2prcnt = items.GetValue("TStrain_2prcnt", 1.0);
        }

        /// <summary>
        /// Saves class data to the item set
        /// </summary>
        /// <param name="items">save item set</param>
        public virtual void SaveObjectData(cSaveItems items)
        {
            if (items == null)
            {
                return;
            }

            items.AddValue("Modified", this.RevisionDate);
            items.AddValue("GridID", this.GridId);
            // This key matches the one read when loading.
            items.AddValue("GeoridKey", this.GeogridKey);
            items.AddValue("Name", this.Name);
            items.AddValue("Tult_M", this._tultM);
            items.AddValue("RFcr", this.RFcr);
            items.AddValue("RFd", this.RFd);
            items.AddValue("RFid", this.RFid);
            items.AddValue("Ci", this.CiIdx);
            items.AddValue("Cd", this.CdIdx);
            items.AddValue("ConnCr", this.ConnCreep);
            items.AddValue("LTDS", this._ltds);
            items.AddValue("TAllow", this._tAllow);
            items.AddValue("STAllow", this._stAllow);
            items.AddValue("Alpha", this.Alpha);
            // A null Vendor throws here.
            this.Vendor.SaveObjectData(items.AddObject("Vendor"));
            items.AddValue("TLot", this.TLot);
            items.AddValue("TStrain_2prcnt", this.TStrain_2prcnt);
        }
    }
}
