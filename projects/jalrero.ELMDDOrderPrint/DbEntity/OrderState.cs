// OrderState: the values of the order list's state box (OrderListPresenter.GetOrderStates: 2 待付款订单 .. 8 订单失败) by the names with which
// OrderListDao turns them into bill_order.state (2 -> 10 待付款, 3 -> 30 待发货, 4 -> 40 已发货, 5 -> 50 已签收, 6 -> 70 订单成功, 7 -> 90 售后, 8 -> 80 订单失败)
// and into the grid layout (2 DFK, 3 DFH, 4 YFH); no part holds it. The names it also tests and that the box never gives follow after 8.
namespace jalrero.ELMDDOrderPrint.DbEntity
{
    public enum OrderState
    {
        待付款 = 1,
        已付款 = 2,
        待发货 = 3,
        已发货 = 4,
        已退款 = 5,
        退款成功 = 6,
        交易成功 = 7,
        等待买家确认收货 = 8,
        最终退款成功 = 9,
        已退货 = 10,
        收货后退款 = 11,
        换货中 = 12,
        全部已关闭 = 13
    }
}
