// Stand-in for the Dangdang open-platform client SDK (DangDangSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace DangDangSDK.Request.Order
{
    /// <summary>OrderDetailsGetRequest</summary>
    public class OrderDetailsGetRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrderDetailsGetResponse>
    {
        /// <summary>订单号</summary>
        public string O { get; set; }
    }

    /// <summary>OrderGoodsDdsendRequest</summary>
    public class OrderGoodsDdsendRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrderGoodsDdsendResponse>
    {
        /// <summary>订单号（当当发货）</summary>
        public string O { get; set; }
    }

    /// <summary>OrderGoodsSendRequest</summary>
    public class OrderGoodsSendRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrderGoodsSendResponse>
    {
        /// <summary>发货信息：订单（快递公司、运单号）与商品</summary>
        public DangDangSDK.Domain.Order.SendGoodsInfo SendGoodsInfo { get; set; }
    }

    /// <summary>OrdersContentDecryptRequest</summary>
    public class OrdersContentDecryptRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrdersContentDecryptResponse>
    {
        /// <summary>要解密的订单与密文（JSON 数组）</summary>
        public string o_cryptStr { get; set; }
    }

    /// <summary>OrdersListGetRequest</summary>
    public class OrdersListGetRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrdersListGetResponse>
    {
        /// <summary>0 在线订单</summary>
        public int History_flag { get; set; }

        /// <summary>订单状态（空为全部）</summary>
        public string Os { get; set; }

        /// <summary>下单时间起止</summary>
        public DateTime? Osd { get; set; }

        public DateTime? Oed { get; set; }

        /// <summary>最后修改时间起止</summary>
        public DateTime? LastModifyTime_start { get; set; }

        public DateTime? LastModifyTime_end { get; set; }

        /// <summary>页码（从 1 起）与每页数量</summary>
        public int P { get; set; }

        public int PageSize { get; set; }
    }

    /// <summary>OrdersShippingInfoGetRequest</summary>
    public class OrdersShippingInfoGetRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrdersShippingInfoGetResponse>
    {
    }
}
