/*
 * Defines the XmlSerializer shapes for an MWS feed: an AmazonEnvelope with a header, a message
 * type, a PurgeAndReplace flag and a Messages list, each Message carrying one kind of payload. The
 * envelope is filled by the stream builders and serialized into the feed content.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using AmazonSDK.Request.Order;
using AmazonSDK.Request.OrderSendGoods;

namespace AmazonSDK.Request
{
    /// <summary>
    /// xml 生成器
    /// </summary>
    [Serializable]
    public class Message
    {
        [XmlElement("MessageID")]
        public string MessageID { get; set; }

        [XmlElement("OperationType")]
        public MessagesMessageOperationType OperationType { get; set; }

        /// <summary>
        /// Each payload slot is a reference type, and XmlSerializer omits null references, so a
        /// message emits only the payload that was set.
        /// </summary>
        [XmlElement("Product")]
        public Product Product { get; set; }

        [XmlElement("Inventory")]
        public Inventory Inventory { get; set; }

        [XmlElement("Price")]
        public Price Price { get; set; }

        [XmlElement("Relationship")]
        public Relationship Relationship { get; set; }

        [XmlElement("ProductImage")]
        public ProductImage ProductImage { get; set; }

        /// <summary>
        /// 订单
        /// </summary>
        [XmlElement("OrderAcknowledgment")]
        public OrderAcknowledgement OrderAcknowledgment { get; set; }

        /// <summary>
        /// 发货
        /// </summary>
        [XmlElement("OrderFulfillment")]
        public OrderFulfillment OrderFulfillment { get; set; }

        /// <summary>
        /// 发票
        /// </summary>
        [XmlElement("InvoiceConfirmation")]
        public InvoiceConfirmation InvoiceConfirmation { get; set; }
    }

    [Serializable]
    public class AmazonEnvelope
    {

        /// <summary>
        /// Serialized as the xsi:noNamespaceSchemaLocation attribute on the root, defaulting to the
        /// envelope schema file name.
        /// </summary>
        [XmlAttribute("noNamespaceSchemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string noNamespaceSchemaLocation = "amzn-envelope.xsd";

        [XmlElement("Header")]
        public Header Header { get; set; }

        [XmlElement("MessageType")]
        public string MessageType { get; set; }

        /// <summary>
        /// 设置是新加商品还是更新商品
        /// </summary>
        [XmlElement("PurgeAndReplace")]
        public bool PurgeAndReplace { get; set; }

        /// <summary>
        /// Serialized as a Messages wrapper element with one Message child per list entry.
        /// </summary>
        [XmlArray("Messages")]
        [XmlArrayItem("Message")]
        public List<Message> Messages { get; set; }
    }
}
