using System;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 订单评价状态实体
    /// </summary>
    public class TradeRateStateEntity
    {
        /// <summary>
        /// 订单唯一标识
        /// </summary>
        public int orderId
        {
            get;
            set;
        }

        /// <summary>
        /// 是否评价成功
        /// </summary>
        public Boolean Success
        {
            // Defaults to false, so an unset entry counts as failed.
            get;
            set;
        }

        /// <summary>
        /// 评价状态
        /// </summary>
        public int AppraiseState
        {
            get;
            set;
        }

        /// <summary>
        /// 如果失败，说明原因
        /// </summary>
        public string Errors
        {
            // Stays null unless a failure reason is recorded.
            get;
            set;
        }
    }

}
