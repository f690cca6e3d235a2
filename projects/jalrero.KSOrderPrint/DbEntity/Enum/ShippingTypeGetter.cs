/*
 * Returns the Chinese label for a ShippingTypeEnum value from 0 to 4, e.g. Express (3) gives "快递";
 * any value outside that range, such as one cast from 5, yields an empty string.
 */
using System;

namespace jalrero.KSOrderPrint.DbEntity.Enum
{
    public class ShippingTypeGetter
    {
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType)
        {
            switch (shipingType)
            {
                case ShippingTypeEnum.DoNotTransport:
                    return "无需物流";
                case ShippingTypeEnum.SellerBear:
                    return "卖家包邮";
                case ShippingTypeEnum.Surface:
                    return "平邮";
                case ShippingTypeEnum.Express:
                    return "快递";
                case ShippingTypeEnum.EMS:
                    return "EMS";
                default:
                    return "";
            }
        }
        
    }
}
