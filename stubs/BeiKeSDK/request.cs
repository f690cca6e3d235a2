// Stand-in for the Beike youpin open-platform client SDK (BeiKeSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace BeiKeSDK.request
{
    /// <summary>LogisticsCompanyGetRequest</summary>
    public class LogisticsCompanyGetRequest : BeiKe.Api.Request.BaseRequest<BeiKeSDK.response.LogisticsCompanyGetResponse>
    {
    }

    /// <summary>OrderGetRequest</summary>
    public class OrderGetRequest : BeiKe.Api.Request.BaseRequest<BeiKeSDK.response.OrderGetResponse>
    {
        /// <summary>订单号</summary>
        public string OrderId { get; set; }
    }

    /// <summary>OrderLogisticsShipRequest</summary>
    public class OrderLogisticsShipRequest : BeiKe.Api.Request.BaseRequest<BeiKeSDK.response.OrderLogisticsShipResponse>
    {
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : BeiKe.Api.Request.BaseRequest<BeiKeSDK.response.OrdersGetResponse>
    {
        /// <summary>时间类型：created 创建时间，modified 修改时间</summary>
        public string TimeType { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        /// <summary>订单状态，0 为全部</summary>
        public int Status { get; set; }
        public int PageNo { get; set; }
        public int PageSize { get; set; }
    }
}
