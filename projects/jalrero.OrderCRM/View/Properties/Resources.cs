// Resources of the SMS marketing tool's views: the menu and header images that OrderListView shows; no part holds the
// images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.OrderCRM.View.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap da1_03 { get { return Blank(); } }
        internal static Bitmap da1_06 { get { return Blank(); } }
        internal static Bitmap da1_08 { get { return Blank(); } }
        internal static Bitmap da1_10 { get { return Blank(); } }
        internal static Bitmap da1_12 { get { return Blank(); } }
        internal static Bitmap user__2_ { get { return Blank(); } }
        internal static Bitmap 会员管理_14 { get { return Blank(); } }
        internal static Bitmap 免费领取 { get { return Blank(); } }
        internal static Bitmap 发送记录_16 { get { return Blank(); } }
        internal static Bitmap 已领取1 { get { return Blank(); } }
        internal static Bitmap 指定号码_11 { get { return Blank(); } }
        internal static Bitmap 短信__3_ { get { return Blank(); } }
        internal static Bitmap 短信使用说明 { get { return Blank(); } }
        internal static Bitmap 短信群发_06 { get { return Blank(); } }
        internal static Bitmap 订单通知_08 { get { return Blank(); } }
        internal static Bitmap 首页11 { get { return Blank(); } }
        internal static Bitmap 首页_03 { get { return Blank(); } }
    }
}
