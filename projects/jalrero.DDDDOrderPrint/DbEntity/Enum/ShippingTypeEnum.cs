using jalrero.DDDDOrderPrint.DbEntity;
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流配送方式
    /// </summary>
    public enum ShippingTypeEnum
    {
        /// <summary>
        /// 无需物流
        /// </summary>
        DoNotTransport=0,
        /// <summary>
        /// 卖家承担运费
        /// </summary>
        SellerBear=1,
        /// <summary>
        /// 平邮
        /// </summary>
        Surface=2,
        /// <summary>
        /// 快递
        /// </summary>
        Express=3,
        /// <summary>
        /// EMS
        /// </summary>
        EMS=4,
    }
}
