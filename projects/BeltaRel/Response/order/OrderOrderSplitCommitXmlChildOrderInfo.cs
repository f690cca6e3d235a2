using System.Collections.Generic;

namespace BeltaRel.Response.Order
{
    /// <summary>
    /// OrderOrderSplitCommitXmlChildOrderInfo.
    /// </summary>
    public class OrderOrderSplitCommitXmlChildOrderInfo
    {
		/// <summary>
		/// 子订单ID
		/// </summary>
        public string orderId { get; set; }

		/// <summary>
		/// 子订单组ID
		/// </summary>
        public string groupId { get; set; }

		/// <summary>
		/// 子订单商品信息
		/// </summary>
        public List<string> skus { get; set; }
    }
}
