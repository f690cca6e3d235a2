/*
 * Names each ShippingTypeEnum value for display. A value cast from an int outside 0 to 4 gives an
 * empty string.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流类型
    /// </summary>
    public enum ShippingTypeEnum
    {
        DoNotTransport = 0,//无需物流
        SellerBear = 1,//卖家包邮
        Surface = 2,//平邮
        Express = 3,//快递
        EMS = 4//EMS
    }
    public class ShippingTypeGetter
    {
        /// <summary>
        /// Takes the enum rather than an int, so a stored number must be cast before the call.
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
