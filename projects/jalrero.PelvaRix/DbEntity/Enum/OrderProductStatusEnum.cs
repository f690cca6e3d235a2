/*
 * Order line item status values: 0 to 8 without gaps, with None at -1 outside that range.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 订单商品明细状态枚举
    /// </summary>
    public enum OrderProductStatusEnum
    {
        None = -1,
        WaitPayMoney = 0,
        WaitSendGoods = 1,
        Alocatecargo = 2,
        Stockout = 3,
        Delivered = 4,
        Finished = 5,
        InRefundment = 6,
        RefundmentSuccess = 7,
        Canceled = 8
    }
}
