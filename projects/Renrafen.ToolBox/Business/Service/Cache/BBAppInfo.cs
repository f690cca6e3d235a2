/*
 * Keeps the app key and secret for this platform's open API, and the gateway address that requests
 * go to, as static members shared by the whole process. The key and secret can be written and stay
 * null until some caller assigns them.
 */
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 贝贝网应用的相关信息
    /// </summary>
    static class BBAppInfo
    {
        /// <summary>
        /// app_key
        /// </summary>
        internal static string BBAppKey
        {
            get;
            set;
        }
        /// <summary>
        /// app_secret
        /// </summary>
        internal static string BBAppSecret
        {
            get;
            set;
        }

        /// <summary>
        /// 请求地址
        /// </summary>
        internal static string RequestUrl = "http://api.open.beibei.com/outer_api/out_gateway/route.html";
    }
}
