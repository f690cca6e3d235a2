// IBillOfLoadingService: written from its implementer BillOfLoadingService (its public members).
using Ixvonex.Api.Response;
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
