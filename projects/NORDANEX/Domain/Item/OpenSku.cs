/*
 * Describes one SKU of an item (stock, merchant code, price, image URL, color and size), which
 * XmlSerializer maps to child elements of the same lowercase names. Stock and price are value
 * types, so they are always written, while null strings are left out.
 */
using System.Xml.Serialization;

namespace NORDANEX.Domain.Item
{
    /// <summary>
    /// SKU信息。SKU标识，在商家被中唯一
    /// </summary>
    public class OpenSku
    {
        private int stock;
        private string code;
        /// <summary>
        /// Price is a decimal written in invariant culture, so 12.5 serializes as 12.5 whatever the
        /// local decimal separator.
        /// </summary>
        private decimal price;
        private string image;
        private string style;
        private string size;

        /// <summary>
        /// SKU库存
        /// </summary>
        [XmlElement("stock")]
        public int Stock { get => stock; set => stock = value; }

        /// <summary>
        /// 商家编码，必选
        /// </summary>
        [XmlElement("code")]
        public string Code { get => code; set => code = value; }

        /// <summary>
        /// SKU价格。，以分为单位
        /// </summary>
        [XmlElement("price")]
        public decimal Price { get => price; set => price = value; }

        /// <summary>
        /// sku图片url必须为公共url
        /// </summary>
        [XmlElement("image")]
        public string Image { get => image; set => image = value; }

        /// <summary>
        /// 颜色
        /// </summary>
        [XmlElement("style")]
        public string Style { get => style; set => style = value; }

        /// <summary>
        /// 尺码
        /// </summary>
        [XmlElement("size")]
        public string Size { get => size; set => size = value; }
    }
}
