/*
 * Builds a GET call for one service-market order by its oid. The oid is copied unchanged into both
 * maps and is never parsed, so non-numeric oids are accepted here.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenServiceMarketOrderDetailRequest : IKSRequest<OpenServiceMarketOrderDetailResponse>
    {
        /// <summary>
        /// 订单编号
        /// </summary>
        public string oid;

        public string GetApiName()
        {
            return "/open/service/market/order/detail";
        }

        public string GetMethod()
        {
            return "open.service.market.order.detail";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            parameters.Add("oid", this.oid);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // Unlike in the seller-order detail request, oid is not converted to long here.
            parameters.Add("oid", this.oid);
            return parameters;
        }
    }
}
