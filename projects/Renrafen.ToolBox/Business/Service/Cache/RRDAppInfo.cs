/*
 * Holds fixed app key and secret constants and two REST router URLs, one under RequestUrl and one
 * under textRequestUrl.
 */
namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 融融多 app信息
    /// </summary>
    public class RRDAppInfo
    {
        internal const string appkey = "<RRD_APP_KEY>";
        internal const string appSecret = "<RRD_APP_SECRET>";

        internal static string RequestUrl = "http://apis.wxrrd.com/router/rest";
        internal static string textRequestUrl = "http://apis.twxrrd.com/router/rest";

    }
}
