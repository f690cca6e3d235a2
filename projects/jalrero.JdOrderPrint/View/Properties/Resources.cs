// Resources of the tool's views: the flag images (备注_0..备注_5), the activity picture and the toolbar icons that OrderListView shows;
// no part holds the images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.JdOrderPrint.View.Properties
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
        internal static Bitmap JD活动 { get { return Blank(); } }
        internal static Bitmap JD { get { return Blank(); } }
        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap delivery { get { return Blank(); } }
        internal static Bitmap downlow { get { return Blank(); } }
        internal static Bitmap edit { get { return Blank(); } }
        internal static Bitmap print { get { return Blank(); } }
        internal static Bitmap send { get { return Blank(); } }
        internal static Bitmap setting { get { return Blank(); } }
        internal static Bitmap togther { get { return Blank(); } }
        internal static Bitmap 批量发货 { get { return Blank(); } }
        internal static Bitmap 扫码发货 { get { return Blank(); } }
    }
}
