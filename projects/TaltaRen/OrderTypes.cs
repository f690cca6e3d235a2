using System.Collections.Generic;
using System.Xml.Serialization;

namespace TaltaRen.Domain.Order
{
    /// <summary>
    /// 订单详情：其商品明细。
    /// </summary>
    public class OrderDetailInfo : MObject
    {
        [XmlArray("detail_goods")]
        public List<OrderDetailGoods> DetailGoods { get; set; }
    }

    /// <summary>
    /// 订单明细中的一件商品（字段按 Order_Detail_Fields 所列）。
    /// </summary>
    public class OrderDetailGoods : MObject
    {
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("itemid")]
        public string ItemId { get; set; }

        [XmlElement("itemname")]
        public string ItemName { get; set; }

        [XmlElement("productid")]
        public string ProductId { get; set; }

        [XmlElement("goodscode")]
        public string GoodsCode { get; set; }

        [XmlElement("productscode")]
        public string ProductsCode { get; set; }

        [XmlElement("imageurl")]
        public string ImageUrl { get; set; }

        [XmlElement("itemdescription")]
        public string ItemDescription { get; set; }

        [XmlElement("qty")]
        public string Qty { get; set; }

        [XmlElement("price")]
        public string Price { get; set; }

        [XmlElement("amount")]
        public string Amount { get; set; }

        [XmlElement("realamount")]
        public string RealAmount { get; set; }

        [XmlElement("returntype")]
        public string ReturnType { get; set; }

        [XmlElement("returnstatus")]
        public string ReturnStatus { get; set; }
    }

    /// <summary>
    /// 订单列表的一项：订单（DetailOrder）、状态与商品明细。
    /// </summary>
    public class OrderListInfo : MObject
    {
        [XmlElement("order_state")]
        public string Order_State { get; set; }

        [XmlElement("detail_order")]
        public OrderDetailOrder DetailOrder { get; set; }

        [XmlArray("detail_goods")]
        public List<OrderDetailGoods> DetailGoods { get; set; }
    }

    /// <summary>
    /// 订单列表一项中的订单。
    /// </summary>
    public class OrderDetailOrder : MObject
    {
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("orderno")]
        public string OrderNo { get; set; }

        [XmlElement("createtime")]
        public string CreateTime { get; set; }

        [XmlElement("paytime")]
        public string PayTime { get; set; }

        [XmlElement("deliverytime")]
        public string DeliveryTime { get; set; }

        [XmlElement("deliveryfee")]
        public string DeliveryFee { get; set; }

        [XmlElement("discountamount")]
        public string DiscountAmount { get; set; }

        [XmlElement("realamount")]
        public string RealAmount { get; set; }

        [XmlElement("membername")]
        public string MemberName { get; set; }

        [XmlElement("orderflagcontent")]
        public string OrderFlagContent { get; set; }

        [XmlElement("consigneename")]
        public string ConsigneeName { get; set; }

        [XmlElement("consigneetel")]
        public string ConsigneeTel { get; set; }

        [XmlElement("consigneeaddress")]
        public string ConsigneeAddress { get; set; }

        [XmlElement("deliveryno")]
        public string DeliveryNo { get; set; }

        [XmlElement("carrier")]
        public string Carrier { get; set; }
    }
}

namespace TaltaRen.Response.Order
{
    /// <summary>
    /// 商品（SPU）信息查询的响应（调用方只读取基类的状态与原文）。
    /// </summary>
    public class OrderSpuGetResponse : MResponse
    {
    }
}
