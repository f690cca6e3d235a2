// OrderStateGetter: the text of an order state that the ship service shows, written from BatchSendItemService (no part of this tool holds it).

namespace jalrero.ZZPTOrderPrint.DbEntity
{
    public static class OrderStateGetter
    {
        public static string GetGetOrderStateByEnum(OrderStateEnum state)
        {
            return state.ToString();
        }
    }
}
