/*
 * Holds the request URL and the runtime-settable app key and secret for the JP module.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    static class JPAppInfo
    {
        internal static string JPAppKey { get; set; }
        internal static string JPAppSecret { get; set; }
        internal static string RequestUrl = "http://open.juanpi.com/erpapi/index";
    }
}
