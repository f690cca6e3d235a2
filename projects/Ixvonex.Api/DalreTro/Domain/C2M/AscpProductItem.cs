using Ixvonex.Api;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalreTro.Domain.C2M
{
    /// <summary>
    /// AscpProductItem Data Structure.
    /// </summary>
    [Serializable]
    public class AscpProductItem : IxvonexObject
    {

        /// <summary>
        /// 商品ID
        /// </summary>
        [XmlElement("productID")]
        public string productID { get; set; }

        /// <summary>
        /// SkuID
        /// </summary>
        [XmlElement("skuID")]
        public string skuID { get; set; }
        /// <summary>
        /// 商品名
        /// </summary>
        [XmlElement("name")]
        public string name { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        [XmlElement("quantity")]
        public string quantity { get; set; }

        /// <summary>
        /// 商品图片网址
        /// </summary>
        [XmlElement("productImgUrl")]
        public IList<string> productImgUrl { get; set; }
        /// <summary>
        /// 商品状态，描述订单商品的状态。 如salea
        /// </summary>
        [XmlElement("status")]
        public string status { get; set; }
        /// <summary>
        /// 单商品ID
        /// </summary>
        [XmlElement("subItemID")]
        public string subItemID { get; set; }

        /// <summary>
        /// 商品退款ID
        /// </summary>
        [XmlElement("refundId")]
        public string refundId { get; set; }
        /// <summary>
        /// 商品退款状态
        /// </summary>
        [XmlElement("refundStatus")]
        public string refundStatus { get; set; }
        /// <summary>
        /// 商品金额
        /// </summary>
        [XmlElement("itemAmount")]
        public string itemAmount { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        [XmlElement("cargoNumber")]
        public string cargoNumber { get; set; }
        /// <summary>
        /// 1688平台编码
        /// </summary>
        [XmlElement("productCargoNumber")]
        public string productCargoNumber { get; set; }

        /// <summary>
        /// SKU属性
        /// </summary>
        [XmlElement("skuInfos")]
        public IList<AscpSkuInfos> skuInfos { get; set; }
    }

    /// <summary>
    /// Name and value pair for one SKU property of an order line item.
    /// </summary>
    public class AscpSkuInfos
    {
        /// <summary>
        /// Property name, such as a colour or size label.
        /// </summary>
        [XmlElement("name")]
        public string name { get; set; }
        /// <summary>
        /// Value text for the property named in name.
        /// </summary>
        [XmlElement("value")]
        public string value { get; set; }
    }
}
