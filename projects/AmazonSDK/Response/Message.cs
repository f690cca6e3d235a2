/*
 * One XML message element, pairing a MessageID with its ProcessingReport for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace AmazonSDK.Response
{
    [Serializable]
    public class Message
    {
        [XmlElement("MessageID")]
        public string MessageID { get; set; }
        [XmlElement("ProcessingReport")]
        public ProcessingReport ProcessingReport { get; set; }
    }

}
