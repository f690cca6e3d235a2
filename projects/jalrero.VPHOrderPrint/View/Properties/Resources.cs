// Resources of the tool's views: the flag images (备注_0..备注_5) that BatchEditSellerNoteView shows and the main view's menu images; no part holds the images or their
// resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.VPHOrderPrint.View.Properties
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
        internal static Bitmap 萌推活动 { get { return Blank(); } }
        internal static Bitmap 套打 { get { return Blank(); } }
        internal static Bitmap 打印发货单 { get { return Blank(); } }
        internal static Bitmap 打印提货单 { get { return Blank(); } }
        internal static Bitmap 预发货检测 { get { return Blank(); } }
        internal static Bitmap 快递分拣策略 { get { return Blank(); } }
        internal static Bitmap 物流检测 { get { return Blank(); } }
        internal static Bitmap downlow { get { return Blank(); } }
        internal static Bitmap print { get { return Blank(); } }
        internal static Bitmap send { get { return Blank(); } }
        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap setting { get { return Blank(); } }
        internal static Bitmap edit { get { return Blank(); } }
        internal static Bitmap togther { get { return Blank(); } }
        internal static Bitmap delivery { get { return Blank(); } }
    }
}
