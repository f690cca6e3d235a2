/*
 * Sends one order's id to the stockUp endpoint. The only input, OrderId, goes out under the key
 * order_id.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.stockUp request
    /// </summary>
	public class OrderStockUpRequest : IDYXDRequest<OrderStockUpResponse>
	{
               		/// <summary>
		/// 订单ID
		/// </summary>
		public string OrderId { get; set; }

        
        public string GetApiName()
	    {
            return "/order/stockUp";
	    }

        public string GetMethod()
	    {
	        return "order.stockUp";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // Add is called with order_id whether or not OrderId was set.
            parameters.Add("order_id", this.OrderId);

	        return parameters;
	    }

	}
}
