using Ixvonex.Api;
using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AppExpireGet
{
    /// <summary>
    /// AppExpireResponse Data Structure.
    /// </summary>
    [Serializable]
    public class AppExpireResponse : IxvonexObject
    {
        /// <summary>
        /// Response Status
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// 应用即将过期订单
        /// </summary>
        [XmlElement("Result")]
        public AppExpireResult Result { get; set; }
    }
}
