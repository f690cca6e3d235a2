/*
 * Describes a paged, filtered query of after-sale orders. All seven filter, sort and paging values
 * are held as strings, and GetParameters copies each into a MELLEDORDictionary under a snake_case
 * key for /refund/orderList.
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.refund.orderList request
    /// </summary>
	public class OrderListRefundRequest : IDYXDRequest<OrderListRefundResponse>
	{
               		/// <summary>
		/// 售后类型，允许为空，默认全平台
		/// </summary>
		public string Type { get; set; }

       		/// <summary>
		/// 筛选起始时间；订单筛选的时间类型由type决定，为空不限制
		/// </summary>
		public string StartTime { get; set; }

       		/// <summary>
		/// 筛选结束时间；订单筛选的时间类型由type决定，为空不限制
		/// </summary>
		public string EndTime { get; set; }

       		/// <summary>
		/// 排序依据字段；order add_time/售后申请时间  order_deliver/发货时间
		/// </summary>
		public string OrderBy { get; set; }

       		/// <summary>
		/// 是否倒序；默认否
		/// </summary>
		public string IsDesc { get; set; }

       		/// <summary>
		/// 请求的页码
		/// </summary>
		public string Page { get; set; }

       		/// <summary>
		/// 每页包含的记录数
		/// </summary>
		public string Size { get; set; }

        
        public string GetApiName()
	    {
            return "/refund/orderList";
	    }

        public string GetMethod()
	    {
	        return "refund.orderList";
	    }

        /// <summary>
        /// Add is called for every property on each call, set or not. A new filter therefore needs
        /// both a property and a matching Add line here.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("type", this.Type);
            parameters.Add("start_time", this.StartTime);
            parameters.Add("end_time", this.EndTime);
            parameters.Add("is_desc", this.IsDesc);
            parameters.Add("order_by", this.OrderBy);
            // Paging values are strings, so the caller writes "1" and "20" rather than numbers.
            parameters.Add("page", this.Page);
            parameters.Add("size", this.Size);

	        return parameters;
	    }

	}
}
