// IBillOfLoadingService: the interface that BillOfLoadingService implements and its callers use (no part holds it); written from BillOfLoadingService's public members.
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IService;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.DbEntity;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
