// Stand-in for the Dangdang open-platform client SDK (DangDangSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace DangDangSDK.Response.Order
{
    /// <summary>OrderDetailsGetResponse</summary>
    public class OrderDetailsGetResponse : DangDangSDK.MResponse
    {
        /// <summary>出错时的错误（成功时为空）</summary>
        public DangDangSDK.Domain.Order.ErrorInfo Error { get; set; }

        public string OrderId { get; set; }

        /// <summary>订单状态、下单、付款与最后修改时间</summary>
        public string OrderState { get; set; }

        public string OrderTime { get; set; }

        public string PaymentTime { get; set; }

        public string LastModifyTime { get; set; }

        /// <summary>买家、留言与卖家备注</summary>
        public string BuyerNick { get; set; }

        public string Message { get; set; }

        public string Remark { get; set; }

        /// <summary>金额（元）：实付、运费</summary>
        public decimal RealPaidAmount { get; set; }

        public decimal PostFee { get; set; }

        /// <summary>收货信息（加密下发时 encrypt_content 带密文）</summary>
        public DangDangSDK.Domain.Order.SendGoodsInfo SendGoodsInfo { get; set; }

        public string encrypt_content { get; set; }

        /// <summary>商品</summary>
        public List<DangDangSDK.Domain.Order.ItemInfo> ItemsList { get; set; }
    }

    /// <summary>OrderGoodsDdsendResponse</summary>
    public class OrderGoodsDdsendResponse : DangDangSDK.MResponse
    {
        /// <summary>发货成功的订单</summary>
        public List<DangDangSDK.Domain.Order.OrderInfo> OrdersList { get; set; }
    }

    /// <summary>OrderGoodsSendResponse</summary>
    public class OrderGoodsSendResponse : DangDangSDK.MResponse
    {
        /// <summary>每个订单的发货结果</summary>
        public DangDangSDK.Domain.Order.SendResult Result { get; set; }
    }

    /// <summary>OrdersContentDecryptResponse</summary>
    public class OrdersContentDecryptResponse : DangDangSDK.MResponse
    {
        /// <summary>解密后的收货信息</summary>
        public DangDangSDK.Domain.Order.DecryptData _data { get; set; }
    }

    /// <summary>OrdersListGetResponse</summary>
    public class OrdersListGetResponse : DangDangSDK.MResponse
    {
        /// <summary>出错时的状态（错误码与说明）</summary>
        public DangDangSDK.Domain.Order.ErrorInfo status { get; set; }

        /// <summary>订单总数与页数</summary>
        public DangDangSDK.Domain.Order.TotalInfo TotalInfo { get; set; }

        /// <summary>当页订单</summary>
        public List<DangDangSDK.Domain.Order.OrderInfo> OrdersList { get; set; }
    }

    /// <summary>OrdersShippingInfoGetResponse</summary>
    public class OrdersShippingInfoGetResponse : DangDangSDK.MResponse
    {
    }
}
