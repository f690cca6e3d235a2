/*
 * Groups a product's FOB pricing, payment methods, minimum order, supply and delivery details as
 * one flat object bound by XmlSerializer.
 */
using Ixvonex.Api;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductInternationalTradeInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductInternationalTradeInfo : IxvonexObject
    {
        /// <summary>
        /// FOB prices are strings, so the currency and the min and max values are neither validated
        /// nor compared here.
        /// </summary>
        [XmlElement("fobCurrency")]
        public string FobCurrency { get; set; }

        [XmlElement("fobMinPrice")]
        public string FobMinPrice { get; set; }

        [XmlElement("fobMaxPrice")]
        public string FobMaxPrice { get; set; }

        [XmlElement("fobUnitType")]
        public string FobUnitType { get; set; }

        /// <summary>
        /// Each repeated paymentMethods element adds one string to the list.
        /// </summary>
        [XmlElement("paymentMethods")]
        public List<string> PaymentMethods { get; set; }

        /// <summary>
        /// Quantities are longs that read as 0 when absent; their units come from the matching
        /// UnitType strings.
        /// </summary>
        [XmlElement("minOrderQuantity")]
        public long MinOrderQuantity { get; set; }

        [XmlElement("minOrderUnitType")]
        public string MinOrderUnitType { get; set; }

        [XmlElement("supplyQuantity")]
        public long SupplyQuantity { get; set; }

        [XmlElement("supplyUnitType")]
        public string SupplyUnitType { get; set; }

        [XmlElement("supplyPeriodType")]
        public string SupplyPeriodType { get; set; }

        [XmlElement("deliveryPort")]
        public string DeliveryPort { get; set; }

        [XmlElement("deliveryTime")]
        public string DeliveryTime { get; set; }

        /// <summary>
        /// consignmentDate is numeric, unlike deliveryTime, which is kept as a string.
        /// </summary>
        [XmlElement("consignmentDate")]
        public long ConsignmentDate { get; set; }

        [XmlElement("packagingDesc")]
        public string PackagingDesc { get; set; }
    }
}
