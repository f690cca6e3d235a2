/*
 * Test dummy logistics call. LogisticsDummyResponse wraps Status and LogisticsDummyResult, which
 * reports success, a code and a message, and returns logistics, order and entry ids.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// test.scenter.logistics.dummy 响应Response对象
    /// </summary>
    [Serializable]
    public class LogisticsDummyResponse : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public LogisticsDummyResult Result { get; set; }
    }
    /// <summary>
    /// Every id in this type is a string.
    /// </summary>
    [Serializable]
    public class LogisticsDummyResult : IxvonexObject
    {
        /// <summary>
        /// Bool outcome, false on a new instance.
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }
        [XmlElement("resultCode")]
        public string ResultCode { get; set; }
        [XmlElement("resultMsg")]
        public string ResultMsg { get; set; }
        /// <summary>
        /// Logistics id returned for the order.
        /// </summary>
        [XmlElement("logisticsId")]
        public string LogisticsId { get; set; }
        [XmlElement("orderId")]
        public string OrderId { get; set; }
        /// <summary>
        /// OrderEntryIds is a single string even if it lists several entries, so splitting it is up
        /// to callers.
        /// </summary>
        [XmlElement("orderEntryIds")]
        public string OrderEntryIds { get; set; }
    }
}
