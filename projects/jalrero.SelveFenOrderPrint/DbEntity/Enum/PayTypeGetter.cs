/*
 * Maps a payment type, given as a PayTypeEnum or as a raw int, to its display label.
 */
using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public class PayTypeGetter
    {
        /// <summary>
        /// Each named PayTypeEnum member gets its own label, and anything else returns an empty
        /// string.
        /// </summary>
        public static string GetOrderStateByEnum(PayTypeEnum PayType)
        {
            switch (PayType)
            {
                case PayTypeEnum.ReceivePay:
                    return "货到付款";
                case PayTypeEnum.PostOfficePay:
                    return "邮局汇款";
                case PayTypeEnum.SinceTheMention:
                    return "自提";
                case PayTypeEnum.OnlinePay:
                    return "在线支付";
                case PayTypeEnum.CompanyPay:
                    return "公司转帐";
                case PayTypeEnum.BankPay:
                    return "银行转帐";
                default :
                    return "";
            }
        }

        /// <summary>
        /// Works on raw stored ints: 1 through 6 give labels, while 0, negatives and anything above
        /// 6 give an empty string.
        /// </summary>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            switch (payTypeValue)
            {
                case 1:
                    return "货到付款";
                case 2:
                    return "邮局汇款";
                case 3:
                    return "自提";
                case 4:
                    return "在线支付";
                case 5:
                    return "公司转帐";
                case 6:
                    return "银行转帐";

                default:
                    return "";
            }
        }
    }
}
