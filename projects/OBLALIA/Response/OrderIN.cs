/*
 * Newtonsoft.Json data model for one order record. OrderIN holds the order's flat fields plus
 * nested objects and lists: cards, stage payment, depot, items, tags, gifts, extra deliveries and
 * stores. Each property binds to its snake_case key through JsonProperty. Nothing here computes or
 * validates anything: amounts arrive as decimal or string, times stay as unparsed strings, and
 * status codes are plain ints whose meanings appear only where a comment gives them.
 */
using OBLALIA.Response;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OBLALIA.Response
{
    /// <summary>
    /// Every int and decimal property is non-nullable. A key missing from the JSON therefore leaves
    /// 0, which cannot be told apart from a real 0. A JSON null on one of these properties makes
    /// Newtonsoft throw during deserialization.
    /// </summary>
    public class OrderIN
    {
        /// <summary>
        /// The JsonProperty string, not the C# property name, drives binding. Renaming a property
        /// is harmless, but editing the key string stops that field from being filled.
        /// </summary>
        [JsonProperty("delivery_install_value")]
        public decimal Delivery_Install_Value { get; set; }

        [JsonProperty("delivery_home_value")]
        public decimal Delivery_Home_Value { get; set; }

        [JsonProperty("home_install_value")]
        public decimal Home_Install_Value { get; set; }

        /// <summary>
        /// 卡密信息集
        /// </summary>
        [JsonProperty("card_info_list")]
        public IList<Card_Info_List> Card_Info_List { get; set; }

        /// <summary>
        /// 送货方式：
        ///  （1）送货方式
        /// （2）上门安装方式
        /// （3）配送+安装
        /// 
        /// </summary>
        [JsonProperty("home_delivery_type")]
        public int Home_Delivery_Type { get; set; }

        /// <summary>
        /// Free_Sf, Group_Status and Confirm_Status are raw int codes, with no enum or lookup
        /// attached to them in this model.
        /// </summary>
        [JsonProperty("free_sf")]
        public int Free_Sf { get; set; }

        [JsonProperty("group_status")]
        public int Group_Status { get; set; }

        [JsonProperty("confirm_status")]
        public int Confirm_Status { get; set; }

        /// <summary>
        /// 分阶段订单信息
        /// </summary>
        [JsonProperty("step_order_info")]
        public Step_Order_Info Step_Order_Info { get; set; }

        [JsonProperty("trade_type")]
        public int Trade_Type { get; set; }

        /// <summary>
        /// Order_Depot_Info is a single object, not a list, and carries its own list of
        /// sub-warehouse entries.
        /// </summary>
        [JsonProperty("order_depot_info")]
        public Order_Depot_Info Order_Depot_Info { get; set; }


        /// <summary>
        /// Pay_Time is kept as the raw JSON string, like every other time field in this class. No
        /// DateTime parsing happens, so format handling falls to whoever reads these fields.
        /// </summary>
        [JsonProperty("pay_time")]
        public string Pay_Time { get; set; }

        /// <summary>
        /// 退换货标签:
        ///（1）只退不换
        ///（2）七天退
        ///（4）全国联保
        /// </summary>
        [JsonProperty("support_nationwide_warranty")]
        public int Support_Nationwide_Warranty { get; set; }

        /// <summary>
        /// Return_Freight_Payer and Only_Support_Replace are int codes left without any mapping
        /// here.
        /// </summary>
        [JsonProperty("return_freight_payer")]
        public int Return_Freight_Payer { get; set; }


        [JsonProperty("only_support_replace")]
        public int Only_Support_Replace { get; set; }


        /// <summary>
        /// After_sales_status is a string, while Refund_Status and the other status fields are
        /// ints, so compare it as text.
        /// </summary>
        [JsonProperty("after_sales_status")]
        public string After_sales_status { get; set; }

        /// <summary>
        /// Is_Pre_Sale is an int flag, and Pre_Sale_Time below holds its time as an unparsed
        /// string.
        /// </summary>
        [JsonProperty("is_pre_sale")]
        public int Is_Pre_Sale { get; set; }

        [JsonProperty("pre_sale_time")]
        public string Pre_Sale_Time { get; set; }

        [JsonProperty("invoice_status")]
        public int Invoice_Status { get; set; }

        /// <summary>
        /// The property name BuyerMemo differs in style from its key "buyer_memo", which shows that
        /// binding rests only on the attribute.
        /// </summary>
        [JsonProperty("buyer_memo")]
        public string BuyerMemo { get; set; }

        [JsonProperty("inner_transaction_id")]
        public string Inner_Transaction_Id { get; set; }

        /// <summary>
        /// Cat_Id_1 through Cat_Id_4 are strings, unlike the int location ids further down.
        /// </summary>
        [JsonProperty("cat_id_1")]
        public string Cat_Id_1 { get; set; }

        [JsonProperty("cat_id_2")]
        public string Cat_Id_2 { get; set; }

        [JsonProperty("cat_id_3")]
        public string Cat_Id_3 { get; set; }

        [JsonProperty("cat_id_4")]
        public string Cat_Id_4 { get; set; }

        /// <summary>
        /// 缺货处理方式：
        /// （1） 取消订单
        /// （2） 补发货物
        /// （3） 退款
        /// </summary>
        [JsonProperty("stock_out_handle_status")]
        public int Stock_Out_Handle_Status { get; set; }

        /// <summary>
        /// 订单商品库存是否不足：
        ///  （0）默认值
        ///  （1）缺货
        /// </summary>
        [JsonProperty("is_stock_out")]
        public int Is_Stock_Out { get; set; }

        /// <summary>
        /// The four location ids are ints, while the matching names at Country through Town are
        /// strings. The two groups are independent, and nothing keeps them consistent.
        /// </summary>
        [JsonProperty("country_id")]
        public int Country_Id { get; set; }

        [JsonProperty("province_id")]
        public int Province_Id { get; set; }

        [JsonProperty("city_id")]
        public int City_Id { get; set; }

        [JsonProperty("town_id")]
        public int Town_Id { get; set; }

        /// <summary>
        /// Receive_Time is a raw string, like Confirm_Time, Created_Time and Shipping_Time.
        /// </summary>
        [JsonProperty("receive_time")]
        public string Receive_Time { get; set; }


        /// <summary>
        /// Capital_Free_Discount is a string, unlike the decimal amounts below, so any arithmetic
        /// on it needs parsing first.
        /// </summary>
        [JsonProperty("capital_free_discount")]
        public string Capital_Free_Discount { get; set; }

        /// <summary>
        /// Order_Sn is the order's string key and is kept verbatim. It is not converted to a
        /// number, so values that a long cannot hold still round-trip.
        /// </summary>
        [JsonProperty("order_sn")]
        public string Order_Sn { get; set; }

        [JsonProperty("confirm_time")]
        public string Confirm_Time { get; set; }

        /// <summary>
        /// Receiver_Name, Receiver_Phone and Address are stored exactly as returned; no decryption
        /// or unmasking happens in this class.
        /// </summary>
        [JsonProperty("receiver_name")]
        public string Receiver_Name { get; set; }

        [JsonProperty("created_time")]
        public string Created_Time { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("province")]
        public string Province { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("town")]
        public string Town { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("receiver_phone")]
        public string Receiver_Phone { get; set; }

        /// <summary>
        /// Decimal keeps amounts exact, so 12.30 stays 12.30 with no binary floating-point rounding
        /// when Pay_Amount, Goods_Amount and Discount_Amount are summed or compared.
        /// </summary>
        [JsonProperty("pay_amount")]
        public decimal Pay_Amount { get; set; }

        [JsonProperty("goods_amount")]
        public decimal Goods_Amount { get; set; }

        [JsonProperty("discount_amount")]
        public decimal Discount_Amount { get; set; }

        /// <summary>
        /// 快递费金额
        /// </summary>
        [JsonProperty("postage")]
        public decimal PostAge { get; set; }

        /// <summary>
        /// Pay_No and Pay_Type are both strings, even where the values look numeric.
        /// </summary>
        [JsonProperty("pay_no")]
        public string Pay_No { get; set; }

        [JsonProperty("pay_type")]
        public string Pay_Type { get; set; }

        /// <summary>
        /// Logistics_Id and Tracking_Number describe the main shipment. Extra_Delivery_List carries
        /// further shipments using the same two keys.
        /// </summary>
        [JsonProperty("logistics_id")]
        public string Logistics_Id { get; set; }

        [JsonProperty("tracking_number")]
        public string Tracking_Number { get; set; }

        [JsonProperty("shipping_time")]
        public string Shipping_Time { get; set; }

        /// <summary>
        /// Order_Status and Refund_Status are raw int codes, and their meanings are not defined in
        /// this class.
        /// </summary>
        [JsonProperty("order_status")]
        public int Order_Status { get; set; }

        [JsonProperty("is_lucky_flag")]
        public int Is_Lucky_Flag { get; set; }

        [JsonProperty("refund_status")]
        public int Refund_Status { get; set; }

        /// <summary>
        /// Updated_At and Last_Ship_Time are unparsed strings, like the other time fields.
        /// </summary>
        [JsonProperty("updated_at")]
        public string Updated_At { get; set; }


        [JsonProperty("last_ship_time")]
        public string Last_Ship_Time { get; set; }

        /// <summary>
        /// 卖家备注
        /// </summary>
        [JsonProperty("remark")]
        public string Remark { get; set; }


        /// <summary>
        /// When any list key is absent from the JSON, the property stays null rather than becoming
        /// an empty list, so check for null before iterating.
        /// </summary>
        [JsonProperty("item_list")]
        public IList<Item_List> Item_List { get; set; }

        /// <summary>
        /// 平台优惠
        /// </summary>
        [JsonProperty("platform_discount")]
        public string Platform_Discount { get; set; }

        /// <summary>
        /// 卖家优惠
        /// </summary>
        [JsonProperty("seller_discount")]
        public string Seller_Discount { get; set; }

        /// <summary>
        /// 收货地址
        /// </summary>
        [JsonProperty("receiver_address")]
        public string Receiver_Address { get; set; }

        /// <summary>
        /// 是否是自有物流: 0：否 1：是
        /// </summary>
        [JsonProperty("self_contained")]
        public int Self_Contained { get; set; }

        /// <summary>
        /// Risk_Control_Status is an int code with no mapping attached here.
        /// </summary>
        [JsonProperty("risk_control_status")]
        public int Risk_Control_Status { get; set; }

        /// <summary>
        /// 物流类型:
        ///1：物流店铺
        ///2：快递公司
        ///3：上门自提
        /// </summary>
        [JsonProperty("shipping_type")]
        public int Shipping_Type { get; set; }

        /// <summary>
        /// 用户选择上门自提的日期 
        /// </summary>
        [JsonProperty("yyps_date")]
        public string Yyps_Date { get; set; }

        /// <summary>
        /// 用户选择上门自提的时间
        /// </summary>
        [JsonProperty("yyps_time")]
        public string Yyps_Time { get; set; }

        /// <summary>
        /// 催发货时间
        /// </summary>
        [JsonProperty("urge_shipping_time")]
        public string Urge_Shipping_Time { get; set; }

        /// <summary>
        /// 是否达通1日达: 0：否 1：是
        /// </summary>
        [JsonProperty("delivery_one_day")]
        public int Delivery_One_Day { get; set; }

        /// <summary>
        /// Bonded_Warehouse is a string, not an int flag like Self_Contained.
        /// </summary>
        [JsonProperty("bonded_warehouse")]
        public string Bonded_Warehouse { get; set; }

        /// <summary>
        /// Order_Change_Amount is decimal, like the payment amounts above.
        /// </summary>
        [JsonProperty("order_change_amount")]
        public decimal Order_Change_Amount { get; set; }

        /// <summary>
        /// 卖家备注标签:
        /// （3）粉红
        ///（1）灰色
        ///（2）紫色
        ///（5） 绿色
        ///（4）红色
        /// （6） 橙色
        /// （7） 蓝色
        /// </summary>
        [JsonProperty("remark_tag")]
        public int Remark_Tag { get; set; }

        /// <summary>
        /// Remark_Tag_Name carries text next to the numeric Remark_Tag, whose code table matches
        /// the one documented on Order_Tag_List.Value.
        /// </summary>
        [JsonProperty("remark_tag_name")]
        public string Remark_Tag_Name { get; set; }


        /// <summary>
        /// 是否是多多批发单, 0:否 1: 是
        /// </summary>
        [JsonProperty("duoduo_wholesale")]
        public int Duoduo_Wholesale { get; set; }

        /// <summary>
        /// Mkt_Biz_Type is an int code and has no comment explaining its values.
        /// </summary>
        [JsonProperty("mkt_biz_type")]
        public int Mkt_Biz_Type { get; set; }

        /// <summary>
        /// Order_Tag_List, Gift_List and Extra_Delivery_List each bind to a JSON array; a JSON
        /// object under these keys fails to deserialize.
        /// </summary>
        [JsonProperty("order_tag_list")]
        public IList<Order_Tag_List> Order_Tag_List { get; set; }

        [JsonProperty("gift_list")]
        public IList<Gift_List> Gift_List { get; set; }

        [JsonProperty("extra_delivery_list")]
        public IList<Extra_Delivery_List> Extra_Delivery_List { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        [JsonProperty("id_card_num")]
        public string Id_Card_Num { get; set; }

        /// <summary>
        /// 收货人姓名
        /// 如果收件人姓名为乱码的情况，可先使用open.order.id_card.get接口获取（web下单需要传入身份证号，app下单不需要传入，因此需要获取)
        /// </summary>
        [JsonProperty("id_card_name")]
        public string Id_Card_Name { get; set; }

        /// <summary>
        /// Store_Info is declared as a list despite its singular name, so its JSON value must be an
        /// array.
        /// </summary>
        [JsonProperty("store_info")]
        public IList<Store_Info> Store_Info { get; set; }
    }
    /// <summary>
    /// Holds one card entry as two strings copied from the JSON, with no transformation applied.
    /// </summary>
    public class Card_Info_List
    {
        /// <summary>
        /// 卡密
        /// </summary>
        [JsonProperty("card_no")]
        public string Card_No { get; set; }

        /// <summary>
        /// 卡密密钥
        /// </summary>
        [JsonProperty("mask_password")]
        public string Mask_Password { get; set; }
    }

    /// <summary>
    /// Stays null on the parent when "step_order_info" is absent, so read its amounts only after a
    /// null check.
    /// </summary>
    public class Step_Order_Info
    {
        /// <summary>
        /// 定金金额
        /// </summary>
        [JsonProperty("advanced_paid_fee")]
        public decimal Advanced_Paid_Fee { get; set; }

        /// <summary>
        /// 尾款金额
        /// </summary>
        [JsonProperty("step_paid_fee")]
        public decimal Step_Paid_Fee { get; set; }

        /// <summary>
        /// 阶段优惠金额
        /// </summary>
        [JsonProperty("step_discount_amount")]
        public decimal Step_Discount_Amount { get; set; }

        /// <summary>
        /// 定金支付状态 1:正常 2:补价  
        /// </summary>
        [JsonProperty("step_trade_status")]
        public int Step_Trade_Status { get; set; }

    }
    /// <summary>
    /// Nested object under "order_depot_info", holding warehouse fields plus sub-depot fields and a
    /// list of sub-warehouse entries.
    /// </summary>
    public class Order_Depot_Info
    {
        /// <summary>
        /// 子仓信息列表
        /// </summary>
        [JsonProperty("ware_sub_info_list")]
        public IList<Ware_Sub_Info_List> Ware_Sub_Info_List { get; set; }

        /// <summary>
        /// 商品仓库编码
        /// </summary>
        [JsonProperty("ware_sn")]
        public string Ware_Sn { get; set; }

        /// <summary>
        /// 商品仓库类型
        /// </summary>
        [JsonProperty("ware_type")]
        public int Ware_Type { get; set; }

        /// <summary>
        /// 商品仓库名称
        /// </summary>
        [JsonProperty("ware_name")]
        public string Ware_Name { get; set; }

        /// <summary>
        /// 商品仓库Id
        /// </summary>
        [JsonProperty("ware_id")]
        public string Ware_Id { get; set; }

        /// <summary>
        /// 商品仓库类型
        /// </summary>
        [JsonProperty("depot_code")]
        public string Depot_Code { get; set; }

        /// <summary>
        /// 子仓库名称
        /// </summary>
        [JsonProperty("depot_name")]
        public string Depot_Name { get; set; }

        /// <summary>
        /// 子仓库Id
        /// </summary>
        [JsonProperty("depot_id")]
        public string Depot_Id { get; set; }
        /// <summary>
        /// 子仓库类型
        /// </summary>
        [JsonProperty("depot_type")]
        public int Depot_Type { get; set; }
    }
    /// <summary>
    /// Each entry pairs warehouse identity strings with an int quantity.
    /// </summary>
    public class Ware_Sub_Info_List
    {
        /// <summary>
        ///  商品仓库编码
        /// </summary>
        [JsonProperty("ware_sn")]
        public string Ware_Sn { get; set; }

        /// <summary>
        /// 商品仓库数量
        /// </summary>
        [JsonProperty("ware_quantity")]
        public int Ware_Quantity { get; set; }

        /// <summary>
        /// 商品仓库名称
        /// </summary>
        [JsonProperty("ware_name")]
        public string Ware_Name { get; set; }

        /// <summary>
        /// 商品仓库Id
        /// </summary>
        [JsonProperty("ware_id")]
        public string Ware_Id { get; set; }
    }
    /// <summary>
    /// Goods_Price and Goods_Count in an Item_List entry are strings, so they must be parsed before
    /// arithmetic, for example "2" and "9.90" giving a line total of 19.80. Gift_List types the
    /// same keys as int and decimal.
    /// </summary>
    public class Item_List
    {
        /// <summary>
        /// 拼多多商品ID
        /// </summary>
        [JsonProperty("goods_id")]
        public string Goods_Id { get; set; }

        /// <summary>
        /// 拼多多skuID
        /// </summary>
        [JsonProperty("sku_id")]
        public string Sku_Id { get; set; }

        /// <summary>
        /// Outer_Id and Outer_Goods_Id are both strings, and Gift_List repeats them under the same
        /// keys.
        /// </summary>
        [JsonProperty("outer_id")]
        public string Outer_Id { get; set; }

        [JsonProperty("outer_goods_id")]
        public string Outer_Goods_Id { get; set; }

        [JsonProperty("goods_name")]
        public string Goods_Name { get; set; }
        [JsonProperty("goods_price")]
        public string Goods_Price { get; set; }
        [JsonProperty("goods_spec")]
        public string Goods_Spec { get; set; }
        [JsonProperty("goods_count")]
        public string Goods_Count { get; set; }
        [JsonProperty("goods_img")]
        public string Goods_Img { get; set; }
    }
    /// <summary>
    /// A name plus an int colour code, using the code table given on Value.
    /// </summary>
    public class Order_Tag_List
    {
        /// <summary>
        /// 标签名称
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// 美化色彩
        ///（1）灰色
        ///（2）紫色
        ///（3） 粉红
        ///（4）红色
        ///（5） 绿色
        /// （6） 橙色
        /// （7） 蓝色
        /// </summary>
        [JsonProperty("value")]
        public int Value { get; set; }

    }

    /// <summary>
    /// Store entry made of three strings bound to "store_id", "store_name" and "store_number".
    /// </summary>
    public class Store_Info
    {

        [JsonProperty("store_id")]
        public string Store_Id { get; set; }

        [JsonProperty("store_name")]
        public string Store_Name { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        [JsonProperty("store_number")]
        public string Store_Number { get; set; }
    }

    /// <summary>
    /// Shares its keys with Item_List but types goods_count as int and goods_price as decimal. An
    /// item object and a gift object with the same JSON therefore produce differently typed values.
    /// </summary>
    public class Gift_List
    {
        [JsonProperty("goods_count")]
        public int Goods_Count { get; set; }

        [JsonProperty("goods_id")]
        public string Goods_Id { get; set; }

        [JsonProperty("goods_img")]
        public string Goods_Img { get; set; }

        [JsonProperty("goods_name")]
        public string Goods_Name { get; set; }

        [JsonProperty("goods_price")]
        public decimal Goods_Price { get; set; }

        [JsonProperty("goods_spec")]
        public string Goods_Spec { get; set; }

        [JsonProperty("outer_goods_id")]
        public string Outer_Goods_Id { get; set; }

        [JsonProperty("outer_id")]
        public string Outer_Id { get; set; }

        /// <summary>
        /// spec_id
        /// </summary>
        [JsonProperty("sku_id")]
        public string Sku_Id { get; set; }
    }

    /// <summary>
    /// An extra shipment, using the same two keys as the order's own Logistics_Id and
    /// Tracking_Number.
    /// </summary>
    public class Extra_Delivery_List
    {
        [JsonProperty("tracking_number")]
        public string Tracking_Number { get; set; }

        [JsonProperty("logistics_id")]
        public string Logistics_Id { get; set; }
    }
}
