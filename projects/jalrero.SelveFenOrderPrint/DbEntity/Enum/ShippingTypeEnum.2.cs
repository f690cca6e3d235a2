using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum ShippingTypeEnum
    {
        /// <summary>
        /// 不需要物流
        /// </summary>
        DoNotTransport = 0,
        /// <summary>
        /// 卖家承担费用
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
        /// EMS
        /// </summary>
        EMS = 4
    }
}
