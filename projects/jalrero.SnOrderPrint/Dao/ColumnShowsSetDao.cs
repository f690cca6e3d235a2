// ColumnShowsSetDao: the Dao of the order list's column settings (no Suning part holds it), after the KS tool's copy, with the member its service calls.
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.Dao
{
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao
    {
        /// <summary>
        /// 保存列宽（按列名）
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }
    }
}
