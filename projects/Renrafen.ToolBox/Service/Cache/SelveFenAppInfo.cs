/*
 * Holds static settings for one platform's app: constant authorize and relay URLs, plus settable
 * tokens and credentials for a test set and a production set. InTest is only a flag, and nothing
 * here chooses between the two sets, so callers decide which properties to read.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class SelveFenAppInfo
    {
        #region App信息
        internal const string SelveFen_REST_URL = "https://api.selvefen.com/oauth2/authorize?";
        internal const string SelveFen_REST_URL_TEST = "https://api.selvefen.com/oauth2/authorize?";
        internal const string SelveFen_SERVER_URL = "http://relay.vendor.example/Handlers/DefaultSelveFenClientHandler.ashx";

        internal static string ArticleCode = "";

        internal static bool InTest { get; set; }
        internal static string TEST_Token { get; set; }
        internal static string TEST_RefreshToken { get; set; }
        internal static string VDAppKey_TEST { get; set; }
        internal static string VDAppSecret_TEST { get; set; }

        internal static string VDAppKey { get; set; }
        internal static string VDAppSecret { get; set; }

        internal static string VDRedirectUrl { get; set; } 
        #endregion
    }
}
