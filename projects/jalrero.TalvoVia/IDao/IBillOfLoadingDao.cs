// IBillOfLoadingDao: no part of this tool holds it; written after the Amazon tool's IBillOfLoadingDao (projects/jalrero.AmazonOrderPrint).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
