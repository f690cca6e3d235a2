// Stand-in for the Renrendian (RRD) open-platform client SDK (Rrd.Api): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace Rrd.Api.Response
{
    /// <summary>WeibaWxrrdGoodsDetailsResponse</summary>
    public class WeibaWxrrdGoodsDetailsResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdGoodsListsResponse</summary>
    public class WeibaWxrrdGoodsListsResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdMallShopResponse</summary>
    public class WeibaWxrrdMallShopResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdShippingCompanyResponse</summary>
    public class WeibaWxrrdShippingCompanyResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdShopDetailsResponse</summary>
    public class WeibaWxrrdShopDetailsResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdTradeAsyncSendResponse</summary>
    public class WeibaWxrrdTradeAsyncSendResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdTradeCheckSendResposne</summary>
    public class WeibaWxrrdTradeCheckSendResposne : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdTradeDetailResponse</summary>
    public partial class WeibaWxrrdTradeDetailResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdTradeListsResponse</summary>
    public partial class WeibaWxrrdTradeListsResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdTradeRefundInquiryResponse</summary>
    public class WeibaWxrrdTradeRefundInquiryResponse : Rrd.Api.Response.RrdResponse
    {
    }

    /// <summary>WeibaWxrrdTradeSendResponse</summary>
    public class WeibaWxrrdTradeSendResponse : Rrd.Api.Response.RrdResponse
    {
    }
}
