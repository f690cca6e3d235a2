/*
 * Records the courier details for shipping a single order. The seven string properties are copied
 * one-to-one into the parameter map sent to /order/logisticsAdd.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.logisticsAdd request
    /// </summary>
	public class OrderLogisticsAddRequest : IDYXDRequest<OrderLogisticsAddResponse>
	{
               		/// <summary>
		/// 订单ID
		/// </summary>
		public string OrderId { get; set; }

       		
        public string LogisticsId { get; set; }

       		
        public string Company { get; set; }

       		
        public string LogisticsCode { get; set; }

       		/// <summary>
		/// 发货仓库id编号，使用快递方式发货时必传
		/// </summary>
		public string PostFrom { get; set; }

       		/// <summary>
		/// 原始订单发货时的收货地址，使用快递方式发货时必传
		/// </summary>
		public string PostAddr { get; set; }

       		/// <summary>
		/// 物流公司编码
		/// </summary>
		public string CompanyCode { get; set; }

        
        public string GetApiName()
	    {
            return "/order/logisticsAdd";
	    }

        public string GetMethod()
	    {
	        return "order.logisticsAdd";
	    }

        /// <summary>
        /// Add is called for all seven keys on every call, even when a property is null. PostFrom
        /// and PostAddr are not checked here, so the caller must set them when its docs require.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("company", this.Company);
            parameters.Add("logistics_code", this.LogisticsCode);
            parameters.Add("logistics_id", this.LogisticsId);
            parameters.Add("order_id", this.OrderId);
            parameters.Add("post_addr", this.PostAddr);
            parameters.Add("post_from", this.PostFrom);
            // company_code is sent beside company, and nothing here keeps the two consistent.
            parameters.Add("company_code", this.CompanyCode);

	        return parameters;
	    }

	}
}
