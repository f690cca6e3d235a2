/*
 * Order state values 0 to 6, plus 101 for a partly shipped order.
 */
namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 订单状态枚举
    /// </summary>
    public enum OrderStateEnum
    {
        等待付款 = 0,
        等待发货 = 1,
        等待确认收货 = 2,
        交易成功 = 3,
        交易关闭 = 4,
        InRefund = 5,
        退款成功 = 6,
        部分发货 = 101
    }
}
