/*
 * Holds the invoke endpoint constant, an empty article code, and the app key and secret, which are
 * set at runtime.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 蘑菇街模块，对应的平台相关应用信息
    /// </summary>
    static class PELBETECAppInfo
    {
        internal const string PELBETEC_REST_URL = "https://openapi.mogujie.com/invoke";
        internal const string ArticleCode = "";

        internal static string PELBETECAppKey { get; set; }
        internal static string PELBETECAppSecret { get; set; }


        
    }
}
