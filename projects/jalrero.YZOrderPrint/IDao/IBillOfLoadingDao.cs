// IBillOfLoadingDao: the dao interface of BillOfLoadingService, written from its call (no part holds it), as the Kuaishou tool's.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
