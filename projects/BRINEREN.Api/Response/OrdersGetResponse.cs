/*
 * Holds the reply to the order list request, where Data carries one page of OrderInfo entries plus
 * the totals read from the totalCnt and totalPage elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;

namespace BRINEREN.Api.Response
{
    public class OrdersGetResponse : BrinerenResponse
    {
        /// <summary>
        /// 订单列表数据
        /// </summary>
        [XmlElement("data")]
        public OrderData Data { get; set; }
    }

    public class OrderData
    {
        [XmlElement("list")]
        public IList<OrderInfo> List { get; set; }

        [XmlElement("totalCnt")]
        public int TotalCnt { get; set; }

        [XmlElement("totalPage")]
        public int TotalPage { get; set; }
    }
}
