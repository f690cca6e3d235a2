/*
 * Holds the OAuth authorize URL, which ends in '?' ready for query parameters, plus a
 * runtime-settable key and secret.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 唯品会模块，对应的平台配置信息
    /// </summary>
    static class VPHAppInfo
    {
        internal const string VPH_REST_URL = "https://auth.vip.com/oauth2/authorize?";


        internal const string ArticleCode = "";


        internal static string VPHAppKey { get; set; }
        internal static string VPHAppSecret { get; set; }



    }
}
