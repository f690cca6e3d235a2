// Stand-in for the Yihaodian (1号店) open-platform client SDK (Yhd.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Yhd.Api.Request
{
    /// <summary>GeneralProductsSearchRequest</summary>
    public class GeneralProductsSearchRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.GeneralProductsSearchResponse>
    {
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
    }

    /// <summary>OrderMerchantRemarkUpdateRequest</summary>
    public class OrderMerchantRemarkUpdateRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.OrderMerchantRemarkUpdateResponse>
    {
    }

    /// <summary>OrdersDetailGetRequest</summary>
    public class OrdersDetailGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.OrdersDetailGetResponse>
    {
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.OrdersGetResponse>
    {
    }

    /// <summary>SbyUserAppGetRequest</summary>
    public class SbyUserAppGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.SbyUserAppGetResponse>
    {
        /// <summary>Id</summary>
        public object Id { get; set; }
        
        /// <summary>UserType</summary>
        public object UserType { get; set; }
    }

    /// <summary>SbyUserGetRequest</summary>
    public class SbyUserGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.SbyUserGetResponse>
    {
    }

    /// <summary>SerialChildproductsGetRequest</summary>
    public class SerialChildproductsGetRequest : Yhd.Api.Request.BaseRequest<Yhd.Api.Response.SerialChildproductsGetResponse>
    {
    }
}
