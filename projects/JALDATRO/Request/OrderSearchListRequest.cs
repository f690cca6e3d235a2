using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using System.Xml.Serialization;

namespace JALDATRO.Request
{
    /// <summary>
    /// MELLEDOR API: melledor.order.searchList request
    /// </summary>
	public class OrderSearchListRequest : IDYXDRequest<OrderSearchListResponse>
	{
               		/// <summary>
		/// 商品关键词
		/// </summary>
		public string Product { get; set; }

       		/// <summary>
		/// 类型 0：普通订单，1：推单分销订单
		/// </summary>
		public int BType { get; set; }

       		/// <summary>
		/// 售后状态
		/// 售后处理中NOT_CLOSED
		/// 售后被拒绝(订单恢复立即发货状态)REFUSE_BUYER
		/// 售后已被处理(协商一致)COMPLIANCE
		/// 售后已完成-商家已退款ACCOUNTED
		/// 售后已完成-商家永久退款USER_ACCOUNTED_FINISH
		/// 售后已完成-商家直接退款TREADED_ACCOUNTED_FINISH
		/// 售后已完成-平台退款SYS_ACCOUNTED_FINISH
		/// 平台超时退款ADMIN_CLOSED
		/// 平台超时退款,售后已退款货物已收到ADMIN_CLOSED_WAIT_CONFIRM
		/// </summary>
		public string AfterSaleStatusDesc { get; set; }

       		/// <summary>
		/// 物流单号
		/// </summary>
		public string TrackingNo { get; set; }

       		/// <summary>
		/// 预售定金类型1-直接支付定金，2-系统帮助尾款减掉定金
		/// </summary>
		public int PresellType { get; set; }

       		/// <summary>
		/// 订单类型 0 普通订单，1 分销订单，10 推单分销订单
		/// </summary>
		public int OrderType { get; set; }

       		/// <summary>
		/// 创建开始时间
		/// </summary>
		public long CreateTimeStart { get; set; }

       		/// <summary>
		/// 创建结束时间
		/// </summary>
		public long CreateTimeEnd { get; set; }

       		/// <summary>
		/// 异常订单 0-正常，1-已取消，2-已退款，3-有商品售后中，4-未付款未取消
		/// </summary>
		public int AbnormalOrder { get; set; }

       		/// <summary>
		/// 交易类型 10普通交易11分销交易12群分享（快团团）交易13推销交易
		/// </summary>
		public int TradeType { get; set; }

       		/// <summary>
		/// 组合状态
		/// </summary>
		public List<OrderCombineStatus> CombineStatus { get; set; }

       		/// <summary>
		/// 更新开始时间
		/// </summary>
		public long UpdateTimeStart { get; set; }

       		/// <summary>
		/// 更新结束时间
		/// </summary>
		public long UpdateTimeEnd { get; set; }

       		/// <summary>
		/// 分页大小
		/// </summary>
		public int Size { get; set; }

       		/// <summary>
		/// 页码
		/// </summary>
		public int Page { get; set; }

       		/// <summary>
		/// 排序字段
		/// </summary>
		public string OrderBy { get; set; }

       		/// <summary>
		/// 是否升序
		/// </summary>
		public bool OrderAsc { get; set; }


    /// <summary>
    /// One status pair in the combined status filter; property names become the JSON keys.
    /// </summary>
    public class OrderCombineStatus
    {



		public string main_status { get; set; }


		public string order_status { get; set; }



	}

        
        public string GetApiName()
	    {
            return "/order/searchList";
	    }

        public string GetMethod()
	    {
	        return "order.searchList";
	    }

        /// <summary>
        /// Numeric and boolean fields have no unset state, so they are always sent, with 0 or false
        /// when left untouched; presell_type is sent only when set.
        /// </summary>
        public IDictionary<string, string> GetParameters()
	    {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("product", this.Product);
            parameters.Add("b_type", this.BType);
            parameters.Add("after_sale_status_desc", this.AfterSaleStatusDesc);
            parameters.Add("tracking_no", this.TrackingNo);
            parameters.AddToFilterDefault("presell_type", this.PresellType);
            parameters.Add("order_type", this.OrderType);
            parameters.Add("create_time_start", this.CreateTimeStart);
            parameters.Add("create_time_end", this.CreateTimeEnd);
            parameters.Add("abnormal_order", this.AbnormalOrder);
            parameters.Add("trade_type", this.TradeType);
            // The combine status list is sent as raw JSON without the quote wrapping used by the
            // logistics requests; a null list becomes the text null.
            parameters.Add("combine_status",Newtonsoft.Json.JsonConvert.SerializeObject(this.CombineStatus));
            parameters.Add("update_time_start", this.UpdateTimeStart);
            parameters.Add("update_time_end", this.UpdateTimeEnd);
            parameters.Add("size", this.Size);
            parameters.Add("page", this.Page);
            parameters.Add("order_by", this.OrderBy);
            parameters.Add("order_asc", this.OrderAsc);

	        return parameters;
	    }

	}
}
