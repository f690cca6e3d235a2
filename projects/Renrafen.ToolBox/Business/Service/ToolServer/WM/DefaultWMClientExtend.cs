/*
 * Adds a retry count and a stored default auth code to the DefaultClient base, plus two
 * ExecuteWithRetryTime shortcuts. Both shortcuts forward to the three-argument
 * ExecuteWithRetryTime overload and pass 0 as its last argument.
 */
using TaltaRen;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Renrafen.ToolBox.Business.Service.ToolServer.WM
{
    internal partial class DefaultWMClientExtend : DefaultClient
    {
        public int RetryNum { get; set; }

        public string defaultAuthcode { get; set; }

        /// <summary>
        /// RetryNum still holds its default 0 when the check runs, so every new client starts with
        /// RetryNum 1. defaultSession goes only into defaultAuthcode and is not passed to the base
        /// constructor.
        /// </summary>
        internal DefaultWMClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        internal DefaultWMClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        public T ExecuteWithRetryTime<T>(IRequest<T> request) where T : MResponse
        {
            // Passes a null auth code, while the overload below forwards the caller's code.
            return ExecuteWithRetryTime<T>(request, null, 0);
        }
        public T ExecuteWithRetryTime<T>(IRequest<T> request, string authCode) where T : MResponse
        {
            return ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }
}
