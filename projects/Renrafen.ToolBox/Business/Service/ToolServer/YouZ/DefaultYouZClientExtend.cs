/*
 * Extends ObdeBex.DefaultClient so requests can run without passing a session each time. The
 * constructors forward the server URL, app key, secret and optional format to the base client, and
 * keep the session in defaultAuthcode. The overloads then delegate to the base
 * ExecuteWithRetryTime.
 */
using Renrafen.ToolBox.ViewEntity;
using CommonUtil = Renrafen.CommonUtil.Common;

using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.CommonUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeBex;

namespace Renrafen.ToolBox.Business.Service.ToolServer.YouZ
{
    internal class DefaultYouZClientExtend : ObdeBex.DefaultClient
    {
        public int RetryNum { get; set; }
        /// <summary>
        /// The single-argument overload hands this session to the base call. It is public, so it
        /// can be replaced after construction.
        /// </summary>
        public string defaultAuthcode { get; set; }
        internal DefaultYouZClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession)
            : base(serverUrl, appKey, appSecret)
        {
            defaultAuthcode = defaultSession;
            // A new instance holds RetryNum 0, so this check sets it to 1 on every construction.
            // The second constructor does the same.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        internal DefaultYouZClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }


        /// <summary>
        /// Both overloads pass a session and 0 to the base method; the first uses the client's
        /// default session.
        /// </summary>
        public T ExecuteWithRetryTime<T>(ObdeBex.IRequest<T> request) where T : ObdeBex.MResponse
        {
            return base.ExecuteWithRetryTime<T>(request, defaultAuthcode, 0);
        }

        public T ExecuteWithRetryTime<T>(ObdeBex.IRequest<T> request, string authCode) where T : ObdeBex.MResponse
        {
            return base.ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }
}
