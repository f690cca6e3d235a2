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
        StorePay
    }
}
