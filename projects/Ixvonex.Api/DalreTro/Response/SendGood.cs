/*
 * Describes goods sent for an order: SendGood ties an order id in sourceId to its sendGoodEntries,
 * and each SendGoodEntry gives a product or SKU id with an amount and a weight.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    public class SendGood
    {
        //订单ID
        [XmlElement("sourceId")]
        public string sourceId { get; set; }

        //产品明细
        [XmlElement("sendGoodEntries")]
        public IList<SendGoodEntry> sendGoodEntries { get; set; }
    }

    /// <summary>
    /// amount and weight are text, so callers parse them before summing.
    /// </summary>
    public class SendGoodEntry
    {
        //产品ID/skuId
        [XmlElement("sourceEntryId")]
        public string sourceEntryId { get; set; }
        //子订单数量
        [XmlElement("amount")]
        public string amount { get; set; }
        //子订单重量
        [XmlElement("weight")]
        public string weight { get; set; }
    }
}
