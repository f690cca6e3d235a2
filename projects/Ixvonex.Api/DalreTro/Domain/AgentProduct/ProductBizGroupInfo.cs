/*
 * One business-group entry listed in AgentProductResult.BizGroupInfos: a support flag with a code
 * and description.
 */
using Ixvonex.Api;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductBizGroupInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductBizGroupInfo : IxvonexObject
    {
        /// <summary>
        /// Stays false when the support element is absent.
        /// </summary>
        [XmlElement("support")]
        public bool Support { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }

        [XmlElement("code")]
        public string Code { get; set; }
    }
}
