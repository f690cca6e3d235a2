/*
 * Order states stored as integers; OrderStateGetter turns each value into display text.
 */
using System;

namespace Jalrero.OrderCommon.SubPlatformModule.Common.Enum
{
    /// <summary>
    /// 订单状态枚举
    /// </summary>
    public enum OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5
    }
}
