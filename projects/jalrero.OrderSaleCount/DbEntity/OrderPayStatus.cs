// OrderPayStatus: the pay status of a payment statistics row (orderPayData.PayStatus), as the statistics view tells paid from not paid (no part holds it; values as GetorderPayStatus reads them).
namespace jalrero.OrderSaleCount.DbEntity
{
    public enum OrderPayStatus
    {
        noPay = 0,
        pay = 1
    }
}
