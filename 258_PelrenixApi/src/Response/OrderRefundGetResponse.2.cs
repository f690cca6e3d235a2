using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    public class OrderRefundGetResponse : PelrenixResponse
    {

        [XmlElement("result")]
        public OrderRefund Result { get; set; }
    }
}
