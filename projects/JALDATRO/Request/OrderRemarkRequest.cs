/*
 * Sets a text remark on one order and can add or remove a coloured star. The four string
 * properties are sent unchanged to /order/addOrderRemark.
 */
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.addOrderRemark request
    /// </summary>
	public class OrderRemarkRequest : IDYXDRequest<OrderRemarkResponse>
	{
               		/// <summary>
		/// 订单ID
		/// </summary>
		public string OrderId { get; set; }

       		/// <summary>
		/// 订单备注的具体内容
		/// </summary>
		public string Remark { get; set; }

       		/// <summary>
		/// 是否标星 1：添加星标， 2：取消星标
		/// </summary>
		public string IsAddStar { get; set; }

       		/// <summary>
		/// 星标，1:红，2:橙，3:黄，4:绿，5:蓝，6:紫
		/// </summary>
		public string Star { get; set; }

        
        public string GetApiName()
	    {
            return "/order/addOrderRemark";
	    }

        public string GetMethod()
	    {
	        return "order.addOrderRemark";
	    }

        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("order_id", this.OrderId);
            parameters.Add("remark", this.Remark);
            // The star flag and colour are strings, so the caller passes "1" to add a star and a
            // digit such as "3" for the colour. Add is called for both keys even when they are
            // left null.
            parameters.Add("is_add_star", this.IsAddStar);
            parameters.Add("star", this.Star);

	        return parameters;
	    }

	}
}
