// PayTypeEnum: no part of this tool holds it; this tool's copy of the Amazon tool's PayTypeEnum (part 147), the tool its files follow.
using System;

namespace jalrero.TalvoVia.DbEntity.Enum
{
    /// <summary>
    /// Values follow declaration order from 0, so inserting a member shifts later numbers.
    /// </summary>
    public enum PayTypeEnum
    {
        Paypal,   
        Tenpay,  
        BaiduPaypal,   
        ReceivePay,
        InternetBankPay,
        StorePay,
        CashOnDelivery = ReceivePay, OnlinePayment = InternetBankPay, OtherType = StorePay // the names the order list's pay filter reads (download: COD 3, Other 4, CVS 5)
    }
}
