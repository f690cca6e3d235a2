using Ixvonex.Api;
using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// AgentProductResponse Data Structure.
    /// </summary>
    [Serializable]
    public class AgentProductResponse : IxvonexObject
    {
        /// <summary>
        /// Response Status
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// 返回productInfo数据
        /// </summary>
        [XmlElement("Result")]
        public AgentProductResult Result { get; set; }
    }
}
