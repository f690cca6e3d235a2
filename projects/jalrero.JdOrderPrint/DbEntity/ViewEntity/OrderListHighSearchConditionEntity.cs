/*
 * Collects advanced order-list search criteria. These are address parts, shop, state and color
 * numbers, text keys, and four time ranges, each paired with an int state.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    public class OrderListHighSearchConditionEntity
    {
        /// <summary>
        /// The three address parts are public fields, unlike the other members, so reflection or
        /// binding that reads only properties skips them. The Province property is separate from
        /// addressProvince, and nothing keeps the two in step.
        /// </summary>
        public string addressProvince;
        public string addressCity;
        public string addressDistrict;

        public int shopId { get; set; }
        /// <summary>
        /// payType is a string while the other filters are ints, so it needs conversion before it
        /// can be compared with PayTypeEnum values.
        /// </summary>
        public string payType { get; set; }
        public int orderState { get; set; }
        public int isNeedInvoice { get; set; }
        public int expressPrintState { get; set; }//快递打印状态
        public int sendPrintState { get; set; }//发货打印状态

        public int orderType { get; set; }
        public int remarkColor { get; set; }
        public int billOfLoading { get; set; } //发货状态

        /// <summary>
        ///订单编号
        /// </summary>
        public string orderCode { get; set; }
        public string buyerNick { get; set; }
        public string productName { get; set; }
        public string productCode { get; set; }
        public string receiverName { get; set; }
        public string receiverPhone { get; set; }
        public string receiverAddress { get; set; }
        public string buyerMessage { get; set; }
        public string TradeCode { get; set; }
        public string paypalAccount { get; set; }
        public string logisticsNo { get; set; }
        public string sellerRemark { get; set; }

        /// <summary>
        /// Each range is a state int plus a start and end DateTime; an unset DateTime stays
        /// DateTime.MinValue.
        /// </summary>
        public int orderTimeState { get; set; }
        public DateTime orderStartTime { get; set; }
        public DateTime orderEndTime { get; set; }

        public int payTimeState { get; set; }
        public DateTime payStartTime { get; set; }
        public DateTime payEndTime { get; set; }

        public int sendtTimeState { get; set; }
        public DateTime sendStartTime { get; set; }
        public DateTime sendEndTime { get; set; }

        public int printTimeState { get; set; }
        public DateTime printStartTime { get; set; }
        public DateTime printEndTime { get; set; }

        //地址

        public string Province { get; set; }
    }
}
