// IBillOfLoadingDao: the interface of BillOfLoadingDao (projects/jalrero.YHDOrderPrint/Dao/BillOfLoadingDao.cs), written from that implementer; no part holds it.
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
