using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// RelationModels Data Structure.
    /// </summary>
    [Serializable]
    public class RelationModels : IxvonexObject
    {

        /// <summary>
        /// 供应商阿里id
        /// </summary>
        [XmlElement("supplierLoginId")]
        public string supplierLoginId { get; set; }

        /// <summary>
        /// 最近采购时间
        /// </summary>
        [XmlElement("lastOrder")]
        public string lastOrder { get; set; }

        /// <summary>
        /// 公司名
        /// </summary>
        [XmlElement("supplierCompany")]
        public string supplierCompany { get; set; }

        /// <summary>
        /// 分销商数量
        /// </summary>
        [XmlElement("distributionNum")]
        public string distributionNum { get; set; }

        /// <summary>
        /// 供应商开通时间
        /// </summary>
        [XmlElement("consignCreateTime")]
        public string ConsignCreateTime { get; set; }

        /// <summary>
        /// 最近采购额
        /// </summary>
        [XmlElement("lastAmount")]
        public string LastAmount { get; set; }

        /// <summary>
        /// 供应商状态
        /// </summary>
        [XmlElement("consignStatus")]
        public string ConsignStatus { get; set; }

        /// <summary>
        /// 供应商长ID
        /// </summary>
        [XmlElement("memberId")]
        public string memberId { get; set; }

    }
}
