// IBillOfLoadingDao: the dao interface of BillOfLoadingDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
