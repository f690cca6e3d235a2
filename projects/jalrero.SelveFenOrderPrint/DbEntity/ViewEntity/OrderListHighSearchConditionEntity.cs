using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Filter for the advanced order search. The int fields are codes whose meaning is set by the
    /// caller, and unset DateTime fields are DateTime.MinValue.
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        /// <summary>
        /// 淘宝店铺
        /// </summary>
        public int shopId
        {
            get;
            set;
        }

        /// <summary>
        /// 付款类型
        /// </summary>
        public string payType
        {
            get;
            set;
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int orderState
        {
            // This uses the OrderStateEnum integers, and -1 stands for unknown.
            get;
            set;
        }

        /// <summary>
        /// 是否催付
        /// </summary>
        public int isNeedInvoice
        {
           // The comment and the name disagree, so go by how the caller uses it.
           get;
           set;
        }

        /// <summary>
        /// 物流打印状态
        /// </summary>
        public int expressPrintState
        {
           get;
           set;
        }

        /// <summary>
        /// 配货打印状态
        /// </summary>
        public int sendPrintState
        {
           get;
           set;
        }

        /// <summary>
        /// 订单类型
        /// </summary>
        public int orderType
        {
           get;
           set;
        }

        /// <summary>
        /// 备注类型
        /// </summary>
        public int remarkColor
        {
           // This uses the numbers from GetRemarkColorByState, where -1 is all.
           get;
           set;
        }

        /// <summary>
        /// 货到付款
        /// </summary>
        public int billOfLoading
        {
           get;
           set;
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string orderCode
        { 
            get;
            set;
        }

        /// <summary>
        /// 买家昵称
        /// </summary>
        public string buyerNick
        {
            get;
            set;
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName
        {
            get;
            set;
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string productCode
        {
            get;
            set;
        }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string receiverName
        {
            get;
            set;
        }

        /// <summary>
        /// 收件人电话
        /// </summary>
        public string receiverPhone
        {
            get;
            set;
        }

        /// <summary>
        /// 收件人地址
        /// </summary>
        public string receiverAddress
        {
            get;
            set;
        }

        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyerMessage
        {
            get;
            set;
        }

        /// <summary>
        /// 交易号
        /// </summary>
        public string TradeCode
        {
            get;
            set;
        }

        /// <summary>
        /// 支付账号
        /// </summary>
        public string paypalAccount
        {
            get;
            set;
        }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string logisticsNo
        {
            get;
            set;
        }

        /// <summary>
        /// 卖家备注
        /// </summary>
        public string sellerRemark
        {
            get;
            set;
        }

        /// <summary>
        /// 下单时间开关
        /// </summary>
        public int orderTimeState
        {
            // This switch decides whether orderStartTime and orderEndTime apply.
            get;
            set;
        }

        /// <summary>
        /// 下单开始时间
        /// </summary>
        public DateTime orderStartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 下单结束时间
        /// </summary>
        public DateTime orderEndTime
        {
            get;
            set;
        }
        /// <summary>
        /// 付款时间开关
        /// </summary>
        public int payTimeState
        {
            get;
            set;
        }

        /// <summary>
        /// 付款开始时间
        /// </summary>
        public DateTime payStartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 付款结束时间
        /// </summary>
        public DateTime payEndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 发货时间开关
        /// </summary>
        public int sendtTimeState
        {
            // The name is spelt "sendt" as it stands.
            get;
            set;
        }

        /// <summary>
        /// 发货开始时间
        /// </summary>
        public DateTime sendStartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 发货结束时间
        /// </summary>
        public DateTime sendEndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 打印时间开关
        /// </summary>
        public int printTimeState
        {
            get;
            set;
        }

        /// <summary>
        /// 打印开始时间
        /// </summary>
        public DateTime printStartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 打印结束时间
        /// </summary>
        public DateTime printEndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 收件人解决
        /// </summary>
        public string addressProvince;

        /// <summary>
        /// Province is a property separate from the addressProvince field, and the two are not kept
        /// in sync.
        /// </summary>
        public string Province
        {
            get;
            set;
        }

        /// <summary>
        /// addressCity and addressDistrict are public fields, not properties, so binding that only
        /// sees properties skips them.
        /// </summary>
        public string addressCity;

        public string addressDistrict;
    }
}
