/*
 * Refund states with NO_RREFUND at -1; the numbering skips 1, so a stored 1 matches no name.
 */
using jalrero.DDDDOrderPrint.DbEntity;
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 退款状态
    /// </summary>
    public enum RefundStateEnum
    {
        NO_RREFUND=-1,
        /// <summary>
        /// 0 is also the enum default.
        /// </summary>
        退款审核中 = 0,
        退款处理中 = 2,
        退款关闭 = 3,
        退款成功 = 4,
        退款取消 = 5,
        已拒绝退款 = 6,
    }
}
