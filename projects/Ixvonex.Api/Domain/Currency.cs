using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// Currency Data Structure.
    /// </summary>
    [Serializable]
    public class Currency : IxvonexObject
    {

        /// <summary>
        /// 货币单位保留位数
        /// </summary>
        [XmlElement("defaultFractionDigits")]
        public string DefaultFractionDigits { get; set; }

        /// <summary>
        /// 币种类型
        /// </summary>
        [XmlElement("currencyCode")]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// 货币符号
        /// </summary>
        [XmlElement("symbol")]
        public string Symbol { get; set; }

    }
}
