using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public enum RefundStateEnum
    {
        /// <summary>
        /// NO_RREFUND is -1, so WAIT_SELLER_AGREE becomes 0 and the rest count upward.
        /// </summary>
        NO_RREFUND=-1,
        WAIT_SELLER_AGREE,
        SELLER_DONT_AGREE,
        SELLER_AGREE,
        WAIT_SELLER_REVEIVE_PRODUCT,
        REFUND_SUCCESS,
        REFUND_CANCEL,


    }
}
