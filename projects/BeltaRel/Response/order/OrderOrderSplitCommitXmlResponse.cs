using System;

namespace BeltaRel.Response.Order
{
    /// <summary>
    /// OrderOrderSplitCommitXmlResponse.
    /// </summary>
    [Serializable]
    public class OrderOrderSplitCommitXmlResponse : JdResponse
    {
		/// <summary>
		/// 返回结果，内容包括success（是否成功），resultCode（返回码），resultDescribe（返回码描述），orderSplitInfo（拆单结果）
		/// </summary>
        public OrderOrderSplitCommitXmlApiSafResult apiSafResult { get; set; }
    }
}
