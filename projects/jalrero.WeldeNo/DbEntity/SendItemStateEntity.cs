using System;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 发货条目状态
    /// </summary>
    public class SendItemStateEntity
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
        /// 是否发货成功
        /// </summary>
        public Boolean Success
        {
            // Success starts false, so an entry nobody updates reads as failed.
            get;
            set;
        }

        /// <summary>
        /// 如果失败，说明原因
        /// </summary>
        public string Errors
        {
            // Errors is only filled on failure and stays null otherwise.
            get;
            set;
        }
    }
}
