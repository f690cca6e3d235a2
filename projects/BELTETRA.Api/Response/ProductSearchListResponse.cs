/*
 * Models the product-search reply: a total count and a list of ProductItem entries, each with its
 * own SKU list. Apart from Total_Num, numeric-looking fields such as Sale_Num, Sku_Price and
 * Sku_Stock are kept as strings, so callers must parse them before doing arithmetic.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace BELTETRA.Api.Response
{
    /// <summary>
    /// BELTETRA API: sqe.Order.get_goodsinfo_for_key response.
    /// </summary>
    public class ProductSearchListResponse : BeltetraResponse
    {
        /// <summary>
        /// An int, so a reply without total_num yields 0.
        /// </summary>
        [XmlElement("total_num")]
        public int Total_Num { get; set; }

        [XmlElement("info")]
        public IList<ProductItem> Info { get; set; }
    }

    public class ProductItem
    {
        [XmlElement("goods_id")]
        public string Goods_Id { get; set; }
        [XmlElement("goods_title")]
        public string Goods_Title { get; set; }
        [XmlElement("version")]
        public String Version { get; set; }
        [XmlElement("goods_code")]
        public string Goods_Code { get; set; }
        [XmlElement("goods_status")]
        public string Goods_Status { get; set; }
        [XmlElement("create_time")]
        public string Create_Time { get; set; }
        [XmlElement("update_time")]
        public string Update_Time { get; set; }
        [XmlElement("sale_num")]
        public string Sale_Num { get; set; }
        [XmlElement("good_url")]
        public string Good_Url { get; set; }
        [XmlElement("goods_img")]
        public string Goods_Img { get; set; }

        /// <summary>
        /// Null when the reply has no sku field, and an empty list when the field holds an empty
        /// array.
        /// </summary>
        [XmlElement("sku")]
        public IList<SkuItem> Sku { get; set; }

    }
    /// <summary>
    /// One SKU of a product, with its code, price and stock as text.
    /// </summary>
    public class SkuItem
    {
        [XmlElement("sku_id")]
        public string Sku_Id { get; set; }
        [XmlElement("sku_code")]
        public string Sku_Code { get; set; }
        [XmlElement("value")]
        public string Value { get; set; }
        [XmlElement("sku_price")]
        public string Sku_Price { get; set; }
        [XmlElement("prop_id")]
        public string Prop_Id { get; set; }
        [XmlElement("sku_stock")]
        public string Sku_Stock { get; set; }
    }
}
