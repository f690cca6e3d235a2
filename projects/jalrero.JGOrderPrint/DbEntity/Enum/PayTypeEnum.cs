using System;

namespace jalrero.JGOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Numbering starts at 1, so a default zero value matches no payment type.
    /// </summary>
    public enum PayTypeEnum
    {
        ReceivePay = 1, //货到付款
        PostOfficePay = 2, //邮局汇款
        SinceTheMention = 3, //上门自取
        OnlinePay = 4, //在线支付
        CompanyPay = 5, //公司转账
        BankPay = 6, //银行卡汇款
    }
}
