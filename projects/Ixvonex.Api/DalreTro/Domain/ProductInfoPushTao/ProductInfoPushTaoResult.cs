/*
 * Maps a product-push result from XML: the pushed product's details, a success flag, and an error
 * code and message. It is nested as the Result of ProductInfoPushTaoReResponse.
 */
using System;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using DalreTro.Domain.ProductInfoPushTao;

namespace DalreTro.Domain.ProductInfoPushTao
{
    /// <summary>
    /// ProductInfoPushTaoResult Data Structure.
    /// </summary>
    [Serializable]
    public class ProductInfoPushTaoResult : IxvonexObject
    {

        /// <summary>
        /// 产品信息
        /// </summary>
        [XmlElement("productInfo")]
        public PushTaoProductInfo ProductInfo { get; set; }

        /// <summary>
        /// 推送结果是否处理成功
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }

        /// <summary>
        /// Binds to the XML element "errorCode", so the property name does not match the wire name.
        /// </summary>
        [XmlElement("errorCode")]
        public  string ErrCode { get; set; }

        /// <summary>
        /// Binds to the XML element "errorMsg".
        /// </summary>
        [XmlElement("errorMsg")]
        public string ErrMsg { get; set; }

    }
}
