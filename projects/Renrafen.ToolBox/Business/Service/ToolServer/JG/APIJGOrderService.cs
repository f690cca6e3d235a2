/*
 * Sends shipment and order-list requests for a shop through a client from
 * DefaultJGClientExtendFactory, and retries once with a refreshed token when the reply reports an
 * invalid access token. The first call asks the factory for a client built from the stored token.
 * Only when the response body carries the invalid-token message is a second client requested with
 * refresh on, which rewrites the shop's stored tokens before the request is sent again. TaobaoTime
 * and DateTimeToStamp are helpers for time values.
 */
using System;
using System.Linq;
using Ixvonex.Api;
using Renrafen.ToolBox.Business.IService.ToolServer.JG;
using Renrafen.ToolBox.Common;
using ZALLEFEN.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.JG {
    internal class APIJGOrderService : IAPIJGOrderService, IServiceBase {
        /// <summary>
        /// Static, so one DAO is shared by all instances; it is fetched lazily on the first lookup.
        /// </summary>
        private static Renrafen.ToolBox.IDao.IShopSetDao _shopSetDao;
        private static Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId) {
            if (_shopSetDao == null) {
                _shopSetDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// The returned response is the second attempt's when a retry happened, else the first; a
        /// null response skips the retry check.
        /// </summary>
        public ZALLEFEN.Response.OrderSendResponse SendGood(ZALLEFEN.request.OrderSendRequest request, int shopId) {
            DefaultJGClientExtend jgclient = DefaultJGClientExtendFactory.GetJGClient(shopId,false);
            ZALLEFEN.Response.OrderSendResponse response = jgclient.ExecuteWithRetryTime(request);
            if (response != null) {
                if (response.body.Contains("无效的accessToken")) {
                    jgclient = DefaultJGClientExtendFactory.GetJGClient(shopId, true);
                    response = jgclient.ExecuteWithRetryTime(request);
                }
            }
            return response;
        }

        public ZALLEFEN.Response.OrderListResponse OrderGet(ZALLEFEN.request.OrderListRequest request, int shopId) {
            DefaultJGClientExtend jgclient = DefaultJGClientExtendFactory.GetJGClient(shopId, false);
            ZALLEFEN.Response.OrderListResponse response = jgclient.ExecuteWithRetryTime(request);
            if (response != null) {
                if (response.body.Contains("无效的accessToken")) {
                    jgclient = DefaultJGClientExtendFactory.GetJGClient(shopId, true);
                    response = jgclient.ExecuteWithRetryTime(request);
                }
            }
            return response;
        }

        
        /// <summary>
        /// Whole seconds since 1970-01-01 taken as local time; with a +8 h offset, 1970-01-01
        /// 08:01:00 gives "60".
        /// </summary>
        private string DateTimeToStamp(System.DateTime time)
        {
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }
        public System.DateTime TaobaoTime {
            get {
                DateTime date = System.DateTime.Now;
                try {
                    // If reading the offset throws, the message is logged and the plain local
                    // clock is used.
                    date = System.DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                } catch (Exception ex) {
                    CommonUtil.Log.WriteLog(ex.Message);
                    date = System.DateTime.Now;
                }
                return date;
            }
        }
    }
}
