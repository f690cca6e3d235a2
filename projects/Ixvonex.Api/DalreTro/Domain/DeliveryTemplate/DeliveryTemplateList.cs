using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.DeliveryTemplate
{
    /// <summary>
    /// ixvonex.xiet.template.list 响应Response对象
    /// </summary>
    [Serializable]
    public class DeliveryTemplateList : IxvonexObject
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
        public DeliveryTemplateListResult Result { get; set; }
    }
}
