/*
 * Holds the payload of a category query: the list of CategoryInfo entries and the server's error
 * fields.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.CategoryGetCatListByParentId
{
    /// <summary>
    /// The success flag binds only an element named exactly "succes" and stays a raw string, not a
    /// bool.
    /// </summary>
    [Serializable]
    public class CategoryInfoResult : IxvonexObject
    {
        /// <summary>
        /// 工业品子品类
        /// </summary>
        [XmlElement("categoryInfo")]
        public List<CategoryInfo> CategoryInfos { get; set; }
        /// <summary>
        /// 错误码。如果有错误发生，会提供出错码、错误信息和详细的出错消息
        /// </summary>
        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }
        /// <summary>
        /// 错误信息。如果有错误发生，会提供出错码、错误信息和详细的出错消息
        /// </summary>
        [XmlElement("errorMsg")]
        public string ErrorMsg { get; set; }
        /// <summary>
        /// 请求是否成功
        /// </summary>
        [XmlElement("succes")]
        public string Succes { get; set; }
    }
}
