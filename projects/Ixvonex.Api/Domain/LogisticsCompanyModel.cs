using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// LogisticsCompanyModel Data Structure.
    /// </summary>
    [Serializable]
    public class LogisticsCompanyModel : IxvonexObject
    {

        /// <summary>
        /// 物流公司ID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        [XmlElement("companyName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// 物流公司编号
        /// </summary>
        [XmlElement("companyNo")]
        public string CompanyNo { get; set; }

    }
}
