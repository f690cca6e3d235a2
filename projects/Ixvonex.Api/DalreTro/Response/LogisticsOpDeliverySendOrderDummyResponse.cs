/*
 * Reads the reply of a dummy send-order call: each Responses element holds a Result with the
 * logisticsId and the sendGoods entries built from SendGood.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    /// <summary>
    /// Same nesting as the offline variant, but this Result has no success or errorMessage fields.
    /// </summary>
    public class ixvonexLogisticsOpDeliverySendOrderDummyResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<LogisticsOpDeliverySendOrderDummyResponse> Responses { get; set; }
    }

    public class LogisticsOpDeliverySendOrderDummyResponse
    {
        [XmlElement("Result")]
        public LogisticsOpDeliverySendOrderDummyResult Result { get; set; }
    }

    public class LogisticsOpDeliverySendOrderDummyResult
    {
        // 物流单号
        [XmlElement("logisticsId")]
        public string logisticsId { get; set; }

        // 发货单信息
        [XmlElement("sendGoods")]
        public IList<SendGood> sendGoods { get; set; }
    }   
}
