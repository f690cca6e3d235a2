/*
 * Holds one whole order despite its list-like name: buyer, seller and distributor, fees, status,
 * times, notes, the shipping address, and the order's lines in orderProductInfoList. CpsData and
 * Data hold lists of these, and the two detail responses each hold one.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class orderInfoList
    {
        public string payTime { get; set; }
        public string oid { get; set; }
        public string distributorId { get; set; }
        public string distributorName { get; set; }
        public string buyerId { get; set; }
        public string buyerNick { get; set; }
        public string sellerId { get; set; }
        public string sellerNick { get; set; }
        public string mobile { get; set; }
        /// <summary>
        /// The address is read through ConvertAddress rather than the default mapping, so its JSON
        /// form is whatever that converter accepts.
        /// </summary>
        [JsonConverter(typeof(ConvertAddress))]
        public ShipAddress address { get; set; }

        public string refund { get; set; }
        public string totalFee { get; set; }
        public string discountFee { get; set; }
        public string expressFee { get; set; }
        public string status { get; set; }
        public string settlementTime { get; set; }
        public string settlementSuccessTime { get; set; }
        public string commissionRate { get; set; }
        public string estimatedIncome { get; set; }
        public string sendTime { get; set; }
        public string refundTime { get; set; }
        public string createTime { get; set; }
        public string updateTime { get; set; }
        public string num { get; set; }
        public string remark { get; set; }
        public List<string> sellerNoteList { get; set; }
        /// <summary>
        /// 订单类型，0-全部，1-自营订单，2-CPS订单
        /// </summary>
        public string cpsType { get; set; }
        public string promiseTimeStampOfDelivery { get; set; }
        /// <summary>
        /// Each entry is one order line with its own logistics, alongside the order-level
        /// LogisticsInfo below.
        /// </summary>
        public List<OrderProductInfoList> orderProductInfoList { get; set; }
        /// <summary>
        /// 订单物流信息
        /// </summary>
        public LogisticsInfo LogisticsInfo { get; set; }
    }

}
