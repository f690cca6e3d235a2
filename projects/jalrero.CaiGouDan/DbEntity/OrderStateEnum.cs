// OrderStateEnum, OrderStateGetter: the purchase order lists that OrderListPresenter's state conditions name (its start asks for list 0, 等待发货, as the Taobao
// tool's list codes do: 0 待发货, 1 待付款, 2 已发货, 3 退款中 ...), and the states the download (DownloadOfTaobaoFenxiaoOrderDetailDao.OrderStateConvert) stores in
// bill_order.state that each list holds; no part holds this tool's, written from those callers.
namespace jalrero.CaiGouDan.DbEntity
{
    public enum OrderStateEnum
    {
        WaitForBuyerAccepte = 0,
        WaitForPay = 1,
        WaitForSellerSend = 2,
        RefundStatus = 3,
        TradeSuccess = 4,
        Closed = 5
    }

    public class OrderStateGetter
    {
        /// <summary>
        /// bill_order.state of each list: 0 等待付款, 1 等待发货, 2 已发货, 3 采购成功, 4 已关闭, 5 退款中
        /// </summary>
        private static readonly int[] StoredStates = { 1, 0, 2, 5, 3, 4 };
        private static readonly string[] Names = { "等待发货", "等待付款", "已发货", "退款中", "采购成功", "已关闭" };

        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            return Names[(int)orderState];
        }

        /// <summary>
        /// 列表对应的采购单状态（bill_order.state）
        /// </summary>
        public static int GetStoredState(OrderStateEnum orderState)
        {
            return StoredStates[(int)orderState];
        }

        /// <summary>
        /// 采购单状态（bill_order.state）的名称
        /// </summary>
        public static string GetNameByStoredState(int state)
        {
            int index = System.Array.IndexOf(StoredStates, state);
            return index < 0 ? string.Empty : Names[index];
        }
    }
}
