/*
 * Maps a ShippingTypeEnum value to its display label.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public class ShippingTypeGetter
    {
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType)
        {
            // The members 0 through 4 each have their own label, and any other cast value returns
            // an empty string instead of throwing.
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
