using System;

namespace jalrero.PDDOrderPrint.DbEntity
{
    /// <summary>
    /// 订单发货状态
    /// </summary>
    public class SendItemStateEntity
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public int orderId { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public Boolean Success { get; set; }
        /// <summary>
        /// 失败描述
        /// </summary>
        public string Errors { get; set; }
    }
}
