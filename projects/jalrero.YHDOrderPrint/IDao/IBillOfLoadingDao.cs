// IBillOfLoadingDao: the interface of BillOfLoadingDao (091_jalreroYHDOrderPrintDao/src/BillOfLoadingDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IBillOfLoadingDao
    {
        IList<Bill_orderProduct> GetBillProdect(string orderIds);
    }
}
