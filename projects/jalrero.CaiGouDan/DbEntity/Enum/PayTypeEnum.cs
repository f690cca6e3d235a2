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
        FirstPay = 5,
        Ali = Paypal, Bank = LineTransferPay, Weixin = 6, YeePay = 7, Cash = 8, Other = 9 // the names OrderListPresenter's condition lists use (the last four no purchase order carries)
    }
}
