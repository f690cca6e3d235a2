/*
 * Holds one line of an order: SKU and item ids, prices, counts and times as strings, plus the
 * refund status, a list of refunds, CPS details, earlier SKU data and the line's own logistics.
 * orderInfoList holds a list of these in orderProductInfoList.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class OrderProductInfoList
    {
        public string oid { get; set; }
        public string tid { get; set; }
        public string buyerId { get; set; }
        public string skuId { get; set; }
        public string skuNick { get; set; }
        public string skuDesc { get; set; }
        public string itemId { get; set; }
        public string itemTitle { get; set; }
        public string itemLinkUrl { get; set; }
        public string itemPicUrl { get; set; }
        public string relItemId { get; set; }
        public string relSkuId { get; set; }
        /// <summary>
        /// num and the price fields are strings, so arithmetic needs a parse and must handle null
        /// when the JSON omits them.
        /// </summary>
        public string num { get; set; }
        public string originalPrice { get; set; }
        public string price { get; set; }
        public string discountFee { get; set; }
        public string createTime { get; set; }
        public string updateTime { get; set; }
        public string refundId { get; set; }
        /// <summary>
        /// ALL-退款退货,NO-未发起退款退货,WAIT_SELLER_AGREE-退款退货中(可在内部详情购买中进行操作),C_REJECT-退款退货失败(可再次申请)，T_REFUNDING-退款中，T_SUCCESS-退款退货成功.WAIT_BUYER_RETURN_GOODS-待用户退货,WAIT_SELLER_CONFIRM_GOODS-待商家收货确认，PROCESSING-用户已发货，SELLER_DELIVERY-商家已发货
        /// </summary>
        public string refundStatus { get; set; }
        /// <summary>
        /// refundList stays null rather than empty when the JSON has no such key.
        /// </summary>
        public List<RefundList> refundList { get; set; }
        public string itemType { get; set; }
        /// <summary>
        /// Cps百应订单信息
        /// </summary>
        public cpsInfo cpsInfo { get; set; }
        /// <summary>
        /// 修改商品信息列表
        /// </summary>
        public PrevInfo prevInfo { get; set; }
        /// <summary>
        /// 子订单物流信息
        /// </summary>
        public LogisticsInfo logisticsInfo { get; set; }
    }

}
