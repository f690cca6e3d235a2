// Resources of the tool's views (toolbar and menu icons, the flag images 备注_0..备注_5, the chat icons): no part holds the images or their
// resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.AliC2MOrderPrint.View.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap delivery { get { return Blank(); } }
        internal static Bitmap downlow { get { return Blank(); } }
        internal static Bitmap edit { get { return Blank(); } }
        internal static Bitmap eovalute { get { return Blank(); } }
        internal static Bitmap print { get { return Blank(); } }
        internal static Bitmap qq { get { return Blank(); } }
        internal static Bitmap send { get { return Blank(); } }
        internal static Bitmap setting { get { return Blank(); } }
        internal static Bitmap togther { get { return Blank(); } }
        internal static Bitmap ww { get { return Blank(); } }
        internal static Bitmap 备注_0 { get { return Blank(); } }
        internal static Bitmap 备注_1 { get { return Blank(); } }
        internal static Bitmap 备注_2 { get { return Blank(); } }
        internal static Bitmap 备注_3 { get { return Blank(); } }
        internal static Bitmap 备注_4 { get { return Blank(); } }
        internal static Bitmap 备注_5 { get { return Blank(); } }
        internal static Bitmap 扫码发货 { get { return Blank(); } }
        internal static Bitmap 批量发货 { get { return Blank(); } }
        internal static Bitmap 阿里巴巴活动1 { get { return Blank(); } }
    }
}
