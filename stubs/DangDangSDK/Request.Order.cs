// Stand-in for the Dangdang open-platform client SDK (DangDangSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace DangDangSDK.Request.Order
{
    /// <summary>OrderDetailsGetRequest</summary>
    public class OrderDetailsGetRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrderDetailsGetResponse>
    {
    }

    /// <summary>OrderGoodsDdsendRequest</summary>
    public class OrderGoodsDdsendRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrderGoodsDdsendResponse>
    {
    }

    /// <summary>OrderGoodsSendRequest</summary>
    public class OrderGoodsSendRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrderGoodsSendResponse>
    {
    }

    /// <summary>OrdersContentDecryptRequest</summary>
    public class OrdersContentDecryptRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrdersContentDecryptResponse>
    {
    }

    /// <summary>OrdersListGetRequest</summary>
    public class OrdersListGetRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrdersListGetResponse>
    {
    }

    /// <summary>OrdersShippingInfoGetRequest</summary>
    public class OrdersShippingInfoGetRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Order.OrdersShippingInfoGetResponse>
    {
    }
}
