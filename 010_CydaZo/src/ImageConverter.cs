/*
 * Converts between System.Drawing images and byte arrays. imageToByteArray saves the image as BMP
 * into a memory stream and returns its bytes, or null if saving throws; byteArrayToImage decodes
 * the bytes back into an Image.
 */
using System.IO;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Imaging;

namespace CydaZo
{
    public class ImageConverter
    {
        public ImageConverter()
        {

        }

        public byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                return ms.ToArray();
            }
            catch { return null; }
        }

        public Image byteArrayToImage(byte[] byteArrayIn)
        {
            MemoryStream ms = new MemoryStream(byteArrayIn);
            Image returnImage = Image.FromStream(ms);
            return returnImage;
        }
    }
}
