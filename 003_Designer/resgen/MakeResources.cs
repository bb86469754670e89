// Writes the visual control designer's form resources (VisualControlDesigner.resources): its two
// image lists and its icon, as blank placeholders (the artwork is not part of this build).
// Mono cannot serialize an ImageListStreamer, so its data (the comctl32 image list stream: "MSFt",
// then run-length coded header, image bitmap and mask bitmap) is written here directly.
//   mcs MakeResources.cs -r:System.Windows.Forms -r:System.Drawing && mono MakeResources.exe OUT.resources
using System;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

[Serializable]
sealed class ImageStreamData : ISerializable
{
    readonly byte[] data;
    public ImageStreamData(byte[] data) { this.data = data; }
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.SetType(typeof(ImageListStreamer));
        info.AddValue("Data", data);
    }
}

static class MakeResources
{
    const int Size = 16, Columns = 4;

    // A bottom-up BMP as the image list stream holds it: bfSize counts the headers only.
    static void WriteBitmap(BinaryWriter w, int width, int height, short bitCount, byte[] palette, byte fill)
    {
        int stride = (width * bitCount + 31) / 32 * 4, offBits = 14 + 40 + palette.Length;
        w.Write((byte)'B'); w.Write((byte)'M'); w.Write(offBits); w.Write(0); w.Write(offBits);
        w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write(bitCount);
        w.Write(0); w.Write(stride * height); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
        w.Write(palette);
        for (int i = 0; i < stride * height; i++) w.Write(fill);
    }

    static byte[] ImageStream(int count)
    {
        var raw = new MemoryStream();
        var w = new BinaryWriter(raw);
        int rows = (count + Columns - 1) / Columns;
        w.Write((ushort)0x4C49); w.Write((ushort)0x101);
        w.Write((ushort)count); w.Write((ushort)count); w.Write((ushort)Columns);
        w.Write((ushort)Size); w.Write((ushort)Size);
        w.Write(uint.MaxValue);            // no background colour
        w.Write((ushort)0x21);             // 32-bit colour with mask
        for (int i = 0; i < 4; i++) w.Write((short)-1);
        WriteBitmap(w, Columns * Size, rows * Size, 32, new byte[0], 0);
        WriteBitmap(w, Columns * Size, rows * Size, 1, new byte[] { 0, 0, 0, 0, 255, 255, 255, 0 }, 255);
        w.Flush();

        var coded = new MemoryStream();
        coded.Write(new[] { (byte)'M', (byte)'S', (byte)'F', (byte)'t' }, 0, 4);
        byte[] bytes = raw.ToArray();
        for (int i = 0; i < bytes.Length;)
        {
            int run = 1;
            while (i + run < bytes.Length && run < 255 && bytes[i + run] == bytes[i]) run++;
            coded.WriteByte((byte)run); coded.WriteByte(bytes[i]);
            i += run;
        }
        var serialized = new MemoryStream();
        new BinaryFormatter().Serialize(serialized, new ImageStreamData(coded.ToArray()));
        return serialized.ToArray();
    }

    // A blank 16 x 16, 32-bit icon.
    static Icon BlankIcon()
    {
        var ico = new MemoryStream();
        var w = new BinaryWriter(ico);
        w.Write((short)0); w.Write((short)1); w.Write((short)1);
        w.Write((byte)Size); w.Write((byte)Size); w.Write((byte)0); w.Write((byte)0);
        w.Write((short)1); w.Write((short)32); w.Write(40 + Size * Size * 4 + Size * 4); w.Write(22);
        w.Write(40); w.Write(Size); w.Write(2 * Size); w.Write((short)1); w.Write((short)32);
        w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
        for (int i = 0; i < Size * Size * 4; i++) w.Write((byte)0);
        for (int i = 0; i < Size * 4; i++) w.Write((byte)255);
        w.Flush();
        ico.Position = 0;
        return new Icon(ico);
    }

    static void Main(string[] args)
    {
        string streamer = typeof(ImageListStreamer).AssemblyQualifiedName;
        using (var writer = new ResourceWriter(args[0]))
        {
            writer.AddResourceData("treeImageList.ImageStream", streamer, ImageStream(14));
            writer.AddResourceData("buttonsImageList.ImageStream", streamer, ImageStream(4));
            writer.AddResource("$this.Icon", BlankIcon());
        }
    }
}
