// IBillOrderSortSettingDao: no part of this tool holds it; written after the Taobao order tool's IBillOrderSortSettingDao (projects/jalrero.OrderPrint/IDao/IBillOrderSortSettingDao.cs), in this tool's namespace.
// IBillOrderSortSettingDao: the dao interface of BillOrderSortSettingDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}
