namespace BeltaRel.Response.Order
{
    /// <summary>
    /// OrderOrderSplitCommitXmlApiSafResult.
    /// </summary>
    public class OrderOrderSplitCommitXmlApiSafResult
    {
		/// <summary>
		/// 是否成功
		/// </summary>
        public bool success { get; set; }

		/// <summary>
		/// 状态码 200 Success  201 缺少参数 202 非法参数（订单id和经销商id不对应）207 系统异常
		/// </summary>
        public string resultCode { get; set; }

		/// <summary>
		/// 返回码描述
		/// </summary>
        public string resultDescribe { get; set; }

		/// <summary>
		/// 拆单结果
		/// </summary>
        public OrderOrderSplitCommitXmlorderSplitInfo orderSplitInfo { get; set; }
    }
}
