// Stand-in for the Dangdang open-platform client SDK (DangDangSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace DangDangSDK.Response.Order
{
    /// <summary>OrderDetailsGetResponse</summary>
    public class OrderDetailsGetResponse : DangDangSDK.MResponse
    {
    }

    /// <summary>OrderGoodsDdsendResponse</summary>
    public class OrderGoodsDdsendResponse : DangDangSDK.MResponse
    {
    }

    /// <summary>OrderGoodsSendResponse</summary>
    public class OrderGoodsSendResponse : DangDangSDK.MResponse
    {
    }

    /// <summary>OrdersContentDecryptResponse</summary>
    public class OrdersContentDecryptResponse : DangDangSDK.MResponse
    {
    }

    /// <summary>OrdersListGetResponse</summary>
    public class OrdersListGetResponse : DangDangSDK.MResponse
    {
    }

    /// <summary>OrdersShippingInfoGetResponse</summary>
    public class OrdersShippingInfoGetResponse : DangDangSDK.MResponse
    {
    }
}
