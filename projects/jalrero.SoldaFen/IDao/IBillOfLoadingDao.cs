// IBillOfLoadingDao: no part of this tool holds it; written after the Amazon tool's IBillOfLoadingDao (projects/jalrero.AmazonOrderPrint).
using System;
using System.Collections.Generic;
using jalrero.SoldaFen.DbEntity;

namespace jalrero.SoldaFen.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
