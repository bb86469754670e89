/*
 * Holds one block unit's dimensions, volumes, densities, centres of gravity, shear parameters,
 * vendor link, labels and descriptive names, and moves them between instances and a cSaveItems
 * store. Most numeric values sit in private backing fields. The public properties run those values
 * through Util helpers on every get and set. The copy constructor, Copy, Update, LoadObjectData
 * and SaveObjectData read and write the backing fields directly, so values move between records
 * and storage without any conversion. LabelOptions must exist before a load or copy appends to it,
 * so each constructor creates it first. Get_point maps a local coordinate through the private base
 * point and offset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CydaZo
{
    public class BlockRec
    {
        #region Data Members

        public int ID { get; set; }

        public string BlockKey { get; set; }

        public string BlockName { get; set; }

        public string LongName { get; set; }

        public string MetricName { get; set; }

        public string PictureName { get; set; }

        public string DrawingName { get; set; }

        public string LayerName { get; set; }

        public string UnitOutline { get; set; }

        public string Custom1 { get; set; }

        private double depth_m;
        /// <summary>
        /// The setter stores Util.mt(value) in depth_m and the getter returns Util.mt_ft(depth_m).
        /// Code that reads depth_m directly, such as the CenterOfGravity_M fallback and Update,
        /// therefore works on the stored form, not on what callers passed in. The converted
        /// properties below all follow the same get/set pairing with their own helper pair.
        /// </summary>
        public double Depth_M  //  In Feet
        {
            get { return Util.mt_ft(depth_m); }
            set { depth_m = Util.mt(value); }
        }

        private double height_m;
        public double Height_M  //  In Feet
        {
            get { return Util.mt_ft(height_m); }
            set { height_m = Util.mt(value); }
        }

        private double width_m;
        public double Width_M  //  In Feet
        {
            get { return Util.mt_ft(width_m); }
            set { width_m = Util.mt(value); }
        }

        private double topexpose;
        public double TopExpose  //  In Feet
        {
            get { return Util.mt_ft(topexpose); }
            set { topexpose = Util.mt(value); }
        }

        private double concrete_vol;
        /// <summary>
        /// Volumes use the Util.mt3 and Util.mt3_ft3 pair, not the linear helpers used for the
        /// dimensions above.
        /// </summary>
        public double Concrete_Vol   //  In Cubic Feet
        {
            get { return Util.mt3_ft3(concrete_vol); }
            set { concrete_vol = Util.mt3(value); }
        }

        private double concrete_density;
        public double Concrete_Density  //  In WT / Cubic Feet - kN/m3
        {
            get { return Util.kNm3_pcf(concrete_density); }
            set { concrete_density = Util.kNm3(value); }
        }

        private PointF concrete_cg;
        /// <summary>
        /// PointF is a struct, so the getter returns a new point built from converted coordinates.
        /// Changing X or Y on that returned value never reaches concrete_cg; only assigning a whole
        /// point through the setter updates both stored coordinates.
        /// </summary>
        public PointF Concrete_CG  //  In Feet
        {
            get { return new PointF((float)Util.mt_ft(concrete_cg.X), (float)Util.mt_ft(concrete_cg.Y)); }
            set { concrete_cg.X = (float)Util.mt(value.X); concrete_cg.Y = (float)Util.mt(value.Y); }
        }

        private double density_m;
        public double Density_M // In WT / Cubic Feet - kN/m3
        {
            get { return Util.kNm3_pcf(density_m); }
            set { density_m = Util.kNm3(value); }
        }

        private double centerofgravity_m;
        public double CenterOfGravity_M  //  In Feet
        {
            get
            {
                // A stored value of exactly zero counts as unset, and the getter falls back to
                // half the stored depth, converted the same way. For example, with depth_m at 0.6
                // and centerofgravity_m at 0, the getter returns Util.mt_ft(0.3). Any nonzero
                // stored value, however small, is returned converted as is.
                if (centerofgravity_m == 0) return Util.mt_ft(depth_m / 2);
                else return Util.mt_ft(centerofgravity_m);
            }
            set { centerofgravity_m = Util.mt(value); }
        }

        public double Batter { get; set; }

        public double Batter1 { get; set; }

        public double Batter2 { get; set; }

        public double Slope { get; set; }

        private double intercept_m;
        /// <summary>
        /// Intercept and shear values use the Util.kNm2 and Util.kNm2_psf pair. The plain Slope,
        /// StoneSlope and ConcreteSlope properties next to them are stored exactly as given.
        /// </summary>
        public double Intercept_M // In kPa - lbs/ft2 
        {
            get { return Util.kNm2_psf(intercept_m); }
            set { intercept_m = Util.kNm2(value); }
        }

        private double maxshearnormal_m;
        public double MaxShearNormal_M//  In kPa - lbs/ft2
        {
            get { return Util.kNm2_psf(maxshearnormal_m); }
            set { maxshearnormal_m = Util.kNm2(value); }
        }

        public double StoneSlope { get; set; }

        private double stoneintercept_m;
        public double StoneIntercept_M // In kPa - lbs/ft2
        {
            get { return Util.kNm2_psf(stoneintercept_m); }
            set { stoneintercept_m = Util.kNm2(value); }
        }

        public double ConcreteSlope { get; set; }

        private double concreteintercept_m;
        public double ConcreteIntercept_M // In kPa - lbs/ft2
        {
            get { return Util.kNm2_psf(concreteintercept_m); }
            set { concreteintercept_m = Util.kNm2(value); }
        }

        private double granular_v;
        public double Granular_V
        {
            get { return Util.mt3_ft3(granular_v); }
            set { granular_v = Util.mt3(value); }
        }

        private double granular_m;
        /// <summary>
        /// Converted with the same Util.kNm3 pair as the density properties, while Granular_V and
        /// VoidArea_M use the volume pair.
        /// </summary>
        public double Granular_M
        {
            get { return Util.kNm3_pcf(granular_m); }
            set { granular_m = Util.kNm3(value); }
        }

        private double voidarea_m;
        public double VoidArea_M
        {
            get { return Util.mt3_ft3(voidarea_m); }
            set { voidarea_m = Util.mt3(value); }
        }

        PointF _granularCg;
        /// <summary>
        /// Like Concrete_CG, this returns a fresh converted copy, so only a whole-point assignment
        /// changes the stored coordinates.
        /// </summary>
        public PointF Granular_CG  //  In Feet
        {
            get { return new PointF((float)Util.mt_ft(_granularCg.X), (float)Util.mt_ft(_granularCg.Y)); }
            set { _granularCg.X = (float)Util.mt(value.X); _granularCg.Y = (float)Util.mt(value.Y); }
        }

        private double _modulus;
        /// <summary>
        /// Stored in psi; read and written in psi in US units and in GPa in SI units.
        /// </summary>
        public double Modulus
        {
            get { return Util.psi_GPa(_modulus); }
            set { _modulus = Util.GPa_psi(value); }    //  Save in psi
        }

        /// <summary>
        /// BasePt and OffSet are private and assigned only here, so both stay at the origin.
        /// Get_point is their only reader.
        /// </summary>
        private PointF BasePt = new PointF();

        private PointF OffSet = new PointF();

        public string Color { get; set; }

        public bool BlockFlags { get; set; }

        public Vendor Vendor { get; set; }

        public string VendorKey { get; set; }

        /// <summary>
        /// Set only by callers: none of the copy, update, load or save routines in this class read
        /// or write it.
        /// </summary>
        public PointF BlockOriginVertical { get; set; } = new PointF(0, 0);

        public PointF BlockOrigin { get; set; } = new PointF(0, 0);

        public string Blktype { get; set; }

        public string BlkTypeFollow { get; set; }

        public string SortOrder { get; set; }

        public bool StackCodeSystem { get; set; } = false;

        public string SoftwareSupplier { get; set; }

        public bool HollowUnit { get; set; }

        public bool HasBaseBlock { get; set; }

        public bool IsSRW { get; set; }

        public bool DesignedByUnitMass { get; set; }

        public bool MultiDepth { get; set; }

        public string BlockModel { get; set; }

        /// <summary>
        /// Like BlockOriginVertical, this is left out of every copy, update, load and save routine
        /// here.
        /// </summary>
        public bool Used { get; set; }

        /// <summary>
        /// Starts null. The default and cSaveItems constructors create an empty list, the copy
        /// constructor does so after its null check, and Copy creates one if it is still null,
        /// because loading and copying append to it.
        /// </summary>
        public List<LabelOption> LabelOptions = null;

        public DateTime RevisionDate { get; set; }

        public string Description { get; set; }


        #endregion

        #region constructors
        public BlockRec()
        {
            if (LabelOptions == null) LabelOptions = new List<LabelOption>();
        }

        /// <summary>
        /// Builds a member-by-member copy from the other record's backing fields, so no unit
        /// conversion runs. A null argument returns at once and leaves every member at its default,
        /// with LabelOptions still null because the list is created after the check.
        /// </summary>
        public BlockRec(BlockRec blocks)
        {
            if (blocks == null) return;
            if (LabelOptions == null) LabelOptions = new List<LabelOption>();

            ID = blocks.ID;

            BlockKey = blocks.BlockKey;
                BlockName = blocks.BlockName;
                try {LongName = blocks.LongName;} catch { LongName = ""; }
                try { MetricName = blocks.MetricName; } catch { MetricName = ""; }
                try { PictureName = blocks.PictureName; } catch { PictureName = ""; }
                try { DrawingName = blocks.DrawingName; } catch { DrawingName = ""; }
                try { LayerName = blocks.LayerName; } catch { LayerName = ""; }
                try { UnitOutline = blocks.UnitOutline; } catch { UnitOutline = ""; }
                try { Custom1 = blocks.Custom1; } catch { Custom1 = ""; }
                height_m = blocks.height_m;
            width_m = blocks.width_m;
            depth_m = blocks.depth_m;
            topexpose = blocks.topexpose;

            concrete_vol = blocks.concrete_vol;
            concrete_cg = blocks.concrete_cg;
            concrete_density = blocks.concrete_density;

            density_m = blocks.density_m;
            centerofgravity_m = blocks.centerofgravity_m;
            // A stored centre of gravity below 0.1 is replaced by the X coordinate of the stored
            // concrete centre of gravity, overriding the line above. For example, 0.05 with
            // concrete_cg.X at 0.25 gives 0.25. The getter applies a different rule and
            // substitutes only for exactly zero.
            if (blocks.centerofgravity_m < 0.1 ) centerofgravity_m = blocks.concrete_cg.X;
            Batter = blocks.Batter;
            Batter1 = blocks.Batter1;
            Batter2 = blocks.Batter2;
            Slope = blocks.Slope;
            intercept_m = blocks.intercept_m;
            maxshearnormal_m = blocks.maxshearnormal_m;
            StoneSlope = blocks.StoneSlope;
            stoneintercept_m = blocks.stoneintercept_m;
            ConcreteSlope = blocks.ConcreteSlope;
            concreteintercept_m = blocks.concreteintercept_m;
            granular_v = blocks.granular_v;
            granular_m = blocks.granular_m;
            _granularCg = blocks._granularCg;
            voidarea_m = blocks.voidarea_m;
            BlockOrigin = blocks.BlockOrigin;
                // A null Blktype shows a modal message box that blocks until dismissed; the copy
                // then continues and stores the null.
                if (blocks.Blktype == null) MessageBox.Show("null blktype");
            Blktype = blocks.Blktype;
            BlkTypeFollow = blocks.BlkTypeFollow;
            SortOrder = blocks.SortOrder;
            Vendor = blocks.Vendor;
            VendorKey = blocks.VendorKey;
            SoftwareSupplier = blocks.SoftwareSupplier;
            
            HollowUnit = blocks.HollowUnit;
            HasBaseBlock = blocks.HasBaseBlock;
            IsSRW = blocks.IsSRW;
            DesignedByUnitMass = blocks.DesignedByUnitMass;
            MultiDepth = blocks.MultiDepth;
            BlockModel = blocks.BlockModel;
            // Copied raw, so the psi/GPa conversion in Modulus does not run.
            _modulus = blocks._modulus;
            Description = blocks.Description;
            Color = blocks.Color;

            StackCodeSystem = blocks.StackCodeSystem;

            // The list is new to this record, so adding or removing labels on either record
            // afterwards leaves the other record's list unchanged.
            LabelOptions.Clear();

            foreach (LabelOption l in blocks.LabelOptions)
                LabelOptions.Add(l);

            RevisionDate = blocks.RevisionDate;
        }

        /// <summary>
        /// Overwrites this record from source in place. The ID and text fields are always copied.
        /// Everything else, including dimensions, engineering values, vendor, labels and revision
        /// date, is copied only when the height test passes; otherwise those members keep their
        /// current values. A null source throws at the first read.
        /// </summary>
        public void Copy(BlockRec source)
        {
            if (LabelOptions == null) LabelOptions = new List<LabelOption>();

            ID = source.ID;
            BlockKey = source.BlockKey;
                BlockName = source.BlockName;
                LongName = source.LongName;
                MetricName = source.MetricName;
                PictureName = source.PictureName;
                DrawingName = source.DrawingName;
                LayerName = source.LayerName;
                UnitOutline = source.UnitOutline;
                Custom1 = source.Custom1;
                SoftwareSupplier = source.SoftwareSupplier;
                Color = source.Color;

            // Height_M goes through the getter's Util.mt_ft conversion before it is compared with
            // Util.ft_mt(0.20f), so the test uses the converted value, not height_m itself.
            if (source.Height_M > Util.ft_mt(0.20f))
            {
                depth_m = source.depth_m;
                height_m = source.height_m;
                width_m = source.width_m;
                topexpose = source.topexpose;

                density_m = source.density_m;

                concrete_cg = source.concrete_cg;
                concrete_vol = source.concrete_vol;
                concrete_density = source.concrete_density;

                granular_v = source.granular_v;
                granular_m = source.granular_m;

                _granularCg = source._granularCg;

                centerofgravity_m = source.centerofgravity_m;
                Slope = source.Slope;
                intercept_m = source.intercept_m;
                maxshearnormal_m = source.maxshearnormal_m;
                StoneSlope = source.StoneSlope;
                stoneintercept_m = source.stoneintercept_m;
                // ConcreteSlope is taken from the source's ConcreteSlope. The
                // same assignment appears in Update.
                ConcreteSlope = source.ConcreteSlope;
                concreteintercept_m = source.concreteintercept_m;
                BlockFlags = source.BlockFlags;
                voidarea_m = source.voidarea_m;
                BlockOrigin = source.BlockOrigin;
                Blktype = source.Blktype;
                BlkTypeFollow = source.BlkTypeFollow;
                SortOrder = source.SortOrder;

                Batter = source.Batter;
                Batter1 = source.Batter1;
                Batter2 = source.Batter2;

                Vendor = source.Vendor;
                VendorKey = source.VendorKey;

                IsSRW = source.IsSRW;
                MultiDepth = source.MultiDepth;
                _modulus = source._modulus;
                HollowUnit = source.HollowUnit;
                HasBaseBlock = source.HasBaseBlock;
                DesignedByUnitMass = source.DesignedByUnitMass;
                BlockModel = source.BlockModel;
                Description = source.Description;

                StackCodeSystem = source.StackCodeSystem;

                // Unlike the copy constructor, this clears the existing list in place, so anything
                // else holding this record's LabelOptions list sees the new contents.
                LabelOptions.Clear();
                foreach (LabelOption l in source.LabelOptions)
                    LabelOptions.Add(l);

                RevisionDate = source.RevisionDate;

            }
        }

        /// <summary>
        /// Writes source's values into original; the instance this is called on is neither read nor
        /// changed. Backing fields are copied directly. concrete_density, BlockOrigin, VendorKey,
        /// LabelOptions and RevisionDate keep original's values. A null for either argument throws.
        /// </summary>
        public void Update(BlockRec original, BlockRec source)
        {
            // This routine updates certain block info.

            original.ID = source.ID;
            original.BlockKey = source.BlockKey;
            original.BlockName = source.BlockName;
            original.LongName = source.LongName;
            original.MetricName = source.MetricName;
            original.PictureName = source.PictureName;
            original.DrawingName = source.DrawingName;
            original.LayerName = source.LayerName;
            original.UnitOutline = source.UnitOutline;
            original.Custom1 = source.Custom1;

            original.depth_m = source.depth_m;
            original.height_m = source.height_m;
            original.width_m = source.width_m;
            original.topexpose = source.topexpose;

            original.density_m = source.density_m;
            original.concrete_cg = source.concrete_cg;
            original.concrete_vol = source.concrete_vol;

            original.granular_v = source.granular_v;
            original.granular_m = source.granular_m;

            original._granularCg = source._granularCg;


            // The centre of gravity is not copied but reset to half of source's stored depth. A
            // depth_m of 0.6 gives 0.3, whatever source.centerofgravity_m holds.
            original.centerofgravity_m = source.depth_m / 2.0;
            original.Slope = source.Slope;
            original.intercept_m = source.intercept_m;
            original.maxshearnormal_m = source.maxshearnormal_m;
            original.StoneSlope = source.StoneSlope;
            original.stoneintercept_m = source.stoneintercept_m;
            original.ConcreteSlope = source.ConcreteSlope;
            original.concreteintercept_m = source.concreteintercept_m;
            original.BlockFlags = source.BlockFlags;
            original.voidarea_m = source.voidarea_m;

            original.Blktype = source.Blktype;

            original.Vendor = source.Vendor;
            original.BlkTypeFollow = source.BlkTypeFollow;
            original.SortOrder = source.SortOrder;

            original.Batter = source.Batter;
            original.Batter1 = source.Batter1;
            original.Batter2 = source.Batter2;

            original.SoftwareSupplier = source.SoftwareSupplier;

            original.HollowUnit = source.HollowUnit;
            original.HasBaseBlock = source.HasBaseBlock;
            original.IsSRW = source.IsSRW;
            original.DesignedByUnitMass = source.DesignedByUnitMass;
            original.MultiDepth = source.MultiDepth;
            original.BlockModel = source.BlockModel;
            original._modulus = source._modulus;
            original.Description = source.Description;

            original.Color = source.Color;
            original.StackCodeSystem = source.StackCodeSystem;
        }

        /// <summary>
        /// LabelOptions is created before LoadObjectData runs because the loader appends labels to
        /// it. A null items leaves the record at its defaults with an empty label list.
        /// </summary>
        public BlockRec( cSaveItems items)
        {
            if (LabelOptions == null) LabelOptions = new List<LabelOption>();


            LoadObjectData(items);
        }
#endregion



#region ObjectManagement

        /// <summary>
        /// Reads each value by key straight into the backing fields, so stored figures bypass the
        /// property conversions and must be in the form SaveObjectData wrote. Several keys differ
        /// from member names: Name fills BlockName, Origin fills BlockOrigin, Version fills
        /// StackCodeSystem and BlockType fills BlockModel. A null items changes nothing.
        /// </summary>
        public virtual void LoadObjectData(cSaveItems items)
        {
            if (items != null)
            {
                ID = items.GetValue("BlockID", (int)0);
                // The key and name fields coalesce a null result to an empty string. The later
                // text fields, such as Blktype, SortOrder and Description, take GetValue's result
                // as is, and Color falls back to "black".
                BlockKey = items.GetValue("BlockKey", "") ?? "";
                    BlockName = items.GetValue("Name", "") ?? "";
                    LongName = items.GetValue("LongName", "") ?? "";
                    MetricName = items.GetValue("MetricName", "") ?? "";
                    PictureName = items.GetValue("PictureName", "") ?? "";
                    DrawingName = items.GetValue("DrawingName", "") ?? "";
                    LayerName = items.GetValue("LayerName", "") ?? "";
                    UnitOutline = items.GetValue("UnitOutline", "") ?? "";
                    Custom1 = items.GetValue("Custom1", "") ?? "";

                    depth_m = items.GetValue("Depth_M", (double)0);
                height_m = items.GetValue("Height_M", (double)0);
                width_m = items.GetValue("Width_M", (double)0);
                topexpose = items.GetValue("TopExpose", (double)0);
                density_m = items.GetValue("Density_M", (double)0);
                Batter = items.GetValue("Batter", (double)0);
                Batter1 = items.GetValue("Batter1", (double)0);
                Batter2 = items.GetValue("Batter2", (double)0);
                concrete_vol = items.GetValue("ConcreteVol", (double)0);
                concrete_cg = items.GetValue("ConcreteCG", new PointF(0, 0));
                concrete_density = items.GetValue("ConcreteDensity", (double)0);
                Batter1 = items.GetValue("Batter1", (double)0);
                Batter2 = items.GetValue("Batter2", (double)0);
                granular_v = items.GetValue("Granular_V", (double)0);
                granular_m = items.GetValue("Granular_M", (double)0);
                _granularCg = items.GetValue("GranularCG", new PointF(0, 0));
                centerofgravity_m = items.GetValue("CenterofGravity_M", (double)0);
                Slope = items.GetValue("Slope", (double)0);
                intercept_m = items.GetValue("Intercept_M", (double)0);
                maxshearnormal_m = items.GetValue("maxshearnormal_m", 0d);
                StoneSlope = items.GetValue("StoneSlope", (double)0);
                stoneintercept_m = items.GetValue("StoneIntercept_M", (double)0);
                ConcreteSlope = items.GetValue("ConcreteSlope", (double)0);
                concreteintercept_m = items.GetValue("ConcreteIntercept_M", (double)0);
                BlockFlags = items.GetValue("BlockFlags", (bool)false);
                voidarea_m = items.GetValue("VoidArea_M", (double)0);
                BlockOrigin = items.GetValue("Origin", new PointF(0, 0));
                Blktype = items.GetValue("Blktype", "");
                BlkTypeFollow = items.GetValue("BlkTypeFollow", "");
                SortOrder = items.GetValue("SortOrder", "");
                // A new Vendor is built from the nested "Vendor" group on every load, replacing
                // any existing reference.
                Vendor = new Vendor(items.GetObjectItems("Vendor"));
                VendorKey = items.GetValue("VendorKey", "");

                StackCodeSystem = items.GetValue("Version", (bool)false);
                SoftwareSupplier = items.GetValue("SoftwareSupplier", "");
                HollowUnit= items.GetValue("HollowUnit", (bool)false);
                HasBaseBlock = items.GetValue("hasBaseBlock", (bool)false);
                IsSRW = items.GetValue("IsSRW", (bool)false);
                DesignedByUnitMass = items.GetValue("DesignedByUnitMass", (bool)false);
                MultiDepth = items.GetValue("MultiDepth", false);
                BlockModel = items.GetValue("BlockType", "");
                _modulus = items.GetValue("modulus", (double)0);
                Description = items.GetValue("Description", "");
                Color = items.GetValue("Color", "black");

                // Labels are stored as a count followed by nested groups named label_0 up to
                // label_{count-1}; a labelCount of 2 reads label_0 and label_1. They are appended
                // without clearing, so loading twice into one record doubles the list.
                short labelCount = items.GetValue("labelCount", (short)0);

                for (int i = 0; i < labelCount; i++)
                {
                    string labelName = "label_" + i.ToString();
                    LabelOption label = new LabelOption(items.GetObjectItems(labelName));
                    LabelOptions.Add(label);
                }

                // A missing revision date becomes the current date at the moment of loading.
                RevisionDate = items.GetValue("RevisionDate", DateTime.Today);

            }
        }

        /// <summary>
        /// Writes the backing fields under the same keys LoadObjectData reads, so values round-trip
        /// without conversion. A null items does nothing. BlockKey and Name are skipped when null,
        /// while the other name fields are written as empty strings in that case.
        /// </summary>
        public virtual void SaveObjectData(cSaveItems items)
        {
            if (items == null) return;
            items.AddValue("BlockID", ID);
            if (BlockKey != null) items.AddValue("BlockKey", BlockKey);
                if (BlockName != null) items.AddValue("Name", BlockName);
                if (LongName != null) items.AddValue("LongName", LongName); else items.AddValue("LongName", "");
                if (MetricName != null) items.AddValue("MetricName", MetricName); else items.AddValue("MetricName", "");
                if (PictureName != null) items.AddValue("PictureName", PictureName); else items.AddValue("PictureName", "");
                if (DrawingName != null) items.AddValue("DrawingName", DrawingName);  else items.AddValue("DrawingName", "");
                if (LayerName != null) items.AddValue("LayerName", LayerName);  else items.AddValue("LayerName", "");
                if (UnitOutline != null) items.AddValue("UnitOutline", UnitOutline); else items.AddValue("UnitOutline", "");
                if (Custom1 != null) items.AddValue("Custom1", Custom1); else items.AddValue("Custom1", "");

                items.AddValue("Depth_M", depth_m);
            items.AddValue("Height_M", height_m);
            items.AddValue("Width_M", width_m);
            items.AddValue("TopExpose", topexpose);
            items.AddValue("Density_M", density_m);
            items.AddValue("ConcreteVol", concrete_vol);
            items.AddValue("ConcreteCG", concrete_cg);
            items.AddValue("ConcreteDensity", concrete_density);
            items.AddValue("Batter", Batter);
            items.AddValue("Batter1", Batter1);
            items.AddValue("Batter2", Batter2);
            items.AddValue("Granular_V", granular_v);
            items.AddValue("Granular_M", granular_m);
            items.AddValue("GranularCG", _granularCg);
            items.AddValue("CenterofGravity_M", centerofgravity_m);
            items.AddValue("Slope", Slope);
            items.AddValue("Intercept_M", intercept_m);
            items.AddValue("maxshearnormal_m", maxshearnormal_m);
            items.AddValue("StoneSlope", StoneSlope);
            items.AddValue("StoneIntercept_M", stoneintercept_m);
            items.AddValue("ConcreteSlope", ConcreteSlope);
            items.AddValue("ConcreteIntercept_M", concreteintercept_m);
            items.AddValue("BlockFlags", BlockFlags);
            items.AddValue("VoidArea_M", voidarea_m);
            items.AddValue("Origin", BlockOrigin);
            items.AddValue("Blktype", Blktype);
            items.AddValue("BlkTypeFollow", BlkTypeFollow);
            items.AddValue("SortOrder", SortOrder);
            // Vendor is saved as a nested group under "Vendor" and must be non-null here, because
            // its SaveObjectData is called directly.
            Vendor.SaveObjectData(items.AddObject("Vendor"));
            items.AddValue("VendorKey", VendorKey);
            items.AddValue("Version", StackCodeSystem);
            items.AddValue("SoftwareSupplier", SoftwareSupplier);
            items.AddValue("HollowUnit", HollowUnit);
            items.AddValue("hasBaseBlock", HasBaseBlock);
            items.AddValue("IsSRW", IsSRW);
            items.AddValue("DesignedByUnitMass", DesignedByUnitMass);
            items.AddValue("MultiDepth", MultiDepth);
            items.AddValue("BlockType", BlockModel);
            items.AddValue("modulus", _modulus);
            items.AddValue("Description", Description);
            items.AddValue("Color", Color);

                // The count is written as a short before the groups so the loader knows how many
                // to read. The running index i produces the same label_0, label_1 sequence the
                // loader builds from its loop counter.
                if (LabelOptions == null) items.AddValue("labelCount", (short)0);
                else items.AddValue("labelCount", (short)(LabelOptions.Count));
                int i = 0;
                foreach (LabelOption ll in LabelOptions)
                {
                    string labelName = "";
                    labelName = "label_" + i.ToString();
                    ll.SaveObjectData(items.AddObject(labelName));
                    i++;
                }

            items.AddValue("RevisionDate", RevisionDate);
        }


        #endregion

        #region Functions
        /// <summary>
        /// Adds the offset to the local point and flips Y about the base point: X becomes BasePt.X
        /// + x + OffSet.X and Y becomes BasePt.Y - (y + OffSet.Y). With both private points at the
        /// origin, (2, 3) maps to (2, -3).
        /// </summary>
        public PointF Get_point(float x, float y)
        {
            PointF pt = new PointF();
            pt.X = (float)(BasePt.X + (x + OffSet.X));  //  Inches
            pt.Y = (float)(BasePt.Y - (y + OffSet.Y));  //  Inches
            return pt;
        }

        #endregion
    }


}
