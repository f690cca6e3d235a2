/*
 * Builds a GET call for the detail of one refund, keyed by refund id, which is text in the string
 * map and a long in the object map.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Response;
using KSSDK.Common;


namespace KSSDK.Request
{
    public class OpenSellerOrderRefundDetailRequest : IKSRequest<OpenSellerOrderRefundDetailResponse>
    {
        /// <summary>
        /// 退款单Id
        /// </summary>
        public string refundId;

        public string GetApiName()
        {
            return "/open/seller/order/refund/detail";
        }

        public string GetMethod()
        {
            return "open.seller.order.refund.detail";
        }

        public string GetOrPost()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            var parameters = new KSDictionary();
            parameters.Add("refundId", this.refundId);
            return parameters;
        }

        public IDictionary<string, object> GetParametersForObj()
        {
            var parameters = new Dictionary<string, object>();
            // long.Parse throws on a null, empty, non-numeric or overflowing refundId; "7" maps to
            // 7L. The response is read into RefundDetial.
            parameters.Add("refundId", long.Parse(this.refundId));
            return parameters;
        }
    }
}
