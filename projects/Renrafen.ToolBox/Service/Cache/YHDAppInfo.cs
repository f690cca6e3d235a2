/*
 * Holds the router URL as a mutable static field, and the app key and secret as settable
 * properties that start null.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class YHDAppInfo
    {
        #region App信息 
        internal static string YHDUrl = "http://openapi.yhd.com/app/api/rest/router";

        internal static string YHDAppKey { get; set; }
        internal static string YHDAppSecret { get; set; }
        #endregion
    }
}
