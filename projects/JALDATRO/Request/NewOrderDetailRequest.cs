/*
 * Fetches the detail of one shop order by its id.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 得到商家订单详情V2接口，用于获取订单详情，发货信息列表，售后列表
    /// </summary>
    public class NewOrderDetailRequest : IDYXDRequest<NewOrderDetailResponse>
    {
        public string OrderId { get; set; }

        public string GetApiName()
        {
            return "/order/orderDetail";
        }

        public string GetMethod()
        {
            return "order.orderDetail";
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // OrderId is sent under the key shop_order_id, unlike the order_id key used by the
            // cancel and after-sale requests.
            parameters.Add("shop_order_id", OrderId);
            return parameters;
        }

    }
}
