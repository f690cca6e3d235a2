// Stand-in for the newer Yihaodian (1号店) client SDK (YhdSdk): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace YhdSdk.request.logistics
{
    /// <summary>LogisticsTraceSearchRequest</summary>
    public class LogisticsTraceSearchRequest
    {
    }
}
