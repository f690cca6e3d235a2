using System.Configuration;

namespace ZALLEFEN.Api
{
    /// <summary>
    /// 应用的秘钥串与请求地址；请求地址取设置 ZALLEFEN.ServerUrl（appSettings）
    /// </summary>
    public class JGAppInfo
    {
        /// <summary>应用Key</summary>
        public static string AppKey = "YOUR_APP_KEY";

        /// <summary>应用密钥</summary>
        public static string AppSecret = "YOUR_SIGN_SECRET";

        /// <summary>请求地址</summary>
        public static string ReqURL = ConfigurationManager.AppSettings["ZALLEFEN.ServerUrl"];
    }
}
