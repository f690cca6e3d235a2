/*
 * Reads the offline send-order reply, whose Result carries the logistics number, the send-goods
 * entries, and a success flag with an errorMessage.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    public class ixvonexLogisticsOpDeliverySendOrderOfflineResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<LogisticsOpDeliverySendOrderOfflineResponse> Responses { get; set; }
    }

    public class LogisticsOpDeliverySendOrderOfflineResponse
    {
        [XmlElement("Result")]
        public LogisticsOpDeliverySendOrderOfflineResult Result { get; set; }
    }

    /// <summary>
    /// success is a bool, so a missing element reads as false; callers then look at errorMessage
    /// for the reason.
    /// </summary>
    public class LogisticsOpDeliverySendOrderOfflineResult
    {
        // 物流单号
        [XmlElement("logisticsId")]
        public string logisticsId { get; set; }

        // 发货单信息
        [XmlElement("sendGoods")]
        public IList<SendGood> sendGoods { get; set; }

        // 是否成功
        [XmlElement("success")]
        public bool success { get; set; }

        // 错误信息
        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }
    }
}
