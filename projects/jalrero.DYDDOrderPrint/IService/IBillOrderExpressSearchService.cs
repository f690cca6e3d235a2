// IBillOrderExpressSearchService: the service interface of BillOrderExpressSearchService, written after the Kuaishou order tool's
// (projects/jalrero.KSOrderPrint/IService/IBillOrderExpressSearchService.cs) in this tool's namespace (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBillOrderExpressSearchService
    {
        IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList, int noExpressTime, int noReceiveTime, int noChangeTime, ref string message);
        void Stop();
    }
}
