// PayTypeEnum: the purchase orders' pay types, written from PayTypeGetter (no part of this tool holds it).
namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public enum PayTypeEnum
    {
        Paypal = 0,
        SubLedgerPay = 1,
        LineTransferPay = 2,
        BeforeSavePay = 3,
        ImmediatelyPay = 4,
        FirstPay = 5
    }
}
