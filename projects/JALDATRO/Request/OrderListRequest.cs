using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.list request
    /// </summary>
	public class OrderListRequest : IDYXDRequest<OrderListResponse>
	{
               		/// <summary>
		/// 订单状态
		/// 待付款 WAIT_BUYER_PAY
		/// 待发货 SHIPMENTS/供应商代发（代发分销订单待供应商发货状态） PURCHASE_WAIT_DELIVER_GOODS
		/// 待收货 WAIT_SELLER_STOCK_OUT
		/// 供应商已发货（待收货状态，可发起批量代发） WAIT_PICKUPING
		/// 订单关闭 REFUND_SUCCESS（售后成功） TRADE_CLOSED（订单关闭）
		/// 已完成 DELIVERED_SUCCEEDED（已完成-自动） DELIVERED_ACCOUNTED（已完成-确认收货）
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
		/// 排序依据字段 add_time(下单时间）update_time(更新时间）
		/// </summary>
		public string OrderBy { get; set; }

       		/// <summary>
		/// 是否倒序 否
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
            return "/order/list";
	    }

        public string GetMethod()
	    {
	        return "order.list";
	    }

        /// <summary>
        /// All seven filters are sent, including any that are unset; status values follow the codes
        /// listed on OrderStatus.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("end_time", this.EndTime);
            parameters.Add("is_desc", this.IsDesc);
            parameters.Add("order_status", this.OrderStatus);
            parameters.Add("order_by", this.OrderBy);
            parameters.Add("page", this.Page);
            parameters.Add("size", this.Size);
            parameters.Add("start_time", this.StartTime);

	        return parameters;
	    }

	}
}
