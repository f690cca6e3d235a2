/*
 * Turns a payment type into its Chinese display label, either from a PayTypeEnum value or from the
 * raw integer behind it. Both methods cover the same six types with the same labels.
 */
using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public class PayTypeGetter
    {
        /// <summary>
        /// Returns the payment-type label, and any value outside the six cases gives an empty
        /// string.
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
                    return "货到付款";
                case PayTypeEnum.InternetBankPay:
                    return "在线付款";
                case PayTypeEnum.StorePay:
                    return "便利店付款";
                default:
                    return "";
            }
        }

        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            // Each case casts an enum member to int, so a stored number matches only when it
            // equals that member's value, and the two switches stay in step only if they are
            // edited together.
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
                    return "在线付款";
                case (int)PayTypeEnum.StorePay:
                    return "便利店付款";
                default:
                    return "";
            }
        }
    }
}
