using Ixvonex.Api;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductPriceRange Data Structure.
    /// </summary>
    [Serializable]
    public class ProductPriceRange : IxvonexObject
    {
        /// <summary>
        /// Quantity at which this price tier begins.
        /// </summary>
        [XmlElement("startQuantity")]
        public long StartQuantity { get; set; }

        /// <summary>
        /// 区间价格	如果priceAuth为true 此字段不合法	 价格以元为单位 精确到分，比如199.90元
        /// </summary>
        [XmlElement("price")]
        public string Price { get; set; }
    }
}
