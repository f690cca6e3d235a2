// Resources of the order query tool's views: the toolbar icons and flag images (备注_0..备注_5) that OrderListView shows; no part holds the
// images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.WeldeNo.View.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap delivery { get { return Blank(); } }
        internal static Bitmap edit { get { return Blank(); } }
        internal static Bitmap export { get { return Blank(); } }
        internal static Bitmap print { get { return Blank(); } }
        internal static Bitmap qq { get { return Blank(); } }
        internal static Bitmap setting { get { return Blank(); } }
        internal static Bitmap togther { get { return Blank(); } }
        internal static Bitmap ww { get { return Blank(); } }
        internal static Bitmap hot { get { return Blank(); } }
        internal static Bitmap 备注_0 { get { return Blank(); } }
        internal static Bitmap 备注_1 { get { return Blank(); } }
        internal static Bitmap 备注_2 { get { return Blank(); } }
        internal static Bitmap 备注_3 { get { return Blank(); } }
        internal static Bitmap 备注_4 { get { return Blank(); } }
        internal static Bitmap 备注_5 { get { return Blank(); } }
    }
}
