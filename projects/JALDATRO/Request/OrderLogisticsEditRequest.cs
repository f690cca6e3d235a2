/*
 * Changes the courier details recorded for a whole order. Six string properties, including the
 * warehouse id and the original address, go out under snake_case keys to /order/logisticsEdit.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.logisticsEdit request
    /// </summary>
	public class OrderLogisticsEditRequest : IDYXDRequest<OrderLogisticsEditResponse>
	{
               		/// <summary>
		/// 订单ID
		/// </summary>
		public string OrderId { get; set; }

       		
        public string LogisticsId { get; set; }


        
        public string Company { get; set; }

       		
        public string LogisticsCode { get; set; }

       		/// <summary>
		/// 发货仓库id编号
		/// </summary>
		public string PostFrom { get; set; }

       		/// <summary>
		/// 原始订单发货时的收货地址
		/// </summary>
		public string PostAddr { get; set; }

        
        public string GetApiName()
	    {
            return "/order/logisticsEdit";
	    }

        public string GetMethod()
	    {
	        return "order.logisticsEdit";
	    }

        /// <summary>
        /// Unlike the add request, this one has no company_code, so only company, logistics_id and
        /// logistics_code describe the courier.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("company", this.Company);
            parameters.Add("logistics_id", this.LogisticsId);
            parameters.Add("logistics_code", this.LogisticsCode);
            parameters.Add("order_id", this.OrderId);
            parameters.Add("post_from", this.PostFrom);
            // All six values are strings, and each is handed to Add as set, with no trimming or
            // validation here.
            parameters.Add("post_addr", this.PostAddr);

	        return parameters;
	    }

	}
}
