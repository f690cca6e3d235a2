/*
 * Maps the batch status reply. Order ids that could not be queried go to FailList. Found orders
 * come back as orderStatus records giving order-state and after-sale-state codes.
 */
using System.Collections.Generic;
using ELVIVEL.Common;
using Newtonsoft.Json;

namespace ELVIVEL.Response
{
    public class OrderBatchGetStatusResponse : GALLATORResponse
    {
        private orderBatchStatusInfo data_;

        /// <summary>
        /// 结果信息
        /// </summary>
        [JsonProperty("data")]
        public orderBatchStatusInfo Data { get => data_; set => data_ = value; }
    }

    /// <summary>
    /// Either list is left null when its JSON key is missing, so null-check before iterating.
    /// </summary>
    public class orderBatchStatusInfo
    {
        private List<string> failList_;
        private List<orderStatus> orderStatusList_;

        /// <summary>
        /// 查询失败的订单列表
        /// </summary>
        [JsonProperty("fail_list")]
        public List<string> FailList { get => failList_; set => failList_ = value; }
        /// <summary>
        /// 返回不为空，代表有查询成功的订单，结构见附录
        /// </summary>
        [JsonProperty("order_status_list")]
        public List<orderStatus> OrderStatusList { get => orderStatusList_; set => orderStatusList_ = value; }
    }

    /// <summary>
    /// These status codes differ from the filter codes of OrderListRequest. For example, 5 means
    /// completed here, but as a list filter 5 selects cancelled orders; likewise, after-sale code 1
    /// means no after-sale order here rather than all.
    /// </summary>
    public class orderStatus
    {
        private string orderViewId_;
        private int orderStatus_;
        private int afterSaleStatus_;

        /// <summary>
        /// 美团订单ID
        /// </summary>
        [JsonProperty("order_view_id")]
        public string OrderViewId { get => orderViewId_; set => orderViewId_ = value; }
        /// <summary>
        /// 订单状态：1-等待平台确认，2-平台处理中，3-待接单，4-配送中，5-已完成订单，6-已取消订单，7-已关闭订单，8-待退款；islaunched为1时，status返回2YUYUE
        /// </summary>
        [JsonProperty("order_status")]
        public int OrderStatus { get => orderStatus_; set => orderStatus_ = value; }
        /// <summary>
        /// 1-无售后单，2-已退款，3-退款中，4-已提交，5-已拒绝
        /// </summary>
        [JsonProperty("after_sale_status")]
        public int AfterSaleStatus { get => afterSaleStatus_; set => afterSaleStatus_ = value; }
    }
}
