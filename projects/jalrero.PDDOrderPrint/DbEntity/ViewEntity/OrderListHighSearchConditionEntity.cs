using System;

namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 高级搜索条件无任何条件无任何实体
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        /// <summary>
        /// 地址省
        /// </summary>
        public string addressProvince;
        /// <summary>
        /// 地址市
        /// </summary>
        public string addressCity;
        /// <summary>
        /// 地址区
        /// </summary>
        public string addressDistrict;
        /// <summary>
        /// 扫描界面搜索
        /// </summary>
        public string scanSearch;
        /// <summary>
        /// 默认
        /// </summary>
        public int shopId { get; set; }
        /// <summary>
        /// 支付类型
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
        /// 快递单打印状态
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
        /// 备注类型
        /// </summary>
        public int remarkColor { get; set; }
        /// <summary>
        /// 载货单状态
        /// </summary>
        public int billOfLoading { get; set; }
        /// <summary>
        /// 分页
        /// </summary>
        public int pageNum { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderCode { get; set; }
        /// <summary>
        /// 买家昵称
        /// </summary>
        public string buyerNick { get; set; }
        /// <summary>
        /// 宝贝名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 宝贝简称
        /// </summary>
        public string shortTitle { get; set; }
        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string receiverName { get; set; }
        /// <summary>
        /// 收货人手机
        /// </summary>
        public string receiverPhone { get; set; }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string receiverAddress { get; set; }
        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyerMessage { get; set; }
        /// <summary>
        /// 交易单号
        /// </summary>
        public string TradeCode { get; set; }
        /// <summary>
        /// 支付账号
        /// </summary>
        public string paypalAccount { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string logisticsNo { get; set; }
        /// <summary>
        /// 卖家留言
        /// </summary>
        public string sellerRemark { get; set; }
        /// <summary>
        /// 商品属性
        /// </summary>
        public string productSellPropertys { get; set; }

        /// <summary>
        /// 下单时间状态
        /// </summary>
        public int orderTimeState { get; set; }
        /// <summary>
        /// 下单起始时间
        /// </summary>
        public DateTime orderStartTime { get; set; }
        /// <summary>
        /// 下单截至时间
        /// </summary>
        public DateTime orderEndTime { get; set; }

        /// <summary>
        /// 付款时间状态
        /// </summary>
        public int payTimeState { get; set; }
        /// <summary>
        /// 付款起始时间
        /// </summary>
        public DateTime payStartTime { get; set; }
        /// <summary>
        /// 付款截至时间
        /// </summary>
        public DateTime payEndTime { get; set; }

        /// <summary>
        /// 发货时间状态
        /// </summary>
        public int sendtTimeState { get; set; }
        /// <summary>
        /// 发货起始时间
        /// </summary>
        public DateTime sendStartTime { get; set; }
        /// <summary>
        /// 发货截至时间
        /// </summary>
        public DateTime sendEndTime { get; set; }

        /// <summary>
        /// 打印时间状态
        /// </summary>
        public int printTimeState { get; set; }
        /// <summary>
        /// 打印起始时间
        /// </summary>
        public DateTime printStartTime { get; set; }
        /// <summary>
        /// 打印截至时间
        /// </summary>
        public DateTime printEndTime { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }


    }
}
