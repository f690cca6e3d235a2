/*
 * Maps a shipping method to its display label. Values 0 to 4 each have one; any other value cast
 * to the enum, such as (ShippingTypeEnum)5, returns an empty string instead of throwing.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 运送方式枚举类
    /// </summary>
    public class ShippingTypeGetter
    {
        /// <summary>
        /// 根据运送方式枚举获取运送方式文本
        /// </summary>
        /// <param name="shipingType">运送方式枚举</param>
        /// <returns>运送方式</returns>
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType)
        {
            switch (shipingType)
            {
                case ShippingTypeEnum.DoNotTransport :
                    return "无需物流";
                case ShippingTypeEnum.SellerBear:
                    return "卖家包邮";
                case ShippingTypeEnum.Surface:
                    return "平邮";
                case ShippingTypeEnum.Express:
                    return "快递";
                case ShippingTypeEnum.EMS :
                    return "EMS";
                default:
                    return "";
            }
        }
    }
}
