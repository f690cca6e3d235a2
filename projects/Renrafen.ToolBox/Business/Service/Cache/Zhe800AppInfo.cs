/*
 * Holds endpoint URLs for order listing, order detail and delivery, a relay handler URL, and a
 * runtime-set app key, secret and isTurn flag.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 折800路径信息
    /// </summary>
    static class Zhe800AppInfo
    {
        /// <summary>
        /// Ends in '?' so query parameters can follow directly; the detail and delivery URLs end in
        /// '/' so a path segment can be appended.
        /// </summary>
        internal const string REST_URL_OrderList = "https://openapi.zhe800.com/api/erp/v2/orders.json?";
        internal const string REST_URL_OrderDetail = "https://openapi.zhe800.com/api/erp/v2/orders/";
        internal const string REST_URL_OrderDeliver = "https://openapi.zhe800.com/api/erp/v2/orders/";
        internal const string RENRAFENTrans = @"http://relay.example/Handlers/DefaultZhe800ClientHandler.ashx";


        internal const string ArticleCode = "";


        internal static string AppKey { get; set; }
        internal static string AppSecret { get; set; }

        internal static bool isTurn { get; set; }
    }
}
