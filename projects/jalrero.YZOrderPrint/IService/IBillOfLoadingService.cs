// IBillOfLoadingService: the service interface of BillOfLoadingService, written from it and its caller BillOfLoadingPresenter (no part holds it), as the Kuaishou tool's.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
