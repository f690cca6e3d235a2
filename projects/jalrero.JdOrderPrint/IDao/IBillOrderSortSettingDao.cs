// IBillOrderSortSettingDao: the dao interface of BillOrderSortSettingDao, written from its service (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}
