/*
 * Request that rates a batch of orders, sending the order group as a single orders string.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	///批量订单评价请求对象
	/// </summary>
    public class TradeOrderBatchRateRequest : IIxvonexRequest<Ixvonex.Api.Response.TradeOrderBatchRateResponse>
    {
        /// <summary>
        /// 订单组信息
        /// </summary>
        public string Orders { get; set; }

        /// <summary>
        /// API名称
        /// </summary>
        public string GetApiName()
        {
            return "trade.order.batch.rate";
        }

        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }

        /// <summary>
        /// Orders has to be in the form the API expects already. It is passed as is, with no
        /// building or escaping in this class.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            return new IxvonexDictionary
			{
				{ "orders", Orders }
			};
        }
    }
}
