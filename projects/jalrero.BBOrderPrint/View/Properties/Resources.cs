// Resources of the tool's views: the flag images (备注_0..备注_5), the delivery button and the chat icons that the order list shows;
// no part holds the images or their resource file, so each is a blank placeholder (as the Kuaishou tool's copy).
using System.Drawing;

namespace jalrero.BBOrderPrint.View.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap 备注_0 { get { return Blank(); } }
        internal static Bitmap 备注_1 { get { return Blank(); } }
        internal static Bitmap 备注_2 { get { return Blank(); } }
        internal static Bitmap 备注_3 { get { return Blank(); } }
        internal static Bitmap 备注_4 { get { return Blank(); } }
        internal static Bitmap 备注_5 { get { return Blank(); } }
        internal static Bitmap delivery { get { return Blank(); } }
        internal static Bitmap qq { get { return Blank(); } }
        internal static Bitmap ww { get { return Blank(); } }
    }
}
