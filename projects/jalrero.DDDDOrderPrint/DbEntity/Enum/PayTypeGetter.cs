/*
 * Turns a pay type into its display label, either from a PayTypeEnum member or from a stored
 * integer. Both static methods return the same four labels and an empty string for anything
 * unmatched.
 */
using System;
using Newtonsoft.Json;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    public class PayTypeGetter
    {
        #region 业务方法

        public static string GetOrderStateByEnum(PayTypeEnum PayType)
        {
            switch (PayType)
            {
                case PayTypeEnum.UNIFY:
                    return "统一交易流程";
                case PayTypeEnum.STEPPAY:
                    return "分阶段交易";
                case PayTypeEnum.COD:
                    return "货到付款交易";
                case PayTypeEnum.CERTIFICATE:
                    return "信用凭证支付交易";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Matches 6, 7, 8 and 9 to the labels in the same order as UNIFY, STEPPAY, COD and
        /// CERTIFICATE above; for example, 8 returns the cash-on-delivery label and 0 returns an
        /// empty string.
        /// </summary>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            switch (payTypeValue)
            {
                case 6:
                    return "统一交易流程";
                case 7:
                    return "分阶段交易";
                case 8:
                    return "货到付款交易";
                case 9:
                    return "信用凭证支付交易";
                default:
                    return "";
            }
        }

        #endregion
    }
}
