/*
 * Holds a base request URL, an empty article code and the runtime-settable app key and secret for
 * the MD module.
 */
namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 小红书美店模块，对应的平台相关应用信息
    /// </summary>
    static class MDAppInfo
    {
        internal const string RequestUrl = "https://open.mengdian.com/api/mname/WE_MALL/cname/";
        internal const string ArticleCode = "";


        internal static string MDAppKey { get; set; }
        internal static string MDAppSecret { get; set; }

    }
}
