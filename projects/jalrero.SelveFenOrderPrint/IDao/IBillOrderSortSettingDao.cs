// IBillOrderSortSettingDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the members of the Mengtui order tool's IBillOrderSortSettingDao that they call.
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
