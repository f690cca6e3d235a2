using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// BatchRateResult Data Structure.
    /// </summary>
    [Serializable]
    public class BatchRateResult : IxvonexObject
    {

        /// <summary>
        /// 失败的订单
        /// </summary>
        [XmlElement("failedOrders")]
        public string FailedOrder { get; set; }

        /// <summary>
        /// 是否全部成功
        /// </summary>
        [XmlElement("success")]
        public string Success { get; set; }

    }
}
