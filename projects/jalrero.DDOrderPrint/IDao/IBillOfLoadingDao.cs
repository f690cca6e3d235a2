// IBillOfLoadingDao: the dao of BillOfLoadingService (part 252), written from its call (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.DDOrderPrint.DbEntity;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
