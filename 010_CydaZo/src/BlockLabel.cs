/*
 * Holds one block label's ID, vendor, type, label text and description, and moves them to and from
 * a cSaveItems store under fixed keys. The cSaveItems constructor only delegates to
 * LoadObjectData. SaveObjectData writes the ID and the four text fields under the same keys that
 * LoadObjectData reads, so a save followed by a load restores them.
 */
namespace CydaZo
{
    public class BlockLabel
    {
        #region Public Properties

        public int BlockLabelID { get; set; }
        public int MyProperty { get; set; }
        public string BlockVendor { get; set; }
        public string BlockType { get; set; }
        public string Block_Label { get; set; }
        public string Description { get; set; }
        #endregion


        #region Constructors
        public BlockLabel()
        {
            // default
        }

        public BlockLabel(string blockvendor, string blktype, string blocklabel, string description)
        {
            this.BlockVendor = blockvendor;
            this.BlockType = blktype;
            this.Block_Label = blocklabel;
            this.Description = description;
        }

        /// <summary>
        /// Calls the virtual LoadObjectData, so in a derived class its override runs here, before
        /// that class's own constructor body.
        /// </summary>
        public BlockLabel(cSaveItems items)
        {
            this.LoadObjectData(items);
        }
        #endregion

        # region Public Methods
        /// <summary>
        /// Load reads the keys "BlockVendor", "BlockType", "Block_Label" and "Description", the
        /// same keys that SaveObjectData writes, so a saved label reads its text fields back.
        /// </summary>
        public virtual void LoadObjectData(cSaveItems items)
        {
            // With a null store nothing is read, and the properties keep their current values;
            // after this constructor that means a zero ID and null strings.
            if (items != null)
            {
                this.BlockLabelID = (int)items.GetValue("BlockLabelID", 0);
                // If GetValue yields null, the ?? sets the field to an empty string, so loaded
                // text fields are not left null.
                this.BlockVendor = items.GetValue("BlockVendor", "") ?? "";
                this.BlockType = items.GetValue("BlockType", "") ?? "";
                this.Block_Label = items.GetValue("Block_Label", "") ?? "";
                this.Description = items.GetValue("Description", "") ?? "";
             }
        }

        /// <summary>
        /// A null store is ignored, and nothing is written.
        /// </summary>
        public virtual void SaveObjectData(cSaveItems items)
        {
            if (items != null)
            {
                items.AddValue("BlockLabelID", this.BlockLabelID);               
                items.AddValue("BlockVendor", this.BlockVendor);
                items.AddValue("BlockType", this.BlockType);
                items.AddValue("Block_Label", this.Block_Label);
                items.AddValue("Description", this.Description);               

            }
        }
        #endregion 






    }
}
