/*
 * Holds static settings for one platform's app: constant production, test and relay endpoints,
 * article codes, and two credential groups. SnAppKey, SnAppSecret and their test counterparts are
 * null until assigned, while NewSnAppKey and NewSnAppSecret start with built-in values. InTest
 * only records a flag and switches nothing here.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class SuningAppInfo
    {
        #region App信息
        internal const string Suning_REST_URL = "http://open.suning.com/api/http/sopRequest";
        internal const string Suning_Top_REST_URL_Test = "http://relay.vendor.example/Handlers/DefaultSuningClientHandler.ashx";
        internal const string Suning_REST_URL_TEST = "http://openpre.cnsuning.com/api/http/sopRequest";//苏宁电子测试环境url
        internal static string ArticleCode = "yzg00101";
        internal static string NewArticleCode = "4045";
        internal static bool InTest { get; set; }
        internal static string TEST_Token { get; set; }
        internal static string TEST_RefreshToken { get; set; }
        internal static string SnAppKey_TEST { get; set; }
        internal static string SnAppSecret_TEST { get; set; }

        internal static string SnAppKey { get; set; }
        internal static string SnAppSecret { get; set; }

        internal static string NewSnAppKey = "YOUR_SUNING_APP_KEY";
        internal static string NewSnAppSecret = "YOUR_SUNING_APP_SECRET";
        #endregion
    }
}
