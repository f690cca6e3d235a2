/*
 * Ships several orders in one package. order_id_list and shipped_order_info are sent as
 * quote-escaped JSON strings, and the courier fields and request_id as plain strings. The item
 * type is nested inside the request class, so outside code names it
 * OrderLogisticsAddSinglePackRequest.shipped_order_Singleitem.
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.logisticsAddSinglePack request
    /// </summary>
	public class OrderLogisticsAddSinglePackRequest : IDYXDRequest<OrderLogisticsAddSinglePackResponse>
	{
               		/// <summary>
		/// 订单ID列表
		/// </summary>
		public List<string> order_id_list { get; set; }

       		/// <summary>
		/// 发货单物流信息
		/// </summary>
		public List<shipped_order_Singleitem> shipped_order_info { get; set; }

       		
        public string logistics_id { get; set; }

       		
        public string company { get; set; }

       		
        public string logistics_code { get; set; }

       		/// <summary>
		/// 请求id，采用uuid方式生成的36个字符串；重复的请求会快速返回上次成功的结果
		/// </summary>
		public string request_id { get; set; }

       		/// <summary>
		/// 物流公司编码
		/// </summary>
		public string company_code { get; set; }

/// <summary>
/// Unlike shipped_order_item in the multi-pack request, shipped_item_ids here has no
/// NullValueHandling attribute, so a null list is not skipped by an attribute when serialized.
/// </summary>
public class shipped_order_Singleitem
    {



		public List<string> shipped_item_ids { get; set; }


		/// <summary>
		/// As an int, shipped_num is always serialized, as 0 when never assigned.
		/// </summary>
		public int shipped_num { get; set; }


		public string shipped_order_id { get; set; }



	}
        
        public string GetApiName()
	    {
            return "/order/logisticsAddSinglePack";
	    }

        public string GetMethod()
	    {
	        return "order.logisticsAddSinglePack";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("company", this.company);
            parameters.Add("logistics_code", this.logistics_code);
            parameters.Add("logistics_id", this.logistics_id);
            parameters.Add("company_code", this.company_code);
            // The list is serialized, its quotes are escaped and the whole is wrapped in quotes:
            // ["a","b"] is sent as the text "[\"a\",\"b\"]", outer quotes included.
            parameters.Add("order_id_list","\""+Newtonsoft.Json.JsonConvert.SerializeObject(this.order_id_list).Replace("\"","\\\"") + "\"" );
            parameters.Add("request_id", this.request_id);
            // Uses the same quoting as order_id_list, so both JSON values reach the map as escaped
            // string literals.
            parameters.Add("shipped_order_info","\""+Newtonsoft.Json.JsonConvert.SerializeObject(this.shipped_order_info).Replace("\"","\\\"") + "\"" );

	        return parameters;
	    }

	}
}
