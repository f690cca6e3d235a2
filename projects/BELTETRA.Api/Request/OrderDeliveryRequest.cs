/*
 * Describes the shipping call. Execute sends it by GET to serverUrl plus
 * "/sqe/Order/api_order_shipping_v2" and parses the reply as OrderDeliveryResponse. Its three
 * properties become the express_no, express_company and oid query parameters.
 */
using BELTETRA.Api.Response;
using System.Collections.Generic;

namespace BELTETRA.Api.Request
{
    /// <summary>
    /// BELTETRA API: sqe.Order.api_order_shipping_v2 Request.
    /// </summary>
    public class OrderDeliveryRequest : IBeltetraRequest<OrderDeliveryResponse>
    {
        /// 订单ID
        public string OrderCode { get; set; }
        /// 订单快递单号
        public string ExpressNo { get; set; }
        /// 快递公司
        public string ExpressCompanyCode { get; set; }

        public string GetApiName()
        {
            return "sqe/Order/api_order_shipping_v2";
        }

        public string GetMethod()
        {
            return "GET";
        }

        public IDictionary<string, string> GetParameters()
        {
            // All three values are strings, so an unset or empty property is simply left out of
            // the query.
            return new BeltetraDictionary
            {
                { "express_no", this.ExpressNo },
                { "express_company", this.ExpressCompanyCode },
                { "oid", this.OrderCode }
            };
        }
    }
}
