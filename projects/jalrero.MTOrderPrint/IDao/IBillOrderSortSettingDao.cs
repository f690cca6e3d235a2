// IBillOrderSortSettingDao: the dao interface of BillOrderSortSettingDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;

namespace jalrero.MTOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}
