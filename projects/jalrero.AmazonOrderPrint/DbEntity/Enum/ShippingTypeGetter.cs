/*
 * Maps a shipping type to its Chinese label, covering no logistics, seller-paid shipping, surface
 * mail, express and EMS.
 */
using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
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
                // Unlisted values give an empty string rather than throwing.
                default:
                    return "";
            }
        }
    }
}
