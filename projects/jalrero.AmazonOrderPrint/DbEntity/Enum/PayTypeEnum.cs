using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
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
