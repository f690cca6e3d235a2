/*
 * Maps the reply for fetching one item. The result element wraps data, which carries the item's
 * fields, its shelf flag and a list of SKUs, and each SKU holds name/value attribute pairs. Every
 * scalar is kept as a string, so the caller parses numbers such as price or stock. A missing
 * element leaves its property null, while an empty one yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NORDANEX.Response.Order
{
    public class ItemGetResponse : MResponse
    {
        private ItemGetResult itemGetResult;
        
        [XmlElement("result")]
        public ItemGetResult ItemGetResult { get => itemGetResult; set => itemGetResult = value; }
    }

    public class ItemGetResult
    {
        private ItemGetData data;

        [XmlElement("data")]
        public ItemGetData ItemGetData { get => data; set => data = value; }
    }

    public class ItemGetData
    {
        private String itemId;
        private String title;
        private String code;
        private String price;
        private String stock;
        private String image;
        private String url;
        private List<Sku> skus;
        /// <summary>
        /// IsShelf keeps the raw text, and nothing here turns it into a bool.
        /// </summary>
        private String isShelf;

        [XmlElement("itemId")]
        public String ItemId { get => itemId; set => itemId = value; }

        [XmlElement("title")]
        public String Title { get => title; set => title = value; }

        [XmlElement("code")]
        public String Code { get => code; set => code = value; }

        [XmlElement("price")]
        public String Price { get => price; set => price = value; }

        [XmlElement("stock")]
        public String Stock { get => stock; set => stock = value; }

        [XmlElement("image")]
        public String Image { get => image; set => image = value; }

        [XmlElement("url")]
        public String Url { get => url; set => url = value; }

        /// <summary>
        /// Expects skus wrapping sku elements, so sku elements placed directly under data, without
        /// the skus wrapper, are not collected.
        /// </summary>
        [XmlArray("skus"),XmlArrayItem("sku")]
        public List<Sku> Skus { get => skus; set => skus = value; }

        [XmlElement("isShelf")]
        public String IsShelf { get => isShelf; set => isShelf = value; }
    }
    
    public class Sku
    {
        private String skuId;
        private String stock;
        private String code;
        private String price;
        private List<SkuAttribution> attributions;

        [XmlElement("skuId")]
        public String SkuId { get => skuId; set => skuId = value; }

        [XmlElement("stock")]
        public String Stock { get => stock; set => stock = value; }

        [XmlElement("code")]
        public String Code { get => code; set => code = value; }

        [XmlElement("price")]
        public String Price { get => price; set => price = value; }

        /// <summary>
        /// The lowercase property attrs reads an attrs wrapper of attr elements into SkuAttribution
        /// items.
        /// </summary>
        [XmlArrayItem("attr"), XmlArray("attrs")]
        public List<SkuAttribution> attrs { get => attributions; set => attributions = value; }
    }

    public class SkuAttribution {
        private String name;
        private String value;

        [XmlElement("name")]
        public String Name { get => name; set => name = value; }

        [XmlElement("value")]
        public String Value { get => value; set => this.value = value; }
    }
}
