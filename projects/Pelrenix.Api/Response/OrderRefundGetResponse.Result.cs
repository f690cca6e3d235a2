/*
 * Gives this partial response the refund that XML serialization maps from its "result" element.
 */
using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    public partial class OrderRefundGetResponse : PelrenixResponse
    {

        [XmlElement("result")]
        public OrderRefund Result { get; set; }
    }
}
