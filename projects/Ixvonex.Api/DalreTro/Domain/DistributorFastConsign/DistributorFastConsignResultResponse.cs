/*
 * Envelope pairing the Status block with a single DistributorFastConsignResult.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.DistributorFastConsign
{
    /// <summary>
    /// Result is one object, not a list. Both properties are null on a new instance.
    /// </summary>
    [Serializable]
    public class DistributorFastConsignResultResponse : IxvonexObject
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
        public DistributorFastConsignResult Result { get; set; }
    }
}
