using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// SkuChild Data Structure.
    /// </summary>
    [Serializable]
    public class SkuChild : IxvonexObject
    {

        /// <summary>
        /// 供应商sku规格id集合
        /// </summary>
        [XmlElement("specId")]
        public string SpecId { get; set; }

        /// <summary>
        /// sku单价
        /// </summary>
        [XmlElement("price")]
        public string price { get; set; }

        /// <summary>
        /// 可预定数量
        /// </summary>
        [XmlElement("canBookCount")]
        public string CanBookCount { get; set; }

        /// <summary>
        /// sku的销售属性组合字符串
        /// </summary>
        [XmlElement("value")]
        public string Value { get; set; }

        /// <summary>
        /// 销售属性的fid如：颜色fid为：1000000
        /// </summary>
        [XmlElement("fid")]
        public long Fid { get; set; }

        /// <summary>
        /// sku建议零售价
        /// </summary>
        [XmlElement("retailPrice")]
        public string RetailPrice { get; set; }

        /// <summary>
        /// 商品成交笔数
        /// </summary>
        [XmlElement("saleCount")]
        public string SaleCount { get; set; }

        /// <summary>
        /// sku货号
        /// </summary>
        [XmlElement("cargoNumber")]
        public string CargoNumber { get; set; }

        /// <summary>
        /// 子属性列表
        /// </summary>
        [XmlElement("children")]
        public List<Ixvonex.Api.Domain.SkuChild> Children { get; set; }

    }
}
