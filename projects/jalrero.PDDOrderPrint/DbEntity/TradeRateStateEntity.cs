using System;

namespace jalrero.PDDOrderPrint.DbEntity
{
    /// <summary>
    /// 订单评价状态
    /// </summary>
    public class TradeRateStateEntity
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public int orderId { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public Boolean Success { get; set; }
        /// <summary>
        /// 状态 1：买家已评价，2：卖家已评价，3：互相已评价
        /// </summary>
        public int AppraiseState { get; set; }
        /// <summary>
        /// 失败描述
        /// </summary>
        public string Errors { get; set; }
    }
}
