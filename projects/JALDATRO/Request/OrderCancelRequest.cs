/*
 * Cancels one order, identified by OrderId.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;

namespace JALDATRO.Request
{
    /// <summary>
    /// 取消订单
    /// </summary>
	public class OrderCancelRequest : IDYXDRequest<OrderCancelResponse>
	{

        public string OrderId { get; set; }

        public string GetApiName()
        {
            return "/order/cancel";
        }

        public string GetMethod()
        {
            return "order.cancel";
        }

        public IDictionary<string, string> GetParameters()
		{
            MELLEDORDictionary parameters = new MELLEDORDictionary();
			// OrderId goes out under the key order_id, and the key is added even when OrderId is
			// unset.
			parameters.Add("order_id", OrderId);
			return parameters;
		}
		
	}
}
