/*
 * Builds the request for one order's detail. The caller sets OrderId, and the client reads the
 * path, the method name and the single order_id parameter from the three methods below.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.detail request
    /// </summary>
	public class OrderDetailRequest : IDYXDRequest<OrderDetailResponse>
	{
               		/// <summary>
		/// 订单ID
		/// </summary>
		public string OrderId { get; set; }

        
        public string GetApiName()
	    {
            return "/order/detail";
	    }

        public string GetMethod()
	    {
	        return "order.detail";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // OrderId goes out under the key order_id exactly as set. Nothing here checks for an
            // empty or missing id.
            parameters.Add("order_id", this.OrderId);

	        return parameters;
	    }

	}
}
