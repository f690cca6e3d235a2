/*
 * Turns a pay type into a display label, either from a PayTypeEnum member or from a raw integer.
 * The two switches are separate, so adding a type means updating both.
 */
using System;

namespace jalrero.PDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 支付方式映射类（内部维护内置支付方式列表）
    /// </summary>
    public class PayTypeGetter
    {
        /// <summary>
        /// 根据枚举获取订单状态
        /// </summary>
        /// <param name="PayType"></param>
        /// <returns></returns>
        public static string GetOrderStateByEnum(PayTypeEnum PayType)
        {
            // Any enum value without a case, including a cast integer outside the defined members,
            // returns "".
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
                default: return "";
            }
        }
        /// <summary>
        /// 根据状态值获取订单状态
        /// </summary>
        /// <param name="payTypeValue"></param>
        /// <returns></returns>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            // Only 6 through 9 have labels. For example, 8 returns the same label as
            // PayTypeEnum.COD, while 0 or 10 return "".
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
                default: return "";
            }
        }
    }
}
