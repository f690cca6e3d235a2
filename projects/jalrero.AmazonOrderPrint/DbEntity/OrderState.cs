// OrderState: the stored order states (Bill_order.State) by the names with which the order list and the seller-info dialog compare them;
// no part of this tool holds it. The values are those of the download's state conversion (DownloadOfAmazonOrderDetailDao.ChangeState):
// Pending 0, Unshipped/PartiallyShipped 1, Shipped 2, InvoiceUnconfirmed 3, Canceled 4; Amazon has no state after Shipped, so a
// finished trade is a shipped one.
namespace jalrero.AmazonOrderPrint.DbEntity
{
    public static class OrderState
    {
        public const int NoPay = 0;
        public const int WaitBuyerPay = 0;
        public const int WaitSend = 1;
        public const int HaveSend = 2;
        public const int Delivered = 2;
        public const int Success = 2;
        public const int Close = 4;
        public const int NonPaymentPrune = 4;
    }
}
