/*
 * Maps each ShippingTypeEnum member to a display label. Any other value cast to the enum gets an
 * empty string.
 */
using System;

namespace jalrero.YZOrderPrint.DbEntity.Enum
{
    public class ShippingTypeGetter
    {
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType) {
            switch (shipingType) {
                case ShippingTypeEnum.DoNotTransport:
                    return "无需物流";
                case ShippingTypeEnum.SellerBear:
                    return "卖家包邮";
                case ShippingTypeEnum.Surface:
                    return "平邮";
                case ShippingTypeEnum.Express:
                    return "快递";
                // This is the only case that returns Latin text.
                case ShippingTypeEnum.EMS:
                    return "EMS";
            }
            return "";
        }
    } 
}
