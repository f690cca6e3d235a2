/*
 * Changes the courier details of one package within an order, identified by order_id and pack_id.
 * The five string properties are copied unchanged into the parameter map.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.logisticsEditByPack request
    /// </summary>
	public class OrderLogisticsEditByPackRequest : IDYXDRequest<OrderLogisticsEditByPackResponse>
	{
               		
        public string order_id { get; set; }

       		/// <summary>
		/// 物流包裹ID
		/// </summary>
		public string pack_id { get; set; }

       		
        public string logistics_id { get; set; }

       		
        public string company { get; set; }

       		
        public string logistics_code { get; set; }

        
        public string GetApiName()
	    {
            return "/order/logisticsEditByPack";
	    }

        public string GetMethod()
	    {
	        return "order.logisticsEditByPack";
	    }

        /// <summary>
        /// Add is called for each of the five keys on every call, set or not. Nothing here checks
        /// that order_id or pack_id is present.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("company", this.company);
            parameters.Add("logistics_code", this.logistics_code);
            parameters.Add("logistics_id", this.logistics_id);
            parameters.Add("order_id", this.order_id);
            parameters.Add("pack_id", this.pack_id);

	        return parameters;
	    }

	}
}
