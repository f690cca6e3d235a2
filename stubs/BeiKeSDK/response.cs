// Stand-in for the Beike youpin open-platform client SDK (BeiKeSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace BeiKeSDK.response
{
    /// <summary>LogisticsCompanyGetResponse</summary>
    public class LogisticsCompanyGetResponse : BeiKe.Api.Response.BeiKeResponse
    {
    }

    /// <summary>OrderGetResponse</summary>
    public class OrderGetResponse : BeiKe.Api.Response.BeiKeResponse
    {
        /// <summary>订单</summary>
        public BeiKeSDK.Object.Order.Order Data { get; set; }

        /// <summary>返回的原始报文</summary>
        public string body { get { return Body; } }
    }

    /// <summary>OrderLogisticsShipResponse</summary>
    public class OrderLogisticsShipResponse : BeiKe.Api.Response.BeiKeResponse
    {
    }

    /// <summary>OrdersGetResponse</summary>
    public class OrdersGetResponse : BeiKe.Api.Response.BeiKeResponse
    {
        /// <summary>订单总数和本页订单</summary>
        public BeiKeSDK.Object.Order.OrderPage Data { get; set; }
    }
}
