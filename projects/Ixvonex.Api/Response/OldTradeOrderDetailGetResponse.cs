using System;
using System.Xml.Serialization;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// Description: ixvonex_trade_old_order_detail_get
    /// Ixvonex.Api.Request.IxvonexTradeOldOrderDetailGetRequest
    /// </summary>
    [Serializable]
    public class OldTradeOrderDetailGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 客户端公开的通过批发单ID列表批量查询批发信息接口返回类型
		/// </summary>
		[XmlElement("Responses")]
		public OldOrderDetailResponse Responses { get; set; }


	}
}
