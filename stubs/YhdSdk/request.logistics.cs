// Stand-in for the newer Yihaodian (1号店) client SDK (YhdSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace YhdSdk.request.logistics
{
    /// <summary>LogisticsTraceSearchRequest：快递单轨迹查询（经 Yhd.Api 的客户端发送）</summary>
    public class LogisticsTraceSearchRequest : Yhd.Api.Request.BaseRequest<YhdSdk.response.logistics.LogisticsTraceSearchResponse>
    {
    }
}
