using System;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.DbEntity.ViewEntity
{
    /// <summary>
    /// Plain holder for the advanced order-list filters, and nothing here checks the values. Int
    /// filters start at 0 and strings at null, so an unset filter and one set to 0 look the same. A
    /// new instance has orderTimeState, payTimeState, sendtTimeState and printTimeState at 0, which
    /// per their summaries means include. Both bounds of each range stay at DateTime.MinValue
    /// unless the caller sets them. fenxiaoId and tcOrderId are strings here, while the order item
    /// stores those ids as long. addressProvince, addressCity and addressDistrict are public
    /// fields, not properties, so anything that reads only properties, such as reflection over
    /// GetProperties or data binding, skips them. Province is the only region property.
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        /// <summary>
        /// 店铺Id
        /// </summary>
        public int shopId { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public int payType { get; set; }
        /// <summary>
        /// 订单支付状态
        /// </summary>
        public int orderState { get; set; }
        /// <summary>
        /// 订单退款状态
        /// </summary>
        public int refundState { get; set; }
        /// <summary>
        /// 打印快递单状态
        /// </summary>
        public int expressPrintState { get; set; }
        /// <summary>
        /// 打印发货单状态
        /// </summary>
        public int sendPrintState { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public int tradeType { get; set; }
        /// <summary>
        /// 订单备注颜色
        /// </summary>
        public int remarkColor { get; set; }
        /// <summary>
        /// 物流单号状态
        /// </summary>
        public int billOfLoading { get; set; }
        /// <summary>
        /// 供销平台单号是否存在
        /// </summary>
        public string fenxiaoId { get; set; }
        /// <summary>
        /// 分销商单号是否存在
        /// </summary>
        public string tcOrderId { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderCode { get; set; }
        /// <summary>
        /// 买家昵称
        /// </summary>
        public string buyerNick { get; set; }
        /// <summary>
        /// 订单商品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public string receiverName { get; set; }
        /// <summary>
        /// 收件人电话
        /// </summary>
        public string receiverPhone { get; set; }
        /// <summary>
        /// 收件地址
        /// </summary>
        public string receiverAddress { get; set; }
        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyerMessage { get; set; }
        /// <summary>
        /// 交易编号
        /// </summary>
        public string TradeCode { get; set; }
        /// <summary>
        /// 支付宝帐号
        /// </summary>
        public string paypalAccount { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string logisticsNo { get; set; }
        /// <summary>
        /// 卖家备注
        /// </summary>
        public string sellerRemark { get; set; }
        /// <summary>
        /// 订单时间状态
        /// 0：下单时间  包含
        /// 1：下单时间 不包含
        /// 2：下单时间 不限
        /// </summary>
        public int orderTimeState { get; set; }
        /// <summary>
        /// 下单开始时间
        /// </summary>
        public DateTime orderStartTime { get; set; }
        /// <summary>
        /// 下单结束时间
        /// </summary>
        public DateTime orderEndTime { get; set; }
        /// <summary>
        /// 付款时间状态
        /// 0：付款 时间  包含
        /// 1：付款 时间 不包含
        /// 2：付款 时间 不限
        /// </summary>
        public int payTimeState { get; set; }
        /// <summary>
        /// 付款时间开始时间
        /// </summary>
        public DateTime payStartTime { get; set; }
        /// <summary>
        /// 付款时间结束时间
        /// </summary>
        public DateTime payEndTime { get; set; }
        /// <summary>
        /// 发货时间状态
        /// 0：发货 时间  包含
        /// 1：发货 时间 不包含
        /// 2：发货 时间 不限
        /// </summary>
        public int sendtTimeState { get; set; }
        /// <summary>
        /// 发货时间开始时间
        /// </summary>
        public DateTime sendStartTime { get; set; }
        /// <summary>
        /// 发货时间结束时间
        /// </summary>
        public DateTime sendEndTime { get; set; }
        /// <summary>
        /// 打印时间状态
        /// 0：打印 时间  包含
        /// 1：打印 时间 不包含
        /// 2：打印 时间 不限
        /// </summary>
        public int printTimeState { get; set; }
        /// <summary>
        /// 打印时间开始时间
        /// </summary>
        public DateTime printStartTime { get; set; }
        /// <summary>
        /// 打印时间结束时间
        /// </summary>
        public DateTime printEndTime { get; set; }

        #region  地区
        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 省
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

        #endregion
   
    }
}
