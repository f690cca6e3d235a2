/*
 * Keeps the fixed REST gateway and an article code as constants. The app key and secret are static
 * properties that stay null until some caller sets them.
 */
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 当当应用的相关信息
    /// </summary>
    static class DDAppInfo
    {
        /// <summary>
        /// The address already ends with "?", so a query string goes directly after it without
        /// another separator.
        /// </summary>
        internal const string DD_REST_URL = "http://api.open.dangdang.com/openapi/rest?";
        internal const string ArticleCode = "";

        /// <summary>
        /// app_key
        /// </summary>
        internal static string DDAppKey
        {
            get;
            set;
        }

        ///<summary>
        ///app_secret
        ///</summary>
        internal static string DDAppSecret
        {
            get;
            set;
        }
    }
}
