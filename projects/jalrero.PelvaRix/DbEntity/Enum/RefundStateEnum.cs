/*
 * Refund state values; NO_RREFUND is -1, and value 1 is left unassigned between 0 and 2.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 退款状态枚举
    /// </summary>
    public enum RefundStateEnum
    {
        NO_RREFUND = -1,
        退款审核中 = 0,
        退款处理中 = 2,
        退款关闭 = 3,
        退款成功 = 4,
        退款取消 = 5,
        已拒绝退款 = 6,
        退款失败 = 7
    }
}
