// IBillOfLoadingService: the service interface of BillOfLoadingService, written from it and its callers (no part holds it).
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
