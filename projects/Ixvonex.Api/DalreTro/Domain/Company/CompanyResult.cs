/*
 * Middle layer of the company query response: a message text and the nested CompanyResultChild
 * that holds the company list.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.Company
{
    /// <summary>
    /// Result is null on a new instance until the result element is read.
    /// </summary>
    [Serializable]
    public class CompanyResult : IxvonexObject
    {
        /// <summary>
        /// 按列承载响应数据
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
        /// <summary>
        /// 公司信息
        /// </summary>
        [XmlElement("result")]
        public CompanyResultChild Result { get; set; }
    }
}
