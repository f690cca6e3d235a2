using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum RefundStateEnum
    {
        /// <summary>
        /// 无退款
        /// -1
        /// </summary>
        NO_RREFUND = -1,

        /// <summary>
        /// 等待买家退货
        ///等待卖家同意退款
        ///0
        /// </summary>
        WAIT_SELLER_AGREE = 0,
        /// <summary>
        /// 卖家不同意退款
        /// 1
        /// </summary>
        SELLER_DONT_AGREE = 1,

        /// <summary>
        /// 卖家同意退款
        /// 2
        /// </summary>
        SELLER_AGREE = 2,

        /// <summary>
        /// 等待卖家确认收货
        /// 等待卖家确认收到退货
        /// 3
        /// </summary>
        WAIT_SELLER_REVEIVE_PRODUCT = 3,

        /// <summary>
        /// 退款成功
        /// 4
        /// </summary>
        REFUND_SUCCESS = 4,

        /// <summary>
        /// 退款取消
        /// 5
        /// </summary>
        REFUND_CANCEL = 5,
    }
}
