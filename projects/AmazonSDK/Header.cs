/*
 * Header block for an XML document. Each property maps to an element of the same name through
 * XmlSerializer attributes.
 */
using System;
using System.Xml.Serialization;

namespace AmazonSDK
{
    [Serializable]
    public class Header
    {
        [XmlElement("DocumentVersion")]
        public string DocumentVersion { get; set; }
        [XmlElement("MerchantIdentifier")]
        public string MerchantIdentifier { get; set; }
        [XmlElement("OverrideReleaseId")]
        public string OverrideReleaseId { get; set; }
    }
}
