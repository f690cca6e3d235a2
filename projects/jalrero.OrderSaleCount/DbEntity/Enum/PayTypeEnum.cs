// PayTypeEnum of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Enum/PayTypeEnum.cs (the same class of the Taobao order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.Enum
{
    /// <summary>
    /// Payment channel codes 0 to 5; both PayTypeGetter methods map exactly these values.
    /// </summary>
    public enum PayTypeEnum
    {
        /// <summary>
        /// 支付宝
        /// </summary>
        Paypal=0,
        /// <summary>
        /// 财付通
        /// </summary>
        Tenpay=1,
        /// <summary>
        /// 百付宝
        /// </summary>
        BaiduPaypal=2,
        /// <summary>
        /// 货到付款
        /// </summary>
        ReceivePay=3,
        /// <summary>
        /// 网上银行
        /// </summary>
        InternetBankPay=4,
        /// <summary>
        /// 便利店付款
        /// </summary>
        StorePay = 5,
        在线付款 = Paypal, 货到付款 = ReceivePay, 线下支付 = 6, 窝窝囤 = 7, 第三方支付 = 8, 其它 = 9,
        // the trade types the statistics view lists
        PayTypeSample = 10, PayTypeGuarantee = 11, PayTypeInstallment = 12, PayTypeQualifiers = 13
    }
}
