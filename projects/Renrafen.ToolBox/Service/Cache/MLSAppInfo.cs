/*
 * Holds a fixed REST endpoint and an empty article code, plus an app key and secret that stay null
 * until assigned elsewhere.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class MLSAppInfo
    { 

        #region App信息
        internal const string MLS_REST_URL = "https://openapi.meilishuo.com/invoke";
        internal const string ArticleCode = ""; 
        internal static string MLSAppKey { get; set; }
        internal static string MLSAppSecret { get; set; }
        #endregion
    }
}
