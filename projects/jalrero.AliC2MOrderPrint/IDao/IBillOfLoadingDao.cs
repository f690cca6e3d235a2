// IBillOfLoadingDao: no part of this tool holds it; written after the Taobao order tool's IBillOfLoadingDao (projects/jalrero.OrderPrint/IDao/IBillOfLoadingDao.cs), in this tool's namespace.
// IBillOfLoadingDao: the dao interface of BillOfLoadingDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
