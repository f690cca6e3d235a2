/*
 * Shipping types, numbered 0 to 4 by their order here.
 */
using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public enum ShippingTypeEnum
    {
        DoNotTransport,
        SellerBear,
        Surface,
        Express,
        EMS
    }
}
