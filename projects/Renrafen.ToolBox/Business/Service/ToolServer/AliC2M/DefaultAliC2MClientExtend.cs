/*
 * Extends the Ixvonex client with a stored session and a RetryTimes setting that the constructor
 * raises to at least 1. ExecuteWithRetry(request) delegates to the two-argument ExecuteWithRetry
 * overload, passing 0 as the starting value, and returns its response.
 */
using System.Security.Cryptography;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Ixvonex.Api;
using Ixvonex.Api.Util;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Business.Service.ToolServer.AliC2M
{
    internal partial class DefaultAliC2MClientExtend : DefaultIxvonexClient
    {
        private string _session = string.Empty;

        internal DefaultAliC2MClientExtend(string serverUrl, string appKey, string appSecret, string session, string renrafenPassword)
            :base(serverUrl, appKey, appSecret,renrafenPassword)
        {
            this._session = session;

            // Guarantees at least one retry for a fresh client. RetryTimes stays settable
            // afterwards.
            if (this.RetryTimes <= 0)
            {
                this.RetryTimes = 1; //默认重试次数为1
            }
        }

        public int RetryTimes { get; set; }

        public T ExecuteWithRetry<T>(IIxvonexRequest<T> request) where T : IxvonexResponse
        {
            T response = null;
            response = this.ExecuteWithRetry(request, 0);

            return response;
        }
    }
}
