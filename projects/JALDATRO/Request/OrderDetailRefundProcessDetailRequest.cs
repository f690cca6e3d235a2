/*
 * Fetches the refund process detail for one after-sale order, sending OrderId as order_id.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 得到退款详情
    /// </summary>
    public class OrderDetailRefundProcessDetailRequest : IDYXDRequest<OrderDetailRefundProcessDetailResponse>
    {

        public string OrderId { get; set; }

        public string GetApiName()
        {
            return "/afterSale/refundProcessDetail";
        }

        public string GetMethod()
        {
            return "afterSale.refundProcessDetail";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // The key is added on every call, so OrderId should be set first; an unset OrderId is
            // passed to the dictionary as null.
            parameters.Add("order_id", OrderId);
            return parameters;
        }
    }
}
