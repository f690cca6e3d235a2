// IBillOfLoadingDao: the bill of loading's dao (BillOfLoadingDao), written from BillOfLoadingService that calls it, as the Kuaishou tool's
// (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
