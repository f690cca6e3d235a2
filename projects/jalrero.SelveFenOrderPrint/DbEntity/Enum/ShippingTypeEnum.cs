using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流方式枚举
    /// </summary>
    public enum ShippingTypeEnum
    {
        /// <summary>
        /// 无需物流
        /// </summary>
        DoNotTransport = 0,
        /// <summary>
        /// 卖家包邮
        /// </summary>
        SellerBear = 1,
        /// <summary>
        /// 平邮
        /// </summary>
        Surface = 2,
        /// <summary>
        /// 快递
        /// </summary>
        Express = 3,
        /// <summary>
        /// Ems
        /// </summary>
        EMS = 4,
    }
}
