/*
 * Pairs the total match count with the Company records carried in repeated toReturn elements.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using Ixvonex.Api;

namespace DalreTro.Domain.Company
{
    /// <summary>
    /// Total is read from its own element rather than counted from the list.
    /// </summary>
    public class CompanyResultChild : IxvonexObject
    {
        /// <summary>
        /// 搜所到商家总数量
        /// </summary>
        [XmlElement("total")]
        public long Total { get; set; }
        /// <summary>
        /// 返回结果集
        /// </summary>
        [XmlElement("toReturn")]
        public List<Company> Companys { get; set; }
    }
}
