// OrderState: the order states that the order list (OrderListView) and the express-check dialog (BillOrderExpressCheckView) test, by their
// names; no part holds it. A bill_order's state is the download's OrderStateEnum (0 等待买家付款, 1 等待卖家发货, 3 交易成功); 全部 is the
// state box's "所有订单" (-1, as OrderListDao reads it).
namespace jalrero.AliC2MOrderPrint.DbEntity
{
    public enum OrderState
    {
        全部 = -1,
        等待买家付款 = 0,
        等待发货 = 1,
        等待卖家发货 = 等待发货,
        AddOrder = 等待发货,
        交易成功 = 3
    }
}
