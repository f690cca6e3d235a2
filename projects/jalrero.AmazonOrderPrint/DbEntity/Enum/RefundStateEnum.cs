/*
 * Refund states: NO_RREFUND is -1, and the rest count up from 0 to 5 in order.
 */
using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public enum RefundStateEnum
    {
        NO_RREFUND=-1,
        WAIT_SELLER_AGREE,
        SELLER_DONT_AGREE,
        SELLER_AGREE,
        WAIT_SELLER_REVEIVE_PRODUCT,
        REFUND_SUCCESS,
        REFUND_CANCEL,
        /// <summary>
        /// All and NoRefund both equal NO_RREFUND (-1). The other aliases take 0, 1, 2, 4 and 5, so
        /// 3 has no alias.
        /// </summary>
        All = NO_RREFUND, NoRefund = NO_RREFUND, Refunding = WAIT_SELLER_AGREE, RefundRefuse = SELLER_DONT_AGREE, RefundAgree = SELLER_AGREE, RefundSuccessful = REFUND_SUCCESS, RefundClosed = REFUND_CANCEL // the names the order list's refund filter reads


    }
}
