/*
 * Maps a ShippingTypeEnum value to display text for the shipping method; DoNotTransport,
 * SellerBear, Surface, Express and EMS each have a fixed label, EMS returning the Latin text EMS,
 * while any other value yields an empty string.
 */
using System;
using jalrero.BBOrderPrint.DbEntity.Enum;

namespace jalrero.BBOrderPrint.DbEntity.Enum
{
    public class ShippingTypeGetter
    {
        /// <summary>
        /// 根据物流方式Code获取物流方式描述
        /// </summary>
        /// <param name="shipingType"></param>
        /// <returns></returns>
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
