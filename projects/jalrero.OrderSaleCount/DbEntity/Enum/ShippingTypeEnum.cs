// ShippingTypeEnum of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Enum/ShippingTypeEnum.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.Enum
{
    /// <summary>
    /// Shipping method codes 0 to 4, labelled by ShippingTypeGetter.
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
        /// EMS
        /// </summary>
        EMS = 4
    }
}
