// EnumOrderState: the two order states that the order list's receiver edit and right-click menu test (no part holds the enum); their values are
// this tool's OrderStateEnum codes: a paid order waits to be sent (已付款), a waste-book order is the failed one (订单失败).
namespace jalrero.KSOrderPrint.DbEntity
{
    public enum EnumOrderState
    {
        ALREADY_PAYED = OrderStateEnum.已付款,
        WASTE_BOOK = OrderStateEnum.订单失败
    }
}
