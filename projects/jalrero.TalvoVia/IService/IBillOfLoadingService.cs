// IBillOfLoadingService: no part of this tool holds it; written after the Amazon tool's IBillOfLoadingService (projects/jalrero.AmazonOrderPrint).
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.TalvoVia.IService
{
    public interface IBillOfLoadingService
    {
        IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders);
    }
}
