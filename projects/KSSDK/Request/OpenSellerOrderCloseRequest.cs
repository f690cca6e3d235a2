/*
 * Builds an order-close call sent by POST with one order id, which stays text in the string map
 * and is parsed to a long for the object map.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderCloseRequest : IKSRequest<OpenSellerOrderCloseResponse>
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public string orderId;

        public string GetApiName()
        {
            return "/open/seller/order/close";
        }

        public string GetMethod()
        {
            return "open.seller.order.close";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            parameters.Add("orderId", this.orderId);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // long.Parse throws on a null, empty, non-numeric or out-of-range orderId, so only
            // GetParametersForObj fails on such input; "1001" becomes 1001L.
            parameters.Add("orderId", long.Parse(this.orderId));
            return parameters;
        }
    }
}
