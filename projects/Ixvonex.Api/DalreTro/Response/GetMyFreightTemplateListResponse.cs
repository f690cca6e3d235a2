/*
 * Wraps the seller's own freight template list reply: the outer response collects each Responses
 * element, and each of those holds a single Result of type
 * LogisticsMyFreightTemplateListGetResult.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    public class ixvonexLogisticsMyFreightTemplateListGetResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<LogisticsMyFreightTemplateListGetResponse> Responses { get; set; }
    }

    public class LogisticsMyFreightTemplateListGetResponse
    {
        [XmlElement("Result")]
        public LogisticsMyFreightTemplateListGetResult Result { get; set; }
    }
}
