/*
 * Minimal id-and-name pair for a subcategory nested inside CategoryInfo.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.CategoryGetCatListByParentId
{
    /// <summary>
    /// The id is kept as a string here, while CategoryInfo.CategoryID is a long.
    /// </summary>
    [Serializable]
    public class ChildCategory : IxvonexObject
    {
        /// <summary>
        /// 类目Id
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }
        /// <summary>
        /// 类目名称
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
    }
}
