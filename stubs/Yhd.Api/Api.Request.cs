// Stand-in for the Yihaodian (1号店) open-platform client SDK (Yhd.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Yhd.Api.Request
{
    /// <summary>GeneralProductsSearchRequest</summary>
    public class GeneralProductsSearchRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.GeneralProductsSearchResponse>
    {
        /// <summary>商品名称</summary>
        public string ProductCname { get; set; }

        /// <summary>商品ID（多个用逗号隔开）</summary>
        public string ProductIdList { get; set; }
    }

    /// <summary>LogisticsDummySendRequest</summary>
    public class LogisticsDummySendRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.LogisticsDummySendResponse>
    {
    }

    /// <summary>LogisticsOfflineSendRequest</summary>
    public class LogisticsOfflineSendRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.LogisticsOfflineSendResponse>
    {
    }

    /// <summary>LogisticsOrderShipmentsUpdateRequest</summary>
    public class LogisticsOrderShipmentsUpdateRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.LogisticsOrderShipmentsUpdateResponse>
    {
    }

    /// <summary>OrderDetailGetRequest</summary>
    public class OrderDetailGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.OrderDetailGetResponse>
    {
        /// <summary>订单号</summary>
        public string OrderCode { get; set; }
    }

    /// <summary>OrderMerchantRemarkUpdateRequest</summary>
    public class OrderMerchantRemarkUpdateRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.OrderMerchantRemarkUpdateResponse>
    {
    }

    /// <summary>OrdersDetailGetRequest</summary>
    public class OrdersDetailGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.OrdersDetailGetResponse>
    {
        /// <summary>订单号（多个用逗号隔开）</summary>
        public string OrderCodeList { get; set; }
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.OrdersGetResponse>
    {
        /// <summary>订单状态（多个用逗号隔开）</summary>
        public string OrderStatusList { get; set; }

        /// <summary>日期类型</summary>
        public int? DateType { get; set; }

        /// <summary>开始时间（yyyy-MM-dd HH:mm:ss）</summary>
        public string StartTime { get; set; }

        /// <summary>结束时间（yyyy-MM-dd HH:mm:ss）</summary>
        public string EndTime { get; set; }

        /// <summary>当前页</summary>
        public int? CurPage { get; set; }

        /// <summary>每页条数</summary>
        public int? PageRows { get; set; }
    }

    /// <summary>SbyUserAppGetRequest</summary>
    public class SbyUserAppGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.SbyUserAppGetResponse>
    {
        /// <summary>用户ID</summary>
        public long? Id { get; set; }

        /// <summary>用户类型</summary>
        public int? UserType { get; set; }
    }

    /// <summary>SbyUserGetRequest</summary>
    public class SbyUserGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.SbyUserGetResponse>
    {
    }

    /// <summary>SerialChildproductsGetRequest</summary>
    public class SerialChildproductsGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.SerialChildproductsGetResponse>
    {
        /// <summary>套装商品ID（多个用逗号隔开）</summary>
        public string ProductIdList { get; set; }
    }
}
