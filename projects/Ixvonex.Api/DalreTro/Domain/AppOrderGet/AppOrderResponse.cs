using Ixvonex.Api;
using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AppOrderGet
{
    /// <summary>
    /// AppOrderResponse Data Structure.
    /// </summary>
    [Serializable]
    public class AppOrderResponse : IxvonexObject
    {
        /// <summary>
        /// Response Status
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// 增量订单
        /// </summary>
        [XmlElement("Result")]
        public AppOrderResult Result { get; set; }
    }
}
