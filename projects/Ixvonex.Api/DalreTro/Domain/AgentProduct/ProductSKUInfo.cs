/*
 * One SKU of a product, listed under ProductInfo.SkuInfos, combining its SKUAttrInfo attributes
 * with stock count, prices and identifiers.
 */
using Ixvonex.Api;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductSKUInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductSKUInfo : IxvonexObject
    {
        [XmlElement("attributes")]
        public List<SKUAttrInfo> Attributes { get; set; }

        /// <summary>
        /// 编码用于卖家管理	最大长度50	可以调用findSKUCodeByCargoNumber来通过货号获取平台编码
        /// </summary>
        [XmlElement("cargoNumber")]
        public string CargoNumber { get; set; }

        /// <summary>
        /// Stock is a long while the prices below are strings, so any numeric check on a price
        /// needs parsing first.
        /// </summary>
        [XmlElement("amountOnSale")]
        public long AmountOnSale { get; set; }

        [XmlElement("retailPrice")]
        public string RetailPrice { get; set; }

        [XmlElement("price")]
        public string Price { get; set; }

        /// <summary>
        /// skuCode is a string code, separate from the numeric skuId that follows, which reads as 0
        /// when its element is absent.
        /// </summary>
        [XmlElement("skuCode")]
        public string SKUCode { get; set; }

        /// <summary>
        /// 缺省则代表新增sku
        /// </summary>
        [XmlElement("skuId")]
        public long SKUId { get; set; }

        /// <summary>
        /// 型号
        /// </summary>
        [XmlElement("specId")]
        public string SpecId { get; set; }
    }
}
