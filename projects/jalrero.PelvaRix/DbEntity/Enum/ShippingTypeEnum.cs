/*
 * Shipping method values 0 to 4 in declaration order, labelled by ShippingTypeGetter.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 运送方式枚举
    /// </summary>
    public enum ShippingTypeEnum
    {
        DoNotTransport = 0,
        SellerBear = 1,
        Surface = 2,
        Express = 3,
        EMS = 4
    }
}
