using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.supplyList request
    /// </summary>
	public class OrderSupplyListRequest : IDYXDRequest<OrderSupplyListResponse>
	{
               		/// <summary>
		/// 订单状态
		/// 全部为空
		/// 待付款：WAIT_BUYER_PAY  待付款
		/// 待发货：WAIT_SELLER_SEND，WAIT_SELLER_STOCK_OUT  待发货
		/// 待收货：WAIT_BUYER_CONFIRM，WAIT_PICKUPING  待收货
		/// 已完成：DELIVERED_SUCCEEDED，DELIVERED_ACCOUNTED  收货成功
		/// 关闭：TRADE_CLOSED  订单关闭
		/// 售后：REFUND_SUCCESS  售后成功
		/// </summary>
		public string OrderStatus { get; set; }

       		/// <summary>
		/// 筛选起始时间，留空表示不按时间筛选
		/// </summary>
		public string StartTime { get; set; }

       		/// <summary>
		/// 筛选结束时间，留空表示不按时间筛选
		/// </summary>
		public string EndTime { get; set; }

       		/// <summary>
		/// 排序依据字段 
		/// add_time(下单时间），update_time(更新时间）
		/// </summary>
		public string OrderBy { get; set; }

       		/// <summary>
		/// 是否倒序 
		/// 1：倒序  2：顺序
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
            return "/order/supplyList";
	    }

        public string GetMethod()
	    {
	        return "order.supplyList";
	    }

        /// <summary>
        /// Sends status, time range, page, size, order_by and is_desc exactly as set.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("end_time", this.EndTime);
            parameters.Add("is_desc", this.IsDesc);
            parameters.Add("order_by", this.OrderBy);
            parameters.Add("order_status", this.OrderStatus);
            parameters.Add("page", this.Page);
            parameters.Add("start_time", this.StartTime);
            parameters.Add("size", this.Size);

	        return parameters;
	    }

	}
}
