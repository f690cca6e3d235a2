// IBillOfLoadingService: no part of this tool holds it; written after the Amazon tool's IBillOfLoadingService (projects/jalrero.AmazonOrderPrint).
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IDao;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.SoldaFen.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
