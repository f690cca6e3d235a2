// ShippingTypeEnum: this tool's copy of the Tmall purchase-order tool's (projects/jalrero.CaiGouDan), which ShippingTypeGetter reads; no part of this tool holds it.
// ShippingTypeEnum: copied from projects/jalrero.OrderPrint/DbEntity/Enum/ShippingTypeEnum.cs (the same class of the Taobao order tool), with the two types that ShippingTypeGetter of this tool names (自提, 物流发货).
using System;

namespace jalrero.VPHOrderPrint.DbEntity.Enum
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
        EMS = 4,
        SELF_PICKUP = 5,
        LOGISTICS = 6
    }
}
