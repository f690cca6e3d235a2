/*
 * Request for the send-goods address list, sending returnFields, memberId and a commonUseOnly
 * flag.
 */
using System.Collections.Generic;

namespace Ixvonex.Api.Request
{
	/// <summary>
	/// FreightSendGoodsAddressList.get请求对象
	/// </summary>
	public class TradeFreightSendGoodsAddressListGetRequest : IIxvonexRequest<Ixvonex.Api.Response.TradeFreightSendGoodsAddressListGetResponse>
    {
        /// <summary>
        /// 返回参数
        /// </summary>
        public string ReturnFields { get; set; }

        public string MemberId { get; set; }

        /// <summary>
        /// A bool cannot be left out, so false is sent whenever the caller does not set it.
        /// </summary>
        public bool CommonUseOnly { get; set; }

        /// <summary>
        /// API名称
        /// </summary>
        public string GetApiName()
        {
            return "trade.freight.sendGoodsAddressList.get";
        }
        public string GetParamUrl()
        {
            return "param2/1/cn.ixvonex.open";
        }
        public IDictionary<string, string> GetParameters()
        {
            // All three entries are always added. ReturnFields has no default here, unlike in the
            // offer requests, and the bool is turned into text by IxvonexDictionary.
            return new IxvonexDictionary
            {
                { "returnFields", ReturnFields },
                { "memberId", MemberId },
                { "commonUseOnly", CommonUseOnly },
            };
        }
    }
}
