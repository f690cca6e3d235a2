// Stand-in for the self-hosted shop platform client SDK (ZZPTSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace ZZPTSDK.response
{
    /// <summary>OrderGetResponse</summary>
    public class OrderGetResponse : ZZPTSDK.BaseResponse
    {
    }

    /// <summary>OrderLogisticsShipResponse</summary>
    public class OrderLogisticsShipResponse : ZZPTSDK.BaseResponse
    {
    }

    /// <summary>OrdersGetResponse</summary>
    public class OrdersGetResponse : ZZPTSDK.BaseResponse
    {
    }

    /// <summary>UserInfoResponse</summary>
    public class UserInfoResponse : ZZPTSDK.BaseResponse
    {
    }

    /// <summary>UserInfosGetResponse</summary>
    public class UserInfosGetResponse : ZZPTSDK.BaseResponse
    {
    }
}
