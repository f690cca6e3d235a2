using System;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Domain;

namespace DalreTro.Domain.ProductPushSync
{
    /// <summary>
    /// ProductPushSyncPushProductResult Data Structure.
    /// </summary>
    [Serializable]
    public class ProductPushSyncPushProductResult : IxvonexObject
    {

        /// <summary>
        /// request_id
        /// </summary>
        [XmlElement("request_id")]
        public string Request_id { get; set; }

        /// <summary>
        /// 同步过程中出现的非业务异常信息。如果有这个异常，那么result结果为空。
        /// </summary>
        [XmlElement("exception")]
        public string Exception { get; set; }

        /// <summary>
        /// 错误信息。
        /// </summary>
        [XmlElement("error_message")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 错误代码。如果没有错误信息，那么此处为"0"或者为空字符。
        /// </summary>
        [XmlElement("error_code")]
        public string ErrorCode { get; set; }

    }
}
