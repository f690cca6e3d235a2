/*
 * Deserializes the C2M sold-order-id list reply. Each Responses entry holds a Result, whose result
 * element holds one page of order ids together with paging and success text, so an orderId sits
 * four levels deep: Responses > Result > result > result.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;

namespace DalreTro.Response.C2M
{
    public class ixvonexAscpSoldOrderIdGetListResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<Responses> responses { set; get; }
    }

    public class Responses
    {
        [XmlElement("Result")]
        public SoldOrderResult result { set; get; }
    }

    public class SoldOrderResult
    {
        [XmlElement("result")]
        public AscpSoldOrderIdGetListResult Result { set; get; }
    }

    public class AscpSoldOrderIdGetListResult
    {
        [XmlElement("result")]
        public List<AscpSoldOrderIdGetListResultRes> result { set; get; }

        /// <summary>
        /// pageNo, pageSize and totalRecord arrive as text and must be parsed before any
        /// arithmetic. For example, totalRecord "120" with pageSize "50" gives (120 + 49) / 50 = 3
        /// pages.
        /// </summary>
        [XmlElement("pageNo")]
        public string pageNo { set; get; }

        [XmlElement("pageSize")]
        public string pageSize { set; get; }

        [XmlElement("success")]
        public string success { set; get; }

        [XmlElement("totalRecord")]
        public string totalRecord { set; get; }
    }

    public class AscpSoldOrderIdGetListResultRes
    {
        /// <summary>
        ///订单号
        /// </summary>
        [XmlElement("orderId")]
        public long orderId { get; set; }
    }
}
