/*
 * Builds a GET call for the detail of one CPS order, keyed by distributor id and order id. The
 * string map keeps both ids as text and the object map parses both to long.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderCpsDetailRequest : IKSRequest<OpenSellerOrderCpsDetailResponse>
    {
        /// <summary>
        /// distributor.id
        /// </summary>
        public string distributorId;
        /// <summary>
        /// CPS订单id
        /// </summary>
        public string orderId;

        public string GetApiName()
        {
            return "/open/seller/order/cps/detail";
        }

        public string GetMethod()
        {
            return "open.seller.order.cps.detail";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            // Neither id is checked here, and the string map takes whatever text is set.
            parameters.Add("distributorId", this.distributorId);
            parameters.Add("orderId", this.orderId);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // distributorId is parsed first, so a bad distributorId throws before orderId is read.
            // Each id must fit in a long; for example, "88" becomes 88L.
            parameters.Add("distributorId", long.Parse(this.distributorId));
            parameters.Add("orderId", long.Parse(this.orderId));
            return parameters;
        }
    }
}
