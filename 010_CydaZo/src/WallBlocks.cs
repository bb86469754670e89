using System.Drawing;
using System.Windows.Forms;

namespace CydaZo
{
    /// <summary>
    /// Class for wall blocks
    /// </summary>
    /// <seealso cref="CydaZo.BlockRec" />
    public class WallBlocks : BlockRec
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="WallBlocks"/> is added.
        /// </summary>
        /// <value>
        ///   <c>true</c> if added; otherwise, <c>false</c>.
        /// </value>
        public bool Added { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WallBlocks"/> class.
        /// </summary>
        public WallBlocks()
        {
            Added = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WallBlocks"/> class.
        /// </summary>
        /// <param name="wallBlocks">The wall blocks.</param>
        public WallBlocks(WallBlocks wallBlocks)  : base(wallBlocks)
        {

            Concrete_Vol = wallBlocks.Concrete_Vol;
            Concrete_CG = wallBlocks.Concrete_CG;
            CenterOfGravity_M = wallBlocks.CenterOfGravity_M;
            // A centre of gravity below 0.1 counts as unset, so it falls back to half the block
            // depth. For example, a depth of 0.6 gives 0.3. This must follow the copy above so the
            // fallback overrides it.
            if (wallBlocks.CenterOfGravity_M < .1) CenterOfGravity_M = wallBlocks.Depth_M / 2.0;
            // The origin is reset rather than copied, so the new block starts at 0,0 whatever the
            // source position was.
            BlockOrigin = new PointF(0, 0);
        }
        public WallBlocks(BlockRec blocks) : base(blocks)
        {

            Concrete_Vol = blocks.Concrete_Vol;
            Concrete_CG = blocks.Concrete_CG;
            Granular_CG = blocks.Granular_CG;
            // As with the copy constructor, the origin starts at 0,0 instead of taking the source
            // block's position.
            BlockOrigin = new PointF(0, 0);
            Vendor = blocks.Vendor;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="WallBlocks"/> class.
        /// </summary>
        ~WallBlocks()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="WallBlocks"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public WallBlocks(cSaveItems items)
        {
            // All state for this constructor comes from the saved items.
            LoadObjectData(items);
        }

        /// <summary>
        /// Loads the object data.
        /// </summary>
        /// <param name="items">The items.</param>
        public override void LoadObjectData(cSaveItems items)
        {
            base.LoadObjectData(items);
            if (items != null)
            {
            }
        }

        /// <summary>
        /// Saves the object data.
        /// </summary>
        /// <param name="items">The items.</param>
        public override void SaveObjectData(cSaveItems items)
        {
            base.SaveObjectData(items);
            if (items != null)
            {
          }
        }

        /// <summary>
        /// Sets the block.
        /// </summary>
        /// <param name="vbid">The VBID.</param>
        public void SetBlock(WallBlocks vbid)
        {
            // Only identity, size, density and type are taken here. Concrete, fill, centre of
            // gravity, origin and Added keep their current values.
            ID = vbid.ID;
            BlockName = vbid.BlockName;
            Height_M = vbid.Height_M;

            Width_M = vbid.Width_M;
            Density_M = vbid.Density_M;
            Depth_M = vbid.Depth_M;

            Blktype = vbid.Blktype;
        }
    }
}
