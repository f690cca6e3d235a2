/*
 * Pairs a long match total with the Cat records read from repeated toReturn elements.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// Same shape as CompanyResultChild, but it holds Cat entries.
    /// </summary>
    [Serializable]
    public class CatResultChild : IxvonexObject
    {
        /// <summary>
        /// 查询到的满足搜索条件的个数
        /// </summary>
        [XmlElement("total")]
        public long Total { get; set; }
        /// <summary>
        /// 返回查询结果
        /// </summary>
        [XmlElement("toReturn")]
        public List<Cat> Cats { get; set; }
    }
}
