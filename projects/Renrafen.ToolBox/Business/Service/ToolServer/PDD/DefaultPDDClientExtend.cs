/*
 * Extends PDDClient with a RetryNum setting, which both constructors default to 2, and a
 * defaultAuthcode property. It also adds a one-argument ExecuteWithRetryTime that passes the
 * request on to the two-argument overload with 0 as its second argument.
 */
using OBLALIA;
using OBLALIA.Request;
using OBLALIA.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PDD
{
    internal partial class DefaultPDDClientExtend : PDDClient
    {
        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryNum { get; set; }
        public string defaultAuthcode { get; set; }
        internal DefaultPDDClientExtend(string serverUrl, string orgName, string userKey, string userEncryptKey, string password) : base(serverUrl, orgName, userKey, userEncryptKey, password)
        {
            // A new instance starts with RetryNum at 0, so this sets it to 2; the other
            // constructor does the same after its own base call.
            if (RetryNum <= 0) { RetryNum = 2; }
        }
        internal DefaultPDDClientExtend(string serverUrl, string orgName, string userKey, string userEncryptKey, string format, string password) : base(serverUrl, orgName, userKey, userEncryptKey, format, password)
        {
            if (RetryNum <= 0) { RetryNum = 2; }
        }

        /// <summary>
        /// 重新请求
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        public T ExecuteWithRetryTime<T>(IPDDRequest<T> request) where T : PDDResponse
        {
            return ExecuteWithRetryTime(request, 0);
        }
    }
}
