// IBillOrderSortSettingDao: the dao interface of BillOrderSortSettingDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}
