using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum RefundStateEnum
    {
        /// <summary>
        /// 没有退款
        /// </summary>
        NO_RREFUND=-1,
        /// <summary>
        /// 买家已经申请退款，等待卖家同意
        /// </summary>
        WAIT_SELLER_AGREE = 0,

        /// <summary>
        /// 卖家不同意协议，等待买家修改
        /// </summary>
        SELLER_DONT_AGREE = 1,

        /// <summary>
        /// 卖家已经同意退款，等待买家退货
        /// </summary>
        SELLER_AGREE = 2,

        /// <summary>
        /// 买家已经退货，等待卖家确认收货
        /// </summary>
        WAIT_SELLER_REVEIVE_PRODUCT = 3,

        /// <summary>
        /// 退款成功
        /// </summary>
        REFUND_SUCCESS = 4,

        /// <summary>
        /// 退款关闭
        /// </summary>
        REFUND_CANCEL = 5
    }
}
