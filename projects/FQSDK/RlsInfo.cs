/*
 * Holds one "rls_detail" XML element, deserialized into a nested RlsDetail object.
 */
using System.Xml.Serialization;

namespace FQSDK
{
    public class RlsInfo
    {
        [XmlElement(ElementName = "rls_detail")]
        public RlsDetail RlsDetail { get; set; }
    }
}
