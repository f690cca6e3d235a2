// Resources of the tool's views: the order list's toolbar icons; no part holds the images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.DDOrderPrint.View.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap downlow { get { return Blank(); } }
        internal static Bitmap edit { get { return Blank(); } }
        internal static Bitmap print { get { return Blank(); } }
        internal static Bitmap delivery { get { return Blank(); } }
        internal static Bitmap togther { get { return Blank(); } }
        internal static Bitmap send { get { return Blank(); } }
        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap setting { get { return Blank(); } }
    }
}
