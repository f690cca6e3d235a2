/*
 * Payment type values; 3 to 5 are unused, and PayTypeGetter returns an empty string for them.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 订单付款方式枚举
    /// </summary>
    public enum PayTypeEnum
    {
        Delivery = 0,
        WeChat = 1,
        Alipay = 2,
        UNIFY = 6,
        STEPPAY = 7,
        COD = 8,
        CERTIFICATE = 9
    }
}
