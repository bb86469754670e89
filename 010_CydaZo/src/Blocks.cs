/*
 * Holds a block's name, height and width and moves them to and from a cSaveItems store.
 * LoadObjectData and SaveObjectData use the same keys (WallName, Height, Width), so a save
 * followed by a load restores those three values. Values can also come from direct arguments or
 * from another Blocks.
 */
using System.Xml.Serialization;
using System.Windows.Forms;

namespace CydaZo
{
    public class Blocks
    {
        public string Vendor { get; set; }
        public string Name { get; set; }
        public double Ht { get; set; }
        public double Width { get; set; }

        public Blocks(string vname, double vht, double vwidth)
        {
            Name = vname;
            Ht = vht;
            Width = vwidth;
        }

        public Blocks(Blocks block)
        {
            Name = block.Name;
            Ht = block.Ht;
            Width = block.Width;
        }

        public Blocks(cSaveItems items)
        {
            LoadObjectData(items);
        }

        public virtual void LoadObjectData(cSaveItems items)
		{
			// A null store leaves every property at its default: null strings and zero sizes.
			if (items != null)
			{
				Name = items.GetValue("WallName", "");
				Ht = items.GetValue("Height", 0.0);
				Width = items.GetValue("Width", 0.0);
			}
		}

		public virtual void SaveObjectData(cSaveItems items)
		{
					items.AddValue("WallName", Name);
					items.AddValue("Height", Ht);
					items.AddValue("Width", Width);
		}
    }
}
