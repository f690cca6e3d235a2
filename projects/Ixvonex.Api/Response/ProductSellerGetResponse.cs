using Ixvonex.Api;
using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.product.seller.get response.
    /// </summary>
    public class ProductSellerGetResponse : IxvonexResponse
    {
        /// <summary>
        /// Each "Responses" element becomes one ProductSellerResponse; with XmlElement on a list,
        /// items sit side by side with no wrapper element.
        /// </summary>
        [XmlElement("Responses")]
        public List<ProductSellerResponse> Responses { get; set; }


    }
    /// <summary>
    /// ProductSellerResponse Data Structure.
    /// </summary>
    [Serializable]
    public class ProductSellerResponse : IxvonexObject
    {

        /// <summary>
        /// Status
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        [XmlElement("Result")]
        public ProductSellerResult Result { get; set; }

    }

    /// <summary>
    /// ProductSellerResult Data Structure.
    /// </summary>
    [Serializable]
    public class ProductSellerResult : IxvonexObject
    {

        /// <summary>
        /// One entry per product looked up; an entry may carry ErrorMsg instead of seller data, so
        /// check each entry even when Success is true.
        /// </summary>
        [XmlElement("sellerInfoList")]
        public List<SellerInfo> SellerInfoList { get; set; }

        /// <summary>
        /// 有异常时返回false
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }

    }


    /// <summary>
    /// SellerInfo Data Structure.
    /// </summary>
    [Serializable]
    public class SellerInfo : IxvonexObject
    {

        /// <summary>
        /// 会员MemberID
        /// </summary>
        [XmlElement("sellerMemberId")]
        public string SellerMemberId { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        [XmlElement("errorMsg")]
        public string ErrorMsg { get; set; }

        /// <summary>
        /// 会员登录名
        /// </summary>
        [XmlElement("sellerLoginId")]
        public string SellerLoginId { get; set; }

        /// <summary>
        /// 会员Userid
        /// </summary>
        [XmlElement("sellerUserId")]
        public string SellerUserId { get; set; }

        /// <summary>
        /// 商品Id
        /// </summary>
        [XmlElement("productId")]
        public string ProductId { get; set; }

    }
}
