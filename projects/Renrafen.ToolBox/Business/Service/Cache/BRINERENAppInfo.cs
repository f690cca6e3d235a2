/*
 * Holds the request URL and the runtime-settable app key and secret for the BRINEREN module;
 * nothing here reads or checks them.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 好食期模块，主要是对好食期的配置信息
    /// </summary>
    static class BRINERENAppInfo
    {
        internal static string BRINERENAppKey { get; set; }
        internal static string BRINERENAppSecret { get; set; }
        internal static string RequestUrl = "http://m.api.haoshiqi.net";
    }
}
