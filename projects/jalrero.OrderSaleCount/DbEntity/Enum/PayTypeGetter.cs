// PayTypeGetter of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Enum/PayTypeGetter.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.Enum
{
    public class PayTypeGetter
    {
        /// <summary>
        /// Label for a PayTypeEnum; an undefined value cast to the enum gives an empty string.
        /// </summary>
        public static string GetOrderStateByEnum(PayTypeEnum PayType)
        {
            switch (PayType)
            {
                case PayTypeEnum.Paypal:
                    return "支付宝付款";
                case PayTypeEnum.Tenpay:
                    return "财付通付款";
                case PayTypeEnum.BaiduPaypal:
                    return "百付宝付款";
                case PayTypeEnum.ReceivePay:
                    return "货到付款" ;
                case PayTypeEnum.InternetBankPay:
                    return "网银付款" ;
                case PayTypeEnum.StorePay:
                    return "便利店付款";
                case PayTypeEnum.线下支付: case PayTypeEnum.窝窝囤: case PayTypeEnum.第三方支付: case PayTypeEnum.其它:
                    return PayType.ToString();
                default:
                    return "";
            }
        }

        /// <summary>
        /// Same labels as GetOrderStateByEnum for a raw int; keep the two switches in step when
        /// adding a payment type.
        /// </summary>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            switch (payTypeValue)
            {
                case (int)PayTypeEnum.Paypal:
                    return "支付宝付款";
                case (int)PayTypeEnum.Tenpay:
                    return "财付通付款";
                case (int)PayTypeEnum.BaiduPaypal:
                    return "百付宝付款";
                case (int)PayTypeEnum.ReceivePay:
                    return "货到付款";
                case (int)PayTypeEnum.InternetBankPay:
                    return "网银付款";
                case (int)PayTypeEnum.StorePay:
                    return "便利店付款";
                default:
                    return "";
            }
        }

    }
}
