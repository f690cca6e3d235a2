using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// None is -1 so WaitPayMoney becomes 0 and the rest count up implicitly; adding a member
    /// mid-list shifts all later values.
    /// </summary>
    public enum OrderProductStatusEnum
    {
        /// <summary>
        /// NULL
        /// </summary>
        None = -1,
        /// <summary>
        /// 等待出库;（款到发货或者货到付款）
        /// </summary>
        WaitPayMoney,

        /// <summary>
        /// 等待发货;（担保交易）
        /// </summary>
        WaitSendGoods,

        /// <summary>
        /// 已配货;
        /// </summary>
        Alocatecargo,

        /// <summary>
        /// 已出库;
        /// </summary>
        Stockout,

        /// <summary>
        /// 已出库;
        /// </summary>
        Delivered,

        /// <summary>
        /// 已完成
        /// </summary>
        Finished,

        /// <summary>
        /// These trailing members continue the implicit count, InRefundment being 6.
        /// </summary>
        InRefundment,//退款中
        RefundmentSuccess,
        Canceled
    }
}
