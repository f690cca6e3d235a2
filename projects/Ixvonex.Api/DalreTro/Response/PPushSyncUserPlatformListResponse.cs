/*
 * Models one item of the user platform list sync reply as XML-bound data: a Status element beside
 * a Result element that carries the request id and any exception or error details.
 */
using System;
using System.Xml.Serialization;
using Ixvonex.Api;

namespace DalreTro.Response
{
    /// <summary>
    /// Status and Result are read from sibling child elements; an element absent from the XML
    /// leaves its property null.
    /// </summary>
    [Serializable]
    public class PPushSyncUserPlatformListResponse : IxvonexObject
    {

        /// <summary>
        /// Status
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        [XmlElement("Result")]
        public PPushSyncUserPlatformListResult Result { get; set; }

    }
    /// <summary>
    /// All four fields stay strings, so error codes are compared as text and not parsed as numbers.
    /// </summary>
    [Serializable]
    public class PPushSyncUserPlatformListResult : IxvonexObject
    {

        /// <summary>
        /// 请求ID
        /// </summary>
        [XmlElement("request_id")]
        public string Request_id { get; set; }

        /// <summary>
        /// 异常
        /// </summary>
        [XmlElement("exception")]
        public string Exception { get; set; }

        /// <summary>
        /// 返回的错误描述
        /// </summary>
        [XmlElement("error_message")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 返回的错误代码
        /// </summary>
        [XmlElement("error_code")]
        public string ErrorCode { get; set; }

    }
}
