/*
 * Extends Zhe800Sdk.DefaultClient with a stored session. It forwards the URL, app key, secret, a
 * password value and an optional format to the base client. The overloads delegate to the base
 * ExecuteWithRetryTime with a session and 0.
 */
using Renrafen.ToolBox.ViewEntity;
using CommonUtil = Renrafen.CommonUtil.Common;

using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.CommonUtil;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Zhe800
{
    internal class DefaultZhe800ClientExtend : Zhe800Sdk.DefaultClient
    {
        public int RetryNum { get; set; }
        public string defaultAuthcode { get; set; }
        /// <summary>
        /// renrafenPassword goes only to the base constructor. The factory supplies it from
        /// GetSszgpassword.
        /// </summary>
        internal DefaultZhe800ClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession)
            : base(serverUrl, appKey, appSecret, renrafenPassword)
        {
            defaultAuthcode = defaultSession;
            // RetryNum starts at 0 on a new instance, so both constructors set it to 1. It stays
            // public for later changes.
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        internal DefaultZhe800ClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession, string format)
            : base(serverUrl, appKey, appSecret, renrafenPassword, format)
        {
            defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }


        /// <summary>
        /// Uses defaultAuthcode, the session given at construction, with 0 as the last argument.
        /// </summary>
        public T ExecuteWithRetryTime<T>(Zhe800Sdk.IRequest<T> request) where T : Zhe800Sdk.MResponse
        {
            return base.ExecuteWithRetryTime<T>(request, defaultAuthcode, 0);
        }

        public T ExecuteWithRetryTime<T>(Zhe800Sdk.IRequest<T> request, string authCode) where T : Zhe800Sdk.MResponse
        {
            return base.ExecuteWithRetryTime<T>(request, null, 0);
        }
    }
}
