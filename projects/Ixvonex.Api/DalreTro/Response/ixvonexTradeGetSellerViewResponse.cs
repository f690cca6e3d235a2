/*
 * Reads the seller-view trade detail reply. Each Responses entry wraps a Result carrying success,
 * errorCode, errorMessage and, under result, an OrderDetail. OrderDetail groups base info, product
 * lines, logistics, rating, trade terms, extension attributes and the seller-only business info.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Newtonsoft.Json.Linq;

namespace DalreTro.Response
{
    /// <summary>
    /// 交易详情返回结果（卖家视角）
    /// </summary>
    public class ixvonexTradeGetSellerViewResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<TradeGetSellerViewResponse> Responses { get; set; }
    }

    /// <summary>
    /// Only a Result is mapped, and unlike the Ascp wrappers no Status element is read. Failures
    /// therefore show through the Result's errorCode and errorMessage.
    /// </summary>
    public class TradeGetSellerViewResponse
    {
        [XmlElement("Result")]
        public TradeGetSellerViewResult Result { set; get; }

    }

    public class TradeGetSellerViewResult
    {


        [XmlElement("errorCode")]
        public string errorCode { get; set; }

        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }

        [XmlElement("result")]
        public OrderDetail Detail { set; get; }

        /// <summary>
        /// success stays text, so it is checked as a string, for example "true", before Detail is
        /// relied on.
        /// </summary>
        [XmlElement("success")]
        public string success { get; set; }

    }

    /// <summary>
    /// The orderBizInfo here keeps odsCyd and creditOrder as strings, unlike the bool fields of
    /// EcOrderBizInfo, so tests compare them against "1" rather than reading true.
    /// </summary>
    public class OrderDetail
    {
        /// <summary>
        ///扩展字段，用于返回拓展参数
        /// </summary>
        [XmlElement("extAttributes")]
        public IList<extAttributes> extAttributes { set; get; }

        /// <summary>
        ///交易基础信息
        /// </summary>
        [XmlElement("baseInfo")]
        public baseInfo baseInfo { set; get; }

        /// <summary>
        ///订单行信息，包含产品信息
        /// </summary>
        [XmlElement("productItems")]
        public IList<productItem> productItems { set; get; }

        /// <summary>
        ///对卖家可见的业务扩展信息
        /// </summary>
        [XmlElement("orderBizInfo")]
        public orderBizInfo orderBizInfo { set; get; }

        /// <summary>
        ///物流详情
        /// </summary>
        [XmlElement("nativeLogistics")]
        public nativeLogistics nativeLogistics { set; get; }

        /// <summary>
        ///评价
        /// </summary>
        [XmlElement("orderRateInfo")]
        public orderRateInfo orderRateInfo { set; get; }

        /// <summary>
        ///贸易条款详情
        /// </summary>
        [XmlElement("tradeTerms")]
        public IList<tradeTerm> tradeTerms { set; get; }
    }

    /// <summary>
    /// 对卖家可见的业务扩展信息
    /// </summary>
    public class orderBizInfo
    {
        /// <summary>
        ///是否已下发应诉抗辩材料，1：是，0：不是
        /// </summary>
        [XmlElement("odsCyd")]
        public string odsCyd { get; set; }

        /// <summary>
        ///是否为赊销订单，1：是，0：不是
        /// </summary>
        [XmlElement("creditOrder")]
        public string creditOrder { get; set; }
    }

}
