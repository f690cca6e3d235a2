// IBillOrderSortSettingDao: the dao interface of BillOrderSortSettingService, written from its calls (no part holds it), as the Kuaishou tool's.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}
