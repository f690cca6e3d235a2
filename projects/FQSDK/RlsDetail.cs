using System.Xml.Serialization;

namespace FQSDK
{
    /// <summary>
    /// 路由标签信息（rls_detail 元素的属性）。
    /// </summary>
    public class RlsDetail
    {
        [XmlAttribute("destRouteLabel")]
        public string DestRouteLabel { get; set; }

        [XmlAttribute("destCityCode")]
        public string DestCityCode { get; set; }

        [XmlAttribute("proCode")]
        public string ProCode { get; set; }

        [XmlAttribute("proName")]
        public string ProName { get; set; }

        [XmlAttribute("codingMapping")]
        public string CodingMapping { get; set; }

        [XmlAttribute("codingMappingOut")]
        public string CodingMappingOut { get; set; }

        [XmlAttribute("sourceTransferCode")]
        public string SourceTransferCode { get; set; }

        [XmlAttribute("twoDimensionCode")]
        public string TwoDimensionCode { get; set; }

        [XmlAttribute("checkCode")]
        public string CheckCode { get; set; }

        [XmlAttribute("printIcon")]
        public string PrintIcon { get; set; }

        [XmlAttribute("abFlag")]
        public string AbFlag { get; set; }

        [XmlAttribute("xbFlag")]
        public string XbFlag { get; set; }
    }
}
