// GetorderPayStatus: the text of a payment statistics row's pay status (orderPayData.PayStatus: 1 paid, 0 not paid, as SearchOrderPayCountService sets it),
// shown by the payment chart and written by the export (no part holds it).
namespace jalrero.OrderSaleCount.DbEntity
{
    public static class GetorderPayStatus
    {
        public static string GetorderpayStatus(int payStatus)
        {
            return payStatus == 1 ? "已付款" : "未付款";
        }
    }
}
