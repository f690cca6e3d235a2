// Stand-in for the self-hosted shop platform client SDK (ZZPTSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace ZZPTSDK.request
{
    /// <summary>卖家登录：以账号和密码换取卖家信息</summary>
    public class LoginRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.LoginResponse>
    {
        /// <summary>登录账号</summary>
        public string UserName { get; set; }

        /// <summary>登录密码</summary>
        public string UserPwd { get; set; }
    }

    /// <summary>OrderGetRequest</summary>
    public class OrderGetRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.OrderGetResponse>
    {
        /// <summary>卖家授权码</summary>
        public string UserId { get; set; }

        /// <summary>订单号</summary>
        public string Sn { get; set; }
    }

    /// <summary>OrderLogisticsShipRequest</summary>
    public class OrderLogisticsShipRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.OrderLogisticsShipResponse>
    {
        /// <summary>卖家授权码</summary>
        public string UserId { get; set; }

        /// <summary>订单号</summary>
        public string Sn { get; set; }

        /// <summary>物流公司代码</summary>
        public string DeliverCode { get; set; }

        /// <summary>物流公司名称</summary>
        public string DeliverName { get; set; }

        /// <summary>物流单号</summary>
        public string DeliverSn { get; set; }
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.OrdersGetResponse>
    {
        /// <summary>卖家授权码</summary>
        public string UserId { get; set; }

        /// <summary>页码（从 1 起）</summary>
        public int Page { get; set; }

        /// <summary>每页条数</summary>
        public int PageNum { get; set; }

        /// <summary>创建时间起</summary>
        public DateTime? StartTime { get; set; }

        /// <summary>创建时间止</summary>
        public DateTime? EndTime { get; set; }

        /// <summary>发货状态：0 未发货，1 已发货；不设时不分</summary>
        public int? Deliver { get; set; }
    }

    /// <summary>UserInfosGetRequest</summary>
    public class UserInfosGetRequest : ZZPTSDK.BaseRequest<ZZPTSDK.response.UserInfosGetResponse>
    {
        /// <summary>Type</summary>
        public string Type { get; set; }
    }
}
