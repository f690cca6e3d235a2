// OrderStateEnum / OrderStateGetter / RefundStateGetter: this tool's order states and the Chuchujie order and refund codes they are read from
// (no part of this tool holds them), written from the Dao's calls (part 023) and the codes its comments list; states as the other order tools store them.
namespace jalrero.CCJOrderPrint.DbEntity
{
    //订单状态
    public enum OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5,
        // the same states under the names the send and trade-rate services (part 022) show them by, in the order they list them
        待付款 = 0,
        待发货 = 1,
        已发货 = 2,
        已完成 = 3,
        已关闭 = 4,
        Nulus = 0,
        Nothandling = 1,
        Handling = 2,
        Handlingend = 3,
        Audit = 4
    }

    /// <summary>
    /// 订单列表的订单状态下拉框的值（OrderListDao 按它们筛选），同贝贝工具的 OrderStats
    /// </summary>
    public enum OrderStats
    {
        全部订单 = -1,
        待打印 = 0,
        待付款 = 1,
        已发货 = 2,
        退款中 = 3,
        交易成功 = 4,
        作废订单 = 5,
        交易关闭 = 6
    }

    public class OrderStateGetter
    {
        /// <summary>
        /// 订单状态的文字（发货、评价、导出所显示的）；不认识的状态为空
        /// </summary>
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            switch (orderState)
            {
                case OrderStateEnum.等待付款: return "待付款";
                case OrderStateEnum.等待发货: return "待发货";
                case OrderStateEnum.等待确认收货: return "已发货";
                case OrderStateEnum.交易成功: return "已完成";
                case OrderStateEnum.交易关闭: return "已关闭";
                case OrderStateEnum.InRefund: return "退款中";
                default: return "";
            }
        }

        public static string GetGetOrderStateByState(int orderState)
        {
            return GetGetOrderStateByEnum((OrderStateEnum)orderState);
        }

        /// <summary>
        /// 楚楚街订单状态转为本工具的状态：0待付款、1待发货、2待收货、3已签收、4已完成、5已退货、6拒收退回、8已取消、10已删除；其它为 -1
        /// </summary>
        public static int GetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0: return (int)OrderStateEnum.等待付款;
                case 1: return (int)OrderStateEnum.等待发货;
                case 2: return (int)OrderStateEnum.等待确认收货;
                case 3:
                case 4: return (int)OrderStateEnum.交易成功;
                case 5:
                case 6:
                case 8:
                case 10: return (int)OrderStateEnum.交易关闭;
                default: return -1;
            }
        }
    }

    public class RefundStateGetter
    {
        /// <summary>
        /// 楚楚街订单的退款状态（1 发货前申请退款、2 发货后申请退款、3 退款成功）转为退款状态：申请中 0，退款成功 4，无退款 -1
        /// </summary>
        public static int GetOrderRefundStateByInt(int statusRefund)
        {
            switch (statusRefund)
            {
                case 1:
                case 2: return 0;
                case 3: return 4;
                default: return -1;
            }
        }
    }
}
