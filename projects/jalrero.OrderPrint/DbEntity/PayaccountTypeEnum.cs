// PayaccountTypeEnum: the pay account type that batch shipping compares with Bill_order.Payacounttype, written from that caller
// (no part of this tool holds it); the value is the one the Taobao download stores for a paid, not cash-on-delivery, order.
namespace jalrero.OrderPrint.DbEntity.Enum
{
    public enum PayaccountTypeEnum
    {
        支付宝担保 = PayTypeEnum.Paypal
    }
}
