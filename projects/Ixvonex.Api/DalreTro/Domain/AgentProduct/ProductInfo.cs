/*
 * Root of the product tree inside AgentProductResult: scalar product fields plus nested
 * attributes, SKUs, sale, shipping, image and extension data. Lists bind from repeated sibling
 * elements of the same name. Nested objects stay null when their element is absent, so callers
 * should check SaleInfo, ShippingInfo and Image before reading into them.
 */
using Ixvonex.Api;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductInfo : IxvonexObject
    {
        /// <summary>
        /// Numeric fields such as this one read as 0 when their element is missing, which can't be
        /// told apart from a zero that was sent.
        /// </summary>
        [XmlElement("productID")]
        public long ProductID { get; set; }

        [XmlElement("productType")]
        public string ProductType { get; set; }

        /// <summary>
        /// 阿里巴巴分类ID 如果不知道分类ID 可以调用api findChildPostCatList 获取
        /// </summary>
        [XmlElement("categoryID")]
        public long CategoryID { get; set; }

        [XmlElement("attributes")]
        public List<Attributes> Attributes { get; set; }

        /// <summary>
        /// Group IDs are kept as strings, unlike the long product and category IDs.
        /// </summary>
        [XmlElement("groupID")]
        public List<string> GroupID { get; set; }

        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("subject")]
        public string Subject { get; set; }

        [XmlElement("description")]
        public string Description { get; set; }

        [XmlElement("language")]
        public string Language { get; set; }

        [XmlElement("periodOfValidity")]
        public long PeriodOfValidity { get; set; }

        [XmlElement("bizType")]
        public long BizType { get; set; }

        [XmlElement("pictureAuth")]
        public bool PictureAuth { get; set; }

        [XmlElement("image")]
        public ProductImageInfo Image { get; set; }

        [XmlElement("skuInfos")]
        public List<ProductSKUInfo> SkuInfos { get; set; }

        [XmlElement("saleInfo")]
        public ProductSaleInfo SaleInfo { get; set; }

        [XmlElement("shippingInfo")]
        public ProductShippingInfo ShippingInfo { get; set; }

        [XmlElement("extendInfos")]
        public List<ProductExtendInfo> ExtendInfos { get; set; }

        [XmlElement("qualityLevel")]
        public string QualityLevel { get; set; }

        [XmlElement("categoryName")]
        public string CategoryName { get; set; }

        /// <summary>
        /// Binds only to an element named exactly mainVedio, so changing the attribute string would
        /// stop this field from being filled.
        /// </summary>
        [XmlElement("mainVedio")]
        public string MainVedio { get; set; }
    }
}
