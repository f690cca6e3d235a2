using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// TradePropResultChild Data Structure.
    /// </summary>
    [Serializable]
    public class TradePropResultChild : IxvonexObject
    {

        /// <summary>
        /// 总记录数
        /// </summary>
        [XmlElement("total")]
        public long Total { get; set; }

        /// <summary>
        /// 类目交易属性列表
        /// </summary>
        [XmlElement("toReturn")]
        public List<TradeProp> TradeProps { get; set; }

    }
}
