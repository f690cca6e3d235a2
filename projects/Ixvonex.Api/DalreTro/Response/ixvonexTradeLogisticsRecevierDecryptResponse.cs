/*
 * Carries the receiver decryption reply used for logistics backfill. Each Responses entry can hold
 * an outer error_code and error_message besides its Status and Result. The Result nests result
 * twice, so the decrypted receiver sits at Result > result > result, next to the invocation counts
 * and an inner error pair.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Newtonsoft.Json.Linq;

namespace DalreTro.Response
{
    /// <summary>
    /// 物流信息回填卖家视角收获人信息解密
    /// </summary>
    public class ixvonexTradeLogisticsRecevierDecryptResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<LogisticsRecevierDecryptResponses> Responses { get; set; }
    }

    public class LogisticsRecevierDecryptResponses
    {
        [XmlElement("Result")]
        public LogisticsRecevierDecryptResult Result { set; get; }

        [XmlElement("Status")]
        public Status Status { set; get; }

        /// <summary>
        /// The outer pair uses snake_case names while the inner result uses errorCode and
        /// errorMessage, so an error can appear at either level.
        /// </summary>
        [XmlElement("error_code")]
        public string errorCode { set; get; }

        [XmlElement("error_message")]
        public string errorMessage { set; get; }
    }

    public class LogisticsRecevierDecryptResult
    {
        [XmlElement("result")]
        public RecevierDecryptResult result { set; get; }
    }

    /// <summary>
    /// The counts are longs, and usage is total minus remaining. For example, totalInvokeCount 1000
    /// and remainInvokeCount 990 mean 10 decryptions spent.
    /// </summary>
    public class RecevierDecryptResult
    {
        /// <summary>
        ///解密个数（剩余）
        /// </summary>
        [XmlElement("remainInvokeCount")]
        public long remainInvokeCount { get; set; }

        /// <summary>
        ///最大解密上限
        /// </summary>
        [XmlElement("totalInvokeCount")]
        public long totalInvokeCount { get; set; }

        /// <summary>
        ///解密结果对象
        /// </summary>
        [XmlElement("result")]
        public LogisticsRecevierDecrypt detail { get; set; }

        /// <summary>
        ///错误码
        /// </summary>
        [XmlElement("errorCode")]
        public string errorCode { get; set; }

        /// <summary>
        ///错误信息
        /// </summary>
        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }
    }
}
