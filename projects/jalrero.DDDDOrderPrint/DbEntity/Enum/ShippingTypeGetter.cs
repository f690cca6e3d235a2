/*
 * Turns a ShippingTypeEnum value into its Chinese display label.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 运输方式
    /// </summary>
    public class ShippingTypeGetter
    {
        /// <summary>
        /// Five values have labels, EMS stays as "EMS", and any other value gives an empty string.
        /// </summary>
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType)
        {
            switch (shipingType)
            {
                case ShippingTypeEnum.DoNotTransport: return "无需物流";
                case ShippingTypeEnum.SellerBear: return "卖家包邮";
                case ShippingTypeEnum.Surface: return "平邮";
                case ShippingTypeEnum.Express: return "快递";
                case ShippingTypeEnum.EMS: return "EMS";
                default: return "";
            }
        }
    }
}
