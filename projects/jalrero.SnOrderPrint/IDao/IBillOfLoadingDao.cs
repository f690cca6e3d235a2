// IBillOfLoadingDao: the interface of BillOfLoadingDao (projects/jalrero.SnOrderPrint/Dao/BillOfLoadingDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
