/*
 * Extends KSClient by keeping public copies of the credentials handed to the base constructor
 * along with a retry count. It adds ExecuteWithRetryTime overloads that fill in the missing auth
 * code and retry arguments before calling the three-argument form.
 */
using KSSDK;
using KSSDK.Common;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;


namespace Renrafen.ToolBox.Business.Service.ToolServer.KS
{
    /// <summary>
    /// 默认快手客户端扩展
    /// </summary>
    partial class DefaultKSClientExtend : KSClient
    {
        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryNum { get; set; }
        public string uid { get; set; }
        /// <summary>
        /// Set from the constructor arguments; reassigning them later does not change the values
        /// already handed to the base constructor.
        /// </summary>
        public string appKey { get; set; }
        public string appSecret { get; set; }
        public string signSecret { get; set; }
        public string access_token { get; set; }
        public DefaultKSClientExtend(string serverUrl, string appkey,
            string app_secret, string access_token, string signSecret)
            : base(serverUrl, appkey, app_secret, access_token, signSecret)
        {
            this.uid = uid;
            this.appKey = appkey;
            this.appSecret = app_secret;
            this.signSecret = signSecret;
            this.access_token = access_token;
            // RetryNum has no initializer, so it is 0 at this point and every construction sets it
            // to 1.
            if (!(RetryNum > 0))
            {
                RetryNum = 1;
            }
        }

        /// <summary>
        /// Same as the first constructor, but also passes a response format to the base class.
        /// </summary>
        public DefaultKSClientExtend(string serverUrl, string appkey,
            string app_secret, string access_token, string signSecret, string format)
            : base(serverUrl, appkey, app_secret, access_token, signSecret, format)
        {
            this.uid = uid;
            this.appKey = appkey;
            this.appSecret = app_secret;
            this.signSecret = signSecret;
            this.access_token = access_token;
            if (!(RetryNum > 0))
            {
                RetryNum = 1;
            }
        }

        public T ExecuteWithRetryTime<T>(IKSRequest<T> request)
                            where T : KSResponse
        {
            // Forwards a null auth code to the two-argument overload below, which adds the 0.
            return this.ExecuteWithRetryTime<T>(request, null);
        }

        /// <summary>
        /// The authCode argument is passed on together with 0.
        /// </summary>
        public T ExecuteWithRetryTime<T>(IKSRequest<T> request, string authCode)
                            where T : KSResponse
        {
            return this.ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }
}
