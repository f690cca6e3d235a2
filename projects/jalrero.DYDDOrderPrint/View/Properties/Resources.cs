// Resources of the tool's views: the images the order list shows (the flag images 备注_0..备注_5, the toolbar's delivery/批量发货/扫码发货 icons,
// the promotion picture 抖音); no part holds the images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.DYDDOrderPrint.View.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap 热门 { get { return Blank(); } }
        internal static Bitmap 备注_0 { get { return Blank(); } }
        internal static Bitmap 备注_1 { get { return Blank(); } }
        internal static Bitmap 备注_2 { get { return Blank(); } }
        internal static Bitmap 备注_3 { get { return Blank(); } }
        internal static Bitmap 备注_4 { get { return Blank(); } }
        internal static Bitmap 备注_5 { get { return Blank(); } }
        internal static Bitmap delivery { get { return Blank(); } }
        internal static Bitmap 批量发货 { get { return Blank(); } }
        internal static Bitmap 扫码发货 { get { return Blank(); } }
        internal static Bitmap 抖音 { get { return Blank(); } }
    }
}
