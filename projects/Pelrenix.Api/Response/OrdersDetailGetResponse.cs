/*
 * Reply for a single order, with the order in result.
 */
using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    public class OrdersDetailGetResponse : PelrenixResponse
    {

        [XmlElement("result")]
        public Order Result { get; set; }
    }
}
