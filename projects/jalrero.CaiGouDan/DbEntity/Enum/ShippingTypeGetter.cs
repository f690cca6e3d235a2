/*
 * Converts a ShippingTypeEnum member into its display label with one static switch over seven
 * members.
 */
using System;

namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public class ShippingTypeGetter
    {
        /// <summary>
        /// 通过枚举类型获取物流类型编码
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
                case ShippingTypeEnum.SELF_PICKUP:
                    return "自提";
                case ShippingTypeEnum.LOGISTICS:
                    return "物流发货";
                // Any value beyond the seven listed members, such as an int cast to the enum,
                // yields an empty label; a new enum member needs a new case here.
                default:
                    return "";
                          
            }
        }
    }
}
