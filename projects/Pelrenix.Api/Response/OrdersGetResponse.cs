/*
 * Reply for one page of orders: whether more follow, the total count, and the orders in result.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    public class OrdersGetResponse : PelrenixResponse
    {
        [XmlElement("hasNext")]
        public bool HasNext { get; set; }

        [XmlElement("totalResults")]
        public int TotalResults { get; set; }

        [XmlElement("result")]
        public IList<Order> Result { get; set; }

    }
}
