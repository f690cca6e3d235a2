// IBillOfLoadingService: the service interface of BillOfLoadingService, as the Douyin factory tool's (no part of this tool holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
