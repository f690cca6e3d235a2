// Stand-in for the Renrendian (RRD) open-platform client SDK (Rrd.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Rrd.Api.Request
{
    /// <summary>WeibaWxrrdGoodsDetailsRequest</summary>
    public class WeibaWxrrdGoodsDetailsRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdGoodsDetailsResponse>
    {
    }

    /// <summary>WeibaWxrrdGoodsListsRequest</summary>
    public class WeibaWxrrdGoodsListsRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdGoodsListsResponse>
    {
    }

    /// <summary>WeibaWxrrdMallShopRequest</summary>
    public class WeibaWxrrdMallShopRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdMallShopResponse>
    {
    }

    /// <summary>WeibaWxrrdShippingCompanyRequest</summary>
    public class WeibaWxrrdShippingCompanyRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdShippingCompanyResponse>
    {
    }

    /// <summary>WeibaWxrrdShopDetailsRequest</summary>
    public class WeibaWxrrdShopDetailsRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdShopDetailsResponse>
    {
    }

    /// <summary>WeibaWxrrdTradeAsyncSendRequest</summary>
    public class WeibaWxrrdTradeAsyncSendRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdTradeAsyncSendResponse>
    {
    }

    /// <summary>WeibaWxrrdTradeCheckSendRequest</summary>
    public class WeibaWxrrdTradeCheckSendRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdTradeCheckSendResposne>
    {
    }

    /// <summary>WeibaWxrrdTradeDetailRequest</summary>
    public partial class WeibaWxrrdTradeDetailRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdTradeDetailResponse>
    {
    }

    /// <summary>WeibaWxrrdTradeListsRequest</summary>
    public partial class WeibaWxrrdTradeListsRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdTradeListsResponse>
    {
    }

    /// <summary>WeibaWxrrdTradeRefundInquiryRequest</summary>
    public class WeibaWxrrdTradeRefundInquiryRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdTradeRefundInquiryResponse>
    {
    }

    /// <summary>WeibaWxrrdTradeSendRequest</summary>
    public class WeibaWxrrdTradeSendRequest : Rrd.Api.Request.BaseRequest<Rrd.Api.Response.WeibaWxrrdTradeSendResponse>
    {
    }
}
