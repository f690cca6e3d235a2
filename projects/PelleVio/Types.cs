using System.Xml.Serialization;

namespace PelleVio.Domain
{
    /// <summary>
    /// 发货用的物流公司类型（以整数值作为 express_type 发送）。
    /// 平台的编码表不在本程序中：数值按顺序排列，自定义物流、无需物流与 Other、Other_NoExpress 同值。
    /// </summary>
    public enum ExpressEnum
    {
        Other = 0,
        Other_NoExpress = 1,
        自定义物流 = Other,
        无需物流 = Other_NoExpress,
        Shunfeng = 2,
        Shentong = 3,
        Yuantong = 4,
        Zhongtong = 5,
        Yunda = 6,
        Tiantian = 7,
        Huitong = 8,
        Quanfeng = 9,
        Debang = 10,
        Zhaijisong = 11,
        ems = 12,
        Guotongkuaidi = 13,
        Jiayunmei = 14,
        Leimingda = 15,
        Huoban = 16,
        Xinfengwu = 17,
        Syjt = 18,
        Cce = 19
    }
}

namespace PelleVio.Domain.Order
{
    /// <summary>
    /// 订单商品的退款信息（字段同 Response.Wei.RefundInfo）。
    /// </summary>
    public class RefundInfo : PelleVio.Response.Wei.RefundInfo
    {
        [XmlElement("refund_status")]
        public string RefundStatus { get; set; }
    }

    /// <summary>
    /// 订单详情：订单、收货人、商品与优惠（字段为订单保存处读取的那些）。
    /// </summary>
    public class VOrder : VObject
    {
        [XmlElement("order_id")]
        public string OrderId { get; set; }

        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("order_type")]
        public string OrderType { get; set; }

        [XmlElement("group_status")]
        public string Group_status { get; set; }

        [XmlElement("is_wei_order")]
        public string IsWeiOrder { get; set; }

        [XmlElement("express_no")]
        public string ExpressNo { get; set; }

        [XmlElement("express")]
        public string Express { get; set; }

        [XmlElement("express_note")]
        public string ExpressNote { get; set; }

        [XmlElement("express_fee")]
        public string ExpressFee { get; set; }

        [XmlElement("total_fee")]
        public string TotalFee { get; set; }

        [XmlElement("price")]
        public string Price { get; set; }

        [XmlElement("quantity")]
        public string Quantity { get; set; }

        [XmlElement("note")]
        public string Note { get; set; }

        [XmlElement("seller_id")]
        public string SellerId { get; set; }

        [XmlElement("seller_name")]
        public string SellerName { get; set; }

        [XmlElement("discount")]
        public string Discount { get; set; }

        [XmlElement("discount_amount")]
        public string DiscountAmount { get; set; }

        [XmlElement("discount_info")]
        public string DescountInfo { get; set; }

        [XmlElement("user_phone")]
        public string UserPhone { get; set; }

        [XmlElement("add_time")]
        public string AddTime { get; set; }

        [XmlElement("pay_time")]
        public string PayTime { get; set; }

        [XmlElement("send_time")]
        public string SendTime { get; set; }

        [XmlElement("order_type_des")]
        public string OrderTypeDes { get; set; }

        [XmlElement("return_code")]
        public string ReturnCode { get; set; }

        [XmlElement("argue_flag")]
        public string ArgueFlag { get; set; }

        [XmlElement("status_desc")]
        public string StatusDesc { get; set; }

        [XmlElement("confirm_expire")]
        public string ConfirmExpire { get; set; }

        [XmlElement("f_seller_id")]
        public string FSellerId { get; set; }

        [XmlElement("f_shop_name")]
        public string FShopName { get; set; }

        [XmlElement("f_phone")]
        public string FPhone { get; set; }

        [XmlElement("fx_fee_value")]
        public string FxFeeValue { get; set; }

        [XmlElement("modify_price_enable")]
        public string ModifyPriceEnable { get; set; }

        [XmlElement("original_total_price")]
        public string OriginalTotalPrice { get; set; }

        [XmlElement("buyer_info")]
        public VBuyerInfo BuyerInfo { get; set; }

        [XmlArray("items")]
        [XmlArrayItem("item")]
        public System.Collections.Generic.List<VItem> Items { get; set; }

        [XmlArray("discount_list")]
        [XmlArrayItem("discount")]
        public System.Collections.Generic.List<VDiscount> discount_list { get; set; }
    }

    /// <summary>
    /// 订单的收货人。
    /// </summary>
    public class VBuyerInfo : VObject
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("phone")]
        public string Phone { get; set; }

        [XmlElement("post")]
        public string Post { get; set; }

        [XmlElement("province")]
        public string Province { get; set; }

        [XmlElement("city")]
        public string City { get; set; }

        [XmlElement("region")]
        public string Region { get; set; }

        [XmlElement("self_address")]
        public string SelfAddRess { get; set; }
    }

    /// <summary>
    /// 订单的一项优惠。
    /// </summary>
    public class VDiscount : VObject
    {
        [XmlElement("discount_price")]
        public string Discount_price { get; set; }
    }
}

namespace PelleVio.Response.Wei
{
    /// <summary>
    /// 订单中的一个商品（字段同 Domain.Order.VItem）。
    /// </summary>
    public class Item : PelleVio.Domain.Order.VItem
    {
    }
}

namespace PelleVio.Domain.Product
{
    /// <summary>
    /// 商品。
    /// </summary>
    public class VProductItem : VObject
    {
        [XmlElement("item_name")]
        public string ItemName { get; set; }
    }
}

namespace PelleVio.Response.Order
{
    /// <summary>
    /// 订单详情的响应。
    /// </summary>
    public class VOrderGetResponse : VResponse
    {
        [XmlElement("result")]
        public PelleVio.Domain.Order.VOrder Order { get; set; }
    }
}

namespace PelleVio.Response.Product
{
    /// <summary>
    /// 商品详情的响应。
    /// </summary>
    public class VGetProductItemResponse : VResponse
    {
        [XmlElement("result")]
        public PelleVio.Domain.Product.VProductItem ProductItem { get; set; }
    }
}

namespace PelleVio.Request.Desc
{
    using System.Collections.Generic;
    using PelleVio.Response.Desc;

    /// <summary>
    /// selvefen.item.detail.get 取商品的图文详情（客户端对它另带 auth_userid）。
    /// </summary>
    public class VGetItemDetailRequest : BaseRequest<VGetItemDetailResponse>
    {
        public string ItemId { get; set; }

        public override string GetApiName()
        {
            return "selvefen.item.detail.get";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary textParams = new VDictionary();
            textParams.Add("itemid", this.ItemId);
            if (this.BusinessParams != null)
            {
                textParams.AddAll(this.BusinessParams);
            }
            return textParams;
        }

        public override void Validate()
        {
            RequestValidator.ValidateRequired("itemid", this.ItemId);
        }
    }
}
