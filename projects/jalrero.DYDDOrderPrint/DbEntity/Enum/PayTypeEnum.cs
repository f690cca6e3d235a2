using jalrero.DYDDOrderPrint.DbEntity;
using System;

namespace jalrero.DYDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public enum PayTypeEnum
    {
        /// <summary>
        /// Values start at 6, not 0, so default(PayTypeEnum) matches no named member.
        /// </summary>
        UNIFY = 6,
        STEPPAY = 7,
        COD = 8,
        CERTIFICATE = 9,
        // the names that this tool's order list (OrderListPresenter) uses
        All = -1,
        DanBao = 0,
        ZCFQ = 1,
        DHFQ = 2
    }
}
