// IBillOfLoadingService: no part of this tool holds it; written after the 1688 order tool's IBillOfLoadingService (projects/jalrero.IxvonexOrderPrint/IService/IBillOfLoadingService.cs), in this tool's namespace.
// IBillOfLoadingService: written from its implementer BillOfLoadingService (its public members).
using Ixvonex.Api.Response;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
