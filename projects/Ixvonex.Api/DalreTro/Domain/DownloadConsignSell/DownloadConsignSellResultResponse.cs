/*
 * Envelope pairing the Status block with one DownloadConsignSellResult read from the Result
 * element.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.DownloadConsignSell
{
    /// <summary>
    /// Status is the Ixvonex.Api.Domain type, and Result is a single object. Both are null on a new
    /// instance.
    /// </summary>
    [Serializable]
    public class DownloadConsignSellResultResponse : IxvonexObject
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
        public DownloadConsignSellResult Result { get; set; }
    }
}
