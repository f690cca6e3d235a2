// Stand-in for the self-hosted shop platform client SDK (ZZPTSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace ZZPTSDK.request
{
    /// <summary>OrderGetRequest</summary>
    public class OrderGetRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.OrderGetResponse>
    {
    }

    /// <summary>OrderLogisticsShipRequest</summary>
    public class OrderLogisticsShipRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.OrderLogisticsShipResponse>
    {
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.OrdersGetResponse>
    {
    }

    /// <summary>UserInfosGetRequest</summary>
    public class UserInfosGetRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.UserInfosGetResponse>
    {
        /// <summary>Type</summary>
        public string Type { get; set; }
    }
}
