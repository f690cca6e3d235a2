// Stand-in for the Yihaodian (1号店) open-platform client SDK (Yhd.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Yhd.Api.Response
{
    /// <summary>GeneralProductsSearchResponse</summary>
    public class GeneralProductsSearchResponse : Yhd.Api.Response.YhdResponse
    {
        /// <summary>商品列表</summary>
        public Yhd.Api.Object.Product.ProductList ProductList { get; set; }
    }

    /// <summary>LogisticsDummySendResponse</summary>
    public class LogisticsDummySendResponse : Yhd.Api.Response.YhdResponse
    {
    }

    /// <summary>LogisticsOfflineSendResponse</summary>
    public class LogisticsOfflineSendResponse : Yhd.Api.Response.YhdResponse
    {
    }

    /// <summary>LogisticsOrderShipmentsUpdateResponse</summary>
    public class LogisticsOrderShipmentsUpdateResponse : Yhd.Api.Response.YhdResponse
    {
    }

    /// <summary>OrderDetailGetResponse</summary>
    public class OrderDetailGetResponse : Yhd.Api.Response.YhdResponse
    {
        /// <summary>订单详情</summary>
        public Yhd.Api.Object.Order.OrderInfo OrderInfo { get; set; }
    }

    /// <summary>OrderMerchantRemarkUpdateResponse</summary>
    public class OrderMerchantRemarkUpdateResponse : Yhd.Api.Response.YhdResponse
    {
    }

    /// <summary>OrdersDetailGetResponse</summary>
    public class OrdersDetailGetResponse : Yhd.Api.Response.YhdResponse
    {
        /// <summary>订单详情列表</summary>
        public Yhd.Api.Object.Order.OrderInfoList OrderInfoList { get; set; }
    }

    /// <summary>OrdersGetResponse</summary>
    public class OrdersGetResponse : Yhd.Api.Response.YhdResponse
    {
        /// <summary>订单列表</summary>
        public Yhd.Api.Object.Order.OrderList OrderList { get; set; }
    }

    /// <summary>SbyUserAppGetResponse</summary>
    public class SbyUserAppGetResponse : Yhd.Api.Response.YhdResponse
    {
        /// <summary>用户订购的应用</summary>
        public Yhd.Api.Object.FuwuApp FuwuApp { get; set; }
    }

    /// <summary>SbyUserGetResponse</summary>
    public class SbyUserGetResponse : Yhd.Api.Response.YhdResponse
    {
    }

    /// <summary>SerialChildproductsGetResponse</summary>
    public class SerialChildproductsGetResponse : Yhd.Api.Response.YhdResponse
    {
        /// <summary>套装子商品列表</summary>
        public Yhd.Api.Object.Product.SerialChildsProdList SerialChildProdList { get; set; }
    }
}
