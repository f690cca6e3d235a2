/*
 * Maps pay types to Chinese labels in two static switches, one taking PayTypeEnum and one taking a
 * raw int. Both return an empty label for anything they do not match.
 */
using System;

namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public class PayTypeGetter
    {
        /// <summary>
        /// 通过枚举获取支付类型名称
        /// </summary>
        /// <param name="PayType"></param>
        /// <returns></returns>
        public static string GetOrderStateByEnum(PayTypeEnum PayType)
        {
            // The enum switch and the int switch list the same six labels. A label changed or a
            // member added in one must be repeated in the other, or the two lookups disagree.
            switch (PayType)
            {
                case PayTypeEnum.Paypal:
                    return "支付宝担保交易";
                case PayTypeEnum.SubLedgerPay:
                    return "分账交易";
                case PayTypeEnum.LineTransferPay:
                    return "线下转账";
                case PayTypeEnum.BeforeSavePay:
                    return "预存款";
                case PayTypeEnum.ImmediatelyPay:
                    return "即时到账";
                case PayTypeEnum.FirstPay:
                    return "先款后货";
                
                default:
                    return "";
                
            }
        }
        /// <summary>
        /// 通过支付类型获取支付类型名称
        /// </summary>
        /// <param name="payTypeValue"></param>
        /// <returns></returns>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            switch (payTypeValue)
            {
                // Each case casts a PayTypeEnum member to int, so a number matches only when it
                // equals that member's underlying value; any other number reaches the default
                // empty label.
                case (int)PayTypeEnum.Paypal:
                    return "支付宝担保交易";
                case (int)PayTypeEnum.SubLedgerPay:
                    return "分账交易";
                case (int)PayTypeEnum.LineTransferPay:
                    return "线下转账";
                case (int)PayTypeEnum.BeforeSavePay:
                    return "预存款";
                case (int)PayTypeEnum.ImmediatelyPay:
                    return "即时到账";
                case (int)PayTypeEnum.FirstPay:
                    return "先款后货";
                default:
                    return "";
            }
        }
    }
}
