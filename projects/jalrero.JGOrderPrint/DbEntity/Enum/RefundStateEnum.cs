using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// NO_RREFUND is -1, so WAIT_SELLER_AGREE is 0 and the rest follow implicitly; order carries
    /// the stored value.
    /// </summary>
    public enum RefundStateEnum
    {
        /// <summary>
        /// 没有！！
        /// </summary>
        NO_RREFUND = -1,

        /// <summary>
        /// 退款待审批
        /// </summary>
        WAIT_SELLER_AGREE,

        /// <summary>
        /// 退款审核未通过;
        /// </summary>
        SELLER_DONT_AGREE,

        /// <summary>
        /// 退款待买家修改;
        /// </summary>
        SELLER_AGREE,

        /// <summary>
        /// 退款需卖家确认收货;
        /// </summary>
        WAIT_SELLER_REVEIVE_PRODUCT,

        /// <summary>
        /// 退款成功!
        /// </summary>
        REFUND_SUCCESS,

        /// <summary>
        /// 退款关闭；
        /// </summary>
        REFUND_CANCEL
    }
}
