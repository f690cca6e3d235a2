/*
 * Reply to a delivery update, carrying one result string.
 */
using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    public class OrderDeliveryUpdateResponse : PelrenixResponse
    {
        [XmlElement("result")]
        public string  Result { get; set; }
    }
}
