using System;

namespace jalrero.OrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Status of an order line; -1 means no status. The second summary line groups each code: 6 to
    /// 8 fall in the refunded group, everything below in the normal group.
    /// </summary>
    public enum OrderProductStatusEnum
    {
        /// <summary>
        /// -1
        /// 正常
        /// </summary>
        None = -1,

        /// <summary>
        /// 待买家付款到中间平台(发货之前)
        /// 0
        /// 正常
        /// </summary>
        WaitPayMoney = 0,
        /// <summary>
        /// 买家已付款,卖家未发货
        /// 1
        /// 正常
        /// </summary>
        WaitSendGoods = 1,
        /// <summary>
        /// 买家已付款,卖家正在配货
        /// 2
        /// 正常
        /// </summary>
        Alocatecargo = 2,
        /// <summary>
        /// 买家已付款,卖家缺货
        /// 3
        /// 正常
        /// </summary>
        Stockout = 3,
        /// <summary>
        /// 已发货
        /// 4
        /// 正常
        /// </summary>
        Delivered = 4,
        /// <summary>
        /// 已送达
        /// 5
        /// 正常
        /// </summary>
        Finished = 5,
        /// <summary>
        /// 退款退货中
        /// 6
        /// 已退款
        /// </summary>
        InRefundment = 6,
        /// <summary>
        /// 退款成功
        /// 7
        /// 已退款
        /// </summary>
        RefundmentSuccess = 7,
        /// <summary>
        /// 取消/关闭
        /// 8
        /// 已退款
        /// </summary>
        Canceled = 8
    }
}
