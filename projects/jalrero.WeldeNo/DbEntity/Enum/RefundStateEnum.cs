// RefundStateEnum (this tool's copy after the order query tool's): copied from projects/jalrero.OrderPrint/DbEntity/Enum/RefundStateEnum.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.WeldeNo.DbEntity.Enum
{
    /// <summary>
    /// -1 means the order has no refund; 0 to 5 trace the refund flow from request to success or
    /// cancel.
    /// </summary>
    public enum RefundStateEnum
    {
        /// <summary>
        /// 无退款
        /// -1
        /// </summary>
        NO_RREFUND = -1,
        /// <summary>
        /// 买家已经申请退款，等待卖家同意
        /// 0
        /// </summary>
        WAIT_SELLER_AGREE = 0,

        /// <summary>
        /// 卖家不同意协议，等待买家修改
        /// 1
        /// </summary>
        SELLER_DONT_AGREE = 1,

        /// <summary>
        /// 卖家已经同意退款，等待买家退货
        /// 2
        /// </summary>
        SELLER_AGREE = 2,

        /// <summary>
        /// 买家已经退货，等待卖家确认收货
        /// 3
        /// </summary>
        WAIT_SELLER_REVEIVE_PRODUCT = 3,

        /// <summary>
        /// 退款成功，交易关闭
        /// 4
        /// </summary>
        REFUND_SUCCESS = 4,

        /// <summary>
        /// 退款取消，卖家没有同意付款
        /// 5
        /// </summary>
        REFUND_CANCEL = 5,
        未退款 = NO_RREFUND, 买家已经申请退款_等待卖家同意 = WAIT_SELLER_AGREE, 卖家拒绝退款 = SELLER_DONT_AGREE, 卖家已经同意退款_等待买家退货 = SELLER_AGREE, 买家已经退货_等待卖家确认收货 = WAIT_SELLER_REVEIVE_PRODUCT, 退款成功 = REFUND_SUCCESS, 关闭退款 = REFUND_CANCEL,
        全部 = -2, 无退款 = NO_RREFUND, 退款中 = WAIT_SELLER_AGREE, 部分退款 = 6, 已退款 = REFUND_SUCCESS, 关闭 = REFUND_CANCEL, 退款失败 = SELLER_DONT_AGREE,
        // the names this tool's order list gives them
        RefundAll = 全部, WaitBuyerApply = WAIT_SELLER_AGREE, WaitBuyerShipped = SELLER_AGREE, WaitBuyerConfirm = WAIT_SELLER_REVEIVE_PRODUCT, WaitSellerConfirm = SELLER_DONT_AGREE, RefundSuccess = REFUND_SUCCESS
    }
}
