// OrderStateEnum / OrderStateGetter: this tool's order states and the Pinquduo order codes they are read from (no part of this tool holds them),
// written for the download Dao; states as the other order tools store them.
namespace jalrero.PQDOrderPrint.DbEntity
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
        /// 拼趣多订单状态转为本工具的状态：0待付款、1待发货、2已发货、3已完成、4已关闭、5退款中；其它为 -1
        /// </summary>
        public static int GetOrderStateByState(int orderState)
        {
            return orderState >= 0 && orderState <= 5 ? orderState : -1;
        }
    }
}
