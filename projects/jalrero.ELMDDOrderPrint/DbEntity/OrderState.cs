// OrderState: the states that OrderListService writes (no part holds it): an order's (OrderStateConvert, the bill_order.state values of
// OrderStateEnum: 1 待发货, 2 已发货, 3 交易成功, 4 交易关闭, 5 售后) and a sub-order's refund state from the platform's refund status
// (CheckAfterSaleOrders, the bill_orderProduct.refundstate values that the download gives the same statuses: 10/30 -> 2, 20 -> 4, 40/50 -> 5).
namespace jalrero.ELMDDOrderPrint.DbEntity
{
    public enum OrderState
    {
        SentGoods = OrderStateEnum.等待发货,
        Delivered = OrderStateEnum.等待确认收货,
        OrderFinished = OrderStateEnum.交易成功,
        Closure = OrderStateEnum.交易关闭,
        AfterSales = OrderStateEnum.InRefund,
        ReturnGoods = OrderStateEnum.InRefund,
        StopToReceive = 2,
        ReturnExpress = 4,
        ReturnRefund = 5
    }

    /// <summary>
    /// 待发货订单的状态分类（OrderListService.GetOrdersList 的键）：已发货、超时待发货、售后，取订单状态的值
    /// </summary>
    public enum OrderStateForSup
    {
        ToDeliver = OrderStateEnum.等待发货,
        SendOut = OrderStateEnum.等待确认收货,
        IsRefund = OrderStateEnum.InRefund
    }

    /// <summary>
    /// 子订单发货界面的订单状态：待发货、已发货，以及只发了部分子订单的部分发货（子订单发货写入的值，同抖音工具）
    /// </summary>
    public enum EnumOrderState
    {
        待发货 = OrderStateEnum.等待发货,
        已发货 = OrderStateEnum.等待确认收货,
        部分发货 = 101
    }
}
