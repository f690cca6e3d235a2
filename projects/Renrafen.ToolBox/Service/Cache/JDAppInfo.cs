/*
 * Keeps static settings for one platform's app: fixed relay and API endpoints as public fields,
 * and URLs, item and service codes, and credentials as settable properties filled in elsewhere.
 * All of them are process-wide, so a value assigned once is seen by every later caller.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class JDAppInfo
    {
        #region App信息
        internal static string CallbackUrl { get; set; }
        internal static string TokenUrl { get; set; }
        public static string RenrafenRequestUrl = "http://relay.vendor.example/Handlers/SSZGJDClientHandler.ashx";


        internal static string LoginUrl { get; set; }
        /// <summary>
        /// Backing field for JdTransRequestUrl. It starts with a built-in endpoint and can be
        /// replaced at run time, unlike RequestUrl below, which stays null until assigned.
        /// </summary>
        private static string _requestUrl = "http://proxy.vendor.example/Handlers/DefaultJDClientHandler.ashx";
        public static string JDUrl = "https://api.jd.com/routerjson";

        internal static string JdTransRequestUrl
        {
            get { return _requestUrl; }
            set
            {
                _requestUrl = value;
            }
        }
        internal static string RequestUrl { get; set; }
        /// <summary>
        /// 物流商家编码
        /// </summary>
        internal static string ItemCode { get; set; }
        /// <summary>
        /// 物流系统服务商代码
        /// </summary>
        internal static string ServiceCode { get; set; }

        /// <summary>
        /// 京东授权登录 Key
        /// </summary>
        internal static string JdAppKey { get; set; }
        /// <summary>
        /// 京东授权登录 密码
        /// </summary>
        internal static string JdAppSecret { get; set; }

        public static string JdLogTransRequestUrl = "http://proxy.vendor.example/Handlers/DefaultJDLogClientHandler.ashx";
        public static string JdRenrafenLogTransRequestUrl = "http://relay.vendor.example/Handlers/DefaultJDLogClientHandler.ashx";

        /// <summary>
        /// Default for RenrafenPassword; the property setter replaces it for the whole process.
        /// </summary>
        private static string _renrafenPassword = "YOUR_LOCAL_PASSWORD";
        /// <summary>
        /// 宿主密码
        /// </summary>
        internal static string RenrafenPassword
        {
            get { return _renrafenPassword; }
            set
            {
                _renrafenPassword = value;
            }
        }
        #endregion
    }
}
