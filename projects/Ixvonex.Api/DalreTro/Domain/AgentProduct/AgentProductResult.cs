/*
 * Carries the product payload under AgentProductResponse's Result element: a ProductInfo tree,
 * business-group entries, timestamps and an error message, each bound by XmlSerializer through its
 * exact element name.
 */
using Ixvonex.Api;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// AgentProductResult Data Structure.
    /// </summary>
    [Serializable]
    public class AgentProductResult : IxvonexObject
    {
        [XmlElement("productInfo")]
        public ProductInfo ProductInfo { get; set; }

        /// <summary>
        /// With no XmlArray wrapper, each repeated bizGroupInfos element becomes one list item.
        /// </summary>
        [XmlElement("bizGroupInfos")]
        public List<ProductBizGroupInfo> BizGroupInfos { get; set; }

        /// <summary>
        /// The times stay unparsed strings, so no date format is enforced here.
        /// </summary>
        [XmlElement("createTime")]
        public string CreateTime { get; set; }

        [XmlElement("lastUpdateTime")]
        public string LastUpdateTime { get; set; }

        [XmlElement("lastRepostTime")]
        public string LastRepostTime { get; set; }

        [XmlElement("approvedTime")]
        public string ApprovedTime { get; set; }

        [XmlElement("expireTime")]
        public string ExpireTime { get; set; }

        [XmlElement("errorMsg")]
        public string ErrMsg { get; set; }
    }
}
