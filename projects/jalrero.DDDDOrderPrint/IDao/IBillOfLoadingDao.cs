// IBillOfLoadingDao: the dao interface of BillOfLoadingDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
