/*
 * Describes the reply to the C2M seller-view receiver decryption call as a list of Responses
 * entries, each pairing a Status with a Result. The Result carries a success flag with an error
 * code and message. Its result element holds the decrypted ascpTradeContact plus the remaining and
 * total daily invocation counts.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;

namespace DalreTro.Response.C2M
{
    public class ixvonexAscpTradeSellerViewDecyrptRecevierResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<AscpTradeSellerViewDecyrptRecevierResponse> Responses { get; set; }
    }

    public class AscpTradeSellerViewDecyrptRecevierResponse
    {
        /// <summary>
        /// Status resolves to the Code/Message class in the enclosing DalreTro.Response namespace,
        /// the same one the other order responses use.
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Result")]
        public AscpTradeSellerViewDecyrptRecevierResult Result { get; set; }
    }

    /// <summary>
    /// success is a bool here, while errorCode and errorMessage stay as text. Read them together to
    /// tell an empty-parameter rejection from a decrypted result.
    /// </summary>
    public class AscpTradeSellerViewDecyrptRecevierResult
    {
        /// <summary>
        /// C2M-解密返回结果
        /// </summary>
       [XmlElement("result")]
        public AscpReceiverDecryptInfo ascpReceiverDecryptInfo { get; set; }

        /// <summary>
        /// 是否成功(校验信息，表明是否存在参数为空以及其他错误的情况)
        /// </summary>
        [XmlElement("success")]
        public bool success { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        [XmlElement("errorCode")]
        public string errorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }
    }

    /// <summary>
    /// Both counts are longs, so the calls used today follow by subtraction. For example,
    /// totalInvokeDayCount 500 and remainInvokeDayCount 480 give 20.
    /// </summary>
    public class AscpReceiverDecryptInfo
    {
        /// <summary>
        /// 解密响应值
        /// </summary>
        [XmlElement("ascpTradeContact")]
        public AscpTradeContact AscpTradeContact { get; set; }

        /// <summary>
        /// 剩余次数
        /// </summary>
        [XmlElement("remainInvokeDayCount")]
        public long remainInvokeDayCount { get; set; }

        /// <summary>
        /// 总次数
        /// </summary>
        [XmlElement("totalInvokeDayCount")]
        public long totalInvokeDayCount { get; set; }
    }
}
