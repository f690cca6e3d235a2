using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// AttributeLevelInfoResultChild Data Structure.
    /// </summary>
    [Serializable]
    public class AttributeLevelInfoResultChild : IxvonexObject
    {
        /// <summary>
        /// 总数
        /// </summary>
        [XmlElement("total")]
        public long Total { get; set; }
        /// <summary>
        /// 属性列表
        /// </summary>
        [XmlElement("toReturn")]
        public List<AttributeLevelInfo> AttributeLevelInfos { get; set; }
    }
}
