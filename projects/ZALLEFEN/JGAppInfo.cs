using System.Configuration;

namespace ZALLEFEN.Api
{
    /// <summary>
    /// 应用的秘钥串与请求地址；请求地址取设置 ZALLEFEN.ServerUrl（appSettings），未设置时为本机的平台替身（MarketUrl.Root + "jg"）
    /// </summary>
    public class JGAppInfo
    {
        /// <summary>应用Key</summary>
        public static string AppKey = "YOUR_APP_KEY";

        /// <summary>应用密钥</summary>
        public static string AppSecret = "YOUR_SIGN_SECRET";

        /// <summary>请求地址</summary>
        public static string ReqURL
        {
            get { return ConfigurationManager.AppSettings["ZALLEFEN.ServerUrl"] ?? SdkSupport.MarketUrl.Root + "jg"; }
        }
    }
}
