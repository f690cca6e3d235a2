/*
 * One delivery template: its long id, its name, the origin province, city and county names, and
 * the supported service types.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// ServiceTypes is read as one string, so splitting it into separate ids such as 30 and 31 is
    /// left to callers. Instances of this type fill the list in DeliveryTemplateListResult.
    /// </summary>
    [Serializable]
    public class DeliveryTemplateResult : IxvonexObject
    {
        /// <summary>
        /// 模版id
        /// </summary>
        [XmlElement("templateId")]
        public long TemplateId { get; set; }
        /// <summary>
        /// 模版城市名称
        /// </summary>
        [XmlElement("fromCityName")]
        public string FromCityName { get; set; }
        /// <summary>
        /// IS支持的服务类型ID 30：物流公司上门提货 31: 物流公司免费送货到上海
        /// </summary>
        [XmlElement("serviceTypes")]
        public string ServiceTypes { get; set; }
        /// <summary>
        /// 模版区域
        /// </summary>
        [XmlElement("fromCountyName")]
        public string FromCountyName { get; set; }
        /// <summary>
        /// 模版省份名称
        /// </summary>
        [XmlElement("fromProvinceName")]
        public string FromProvinceName { get; set; }
        /// <summary>
        /// 模版名称
        /// </summary>
        [XmlElement("templateName")]
        public string TemplateName { get; set; }
    }
}
