using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// BatchRateResponse Data Structure.
    /// </summary>
    [Serializable]
    public class BatchRateResponse : IxvonexObject
    {

        /// <summary>
        /// 状态
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// 评价结果
        /// </summary>
        [XmlElement("Result")]
        public BatchRateResult Result { get; set; }

    }
}
