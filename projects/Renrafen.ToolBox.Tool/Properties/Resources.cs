// Blank placeholders for this library's missing image resources (Properties/Resources.resx and its images were not in the first commit).
using System.Drawing;

namespace Renrafen.ToolBox.Tool.Properties
{
    /// <summary>
    /// 资源类：原图片资源缺失，每个图片都返回一张空白（透明）16x16 图片，图标返回空白图标
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 新建一张空白图片
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// 托盘图标（空白）
        /// </summary>
        internal static Icon TrayIcon
        {
            get { return Icon.FromHandle(Blank().GetHicon()); }
        }

        internal static Bitmap FCC_14 { get { return Blank(); } }
        internal static Bitmap PDD { get { return Blank(); } }
        internal static Bitmap beibei { get { return Blank(); } }
        internal static Bitmap brineren { get { return Blank(); } }
        internal static Bitmap chuchujie { get { return Blank(); } }
        internal static Bitmap csdd { get { return Blank(); } }
        internal static Bitmap dangdang { get { return Blank(); } }
        internal static Bitmap douyin { get { return Blank(); } }
        internal static Bitmap douyincjdf { get { return Blank(); } }
        internal static Bitmap elm { get { return Blank(); } }
        internal static Bitmap garrerix_14 { get { return Blank(); } }
        internal static Bitmap gys { get { return Blank(); } }
        internal static Bitmap ixvonex { get { return Blank(); } }
        internal static Bitmap jingdong { get { return Blank(); } }
        internal static Bitmap juanpi { get { return Blank(); } }
        internal static Bitmap ks { get { return Blank(); } }
        internal static Bitmap mengdian { get { return Blank(); } }
        internal static Bitmap mengtui { get { return Blank(); } }
        internal static Bitmap mt { get { return Blank(); } }
        internal static Bitmap paipai_14 { get { return Blank(); } }
        internal static Bitmap pelbetec { get { return Blank(); } }
        internal static Bitmap qqbuy { get { return Blank(); } }
        internal static Bitmap rrd { get { return Blank(); } }
        internal static Bitmap suning14 { get { return Blank(); } }
        internal static Bitmap taobao_14 { get { return Blank(); } }
        internal static Bitmap taogongchang { get { return Blank(); } }
        internal static Bitmap tmall { get { return Blank(); } }
        internal static Bitmap tongyong { get { return Blank(); } }
        internal static Bitmap vip { get { return Blank(); } }
        internal static Bitmap weidian { get { return Blank(); } }
        internal static Bitmap xiapi { get { return Blank(); } }
        internal static Bitmap yamaxun { get { return Blank(); } }
        internal static Bitmap yhd { get { return Blank(); } }
        internal static Bitmap zhe800_14 { get { return Blank(); } }
        internal static Bitmap 全部任务 { get { return Blank(); } }
        internal static Bitmap 加载图片失败 { get { return Blank(); } }
        internal static Bitmap 微盟 { get { return Blank(); } }
        internal static Bitmap 拼趣多 { get { return Blank(); } }
        internal static Bitmap 楚楚通 { get { return Blank(); } }
        internal static Bitmap 美丽说_14 { get { return Blank(); } }
        internal static Bitmap 贝壳优品 { get { return Blank(); } }
        internal static Bitmap 返利网 { get { return Blank(); } }
        internal static Bitmap 通 { get { return Blank(); } }
        internal static Bitmap 金瓜 { get { return Blank(); } }
    }
}
