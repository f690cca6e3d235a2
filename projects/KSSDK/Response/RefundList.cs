/*
 * Pairs a refund id with its status string, and OrderProductInfoList holds these in refundList.
 */
using Newtonsoft.Json;
using KSSDK.Common;
namespace KSSDK.Response
{
    public class RefundList
    {
        public string refundId { get; set; }
        /// <summary>
        /// 售后状态岔值。ALL-退款退货,NO-未发起退款退货,WAIT_SELLER_AGREE-退款退货中(可在内部详情购买中进行操作),C_REJECT-退款退货失败(可再次申请)，T_REFUNDING-退款中，T_SUCCESS-退款退货成功.WAIT_BUYER_RETURN_GOODS-待用户退货,WAIT_SELLER_CONFIRM_GOODS-待商家收货确认，PROCESSING-用户已发货，SELLER_DELIVERY-商家已发货
        /// </summary>
        public string refundStatus { get; set; }
    }

}
