/*
 * Describes a block type: its name and key, version, vendor and vendor key, stack method and
 * revision date, plus a StackCode flag kept in step with the stack method. Both value constructors
 * derive StackCode from the stack method rather than taking it as an argument, and the shorter one
 * fills RevisionDate with a fixed default. LoadObjectData and SaveObjectData move the fields
 * through cSaveItems, mostly under underscore-prefixed keys, with the stack method stored as its
 * enum name. Copy overwrites every field from another instance.
 */
using System;



namespace CydaZo
{
    public class BlockType
    {
        #region Public Properties

        public string Blocktype { get; set; }
        public string BlockTypeKey { get; set; }

        public string Version { get; set; }
        public string Vendor { get; set; }
        public string BlockVendorKey { get; set; }
        public bool StackCode { get; set; }
        public TStackMethod StackMethod { get; set; }
        public string RevisionDate { get; set; }
       
        #endregion

        #region Constructors
        public BlockType()
        {
            // default
        }

        public BlockType(string blockType, string blockTypeKey, string version, string vendor, string blkVendorKey, TStackMethod stackmethod, string revisiondate)
        {
            this.Blocktype = blockType;
            this.BlockTypeKey = blockTypeKey;
            this.Version = version;
            this.Vendor = vendor;
            this.BlockVendorKey = blkVendorKey;
            this.StackMethod = stackmethod;
            // StackCode is true exactly when the method's numeric value is above zero; for
            // example, a method with value 2 gives true and one with value 0 gives false.
            this.StackCode = (int)stackmethod > 0;
            this.RevisionDate = revisiondate;
        }

        public BlockType(string blockType, string blockTypeKey, string version, string vendor, string blkVendorKey, TStackMethod stackmethod)
        {
            this.Blocktype = blockType;
            this.BlockTypeKey = blockTypeKey;
            this.Version = version;
            this.Vendor = vendor;
            this.BlockVendorKey = blkVendorKey;
            this.StackMethod = stackmethod;
            this.StackCode = (int)stackmethod > 0;
            //Some data seems to use an indeterminate version date, this allows those systems to continue to work with InadeqBlocks
            this.RevisionDate = "1/1/2000";
        }

        /// <summary>
        /// Every field is a string, bool or enum, so after the copy the two instances share no
        /// mutable state. A null source throws a NullReferenceException.
        /// </summary>
        public void Copy(BlockType source)
        {

            this.Blocktype = source.Blocktype;
            this.BlockTypeKey = source.BlockTypeKey;
            this.Version = source.Version;
            this.Vendor = source.Vendor;
            this.BlockVendorKey = source.BlockVendorKey;
            this.StackMethod = source.StackMethod;
            this.StackCode = source.StackCode;
            this.RevisionDate = source.RevisionDate;
        }


        /// <summary>
        /// When items is null, LoadObjectData does nothing, so every field stays at its default.
        /// </summary>
        public BlockType(cSaveItems items)
        {
            this.LoadObjectData(items);
        }
        #endregion

        # region Public Methods
        public void LoadObjectData(cSaveItems items)
        {
            if (items != null)
            {

                this.Blocktype = items.GetValue("_BlockType", "");
                this.BlockTypeKey = items.GetValue("_BlockTypeKey", "");
                this.Version = items.GetValue("_Version", "0.0.0.0");
                this.Vendor = items.GetValue("_vendor", "");
                this.BlockVendorKey = items.GetValue("_BlockVendorKey", "");
                // The stack method is read as its enum name, and "None" is used when the entry is
                // missing. Enum.Parse throws if the stored text names no TStackMethod member.
                string tstackMethodString = items.GetEnumValue("StackMethod", "None");
                this.StackMethod = (TStackMethod)Enum.Parse(typeof(TStackMethod), tstackMethodString);
                // Any method other than None forces StackCode to true. With None, the flag comes
                // from a StackCode key, which SaveObjectData does not write, so it reads false
                // when that key is absent.
                if (this.StackMethod == TStackMethod.None)
                    this.StackCode = items.GetValue("StackCode", false);
                else
                    this.StackCode = true;
                this.RevisionDate = items.GetValue("RevisionDate", "1/1/2000"); // Some data seems to use an indeterminate version date, this allows those systems to continue to work with InadeqBlocks
            }
        }

        public void SaveObjectData(cSaveItems items)
        {
            if (items != null)
            {
                items.AddValue("_BlockType", this.Blocktype);
                items.AddValue("_BlockTypeKey", this.BlockTypeKey);
                items.AddValue("_Version", this.Version);
                items.AddValue("_vendor", this.Vendor);
                items.AddValue("_BlockVendorKey", this.BlockVendorKey);
                // The method is stored as its name string rather than its number, which matches
                // the Enum.Parse in LoadObjectData.
                items.AddEnumValue("StackMethod", this.StackMethod.ToString());
                items.AddValue("RevisionDate", this.RevisionDate);
            }
        }
        #endregion 

    }
}
