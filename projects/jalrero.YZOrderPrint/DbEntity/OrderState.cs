// OrderState / SysEnum: the order states and the platform that the batch ship view (BatchSendItemView, part 104) tests in its rows; no part of
// this tool holds them. Their values are this tool's bill_order.state (OrderStateEnum: 1 等待发货, 2 等待确认收货) and Sys_shop.Sysid (1 淘宝).
namespace jalrero.YZOrderPrint.DbEntity
{
    public enum OrderState
    {
        CanSendGoods = OrderStateEnum.等待发货,
        HasSendGoods = OrderStateEnum.等待确认收货
    }

    public enum SysEnum
    {
        taobao = 1
    }
}
