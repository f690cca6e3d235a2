using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// SelfCatResultChild Data Structure.
    /// </summary>
    [Serializable]
    public class SelfCatResultChild : IxvonexObject
    {

        /// <summary>
        /// 总记录数
        /// </summary>
        [XmlElement("total")]
        public long Total { get; set; }

        /// <summary>
        /// 类目
        /// </summary>
        [XmlElement("toReturn")]
        public List<SelfCatInfo> SelfCatInfos { get; set; }

    }
}
