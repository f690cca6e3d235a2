/*
 * Reads the freight template list reply as three nested layers: the outer response collects
 * Responses elements, each holds one Result, and that Result lists the freightTemplates.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    public class ixvonexLogisticsFreightTemplateGetListResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<LogisticsFreightTemplateGetListResponse> Responses { get; set; }
    }

    public class LogisticsFreightTemplateGetListResponse
    {
        /// <summary>
        /// Only one Result per entry; the templates themselves sit one level further down.
        /// </summary>
        [XmlElement("Result")]
        public LogisticsFreightTemplateGetListResult Result { get; set; }
    }

    public class LogisticsFreightTemplateGetListResult
    {
        // 物流运费模板清单。
        [XmlElement("freightTemplates")]
        public IList<FreightTemplate> freightTemplates { get; set; }
    }
}
