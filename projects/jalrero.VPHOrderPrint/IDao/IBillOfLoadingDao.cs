// IBillOfLoadingDao: the dao interface of BillOfLoadingDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;

namespace jalrero.VPHOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
