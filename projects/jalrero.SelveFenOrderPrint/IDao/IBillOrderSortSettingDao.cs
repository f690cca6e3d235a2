// IBillOrderSortSettingDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the same members as the Mengtui order tool's IBillOrderSortSettingDao.
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}
