using System.Xml.Serialization;
using System.Collections.Generic;

namespace NORDANEX.Response.Order
{
    ///<summary>
    ///ItemOrderInfo Data Structure.
    ///</summary>
    public class ItemOrderInfo
    {

        /// <summary>
        /// 商品子订单号，即子订单唯一标识
        /// </summary>
        [XmlElement("itemOrderId")]
        public string ItemOrderId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        [XmlElement("itemCode")]
        public string ItemCode { get; set; }

        /// <summary>
        /// 商品标题，子订单标题
        /// </summary>
        [XmlElement("title")]
        public string Title { get; set; }

        /// <summary>
        /// 商品主图的缩略URL
        /// </summary>
        [XmlElement("img")]
        public string Img { get; set; }

        /// <summary>
        /// 商品主图的URL
        /// </summary>
        [XmlElement("imgUrl")]
        public string ImgUrl { get; set; }

        /// <summary>
        /// SKU编码
        /// </summary>
        [XmlElement("skuCode")]
        public string SkuCode { get; set; }

        /// <summary>
        /// sku属性列表
        /// </summary>
        [XmlArray("skuAttributes"),XmlArrayItem("skuAttribute")]
        public List<SkuAttribute> SkuAttributes { get; set; }

        /// <summary>
        /// 商品购买数量
        /// </summary>
        [XmlElement("number")]
        public string Number { get; set; }

        /// <summary>
        /// 商品原价，单位：分
        /// </summary>
        [XmlElement("price")]
        public string Price { get; set; }

        /// <summary>
        /// 商品优惠后总价，单位：分
        /// </summary>
        [XmlElement("nowPrice")]
        public string NowPrice { get; set; }

        /// <summary>
        /// 订单退货退币信息. 1： 已退货、退款. 2：换货. 3：仅退款. 4：维权中，退货退款中.默认：0: 正常状态
        /// </summary>
        [XmlElement("refundStatus")]
        public string RefundStatus { get; set; }

    }
}
