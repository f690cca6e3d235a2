/*
 * Holds one refund as read from the data key of the refund-detail response. It keeps ids, fee,
 * status, reasons, times and negotiation fields as strings, along with the seller's image list and
 * logistics.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class RefundDetial
    {
        public string refundId { get; set; }
        public string oid { get; set; }
        public string skuId { get; set; }
        public string relSkuId { get; set; }
        /// <summary>
        /// refundFee is text, so it needs a parse before amounts are compared or summed.
        /// </summary>
        public string refundFee { get; set; }
        public string status { get; set; }
        public string buyerId { get; set; }
        public string sellerId { get; set; }
        public string handlingWay { get; set; }
        public string refundType { get; set; }
        public string refundReason { get; set; }
        public string refundDesc { get; set; }
        public string submitTime { get; set; }
        public string createTime { get; set; }
        public string updateTime { get; set; }
        public string sellerDisagreeReason { get; set; }
        public string sellerDisagreeDesc { get; set; }
        public List<string> sellerDisagreeImages { get; set; }
        public string negotiateStatus { get; set; }
        public string negotiateReason { get; set; }
        public string negotiateUpdateTime { get; set; }
        public string timeLimitNegotiateChange { get; set; }
        public string validNegotiateBuyerModifyTimeStamp { get; set; }
        /// <summary>
        /// This property is named with a capital L. Newtonsoft falls back to a case-insensitive
        /// match when reading, so a JSON key logisticsInfo still fills it.
        /// </summary>
        public LogisticsInfo LogisticsInfo { get; set; }
    }

}
