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
        InRefund = 5
    }

    public class OrderStateGetter
    {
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
