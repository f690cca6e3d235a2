using System.Collections.Generic;

namespace BeltaRel.Response.Order
{
    /// <summary>
    /// OrderOrderSplitCommitXmlorderSplitInfo.
    /// </summary>
    public class OrderOrderSplitCommitXmlorderSplitInfo
    {
		/// <summary>
		/// 原订单ID
		/// </summary>
        public string orderId { get; set; }

		/// <summary>
        /// 子订单信息
		/// </summary>
        public List<OrderOrderSplitCommitXmlChildOrderInfo> childOrders { get; set; }
    }
}
