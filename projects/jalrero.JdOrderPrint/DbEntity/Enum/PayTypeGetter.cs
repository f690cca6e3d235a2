/*
 * Gives display names for payment types, either from a PayTypeEnum value or from its raw int. Both
 * methods return the same name for the same number in 1 to 6.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 支付方式
    /// </summary>
    public enum PayTypeEnum
    {
        ReceivePay = 1,//货到付款
        PostOfficePay = 2,//邮局汇款
        SinceTheMention = 3,//自提
        OnlinePay = 4,//在线支付
        CompanyPay = 5,//公司转帐
        BankPay = 6,  //银行转帐    
        /// <summary>
        /// Values 7 to 12 have no case in either getter method, so both return an empty string for
        /// them.
        /// </summary>
        All = 7, StagesAll = 8, StagesUp = 9, StagesNo = 10, OnlepayGo = 11, WebBank = 12 //订单列表高级查询的付款方式
    }
    public class PayTypeGetter
    {
        public static string GetOrderStateByEnum(PayTypeEnum PayType)
        {
            switch (PayType)
            {
                case PayTypeEnum.ReceivePay: return "货到付款";
                case PayTypeEnum.PostOfficePay: return "邮局汇款";
                case PayTypeEnum.SinceTheMention: return "自提";
                case PayTypeEnum.OnlinePay: return "在线支付";
                case PayTypeEnum.CompanyPay: return "公司转帐";
                case PayTypeEnum.BankPay: return "银行转帐";
                default: return "";
            }
        }
        /// <summary>
        /// Takes the stored number without a cast; for example, 4 gives "在线支付", while 0 or any
        /// number outside 1 to 6 gives an empty string.
        /// </summary>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            switch (payTypeValue)
            {
                case 1: return "货到付款";
                case 2: return "邮局汇款";
                case 3: return "自提";
                case 4: return "在线支付";
                case 5: return "公司转帐";
                case 6: return "银行转帐";
                default: return "";
            }
        }
    }
}
