using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// OfferModifyResultChild Data Structure.
    /// </summary>
    [Serializable]
    public class OfferModifyResultChild : IxvonexObject
    {

        /// <summary>
        /// 总行数限制（不使用）
        /// </summary>
        [XmlElement("total")]
        public int Total { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        [XmlElement("toReturn")]
        public List<string> ToReturn { get; set; }

        /// <summary>
        /// 商品是正常发布推送成功
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }

    }
}
