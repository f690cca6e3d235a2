/*
 * Holds one line item of an order as plain get/set properties with no logic of their own. The
 * XmlElement names are the JSON keys that VJsonParser reads through reflection to fill each
 * property. Most values are strings, including prices, so the parser turns numeric JSON into text
 * for them; ItemId and Quantity are longs, and refund_info is a nested object built by the
 * parser's recursive path.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace PelleVio.Domain.Order
{
    [Serializable]
    public class VItem : VObject
    {
        /// <summary>
        /// When the parser finds item_id empty or missing a value, it stores 0; other text goes
        /// through long.Parse, so "42" becomes 42.
        /// </summary>
        private long itemId;
        [XmlElement("item_id")]
        public long ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }
        /// <summary>
        /// Kept as a string, so the parser writes a JSON number such as 9.9 here as its ToString
        /// text, and a null as "".
        /// </summary>
        private string price;
        [XmlElement("price")]
        public string Price
        {
            get { return price; }
            set { price = value; }
        }
        /// <summary>
        /// Same long handling as ItemId: null or empty becomes 0.
        /// </summary>
        private long quantity;
        [XmlElement("quantity")]
        public long Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        private string totalPrice;
        /// <summary>
        /// 商品总价
        /// </summary>
        [XmlElement("total_price")]
        public string TotalPrice
        {
            get { return totalPrice; }
            set { totalPrice = value; }
        }
        private string skuId;
        [XmlElement("sku_id")]
        public string SkuId
        {
            get { return skuId; }
            set { skuId = value; }
        }
        private string itemName;
        [XmlElement("item_name")]
        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }
        private string img;
        [XmlElement("img")]
        public string Img
        {
            get { return img; }
            set { img = value; }
        }
        private string url;
        [XmlElement("url")]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        private string fx_fee_rate;
        /// <summary>
        /// 佣金
        /// </summary>
        [XmlElement("fx_fee_rate")]
        public string FxFeeRate
        {
            get { return fx_fee_rate; }
            set { fx_fee_rate = value; }
        }
        private string merchant_code;
        [XmlElement("merchant_code")]
        public string MerchantCode
        {
            get { return merchant_code; }
            set { merchant_code = value; }
        }
        private string sku_merchant_code;
        [XmlElement("sku_merchant_code")]
        public string SkuMerchantCode
        {
            get { return sku_merchant_code; }
            set { sku_merchant_code = value; }
        }
        private string sku_title;
        /// <summary>
        /// 商品规格内容 多个规格之间用空格分隔，如：颜色 尺码
        /// </summary>
        [XmlElement("sku_title")]
        public string SkuTitle
        {
            get { return sku_title; }
            set { sku_title = value; }
        }
        /// <summary>
        /// The parser treats this type as neither string, long nor bool, so it fills it by a
        /// recursive call to FromJson on the nested refund_info object.
        /// </summary>
        private RefundInfo _refund_info;
        /// <summary>
        /// 退款信息
        /// </summary>
        [XmlElement("refund_info")]
        public RefundInfo refund_info
        {
            get { return _refund_info; }
            set { _refund_info = value; }
        }
        private string deliver_status_desc;
        [XmlElement("deliver_status_desc")]
        public string Deliver_status_desc
        {
            get { return deliver_status_desc; }
            set { deliver_status_desc = value; }
        }
        /// <summary>
        /// The flag is held as text, so the parser stores a JSON true or 1 as its ToString form,
        /// not as a bool.
        /// </summary>
        private string isDelivered;
        [XmlElement("is_delivered")]
        public string IsDelivered
        {
            get { return isDelivered; }
            set { isDelivered = value; }
        }
        private string can_deliver;
        [XmlElement("can_deliver")]
        public string Can_deliver
        {
            get { return can_deliver; }
            set { can_deliver = value; }
        }
        private string deliver_id;
        [XmlElement("deliver_id")]
        public string Deliver_id
        {
            get { return deliver_id; }
            set { deliver_id = value; }
        }
        /// <summary>
        /// Like the other string properties, a null item_desc reaches the setter as "" and not as
        /// null.
        /// </summary>
        private string item_desc;

        [XmlElement("item_desc")]
        public string Item_desc
        {
            get { return item_desc; }
            set { item_desc = value; }
        }

        
    }
}
