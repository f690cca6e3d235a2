/*
 * Describes the reply to an offline delivery request as a list of Responses entries, each carrying
 * a Status and a Result with the success flag and error message.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Newtonsoft.Json.Linq;

namespace DalreTro.Response
{
    /// <summary>
    /// 交易订单发货
    /// </summary>
    public class ixvonexAscpDeliveryOfflineResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<AscpDeliveryOfflineResponse> Responses { get; set; }
    }
    
    public class AscpDeliveryOfflineResponse
    {
        [XmlElement("Status")]
        public Status Status { set; get; }

        [XmlElement("Result")]
        public AscpDeliveryOfflineResult Result { set; get; }
    }

    /// <summary>
    /// Success is kept as text rather than a bool, so it is compared as a string, for example
    /// against "true", and ErrorMessage is read when it differs.
    /// </summary>
    public class AscpDeliveryOfflineResult
    {
        /// <summary>
        /// 是否成功，true：成功，false：失败
        /// </summary>
        [XmlElement("success")]
        public string Success { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
