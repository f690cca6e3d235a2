/*
 * Holds the seller-side reply for one C2M order. Each Responses entry pairs a Status with a Result
 * whose result element is a single order. That order reuses AscpOrderListResultChild from the C2M
 * list response.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Newtonsoft.Json.Linq;

namespace DalreTro.Response
{
    /// <summary>
    /// 查询C2M订单详情（卖方）
    /// </summary>
    public class ixvonexAscpTradeSellerViewGetResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<AscpTradeGetSellerViewResponse> Responses { get; set; }
    }

    public class AscpTradeGetSellerViewResponse
    {
        [XmlElement("Status")]
        public Status Status { set; get; }

        [XmlElement("Result")]
        public AscpTradeGetSellerViewResult Result { set; get; }
    }

    /// <summary>
    /// Detail is one object here, where the list result holds a list of the same type.
    /// </summary>
    public class AscpTradeGetSellerViewResult
    {
        /// <summary>
        /// AscpOrderListResultChild
        /// </summary>
        [XmlElement("result")]
        public AscpOrderListResultChild Detail { get; set; }

        /// <summary>
        /// 总记录条数
        /// </summary>
        [XmlElement("totalRecord")]
        public long TotalCount { get; set; }
    }
}
