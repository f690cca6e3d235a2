// PayTypeEnum: this tool's copy of the same class of another order tool (projects/jalrero.DDDDOrderPrint/DbEntity/Enum); no part holds this tool's.
using jalrero.VPHOrderPrint.DbEntity;
using System;

namespace jalrero.VPHOrderPrint.DbEntity.Enum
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
        // the names the order list's trade-type filter uses: a paid trade is the unified flow, cash on delivery the COD flow; same-city and distribution sales have no platform flow of their own
        Payment = UNIFY,
        CashOnDelivery = COD,
        TcSales = 10,
        FxSales = 11,
        // the names this tool's order list uses for its trade-type filter: paid online, paid in steps (presale), paid by voucher
        OnLine = UNIFY,
        Previous = STEPPAY,
        Switch = CERTIFICATE
    }
}
