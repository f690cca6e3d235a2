/*
 * Payment methods numbered 6 to 9; 0, the enum default, matches no member.
 */
using jalrero.DDDDOrderPrint.DbEntity;
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public enum PayTypeEnum
    {
        UNIFY = 6,
        STEPPAY = 7,
        COD = 8,
        CERTIFICATE = 9
    }
}
