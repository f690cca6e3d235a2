/*
 * Shipping settings of a product, held in ProductInfo.ShippingInfo: a freight template ID, a unit
 * weight and a send-goods address ID.
 */
using Ixvonex.Api;
using System;
using System.Xml.Serialization;

namespace DalreTro.Domain.AgentProduct
{
    /// <summary>
    /// ProductShippingInfo Data Structure.
    /// </summary>
    [Serializable]
    public class ProductShippingInfo : IxvonexObject
    {
        /// <summary>
        /// 运费模板ID 用户在无线端后台设置的运费模板  可以调用please call ixvonex.account.template.list获取运费模板列表
        /// </summary>
        [XmlElement("freightTemplateID")]
        public long FreightTemplateID { get; set; }
 
        /// <summary>
        /// Weight is kept as a string, while both IDs are longs that read as 0 when absent.
        /// </summary>
        [XmlElement("unitWeight")]
        public string UnitWeight { get; set; }

        [XmlElement("sendGoodsAddressId")]
        public long SendGoodsAddressId { get; set; }
    }
}
