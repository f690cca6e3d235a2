/*
 * Models the order-list reply: paging counts and a list of Info entries, each holding one order,
 * its goods lines and its address. Each goods line carries a list of Prop entries and one PropN.
 * The XmlElement names serve ParseToXml. Under the default JSON parsing, Json.NET matches by
 * property name, so "total_num" fills Total_Num through its case-insensitive match.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace BELTETRA.Api.Response
{
    /// <summary>
    /// BELTETRA API: sqe.Order.get_order_list_v2 response.
    /// </summary>
    public class OrdersGetResponse : BeltetraResponse
    {
        /// <summary>
        /// These are value types, so a reply without the field leaves 0 rather than null.
        /// </summary>
        [XmlElement("max_page_size")]
        public int Max_Page_Size { get; set; }
        [XmlElement("total_num")]
        public int Total_Num { get; set; }

        /// <summary>
        /// Stays null when the reply has no info field.
        /// </summary>
        [XmlElement("info")]
        public IList<Info> Info { get; set; }
    }

    /// <summary>
    /// One order record: the order header, the goods bought and the address.
    /// </summary>
    public class Info
    {
        [XmlElement("order")]
        public OrderInfo Order { get; set; }

        [XmlElement("goods")]
        public IList<GoodsInfo> Goods { get; set; }

        [XmlElement("address")]
        public AdressInfo Address { get; set; }
    }


    /// <summary>
    /// Prices are decimal, so amounts such as 19.90 keep exact cents. A price absent from the reply
    /// reads as 0, which cannot be told apart from a real zero.
    /// </summary>
    public class OrderInfo
    {
        [XmlElement("order_id")]
        public string Order_Id { get; set; }
        [XmlElement("user_id")]
        public string User_Id { get; set; }
        [XmlElement("status")]
        public string Status { get; set; }
        [XmlElement("comment")]
        public string Comment { get; set; }
        [XmlElement("total_price")]
        public decimal Total_Price { get; set; }
        [XmlElement("order_pay_price")]
        public decimal Order_Pay_Price { get; set; }
        [XmlElement("status_text")]
        public string Status_Text { get; set; }
        [XmlElement("express_id")]
        public string Express_Id { get; set; }
        [XmlElement("all_conpon_price")]
        public decimal All_Conpon_Price { get; set; }
        [XmlElement("shop_coupon_price")]
        public decimal Shop_Coupon_Price { get; set; }
        [XmlElement("goods_free_price")]
        public decimal Goods_Free_Price { get; set; }
        [XmlElement("shop_off_price")]
        public decimal Shop_Off_Price { get; set; }
        [XmlElement("order_point_price")]
        public decimal Order_Point_Price { get; set; }
        [XmlElement("express_price")]
        public decimal Express_Price { get; set; }
        [XmlElement("status_refund")]
        public string Status_Refund { get; set; }
        [XmlElement("status_refund_text")]
        public string Status_Refund_Text { get; set; }
        /// <summary>
        /// Times are kept as the reply's text and are not parsed into DateTime here.
        /// </summary>
        [XmlElement("last_status_time")]
        public string Last_Status_Time { get; set; }

        [XmlElement("seller_note")]
        public string Seller_Note { get; set; }
        [XmlElement("ctime")]
        public string Ctime { get; set; }
        [XmlElement("area_id")]
        public string Area_Id { get; set; }
        [XmlElement("express_company")]
        public string Express_Company { get; set; }
        [XmlElement("pay_time")]
        public string Pay_Time { get; set; }
        [XmlElement("send_time")]
        public string Send_Time { get; set; }
        [XmlElement("order_url")]
        public string Order_Url { get; set; }
        [XmlElement("pay_status")]
        public string Pay_Status { get; set; }
        /// <summary>
        /// Under JSON parsing this still matches "buyer_nickname", because the fallback match
        /// ignores case.
        /// </summary>
        [XmlElement("buyer_nickname")]
        public string Buyer_NickName { get; set; }
        [XmlElement("service")]
        public string Service { get; set; }
    }


    /// <summary>
    /// Price and Amount stay strings, unlike the decimal prices on OrderInfo, so arithmetic on them
    /// needs an explicit parse.
    /// </summary>
    public class GoodsInfo
    {
        [XmlElement("goods_id")]
        public string Goods_Id { get; set; }
        [XmlElement("price")]
        public string Price { get; set; }
        [XmlElement("goods_title")]
        public string Goods_Title { get; set; }
        [XmlElement("goods_img")]
        public string Goods_Img { get; set; }
        [XmlElement("amount")]
        public string Amount { get; set; }
        [XmlElement("goods_no")]
        public string Goods_No { get; set; }
        [XmlElement("outer_id")]
        public string Outer_Id { get; set; }
        [XmlElement("refund_status_text")]
        public string Refund_Status_Text { get; set; }
        [XmlElement("short_title")]
        public string Short_Title { get; set; }

        /// <summary>
        /// A goods line can carry several Prop entries but only one PropN.
        /// </summary>
        [XmlElement("prop")]
        public IList<Prop> Prop { get; set; }

        [XmlElement("propN")]
        public PropN PropN { get; set; }
    }


    public class Prop
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("value")]
        public string Value { get; set; }
        [XmlElement("is_show")]
        public string Is_Show { get; set; }
    }


    public class PropN
    {
        [XmlElement("sku_id")]
        public string Sku_Id { get; set; }
        [XmlElement("value")]
        public string Value { get; set; }
    }


    /// <summary>
    /// The order's address block: the Address property holds the reply's address field, next to the
    /// separate province, city, district and street fields.
    /// </summary>
    public class AdressInfo
    {
        [XmlElement("postcode")]
        public string PostCode { get; set; }
        [XmlElement("nickname")]
        public string NickName { get; set; }
        [XmlElement("phone")]
        public string Phone { get; set; }
        [XmlElement("address")]
        public string Address { get; set; }
        [XmlElement("province")]
        public string Province { get; set; }
        [XmlElement("city")]
        public string City { get; set; }
        [XmlElement("district")]
        public string District { get; set; }
        [XmlElement("street")]
        public string Street { get; set; }
    }
}
