// Ixvonex.Api.Domain: the 1688 offer's price ranges and features that the item modules' detail download (Renrafen.Tool.ComModule.Download) reads, written from its callers.
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// 价格区间：起批量（如"2-9"、"≥10"）及其单价
    /// </summary>
    [Serializable]
    public class PriceRange : IxvonexObject
    {
        [XmlElement("range")]
        public string Range { get; set; }

        [XmlElement("price")]
        public string Price { get; set; }
    }

    /// <summary>
    /// 商品属性：属性编号（fid）、名称、值
    /// </summary>
    [Serializable]
    public class ProductFeature : IxvonexObject
    {
        [XmlElement("fid")]
        public string Fid { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("value")]
        public string Value { get; set; }
    }
}
