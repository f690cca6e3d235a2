using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单商品状态
    /// </summary>
    public enum OrderProductStatusEnum
    {
        /// <summary>
        /// Real states run from 0 to 8, with -1 below them; 0 is waiting for payment.
        /// </summary>
        None = -1,
        WaitPayMoney = 0,//等待付款
        WaitSendGoods = 1,//等待发货
        Alocatecargo = 2,//配货中
        Stockout = 3,//缺货
        Delivered = 4,//已发货
        Finished = 5,//已完成
        InRefundment = 6,//退款中
        RefundmentSuccess = 7,//退款成功
        Canceled = 8//已取消
    }
}
