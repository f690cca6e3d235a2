using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace BRINEREN.Api.Response
{
    /// <summary>
    /// 响应参数顶级类
    /// </summary>
    [Serializable]
    public abstract class BrinerenResponse
    {
        /// <summary>
        /// 返回码
        /// 0 成功
        /// 1XXXX    系统级别错误
        /// 3XXXX    业务级别错误
        ///  400     协议格式错误
        /// </summary>
        [XmlElement("errno")]
        public String ErrNo
        {
            // Typed as text here. The ErrNo declared in OrderDeliveryResponse hides this one.
            get;
            set;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errmsg")]
        public String ErrMsg
        {
            get;
            set;
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        [XmlElement("timestamp")]
        public String Timestamp
        {
            get;
            set;
        }

        /// <summary>
        /// 服务器日志id用于排查问题
        /// </summary>
        [XmlElement("serverlogid")]
        public String ServerlogId
        {
            get;
            set;
        }
        
        /// <summary>
        /// 服务端返回的原始格式
        /// </summary>
        public String Body
        {
            // ParseToJson sets this to the raw reply text after deserializing; ParseToXml does not
            // set it.
            get;
            set;
        }
    }

    /// <summary>
    /// Declares its own ErrNo (int) and ErrMsg, hiding the base members. Code that holds the object
    /// as BrinerenResponse reads the base ErrNo and ErrMsg, not these.
    /// </summary>
    public class OrderDeliveryResponse : BrinerenResponse
    {
        /// <summary>
        /// 错误码 0表示正确  
        /// </summary>
        [XmlElement("errno")]
        public int ErrNo   //errno
        {
            get;
            set;
        }

        /// <summary>
        ///  操作信息
        /// </summary>
        [XmlElement("errmsg")]
        public String ErrMsg  //errorMsg
        {
            get;
            set;
        }

        /// <summary>
        /// Null when the reply carries no data field.
        /// </summary>
        [XmlElement("data")]
        public OrderDeliveryData Data
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Counts read as 0 when the reply omits them.
    /// </summary>
    public class OrderDeliveryData
    {
        /// <summary>
        /// 成功的订单数量
        /// </summary>
        [XmlElement("success")]
        public int Success { get; set; }

        /// <summary>
        /// 失败的订单数量
        /// </summary>
        [XmlElement("failed")]
        public int Failed { get; set; }

        /// <summary>
        /// 失败订单号，英文逗号隔开
        /// </summary>
        [XmlElement("failed_note")]
        [JsonConverter(typeof(CommaListConverter))]
        public IList<String> Failed_Note { get; set; }

        private class CommaListConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) { return objectType == typeof(IList<String>); }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                if (reader.TokenType == JsonToken.String)
                    return new List<String>(((String)reader.Value).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                return serializer.Deserialize<List<String>>(reader);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(value == null ? null : String.Join(",", (IList<String>)value));
            }
        }
    }
    
    public class OrderInfoGetResponse : BrinerenResponse
    {
        /// <summary>
        /// data数据
        /// </summary>
        [XmlElement("data")]
        public OrderInfo Data { get; set; }
    }
  

    /// <summary>
    /// The XmlElement names serve XmlSerializer only. Newtonsoft ignores them and matches JSON keys
    /// to property names without regard to case, so "user_id" fills User_Id. Amounts are decimal
    /// and counts int, so a missing field reads as 0, not null. extend is typed object, so
    /// Newtonsoft fills it with a JToken, such as a JObject for a JSON object.
    /// </summary>
    public class OrderInfo
    {
        /// <summary>
        /// 母商品ID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// 用户id,0为虚拟id
        /// </summary>
        [XmlElement("user_id")]
        public String User_Id { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [XmlElement("user_name")]
        public String User_Name { get; set; }

        /// <summary>
        /// 商家pid
        /// </summary>
        [XmlElement("merchant_id")]
        public String Merchant_Id { get; set; }

        /// <summary>
        ///  市场价 
        /// </summary>
        [XmlElement("market_price")]
        public decimal Market_Price { get; set; }

        /// <summary>
        /// 订单状态 成交，交易关闭，交易取消 
        /// </summary>
        [XmlElement("status")]
        public String Status { get; set; }

        /// <summary>
        /// 订单配送状态，详见商品配送状态
        /// </summary>
        [XmlElement("delivery_status")]
        public String Delivery_Status { get; set; }

        /// <summary>
        /// 订单总价
        /// </summary>
        [XmlElement("total_price")]
        public decimal  Total_Price { get; set; }

        /// <summary>
        /// //订单实付金额
        /// </summary>
        [XmlElement("pay_price")]
        public decimal Pay_Price { get; set; }

        /// <summary>
        /// 商家优惠的总金额
        /// </summary>
        [XmlElement("merchant_discount")]
        public decimal Merchant_Discount { get; set; }

        /// <summary>
        /// 平台优惠的总金额
        /// </summary>
        [XmlElement("platform_discount")]
        public decimal Platform_Discount { get; set; }
        
        /// <summary>
        /// 订单被优惠的总金额
        /// </summary>
        [XmlElement("discount_price")]
        public decimal Discount_Price { get; set; }

        /// <summary>
        /// 订单包含的商品总数量
        /// </summary>
        [XmlElement("total_amount")]
        public int Total_Amount { get; set; }

        /// <summary>
        /// 配送方式：1快递 2门店自取,
        /// </summary>
        [XmlElement("delivery_type")]
        public int Delivery_Type { get; set; }

        /// <summary>
        /// 订单备注
        /// </summary>
        [XmlElement("note")]
        public String Note { get; set; }

        /// <summary>
        /// 收货地点-省
        /// </summary>
        [XmlElement("delivery_province")]
        public String Delivery_Province { get; set; }

        /// <summary>
        /// 收货地点-配送费
        /// </summary>
        [XmlElement("delivery_price")]
        public decimal Delivery_price { get; set; }

        /// <summary>
        /// 发票类型： 0不开 1个人 2单位
        /// </summary>
        [XmlElement("invoice_type")]
        public int Invoice_Type { get; set; }

        /// <summary>
        /// 发票抬头
        /// </summary>
        [XmlElement("invoice_title")]
        public String Invoice_Title { get; set; }

        /// <summary>
        /// 收货地点-市
        /// </summary>
        [XmlElement("delivery_city")]
        public String Delivery_City { get; set; }

        /// <summary>
        /// 收货地点-区
        /// </summary>
        [XmlElement("delivery_district")]
        public String Delivery_District { get; set; }

        /// <summary>
        /// 收货地点-详细地址
        /// </summary>
        [XmlElement("delivery_detail_address")]
        public String Delivery_Detail_Address { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        [XmlElement("consignee")]
        public String Consignee { get; set; }

        /// <summary>
        /// 收件人手机号
        /// </summary>
        [XmlElement("consignee_phone")]
        public String Consignee_Phone { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("created_at")]
        public String Created_At { get; set; }

        /// <summary>
        /// 标签（预留字段，待定）
        /// </summary>
        [XmlElement("tag_list")]
        public IList<string> Tag_List { get; set; }
        
        /// <summary>
        /// 排队开始时间
        /// </summary>
        [XmlElement("tcps_start")]
        public String Tcps_Start { get; set; }

        /// <summary>
        /// 排队结束时间
        /// </summary>
        [XmlElement("tcps_end")]
        public String Tcps_End { get; set; }

        /// <summary>
        /// 子商品SKU
        /// </summary>
        [XmlElement("sku_list")]
        public IList<Sku> Sku_List { get; set; }

        /// <summary>
        /// 收件人是否加密处理
        /// </summary>
        [XmlElement("is_consignee_encrypt")]
        public String Is_consignee_encrypt { get; set; }


        /// <summary>
        /// 收件人是否有做标记
        /// </summary>
        [XmlElement("is_consignee_mark")]
        public String is_consignee_mark { get; set; }

        /// <summary>
        /// 加密后的收件人
        /// </summary>
        [XmlElement("encrypt_consignee")]
        public String Encrypt_consignee { get; set; }

        /// <summary>
        /// 加密后的电话
        /// </summary>
        [XmlElement("encrypt_consignee_phone")]
        public String Encrypt_consignee_phone { get; set; }

        /// <summary>
        /// 加密后的收件人详细地址
        /// </summary>
        [XmlElement("encrypt_delivery_detail_address")]
        public String Encrypt_delivery_detail_address { get; set; }

        /// <summary>
        /// 订单扩展信息
        /// </summary>
        [XmlElement("extend")]
        public Object extend { get; set; }
    }

    /// <summary>
    /// Unlike OrderInfo, prices, amounts and flags here are kept as text, and callers must parse
    /// them before doing arithmetic or comparisons.
    /// </summary>
    public class Sku
    {
        /// <summary>
        /// 子商品ID
        /// </summary>
        [XmlElement("id")]
        public String Id { get; set; }

        /// <summary>
        /// 母商品ID
        /// </summary>
        [XmlElement("product_id")]
        public String Product_Id { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [XmlElement("unit_price")]
        public String Unit_Price { get; set; }

        /// <summary>
        /// 市场价
        /// </summary>
        [XmlElement("market_price")]
        public String Market_Price { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        [XmlElement("goods_title")]
        public String Goods_Title { get; set; }

        /// <summary>
        /// 商品图片ID
        /// </summary>
        [XmlElement("goods_img")]
        public String Goods_Img { get; set; }

        /// <summary>
        /// 购买数量
        /// </summary>
        [XmlElement("amount")]
        public String Amount { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("created_at")]
        public String Created_At { get; set; }

        /// <summary>
        /// 是否免费0不免费1免费
        /// </summary>
        [XmlElement("is_free")]
        public String Is_Free { get; set; }

        /// <summary>
        /// 订单状态    成交、交易关闭，交易取消
        /// </summary>
        [XmlElement("status")]
        public String Status { get; set; }

        /// <summary>
        /// 订单   实付金额
        /// </summary>
        [XmlElement("pay_price")]
        public String Pay_Price { get; set; }

        /// <summary>
        /// 总价
        /// </summary>
        [XmlElement("total_price")]
        public String Total_Price { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        [XmlElement("discount_price")]
        public String Discount_Price { get; set; }

        /// <summary>
        /// 子商品SKUID
        /// </summary>
        [XmlElement("sku_id")]
        public String Sku_Id { get; set; }

        /// <summary>
        /// 子商品SKU名称
        /// </summary>
        [XmlElement("sku_name")]
        public String Sku_Name { get; set; }

        /// <summary>
        /// 子商品SKU图片
        /// </summary>
        [XmlElement("sku_thumbnail")]
        public String Sku_Thumbnail { get; set; }

        /// <summary>
        /// 优惠金额，商家
        /// </summary>
        [XmlElement("merchant_discount")]
        public String Merchant_Discount { get; set; }

        /// <summary>
        /// 优惠金额，平台
        /// </summary>
        [XmlElement("platform_discount")]
        public String Platform_Discount { get; set; }

        /// <summary>
        /// 生鲜商品erpSKU
        /// </summary>
        [XmlElement("merchant_item_code")]
        public String Merchant_Item_Code { get; set; }
    }
}
