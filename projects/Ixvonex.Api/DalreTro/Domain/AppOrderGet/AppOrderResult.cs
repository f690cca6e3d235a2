using Ixvonex.Api;
using DalreTro.Domain.AppExpireGet;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.AppOrderGet
{
    /// <summary>
    /// AppOrderResult Data Structure.
    /// </summary>
    [Serializable]
    public class AppOrderResult : IxvonexObject
    {
        /// <summary>
        /// 错误消息
        /// </summary>
        [XmlElement("errorDesc")]
        public string ErrorDesc { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 异常消息
        /// </summary>
        [XmlElement("exceptionDesc")]
        public string ExceptionDesc { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        [XmlElement("successed")]
        public string Successed { get; set; }

        /// <summary>
        /// 返回类名
        /// </summary>
        [XmlElement("returnClassName")]
        public string ReturnClassName { get; set; }

        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("returnValue")]
        public List<ISVOrderItemDto> ISVOrderItemDtos { get; set; }
    }
}
