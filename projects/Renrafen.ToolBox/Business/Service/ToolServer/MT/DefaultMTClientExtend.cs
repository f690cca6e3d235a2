/*
 * Extends DefaultClient with a stored session string and a retry count, and adds shorter
 * ExecuteWithRetryTime overloads that fill in the session. Both constructors keep only
 * defaultSession and make sure RetryNum is at least 1.
 */
using RALVENIX;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Business.Service.ToolServer.MT
{
    internal partial class DefaultMTClientExtend : DefaultClient
    {
        /// <summary>
        /// Set to 1 by the constructors when it is not positive; it can be changed after
        /// construction.
        /// </summary>
        public int RetryNum { get; set; }

        public string defaultAuthcode { get; set; }
        internal DefaultMTClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession) 
        {
            this.defaultAuthcode = defaultSession;

            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        internal DefaultMTClientExtend(string serverUrl, string appKey, string appSecret, string defaultSession, string format)
        {
            this.defaultAuthcode = defaultSession;

            if (!(this.RetryNum > 0))
            {
                this.RetryNum = 1;
            }
        }

        /// <summary>
        /// Sends defaultAuthcode, the session the factory decrypted from the shop, and 0 to the
        /// three-argument overload.
        /// </summary>
        public T ExecuteWithRetryTime<T>(RALVENIX.Api.Request.IMTRequest<T> request) where T : RALVENIX.Api.Response.MTResponse
        {

            return ExecuteWithRetryTime(request, this.defaultAuthcode, 0);
        }

        public T ExecuteWithRetryTime<T>(RALVENIX.Api.Request.IMTRequest<T> request, string authCode) where T : RALVENIX.Api.Response.MTResponse
        {

            // authCode is sent as the session argument, with 0.
            return ExecuteWithRetryTime(request, authCode, 0);
            
        }

    }
}
