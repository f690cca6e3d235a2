/*
 * Reports shipment of one order split across several packages. Each pack_item carries courier
 * fields and a list of shipped_order_item entries. GetParameters flattens the nested list into one
 * escaped JSON string and sends it beside order_id and request_id.
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.logisticsAddMultiPack request
    /// </summary>
	public class OrderLogisticsAddMultiPackRequest : IDYXDRequest<OrderLogisticsAddMultiPackResponse>
	{
               		
        public string order_id { get; set; }
		

		public List<pack_item> pack_list { get; set; }
       		/// <summary>
		/// 请求id，采用uuid方式生成的36个字符串；重复的请求会快速返回上次成功的结果
		/// </summary>
		public string request_id { get; set; }

        
        public string GetApiName()
	    {
            return "/order/logisticsAddMultiPack";
	    }

        public string GetMethod()
	    {
	        return "order.logisticsAddMultiPack";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            // Json.NET serializes pack_list, every double quote is escaped with a backslash, and
            // the result is wrapped in quotes. A fragment such as {"logistics_id":"7"} is sent as
            // {\"logistics_id\":\"7\"} inside the outer quotes.
            parameters.Add("pack_list","\""+Newtonsoft.Json.JsonConvert.SerializeObject(this.pack_list).Replace("\"","\\\"") + "\"");
            parameters.Add("order_id", this.order_id);
            parameters.Add("request_id", this.request_id);

	        return parameters;
	    }

	}
    public class pack_item
    {


		public List<shipped_order_item> shipped_order_info { get; set; }

		public string logistics_id { get; set; }

		public string company_code { get; set; }

		public string company { get; set; }

		public string logistics_code { get; set; }


	}

     public class shipped_order_item
    {


		public string shipped_order_id { get; set; }


		/// <summary>
		/// An int has no unset state, so shipped_num is always written into the JSON, as 0 when
		/// never assigned.
		/// </summary>
		public int shipped_num { get; set; }


        /// <summary>
        /// When this list is null, its key is left out of the JSON instead of being written as
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public List<string> shipped_item_ids { get; set; }


	}
}
