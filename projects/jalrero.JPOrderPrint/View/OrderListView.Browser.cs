// The rest of the order list view that its chat context (IMContext) calls: no part holds it, so only that member is written here.
using Renrafen.CommonUtil;

namespace jalrero.JPOrderPrint.View
{
    public partial class OrderListView
    {
        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        internal static void OpenUrlUseDefaultBrowser(string url)
        {
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
