// Stand-in for the newer Yihaodian (1号店) client SDK (YhdSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace YhdSdk.response.logistics
{
    /// <summary>LogisticsTraceSearchResponse：快递单轨迹查询的返回</summary>
    public class LogisticsTraceSearchResponse : Yhd.Api.Response.YhdResponse
    {
    }
}
