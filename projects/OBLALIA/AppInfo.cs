/*
 * Static, publicly writable endpoint settings: one request address that starts empty and two
 * router URLs. Any code can reassign them at runtime, and the change then applies process-wide.
 */
namespace OBLALIA
{
    public class AppInfo
    {
        public AppInfo()
        {
        }
        /// <summary>
        /// 赊账系统请求地址
        /// </summary>
        public static string RenrafenRequestUrl = "";
        /// <summary>
        /// 拼多多最新生产环境地址
        /// </summary>
        public static string RequestNewUrl = "http://open.yangkeduo.com/api/router";
        /// <summary>
        /// 老请求url
        /// </summary>
        public static string RequestUrl = "http://mms.yangkeduo.com/api/common";
    }
}
