using System;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Filter values for the advanced order search. Integer codes use the stored state numbers, and
    /// the DateTime fields default to DateTime.MinValue when not set.
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        #region 属性
        /// <summary>
        /// 店铺id
        /// </summary>
        public Int32 shopId { get; set; }
        /// <summary>
        /// 付款方式
        /// </summary>
        public Int32 payType { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public Int32 orderState { get; set; }
        /// <summary>
        /// 退款状态
        /// </summary>
        public Int32 refundState { get; set; }
        /// <summary>
        /// 快递单状态
        /// </summary>
        public Int32 expressPrintState { get; set; }
        /// <summary>
        /// 发货单状态
        /// </summary>
        public Int32 sendPrintState { get; set; }

        /// <summary>
        /// 旗帜
        /// </summary>
        public Int32 evaluateState { get; set; }
        /// <summary>
        /// 卖家备注
        /// </summary>
        public Int32 remarkColor { get; set; }
        /// <summary>
        /// 杂单
        /// </summary>
        public Int32 billOfLoading { get; set; }

        /// <summary>
        /// Public fields rather than properties, so binding by property name does not see them.
        /// </summary>
        public string addressProvince;
        public string addressCity;
        public string addressDistrict;
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderCode { get; set; }
        /// <summary>
        /// 买家昵称
        /// </summary>
        public string buyerNick { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public string receiverName { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string receiverPhone { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string receiverAddress { get; set; }
        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyerMessage { get; set; }	
        /// <summary>
        /// 支付宝交易号
        /// </summary>
        public string TradeCode { get; set; }
        /// <summary>
        /// 付款人账号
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
        /// 商品规格属性(颜色分类:红色(包邮);尺码:S)
        /// </summary>
        public string productSellPropertys { get; set; }

        /// <summary>
        /// 订单时间状态,根据该状态值，指定下文使用orderStartTime还是orderEndTime查询
        /// </summary>
        public Int32 orderTimeState { get; set; }
        /// <summary>
        /// 下单时间-开始
        /// </summary>
        public DateTime orderStartTime { get; set; }
        /// <summary>
        /// 下单时间-结束
        /// </summary>
        public DateTime orderEndTime { get; set; }

        /// <summary>
        /// 付款时间状态,根据该状态值，指定下文使用payStartTime还是payEndTime查询
        /// </summary>
        public Int32 payTimeState { get; set; }
        /// <summary>
        /// 付款时间-开始
        /// </summary>
        public DateTime payStartTime { get; set; }
        /// <summary>
        /// 付款时间-结束
        /// </summary>
        public DateTime payEndTime { get; set; }

        /// <summary>
        /// 发货时间状态,根据该状态值，指定下文使用sendStartTime还是sendEndTime查询
        /// </summary>
        public Int32 sendtTimeState { get; set; }

        /// <summary>
        /// 发货时间-开始
        /// </summary>
        public DateTime sendStartTime { get; set; }
        /// <summary>
        /// 发货时间-结束
        /// </summary>
        public DateTime sendEndTime { get; set; }

        /// <summary>
        /// 打印时间状态,根据该状态值，指定下文使用printStartTime还是printEndTime查询
        /// </summary>
        public Int32 printTimeState { get; set; }

        /// <summary>
        /// 打印时间-开始
        /// </summary>
        public DateTime printStartTime { get; set; }
        /// <summary>
        /// 打印时间-结束
        /// </summary>
        public DateTime printEndTime { get; set; }

        /// <summary>
        /// A public field, unlike the other text filters, which are properties.
        /// </summary>
        public string scanSearch;
        public string Province { get; set; }
        #endregion
    }
}
