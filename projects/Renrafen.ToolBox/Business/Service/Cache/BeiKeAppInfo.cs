/*
 * Static app id, secret and production request address, shared by every caller of this API.
 */
namespace Renrafen.ToolBox.Business.Service.Cache
{
    public class BeiKeAppInfo
    {
        internal static string AppId = "YOUR_APP_ID";
        internal static string AppSecret = "YOUR_APP_SECRET";
        internal static string ReqURL = "http://open.ishellvip.com/api/swallow/open/api";  //正式地址

    }
}
