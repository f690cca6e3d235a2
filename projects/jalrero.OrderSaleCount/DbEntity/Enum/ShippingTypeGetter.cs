// ShippingTypeGetter of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Enum/ShippingTypeGetter.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.Enum
{
    public class ShippingTypeGetter
    {
        /// <summary>
        /// Label for a ShippingTypeEnum; an undefined value gives an empty string.
        /// </summary>
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType)
        {
            switch (shipingType)
            {
                case ShippingTypeEnum.DoNotTransport:
                    return "无需物流";
                case ShippingTypeEnum.SellerBear:
                    return "卖家包邮";
                case ShippingTypeEnum.Surface:
                    return "平邮" ;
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
