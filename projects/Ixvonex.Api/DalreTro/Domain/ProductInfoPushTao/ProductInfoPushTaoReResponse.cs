using System;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Domain;

namespace DalreTro.Domain.ProductInfoPushTao
{
    /// <summary>
    /// ProductInfoPushTaoReResponse Data Structure.
    /// </summary>
    [Serializable]
    public class ProductInfoPushTaoReResponse : IxvonexObject
    {

        /// <summary>
        /// 状态
        /// </summary>
        [XmlElement("Status")]
        public Ixvonex.Api.Domain.Status Status { get; set; }

        /// <summary>
        /// 结果
        /// </summary>
        [XmlElement("Result")]
        public DalreTro.Domain.ProductInfoPushTao.ProductInfoPushTaoResult Result { get; set; }

    }
}
