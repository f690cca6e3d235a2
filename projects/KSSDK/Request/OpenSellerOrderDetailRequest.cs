/*
 * Builds a GET call for the detail of one order. The order id is text in the string map and a long
 * in the object map.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderDetailRequest : IKSRequest<OpenSellerOrderDetailResponse>
    {
        /// <summary>
        /// 订单id
        /// </summary>
        public string orderId;

        public string GetApiName()
        {
            return "/open/seller/order/detail";
        }

        public string GetMethod()
        {
            return "open.seller.order.detail";
        }

        public string GetOrPost()
        {
            return "GET";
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
            // long.Parse throws on null, empty, non-numeric or overflowing input, so orderId needs
            // checking before the object map is requested; "42" maps to 42L.
            parameters.Add("orderId", long.Parse(this.orderId));
            return parameters;
        }
    }
}
