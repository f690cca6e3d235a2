/*
 * Root element of an XML envelope for XmlSerializer: a header, message type, purge flag and one
 * message.
 */
using System;
using System.Xml.Serialization;

namespace AmazonSDK.Response
{
    [Serializable]
    public class AmazonEnvelope
    {
        /// <summary>
        /// Written as the xsi:noNamespaceSchemaLocation attribute, and the field initializer gives
        /// every new envelope this value.
        /// </summary>
        [XmlAttribute("noNamespaceSchemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string noNamespaceSchemaLocation = "amzn-envelope.xsd";
        [XmlElement("Header")]
        public Header Header { get; set; }
        [XmlElement("MessageType")]
        public string MessageType { get; set; }
        [XmlElement("PurgeAndReplace")]
        public bool PurgeAndReplace { get; set; }
        [XmlElement("Message")]
        public Message Message { get; set; }
    }
}
