/*
 * Sale terms of a product, held in ProductInfo.SaleInfo: trade flags, quantity-based price ranges,
 * order minimums, retail price and tax.
 */
using Ixvonex.Api;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductSaleInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductSaleInfo : IxvonexObject
    {
        [XmlElement("supportOnlineTrade")]
        public bool SupportOnlineTrade { get; set; }

        [XmlElement("mixWholeSale")]
        public bool MixWholeSale { get; set; }

        /// <summary>
        /// The property name is lower case; binding uses only the element name in the attribute.
        /// </summary>
        [XmlElement("saleType")]
        public string saleType { get; set; }

        [XmlElement("priceAuth")]
        public bool PriceAuth { get; set; }

        /// <summary>
        /// Each repeated priceRanges element becomes one ProductPriceRange with its start quantity
        /// and price.
        /// </summary>
        [XmlElement("priceRanges")]
        public List<ProductPriceRange> PriceRanges { get; set; }

        /// <summary>
        /// Unlike the long amountOnSale on ProductSKUInfo, this one is a string.
        /// </summary>
        [XmlElement("amountOnSale")]
        public string AmountOnSale { get; set; }

        [XmlElement("unit")]
        public string Unit { get; set; }

        [XmlElement("minOrderQuantity")]
        public long MinOrderQuantity { get; set; }

        [XmlElement("batchNumber")]
        public long BatchNumber { get; set; }

        [XmlElement("retailprice")]
        public string Retailprice { get; set; }

        [XmlElement("tax")]
        public string Tax { get; set; }

        [XmlElement("sellunit")]
        public string Sellunit { get; set; }

        [XmlElement("quoteType")]
        public long QuoteType { get; set; }
    }
}
