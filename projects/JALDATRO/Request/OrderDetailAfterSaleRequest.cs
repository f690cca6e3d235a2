/*
 * Fetches one after-sale record by its id, sent as the only parameter.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 得到售后详情
    /// </summary>
    public class OrderDetailAfterSaleRequest : IDYXDRequest<OrderDetailAfterSaleResponse>
    {

        /// <summary>
        /// 售后单ID，可以通过afterSale.orderList查询
        /// </summary>
        public string OrderId { get; set; }

        public string GetApiName()
        {
            return "/afterSale/orderDetail";
        }

        public string GetMethod()
        {
            return "afterSale.orderDetail";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // The id is sent as order_id. The path "/afterSale/orderDetail" and the method
            // "afterSale.orderDetail" keep to the same pattern, with the path's segments joined by
            // a dot.
            parameters.Add("order_id", OrderId);
            return parameters;
        }
    }
}
