/*
 * Client for the SelveFen service built on PelleVio's DefaultClient. It keeps the session passed
 * at construction as its default authorization code and a retry count of at least 1. Its two
 * ExecuteWithRetryTime shortcuts fill in defaults and hand the request to the three-argument
 * overload.
 */
using System;

using PelleVio;

namespace Renrafen.ToolBox.Service.ToolServer.SelveFen
{
    partial class DefaultSelveFenClientExtend : DefaultClient
    {
        public int RetryNum { get; set; }
        public String defaultAuthcode { get; set; }

        /// <summary>
        /// The auto-property RetryNum starts at 0 here, so the check always raises it to 1; set it
        /// after construction to allow more tries.
        /// </summary>
        internal DefaultSelveFenClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession) : base(serverUrl, appKey, appSecret, renrafenPassword)
        {
            this.defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }
        internal DefaultSelveFenClientExtend(string serverUrl, string appKey, string appSecret, string renrafenPassword, string defaultSession,string format) : base(serverUrl, appKey, appSecret, renrafenPassword, format)
        {
            this.defaultAuthcode = defaultSession;
            if (RetryNum <= 0)
            {
                RetryNum = 1;
            }
        }

        public T ExecuteWithRetryTime<T>(PelleVio.IRequest<T> request) where T : PelleVio.VResponse
        {
            // Shortcut without an authorization code: passes null and 0 to the three-argument
            // overload.
            return ExecuteWithRetryTime<T>(request, null, 0);
        }

        /// <summary>
        /// Runs the request with the given authorization code and a zero third argument.
        /// </summary>
        public T ExecuteWithRetryTime<T>(PelleVio.IRequest<T> request, string authCode) where T : PelleVio.VResponse
        {
            return ExecuteWithRetryTime<T>(request, authCode, 0);
        }
    }
}
