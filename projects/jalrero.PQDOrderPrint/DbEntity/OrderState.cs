// OrderStateEnum / OrderStateGetter: this tool's order states, the Pinquduo order codes they are read from and their names in the list (no part of
// this tool holds them), written for the download Dao and the order list; states as the other order tools store them.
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

        /// <summary>
        /// 订单状态框中“已作废订单”的值（作废的订单 isDelete 为 1）
        /// </summary>
        public const int AbandonState = 9;

        /// <summary>
        /// 列表中显示的状态名
        /// </summary>
        public static string GetOrderStateName(int state)
        {
            switch (state)
            {
                case (int)OrderStateEnum.等待付款: return "等待付款";
                case (int)OrderStateEnum.等待发货: return "等待发货";
                case (int)OrderStateEnum.等待确认收货: return "已发货";
                case (int)OrderStateEnum.交易成功: return "交易成功";
                case (int)OrderStateEnum.交易关闭: return "交易关闭";
                case (int)OrderStateEnum.InRefund: return "退款中";
                default: return "未知";
            }
        }
    }
}
