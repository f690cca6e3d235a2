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
    }

    /// <summary>OrderLogisticsShipRequest</summary>
    public class OrderLogisticsShipRequest : BeiKe.Api.Request.BaseRequest<BeiKeSDK.response.OrderLogisticsShipResponse>
    {
    }

    /// <summary>OrdersGetRequest</summary>
    public class OrdersGetRequest : BeiKe.Api.Request.BaseRequest<BeiKeSDK.response.OrdersGetResponse>
    {
    }
}
