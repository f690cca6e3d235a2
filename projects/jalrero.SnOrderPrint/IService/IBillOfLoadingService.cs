// IBillOfLoadingService: the interface of BillOfLoadingService, written from it and its caller BillOfLoadingPresenter (no part holds it).
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
