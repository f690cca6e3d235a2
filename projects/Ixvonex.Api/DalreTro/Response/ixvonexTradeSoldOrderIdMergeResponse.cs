/*
 * Carries the reply to an order-merge request. Each Responses entry holds a Result, the shared
 * Code/Message Status and an outer error_code and error_message pair.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Newtonsoft.Json.Linq;

namespace DalreTro.Response
{
    /// <summary>
    /// 对订单申请合单，合并成功生产一个新单，原单则关闭。注意：误用可能会花费您的钱
    /// </summary>
    public class ixvonexTradeSoldOrderIdMergeResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<SoldOrderIdMergeResponses> Responses { get; set; }
    }

    public class SoldOrderIdMergeResponses
    {
        [XmlElement("Result")]
        public SoldOrderIdMergeResult Result { set; get; }

        [XmlElement("Status")]
        public Status Status { set; get; }

        [XmlElement("error_code")]
        public string errorCode { set; get; }

        [XmlElement("error_message")]
        public string errorMessage { set; get; }
    }

    /// <summary>
    /// ids binds to one string element rather than an array like resultList, so it holds that
    /// element's whole text.
    /// </summary>
    public class SoldOrderIdMergeDetail
    {
        [XmlElement("ids")]
        public string ids { get; set; }
    }
}
