// Stand-in for the Chuchujie open-platform client SDK (CCJ.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace CCJ.Api.Response
{
    /// <summary>OrderDeliveryResponse</summary>
    public class OrderDeliveryResponse : CCJ.Api.Response.BeltetraResponse
    {
    }

    /// <summary>OrdersGetResponse</summary>
    public class OrdersGetResponse : CCJ.Api.Response.BeltetraResponse
    {
        /// <summary>符合条件的订单数</summary>
        public int Total_Num { get; set; }

        /// <summary>本页订单</summary>
        public IList<Info> Info { get; set; }
    }

    /// <summary>一个订单：订单头、商品、收货地址</summary>
    public class Info
    {
        public OrderInfo Order { get; set; }

        public IList<GoodsInfo> Goods { get; set; }

        public AdressInfo Address { get; set; }
    }

    /// <summary>订单头（状态 0 待付款、1 待发货、2 待收货、3 已签收、4 已完成、8 已取消；退款状态 1 发货前申请、2 发货后申请、3 退款成功）</summary>
    public class OrderInfo
    {
        public string Order_Id { get; set; }
        public string Status { get; set; }
        public string Status_Refund { get; set; }
        public string Comment { get; set; }
        public string Seller_Note { get; set; }
        public decimal Total_Price { get; set; }
        public decimal Order_Pay_Price { get; set; }
        public decimal Express_Price { get; set; }
        public string Ctime { get; set; }
        public string Pay_Time { get; set; }
        public string Send_Time { get; set; }
        public string Express_Company { get; set; }
        public string Express_Id { get; set; }
        public string Buyer_NickName { get; set; }
    }

    /// <summary>订单商品</summary>
    public class GoodsInfo
    {
        public string Goods_Id { get; set; }
        public string Goods_Title { get; set; }
        public string Goods_Img { get; set; }
        public string Goods_No { get; set; }
        public string Outer_Id { get; set; }
        public string Price { get; set; }
        public string Amount { get; set; }
        public string Refund_Status_Text { get; set; }
        public IList<Prop> Prop { get; set; }
    }

    /// <summary>规格</summary>
    public class Prop
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>收货地址</summary>
    public class AdressInfo
    {
        public string NickName { get; set; }
        public string Phone { get; set; }
        public string PostCode { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string Address { get; set; }
    }

    /// <summary>ProductSearchListResponse</summary>
    public class ProductSearchListResponse : CCJ.Api.Response.BeltetraResponse
    {
    }
}
