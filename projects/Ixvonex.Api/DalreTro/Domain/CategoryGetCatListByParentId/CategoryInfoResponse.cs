/*
 * Outer envelope for a category-by-parent query, pairing a Status block with a CategoryInfoResult
 * payload, each read from its capitalised element.
 */
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.CategoryGetCatListByParentId
{
    /// <summary>
    /// Both properties are null on a new instance until they are filled.
    /// </summary>
    public class CategoryInfoResponse : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Ixvonex.Api.Domain.Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public CategoryInfoResult Result { get; set; }
    }
}
