/*
 * Lists orders where the logged-in account is the seller. Responses entries each hold a Status, a
 * Result and an outer error pair. Result > result carries one page of order ids as strings, with
 * paging text, a success flag and error details. The Code/Message Status declared here is the one
 * other response types in this namespace refer to.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Newtonsoft.Json.Linq;

namespace DalreTro.Response
{
    /// <summary>
    /// 获取指定登录账号作为卖家方的订单
    /// </summary>
    public class ixvonexTradeSoldOrderIdGetListResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<SoldOrderIdGetListResponses> Responses { get; set; }
    }

    public class SoldOrderIdGetListResponses
    {
        [XmlElement("Result")]
        public SoldOrderIdGetListResult Result { set; get; }

        [XmlElement("Status")]
        public Status Status { set; get; }

        [XmlElement("error_code")]
        public string errorCode { set; get; }

        [XmlElement("error_message")]
        public string errorMessage { set; get; }
    }

    public class Status
    {
        /// <summary>
        /// The Code element binds to the property named dode, so code reading the status code must
        /// use that name.
        /// </summary>
        [XmlElement("Code")]
        public string dode { get; set; }

        [XmlElement("Message")]
        public string message { get; set; }
    }

    public class SoldOrderIdGetListResult
    {
        [XmlElement("result")]
        public SoldOrderIdResult result { set; get; }
    }

    /// <summary>
    /// Each repeated resultList element becomes one array entry. success is a bool while pageIndex,
    /// totalRecords and sizePerPage stay text, so only the paging values need parsing before use.
    /// </summary>
    public class SoldOrderIdResult
    {
        /// <summary>
        ///当前页码
        /// </summary>
        [XmlElement("pageIndex")]
        public string pageIndex { get; set; }

        /// <summary>
        ///总页码数
        /// </summary>
        [XmlElement("totalRecords")]
        public string totalRecords { get; set; }

        /// <summary>
        ///每页返回的最大记录数
        /// </summary>
        [XmlElement("sizePerPage")]
        public string sizePerPage { get; set; }

        /// <summary>
        ///订单列表（String格式以防整形溢出错误）
        /// </summary>
        [XmlElement("resultList")]
        public string[] resultList { get; set; }

        /// <summary>
        ///是否成功
        /// </summary>
        [XmlElement("success")]
        public bool success { get; set; }

        /// <summary>
        ///错误信息
        /// </summary>
        [XmlElement("errorInfo")]
        public string errorInfo { get; set; }

        /// <summary>
        ///错误编码
        /// </summary>
        [XmlElement("errorCode")]
        public string errorCode { get; set; }
    }
}
