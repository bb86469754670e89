using System.Collections.Generic;
using System.Drawing;

namespace devDept.CustomControls.Properties
{
    /// <summary>
    /// The images of the tree views. The original picture files are not in the sources, so each image is a
    /// blank 16x16 placeholder made here, one per name.
    /// </summary>
    internal static class Resources
    {
        private static readonly Dictionary<string, Bitmap> _images = new Dictionary<string, Bitmap>();

        private static Bitmap Image(string name)
        {
            if (!_images.TryGetValue(name, out var image))
                _images[name] = image = new Bitmap(16, 16);
            return image;
        }

        internal static Bitmap AlertIcon => Image("AlertIcon");
        internal static Bitmap Part => Image("Part");
        internal static Bitmap apple => Image("apple");
        internal static Bitmap clearing => Image("clearing");
        internal static Bitmap constraint => Image("constraint");
        internal static Bitmap contour => Image("contour");
        internal static Bitmap coordSys => Image("coordSys");
        internal static Bitmap dim => Image("dim");
        internal static Bitmap direction => Image("direction");
        internal static Bitmap edge_size => Image("edge_size");
        internal static Bitmap face => Image("face");
        internal static Bitmap feature => Image("feature");
        internal static Bitmap folder => Image("folder");
        internal static Bitmap force => Image("force");
        internal static Bitmap histogram => Image("histogram");
        internal static Bitmap items => Image("items");
        internal static Bitmap mesh => Image("mesh");
        internal static Bitmap parallel => Image("parallel");
        internal static Bitmap plane => Image("plane");
        internal static Bitmap pocket => Image("pocket");
        internal static Bitmap prescribed => Image("prescribed");
        internal static Bitmap pressure => Image("pressure");
        internal static Bitmap sketch => Image("sketch");
        internal static Bitmap stepdown => Image("stepdown");
        internal static Bitmap stock => Image("stock");
        internal static Bitmap time => Image("time");
        internal static Bitmap tol => Image("tol");
        internal static Bitmap tool => Image("tool");
    }
}
