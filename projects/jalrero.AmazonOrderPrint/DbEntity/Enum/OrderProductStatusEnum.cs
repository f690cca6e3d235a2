using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单商品状态;未付款，已付款；备货中；已出库；已签收；客户选择完成；退款中；退款成功 ；已取消
    /// </summary>
    public enum OrderProductStatusEnum
    {
        /// <summary>
        /// None sits below WaitPayMoney so it can mean no status without colliding with 0.
        /// </summary>
        None = -1,

        /// <summary>
        /// 尚未付款
        /// </summary>
        WaitPayMoney = 0,

        /// <summary>
        /// 尚未发货
        /// </summary>
        WaitSendGoods = 1,

        /// <summary>
        /// 正在分配货物
        /// </summary>
        Alocatecargo = 2,

        /// <summary>
        /// 发货中
        /// </summary>
        Stockout = 3,

        /// <summary>
        /// 已送达
        /// </summary>
        Delivered = 4,

        /// <summary>
        /// 已完成
        /// </summary>
        Finished,

        /// <summary>
        /// 退款
        /// </summary>
        InRefundment=6,
        /// <summary>
        /// Implicit numbering continues from InRefundment=6, making RefundmentSuccess 7 and
        /// Canceled 8; Finished is 5.
        /// </summary>
        RefundmentSuccess,

        /// <summary>
        /// 已取消
        /// </summary>
        Canceled
    }
}
