namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    using System;

    /// <summary>
    /// 订单列表高级查询条件
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        public int shopId { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public int payType { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int orderState { get; set; }

        /// <summary>
        /// 退款状态
        /// </summary>
        public int refundState { get; set; }

        /// <summary>
        /// 快递打印状态
        /// </summary>
        public int expressPrintState { get; set; }

        /// <summary>
        /// 发货单打印状态
        /// </summary>
        public int sendPrintState { get; set; }

        /// <summary>
        /// 评价状态
        /// </summary>
        public int evaluateState { get; set; }

        /// <summary>
        /// 备注颜色
        /// </summary>
        public int remarkColor { get; set; }

        /// <summary>
        /// 提单号
        /// </summary>
        public int billOfLoading { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderCode { get; set; }

        /// <summary>
        /// 买家网名
        /// </summary>
        public string buyerNick { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string productName { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string productCode { get; set; }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string receiverName { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string receiverPhone { get; set; }

        /// <summary>
        /// 收件人地址
        /// </summary>
        public string receiverAddress { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyerMessage { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string TradeCode { get; set; }

        /// <summary>
        /// 交易流水号
        /// </summary>
        public string paypalAccount { get; set; }

        /// <summary>
        /// 物流编号
        /// </summary>
        public string logisticsNo { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        public string sellerRemark { get; set; }

        /// <summary>
        /// 订单时间状态
        /// </summary>
        public int orderTimeState { get; set; }

        /// <summary>
        /// 订单时间 开始时间
        /// </summary>
        public DateTime orderStartTime { get; set; }

        /// <summary>
        /// 订单时间 结束时间
        /// </summary>
        public DateTime orderEndTime { get; set; }

        /// <summary>
        /// 付款时间状态
        /// </summary>
        public int payTimeState { get; set; }

        /// <summary>
        /// 付款时间 开始时间
        /// </summary>
        public DateTime payStartTime { get; set; }

        /// <summary>
        /// 付款时间 结束时间
        /// </summary>
        public DateTime payEndTime { get; set; }

        /// <summary>
        /// 发货时间状态
        /// </summary>
        public int sendtTimeState { get; set; }

        /// <summary>
        /// 发货时间 开始时间
        /// </summary>
        public DateTime sendStartTime { get; set; }

        /// <summary>
        /// 发货时间 结束时间
        /// </summary>
        public DateTime sendEndTime { get; set; }

        /// <summary>
        /// 打印时间状态
        /// </summary>
        public int printTimeState { get; set; }

        /// <summary>
        /// 打印时间 开始时间
        /// </summary>
        public DateTime printStartTime { get; set; }

        /// <summary>
        /// 打印时间 结束时间
        /// </summary>
        public DateTime printEndTime { get; set; }

        /// <summary>
        /// 省市
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public string addressProvince;

        /// <summary>
        /// 市
        /// </summary>
        public string addressCity;

        /// <summary>
        /// 区
        /// </summary>
        public string addressDistrict;
    }
}
