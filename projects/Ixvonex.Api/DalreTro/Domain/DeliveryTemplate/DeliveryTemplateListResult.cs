/*
 * Payload of the delivery template list call: a message, an int code, a success flag and the
 * templates as Ixvonex.Api.Domain.DeliveryTemplateResult entries.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.DeliveryTemplate
{
    /// <summary>
    /// Code and Success are read from separate elements, and this type does not derive one from the
    /// other.
    /// </summary>
    [Serializable]
    public class DeliveryTemplateListResult : IxvonexObject
    {
        /// <summary>
        /// 返回错误信息
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
        /// <summary>
        /// 运费模版列表信息
        /// </summary>
        [XmlElement("result")]
        public List<Ixvonex.Api.Domain.DeliveryTemplateResult> Result { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        [XmlElement("code")]
        public int Code { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }
    }
}
