using System.Xml.Serialization;
using System.Collections.Generic;
using DalreTro.Domain.AgentProduct;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// AgentProductGetResponse.
    /// </summary>
    public class AgentProductGetResponse : IxvonexResponse
    {
        /// <summary>
        /// Responses.
        /// </summary>
        [XmlElement("Responses")]
        public List<DalreTro.Domain.AgentProduct.AgentProductResponse> Responses { get; set; }
    }
}
