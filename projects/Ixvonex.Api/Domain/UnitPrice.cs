using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// UnitPrice Data Structure.
    /// </summary>
    [Serializable]
    public class UnitPrice : IxvonexObject
    {

        /// <summary>
        /// 金额，单位元
        /// </summary>
        [XmlElement("amount")]
        public string Amount { get; set; }

        /// <summary>
        /// 分
        /// </summary>
        [XmlElement("cent")]
        public string Cent { get; set; }

        /// <summary>
        /// 分系数
        /// </summary>
        [XmlElement("centFactor")]
        public string CentFactor { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        [XmlElement("currency")]
        public Ixvonex.Api.Domain.Currency Currency { get; set; }

    }
}
