/*
 * Turns a payment type, given either as the enum or as its raw integer, into a Chinese display
 * label. The two methods hold the same table and must be edited together: PayTypeEnum.Delivery and
 * the value 0 give the same label. Any value outside the table, such as 3 or (PayTypeEnum)3,
 * yields an empty string.
 */
using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 订单付款方式枚举类
    /// </summary>
    public class PayTypeGetter
    {
        public static string GetOrderStateByEnum(PayTypeEnum PayType)
        {
            switch (PayType)
            {
                case PayTypeEnum.Delivery :
                    return "货到付款";
                case PayTypeEnum.WeChat:
                    return "微信";
                case PayTypeEnum.Alipay:
                    return "支付宝";
                case PayTypeEnum.UNIFY:
                    return "统一交易流程";
                case PayTypeEnum.STEPPAY:
                    return "分阶段交易";
                case PayTypeEnum.COD:
                    return "货到付款交易";
                case PayTypeEnum.CERTIFICATE:
                    return "信用凭证支付交易";
                default :
                    return "";                
            }
        }

        /// <summary>
        /// Switches on the integer directly, so a stored value can be labelled without a cast; the
        /// case numbers mirror the enum's values.
        /// </summary>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            switch (payTypeValue)
            {
                case 0:
                    return "货到付款";
                case 1:
                    return "微信";
                case 2:
                    return "支付宝";
                case 6:
                    return "统一交易流程"; 
                case 7:
                    return "分阶段交易";
                case 8:
                    return "货到付款交易";
                case 9:
                    return "信用凭证支付交易";
                default :
                    return "";                
            }
        }
    }
}
