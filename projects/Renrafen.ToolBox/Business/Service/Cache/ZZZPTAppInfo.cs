/*
 * Holds a public app key and the user-info endpoint URL.
 */
namespace Renrafen.ToolBox.Business.Service.Cache
{
    public class ZZZPTAppInfo
    {
        public static string AppKey = @"<ZZZPT_APP_KEY>";
        public static string Url = @"http://open.example/api/Data/userInfosGet";
    }
}
